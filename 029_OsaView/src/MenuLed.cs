using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// LED test page, with on/off, mode and a K-sigma entry popup.
    /// </summary>
    public class MenuLed : MenuTestBase
    {
        private MenuInfo m_kMenu;
        private ParamBaseView m_kParam;

        public MenuLed(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "LED";
            PageNo = 1;
            PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.LEDONOFF], ButtonType.ToggleSwitch);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.LEDMODE], ButtonType.ToggleSwitch);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.KSIGMA_LED], ButtonType.PopPup);
                BackMenu = menuArray[(uint)OSA_Menu.TOP];
                m_kMenu = menuArray[(uint)OSA_Menu.DLG_LEDPARAM];
                m_kParam = kParamArray[(uint)ParamDef.KSIGMA_LED];
                kParamArray[(uint)ParamDef.KSIGMA_LED].AddAfterNotification(SetKSigmaText);
                // Shows the current K-sigma on the button straight away. The arguments are
                // ignored.
                SetKSigmaText(0, null);

                // Changing either the mode or on/off is counted by IsEntryParamNeedClose.
                CloseNeedParamDic.Add((ulong)ParamDef.LEDMODE, (ulong)ParamDef.LEDMODE);
                CloseNeedParamDic.Add((ulong)ParamDef.LEDONOFF, (ulong)ParamDef.LEDONOFF);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }

        public override void OnFunctionButton3()
        {
            if (Button3.Enabled)
            {
                // The LED parameter dialog menu opens with KSIGMA_LED as the entry parameter.
                SaPlatform.LoadMenu(m_kMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }

            base.OnFunctionButton3();
        }

        private void SetKSigmaText(UInt64 Id, object newvalue)
        {
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            // Uses KSIGMA_LED, not KSIGMA, so the LED and LD values stay independent.
            string strTemp = "K" + OsaClassLibrary.ParamLib.SIGMA + "\n" + m_ParamLib.GetParamDouble(ParamDef.KSIGMA_LED).ToString("0.00") + OsaClassLibrary.ParamLib.SIGMA;
            Button3.ButtonText = strTemp;
        }
    }
}
