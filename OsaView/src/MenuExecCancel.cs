/*
 * Execute/Cancel menu for a calibration whose control message ID is passed to the constructor.
 * Initialize creates the buttons once and keeps them in fields. BeforeLoadMenu places them in
 * slots according to state: only Cancel while a calibration runs, an immediate return to Cal page
 * 1 during power monitor auto calibration, and otherwise Execute and Back, plus the auto-align
 * toggle in one case. Calibration status notifications redraw this menu while only calibration is
 * running, and send the user back otherwise.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuExecCancel : OsaView.OSAMenuBase
    {
        #region Instance

        /// <summary>
        /// Protected so that subclasses such as MenuZeroCal can send other IDs on the same message.
        /// </summary>
        protected DocMsg m_docmsg;

        /// <summary>
        /// The ID that Execute sends. It is fixed for the life of the instance.
        /// </summary>
        private long m_ID;

        /// <summary>
        /// These are created once in Initialize and moved in and out of slots by BeforeLoadMenu. A
        /// null slot hides that button.
        /// </summary>
        protected ButtonInfo execButton;
        protected ButtonInfo cancelButton;
        protected ButtonInfo backButton;
        protected ButtonInfo AutoAligWithCalButton;

        #endregion

        #region Constructor

        public MenuExecCancel(Platform platform,
                                ParamBaseView[] paramArray,
                                OSADocCtrlMsg_ID id)
            : base(platform, paramArray)
        {
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            this.m_ID = (long)id;
            this.m_docmsg = new DocMsg();
            this.m_docmsg.SaDocMsgKind = DocMsgKind.CONTROL;
            this.m_docmsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;

            // This subscription drives OnCalibrationStatusChange.
            paramArray[(long)ParamDef.IDP_LIST_CAL_STAT].AddAfterNotification(new AfterFuncDelegate(OnCalibrationStatusChange));
        }

        #endregion

        #region Public Method

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);


            ParamBaseView[] paramArray = this.GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            if (null != menuArray && null != paramArray)
            {
                //ÉÅÉjÉÖÅ[èâä˙âªèàóù
                this.execButton = new ButtonInfo(
                    "Execute",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.cancelButton = new ButtonInfo(
                    "Cancel",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.AutoAligWithCalButton = new ButtonInfo(
                    paramArray[(long)ParamDef.IDP_LIST_AUTO_ALIGN_WITH_CAL_SWITCH],
                    ButtonType.BUTTON_TYPE_TOGGLE);

                this.backButton = new ButtonInfo(
                    "Back",
                    ButtonType.BUTTON_TYPE_PREV_MENU);

                this.BackMenu = menuArray[(long)OSA_Menu.MENU_CAL1];

            }
        }

        public override void BeforeLoadMenu()
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();

            base.BeforeLoadMenu();
            //Å°ÇP Execute Cancelâ¡ÇµÇÂÇ§
            if (viewLib.IsCalExec() == true)
            {
                //ExecuteÇèáÇ…EnableDisabworêîâªÇ∑ÇÈÇ÷ÇµÇ∆
                this.Button1 = null;
                // While a calibration runs, Cancel moves to slot 2 and every other slot is
                // cleared, so Cancel is the only button that can be pressed.
                this.Button2 = this.cancelButton;
                this.Button3 = null;
                this.Button8 = null;
            }
            //Å°ÇQ  auto meas status = 2
            else if (viewLib.IsPowerMonAutoMeasAutoCal() == true)
            {
                // Runs the base Back handling and leaves at once, so the menu is never shown
                // during power monitor auto calibration.
                base.OnFunctionButton8_Down();
                SaPlatform.LoadMenu(this.BackMenu);
            }
            else
            {

                this.Button1 = this.execButton;
                this.Button2 = null;
                // Looks at the BackMenu of the platform's current menu. The auto-align toggle is
                // shown only when that menu's last selected function was 3 and its Button4 is not
                // labelled "Zero Cal". If the function is 3 and the label is "Zero Cal", Button3
                // keeps whatever it already held.
                if(this.SaPlatform.CurrentMenu.BackMenu.LastSelectedFunction == 3)
                {
                    if (this.SaPlatform.CurrentMenu.BackMenu.Button4.ButtonText != "Zero Cal")
                    {
                        this.Button3 = this.AutoAligWithCalButton;
                    }
                }
                else
                    this.Button3 = null;
                this.Button8 = this.backButton;
                
            }
        }
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();
            //DocmsgÇÕìoò^Ç≥ÇÍÇƒÇ¢ÇÈÔAëóÇÈÇæÇØ
            m_docmsg.ID = this.m_ID;
            SaPlatform.SendToDocument(m_docmsg);
            return;
        }

        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();
            // Sends a general calibration cancel. MenuZeroCal overrides this handler to send a
            // zero-cal cancel instead.
            m_docmsg.ID = (long)OSADocCtrlMsg_ID.CANCEL_CAL;
            SaPlatform.SendToDocument(m_docmsg);
        }
        #endregion

        #region Private Method

        private void OnCalibrationStatusChange(long id, object newvalue)
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            if (SaPlatform.CurrentMenu.Equals(this))
            {
                // While IsOnlyCalExec is true, the menu redraws in place. Any other status change
                // returns to BackMenu.
                if (viewLib.IsOnlyCalExec() == true)
                {
                    this.BeforeLoadMenu();
                    return;
                }
                SaPlatform.LoadMenu(this.BackMenu);

            }
        }

        #endregion

    }
}
