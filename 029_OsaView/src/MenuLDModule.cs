using AppMainPlatform;
using OsaClassLibrary;
using System;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// LD Module page 1 of 2, with signal and noise dialogs, the noise position popup and an Off
    /// key that restarts sweeping before going back to the top menu.
    /// </summary>
    public class MenuLDModule : MenuMoreClose
    {
        private MenuInfo m_OnOffMenu;
        private ParamBaseView m_NoisePosition;
        private bool m_bNoisePosition;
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
                // m_SignalDlg and m_NoiseDlg are still null here; OnFunctionButton1 and
                // OnFunctionButton2 create the dialogs and attach them at press time.
                Button1 = new ButtonInfo("Signal\nParameter", ButtonType.Dialog, m_SignalDlg, menuArray[(uint)OSA_Menu.DLG_LDVALUE]);
                Button2 = new ButtonInfo("Noise\nParameter", ButtonType.Dialog, m_NoiseDlg, menuArray[(uint)OSA_Menu.DLG_LDVALUE]);
                Button3 = new ButtonInfo("Noise\nPosition", ButtonType.PopPup);
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020032);
                Button6 = new ButtonInfo("Off", ButtonType.Return);
                m_OnOffMenu = menuArray[(uint)OSA_Menu.NOISEPOSITION];
                m_paramMenu = menuArray[(uint)OSA_Menu.DLG_LDVALUE];
                m_NoisePosition = kParamArray[(uint)ParamDef.SETNOISEPOS];
                // A NOISEPOS value of 0 means the position value is shown on the button, and any
                // other value means it shows "Off". OnChangeNoisePositionSwitch keeps the same
                // rule.
                if ((uint)(kParamArray[(uint)ParamDef.NOISEPOS].BaseValue) == (uint)(0))
                {
                    m_bNoisePosition = true;
                }
                else
                {
                    m_bNoisePosition = false;
                }
                Button7.ButtonText = "More 1/2";
                NextMenu = menuArray[(uint)OSA_Menu.LD_MODULE_MORE];
                BackMenu = menuArray[(uint)OSA_Menu.TOP];
                // SETNOISEPOS and USENOISEDATACHECK share one handler, because either of them
                // changes the button text or whether the button is enabled.
                kParamArray[(uint)ParamDef.SETNOISEPOS].AddAfterNotification(OnChangeNoisePosition);
                kParamArray[(uint)ParamDef.NOISEPOS].AddAfterNotification(OnChangeNoisePositionSwitch);
                kParamArray[(uint)ParamDef.USENOISEDATACHECK].AddAfterNotification(OnChangeNoisePosition);
                ChageNoisePositionButtonText();

                CloseNeedParamDic.Add((ulong)ParamDef.LDMODULE_ONOFF, (ulong)ParamDef.LDMODULE_ONOFF);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
            // The extra enabling below runs only when SetAllButtonEnabled returns false.
            if (!SetAllButtonEnabled(CheckType.Menu | CheckType.Control))
            {
                // Noise Position is enabled again from USENOISEDATACHECK, which overrides the
                // general enabling.
                SetNoisePositionEnable();
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        public override void OnFunctionButton1()
        {
            base.OnFunctionButton1();
            if (Button1.Enabled)
            {
                // A new dialog is built on every press, so it reflects the current parameters; the
                // previous instance is dropped.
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
            // This calls the base Down handler, not OnFunctionButton3.
            base.OnFunctionButton3_Down();
            if (Button3.Enabled)
            {
                SaPlatform.LoadMenu(m_OnOffMenu);
                // The popup menu has to be loaded before the entry parameter is set, so the entry
                // targets the noise position on the new menu.
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_NoisePosition);
            }
            else
            {
                // The error text is reassigned only when the sweep status is not AUTO_NOISE.
                if (ViewParamLib.GetInstance().GetParamValue(ParamDef.SYS_STATUS) != (ulong)OSA_SweepMode.AUTO_NOISE)
                {
                    Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020032);
                }
            }
        }

        public override void OnFunctionButton6_Down()
        {
            // Sends SWEEPSTART with 0 before leaving, so turning the function off also resets the
            // sweep command.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.COMMAND;
            msg.Type = DocMsgType.INT_COMMAND;
            msg.ID = (UInt64)ParamDef.SWEEPSTART;
            msg.Obj = (object)0uL;
            SaPlatform.SendToDocument(msg);

            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void OnChangeNoisePositionSwitch(UInt64 Id, object newvalue)
        {
            if((UInt64)newvalue == 0)
            {
                m_bNoisePosition = true;
            }
            else
            {
                m_bNoisePosition = false;
            }
            ChageNoisePositionButtonText();
        }

        private void OnChangeNoisePosition(UInt64 Id, object newvalue)
        {
            ChageNoisePositionButtonText();
        }

        /// <summary>
        /// The button is disabled only when USENOISEDATACHECK equals 1; any other value enables it.
        /// </summary>
        private void SetNoisePositionEnable()
        {
            if (m_ParamLib.GetParamValue(ParamDef.USENOISEDATACHECK) == 1)
            {
                Button3.Enabled = false;
            }
            else
            {
                Button3.Enabled = true;
            }
        }

        private void ChageNoisePositionButtonText()
        {
            // The enable state is refreshed on every text update, so parameter changes also toggle
            // the button.
            SetNoisePositionEnable();
            if (m_bNoisePosition)
            {
                // For example, 1550.123 is shown as "1550.12nm".
                string strBuf = (string.Format("{0:0.00}nm", m_ParamLib.GetParamDouble(ParamDef.SETNOISEPOS)));
                Button3.ButtonText = "Noise\nPosition\n" + strBuf;
            }
            else
            {
                Button3.ButtonText = "Noise\nPosition\nOff";
            }
        }

        private void SetErrorString()
        {
            SetAllButtonEnabled(CheckType.Menu | CheckType.Control);
        }
    }
}
