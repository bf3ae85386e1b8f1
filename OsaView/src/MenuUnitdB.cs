/*
 * Unit menu with a single dB key on key 1 above MenuNumSet's Clear, Set and Cancel. No handler is
 * overridden, so pressing dB uses the inherited handling.
 */
using OSAParam;				// スパアナのパラメータ

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    public class MenuUnitdB : MenuNumSet
    {
        // コンストラクタ
        public MenuUnitdB(Platform platform, ParamBaseView[] paramArray)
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
        }

        #region 初期化
        // 初期化
        // メニューが作られた時に呼ばれる
        public override void Initialize(MenuInfo[] menuArray)
        {
            // Must run first, so keys 6 to 8 exist before key 1 is added.
            base.Initialize(menuArray);

            // メニューFNCでのメニュー生成の時は、引数のコマンドは
            // nullが来るので、0のparamIDにコマンドを格納して渡します。
            ParamBaseView[] paramArray = GetParamArray();
            // Null arrays leave key 1 unset.
            if (menuArray != null && paramArray != null)
            {
                // dBボタン
                Button1 = new ButtonInfo("dB", ButtonType.BUTTON_TYPE_NON);
            }
        }

        #endregion 初期化

    }
}
