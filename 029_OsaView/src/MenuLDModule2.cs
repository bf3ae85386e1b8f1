using AppMainPlatform;
using OsaClassLibrary;
using System;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// LD Module page 2 of 2, with the on/off toggle, SMSR peak choice, K-sigma, nDB threshold and
    /// search resolution.
    /// </summary>
    public class MenuLDModule2 : MenuMoreClose
    {
        private MenuInfo m_kMenu;
        private ParamBaseView m_kParam;
        private ViewParamLib m_ParamLib;
        private MenuInfo m_ndBThremenu;
        private ParamBaseView m_ndBThreParam;
        private string SMSR = "SMSR\nParameter\n";

        public MenuLDModule2(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "LD Module 2/2";
            PageNo = 2;
            PageMax = 2;
            m_ParamLib = ViewParamLib.GetInstance();
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.LDMODULE_ONOFF], ButtonType.ToggleSwitch);
                // The text on this button is replaced by SetSMSRText to add the selected peak
                // name.
                Button2 = new ButtonInfo(SMSR, ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.LDSMSREDIT]);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.KSIGMA], ButtonType.PopPup);
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.NDB_THRE_ONOFF], ButtonType.ToggleSwitch);
                Button5 = new ButtonInfo(kParamArray[(uint)ParamDef.ANAMETHOD], ButtonType.ToggleSwitch, menuArray[(uint)OSA_Menu.ANALYSIS_PARAM]);
                Button5.ButtonText = "Search\nResolution";
                Button6 = new ButtonInfo("Off", ButtonType.Return);
                m_ndBThremenu = menuArray[(uint)OSA_Menu.NDB_THRE];
                m_ndBThreParam = kParamArray[(uint)ParamDef.NDB_THRE_ONOFF];
                Button7.ButtonText = "More 2/2";
                NextMenu = menuArray[(uint)OSA_Menu.LDANAMETHODS];
                BackMenu = menuArray[(uint)OSA_Menu.TOP];

                m_kMenu = menuArray[(uint)OSA_Menu.DLG_NOISEPARAM];
                m_kParam = kParamArray[(uint)ParamDef.KSIGMA];
                kParamArray[(uint)ParamDef.KSIGMA].AddAfterNotification(SetKSigmaText);
                // Called once at startup so the button shows the current value before any change
                // notification arrives. The arguments are ignored.
                SetKSigmaText(0, null);

                kParamArray[(uint)ParamDef.SMSRSET].AddAfterNotification(SetSMSRText);
                // The current SMSRSET value is passed so the label is correct before the first
                // change.
                SetSMSRText((uint)ParamDef.SMSRSET, kParamArray[(uint)ParamDef.SMSRSET].BaseValue);

                CloseNeedParamDic.Add((ulong)ParamDef.LDMODULE_ONOFF, (ulong)ParamDef.LDMODULE_ONOFF);
                // Both the on/off toggle and the analysis method are counted by
                // IsEntryParamNeedClose.
                CloseNeedParamDic.Add((ulong)ParamDef.ANAMETHOD, (ulong)ParamDef.ANAMETHOD);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
            if (!SetAllButtonEnabled(CheckType.Menu | CheckType.Control))
            {
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        public override void OnFunctionButton3()
        {
            if (Button3.Enabled)
            {
                // The menu is loaded before the entry parameter is set, so the entry edits KSIGMA
                // on the dialog menu.
                SaPlatform.LoadMenu(m_kMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }

            base.OnFunctionButton3();
        }

        public override void OnFunctionButton4()
        {
            if (Button4.Enabled)
            {
                // The threshold menu opens with NDB_THRE_ONOFF as the entry parameter.
                SaPlatform.LoadMenu(m_ndBThremenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_ndBThreParam);
            }

            base.OnFunctionButton4();
        }

        public override void OnFunctionButton6_Down()
        {
            // Sends SWEEPSTART with 0 and then returns to the top menu, the same as page 1.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.COMMAND;
            msg.Type = DocMsgType.INT_COMMAND;
            msg.ID = (UInt64)ParamDef.SWEEPSTART;
            msg.Obj = (object)0uL;
            SaPlatform.SendToDocument(msg);

            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void SetSMSRText(UInt64 Id, object newvalue)
        {
            string strTemp = string.Empty;
            // Values other than the three SMSRPEAK cases leave only the "SMSR Parameter" prefix. A
            // null value throws when it is unboxed.
            switch ((UInt64)newvalue)
            {
                case (ulong)SMSRPEAK.SECONDARY:
                    strTemp = "2nd Peak";
                    break;
                case (ulong)SMSRPEAK.LEFT:
                    strTemp = "Left";
                    break;
                case (ulong)SMSRPEAK.RIGHT:
                    strTemp = "Right";
                    break;
            }

            Button2.ButtonText = SMSR + strTemp;
        }

        private void SetKSigmaText(UInt64 Id, object newvalue)
        {
            // For example, K-sigma 3 is shown as "K" + sigma, a line break, then "3.00" + sigma.
            string strTemp = "K" + OsaClassLibrary.ParamLib.SIGMA + "\n" + m_ParamLib.GetParamDouble(ParamDef.KSIGMA).ToString("0.00") + OsaClassLibrary.ParamLib.SIGMA;
            Button3.ButtonText = strTemp;
        }

        private void SetErrorString()
        {
            SetAllButtonEnabled(CheckType.Menu | CheckType.Control);
        }
    }
}
