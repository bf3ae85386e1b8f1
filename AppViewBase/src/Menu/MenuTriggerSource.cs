/*
 * Builds the Trigger Source menu as radio buttons on parameter 0x75, one for each source enabled
 * in SETTING_TRIGGER_SOURCE, packed into the lowest slots. Choosing any of them calls
 * OnSetTriggerSwitch. When parameter 0x74 is 1, that handler sends a setup change setting it to 0.
 */
namespace AppViewBase.Menu
{
    using AppLibBase;
    using AppMainPlatform;
    using System;
    using System.Collections;

    public class MenuTriggerSource : MenuInfo
    {
        public MenuTriggerSource(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Trigger Source";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// Rebuilds the candidates on every call in the order Video (2), Wide IF Video (3),
        /// External (0), SG Marker (1). It returns the one at the 1-based index, or null when fewer
        /// exist. Example: with bits 1 and 4 and no Co60 option, index 1 is Video, 2 is External,
        /// and 3 onward are null.
        /// </summary>
        protected virtual ButtonInfo GetButtonInstance(int nButtonIndex)
        {
            ParamBaseView[] paramArray = base.GetParamArray();
            ArrayList list = new ArrayList();
            if ((BaseAppDefine.SETTING_TRIGGER_SOURCE & 4L) != 0L)
            {
                list.Add(new ButtonInfo("Video", paramArray[0x75], ButtonType.Radio, 2L));
            }
            if ((BaseAppDefine.SETTING_TRIGGER_SOURCE & 8L) != 0L)
            {
                list.Add(new ButtonInfo("Wide IF Video", paramArray[0x75], ButtonType.Radio, 3L));
            }
            if ((BaseAppDefine.SETTING_TRIGGER_SOURCE & 1L) != 0L)
            {
                list.Add(new ButtonInfo("External", paramArray[0x75], ButtonType.Radio, 0L));
            }
            // SG Marker needs both bit 2 and the Co60 hardware option.
            if (((BaseAppDefine.SETTING_TRIGGER_SOURCE & 2L) != 0L) && SystemInfo.Instance().GetHardOption(HARD_OPTION.Co60))
            {
                list.Add(new ButtonInfo("SG Marker", paramArray[0x75], ButtonType.Radio, 1L));
            }
            ButtonInfo info = null;
            if (nButtonIndex <= list.Count)
            {
                info = (ButtonInfo) list[nButtonIndex - 1];
                info.AddNotification(new BtnDelegate(this.OnSetTriggerSwitch));
            }
            return info;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            base.Button1 = this.GetButtonInstance(1);
            base.Button2 = this.GetButtonInstance(2);
            base.Button3 = this.GetButtonInstance(3);
            base.Button4 = this.GetButtonInstance(4);
            base.Button5 = this.GetButtonInstance(5);
            base.Button6 = this.GetButtonInstance(6);
            base.Button7 = this.GetButtonInstance(7);
            base.Button8 = this.GetButtonInstance(8);
        }

        /// <summary>
        /// Turns 0x74 off only when it is currently 1, and returns true in every case.
        /// </summary>
        protected virtual bool OnSetTriggerSwitch(long val)
        {
            ParamBaseView[] paramArray = base.GetParamArray();
            long baseValue = (long) paramArray[0x74].BaseValue;
            if (baseValue == 1L)
            {
                DocMsg msg = new DocMsg();
                msg.SaDocMsgKind = DocMsgKind.SETUP;
                msg.Type = DocMsgType.SETUP_CHG_PARAM;
                msg.ID = 0x74L;
                msg.Obj = 0L;
                base.SaPlatform.SendToDocument(msg);
            }
            return true;
        }
    }
}
