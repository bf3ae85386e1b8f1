/*
 * Confirmation menu for wavelength initial calibration. Execute sends a WL_INIT_CAL control
 * message and then goes back to Cal page 1. Back has no handler in this class.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuCalExecute : OsaView.MenuMenuBack
    {

        /// <summary>
        /// A shared calibration control message. Its ID is assigned at the moment Execute is
        /// pressed.
        /// </summary>
        private DocMsg m_docmsg;

        #region Constructors

        public MenuCalExecute(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            m_docmsg = new DocMsg();
            m_docmsg.SaDocMsgKind = DocMsgKind.CONTROL;
            m_docmsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;
        }
        #endregion

        #region Public methods
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            if (null != menuArray && null != paramArray)
            {
                //ÉÅÉjÉÖÅ[èâä˙âªèàóù
                // Button1
                this.Button1 = new ButtonInfo("Execute", ButtonType.BUTTON_TYPE_EXECUTE);
                // Button8
                this.Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
                // Execute returns to this menu once the message has been sent.
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_CAL1];
            }
        }

        /*++
        Function Name   : OnFunctionButton1_Down
        Description     : Executeó‚ñ{É{É^ÉìÇ™âüÇ≥ÇÍÇΩéûÇÃìÆçÏÇì¸ÇÈ
        Return Value    : ÇµÇ»Ç¢
        Argument        : ÇµÇ»Ç¢
        --*/
        public override void OnFunctionButton1_Down()
        {
            // The base handler runs first, then the message is sent, and the menu switch comes
            // last.
            OnFunctionButton1();
            m_docmsg.ID = (long)OSADocCtrlMsg_ID.WL_INIT_CAL;
            SaPlatform.SendToDocument(m_docmsg);
            SaPlatform.LoadMenu(this.BackMenu);
           
        }
        #endregion



    }
}
