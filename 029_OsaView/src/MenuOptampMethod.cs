using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// Trigger method choice menu. SetVal records the choice for MenuOptamp1.SetButtons.
    /// </summary>
    public class MenuOptampMethod : MenuMenuBack
    {
        private UInt64 m_SetVal;
        public UInt64 SetVal
        {
            get { return m_SetVal; }
            set { m_SetVal = value; }
        }

        public MenuOptampMethod(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "Ext TriggerDelay";
            PageNo = 1;
            PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                // The key order is not the value order: FN1 selects 1 and FN2 selects 0, then FN3
                // to FN5 select 2 to 4.
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ChoiceButton, 1uL);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ChoiceButton, 0uL);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ChoiceButton, 2uL);
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ChoiceButton, 3uL);
                Button5 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ChoiceButton, 4uL);
                BackMenu = menuArray[(uint)OSA_Menu.OPTAMP_SETTING];
            }
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            switch (FKey)
            {
                case (int)SoftKey.FN1:
                case (int)SoftKey.FN2:
                case (int)SoftKey.FN3:
                case (int)SoftKey.FN4:
                case (int)SoftKey.FN5:
                    // The value is FKey - 1, so this assumes FN1 equals 1, and it only agrees with
                    // the choice buttons on keys FN3 to FN5. FN1 gives 0 and FN2 gives 1, the
                    // reverse of the choice values.
                    m_SetVal = (ulong)FKey - 1;
                    SaPlatform.LoadMenu(BackMenu);
                    break;
                case (int)SoftKey.KEY_BS:
                    // Backspace throws away the pending choice and rebuilds the previous page from
                    // the stored parameter.
                    m_SetVal = ViewParamLib.GetInstance().GetParamValue(ParamDef.EXTTRIG_METHOD);
                    BackMenu.BeforeLoadMenu();
                    break;
                default:
                    break;
            }
        }
    }
}
