/*
 * Radio menu for IDP_LIST_COND_RESOLUTION, with each key bound to one ResList value. Pressing any
 * of keys 1 to 7 returns to the MENU_RESVBWAVG menu after the base key-down handling has run. Keys
 * 6 and 7 get values only when the MModeFiberInterface option status is false; otherwise five
 * values are offered. Key 8 is the inherited Back key.
 */
using System;
using AppMainPlatform;		// アプリ全体の管理
using OSAParam;				// スパアナのパラメータ
using OsaClassLibrary;

namespace OsaView
{

    /// <summary>
    /// 「RES」メニュー処理クラス.
    ///	created : 2008/3/26
    /// </summary>
    public class MenuRes : MenuMenuBack
    {

        // コンストラクタ
        public MenuRes(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            // メニューの名称
            menuTitle = "Res";
            // このメニューのページ数
            PageNo = 1;
            // メニューの総ページ数をセット
            PageMax = 1;
        }

        //--------------------------------------------------------
        // ファンクション
        //--------------------------------------------------------
        // 初期化
        // メニューが作られた時に呼ばれる
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // All keys share the same parameter and differ only in the ResList value passed as
                // the third argument.
                Button1 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._1_0nm);
                Button2 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_5nm);
                Button3 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_2nm);
                Button4 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_1nm);
                Button5 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_07nm);
                // Only when GetOptionStatus reports false are keys 6 and 7 given the two further
                // resolution values.
                if( OSACommonDef.GetOptionStatus(SaPlatform, OSAOption.MModeFiberInterface) == false )
                {
                    Button6 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_05nm);
                    Button7 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_RADIO, (Int64)ResList._0_03nm);
                }
                // Set here rather than in the constructor, because the menu array is only passed
                // to Initialize; both key presses and Back return to this menu.
                BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];
            }
        }

        // ファンクションキーイベント処理
        public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, int FKey)
        {
            // The base handler runs first, so the pressed key is handled before the menu switches
            // back.
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            switch (FKey)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    // このメニューは抜けるので、前のメニューを表示
                    SaPlatform.LoadMenu(BackMenu);
                    break;
                default:
                    break;
            }
        }

    }
}
