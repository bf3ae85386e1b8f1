/*
 * Builds the single-page LED test menu. It has entries for the nDB width level and power cal, plus
 * a k sigma button that opens MENU_LED_KSIGMA. The k sigma label is set once in Initialize and
 * then rewritten through SetKSigmaText on every change of IDP_NUM_LED_K_SIGMA.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    public class MenuLed : MenuTestBase
    {
        private MenuInfo m_kMenu;
        /// <summary>
        /// Parameter made current when the k sigma menu opens; it is set in Initialize.
        /// </summary>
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
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL], ButtonType.BUTTON_TYPE_ENTRY);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LED_POWER_CAL], ButtonType.BUTTON_TYPE_ENTRY);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_LED_K_SIGMA], ButtonType.BUTTON_TYPE_NON);
                BackMenu = menuArray[(uint)OSA_Menu.MENU_APPLICATION];
                m_kMenu = menuArray[(uint)OSA_Menu.MENU_LED_KSIGMA];
                m_kParam = kParamArray[(uint)ParamDef.IDP_NUM_LED_K_SIGMA];
                kParamArray[(uint)ParamDef.IDP_NUM_LED_K_SIGMA].AddAfterNotification(SetKSigmaText);
                // SetKSigmaText ignores its arguments; this call writes the first label before any
                // change notification arrives.
                SetKSigmaText(0, null);

                // Both entry IDs are registered in CloseNeedParamDic, each keyed by itself.
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_LED_POWER_CAL, (ulong)ParamDef.IDP_NUM_LED_POWER_CAL);
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL, (ulong)ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL);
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
                // The LED parameter dialog menu opens with IDP_NUM_LED_K_SIGMA as the entry parameter.
                SaPlatform.LoadMenu(m_kMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
            }

            // The base handler runs after the menu switch in both the enabled and the disabled
            // case.
            base.OnFunctionButton3();
        }

        private void SetKSigmaText(long Id, object newvalue)
        {
            // The singleton is fetched on every call. Example: a stored value of 2.5 gives a
            // second line of "2.50" followed by SIGMA.
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            // Uses IDP_NUM_LED_K_SIGMA, not IDP_NUM_LD_K_SIGMA, so the LED and LD values stay independent.
            string strTemp = "K" + OsaClassLibrary.ParamLib.SIGMA + "\n" + m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_LED_K_SIGMA).ToString("0.00") + OsaClassLibrary.ParamLib.SIGMA;
            Button3.ButtonText = strTemp;
        }
    }
}
