/*
 * Execute/Init/Back menu for resolution calibration. The constructor's menu ID decides where Back
 * and Init return to. The three buttons are built once and kept in backup fields: they are removed
 * from their slots while a calibration runs and put back otherwise. During power monitor auto
 * calibration the menu returns at once. Execute clears the slots and sends RES_CAL, and the
 * calibration status callback restores them and leaves once only-calibration no longer runs.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuResCal : OsaView.OSAMenuBase
    {
        #region Instances
        /// <summary>
        /// The index into menuArray used to pick BackMenu.
        /// </summary>
        private long m_lMenu;

        private DocMsg m_docmsg;

        /// <summary>
        /// Slots are nulled while a calibration runs, and these fields restore them.
        /// </summary>
        private ButtonInfo m_button1Backup;
        private ButtonInfo m_button3Backup;
        private ButtonInfo m_button8Backup;

        #endregion

        #region Constructors

        public MenuResCal(Platform platform, ParamBaseView[] paramArray, OSA_Menu menu)
            : base(platform, paramArray)
        {
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            this.m_lMenu = (long)menu;
            this.m_docmsg = new DocMsg();
            this.m_docmsg.SaDocMsgKind = DocMsgKind.CONTROL;
            this.m_docmsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;
            paramArray[(long)ParamDef.IDP_LIST_CAL_STAT].AddAfterNotification(new AfterFuncDelegate(OnCalibrationStatusChange));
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
                m_button1Backup = new ButtonInfo("Execute", ButtonType.BUTTON_TYPE_EXECUTE);
                m_button3Backup = new ButtonInfo("Init", ButtonType.BUTTON_TYPE_EXECUTE);
                m_button8Backup = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_EXECUTE);
                // BackMenu comes from the menu ID given to the constructor.
                this.BackMenu = menuArray[this.m_lMenu];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            ViewParamLib viewLib = ViewParamLib.GetInstance();
                //CalExec
                if (viewLib.IsCalExec() == true)
                {
                    // While running, all three slots are empty. This menu has no Cancel.
                    this.Button1 = null;
                    this.Button3 = null;
                    this.Button8 = null;
                }
                else if (viewLib.IsPowerMonAutoMeasAutoCal() == true)
                {
                    // Same immediate return as in MenuExecCancel during power monitor auto
                    // calibration.
                    base.OnFunctionButton8_Down();
                    SaPlatform.LoadMenu(this.BackMenu);
                }
                else
                {
                    this.Button1 = m_button1Backup;
                    this.Button3 = m_button3Backup;
                    this.Button8 = m_button8Backup;
                }
        }
        /*++
                Function Name   : OnFunctionButton1_Down
                Description     : Executeó‚ñ{É^ÉìÇâüÇ≥ÇÍÇΩÇ∆Ç´ÇÃìÆçÏÇ…Ç¬Ç¢Çƒ
                Return Value    : Ç»Çµ
                Argument        : Ç»Çµ
                --*/
        public override void OnFunctionButton1_Down()
        {
            //ã§í ìÆçÏÇÃé¿çsÅAâÊñ Ç©ÇÁÇÃÉfÅ[É^íeÇ´çûÇ›
            base.OnFunctionButton1_Down();
            //É{É^ÉìÇ™Ç∑Ç◊Çƒìñçèâª
            this.Button1 = null;
            // Clearing the slots before the send removes the buttons at once.
            // OnCalibrationStatusChange or the next BeforeLoadMenu brings them back.
            this.Button3 = null;
            this.Button8 = null;
            //Calîzê˘
            this.m_docmsg.ID = (long)OSADocCtrlMsg_ID.RES_CAL;
            this.SendMessage();
        }

        public override void OnFunctionButton3_Down()
        {
            //ã§í ìÆçÏÇÃé¿çsÅAâÊñ Ç©ÇÁÇÃÉfÅ[É^íeÇ´çûÇ›
            base.OnFunctionButton3_Down();

            //Calîzê˘
            this.m_docmsg.ID = (long)OSADocCtrlMsg_ID.RES_INIT_CAL;
            this.SendMessage();

            // Init returns at once. Execute, by contrast, waits for the status callback.
            SaPlatform.LoadMenu(this.BackMenu);
        }

        public override void OnFunctionButton8_Down()
        {
            base.OnFunctionButton8_Down();
            // Back runs the base handling and then returns to the menu chosen at construction.
            SaPlatform.LoadMenu(this.BackMenu);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sends the shared message with whichever ID was last written to it.
        /// </summary>
        private void SendMessage()
        {
            SaPlatform.SendToDocument(this.m_docmsg);
            return;
        }

        private void OnCalibrationStatusChange(long id, object newvalue)
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();

            if (SaPlatform.CurrentMenu.Equals(this))
            {
                // Does nothing while only calibration is running. Once that ends, it restores the
                // buttons and returns to BackMenu.
                if (viewLib.IsOnlyCalExec() != true)
                {
                    this.Button1 = m_button1Backup;
                    this.Button3 = m_button3Backup;
                    this.Button8 = m_button8Backup;

                    SaPlatform.LoadMenu(this.BackMenu);

                }
            }
        }
        #endregion
    }
}
