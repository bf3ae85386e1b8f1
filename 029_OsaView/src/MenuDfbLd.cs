using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// DFB-LDメニュー(1/1)クラス
    /// </summary>
    public class MenuDfbLd : MenuTestBase
    {
        MenuInfo m_kmenu;
        ParamBaseView m_kParam;
        MenuInfo m_ndBThremenu;
        ParamBaseView m_ndBThreParam;
        /// <summary>
        /// Side Mode
        /// </summary>
        string SIDEMODE = "Side Mode\n";
        /// <summary>
        /// MenuDfbLdの新しいインスタンスを初期化
        /// </summary>
        /// <param name="platform">OSAプラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuDfbLd(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "DFB-LD";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // ファンクションボタン登録 
                this.Button1 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.DFB_LD_THRESHOLD_LEVEL], AppMainPlatform.ButtonType.INNERVIEWPARAM);
                this.Button2 = new AppMainPlatform.ButtonInfo(this.SIDEMODE, AppMainPlatform.ButtonType.SUB, menuArray[(int)OSA_Menu.MENU_DFB_LD_SIDE_MODE]);
                this.Button3 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.DFB_LD_K_SIGMA], AppMainPlatform.ButtonType.VIEWPARAM);
                this.Button4 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.DFB_LD_NDB_LEVEL], AppMainPlatform.ButtonType.INNERVIEWPARAM);
                // The INNERVIEWPARAM button also carries a submenu; its caption is replaced on the
                // next line with a fixed two-line label.
                this.Button5 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.OTHER_SEARCHRESOLUTION], AppMainPlatform.ButtonType.INNERVIEWPARAM, menuArray[(int)OSA_Menu.MENU_SEARCHRESOLUTION]);
                this.Button5.ButtonText = "Search\nResolution";
                // 押下時に呼ぶメニュー設定 
                m_kmenu = menuArray[(int)OSA_Menu.MENU_K_SIGMA];
                m_ndBThremenu = menuArray[(int)OSA_Menu.MENU_NDB_THRESHOLD];
                m_ndBThreParam = paramArray[(int)ParamDef.DFB_LD_NDB_LEVEL];
                m_kParam = paramArray[(int)ParamDef.DFB_LD_K_SIGMA];
                paramArray[(int)ParamDef.DFB_LD_K_SIGMA].AddAfterNotification(SetKSigmaText);
                // Fills the k·σ caption once, since the notification only fires on later changes;
                // the arguments are not used.
                SetKSigmaText(0, null);
                paramArray[(int)ParamDef.DFB_LD_SIDE_MODE].AddAfterNotification(SetSMSRText);
                // BaseValue must hold a long, because SetSMSRText casts it directly.
                SetSMSRText((int)ParamDef.DFB_LD_SIDE_MODE, ((ParamBaseView)paramArray[(int)ParamDef.DFB_LD_SIDE_MODE]).BaseValue);
                // Disable時にEntry画面を閉じないようにする
                this.CloseNeedParamDic.Add((long)ParamDef.DFB_LD_THRESHOLD_LEVEL, (long)ParamDef.DFB_LD_THRESHOLD_LEVEL);
                this.CloseNeedParamDic.Add((long)ParamDef.OTHER_SEARCHRESOLUTION, (long)ParamDef.OTHER_SEARCHRESOLUTION);
            }
        }

        /// <summary>
        /// メニューがロードされる前に行う処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }

        /// <summary>
        /// FunctionButton3押下時の処理
        /// </summary>
        public override void OnFunctionButton3()
        {
            if (this.Button3.Enabled)
            {
                SaPlatform.LoadMenu(m_kmenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }
            // The base handler runs whether or not the button was enabled; the submenu load and
            // entry parameter are only set when enabled.
            base.OnFunctionButton3();
        }

        /// <summary>
        /// FunctionButton4押下時の処理
        /// </summary>
        public override void OnFunctionButton4()
        {
            if (this.Button4.Enabled)
            {
                SaPlatform.LoadMenu(m_ndBThremenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_ndBThreParam);
            }
            base.OnFunctionButton4();
        }
        /// <summary>
        /// SMSRのモード選択のボタンのエラー設定
        /// </summary>
        /// <param name="Id">ID</param>
        /// <param name="newvalue">新しい値</param>
        private void SetSMSRText(long Id, Object newvalue)
        {
            String str = string.Empty;
            // An unknown side mode leaves only "Side Mode" with an empty second line.
            switch ((long)newvalue)
            {
                case (long)SMSRSideMode.SMSR_SIDE_MODE_SECOND_PEAK: //  = 0,
                    str = "2nd Peak";
                    break;
                case (long)SMSRSideMode.SMSR_SIDE_MODE_LEFT:        //  = 1,
                    str = "Left";
                    break;
                case (long)SMSRSideMode.SMSR_SIDE_MODE_RIGHT:       //  = 2,
                    str = "Right";
                    break;
            }
            this.Button2.ButtonText = this.SIDEMODE + str;
        }

        /// <summary>
        /// K・σのボタンのエラー設定
        /// </summary>
        /// <param name="Id">ID</param>
        /// <param name="newvalue">新しい値</param>
        private void SetKSigmaText(long Id, Object newvalue)
        {
            ViewParamLib pLib = ViewParamLib.GetInstance();
            // Example: a k·σ of 3 shows "K" and sigma, a line break, then "3.00" and sigma.
            String strK = "K" + ParamLib.SIGMA + "\n" + pLib.GetParamDouble(ParamDef.DFB_LD_K_SIGMA).ToString("0.00") + ParamLib.SIGMA;
            this.Button3.ButtonText = strK;
        }
        
    }
}
