/*
 * Level Scale menu. Initialize builds absolute, relative and normalized versions of the Log/div,
 * Ref Level and Linear buttons. Each BeforeLoadMenu puts in the set that matches the active
 * trace's level scale kind, then updates enable states and error text. Log and Linear send one
 * shared setup message that sets the level unit (Obj 0 or 1) and open their submenus. Peak->Ref
 * sends a peak-level control message. The linear-level parameters get knob handlers that step the
 * value by a power of ten based on how many digits it has.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuLevelScale : OsaView.MenuMenuClose
    {
        #region Instances

        /// <summary>
        /// Prepared variants. SetButtons copies the one that matches the scale kind into the
        /// visible slot.
        /// </summary>
        private ButtonInfo m_Button1Abs;
        private ButtonInfo m_Button1Rel;
        private ButtonInfo m_Button1Norm;

        private ButtonInfo m_Button2Abs;
        private ButtonInfo m_Button2Norm;
        private ButtonInfo m_Button2Rel;

        private ButtonInfo m_Button4Abs;
        private ButtonInfo m_Button4Rel;
        private ButtonInfo m_Button4Norm;

        private MenuInfo m_LogDivMenu;
        private MenuInfo m_LinMenu;
        /// <summary>
        /// Reused for both Log and Linear presses. Only Obj changes between sends.
        /// </summary>
        private DocMsg docMsg;
        #endregion

        #region Constructors

        public MenuLevelScale(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Level Scale";
            this.PageNo = 1;
            this.PageMax = 1;
            docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            // The shared message always targets IDP_LIST_SCALE_LEVEL_UNIT; Obj 0 selects log and Obj 1
            // selects linear.
            docMsg.ID = (long)OsaClassLibrary.ParamDef.IDP_LIST_SCALE_LEVEL_UNIT;
        }

        #endregion

        #region Public methods
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            if (null != menuArray && null != paramArray)
            {
                //ÉÅÉjÉÖÅ[èâä˙âªèàóù
                m_Button1Abs = new ButtonInfo("Log\n(/div)", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button1Rel = new ButtonInfo("Log\n(/div)", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button1Norm = new ButtonInfo("Log\n(/div)", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM], ButtonType.BUTTON_TYPE_ENTRY);
                m_LogDivMenu = menuArray[(long)OsaView.OSA_Menu.MENU_LOGDIV];

                
                m_Button2Abs = new ButtonInfo("Ref\nLevel", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_ABS], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button2Norm = new ButtonInfo("Ref\nLevel", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_NORM], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button2Rel = new ButtonInfo("Ref\nLevel", paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_REL], ButtonType.BUTTON_TYPE_ENTRY);
                // Peak->Ref is the same for every scale kind. SetErrorString controls its enabled
                // state.
                this.Button3 = new ButtonInfo("Peak->\nRef Level", ButtonType.BUTTON_TYPE_EXECUTE);
                // ÉèÅ[ÉNèàóùÇÃÇΩÇﬂÇ…ÉCÉìÉXÉ^ÉìÉXÇçÏÇÈÇ™èëÇ´çûÇﬁÇ÷Ç´èÍèäÇ™Ç†ÇÈÇÃÇ©Ç±ÇÍÅH

                m_Button4Abs = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_ABS], ButtonType.BUTTON_TYPE_ENTRY, menuArray[(long)OsaView.OSA_Menu.MENU_W]);
                ((OSAEntryParamW)paramArray[((long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_ABS)]).KnobDelegate = new EntryDelegate(this.LevelEncDelegate);
                // Absolute linear level (above) opens the W unit menu and steps with
                // LevelEncDelegate. Relative opens the % menu and steps with LevelRelEncDelegate.
                m_Button4Rel = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_REL], ButtonType.BUTTON_TYPE_ENTRY, menuArray[(long)OsaView.OSA_Menu.MENU_PERCENT]);
                ((OSAEntryParam)paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_REL]).KnobDelegate = new EntryDelegate(this.LevelRelEncDelegate);
                // Normalized Linear Level opens the % unit menu and uses the relative knob
                // stepping.
                m_Button4Norm = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_NORM], ButtonType.BUTTON_TYPE_ENTRY, menuArray[(long)OsaView.OSA_Menu.MENU_PERCENT]);
                ((OSAEntryParam)paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_LINEAR_NORM]).KnobDelegate = new EntryDelegate(this.LevelRelEncDelegate);
                // The submenu that the Linear press opens.
                m_LinMenu = menuArray[(long)OsaView.OSA_Menu.MENU_LINEAR_1];

                // The attenuator toggle exists only when the option is enabled. Otherwise this
                // code does not assign Button6.
                if (OSACommonDef.GetOptionStatus(SaPlatform, OSAOption.Att))
                {
                    this.Button6 = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER], ButtonType.BUTTON_TYPE_TOGGLE);
                }

                // The three Ref Level parameters are registered, keyed by their own IDs, in
                // CloseNeedParamDic.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_ABS, (long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_ABS);
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_NORM, (long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_NORM);
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_REL, (long)OsaClassLibrary.ParamDef.IDP_NUM_LEVEL_REF_REL);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            // SetButtons must run first, because SetErrorString writes to whichever ButtonInfo
            // currently sits in Button2 and Button3.
            this.SetButtons();
            this.SetErrorString();
        }

        //LOG/div
        public override void OnFunctionButton1()
        {
            // A disabled Log press does nothing at all, not even the base handling.
            if (this.Button1.Enabled == true)
            {
                base.OnFunctionButton1();
                // Obj 0 selects log. The message is sent before the Log/div submenu is loaded.
                docMsg.Obj = (long)0;
                this.SaPlatform.SendToDocument(docMsg);
                this.SaPlatform.LoadMenu(this.m_LogDivMenu);
            }
        }

        //Peak->Ref
        public override void OnFunctionButton3_Down()
        {
            if (this.Button3.Enabled == true)
            {
                // A fresh message is built here so that the shared unit message keeps its ID and
                // Obj.
                DocMsg doc = new DocMsg();
                doc.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK;
                doc.SaDocMsgKind = DocMsgKind.CONTROL;
                doc.ID = (long)OSADocCtrlMsg_ID.PEAK_LEVEL;
                this.SaPlatform.SendToDocument(doc);
                // Any open entry is closed after Peak->Ref, because the reference level is changed
                // through the document.
                if (this.SaPlatform.SaEntryInfo.entryParam != null)
                {
                    this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                }
            }

        }

        //Linear
        public override void OnFunctionButton4()
        {
            // Unlike the Log press, the base handler runs even when the button is disabled.
            base.OnFunctionButton4();

            if (this.Button4.Enabled == true)
            {
                docMsg.Obj = (long)1;
                this.SaPlatform.SendToDocument(docMsg);
                this.SaPlatform.LoadMenu(this.m_LinMenu);

                // Once linear is chosen, Ref Level gets error 0235. SetErrorString applies the
                // same error when the unit value is 1.
                Button2.ErrorMessage = ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0235);
            }
        }

        #endregion

        #region Public method

        public override void OnFunctionButton6_Down()
        {
            //ã§í ìÆçÏÇÃé¿çsÅAâÊñ Ç©ÇÁÇÃÉfÅ[É^íeÇ´çûÇ›
            base.OnFunctionButton6();

            // Runs the base button-6 handling, then closes any open entry, but only if the toggle
            // is enabled.
            if (this.Button6.Enabled == true)
            {
                if (this.SaPlatform.SaEntryInfo.entryParam != null)
                {
                    this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                }
            }
        }

        #endregion

        #region Private methods

        private void SetButtons()
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            // When there is no instance, the slots keep their previous buttons.
            if (viewLib == null)
            {
                return;
            }

            // None of the switches has a default branch, so an unlisted kind leaves the earlier
            // buttons in place.
            switch (viewLib.GetLevelScaleKind(OsaClassLibrary.TraceIndex.Active))
            {
                case LevelScaleKind.Absolute:
                    this.Button1 = m_Button1Abs;
                    this.Button2 = m_Button2Abs;
                    break;
                case LevelScaleKind.Relative:
                    this.Button1 = m_Button1Rel;
                    this.Button2 = m_Button2Rel;
                    break;
                case LevelScaleKind.Normalize:
                    this.Button1 = m_Button1Norm;
                    this.Button2 = m_Button2Norm;
                    break;
            }

            // Chooses the Linear variant using the same scale kind.
            switch (viewLib.GetLevelScaleKind(OsaClassLibrary.TraceIndex.Active))
            {
                case LevelScaleKind.Absolute:
                    this.Button4 = m_Button4Abs;
                    break;
                case LevelScaleKind.Relative:
                    this.Button4 = m_Button4Rel;
                    break;
                case LevelScaleKind.Normalize:
                    this.Button4 = m_Button4Norm;
                    break;
            }
            // For Release Note
            this.Button4.ButtonText = "Linear\nLevel";
        }

        // Bug-Fix No.25-0046
        private void SetErrorString()
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            if (viewLib == null)
            {
                return;
            }
            // When SetAllButtonEnabled returns true for the power monitor auto measure calibration
            // check, no individual adjustments are made.
            if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
                return;
            }
            // Peak->Ref is disabled during power monitor auto calibration or while the active
            // trace is off.
            if (viewLib.IsPowerMonAutoMeasCal() || viewLib.IsActTraceOff())
            {
                this.Button3.Enabled = false;
            }
            else
            {
                this.Button3.Enabled = true;
            }
            // Button8
            this.Button8.Enabled = IsEntryParamNeedClose();
            this.Button8.ErrorMessage = "";

            // Unit value 1 is the linear unit that the Linear press sends.
            if(viewLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 1)
            {
                this.Button2.ErrorMessage = ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0235);
            }
            // A trace display value of 1 attaches error 0239 to Peak->Ref.
            if (viewLib.GetValueTraceDisplay(OsaClassLibrary.TraceIndex.Active) == 1)
            {
                this.Button3.ErrorMessage = ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0239);
            }
        }

        /// <summary>
        /// Knob handler for absolute linear level. Only the sign of delta is used. The step is
        /// ±10^(digits−2), with values under 3 digits stepping by 1. For example, 5000 steps by 100
        /// to 5100. A delta of 0 sends the value unchanged.
        /// </summary>
        private void LevelEncDelegate(long delta)
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            // Assumes an entry is open and that it is a ViewParamNum. The cast throws otherwise.
            ViewParamEntry entryParam = SaPlatform.SaEntryInfo.entryParam;
            long id = entryParam.ID;
            long val = ((ViewParamNum)entryParam).Value;
            long deltemp = 0;
            long lresult;
            int size;
            int sizetemp;

            if (delta > 0)
            {
                deltemp = 1;
            }
            else if (delta < 0)
            {
                deltemp = -1;
            }
            // Digit count taken from the decimal string. For a negative value the minus sign also
            // counts, so -5000 gives 5 and a step of 1000.
            size = val.ToString().Length;
            for (int index = 1; index < (size - 1); index++)
            {
                deltemp = deltemp * 10;
            }
            lresult = val + deltemp;
            // When a downward step loses a digit, the step is recomputed from the shorter result.
            // For example, 1000 − 100 = 900 has 3 digits, so the step becomes −10 and the result
            // is 990.
            if (delta < 0)
            {
                sizetemp = lresult.ToString().Length;
                if (sizetemp < size)
                {
                    deltemp = -1;
                    for (int index = 1; index < (sizetemp - 1); index++)
                    {
                        deltemp = deltemp * 10;
                    }
                    lresult = val + deltemp;
                }
            }
            // The new value is sent as a setup change for the entry's own ID. The document applies
            // it.
            DocMsg doc = new DocMsg();
            doc.SaDocMsgKind = DocMsgKind.SETUP;
            doc.Type = DocMsgType.SETUP_CHG_PARAM;
            doc.ID = id;
            doc.Obj = lresult;
            SaPlatform.SendToDocument(doc);
        }


        //Enterèàóù
        private void LevelRelEncDelegate(long delta)
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            ViewParamEntry entryParam = SaPlatform.SaEntryInfo.entryParam;
            long id = entryParam.ID;
            long val = ((ViewParamNum)entryParam).Value;
            long deltemp = 0;
            long lresult;
            int size;

            if (delta > 0)
            {
                deltemp = 1;
            }
            else if (delta < 0)
            {
                deltemp = -1;
            }
            size = val.ToString().Length;

            // Only 1000 going down is special-cased. It is treated as 3 digits, so the result is
            // 990, not 900.
            if (1000 == val && delta < 0)
            {
                size = 3;
            }
            for (int index = 1; index < (size - 1); index++)
            {
                deltemp = deltemp * 10;
            }
            lresult = val + deltemp;
            DocMsg doc = new DocMsg();
            doc.SaDocMsgKind = DocMsgKind.SETUP;
            doc.Type = DocMsgType.SETUP_CHG_PARAM;
            doc.ID = id;
            doc.Obj = lresult;
            SaPlatform.SendToDocument(doc);
        }
        #endregion
    }
}
