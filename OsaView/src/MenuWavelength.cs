/*
 * Builds the wavelength menu: entries for center, span, start and stop, a Peak->Center command,
 * and toggles for air/vacuum and marker unit. The span button opens the span preset menu instead
 * of starting an entry. A span-change notification registered in the constructor re-runs the load
 * logic while this menu is current. SetErrorString disables Peak->Center for zero span or an
 * inactive trace.
 */
using System;

using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class MenuWavelength : MenuMenuClose
    {
        private MenuInfo m_SpanMenu;

        public MenuWavelength(Platform platform , ParamBaseView[] paramArray)
            :base(platform , paramArray)
        {
            this.menuTitle = "Wavelength";
            this.PageNo = 1;
            this.PageMax = 1;

            // The subscription is made in the constructor, before Initialize, so paramArray must
            // be non-null here even though Initialize checks for null.
            paramArray[(int)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH].AddAfterNotification(
                new AfterFuncDelegate(this.OnChangeSpan));
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                this.Button1 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH], ButtonType.BUTTON_TYPE_ENTRY);
                this.Button2 = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH], ButtonType.BUTTON_TYPE_ENTRY);
                this.Button3 = new ButtonInfo("Peak->Center", ButtonType.BUTTON_TYPE_EXECUTE);
                this.Button4 = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_COND_START_WAVELENGTH], ButtonType.BUTTON_TYPE_ENTRY);
                this.Button5 = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH], ButtonType.BUTTON_TYPE_ENTRY);
                this.Button6 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_AIR_VAC], ButtonType.BUTTON_TYPE_TOGGLE);
                this.Button7 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_MARKER_VALUE_UNIT], ButtonType.BUTTON_TYPE_TOGGLE);

                this.m_SpanMenu = menuArray[(int)OSA_Menu.MENU_SPAN_1];

                // Only center, start and stop are registered, each id as both key and value; span
                // is not registered.
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH,(long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH);
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_COND_START_WAVELENGTH, (long)ParamDef.IDP_NUM_COND_START_WAVELENGTH);
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, (long)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }

        public override void OnFunctionButton2()
        {
            // When enabled, the span preset menu loads in place of the base button-2 handling.
            if (this.Button2.Enabled == true)
            {
                this.SaPlatform.LoadMenu(this.m_SpanMenu);
            }
        }

        public override void OnFunctionButton3_Down()
        {
            if (this.Button3.Enabled == true)
            {
                // The current entry is cleared before the peak command, which is sent with ID 0.
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                DocMsg docMsg = new DocMsg();
                docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                docMsg.ID = 0;
                this.SaPlatform.SendToDocument(docMsg);
            }
            
        }

        public override void OnFunctionButton6_Down()
        {
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        public override void OnFunctionButton7_Down()
        {
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        private void SetErrorString()
        {
            // A true return ends the method, so none of the button states below are set.
            if (SetAllButtonEnabled(OSAMenuBase.CheckType.PwrMonAutoMeasCal))
            {
                return;
            }

            // Button8 is enabled only when IsEntryParamNeedClose reports true, and its message is
            // cleared.
            this.Button8.Enabled = this.IsEntryParamNeedClose();
            this.Button8.ErrorMessage = "";

            ViewParamLib vpl = ViewParamLib.GetInstance();
            if (vpl != null)
            {
                // Button7 receives this message on every pass but is not disabled here.
                this.Button7.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                if (vpl.IsZeroSpan())
                {
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0232);
                    this.Button3.Enabled = false;
                }
                // When both conditions hold, the inactive-trace message replaces the zero-span
                // one.
                if (vpl.IsActTraceOff())
                {
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0239);
                    this.Button3.Enabled = false;
                }
            }
        }

        private void OnChangeSpan(long id , object newvalue)
        {
            if ((this.SaPlatform.CurrentMenu).Equals(this) == true)
            {
                // Re-runs the whole load, base step included, so the button states reflect the new
                // span.
                BeforeLoadMenu();
            }
        }
    }
}
