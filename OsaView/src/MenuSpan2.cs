/*
 * Second page of the span presets offers 20 to 0 nm. The constructor builds one setup message for
 * the span parameter. Initialize labels the six preset buttons and links More back to page 1 and
 * Back to the Wavelength menu. Before the page shows, it returns to Wavelength if entered from the
 * unit menu, and disables the 0 nm button while the zone marker is on. Each preset press runs the
 * button 8 handler, then sends the scaled span.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Second page of the preset spans. It uses the same scaling as page 1 and includes a zero-span
    /// preset.
    /// </summary>
    public class MenuSpan2 : MenuMoreBack
    {
        /// <summary>
        /// Built once in the constructor and reused for every press; only Obj changes between
        /// sends.
        /// </summary>
        private DocMsg m_docMsg;
        private ParamBaseView m_param;

        public MenuSpan2(Platform platform, ParamBaseView[] paramArray)
            :base(platform , paramArray)
        {
            this.menuTitle = "Span 2/2";
            this.PageNo = 2;
            this.PageMax = 2;
            // SetParam casts this entry to ViewParamNum to read its resolution.
            this.m_param = paramArray[(int)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH];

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
                this.Button1 = new ButtonInfo("20nm", ButtonType.BUTTON_TYPE_NON);
                this.Button2 = new ButtonInfo("10nm", ButtonType.BUTTON_TYPE_NON);

                this.Button3 = new ButtonInfo("5nm", ButtonType.BUTTON_TYPE_NON);
                this.Button4 = new ButtonInfo("2nm", ButtonType.BUTTON_TYPE_NON);

                this.Button5 = new ButtonInfo("1nm", ButtonType.BUTTON_TYPE_NON);
                // A 0nm value sends a span of 0.
                this.Button6 = new ButtonInfo("0nm", ButtonType.BUTTON_TYPE_NON);

                this.Button7.ButtonText = "More 2/2";

                // More on this last page wraps around to page 1.
                this.NextMenu = menuArray[(int)OSA_Menu.MENU_SPAN_1];
                this.BackMenu = menuArray[(int)OSA_Menu.MENU_WAVELENGTH];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Coming back from the unit menu clears the entry and redirects the current menu to
            // Wavelength.
            if (this.LastMenu is MenuUnitumnm)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                this.SaPlatform.CurrentMenu = this.BackMenu;
            }

            // Runs even after that redirect, so the 0 nm state is set whenever this page is
            // prepared.
            SetErrorString();
        }

        public override void OnFunctionButton1_Down()
        {
            SetParam((long)Span2ValEnum.Span_20nm);
        }

        public override void OnFunctionButton2_Down()
        {
            SetParam((long)Span2ValEnum.Span_10nm);
        }

        public override void OnFunctionButton3_Down()
        {
            SetParam((long)Span2ValEnum.Span_5nm);
        }

        public override void OnFunctionButton4_Down()
        {
            SetParam((long)Span2ValEnum.Span_2nm);
        }

        public override void OnFunctionButton5_Down()
        {
            SetParam((long)Span2ValEnum.Span_1nm);
        }

        public override void OnFunctionButton6_Down()
        {
            SetParam((long)Span2ValEnum.Span_0nm);
        }

        private void SetParam(long nValue)
        {
            // Runs before the span is sent, so the new span takes effect after that navigation.
            OnFunctionButton8_Down();

            // For example, 5 with a resolution of 0.001 sends 0.005, and the 0 nm preset sends 0.
            this.m_docMsg.Obj = nValue * ((ViewParamNum)this.m_param).Resolution;
            this.SaPlatform.SendToDocument(this.m_docMsg);
        }

        private void SetErrorString()
        {
            // Zero span is blocked while the zone marker is on. Nothing re-enables the button here
            // if the marker is later turned off.
            if( ViewParamLib.GetInstance().IsZoneMarkerOn())
            {
                this.Button6.Enabled = false;
                this.Button6.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0231);
            }
        }

        /// <summary>
        /// Members are plain nanometre counts used as multipliers, including 0 for zero span.
        /// </summary>
        [Flags]
        enum Span2ValEnum : int
        {
            Span_20nm = 20,
            Span_10nm = 10,
            Span_5nm = 5,
            Span_2nm = 2,
            Span_1nm = 1,
            Span_0nm = 0
        }
    }
}
