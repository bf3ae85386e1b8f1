using System;
using AppMainPlatform;
using OsaClassLibrary;
using OSAMenuBase;

namespace OsaView
{
    /// <summary>
    /// WDM SNR 表示モード選択用メニュー画面クラス
    /// </summary>
    public class MenuWdmDisplay : MenuMenuBack
    {
        /// <summary>
        /// The mode the user picked here, read by MenuWdm on return before the parameter write is
        /// seen.
        /// </summary>
        private long m_SetVal;
        public long SetVal
        {
            set
            {
                m_SetVal = value;
            }

            get
            {
                return m_SetVal;
            }
        }

        /// <summary>
        /// メニュー画面生成
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuWdmDisplay(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Display Mode";
            PageNo = 1;
            PageMax = 1;
            // Starts at Multi Peak so MenuWdm has a valid table index before any pick.
            SetVal = (long)WDMDispTypList.Multi_Peak;
        }

        /// <summary>
        /// 初期化．一度呼ばれる
        /// 初期化中の画面切り替えは不可
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                //ボタン設定
                Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,
                                                    (long)WDMDispTypList.Multi_Peak);
                Button2 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,
                                                    (long)WDMDispTypList.SNR);
                Button3 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,
                                                    (long)WDMDispTypList.Relative);
                Button4 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,
                                                    (long)WDMDispTypList.Table);

                BackMenu = menuArray[(int)OSA_Menu.MENU_WDM];
            }
        }

        /// <summary>
        /// Function ボタンのコントロールイベント実行後のキー解除イベント
        /// </summary>
        /// <param name="FKey">Functionキーの番号</param>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // Radio values follow the key order: F1 Multi Peak, F2 SNR, F3 Relative, F4 Table.
            if (FKey >= MENUKEYINFO.Functionkey1 && FKey <= MENUKEYINFO.Functionkey4)
            {
                // FKey - 1 assumes FuncKey1 is 1. For example, F3 gives 2.
                m_SetVal = FKey - 1;
                SaPlatform.LoadMenu(BackMenu);
            }
            else if (FKey == MENUKEYINFO.Functionkey8)
            {
                // Back resyncs with the stored mode and refreshes the WDM menu's buttons without
                // navigating.
                m_SetVal = ViewParamLib.GetInstance().GetParamValue((long)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE);
                BackMenu.BeforeLoadMenu();
            }
        }

    }
}
