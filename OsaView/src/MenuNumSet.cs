/*
 * Base menu for numeric entry. Keys 6, 7 and 8 are Clear, Set and Cancel, and EraseDialog is
 * false, so the dialog is not erased. The unit menus in this set derive from it: they fill keys 1
 * to 3 with unit labels and override key-down handlers to set UnitInput, the multiplier for the
 * typed number.
 */
using OsaClassLibrary;
using OSAParam;

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    public class MenuNumSet : MenuUnitBase
    {

        // コンストラクタ
        public MenuNumSet(Platform platform, ParamBaseView[] paramArray)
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

			// ダイアログは消さない
			EraseDialog = false;
        }

        #region 初期化
        // 初期化
        // メニューが作られた時に呼ばれる
        public override void Initialize(MenuInfo[] menuArray)
        {
            // Runs before the key assignments, so Clear, Set and Cancel replace anything the base
            // put on keys 6 to 8; the unit subclasses then add keys 1 to 3 after this returns.
            base.Initialize(menuArray);

            // メニューFNCでのメニュー生成の時は、引数のコマンドは
            // nullが来るので、0のparamIDにコマンドを格納して渡します。
            ParamBaseView[] paramArray = GetParamArray();
            // Both arrays must be non-null; otherwise keys 6 to 8 keep whatever MenuUnitBase left.
            if (menuArray != null && paramArray != null)
            {
                // ClearCharボタン
                Button6 = new ButtonInfo("Clear", ButtonType.BUTTON_TYPE_NON);

                // Setボタン
                Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);

                // Cancelボタン
                Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
            }
        }
        #endregion 初期化
    }
}
