using System;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Second page of the calibration menu; Button6 (Adjust Wl) exists only when option 052 is
    /// installed.
    /// </summary>
    public class MenuCal2 : OsaView.MenuMoreClose
    {
        private Boolean m_Opt052;
        private MenuInfo m_WlCalExtMenu;
        private ParamBaseView m_AdjustWl;

        private DocMsg m_docmsg_MechanicalRefreshExecute;

        #region Constructors

        public MenuCal2(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Cal 2/2";
            this.PageNo = 2;
            this.PageMax = 2;

            // Read once at construction, so the option state is fixed for the life of this menu.
            m_Opt052 = OSACommonDef.GetOptionStatus(SaPlatform, OSAOption.Opt052);

            // Any change of the finish status re-runs BeforeLoadMenu, but only while this page is
            // the current menu.
            paramArray[(long)OsaClassLibrary.ParamDef.FINISH_CALIBRATION_STATUS].AddAfterNotification(new AfterFuncDelegate(OnMeasPhaseChange));

            // Keeps Zero Cal enabled state in step with the auto calibration status even while the
            // page is not shown.
            paramArray[(long)OsaClassLibrary.ParamDef.AUTO_CALIBRATION_STATUS].AddAfterNotification(new AfterFuncDelegate(OnAutoCalStatusChange));

            // One message object is reused for every Mechanical Refresh press; only its ID is set
            // per press.
            m_docmsg_MechanicalRefreshExecute = new DocMsg();
            m_docmsg_MechanicalRefreshExecute.SaDocMsgKind = DocMsgKind.COMMON;
            m_docmsg_MechanicalRefreshExecute.Type = DocMsgType.COMMON;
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
                this.Button1 = new ButtonInfo("Res Cal", ButtonType.SIMPLE_EXEC, menuArray[(long)OsaView.OSA_Menu.Detail_Menu1_ResCal]);
                this.Button2 = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.AUTO_CALIBRATION_STATUS], ButtonType.LABEL);
                // Without option 052, Button6, m_WlCalExtMenu and m_AdjustWl stay unset, so
                // OnFunctionButton6_Down depends on this branch having run.
                if (m_Opt052) //Option 52óLå¯Ç»ÇÁ
                {
                    this.Button6 = new ButtonInfo("Adjust Wl", ButtonType.EXEC_OR_SUBMENU);
                    this.m_WlCalExtMenu = menuArray[(long)OsaView.OSA_Menu.Detail_Menu1_WLCal];
                    this.m_AdjustWl = paramArray[(long)OsaClassLibrary.ParamDef.AdjustWl];
                }
                this.Button3 = new ButtonInfo(paramArray[(long)OsaClassLibrary.ParamDef.PWR_MON_AUTO_MEASURE], ButtonType.LABEL);
                this.Button4 = new ButtonInfo("Zero Cal", ButtonType.SIMPLE_EXEC, menuArray[(long)OsaView.OSA_Menu.Detail_ZeroCalExec]);
                this.Button5 = new ButtonInfo("Mechanical\nRefresh", ButtonType.EXEC);
                this.Button7.ButtonText = "More 2/2";
                this.NextMenu = menuArray[(long)OSA_Menu.Detail_Menu1_Cal2];
                // Dictionary.Add throws on a duplicate key, so this must run only once per
                // instance.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.AdjustWl, (long)OsaClassLibrary.ParamDef.AdjustWl);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            this.SetErrorString();
        }

        public override void OnFunctionButton5_Down()
        {
            this.OnFunctionButton5();

            // The ID is set before every send because the message object is shared.
            this.m_docmsg_MechanicalRefreshExecute.ID = (long)OsaClassLibrary.ParamDef.DEBUG_INFO_01;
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
            // The submenu is loaded first and the entry parameter is then set to AdjustWl, so that
            // parameter becomes current on the new page.
            base.OnFunctionButton6_Down();
            this.SaPlatform.LoadMenu(this.m_WlCalExtMenu);
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(this.m_AdjustWl);
        }
        #endregion

        #region Private methods

        private void SetErrorString()
        {
            // The extra state below is applied only when SetAllButtonEnabled returns false.
            if (!this.SetAllButtonEnabled(OSAMenuBase.CheckType.PwrMonAutoMeasCal))
            {
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
                // A status of 0 disables Zero Cal; any other value enables it, the same rule as
                // OnAutoCalStatusChange.
                long PwrMonAutoMeasStatus = ViewParamLib.GetInstance().GetParamValue(OsaClassLibrary.ParamDef.AUTO_CALIBRATION_STATUS);
                string errorMassage = ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.ERR041_FUNC_INVALID);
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
            // The refresh is limited to the shown page so its buttons are not rebuilt while
            // another menu is active.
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
            // The cast assumes the notified value is a boxed long; any other type throws
            // InvalidCastException.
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
