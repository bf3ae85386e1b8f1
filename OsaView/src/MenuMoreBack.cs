/*
 * Extends the Back menu with a More key on key 7 that loads NextMenu, the other page of the same
 * menu group. The entry parameter active before the page change is set again after LoadMenu, so
 * paging keeps the current entry. Subclasses set NextMenu and may relabel key 7.
 */
using OsaClassLibrary;

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    /// <summary>
    /// 「Back」→「More」カテゴリメニュー（More）処理クラス
    ///	created : 2007/05/21
    /// </summary>
    public class MenuMoreBack : MenuMenuBack
    {
        public MenuMoreBack(Platform platform, ParamBaseView[] paramArray)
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
                // Key 7 is created here, so subclasses can relabel it through ButtonText only
                // after calling base.Initialize.
                Button7 = new ButtonInfo("more", ButtonType.BUTTON_TYPE_NON);
            }
        }
        #endregion 初期化

        #region ファンクションキー関連処理

        // ファンクションキーイベント処理
        public override void OnFunctionButton7_Down()
        {
            // Captured before LoadMenu; if it is null, null is set again afterwards.
            ViewParamEntry entryParam = SaPlatform.SaEntryInfo.entryParam;
            // 次のメニュー表示
            SaPlatform.LoadMenu(NextMenu);
            // Reapplied after the new page is loaded, so the same parameter stays in entry
            // whatever LoadMenu did to it.
            SaPlatform.SaEntryInfo.SetCurrentParameter(entryParam);
        }
        #endregion ファンクションキー関連処理
    }
}
