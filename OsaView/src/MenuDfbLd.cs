/*
 * Builds the DFB-LD test menu with five buttons: slice level, side mode, k·sigma, nDB width and
 * search resolution. After-notifications keep the captions of buttons 2 and 3 in step with the
 * side-mode and k·sigma parameters, and Initialize calls each handler once for the first caption.
 * Buttons 3 and 4, when enabled, load their sub-menus and make their parameter the current entry
 * parameter before the base handler runs. BeforeLoadMenu calls SetErrorString after the base
 * class.
 */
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
        /// <summary>
        /// Sub-menu and parameter used by button 3 (k·sigma). The two fields below are the pair
        /// used by button 4 (nDB width).
        /// </summary>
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
                this.Button1 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DFB_LD_SLICE_LEVEL], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                // Button 2 opens the DFB side-mode menu. SetSMSRText replaces its caption with the
                // "Side Mode" prefix plus the chosen mode.
                this.Button2 = new AppMainPlatform.ButtonInfo(this.SIDEMODE, AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_DFB_SIDEMODE]);
                // Button 3 has type NON, so OnFunctionButton3 does the menu load and parameter
                // selection itself. SetKSigmaText replaces its caption.
                this.Button3 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DFB_LD_K_SIGMA], AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // Button 4 is an entry button. OnFunctionButton4 also loads the nDB width menu and
                // sets the current parameter.
                this.Button4 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DFB_LD_NDB_WIDTH], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                // The entry button also carries a unit menu; its caption is replaced on the
                // next line with a fixed two-line label.
                this.Button5 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DFB_LD_SEARCH_RESOLUTION], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY, menuArray[(int)OSA_Menu.MENU_UNIT_NM]);
                this.Button5.ButtonText = "Search\nResolution";
                // 押下時に呼ぶメニュー設定 
                m_kmenu = menuArray[(int)OSA_Menu.MENU_DFB_KSIGMA];
                m_ndBThremenu = menuArray[(int)OSA_Menu.MENU_DFB_NDB_WIDTH];
                m_ndBThreParam = paramArray[(int)ParamDef.IDP_NUM_DFB_LD_NDB_WIDTH];
                m_kParam = paramArray[(int)ParamDef.IDP_NUM_DFB_LD_K_SIGMA];
                // After every change of k·sigma, the button 3 caption is rebuilt from the stored
                // value.
                paramArray[(int)ParamDef.IDP_NUM_DFB_LD_K_SIGMA].AddAfterNotification(SetKSigmaText);
                // SetKSigmaText ignores both arguments, so 0 and null are enough to produce the
                // first caption.
                SetKSigmaText(0, null);
                paramArray[(int)ParamDef.IDP_LIST_DFB_LD_SIDE_MODE].AddAfterNotification(SetSMSRText);
                // The current BaseValue gives the first caption the mode already set. It must hold
                // a boxed long for SetSMSRText's unboxing.
                SetSMSRText((int)ParamDef.IDP_LIST_DFB_LD_SIDE_MODE, ((ParamBaseView)paramArray[(int)ParamDef.IDP_LIST_DFB_LD_SIDE_MODE]).BaseValue);
                // Disable時にEntry画面を閉じないようにする
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_DFB_LD_SLICE_LEVEL, (long)ParamDef.IDP_NUM_DFB_LD_SLICE_LEVEL);
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_DFB_LD_SEARCH_RESOLUTION, (long)ParamDef.IDP_NUM_DFB_LD_SEARCH_RESOLUTION);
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
            // Button3.Enabled is checked directly. The base handler below runs whether or not the
            // button is enabled.
            if (this.Button3.Enabled)
            {
                SaPlatform.LoadMenu(m_kmenu);
                // The menu is loaded first, then k·sigma becomes the parameter edited there.
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }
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
                // The nDB width parameter becomes the current entry parameter for the menu just
                // loaded. The base handler runs in both cases.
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
            // newvalue must be a boxed long. A value other than the three cases leaves the caption
            // as "Side Mode\n" alone. For example, Right (2) gives "Side Mode\nRight".
            switch ((long)newvalue)
            {
                case (long)SidModeList._2nd: //  = 0,
                    str = "2nd Peak";
                    break;
                case (long)SidModeList.Left:        //  = 1,
                    str = "Left";
                    break;
                case (long)SidModeList.Right:       //  = 2,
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
            String strK = "K" + ParamLib.SIGMA + "\n" + pLib.GetParamDouble(ParamDef.IDP_NUM_DFB_LD_K_SIGMA).ToString("0.00") + ParamLib.SIGMA;
            // The stored value is formatted with two decimals. For example, 3 gives "K", the SIGMA
            // symbol string, a newline, "3.00" and SIGMA again.
            this.Button3.ButtonText = strK;
        }
        
    }
}
