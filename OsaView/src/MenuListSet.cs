/*
 * Builds a single-page menu whose only keys of its own are Set on key 7 and Cancel on key 8. Both
 * are plain buttons with no parameter bound, and everything else comes from OSAMenuBase.
 */
using OsaClassLibrary;
using AnalyzerCommonDef;
using OSAParam;				// スパアナのパラメータ

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
    public class MenuListSet : OSAMenuBase
    {
        // コンストラクタ
        public MenuListSet(Platform platform, ParamBaseView[] paramArray)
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
            // The base call runs first, so the Set and Cancel buttons assigned below replace
            // anything it put on keys 7 and 8.
            base.Initialize(menuArray);

            // メニューFNCでのメニュー生成の時は、引数のコマンドは
            // nullが来るので、0のparamIDにコマンドを格納して渡します。
            ParamBaseView[] paramArray = GetParamArray();
            // If either array is null, no Set or Cancel key is created here, and keys 7 and 8 keep
            // whatever the base call left.
            if (menuArray != null && paramArray != null)
            {
                Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
                Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
            }
        }

        #endregion 初期化
    }
}
