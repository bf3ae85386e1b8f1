/*
 * Builds a single-page menu with Set on key 7 and Cancel on key 8, like MenuListSet. EraseDialog
 * is set to false, so the open dialog is not erased when this menu loads.
 */
using OSAParam;				// スパアナのパラメータ

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    public class MenuParamSet : OSAMenuBase
    {
        public MenuParamSet(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            // メニューの名称
            menuTitle = "";
            // このメニューのページ数
            // 大カテゴリ→小カテゴリ→小カテゴリ.....→小カテゴリ
            //     →小カテゴリ→大カテゴリ という順番で
            // ページ数を振ります。
            // 例えば、「大カテゴリ」→「小カテゴリ」→「More」→「小カテゴリ」
            //           →「小カテゴリ」→「Return」 という流れのメニューであれば
            //   大カテゴリはPageNo＝１,
            //   小カテゴリはPageNo＝２、４、５。
            PageNo = 1;
            // メニューの総ページ数
            // 今、実際に表示しているページ数ではなく、
            // このメニューを含めたそのメインキーが表示するメニューのページ数です。
            // 上の説明で言ったら、１から５なので
            //   PageMax＝５です。
            PageMax = 1;

			// ダイアログを消さない
			EraseDialog = false;
        }

        #region 初期化
        // 初期化
        // メニューが作られた時に呼ばれる
        public override void Initialize(MenuInfo[] menuArray)
        {
            // Base initialization runs first. Both arrays must be non-null for the Set and Cancel
            // keys to be created; otherwise keys 7 and 8 keep what the base left.
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Setボタン
                Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);

                // Cancelボタン
                Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
            }
        }

        #endregion 初期化

    }
}
