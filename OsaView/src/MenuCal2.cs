/*
 * Builds the second page of the calibration soft-key menu. The constructor listens for changes to
 * calibration status and to the auto level switch, and prepares a control message. Initialize
 * binds the Res Cal and Zero Cal submenus, two toggles, Mechanical Refresh, and the Adjust Wl
 * entry, which exists only when its option is enabled. BeforeLoadMenu and the two change callbacks
 * keep Zero Cal's enabled state in line with the auto level switch. More returns to page 1.
 */
using System;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuCal2 : OsaView.MenuMoreClose
    {
        /// <summary>
        /// Option state, read once in the constructor. When it is false, Button6, m_WlCalExtMenu
        /// and m_AdjustWl are never assigned here.
        /// </summary>
        private Boolean m_Opt052;
        private MenuInfo m_WlCalExtMenu;
        private ParamBaseView m_AdjustWl;

        /// <summary>
        /// One message object is reused for every press. Its kind and type are fixed at
        /// construction, and its ID is written just before each send.
        /// </summary>
        private DocMsg m_docmsg_MechanicalRefreshExecute;

        #region Constructors

        public MenuCal2(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Cal 2/2";
            this.PageNo = 2;
            this.PageMax = 2;

            m_Opt052 = OSACommonDef.GetOptionStatus(SaPlatform, OSAOption.AdjustWL);

            // A calibration status change reruns BeforeLoadMenu, but only while this menu is the
            // current one (see OnMeasPhaseChange).
            paramArray[(long)OsaClassLibrary.ParamDef.IDP_LIST_CAL_STAT].AddAfterNotification(new AfterFuncDelegate(OnMeasPhaseChange));

            // An auto level switch change sets Button4's enabled state directly, without the
            // SetAllButtonEnabled check that SetErrorString makes.
            paramArray[(long)OsaClassLibrary.ParamDef.IDP_LIST_CAL_AUTO_LEVEL_SWITCH].AddAfterNotification(new AfterFuncDelegate(OnAutoCalStatusChange));

            m_docmsg_MechanicalRefreshExecute = new DocMsg();
            m_docmsg_MechanicalRefreshExecute.SaDocMsgKind = DocMsgKind.CONTROL;
            m_docmsg_MechanicalRefreshExecute.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;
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
                this.Button1 = new ButtonInfo("Res Cal", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OsaView.OSA_Menu.MENU_RESCAL]);
                // A toggle bound to the auto level switch. Its value also decides whether Zero Cal
                // (Button4) is enabled.
                this.Button2 = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_LIST_CAL_AUTO_LEVEL_SWITCH], ButtonType.BUTTON_TYPE_TOGGLE);
                if (m_Opt052) //Option 52óLå¯Ç»ÇÁ
                {
                    this.Button6 = new ButtonInfo("Adjust Wl", ButtonType.BUTTON_TYPE_NON);
                    // Kept so that OnFunctionButton6_Down can open the wavelength adjust menu and
                    // make this parameter the current entry.
                    this.m_WlCalExtMenu = menuArray[(long)OsaView.OSA_Menu.MENU_CAL_ADJ_WL_EXT];
                    this.m_AdjustWl = paramArray[(long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_EXT_WAVE];
                }
                this.Button3 = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.IDP_LIST_CAL_AUTO_OFFSET_SWITCH], ButtonType.BUTTON_TYPE_TOGGLE);
                this.Button4 = new ButtonInfo("Zero Cal", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OsaView.OSA_Menu.MENU_ZEROCAL]);
                this.Button5 = new ButtonInfo("Mechanical\nRefresh", ButtonType.BUTTON_TYPE_EXECUTE);
                // Button7 is only relabelled here. Because NextMenu points at Cal page 1, More
                // moves between the two pages.
                this.Button7.ButtonText = "More 2/2";
                this.NextMenu = menuArray[(long)OSA_Menu.MENU_CAL1];
                // Registers the external wavelength parameter, keyed and valued by its own ID, in
                // the base class's CloseNeedParamDic.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_EXT_WAVE, (long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_EXT_WAVE);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Enable states and error text are recomputed every time the menu is about to be
            // shown.
            this.SetErrorString();
        }

        public override void OnFunctionButton5_Down()
        {
            this.OnFunctionButton5();

            // The ID is set on each press because the message object is shared.
            this.m_docmsg_MechanicalRefreshExecute.ID = (long)OsaClassLibrary.OSADocCtrlMsg_ID.REFRESH_CAL;
            this.SaPlatform.SendToDocument(this.m_docmsg_MechanicalRefreshExecute);
        }

        /*++
        Function Name   : OnFunctionButton6_Down
        Description     : Wave Length Calibrationó‚ñ{É{É^ÉìÇ™âüÇ≥ÇÍÇΩéûÇÃìÆçÏÇì¸ÇÈ
        Return Value    : ÇµÇ»Ç¢
        Argument        : ÇµÇ»Ç¢
        --*/
        public override void OnFunctionButton6_Down()
        {
            base.OnFunctionButton6_Down();
            // The menu is loaded before the entry parameter is set, so the wavelength entry opens
            // on the adjust menu.
            this.SaPlatform.LoadMenu(this.m_WlCalExtMenu);
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(this.m_AdjustWl);
        }
        #endregion

        #region Private methods

        private void SetErrorString()
        {
            // The buttons are adjusted one by one only when SetAllButtonEnabled returns false for
            // the power monitor auto measure calibration check.
            if (!this.SetAllButtonEnabled(OSAMenuBase.CheckType.PwrMonAutoMeasCal))
            {
                // Close is enabled only when IsEntryParamNeedClose reports an entry that needs
                // closing. Its error text is cleared.
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
                // Reads the auto level switch. A value of 0 disables Zero Cal, and any other value
                // enables it. Error 0218 is attached either way.
                long PwrMonAutoMeasStatus = ViewParamLib.GetInstance().GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_CAL_AUTO_LEVEL_SWITCH);
                string errorMassage = ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0218);
                this.Button4.ErrorMessage = errorMassage;
                if (PwrMonAutoMeasStatus == 0)
                {
                    this.Button4.Enabled = false;
                }
                else
                {
                    this.Button4.Enabled = true;
                }
            }
        }

        private void OnMeasPhaseChange(long id, object newvalue)
        {
            // Notifications that arrive while another menu is current are ignored.
            if (this.SaPlatform.CurrentMenu.Equals(this))
            {
                this.BeforeLoadMenu();
            }
        }

        /*++
                Function Name   : OnAutoCalStatusChange
                Description     : Auto Cal Status Ç…çXêVí ímÇ™ãNÇ±Ç¡ÇΩéûÇÃèàóù
                Return Value    : ÇµÇ»Ç¢
                Argument        : setting setting
                --*/
        private void OnAutoCalStatusChange(long id, object newvalue)
        {
            // newvalue is unboxed straight to long, so the notification must carry a boxed long.
            // This is the same 0 / nonzero rule that SetErrorString applies.
            if (0 == (long)newvalue)
            {
                this.Button4.Enabled = false;
            }
            else
            {
                this.Button4.Enabled = true;
            }
        }
        #endregion
    }
}
