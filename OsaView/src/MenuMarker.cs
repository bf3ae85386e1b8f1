using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// MENU : Marker
    /// </summary>
    public class MenuMarker : MenuMenuClose
    {
        /// <summary>
        /// GetTitle shows a value only when it lies in [FREQ_MIN, FREQ_MAX) after dividing by the
        /// resolution; anything else is shown as asterisks.
        /// </summary>
        const double FREQ_MAX = 1000;
        const double FREQ_MIN = 0;

        #region button enumeration
        private ButtonInfo m_Button1_Wl;
        private ButtonInfo m_Button1_Freq;
        private ButtonInfo m_Button2_Wl;
        private ButtonInfo m_Button2_Freq;

        private ButtonInfo m_Button3_Log_Abs;
        private ButtonInfo m_Button3_Log_Rel;
        private ButtonInfo m_Button3_Log_Nor;
        private ButtonInfo m_Button3_Lin_Abs;
        private ButtonInfo m_Button3_Lin_Rel;
        private ButtonInfo m_Button3_Lin_Nor;

        private ButtonInfo m_Button4_Log_Abs;
        private ButtonInfo m_Button4_Log_Rel;
        private ButtonInfo m_Button4_Log_Nor;
        private ButtonInfo m_Button4_Lin_Abs;
        private ButtonInfo m_Button4_Lin_Rel;
        private ButtonInfo m_Button4_Lin_Nor;

        private ButtonInfo m_Button5_Wl;
        private ButtonInfo m_Button5_Freq;
        private ButtonInfo m_Button6_Wl;
        private ButtonInfo m_Button6_Freq;
        #endregion

        /// <summary>
        /// DocMsg
        /// </summary>
        private DocMsg m_msg;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform">Platform</param>
        /// <param name="paramArray">param array</param>
        public MenuMarker(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Marker";

            PageNo = 1;
            PageMax = 1;

            // Creating a message.
            m_msg = new DocMsg();
            m_msg.SaDocMsgKind = DocMsgKind.SETUP;
            m_msg.Type = DocMsgType.SETUP_CHG_PARAM;
            // Obj stays 0 for every send of this shared message; the handlers change only the ID.
            m_msg.Obj = (long)0;
        }

        /// <summary>
        /// Complete the buttons.
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // button 1
                m_Button1_Wl = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_A], ButtonType.BUTTON_TYPE_ENTRY);
                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_A]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                // Placeholder with no parameter; its text is filled in by ChangeLambda_AText when
                // markers are shown as frequency.
                m_Button1_Freq = new ButtonInfo("", ButtonType.BUTTON_TYPE_NON) ;

                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ].AddAfterNotification(ChangeLambda_AText);

                //button 2 
                m_Button2_Wl = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_B], ButtonType.BUTTON_TYPE_ENTRY);
                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_B]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                m_Button2_Freq = new ButtonInfo("", ButtonType.BUTTON_TYPE_NON);

                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ].AddAfterNotification(ChangeLambda_BText);

                //button 3
                m_Button3_Log_Abs = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LOG_ABS], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button3_Log_Rel = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LOG_REL], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button3_Log_Nor = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LOG_NOR], ButtonType.BUTTON_TYPE_ENTRY);
                // The linear absolute button has no parameter; its text is built from IDP_NUM_LMKR_C_LIN_ABS
                // and the linear reference level by ChangeLevelMarkerCLinearLevelText.
                m_Button3_Lin_Abs = new ButtonInfo("", ButtonType.BUTTON_TYPE_NON);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_LEVEL_LINEAR_ABS].AddAfterNotification(ChangeLevelMarkerCLinearLevelText);
                paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS].AddAfterNotification(ChangeLevelMarkerCLinearLevelText);

                m_Button3_Lin_Rel = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LIN_REL], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button3_Lin_Nor = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_C_LIN_NOR], ButtonType.BUTTON_TYPE_ENTRY);

                //button 4
                m_Button4_Log_Abs = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LOG_ABS], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button4_Log_Rel = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LOG_REL], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button4_Log_Nor = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LOG_NOR], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button4_Lin_Abs = new ButtonInfo("", ButtonType.BUTTON_TYPE_NON);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_LEVEL_LINEAR_ABS].AddAfterNotification(ChangeLevelMarkerDLinearLevelText);
                paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS].AddAfterNotification(ChangeLevelMarkerDLinearLevelText);
            
                m_Button4_Lin_Rel = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LIN_REL], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button4_Lin_Nor = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_LMKR_D_LIN_NOR], ButtonType.BUTTON_TYPE_ENTRY);

                //button 5 
                m_Button5_Wl = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE], ButtonType.BUTTON_TYPE_ENTRY);
                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                // Unlike buttons 1 and 2, this frequency button carries its parameter, which
                // SetButtonByMarkerDisp needs for ButtonParameter.Enabled.
                m_Button5_Freq = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ], ButtonType.BUTTON_TYPE_NON);

                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ].AddAfterNotification(ChangeTrcMkrText);

                //button 6 
                m_Button6_Wl = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE], ButtonType.BUTTON_TYPE_ENTRY);
                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                m_Button6_Freq = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ], ButtonType.BUTTON_TYPE_NON);

                ((ViewParamEntry)paramArray[(int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ]).KnobDelegate
                        = new EntryDelegate(MkrEncDelegate);

                //Notification event registration.
                paramArray[(int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ].AddAfterNotification(ChangeDltMkrText);

                //button 7
                Button7 = new ButtonInfo("Erase", ButtonType.NORMAL);

                // Each key maps to itself; Add throws ArgumentException if Initialize runs twice
                // on the same dictionary.
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A, (int)ParamDef.IDP_NUM_LAMBDA_MARKER_A);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ, (int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B, (int)ParamDef.IDP_NUM_LAMBDA_MARKER_B);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ, (int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LOG_ABS, (int)ParamDef.IDP_NUM_LMKR_C_LOG_ABS);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LOG_REL, (int)ParamDef.IDP_NUM_LMKR_C_LOG_REL);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LOG_NOR, (int)ParamDef.IDP_NUM_LMKR_C_LOG_NOR);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS, (int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LIN_REL, (int)ParamDef.IDP_NUM_LMKR_C_LIN_REL);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_C_LIN_NOR, (int)ParamDef.IDP_NUM_LMKR_C_LIN_NOR);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LOG_ABS, (int)ParamDef.IDP_NUM_LMKR_D_LOG_ABS);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LOG_REL, (int)ParamDef.IDP_NUM_LMKR_D_LOG_REL);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LOG_NOR, (int)ParamDef.IDP_NUM_LMKR_D_LOG_NOR);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS, (int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LIN_REL, (int)ParamDef.IDP_NUM_LMKR_D_LIN_REL);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_LMKR_D_LIN_NOR, (int)ParamDef.IDP_NUM_LMKR_D_LIN_NOR);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE, (int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ, (int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE, (int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE);
                CloseNeedParamDic.Add((int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ, (int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ);
            }
        }

        /// <summary>
        /// Performs processes required before loading.
        /// Obtain ViewParamLib instances then set the necessary parameters and button states.
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //Lambda.
            SetLambdaMarker();

            //Scene label.
            SetButtonByMarkerDisp();
            
            //Scale set button.
            SetButtonByScale();

            //Error description character string.
            SetErrorString();
        }

        /// <summary>
        /// Define the operation when [Function 1] key is pressed
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            // Turns the lambda markers on.
            m_msg.ID = (int)ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH;
            // Sends the lambda marker switch with value 0 (On) for both marker A and marker B.
            SaPlatform.SendToDocument(m_msg);

            // In frequency mode the button has no parameter of its own, so the frequency parameter
            // is made the entry target by hand.
            if (viewParamLib.IsMarkerFreq())
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ));
            }
        }

        /// <summary>
        /// Define the operation when [Function 2] button is pressed 
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //Turns the lambda markers on.
            m_msg.ID = (int)ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH;
            SaPlatform.SendToDocument(m_msg);

            if (viewParamLib.IsMarkerFreq())
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ));
            }
        }

        /// <summary>
        /// Define the operation when [Function 3] button is pressed 
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //Turns the level markers on.
            m_msg.ID = (int)ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH;
            SaPlatform.SendToDocument(m_msg);

            // Only the linear absolute button lacks a parameter, so only then is IDP_NUM_LMKR_C_LIN_ABS set
            // as the entry target and Close is enabled.
            if (Button3 == m_Button3_Lin_Abs)
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS));

                //Close button [Function 8] enabled
                Button8.Enabled = true;
            }
        }

        /// <summary>
        /// Define the operation when [Function 4] button is pressed 
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //Turns the level markers on.
            m_msg.ID = (int)ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH;
            SaPlatform.SendToDocument(m_msg);

            //Linear? 
            if (Button4 == m_Button4_Lin_Abs)
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS));

                //Close button [Function 8] enabled
                Button8.Enabled = true;
            }
        }

        /// <summary>
        /// Define the operation when [Function 5] button is pressed 
        /// </summary>
        public override void OnFunctionButton5_Down()
        {
            base.OnFunctionButton5_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            // A fresh message is used here so the shared m_msg ID is left untouched.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;

            //Specifies the method of searching for Trace marker.
            msg.ID = (int)ParamDef.IDP_LIST_TRACE_MARKER_SWITCH;
            msg.Obj = (long)0;
            SaPlatform.SendToDocument(msg);

            if (viewParamLib.IsMarkerFreq())
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ));
            }
        }

        /// <summary>
        /// Define the operation when [Function 6] button is pressed 
        /// </summary>
        public override void OnFunctionButton6_Down()
        {
            base.OnFunctionButton6_Down();

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;

            //Specifies the method of searching for delta marker.
            msg.ID = (int)ParamDef.IDP_LIST_DELTA_MARKER_SWITCH;
            msg.Obj = (long)0;
            SaPlatform.SendToDocument(msg);

            if (viewParamLib.IsMarkerFreq())
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter((ParamBaseView)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ));
            }
        }

        /// <summary>
        /// Define the operation when [Function 7] button is pressed 
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            base.OnFunctionButton7_Down();

            DocMsg param = new DocMsg();
            param.SaDocMsgKind = DocMsgKind.CONTROL;
            param.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_MKR_ERASE;

            SaPlatform.SendToDocument(param);
            // Erasing markers also drops the current entry target so the knob no longer edits a
            // marker that was removed.
            SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        /// <summary>
        /// Before the call, [Function button 1] to [Function button 8], depending on the state to be lit, changes the button type.
        /// </summary>
        private void SetButtonByMarkerDisp()
        {
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
            if (viewParamLib != null)
            {
                //Present scale is Wavelength?
                if (viewParamLib.GetParamValue((int)ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (int)WavFreqList.Wavelength)
                {
                    //Button 1-2, 5-6 wavelength button for marker display.
                    Button1 = m_Button1_Wl;
                    Button2 = m_Button2_Wl;
                    Button5 = m_Button5_Wl;
                    Button6 = m_Button6_Wl;
                }
                else
                {
                    //Button 1-2, 5-6frequency button for marker display.
                    Button1 = m_Button1_Freq;
                    Button2 = m_Button2_Freq;
                    Button5 = m_Button5_Freq;
                    Button6 = m_Button6_Freq;

                    //Button 1-2, 5-6 call to update the button text.
                    ChangeLambda_AText(0, null);
                    ChangeLambda_BText(0, null);
                    ChangeTrcMkrText(0, null);
                    ChangeDltMkrText(0, null);
                }

                //Once the set button is enabled and the disabled dominant depending on the marker of each.
                Button5.Enabled = Button5.ButtonParameter.Enabled;
                Button6.Enabled = Button6.ButtonParameter.Enabled;
            }
        }

        /// <summary>
        /// Before the call, [Function button 3-4] depending on the state, switch lit button type.
        /// </summary>
        private void SetButtonByScale()
        {
            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            if (viewParamLib != null)
            {
                //Present scale is Log?
                if (viewParamLib.GetParamValue((int)ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
                {
                    if (viewParamLib.IsNormalize())
                    {
                        //Button 3-4 log normalization button for marker display.
                        Button3 = m_Button3_Log_Nor;
                        Button4 = m_Button4_Log_Nor;
                    }
                    else
                    {
                        // A Calculate active trace means relative level buttons; normalization takes
                        // precedence over this check.
                        if (viewParamLib.GetValueTraceType(TraceIndex.Active) == (int)TraceTypeList.Calculate)
                        {
                            //Button 3-4 log relative button for marker display.
                            Button3 = m_Button3_Log_Rel;
                            Button4 = m_Button4_Log_Rel;
                        }
                        else
                        {
                            //Button 3-4 log absolute button for marker display.
                            Button3 = m_Button3_Log_Abs;
                            Button4 = m_Button4_Log_Abs;
                        }
                    }
                }
                else
                {
                    //Linear normalization?
                    if (viewParamLib.IsNormalize())
                    {
                        //Button 3-4 linear normalization button for marker display.
                        Button3 = m_Button3_Lin_Nor;
                        Button4 = m_Button4_Lin_Nor;
                    }
                    else
                    {
                        if (viewParamLib.GetValueTraceType(TraceIndex.Active) == (int)TraceTypeList.Calculate)
                        {
                            //Button 3-4 linear relative button for marker display.
                            Button3 = m_Button3_Lin_Rel;
                            Button4 = m_Button4_Lin_Rel;
                        }
                        else
                        {
                            //Button 3-4 linear absolute button for marker display.
                            Button3 = m_Button3_Lin_Abs;
                            Button4 = m_Button4_Lin_Abs;
                            // The texts are built now because the new buttons have no parameter to
                            // show a value from.
                            ChangeLevelMarkerCLinearLevelText(0, null);
                            ChangeLevelMarkerDLinearLevelText(0, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Error description character string of each button.
        /// </summary>
        private void SetErrorString()
        {
            // Returns true if all buttons were set by the check.
            if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
                // When the check has already set every button, the remaining enable and error
                // rules are skipped.
                return;
            }

            //Display the Close button if the control target is-hidden parameters.
            Button8.Enabled = IsEntryParamNeedClose();

            //Error message reset.
            Button8.ErrorMessage = "";

            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            string errorMessage = "";

            long valueMeasMode = viewParamLib.GetParamValue((int)ParamDef.IDP_LIST_MEAS_PHASE);

            if (valueMeasMode == (int)MeasPhaseList.Calibration || valueMeasMode == (int)MeasPhaseList.Auto_Calibration)
            {
                errorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0216);
            }
            else if (valueMeasMode == (int)MeasPhaseList.Auto_Measure)
            {
                errorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0211);
            }
            else if (valueMeasMode == (int)MeasPhaseList.Power_Monitor_Measurement)
            {
                errorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0212);
            }

            // Modes other than those listed leave the message empty, which clears any earlier
            // error on buttons 1 to 4.
            Button1.ErrorMessage = errorMessage;
            Button2.ErrorMessage = errorMessage;
            Button3.ErrorMessage = errorMessage;
            Button4.ErrorMessage = errorMessage;

            //Marker position is frequency?
            if (viewParamLib.GetParamValue((int)ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (int)WavFreqList.Frequency)
            {
                //Button enable is switched by the parameter inhibition.
                Button1.Enabled = viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ).Enabled;
                Button2.Enabled = viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ).Enabled;
            }

            //Linear only
            if (Button3 == m_Button3_Lin_Abs)
            {
                //Button enable is switched by the parameter inhibition.
                Button3.Enabled = viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS).Enabled;
            }

            //Linear only
            if (Button4 == m_Button4_Lin_Abs)
            {
                //Button enable is switched by the parameter inhibition.
                Button4.Enabled = viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS).Enabled;
            }

            // errorMessage keeps the mode error from above unless the active trace display equals 1 (Off), in
            // which case buttons 5 and 6 get this message instead.
            if (viewParamLib.GetValueTraceDisplay(TraceIndex.Active) == 1)
            {
                errorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0239);
            }

            Button5.ErrorMessage = errorMessage;
            Button6.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Frequency marker encoder update correspondence of.
        /// </summary>
        /// <param name="delta">number of steps</param>
        private void MkrEncDelegate(long delta)
        {
            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //Setting messages.
            DocMsg msg = new DocMsg();

            //The value of the parameter corresponding to the call encoder.
            ViewParamEntry dispParam = SaPlatform.SaEntryInfo.entryParam;

            //Control parameters.
            ViewParamEntry controlParam = null;

            //Setting the ID of the parameters.
            long paramID = dispParam.ID;

            //Encoder update values, depending on the presence or absence of control parameters.
            long val = 0;

            ViewParamNum tempParam = null;

            // In zero span the knob moves the per-marker frequency step parameter instead of the
            // wavelength or frequency value.
            if (viewParamLib.IsZeroSpan())
            {
                switch ((ParamDef)paramID)
                {
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_A:
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_POINT;
                            tempParam = (ViewParamNum)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_POINT);
                            break;
                        }
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_B:
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_POINT;
                            tempParam = (ViewParamNum)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_POINT);
                            break;
                        }
                    case ParamDef.IDP_NUM_TRACE_MARKER_WAVE:
                    case ParamDef.IDP_NUM_TRACE_MARKER_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_TRACE_MARKER_POINT;
                            tempParam = (ViewParamNum)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_TRACE_MARKER_POINT);
                            break;
                        }
                    case ParamDef.IDP_NUM_DELTA_MARKER_WAVE:
                    case ParamDef.IDP_NUM_DELTA_MARKER_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_DELTA_MARKER_POINT;
                            tempParam = (ViewParamNum)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_DELTA_MARKER_POINT);
                            break;
                        }
                }

                // A parameter outside the eight marker IDs sends nothing.
                if (tempParam == null)
                {
                    return;
                }

                double doubleVal = 0;
                if (tempParam.EncoderStep != 0)
                {
                    // The step is delta times resolution times encoder step, rounded to whole
                    // units; for example delta 2, resolution 1000 and step 0.001 gives 2.
                    doubleVal = (double)(delta * tempParam.Resolution) * (tempParam.EncoderStep);
                    doubleVal = viewParamLib.ToHalfAdjust(doubleVal,0);
                }

                // A result that rounds to zero is forced to one unit in the direction of delta, so
                // every knob click changes the value.
                doubleVal += (doubleVal == 0) ? ((delta < 0) ? -1 : 1) : 0;

                val = (viewParamLib.GetParamValue(paramID) + (long)doubleVal);
            }
            else
            {
                // Outside zero span a frequency entry is redirected to its wavelength parameter,
                // so the knob always sets the wavelength.
                switch ((ParamDef)paramID)
                {
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_LAMBDA_MARKER_A;
                            controlParam = (ViewParamEntry)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A);
                            break;

                        }
                    case ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_LAMBDA_MARKER_B;
                            controlParam = (ViewParamEntry)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B);
                            break;

                        }
                    case ParamDef.IDP_NUM_TRACE_MARKER_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE;
                            controlParam = (ViewParamEntry)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_TRACE_MARKER_WAVE);
                            break;

                        }
                    case ParamDef.IDP_NUM_DELTA_MARKER_FREQ:
                        {
                            paramID = (int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE;
                            controlParam = (ViewParamEntry)viewParamLib.GetParameter((int)ParamDef.IDP_NUM_DELTA_MARKER_WAVE);
                            break;

                        }
                }
                
                //Parameters are, use control parameters.
                if (controlParam != null)
                {
                    dispParam = controlParam;
                }

                //Encoder update values.
                val = ((ViewParamNum)dispParam).Value + ((ViewParamNum)dispParam).EncoderStep * delta;
            }

            // send message
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = paramID;
            msg.Obj = val;

            SaPlatform.SendToDocument(msg);
        }

        /// <summary>
        /// Setting the λ for Marker A and B.
        /// </summary>
        private void SetLambdaMarker()
        {
            //Obtaining ViewParamLib instances.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
            viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A).strTitle = ParamLib.LAMBDA + "Mkr_A";
            viewParamLib.GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B).strTitle = ParamLib.LAMBDA + "Mkr_B";

            // messages.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.CONTROL;
            msg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_LAMBDA_MKR_REF;

            // measurement condition flag(Number of lines only per)
            msg.Obj = (long)1;

            SaPlatform.SendToDocument(msg);
        }

        /// <summary>
        /// Update process button for marker A
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeLambda_AText(long id, object newvalue)
        {
            // Frequency button texts are updated only while markers are shown as frequency.
            if (ViewParamLib.GetInstance().IsMarkerFreq())
            {
                m_Button1_Freq.ButtonText = GetTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ));
            }

        }

        /// <summary>
        /// Update processing of the button for the marker B
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeLambda_BText(long id, object newvalue)
        {
            if (ViewParamLib.GetInstance().IsMarkerFreq())
            {
                m_Button2_Freq.ButtonText = GetTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ));
            }
        }

        /// <summary>
        /// Update process button for the trace marker
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeTrcMkrText(long id, object newvalue)
        {
            if (ViewParamLib.GetInstance().IsMarkerFreq())
            {
                m_Button5_Freq.ButtonText = GetTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_TRACE_MARKER_FREQ));
            }
        }

        /// <summary>
        /// Update process button for the delta marker
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeDltMkrText(long id, object newvalue)
        {
            if (ViewParamLib.GetInstance().IsMarkerFreq())
            {
                m_Button6_Freq.ButtonText = GetTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_DELTA_MARKER_FREQ));
            }
        }

        /// <summary>
        /// Get method button text
        /// </summary>
        /// <param name="param"></param>
        /// <returns>button text</returns>
        private string GetTitle(ViewParamEntry param)
        {
            string str = param.strTitle;
           
            str += "\n";
            
            // Value divided by resolution; for example 193414000 with resolution 1000000 gives
            // 193.414 and prints as "193.414 00".
            double doubleVal = (double)((ViewParamNum)param).Value / (double)((ViewParamNum)param).Resolution;
            if (doubleVal < FREQ_MAX && doubleVal >= FREQ_MIN)
            {
                str += doubleVal.ToString("0.000 00");
            }
            else
            {
                str += "***.*** **";
            }

            str += "\n";
            
            str += "THz";

            return str;
        }

        /// <summary>
        /// Update processing of the button for the marker C in the linear scale.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeLevelMarkerCLinearLevelText(long id, object newvalue)
        {
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
            if (Button3 == m_Button3_Lin_Abs)
            {
                Button3.ButtonText = GetLinearLevelTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_LMKR_C_LIN_ABS));
            }
        }
        
        /// <summary>
        /// Update processing of the button for the marker D in the linear scale.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void ChangeLevelMarkerDLinearLevelText(long id, object newvalue)
        {
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
            if (Button4 == m_Button4_Lin_Abs)
            {
                Button4.ButtonText = GetLinearLevelTitle((ViewParamEntry)ViewParamLib.GetInstance().GetParameter((int)ParamDef.IDP_NUM_LMKR_D_LIN_ABS));
            }
        }

        /// <summary>
        /// Update the method of processing the button.
        /// </summary>
        /// <param name="param">Parameters</param>
        /// <returns>button text</returns>
        private string GetLinearLevelTitle(ViewParamEntry param)
        {
            //Prefix.
            string prefix = string.Empty;
            string suffix = string.Empty;

            //display title necessary for adding only the value character string of param.
            string str = param.strTitle + "\n";

            // The suffix comes from the autoscale value and is then passed in to choose the prefix
            // for this marker's level.
            OSACommonDef.GetDesignatedDispResoString(ViewParamLib.GetInstance().GetParamDouble((int)ParamDef.IDP_NUM_LEVEL_LINEAR_ABS), ref suffix, 1);

            // The level is divided by its resolution before formatting, so Value is held in
            // resolution units.
            prefix = OSACommonDef.GetDesignatedDispPrefixString((double)((ViewParamNum)param).Value / ((ViewParamNum)param).Resolution, suffix, 3);
            
            //Display title necessary to add prefix, suffix and unit of param.
            return (str + DisplayValueHandling.InsertSpaceinFractionalPart(prefix) + suffix + ((OSAEntryParam)param).Unit);
        }

    }
}
