/*
 * Builds page 1 of the two-page LD Module menu: signal and noise parameter dialogs, a Noise
 * Position button, an Off button and a More button that switches to MENU_LD_MODULE2. Initialize
 * reads the noise distance switch into m_bNoisePosition and subscribes to three parameters. As a
 * result, the Noise Position label and its enabled state follow later changes without the menu
 * being reloaded. Every change goes through ChageNoisePositionButtonText, which applies the
 * detection-type rule first and then writes the label. The signal and noise dialogs are built anew
 * on each press of Button1 or Button2.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;
using System.Windows.Forms;

namespace OsaView
{
    public class MenuLDModule : MenuMoreClose
    {
        /// <summary>
        /// Menu loaded when Noise Position is pressed. Button3 is BUTTON_TYPE_NON, so
        /// OnFunctionButton3 does this navigation itself.
        /// </summary>
        private MenuInfo m_OnOffMenu;
        private ParamBaseView m_NoisePosition;
        /// <summary>
        /// True when the distance switch is 0, which means the label shows the distance value. It
        /// is set in Initialize and in OnChangeNoisePositionSwitch.
        /// </summary>
        private bool m_bNoisePosition;
        /// <summary>
        /// Still null when Initialize hands it to Button1. OnFunctionButton1 creates the dialog and
        /// puts it on the button.
        /// </summary>
        private SaBaseDialog m_SignalDlg;
        private SaBaseDialog m_NoiseDlg;
        private MenuInfo m_paramMenu;
        private EventCollection m_Events;
        private ViewParamLib m_ParamLib;

        public MenuLDModule(Platform platform, ParamBaseView[] paramArray, EventCollection events) : base(platform, paramArray)
        {
            menuTitle = "LD Module 1/2";
            PageNo = 1;
            PageMax = 2;
            m_ParamLib = ViewParamLib.GetInstance();
            m_Events = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo("Signal\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_SignalDlg, menuArray[(uint)OSA_Menu.MENU_PARAMS_SET]);
                Button2 = new ButtonInfo("Noise\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_NoiseDlg, menuArray[(uint)OSA_Menu.MENU_PARAMS_SET]);
                Button3 = new ButtonInfo("Noise\nPosition", ButtonType.BUTTON_TYPE_NON);
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0228);
                Button6 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                m_OnOffMenu = menuArray[(uint)OSA_Menu.MENU_SEL_NOISEDIST];
                m_paramMenu = menuArray[(uint)OSA_Menu.MENU_PARAMS_SET];
                m_NoisePosition = kParamArray[(uint)ParamDef.IDP_NUM_LD_NOISE_DISTANCE];
                // An IDP_LIST_LD_NOISE_DISTANCE_SWITCH value of 0 (On) means the position value is shown on the button, and any
                // other value means it shows "Off". OnChangeNoisePositionSwitch keeps the same
                // rule.
                if ((long)(kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_DISTANCE_SWITCH].BaseValue) == (uint)(0))
                {
                    m_bNoisePosition = true;
                }
                else
                {
                    m_bNoisePosition = false;
                }
                Button7.ButtonText = "More 1/2";
                NextMenu = menuArray[(uint)OSA_Menu.MENU_LD_MODULE2];
                BackMenu = menuArray[(uint)OSA_Menu.MENU_APPLICATION];
                // The noise position and the noise detection type share one handler, because either of them
                // changes the button text or whether the button is enabled.
                kParamArray[(uint)ParamDef.IDP_NUM_LD_NOISE_DISTANCE].AddAfterNotification(OnChangeNoisePosition);
                kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_DISTANCE_SWITCH].AddAfterNotification(OnChangeNoisePositionSwitch);
                kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE].AddAfterNotification(OnChangeNoisePosition);
                // Writes the starting label and enabled state from the current values, since the
                // notifications fire only on later changes.
                ChageNoisePositionButtonText();

                // Registers IDP_NUM_LD_NDB_WIDTH_LEVEL, keyed by itself. MenuLDModule2 registers
                // the same ID for its Button1 entry.
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL, (ulong)ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
            // The result of SetAllButtonEnabled decides the overrides. When it returns false,
            // Button3 and Button8 are set by their own rules.
            if (!SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan))
            {
                // Noise Position is enabled again from the noise detection type, which overrides the
                // general enabling.
                SetNoisePositionEnable();
                // Button8 is enabled only if IsEntryParamNeedClose reports so, and its error text
                // is cleared.
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        public override void OnFunctionButton1()
        {
            base.OnFunctionButton1();
            if (Button1.Enabled)
            {
                m_SignalDlg = new LDPeakDialog(m_Events, SaPlatform, m_paramMenu);
                Button1.Dialog = m_SignalDlg;
            }
        }

        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();
            if (Button2.Enabled)
            {
                m_NoiseDlg = new LDNoiseDlg(m_Events, SaPlatform, m_paramMenu);
                Button2.Dialog = m_NoiseDlg;
            }
        }

        public override void OnFunctionButton3()
        {
            base.OnFunctionButton3_Down();
            if (Button3.Enabled)
            {
                SaPlatform.LoadMenu(m_OnOffMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_NoisePosition);
            }
            else
            {
                // The error text is reassigned only when the noise detection type is not Area.
                if (ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE) != (long)NoiseType.Area)
                {
                    Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0228);
                }
            }
        }

        public override void OnFunctionButton6_Down()
        {
            // Sets the application type to Off (0) before leaving.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
            // The value is boxed as a long (0L), which matches the (long) unbox that the change
            // handlers here apply.
            msg.Obj = (object)0L;
            SaPlatform.SendToDocument(msg);

            // Returns to MENU_APPLICATION after the Off message has been sent, and then lets the
            // base handler run.
            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void OnChangeNoisePositionSwitch(long Id, object newvalue)
        {
            // Unboxing needs a boxed long, so a boxed int or a null throws here. Example: a value
            // of 0 sets the flag and the label shows the distance; a value of 1 makes it show Off.
            if((long)newvalue == 0)
            {
                m_bNoisePosition = true;
            }
            else
            {
                m_bNoisePosition = false;
            }
            ChageNoisePositionButtonText();
        }

        /// <summary>
        /// Shared by the distance value and the detection type. It ignores its arguments and reads
        /// the current values from m_ParamLib.
        /// </summary>
        private void OnChangeNoisePosition(long Id, object newvalue)
        {
            ChageNoisePositionButtonText();
        }

        /// <summary>
        /// The button is disabled only when the noise detection type is 1 (Area); any other value enables it.
        /// </summary>
        private void SetNoisePositionEnable()
        {
            if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE) == 1)
            {
                Button3.Enabled = false;
            }
            else
            {
                Button3.Enabled = true;
            }
        }

        /// <summary>
        /// Example: with the switch at 0 and a distance of 1.5, the label becomes
        /// "Noise\nPosition\n1.50nm"; with any other switch value it ends in Off. The enabled state
        /// is set first on every call.
        /// </summary>
        private void ChageNoisePositionButtonText()
        {
            SetNoisePositionEnable();
            if (m_bNoisePosition)
            {
                string strBuf = (string.Format("{0:0.00}nm", m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_LD_NOISE_DISTANCE)));
                Button3.ButtonText = "Noise\nPosition\n" + strBuf;
            }
            else
            {
                Button3.ButtonText = "Noise\nPosition\nOff";
            }
        }

        /// <summary>
        /// Applies SetAllButtonEnabled with the PwrMonAutoMeasCal and ZeroSpan checks and ignores
        /// the result. BeforeLoadMenu calls this before making its own check.
        /// </summary>
        private void SetErrorString()
        {
            SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan);
        }
    }
}
