/*
 * Offers the four trace types Write, Fix, Calculate and Blank as radio buttons for the active
 * trace. Button2 (Fix) and Button3 (Calculate) each have an enabled radio variant and a disabled
 * plain variant, and BeforeLoadMenu swaps between them according to the current type, storage mode
 * and application. When choosing Calculate would blank other traces, a confirmation dialog is
 * shown. In that case m_SetEnable, returned by Button3's notification, turns false until the next
 * load. The chosen type goes back to MenuTrace through SelectType, and the trace menu is loaded
 * again.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuTraceType : MenuMenuBack
    {
        private EventCollection m_events;
        private ButtonInfo m_Button2_Disable;
        private ButtonInfo m_Button2_Enable;
        private ButtonInfo m_Button3_Disable;
        private ButtonInfo m_Button3_Enable;
        /// <summary>
        /// Value returned by Button3's notification; it is false from the moment the confirmation
        /// dialog is shown until the next BeforeLoadMenu.
        /// </summary>
        private bool m_SetEnable = true;
        public MenuTraceType(Platform platform , ParamBaseView[] paramArray , EventCollection events)
            : base(platform , paramArray)
        {
            this.menuTitle = "TraceType";
            this.PageNo = 1;
            this.PageMax = 1;
            this.m_events = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArr = GetParamArray();
            if (menuArray != null && paramArr != null)
            {
                // The radio buttons are built on trace A's parameter; BeforeLoadMenu rebinds them
                // to the active trace's parameter on each load.
                this.m_Button2_Enable = new ButtonInfo(paramArr[(int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A] , ButtonType.BUTTON_TYPE_RADIO, (long)TraceTypeList.Fix);
                this.m_Button3_Enable = new ButtonInfo(paramArr[(int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A] , ButtonType.BUTTON_TYPE_RADIO, (long)TraceTypeList.Calculate);

                this.m_Button2_Disable = new ButtonInfo("Fix", ButtonType.BUTTON_TYPE_NON);
                this.m_Button2_Disable.Enabled = false;
                this.m_Button2_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0238);

                this.m_Button3_Disable = new ButtonInfo("Calculate", ButtonType.BUTTON_TYPE_NON);
                this.m_Button3_Disable.Enabled = false;
                this.m_Button3_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221);
                this.Button1 = new ButtonInfo(paramArr[(int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A] , ButtonType.BUTTON_TYPE_RADIO, (long)TraceTypeList.Write);
                this.Button2 = this.m_Button2_Enable;
                this.Button3 = this.m_Button3_Enable;
                this.Button4 = new ButtonInfo(paramArr[(int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A] , ButtonType.BUTTON_TYPE_RADIO, (long)TraceTypeList.Blank);

                // Button3 is the enabled variant at this point, so the notification is attached to
                // m_Button3_Enable.
                this.Button3.AddNotification(new BtnDelegate(this.ParameterSetEnable));

                this.BackMenu = menuArray[(int)OSA_Menu.MENU_TRACE];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            ViewParamLib vpl = ViewParamLib.GetInstance();
            if (vpl != null)
            {
                ParamBaseView traceTypeParam = (ParamBaseView)vpl.GetParamTraceType(TraceIndex.Active);
                this.Button1.ButtonParameter = traceTypeParam;
                this.Button4.ButtonParameter = traceTypeParam;

                // When the active trace is already Calculate, Fix is shown as the disabled variant
                // with its preset message.
                if ((long)traceTypeParam.BaseValue == (long)TraceTypeList.Calculate)
                {
                    this.Button2 = this.m_Button2_Disable;
                    this.Button2.Enabled = false;
                }
                else
                {
                    this.Button2 = this.m_Button2_Enable;
                    this.Button2.ButtonParameter = traceTypeParam;
                }

                // Calc is greyed out while the storage mode is Overlap. It is also greyed out when an
                // application other than PMD or WDM filter is on, or when spectrum-power analysis
                // is active.
                if (vpl.GetValueTraceStrageMode(TraceIndex.Active) == (long)TraceStrageList.Overlap)
                {
                    // The disabled Calculate button serves two reasons, so its message is
                    // reassigned on each load.
                    this.Button3 = this.m_Button3_Disable;
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0249);
                    this.Button3.Enabled = false;
                }
                else if (((vpl.IsApplicationPMD() == false && vpl.IsApplicationWDMFlt() == false) && vpl.IsApplicationOn() == true)
                        || (vpl.IsAnalysisSpectrumPower() == true))
                {
                    this.Button3 = this.m_Button3_Disable;
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221);
                    this.Button3.Enabled = false;
                }
                else
                {
                    this.Button3 = this.m_Button3_Enable;
                    this.Button3.ButtonParameter = traceTypeParam;
                }

            }

            // Reset on each load, so a confirmation left open earlier does not keep the
            // notification returning false.
            this.m_SetEnable = true;
        }

        public override void OnFunctionButton1()
        {
            ViewParamLib vpl = ViewParamLib.GetInstance();
            base.OnFunctionButton1();

            long traceMode = vpl.GetValueTraceStrageMode(TraceIndex.Active);
            // Switching to Write in a Max Hold or Min Hold storage mode during repeat sweep is reported as a
            // conflict. The base handler has already applied the change by then.
            if (traceMode == (long)TraceStrageList.Max_Hold || traceMode == (long)TraceStrageList.Min_Hold)
            {
                // Any sweep type other than SingleMeas raises the error.
                if (vpl.GetParamValue(ParamDef.IDP_LIST_SWEEP_TYPE) != (long)SweepTypeList.SingleMeas)
                {
                    ErrorControl.SendError(OSA_ErrorCode.Error_0251);
                }
            }
            
        }

        public override void OnFunctionButton3()
        {
            ViewParamLib vpl = ViewParamLib.GetInstance();
            // Same condition that shows the disabled Calculate variant; returning here skips the
            // base handler, so the type is not changed.
            if (((vpl.IsApplicationPMD() == false && vpl.IsApplicationWDMFlt() == false) && vpl.IsApplicationOn() == true)
                        || (vpl.IsAnalysisSpectrumPower() == true))
            {
                return;
            }

            base.OnFunctionButton3();

            this.m_SetEnable = true;

            string[] name = vpl.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).GetList();
            // Ten trace slots are assumed here; the trace-active list must have at least ten names
            // for the loop below.
            bool[] toBlank = new bool[10];
            vpl.GetToBlankTracewhenActCalc(ref toBlank);

            string traceName = "";
            // Example: true flags at positions 1 and 3, with names B and D, give "B,D" after the
            // trailing comma is trimmed.
            for (int i = 0; i < 10; i++)
            {
                if (toBlank[i])
                {
                    traceName += name[i] + ",";
                }
            }

            traceName = traceName.TrimEnd(',');
            // When no trace would be blanked, no dialog is shown and m_SetEnable stays true.
            if (traceName != "")
            {
                DisplayConfirmDialog(traceName);
            }

        }

        private void DisplayConfirmDialog(string traceName)
        {
            MsgConfirm confirmDlg = new MsgConfirm(this.SaPlatform , this.m_events);
            // The "X" in the error text is replaced with the comma-separated trace names.
            MessageInfo msgInfo = new MessageInfo(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_2004).Replace("X" , traceName));
            confirmDlg.SetMessage(msgInfo, null, "OK", "Cancel", false);
            confirmDlg.MsgClosedDelegate = new ConfirmMsgDelegate(OnConfirmButtonSelected);

            ViewMsg vMsg = new ViewMsg();
            vMsg.SaViewMsgType = ViewMsgType.CONFIRM;
            vMsg.Obj = confirmDlg;
            SaPlatform.SendToView(vMsg);

            this.m_SetEnable = false;
        }

        /// <summary>
        /// The left button is OK. It sends Button3's parameter with its selected value and sets
        /// MenuTrace's one-shot type to Calculate. Either button returns to the trace menu.
        /// BackMenu must be the MenuTrace set in Initialize, or the cast throws.
        /// </summary>
        private void OnConfirmButtonSelected(bool leftSelect)
        {
            if (leftSelect == true)
            {
                DocMsg docMsg = new DocMsg();
                docMsg.SaDocMsgKind = DocMsgKind.SETUP;
                docMsg.Type = DocMsgType.SETUP_CHG_PARAM;

                docMsg.ID = this.Button3.ButtonParameter.ID;
                docMsg.Obj = this.Button3.SelectedValue;

                this.SaPlatform.SendToDocument(docMsg);

                ((MenuTrace)(this.BackMenu)).SelectType = (long)TraceTypeList.Calculate;
            }

            this.SaPlatform.LoadMenu(this.BackMenu);
        }

        private bool ParameterSetEnable(long count)
        {
            // The count argument is ignored; the result depends only on whether a confirmation is
            // pending.
            return this.m_SetEnable;
        }

        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // F1 to F4 store FKey - 1 as the trace type. This matches the radio buttons only while
            // the TraceTypeList values run in button order starting at zero.
            if (FKey >= 1 && FKey <= (int)TraceTypeList.Blank+1)
            {
                ((MenuTrace)(this.BackMenu)).SelectType = FKey-1;
                this.SaPlatform.LoadMenu(this.BackMenu);
            }

        }

    }
}
