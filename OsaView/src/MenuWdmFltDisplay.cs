using System;
using AppMainPlatform;
using OsaClassLibrary;
using OSAMenuBase;

namespace OsaView
{
    /// <summary>
    /// WDM Filter 表示モード選択用メニュー画面クラス
    /// </summary>
    public class MenuWdmFltDisplay : MenuMenuBack
    {
        /// <summary>
        /// The mode chosen here, read by MenuWdmFlt on return.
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
        public MenuWdmFltDisplay(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Display Mode";
            PageNo = 1;
            PageMax = 1;
            // Default Trace & Table keeps the caller's table index valid.
            SetVal = (long)WDMFltDispTypList.Trace_Table;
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
                Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,(long)WDMFltDispTypList.Trace_Table);
                Button2 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO,(long)WDMFltDispTypList.Table);

                BackMenu = menuArray[(int)OSA_Menu.MENU_WDM_FLT];
            }
        }

        /// <summary>
        /// Function ボタンのコントロールイベント実行後のキー解除イベント
        /// </summary>
        /// <param name="FKey">Functionキーの番号</param>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // Only F1 and F2 carry modes. For example, F2 gives m_SetVal 1, which is
            // Table.
            if (FKey >= MENUKEYINFO.Functionkey1 && FKey <= MENUKEYINFO.Functionkey2)
            {
                m_SetVal = FKey - 1;
                SaPlatform.LoadMenu(BackMenu);
            }
            else if (FKey == MENUKEYINFO.Functionkey8)
            {
                // Back resyncs with the stored mode and redraws the WDM Filter menu in place.
                m_SetVal = ViewParamLib.GetInstance().GetParamValue((long)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE);
                BackMenu.BeforeLoadMenu();
            }
        }

    }

}
