using System;

using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// Top-level wavelength menu. A span change refreshes the button states while the menu is
    /// shown.
    /// </summary>
    public class MenuWavelength : MenuMenuClose
    {
        private MenuInfo m_SpanMenu;

        public MenuWavelength(Platform platform , ParamBaseView[] paramArray)
            :base(platform , paramArray)
        {
            this.menuTitle = "Wavelength";
            this.PageNo = 1;
            this.PageMax = 1;

            // Subscribed in the constructor, so the handler is registered once for the menu's
            // lifetime.
            paramArray[(int)ParamDef.WAVELENGTH_SPAN].AddAfterNotification(
                new AfterFuncDelegate(this.OnChangeSpan));
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                this.Button1 = new ButtonInfo(paramArray[(int)ParamDef.CENTER_WL_1200], ButtonType.numeric_entry);
                this.Button2 = new ButtonInfo(paramArray[(int)ParamDef.WAVELENGTH_SPAN], ButtonType.numeric_entry);
                this.Button3 = new ButtonInfo("Peak->Center", ButtonType.normalv);
                this.Button4 = new ButtonInfo(paramArray[(int)ParamDef.OFFSET], ButtonType.numeric_entry);
                this.Button5 = new ButtonInfo(paramArray[(int)ParamDef.REFERENCE], ButtonType.numeric_entry);
                this.Button6 = new ButtonInfo(paramArray[(int)ParamDef.LABEL_WAVELENGTH], ButtonType.toggle);
                this.Button7 = new ButtonInfo(paramArray[(int)ParamDef.WL_CURSOR_ONOFF], ButtonType.toggle);

                this.m_SpanMenu = menuArray[(int)MenuID.Span1];

                // Center, offset and reference are the entries for which button 8 is needed to
                // close an open entry.
                this.CloseNeedParamDic.Add((long)ParamDef.CENTER_WL_1200,(long)ParamDef.CENTER_WL_1200);
                this.CloseNeedParamDic.Add((long)ParamDef.OFFSET, (long)ParamDef.OFFSET);
                this.CloseNeedParamDic.Add((long)ParamDef.REFERENCE, (long)ParamDef.REFERENCE);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }

        public override void OnFunctionButton2()
        {
            // Span opens the preset pages only when enabled. Otherwise pressing it does nothing
            // here.
            if (this.Button2.Enabled == true)
            {
                this.SaPlatform.LoadMenu(this.m_SpanMenu);
            }
        }

        public override void OnFunctionButton3_Down()
        {
            if (this.Button3.Enabled == true)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                DocMsg docMsg = new DocMsg();
                docMsg.Type = DocMsgType.FIND_PEAK;
                docMsg.SaDocMsgKind = DocMsgKind.Execute;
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
            // When power-monitor auto measurement or calibration is active, the base disables all
            // buttons and the other checks are skipped.
            if (SetAllButtonEnabled(OSAMenuBase.CheckType.PwrMonAutoMeasCal))
            {
                return;
            }

            this.Button8.Enabled = this.IsEntryParamNeedClose();
            this.Button8.ErrorMessage = "";

            ViewParamLib vpl = ViewParamLib.GetInstance();
            if (vpl != null)
            {
                this.Button7.ErrorMessage = ErrorControl.GetErrorMessage((int)OSA_ErrorCode.ERROR_OPT_MEAS);
                // Peak search needs a span. When both zero span and trace-off apply, the trace-off
                // message wins because it is written last.
                if (vpl.IsZeroSpan())
                {
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage((int)OSA_ErrorCode.ERROR_PEAK_SEARCH);
                    this.Button3.Enabled = false;
                }
                if (vpl.IsActTraceOff())
                {
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage((int)OSA_ErrorCode.ERROR_LOST_TRACE);
                    this.Button3.Enabled = false;
                }
            }
        }

        private void OnChangeSpan(long id , object newvalue)
        {
            if ((this.SaPlatform.CurrentMenu).Equals(this) == true)
            {
                // Reapplying BeforeLoadMenu greys Peak->Center as soon as the span becomes zero.
                BeforeLoadMenu();
            }
        }
    }
}
