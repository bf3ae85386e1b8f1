/*
 * Presents the first page of span presets, from 1200nm down to 50nm, for the span-wavelength
 * parameter. Each preset button sends one setup message to the document, and that message carries
 * the preset times the parameter's resolution. The message is built once in the constructor, and
 * each press changes only its Obj. Button 7 pages to the second span menu, and Back returns to the
 * wavelength menu.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuSpan1 : MenuMoreBack
    {
        private DocMsg m_docMsg;
        private ParamBaseView m_param;


        public MenuSpan1(Platform platform, ParamBaseView[] paramArray)
            :base(platform , paramArray)
        {
            this.menuTitle = "Span 1/2";
            this.PageNo = 1;
            this.PageMax = 2;
            // The cached parameter is cast to ViewParamNum in SetParam, so this slot must hold a
            // ViewParamNum or every preset press throws InvalidCastException.
            this.m_param = paramArray[(int)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH];

            // One DocMsg serves every preset press; ID, kind and type never change after this.
            this.m_docMsg = new DocMsg();
            m_docMsg.ID = (long)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH;
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
        }

         public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                this.Button1 = new ButtonInfo("1200nm", ButtonType.BUTTON_TYPE_NON);
                this.Button2 = new ButtonInfo("1000nm", ButtonType.BUTTON_TYPE_NON);

                this.Button3 = new ButtonInfo("500nm", ButtonType.BUTTON_TYPE_NON);
                this.Button4 = new ButtonInfo("200nm", ButtonType.BUTTON_TYPE_NON);

                this.Button5 = new ButtonInfo("100nm", ButtonType.BUTTON_TYPE_NON);
                this.Button6 = new ButtonInfo("50nm", ButtonType.BUTTON_TYPE_NON);

                this.Button7.ButtonText = "More 1/2";

                this.NextMenu = menuArray[(int)OSA_Menu.MENU_SPAN_2];
                this.BackMenu = menuArray[(int)OSA_Menu.MENU_WAVELENGTH];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // When the menu shown before this one is MenuUnitumnm, loading this menu clears the
            // current entry parameter and switches the platform straight to BackMenu.
            if (this.LastMenu is MenuUnitumnm)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                this.SaPlatform.CurrentMenu = this.BackMenu;
            }
        }

        public override void OnFunctionButton1_Down()
        {
            SetParam((long)SpanValEnum.Span_1200nm);
        }

        public override void OnFunctionButton2_Down()
        {
            SetParam((long)SpanValEnum.Span_1000nm);
        }

        public override void OnFunctionButton3_Down()
        {
            SetParam((long)SpanValEnum.Span_500nm);
        }

        public override void OnFunctionButton4_Down()
        {
            SetParam((long)SpanValEnum.Span_200nm);
        }

        public override void OnFunctionButton5_Down()
        {
            SetParam((long)SpanValEnum.Span_100nm);
        }

        public override void OnFunctionButton6_Down()
        {
            SetParam((long)SpanValEnum.Span_50nm);
        }

        private void SetParam(long nValue)
        {
            // The button-8 handler runs before the new span value is sent.
            OnFunctionButton8_Down();

            // Example: the 500nm button with a Resolution of 10 sends 5000 as the new span value.
            this.m_docMsg.Obj = nValue * ((ViewParamNum)this.m_param).Resolution;
            this.SaPlatform.SendToDocument(this.m_docMsg);
        }

        /// <summary>
        /// Each value equals its span in nm and is passed to SetParam as a single number.
        /// </summary>
        [Flags]
        enum SpanValEnum : int
        {
            Span_1200nm = 1200,
            Span_1000nm = 1000,
            Span_500nm = 500,
            Span_200nm = 200,
            Span_100nm = 100,
            Span_50nm = 50,
        }
    }
}
