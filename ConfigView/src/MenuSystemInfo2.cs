/*
 * Second page of the two-page system information menu, offering a system reset and a save of
 * system information. Reset is two-step: Button1 only shows a confirmation, and its answer arrives
 * in OnSystemReset. On confirm, that method closes the confirmation, shows a notice and presets
 * the common parameters. It then sends four synchronous system-change requests to the document in
 * a fixed order, stopping at the first failure. Every exit of that branch re-enables the screen
 * with RaiseAppEnableChangeEvent(true). Save follows the same notice, send, close and re-enable
 * pattern with a single request.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using ConfigLib;
using CommonImpl;

namespace ConfigView
{
    /// <summary>
    /// System Information menu for Last information
    /// </summary>
    public class MenuSystemInfo2 : MenuConfigBase
    {
        #region Member Variants
        /// <summary>
        /// Handed to each confirmation and notice dialog this menu creates (MsgConfirm, MsgNotice).
        /// </summary>
        EventCollection m_Events = null;
        /// <summary>
        /// Set in Initialize and indexed by OnFunctionButton8, so Initialize has to run before Back
        /// is pressed.
        /// </summary>
        MenuInfo[] m_MenuArray = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paramArray"></param>
        /// <param name="platform"></param>
        public MenuSystemInfo2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
        : base(platform, paramArray)
        {
            m_Events = events;
        }
        #endregion

        #region Override method
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            m_MenuArray = menuArray;

            //menu title
            menuTitle = "System Information";

            //Clean the previous dialog
            EraseDialog = true;

            //Number of pages
            this.PageMax = 2;
            // Page 2 of 2 is the last page, so Button7 ("More 2/2") and NextMenu wrap back to
            // MENU_SYSTEMINFO1.
            this.PageNo = 2;

            //Link Menu
            this.NextMenu = m_MenuArray[(int)ConfigMenu.MENU_SYSTEMINFO1];
            this.BackMenu = null;

            //button name
            Button1 = new ButtonInfo("System\nReset", ButtonType.BUTTON_TYPE_EXECUTE);
            // Execute button handled by OnFunctionButton6, which posts the save request.
            Button6 = new ButtonInfo("System\nInformation\nSave", ButtonType.BUTTON_TYPE_EXECUTE);
            Button7 = new ButtonInfo("More 2/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENU_SYSTEMINFO1]);
            Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_PREV_MENU);

        }

        /// <summary>
        /// select system reset
        /// </summary>
        public override void OnFunctionButton1()
        {
            // Nothing is reset here; OnSystemReset is passed as the callback and gets LeftSelect
            // true for the "Reset" choice and false for "Cancel".
            string errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.CAUTION_PARAM_INITIALIZE);
            MessageInfo message = new MessageInfo(errmsg);
            ConfirmMsgDelegate confirmDel = new ConfirmMsgDelegate(OnSystemReset);
            MsgConfirm msgResetInspCnt = new MsgConfirm(SaPlatform, m_Events);
            msgResetInspCnt.SetMessage(message, confirmDel, "Reset", "Cancel", true );

            SaPlatform.DisplayMessage(msgResetInspCnt);
        }

        /// <summary>
        /// reset system
        /// </summary>
        /// <param name="LeftSelect">selected a button</param>
        private void OnSystemReset(Boolean LeftSelect)
        {
            //Select cancel
            if (LeftSelect == false)
            {
                // Cancel path: parameters are untouched; only the active ConfigurationView's main
                // display dialog is refocused and repainted.
                ConfigurationView appl = SaPlatform.Active.pView as ConfigurationView;
                appl.MainDispDlg.Focus();
                appl.MainDispDlg.Refresh();
                return;
            }
            else
            {
                // Close the confirmation and bring the main display back in front before the
                // progress notice is shown.
                CloseMsgDlg();
                dlg_Closeing();

                //close the previous dialog and clean
                base.OnFunctionButton1();

                //Display reset confirmation dialog
                string errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.INFO_CONFIG_INITIALIZE);
                MessageInfo message = new MessageInfo(errmsg);

                // This notice stays visible while the preset and the requests run; later
                // CloseMsgDlg calls close whatever message is current.
                MsgNotice msgResetInspCnt = new MsgNotice(SaPlatform, m_Events, message);
                SaPlatform.DisplayMessage(msgResetInspCnt);

                // Activate and repaint the current message so it is drawn before the synchronous
                // steps below start.
                SaPlatform.CurrentMsg.Activate();
                SaPlatform.CurrentMsg.Refresh();

                //Initialize
                if (SaPlatform.DataLib.PropertyCommonParameter.Preset_Common_Param() != true)
                {
                    // If the preset fails, no request is sent; the screen is re-enabled and the
                    // method ends.
                    SaPlatform.RaiseAppEnableChangeEvent(true);
                    return;
                }

                // Send reset request to Interface
                DocMsg docMsg = new DocMsg();

                // The four requests differ only in ID and go out in this order: VARIABLE_INIT,
                // VARIABLE_CORRECTION_INIT, CHANGE_INSPCOLOR_DATA_INITIAL, EXIT_SYSTEM. If, say,
                // the second does not return SUCCESS, the colour-data and EXIT_SYSTEM requests are
                // never sent.
                docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
                docMsg.Type = DocMsgType.SYS_SYSTEM_CHANGE;
                docMsg.ID = (int)ApplicationMessageId.VARIABLE_INIT;
                docMsg.Obj = null;
                docMsg.Sync = true;
                docMsg.Sender = SenderName.View;

                // Any status other than ReturnStatus.SUCCESS counts as failure: close the notice,
                // re-enable the screen and stop.
                if (SaPlatform.SendToDocument(docMsg) != ReturnStatus.SUCCESS)
                {
                    CloseMsgDlg();
                    SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
                    return;
                }

                // Send reset request to Interface
                docMsg = new DocMsg();

                docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
                docMsg.Type = DocMsgType.SYS_SYSTEM_CHANGE;
                docMsg.ID = (int)ApplicationMessageId.VARIABLE_CORRECTION_INIT;
                docMsg.Obj = null;
                docMsg.Sync = true;
                docMsg.Sender = SenderName.View;

                if (SaPlatform.SendToDocument(docMsg) != ReturnStatus.SUCCESS)
                {
                    CloseMsgDlg();
                    SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
                    return;
                }

                // Send Inspection color data reset request
                docMsg = new DocMsg();

                docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
                docMsg.Type = DocMsgType.SYS_SYSTEM_CHANGE;
                docMsg.ID = (int)ApplicationMessageId.CHANGE_INSPCOLOR_DATA_INITIAL;
                docMsg.Obj = null;
                docMsg.Sync = true;
                docMsg.Sender = SenderName.View;

                if (SaPlatform.SendToDocument(docMsg) != ReturnStatus.SUCCESS)
                {
                    CloseMsgDlg();
                    SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
                    return;
                }

                // Send initial counter data update request
                docMsg = new DocMsg();

                docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
                docMsg.Type = DocMsgType.SYS_SYSTEM_CHANGE;
                docMsg.ID = (int)ApplicationMessageId.EXIT_SYSTEM;
                docMsg.Obj = null;
                docMsg.Sync = true;
                docMsg.Sender = SenderName.View;

                if (SaPlatform.SendToDocument(docMsg) != ReturnStatus.SUCCESS)
                {
                    CloseMsgDlg();
                    SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
                    return;
                }
                // All four requests succeeded; tear down the same way as the failure exits.
                CloseMsgDlg();
                SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
            }
        }

        /// <summary>
        /// CloseMsgDlg
        /// </summary>
        private void CloseMsgDlg()
        {
            // Skip the close when no message is current, so callers can call this on any exit path
            // without checking.
            if (SaPlatform.CurrentMsg != null)
            {
                SaPlatform.CurrentMsg.Close();
            }
        }

        /// <summary>
        /// OnFunctionButton6
        /// </summary>
        public override void OnFunctionButton6()
        {
            //close the previous dialog and clean
            base.OnFunctionButton7();
            //Display save notice dialog
            string errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.CAUTION_PRIT_PARAM_SV);
            // The notice is shown first and closed once the single PRIT_PARAM_SV request returns.
            MessageInfo message = new MessageInfo(errmsg);

            MsgNotice msgResetInspCnt = new MsgNotice(SaPlatform, m_Events, message);
            SaPlatform.DisplayMessage(msgResetInspCnt);

            // Send save request to Interface
            DocMsg docMsg = new DocMsg();

            docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
            docMsg.Type = DocMsgType.SYS_SYSTEM_CHANGE;
            docMsg.ID = (int)ApplicationMessageId.PRIT_PARAM_SV;
            docMsg.Obj = null;
            docMsg.Sync = true;
            docMsg.Sender = SenderName.View;

            // Success and failure end the same way, with the notice closed and the screen
            // re-enabled; the early return only skips the identical lines below.
            if (SaPlatform.SendToDocument(docMsg) != ReturnStatus.SUCCESS)
            {
                CloseMsgDlg();
                SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
                return;
            }
            CloseMsgDlg();
            SaPlatform.RaiseAppEnableChangeEvent(true);// change the screen enables
        }

        /// <summary>
        /// the screen switch to MENUTOP1
        /// </summary>
        public override void OnFunctionButton8()
        {
            //close the previous dialog and clean
            base.OnFunctionButton8();

            //Load top menu
            SaPlatform.LoadMenu(m_MenuArray[(int)ConfigMenu.MENUTOP1]);
        }

        /// <summary>
        /// Dlg Cloesing method
        /// </summary>
        private void dlg_Closeing()
        {
            // Reactivates and repaints the main display dialog of the active ConfigurationView,
            // then refreshes the platform, so the main view is current again after the
            // confirmation closes.
            ConfigurationView appl = SaPlatform.Active.pView as ConfigurationView;
            appl.MainDispDlg.Activate();
            appl.MainDispDlg.Refresh();
            SaPlatform.Refresh();
        }
        #endregion
    }
}
