/*
 * Provides a single-page menu whose key 8 is a Back key that loads BackMenu. Before the menu
 * opens, the PwrMonAutoMeasCal check runs through SetAllButtonEnabled. When that check returns
 * true, the menu presses Back itself and skips the normal opening step, so the parent menu is
 * shown instead. Subclasses in this set fill the other keys and set BackMenu in their Initialize.
 */
using OsaClassLibrary;
using OSAParam;

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    /// <summary>
    /// 「BACK」付きメニュー（MENU）処理クラス.
    ///	created : 2007/05/21
    /// </summary>
    public class MenuMenuBack : OSAMenuBase
    {

        // コンストラクタ
        public MenuMenuBack(Platform platform, ParamBaseView[] paramArray)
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
            base.Initialize(menuArray);

            // メニューFNCでのメニュー生成の時は、引数のコマンドは
            // nullが来るので、0のparamIDにコマンドを格納して渡します。
            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Key 8 is only turned into Back when both arrays are non-null; otherwise it keeps
                // what base.Initialize left.
                Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
            }
        }

        #endregion 初期化

        // メニューに入るときの処理
        public override void BeforeLoadMenu()
        {
			// A true result means this menu must not open. Back is simulated and the method
			// returns before base.BeforeLoadMenu, so none of this menu's opening work runs.
			if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
			{
				// Function8キーを押したことにしてBackさせる
				OnFunctionButton8_Down();

				// メニューオープン規制条件を満たしていたら処理を抜ける
				// 親に戻ってから外行くので、こっちでは戻らない
				return;
			}

	        // メニューオープン前の処理
			base.BeforeLoadMenu();
        }

        #region ファンクションキー関連処理
        // ファンクションキーイベント処理
        public override void OnFunctionButton8_Down()
        {
            // このメニューは抜けるので、前のメニューを表示
            base.OnFunctionButton8_Down();
            // The base handler runs before the switch. BackMenu must already be set, which the
            // subclasses here do in Initialize; the menu it names becomes the one shown.
            SaPlatform.LoadMenu(BackMenu);
        }
        #endregion
    }
}
