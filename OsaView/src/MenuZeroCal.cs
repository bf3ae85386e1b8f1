/*
 * Execute/Cancel calibration menu whose Cancel sends CANCEL_ZERO_CAL instead of the general
 * calibration cancel.
 */
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuZeroCal : OsaView.MenuExecCancel
    {
        #region Constructor

        public MenuZeroCal(Platform platform,
                                ParamBaseView[] paramArray,
                                OSADocCtrlMsg_ID id)
            : base(platform, paramArray, id)
        {
        }

        #endregion

        public override void OnFunctionButton2_Down()
        {
            // base.OnFunctionButton2_Down is not called, so only this message is sent. The shared
            // message, with its kind and type set in the base constructor, is reused.
            m_docmsg.ID = (long)OSADocCtrlMsg_ID.CANCEL_ZERO_CAL;
            SaPlatform.SendToDocument(m_docmsg);
            return;
        }
    }
}
