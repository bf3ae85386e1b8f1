/*
 * Execute/Cancel calibration menu that returns to Cal page 2 instead of page 1, and that clears
 * the current entry parameter before Execute sends its message.
 */
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuExecCancel2 : OsaView.MenuExecCancel
    {
        #region Constructor

        public MenuExecCancel2(Platform platform,
                                ParamBaseView[] paramArray,
                                OSADocCtrlMsg_ID id)
            : base(platform, paramArray, id)
        {
        }

        #endregion

        #region Public Method

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            if (null != menuArray && null != paramArray)
            {
                // Overwrites the page-1 BackMenu that base.Initialize set just above.
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_CAL2];
            }
        }

        public override void OnFunctionButton1_Down()
        {
            //ê∂ê¨Ç≥ÇÍÇΩParamEntryÇâï˙Ç≥ÇπÇÈ
            SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            // The entry is cleared first, so the base handler sends the message with no entry
            // parameter current.
            base.OnFunctionButton1_Down();
        }

        #endregion

    }
}
