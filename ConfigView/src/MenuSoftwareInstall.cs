/*
 * Menu shown with the installation dialog. MenuSelectInstallType writes Mode before building
 * ConfigInstallation with this menu, and BeforeLoadMenu reads Mode to decide whether a Select All
 * button appears. Close only closes the current dialog.
 */
using AppMainPlatform;

namespace ConfigView
{
    public class MenuSoftwareInstall : MenuConfigBase
    {
        // モード
        private int modeCode = (int)ConfigInstallation.SoftMode.Software_Install;
        //メニューリストクラス
        private MenuInfo[] m_MenuArray;

        /// <summary>
        /// MenuSelectInstallType assigns 0 or a ConfigInstallation.SoftMode value here before
        /// building the installation dialog.
        /// </summary>
        public int Mode
        {
            get { return this.modeCode; }
            set { this.modeCode = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォームクラス</param>
        /// <param name="paramArray">パラメータクラスの配列</param>
        public MenuSoftwareInstall(Platform platform, ParamBaseView[] paramArray, EventCollection events)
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
            this.Button1 = new ButtonInfo("Install", ButtonType.BUTTON_TYPE_NON);
            this.Button3 = new ButtonInfo("Focus Change", ButtonType.BUTTON_TYPE_NON);
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// メニューロード前の処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // ドライブ指定の場合
            if ((modeCode % 10) != (int)ConfigInstallation.DialogMode.None)
            {
                // Select All appears when the last decimal digit of modeCode differs from
                // DialogMode.None. For example, a Mode of 23 compares 3.
                this.Button2 = new ButtonInfo("Select All", ButtonType.BUTTON_TYPE_NON);
            }
            else
            {
                // Otherwise the button is removed.
                this.Button2 = null;
            }
        }

        /// <summary>
        /// メニューボタン8が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton8()
        {
            // Closing the dialog is the only action; the menu stays loaded.
            SaPlatform.CloseDialog();
        }
    }
}
