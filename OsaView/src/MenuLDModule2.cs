/*
 * Builds page 2 of the LD Module menu. It has entries for the nDB width level and the search
 * resolution, a link to the side-mode menu, and two value buttons, k sigma and nDB width, that
 * open their own menus. The Button2 and Button3 labels are kept current through change
 * notifications, and each handler is called once in Initialize for the starting text. More returns
 * to MENU_LD_MODULE, and Off sets the application type to 0 just as page 1 does.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;
using System.Windows.Forms;

namespace OsaView
{
    public class MenuLDModule2 : MenuMoreClose
    {
        private MenuInfo m_kMenu;
        private ParamBaseView m_kParam;
        private ViewParamLib m_ParamLib;
        private MenuInfo m_ndBThremenu;
        private ParamBaseView m_ndBThreParam;
        /// <summary>
        /// Fixed prefix of the Button2 label; SetSMSRText appends the side mode name to it.
        /// </summary>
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
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL], ButtonType.BUTTON_TYPE_ENTRY);
                Button2 = new ButtonInfo(SMSR, ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_LD_SIDEMODE]);
                // BUTTON_TYPE_NON buttons do nothing on their own; OnFunctionButton3 and
                // OnFunctionButton4 open their menus.
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LD_K_SIGMA], ButtonType.BUTTON_TYPE_NON);
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LD_NDB_WIDTH], ButtonType.BUTTON_TYPE_NON);
                // The search resolution entry uses MENU_UNIT_NM, and its label is replaced with
                // fixed text on the next line.
                Button5 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LD_SEARCH_RESOLUTION], ButtonType.BUTTON_TYPE_ENTRY, menuArray[(uint)OSA_Menu.MENU_UNIT_NM]);
                Button5.ButtonText = "Search\nResolution";
                Button6 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                m_ndBThremenu = menuArray[(uint)OSA_Menu.MENU_LD_NDB_WIDTH];
                m_ndBThreParam = kParamArray[(uint)ParamDef.IDP_NUM_LD_NDB_WIDTH];
                Button7.ButtonText = "More 2/2";
                NextMenu = menuArray[(uint)OSA_Menu.MENU_LD_MODULE];
                BackMenu = menuArray[(uint)OSA_Menu.MENU_APPLICATION];

                m_kMenu = menuArray[(uint)OSA_Menu.MENU_LD_KSIGMA];
                m_kParam = kParamArray[(uint)ParamDef.IDP_NUM_LD_K_SIGMA];
                kParamArray[(uint)ParamDef.IDP_NUM_LD_K_SIGMA].AddAfterNotification(SetKSigmaText);
                // SetKSigmaText ignores its arguments and reads the stored value, so the 0 and
                // null here only fill the delegate signature.
                SetKSigmaText(0, null);

                kParamArray[(uint)ParamDef.IDP_LIST_LD_SIDE_MODE].AddAfterNotification(SetSMSRText);
                // The current side mode value is passed so the label is correct before the first
                // change.
                SetSMSRText((uint)ParamDef.IDP_LIST_LD_SIDE_MODE, kParamArray[(uint)ParamDef.IDP_LIST_LD_SIDE_MODE].BaseValue);

                // Both entry IDs are registered, each keyed by itself. The nDB width level is also
                // registered by MenuLDModule.
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL, (ulong)ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL);
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_LD_SEARCH_RESOLUTION, (ulong)ParamDef.IDP_NUM_LD_SEARCH_RESOLUTION);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
            // When SetAllButtonEnabled returns false, Button8 takes its enabled state from
            // IsEntryParamNeedClose and its error text is cleared.
            if (!SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan))
            {
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        public override void OnFunctionButton3()
        {
            if (Button3.Enabled)
            {
                // The menu is loaded before the entry parameter is set, so the entry edits the k sigma
                // on the dialog menu.
                SaPlatform.LoadMenu(m_kMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }

            // The base handler runs after the menu switch, whether or not the button was enabled.
            base.OnFunctionButton3();
        }

        public override void OnFunctionButton4()
        {
            if (Button4.Enabled)
            {
                // The threshold menu opens with IDP_NUM_LD_NDB_WIDTH as the entry parameter.
                SaPlatform.LoadMenu(m_ndBThremenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_ndBThreParam);
            }

            base.OnFunctionButton4();
        }

        public override void OnFunctionButton6_Down()
        {
            // Sets the application type to Off (0) and then returns to the application menu, the same
            // as page 1.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
            msg.Obj = (object)0L;
            SaPlatform.SendToDocument(msg);

            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void SetSMSRText(long Id, object newvalue)
        {
            string strTemp = string.Empty;
            // Values other than the three side mode cases leave only the "SMSR Parameter" prefix. A
            // null value throws when it is unboxed.
            switch ((long)newvalue)
            {
                case (long)SidModeList._2nd:
                    // Example: a side mode of Left gives the label "SMSR\nParameter\nLeft".
                    strTemp = "2nd Peak";
                    break;
                case (long)SidModeList.Left:
                    strTemp = "Left";
                    break;
                case (long)SidModeList.Right:
                    strTemp = "Right";
                    break;
            }

            Button2.ButtonText = SMSR + strTemp;
        }

        private void SetKSigmaText(long Id, object newvalue)
        {
            // Example: a stored k sigma of 3 gives "K" + SIGMA + "\n3.00" + SIGMA, always with two
            // decimals.
            string strTemp = "K" + OsaClassLibrary.ParamLib.SIGMA + "\n" + m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_LD_K_SIGMA).ToString("0.00") + OsaClassLibrary.ParamLib.SIGMA;
            Button3.ButtonText = strTemp;
        }

        /// <summary>
        /// Applies the general enabling checks and ignores the result; BeforeLoadMenu calls it
        /// again to read the result.
        /// </summary>
        private void SetErrorString()
        {
            SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan);
        }
    }
}
