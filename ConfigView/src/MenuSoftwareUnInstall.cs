/*
 * Menu shown with the uninstall dialog. MenuSelectUnInstallType sets Mode to a
 * ConfigUnInstallation.DialogMode value before building that dialog with this menu. Only Uninstall
 * and Close buttons are set here.
 */
using AppMainPlatform;

namespace ConfigView
{
    public class MenuSoftwareUnInstall : MenuInfo
    {
        // モード
        private int modeCode = (int)ConfigInstallation.SoftMode.Software_Install;
        private MenuInfo[] m_MenuArray;

        /// <summary>
        /// Holds a ConfigInstallation.SoftMode value until a caller assigns an uninstall
        /// DialogMode.
        /// </summary>
        public int Mode
        {
            get { return modeCode; }
            set { modeCode = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォームクラス</param>
        /// <param name="paramArray">パラメータクラスの配列</param>
        public MenuSoftwareUnInstall(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
        }

        /// <summary>
        /// メニューの初期化を行う
        /// </summary>
        /// <param name="menuArray">メニュー情報配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            m_MenuArray = menuArray;

            //メニュータイトル
            this.menuTitle = "Software Install";

            // ダイアログの画面消去を抑止する
            this.EraseDialog = false;

            //メニュー表示ボタンの設定
            this.Button3 = new ButtonInfo("Uninstall", ButtonType.BUTTON_TYPE_NON);
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// メニューボタン8が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton8()
        {
            // Close only closes the current dialog.
            SaPlatform.CloseDialog();
        }
    }
}
