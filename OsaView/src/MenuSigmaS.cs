/*
 * A preset menu for the RMS k·sigma parameter. Buttons 1 to 5 send the fixed values 1.00, 2.00,
 * 2.35, 3.00 and 6.07, scaled by the parameter's Resolution, and then return to the Analysis menu.
 * Button 6 is an entry button for typing another value into the same parameter. BeforeLoadMenu
 * sends the platform straight back to the Analysis menu when this menu is reached from a
 * MenuNumSet that is not a MenuUnitdB.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// k・σ値設定メニュー(1/1)クラス
    /// </summary>
    public class MenuSigmaS : MenuMenuBack
    {
        DocMsg m_docMsg = null;
        /// <summary>
        /// The constructor casts the RMS k·sigma entry to ViewParamEntry; a different type throws
        /// there. Its Resolution scales every preset.
        /// </summary>
        ViewParamEntry m_param = null;

        /// <summary>
        /// delta・λ
        /// </summary>
        double Sigma_100 = 1.0;
        /// <summary>
        /// These presets must match the captions built in Initialize, which are written out as text
        /// rather than derived from these fields.
        /// </summary>
        double Sigma_200 = 2.0;
        double Sigma_235 = 2.35;
        double Sigma_300 = 3.0;
        double Sigma_607 = 6.07;

        /// <summary>
        /// MenuSigmaSクラスの新しいインスタンスを初期化
        /// </summary>
        /// <param name="platform">OSAプラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuSigmaS(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            m_param = (ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA];

            m_docMsg = new DocMsg();
            m_docMsg.ID = (int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA;
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            ParamLib pLib = ViewParamLib.GetInstance();
            // The symbol strings are read once and used only to compose the button captions.
            String delta = ParamLib.DELTA;
            String lambda = ParamLib.LAMBDA;
            String sigma = ParamLib.SIGMA;

            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Only button 1's caption carries the delta and lambda prefix. The others show the
                // number and SIGMA.
                this.Button1 = new AppMainPlatform.ButtonInfo(delta + lambda + "= 1.00" + sigma, AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button2 = new AppMainPlatform.ButtonInfo("2.00" + sigma, AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button3 = new AppMainPlatform.ButtonInfo("2.35" + sigma, AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button4 = new AppMainPlatform.ButtonInfo("3.00" + sigma, AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button5 = new AppMainPlatform.ButtonInfo("6.07" + sigma, AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // Button 6 lets the user type any value into the same k·sigma parameter.
                this.Button6 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                this.BackMenu = menuArray[(int)OSA_Menu.MENU_ANALYSIS];
            }
        }
        /// <summary>
        /// メニューがロードされる前に行われる処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // The redirect applies only when the previous menu is a MenuNumSet but not a
            // MenuUnitdB. It then clears the entry parameter and makes the Analysis menu current.
            if (!(LastMenu is MenuUnitdB) && (LastMenu is MenuNumSet))
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                SaPlatform.CurrentMenu = this.BackMenu;
            }
        }

        /// <summary>
        /// FunctionButton1押下時の処理(OnFunctionButton1_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            SetParam(Sigma_100);
        }

        /// <summary>
        /// FunctionButton2押下時の処理(OnFunctionButton2_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            SetParam(Sigma_200);
        }

        /// <summary>
        /// FunctionButton3押下時の処理(OnFunctionButton3_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            SetParam(Sigma_235);
        }

        /// <summary>
        /// FunctionButton4押下時の処理(OnFunctionButton4_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            SetParam(Sigma_300);
        }

        /// <summary>
        /// FunctionButton5押下時の処理(OnFunctionButton5_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton5_Down()
        {
            SetParam(Sigma_607);
        }
        /// <summary>
        /// k・σのパラメータを設定する。
        /// </summary>
        private void SetParam(double dVal)
        {
            // The long cast drops any fraction of the product. For example, if Resolution were
            // 100, 2.35 would become 235.
            m_docMsg.Obj = (long)(dVal * m_param.Resolution);
            SaPlatform.SendToDocument(m_docMsg);
            // The message is sent first, then the menu returns to the Analysis menu.
            SaPlatform.LoadMenu(this.BackMenu);
        }
    }
}
