/*
 * Builds the first page of the calibration menu: two offset entry keys, keys that open the
 * wavelength calibration and auto alignment submenus, and a More key that leads to page 2. The
 * constructor reads the SLD option once and subscribes to measurement-phase changes. Initialize
 * lays out the keys. BeforeLoadMenu then refreshes which keys are usable, both when the platform
 * shows the menu and when the phase callback runs it while this menu is current.
 */
using System;
using AppMainPlatform;
using OSAMenuBase;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Calメニュー（Autocal/wlcal...）
    /// 1/2 
    /// </summary>
    public class MenuCal1 : MenuMoreClose
    {
        /// <summary>
        /// SLD option state, read once at construction. It decides whether Initialize creates the
        /// Ref calibration key on F4.
        /// </summary>
        private bool m_SLD;

        /// <summary>
        /// Calメニュー作成
        /// </summary>
        /// <param name="platform">木構造情報</param>
        /// <param name="paramArray">項目情報</param>
        public MenuCal1(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Cal 1/2";
            PageNo = 1;
            PageMax = 2;

            m_SLD = OSACommonDef.GetOptionStatus(platform, OSAOption.SLDOption);

            ((ParamBase)paramArray[(int)ParamDef.IDP_LIST_MEAS_PHASE]).AddAfterNotification(this.OnMeasPhaseChange);
        }

        /// <summary>
        /// メニュー初期設定
        /// </summary>
        /// <param name="menuArray">画面情報</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                Button1 = new ButtonInfo("Wl\nOffset", paramArray[(int)ParamDef.IDP_NUM_CAL_WL_OFFSET], ButtonType.BUTTON_TYPE_ENTRY);
                Button2 = new ButtonInfo("Level\nOffset", paramArray[(int)ParamDef.IDP_NUM_CAL_LEVEL_OFFSET], ButtonType.BUTTON_TYPE_ENTRY);
                Button3 = new ButtonInfo("Wl Cal\n(Ext)", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_CAL_WL_EXT]);
                // Without the SLD option, Initialize assigns nothing to Button4.
                if (m_SLD)
                {
                    Button4 = new ButtonInfo("Wl Cal\n(Ref)", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_CAL_WL_INT]);
                }
                Button5 = new ButtonInfo("Wl Cal\n(Init)", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_CAL_WL_INIT]);
                Button6 = new ButtonInfo("Auto\nAlign", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_CAL_AUTOALIGN_EXEC]);
                Button7.ButtonText = "More 1/2";

                NextMenu = menuArray[(int)OSA_Menu.MENU_CAL2];

                // Both offset entries are registered in CloseNeedParamDic, each keyed and valued
                // by its own parameter ID.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_WL_OFFSET, (long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_WL_OFFSET);
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_LEVEL_OFFSET, (long)OsaClassLibrary.ParamDef.IDP_NUM_CAL_LEVEL_OFFSET);

            }
        }
        /// <summary>
        /// メニュー画面表示時の処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            SetErrorString();

        }

        private void SetErrorString()
        {
            // When SetAllButtonEnabled returns false, Button8 is enabled only as far as
            // IsEntryParamNeedClose allows, and its error text is cleared.
            if (SetAllButtonEnabled(OSAMenuBase.CheckType.PwrMonAutoMeasCal))
            {

            }
            else
            {
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        /// <summary>
        /// Measure設定が変更されたとき
        /// calメニュー画面を再表示させる
        /// </summary>
        private void OnMeasPhaseChange(long id, object newvalue)
        {
            //calメニュー画面が表示されている場合、
            if (this.Equals(this.SaPlatform.CurrentMenu))
            {
                //表示状態にすることで再描画させる
                this.BeforeLoadMenu();
            }
        }
    }
}
