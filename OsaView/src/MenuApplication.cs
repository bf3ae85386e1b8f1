/*
 * Shows the first of two Application pages, where keys 1 to 6 open device-test menus and key 7
 * loads the second page. A press also sends the chosen application type to the document through
 * one reused message. Before each load, SetErrorString reads normalizing, active trace and power
 * monitor measurement state from ViewParamLib and sets the buttons' error messages and enabled
 * flags. Initialize must run before BeforeLoadMenu or a key press, since both use the buttons and
 * NextMenu it creates.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// Application(1/2)メニュー(1/1)クラス
    /// </summary>
    public class MenuApplication : OSAMenuBase
    {
        /// <summary>
        /// Kind, type and ID are fixed in the constructor; only Obj changes from press to press.
        /// </summary>
        DocMsg m_docMsg = null;
        MenuInfo[] m_MenuArray;
        EventCollection m_Events = null;
        /// <summary>
        /// MenuApplicationの新しいインスタンスを初期化
        /// </summary>
        public MenuApplication(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray,
            AppMainPlatform.EventCollection events)
            : base(platform, paramArray)
        {
            this.menuTitle = "Application";
            this.PageNo = 1;
            // This is page 1 of 2; MenuApplication2 is page 2 and its key 7 points back here.
            this.PageMax = 2;
            m_Events = events;

            m_docMsg = new DocMsg();
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            // This ID differs from the analysis type used by MenuAnalysis; device tests and analysis
            // methods go to separate parameters.
            m_docMsg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            // Both arrays are required; if either is null, no buttons are created and NextMenu
            // stays unset.
            if (menuArray != null && paramArray != null)
            {
                // メニュー
                m_MenuArray = menuArray;
                // ファンクションボタン登録 
                this.Button1 = new AppMainPlatform.ButtonInfo("DFB-LD\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_DFB_LD]);
                this.Button2 = new AppMainPlatform.ButtonInfo("FP-LD\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_FP_LD]);
                this.Button3 = new AppMainPlatform.ButtonInfo("LED\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_LED]);
                this.Button4 = new AppMainPlatform.ButtonInfo("PMD\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_PMD]);
                this.Button5 = new AppMainPlatform.ButtonInfo("WDM\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_WDM]);
                this.Button6 = new AppMainPlatform.ButtonInfo("LD Module\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_LD_MODULE]);
                // Button 7 pages to the second Application menu instead of choosing a test.
                this.Button7 = new AppMainPlatform.ButtonInfo("More 1/2", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // 押下時に呼ぶメニュー設定
                this.NextMenu = menuArray[(int)OSA_Menu.MENU_APPLICATION2];
            }
        }

        /// <summary>
        /// メニューがロードされる前に行う処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // SetErrorString runs after the base handler, so its enabled flags are the last ones
            // written before the menu loads.
            SetErrorString();
        }

        /// <summary>
        /// ファンクションボタンが押された時の処理
        /// </summary>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Obj is reset on every press so keys without a test, such as paging with key 7, send
            // nothing to the document.
            m_docMsg.Obj = null;
            // Example: key 3 boxes AppTypeList.LED_Test as a long into Obj, and it is sent below.
            // Key 6, labelled LD Module, sends LD_Test.
            switch (FKey)
            {
                case 1:
                    {
                        // DFB-LD
                        m_docMsg.Obj = (long)AppTypeList.DFB_LD_Test;
                        break;
                    }
                case 2:
                    {
                        // FP-LD
                        m_docMsg.Obj = (long)AppTypeList.FP_LD_Test;
                        break;
                    }
                case 3:
                    {
                        // LED
                        m_docMsg.Obj = (long)AppTypeList.LED_Test;
                        break;
                    }
                case 4:
                    {
                        // PMD
                        m_docMsg.Obj = (long)AppTypeList.PMD_Test;
                        break;
                    }
                case 5:
                    {
                        // WDM
                        m_docMsg.Obj = (long)AppTypeList.WDM_Test;
                        break;
                    }
                case 6:
                    {
                        // LD Module
                        m_docMsg.Obj = (long)AppTypeList.LD_Test;
                        break;
                    }
                case 7:
                    {
                        // NextMenu was set in Initialize to the second Application page.
                        SaPlatform.LoadMenu(this.NextMenu);
                        break;
                    }
            }
            // Nothing is sent for paging or for keys 8 and above, which leave Obj null.
            if (m_docMsg.Obj != null)
            {
                SaPlatform.SendToDocument(m_docMsg);
            }
        }
        
        /// <summary>
        /// エラー出力文字列の設定
        /// </summary>
        void SetErrorString()
        {
            // Both flags start true, so with no blocking condition all six test buttons are
            // enabled. The first flag covers buttons 1, 2, 3, 5 and 6; the second covers button 4
            // only.
            bool bSetEnabled1_5 = true;
            bool bSetEnabled6 = true;
            ViewParamLib pLib = ViewParamLib.GetInstance();

            // Without a ViewParamLib instance, error messages and enabled flags are left as they
            // were.
            if (pLib != null)
            {
                // 正規化中はErrorMsg出力とし、全てのアナリシスをDisableにする。
                if (pLib.IsNormalize())
                {
                    // “Normalizing”の表示をする 
                    String strErr = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0230);
                    this.Button1.ErrorMessage = strErr;
                    this.Button2.ErrorMessage = strErr;
                    this.Button3.ErrorMessage = strErr;
                    this.Button4.ErrorMessage = strErr;
                    this.Button5.ErrorMessage = strErr;
                    this.Button6.ErrorMessage = strErr;
                    bSetEnabled1_5 = false;
                    bSetEnabled6 = false;
                }
                // ACTトレース演算中にAct選択を行った場合
                if ((long)pLib.GetValueTraceType(OsaClassLibrary.TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    // The three checks are independent ifs, so a later one overwrites earlier
                    // messages. Example: while normalizing with the active trace set to Calculate,
                    // buttons 1, 2, 3, 5 and 6 show the Error_0238 message and button 4 keeps
                    // Error_0230's.
                    String strErr = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0238);
                    this.Button1.ErrorMessage = strErr;
                    this.Button2.ErrorMessage = strErr;
                    this.Button3.ErrorMessage = strErr;
                    this.Button5.ErrorMessage = strErr;
                    this.Button6.ErrorMessage = strErr;
                    bSetEnabled1_5 = false;
                }
                // パワー計パワーメータ測定設定中はanalysisをdisableにする
                if (ViewParamLib.GetInstance().IsPowerMonAutoMeasCal())
                {
                    // Clearing both flags here disables every test button, whatever the earlier
                    // checks set.
                    bSetEnabled1_5 = false;
                    bSetEnabled6 = false;

                    SetMeasPhaseErrorString();
                }
                // The flags are applied once, after all checks, so any true condition disables its
                // buttons even if another condition is false.
                this.Button1.Enabled = bSetEnabled1_5;
                this.Button2.Enabled = bSetEnabled1_5;
                this.Button3.Enabled = bSetEnabled1_5;
                // Button 4 follows the second flag, which only normalizing and power monitor
                // measurement clear.
                this.Button4.Enabled = bSetEnabled6;
                this.Button5.Enabled = bSetEnabled1_5;
                // Button 6 follows the first flag, so ACT trace calculation also disables LD
                // Module.
                this.Button6.Enabled = bSetEnabled1_5;
            }
        }

    }

}
