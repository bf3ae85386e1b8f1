/*
 * Builds the trace menu for whichever trace is active: active-trace choice, trace type, storage
 * mode, calculation formula, display toggle, level-scale normalize and Erase Overlap. Buttons 2, 3
 * and 5 are rebound to the active trace's parameters on every load and on every change of active
 * trace. Parameter notifications route calculation, phase, active-trace and storage-mode changes
 * into label refreshes and into SetErrorString, which recomputes enable states and error messages.
 * MenuTraceType hands back a chosen trace type through SelectType, and the next load uses it once
 * in place of the stored value.
 */
using System;
using System.Collections;

using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class MenuTrace : OSAMenuBase
    {
        /// <summary>
        /// The two button-6 variants share one parameter but open different submenus; SetButtons
        /// puts one of them into Button6 according to the level unit.
        /// </summary>
        private ButtonInfo m_Button6_Log;
        private ButtonInfo m_Button6_Lin;
        /// <summary>
        /// Trace type of the active trace as SetErrorString sees it; it decides the error messages
        /// on Button3 and Button4.
        /// </summary>
        private long m_TrcType;
        private EventCollection m_Event;
        private SaBaseDialog m_calcDialog;
        private MenuInfo m_paramMenu;

        /// <summary>
        /// One-shot trace type for the next BeforeLoadMenu; -1 means none is pending.
        /// </summary>
        public long SelectType
        {
        	get { return m_SelTrcType; }
        	set { m_SelTrcType = value; }
        }
        private long m_SelTrcType = -1;

        public MenuTrace(Platform platform , ParamBaseView[] paramArray , EventCollection events)
            :base(platform , paramArray)
        {
            this.menuTitle = "Trace";
            this.PageNo = 1;
            this.PageMax = 1;
            this.m_Event = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                this.Button1 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_TRACE_ACTIVE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_ACT_SELTRACE_1]);
                this.Button2 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_TRACE_TYPE]);
                this.Button3 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_STORAGE_MODE]);
                // The text starts empty and SetButtons fills it with the calculation formula.
                this.Button4 = new ButtonInfo("", ButtonType.BUTTON_TYPE_DIALOG);
                this.Button5 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_DISP_A], ButtonType.BUTTON_TYPE_TOGGLE);
                this.m_Button6_Log = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_GRAPH_LOG]);
                this.m_Button6_Lin = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_GRAPH_LIN]);
                this.Button7 = new ButtonInfo("Erase\nOverlap", ButtonType.BUTTON_TYPE_EXECUTE);

                int TextX1Id = (int)ParamDef.IDP_LIST_COND_CACU_TRACE_A_A;
                int TextY4Id = (int)ParamDef.IDP_LIST_COND_CACU_TRACE_B_J;
                // This relies on the ParamDef ids from IDP_LIST_COND_CACU_TRACE_A_A to IDP_LIST_COND_CACU_TRACE_B_J
                // being contiguous. Every id in that range gets the calculation-label refresh.
                for (int i = TextX1Id; i <= TextY4Id; i++)
                {
                    // SetCalculationText changes the label only while this menu is current;
                    // otherwise SetButtons rebuilds it at the next load.
                    paramArray[(int)i].AddAfterNotification(new AfterFuncDelegate(this.SetCalculationText));
                }

                // Kept so each new TraceFormulaDialog receives the parameter-set menu.
                this.m_paramMenu = menuArray[(int)OSA_Menu.MENU_PARAMS_SET];

                // Any phase change re-runs SetErrorString, since phases such as Calibration
                // disable Button4.
                paramArray[(int)ParamDef.IDP_LIST_MEAS_PHASE].AddAfterNotification(
                                new AfterFuncDelegate(OnMeasPhaseChanged));

                // A new active trace rebinds the buttons and reads that trace's type.
                paramArray[(int)ParamDef.IDP_LIST_TRACE_ACTIVE].AddAfterNotification(
                                new AfterFuncDelegate(OnActiveTraceChanged));

                // Storage modes for traces A to J are subscribed so that the Erase Overlap state
                // follows a change to Overlap on any trace, not only on the active one.
                for (int Id = (int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A; Id <= (int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_J; Id++)
                {
                    paramArray[Id].AddAfterNotification(
                                    new AfterFuncDelegate(this.OnStorageModeChanged));

                }
            }
        }

        public override void BeforeLoadMenu()
        {
            TraceIndex actTrace = (TraceIndex)(int)ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);

            // メニューを開いてFixedの場合は，トレースタイプを切替えない
            if (this.m_SelTrcType == -1)
            {
            	m_TrcType = ViewParamLib.GetInstance().GetValueTraceType(actTrace);
            }
            else
            {
                // The pending type is used once and reset to -1, so later loads read the trace
                // type from the parameters again.
                m_TrcType = this.m_SelTrcType;
                m_SelTrcType = -1;
            }

            // SetButtons runs before the base load so Button6 and the rebound parameters are
            // already in place. SetErrorString runs last, so its enable and message settings come
            // after the base step.
            SetButtons();
            base.BeforeLoadMenu();
            SetErrorString();
        }
        
        public override void OnFunctionButton4()
        {
            base.OnFunctionButton4();
            // Each press creates a fresh dialog after the base handler and attaches it to Button4.
            m_calcDialog = new TraceFormulaDialog(this.m_Event, this.SaPlatform, this.m_paramMenu);
            this.Button4.Dialog = m_calcDialog;
        }

        private void SetButtons()
        {
            ViewParamLib vpl = ViewParamLib.GetInstance();
            TraceIndex actTrace = (TraceIndex)(int)(vpl.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE));
            ParamBaseView traceTypeParam = (ParamBaseView)vpl.GetParamTraceType(actTrace);

            this.Button2.ButtonParameter = (ParamBaseView)vpl.GetParamTraceType(actTrace);
            this.Button3.ButtonParameter = (ParamBaseView)vpl.GetParamTraceStrageMode(actTrace);
            this.Button5.ButtonParameter = (ParamBaseView)vpl.GetParamTraceDisplay(actTrace);

            // Example: display values A and B give the button text "Calculation\nA-B".
            string calcText = "Calculation\n"
                        + ((ParamBaseView)vpl.GetParamCaluclateTrace1(actTrace)).GetDisplayValue()
                        + "-"
                        + ((ParamBaseView)vpl.GetParamCaluclateTrace2(actTrace)).GetDisplayValue();
            this.Button4.ButtonText = calcText;

            // log , linear
            if (vpl.GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                this.Button6 = this.m_Button6_Log;
            }
            else
            {
                this.Button6 = this.m_Button6_Lin;
            }
        }

        private void SetCalculationText(long Id, object newvalue)
        {
            // Only refreshes while this menu is on screen.
            if ((this.SaPlatform.CurrentMenu).Equals(this) == true)
            {
                ViewParamLib vpl = ViewParamLib.GetInstance();
                TraceIndex actTrace = (TraceIndex)(int)(vpl.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE));

                string calcText = "Calculation\n"
                            + ((ParamBaseView)vpl.GetParamCaluclateTrace1(actTrace)).GetDisplayValue()
                            + "-"
                            + ((ParamBaseView)vpl.GetParamCaluclateTrace2(actTrace)).GetDisplayValue();
                this.Button4.ButtonText = calcText;
            }
        }

        private void OnActiveTraceChanged(long id , object newvalue)
        {
            // The notification's new value is a boxed long trace index. It is unboxed as long
            // before the cast to TraceIndex.
            this.m_TrcType = ViewParamLib.GetInstance().GetValueTraceType((TraceIndex)(int)((long)newvalue));
            SetButtons();
            SetErrorString();
        }

        private void OnMeasPhaseChanged(long Id , object newvalue)
        {
            SetErrorString();
        }

        /// <summary>
        /// Checks run in a fixed order. Power-monitor auto measurement or calibration disables
        /// Button4 and Button7 and returns at once. Otherwise the PMD or WDM filter application,
        /// then the Interval, Calibration and Auto Calibration phases, then the trace type set
        /// Button4's state and messages. After that, Button6 is reset and then checked against the
        /// application and analysis. Last, the storage mode of the active trace decides Button7.
        /// </summary>
        private void SetErrorString()
        {
            if (ViewParamLib.GetInstance().IsPowerMonAutoMeasCal())
            {
                this.Button4.Enabled = false;
                this.Button7.Enabled = false;
                this.SetMeasPhaseErrorString();
                return;
            }

            ViewParamLib vpl = ViewParamLib.GetInstance();

            long powerAnalysis = vpl.GetParamValue(ParamDef.IDP_LIST_APP_TYPE);
            long measPhase = vpl.GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);

            // PMD , WDMF
            if (powerAnalysis == (long)AppTypeList.PMD_Test
                || powerAnalysis == (long)AppTypeList.WDM_Flt_Test)
            {
                // Both applications leave Button7 disabled, and the Overlap check below does not
                // re-enable it for them.
                this.Button4.Enabled = false;
                this.Button7.Enabled = false;

                string errMsg = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221);
                this.Button1.ErrorMessage = errMsg;
                this.Button2.ErrorMessage = errMsg;
                this.Button3.ErrorMessage = errMsg;
                this.Button4.ErrorMessage = errMsg;
                this.Button5.ErrorMessage = errMsg;
                this.Button7.ErrorMessage = errMsg;
            }
            else if (measPhase == (long)MeasPhaseList.Interval
                || measPhase == (long)MeasPhaseList.Calibration
                || measPhase == (long)MeasPhaseList.Auto_Calibration)
            {
                this.Button4.Enabled = false;

                string errMsg = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                this.Button2.ErrorMessage = errMsg;
                this.Button3.ErrorMessage = errMsg;
                this.Button4.ErrorMessage = errMsg;
            }
            else
            {
                // Button3 only gets a message here; its Enabled state is not changed.
                if (this.m_TrcType != (long)TraceTypeList.Write)
                {
                    this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0241);
                }
                // Button4, the formula dialog, is enabled only when the trace type is Calculate.
                if (this.m_TrcType != (long)TraceTypeList.Calculate)
                {
                    this.Button4.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0242);
                    this.Button4.Enabled = false;
                }
                else
                {
                    this.Button4.Enabled = true;
                }
            }

            // PMD On , WDMF On
            if (this.Button6 != null)
            {
                // Button6 starts each pass enabled, so it is disabled only by the checks below.
                // When both checks apply, the spectrum-power message replaces the application
                // message.
                this.Button6.Enabled = true;
                if (powerAnalysis != (long)AppTypeList.Off)
                {
                    this.Button6.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221);
                    this.Button6.Enabled = false;
                }
                // APP Mode : ASE, Spectrum Power
                if (vpl.IsAnalysisSpectrumPower())
                {
                    this.Button6.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0226);
                    this.Button6.Enabled = false;
                }
            }

            // Overlap
            ViewParamList vpn = (ViewParamList)vpl.GetParamTraceStrageMode(TraceIndex.Active);
            // Erase Overlap is allowed only when the active trace's storage mode is Overlap.
            if (vpn.Value != (long)TraceStrageList.Overlap)
            {
                this.Button7.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0248);
                this.Button7.Enabled = false;
            }
            else if (powerAnalysis != (long)AppTypeList.PMD_Test
                && powerAnalysis != (long)AppTypeList.WDM_Flt_Test)
            {
                this.Button7.Enabled = true;
            }

        }

        public override void OnFunctionButton7_Down()
        {
            // The base handler runs before the erase message is sent.
            base.OnFunctionButton7_Down();

            // Blank
            long actTrace = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);

            // The document receives the active trace index as a single-element ArrayList for
            // OSA_CTRL_ERASE_OVERLAP.
            ArrayList list = new ArrayList();
            list.Add(actTrace);

            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_ERASE_OVERLAP;
            docMsg.ID = (long)OSADocCtrlMsg_ID.ACTIVE_TRACE;
            docMsg.Obj = list;

            this.SaPlatform.SendToDocument(docMsg);
        }

        /// <summary>
        /// Any storage-mode change on traces A to J re-evaluates Erase Overlap against the active
        /// trace.
        /// </summary>
        private void OnStorageModeChanged(long Id, object newvalue)
        {
            SetErrorString();
        }
    }
}
