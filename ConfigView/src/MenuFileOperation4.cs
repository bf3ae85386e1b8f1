/*
 * File-operation menu page built on MenuConfigFileList that adds a "File Protect" button and a
 * fifth button whose label is chosen each time before the menu loads, from the drive in the
 * parameter at ParamID.ID_FUN2_FO_DL.
 */
using AppMainPlatform;

namespace ConfigView
{
    /// <summary>
    /// ファイル操作メニュークラス
    /// </summary>
    public class MenuFileOperation4 : MenuConfigFileList
    {
        /* 共通管理パラメータリストへのアクセス */
        private ParamBaseView[] m_ParamArray = null;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuFileOperation4(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // Kept so that BeforeLoadMenu can read the drive setting.
            m_ParamArray = paramArray;
        }

        /// <summary>
        /// 設定処理する
        /// </summary>
        /// <param name="menuArray"></param>
        /// <remarks>
        /// Platformクラスから呼び出される
        /// １つのメニュークラスに対して１回だけ呼び出される
        /// </remarks>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            menuTitle = "File Operation";

            Button4 = new ButtonInfo("File Protect", ButtonType.NORMAL);
            Button5 = new ButtonInfo("", ButtonType.NORMAL);
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            FoParamControl paramControl = new FoParamControl();
            // When the configured drive equals FoConf.defaultDevice the button reads "Move to
            // USB", otherwise "Copy to HDD"; Button5 is created empty in Initialize, which must
            // run first.
            if (paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) == FoConf.defaultDevice)
            {
                Button5.ButtonText = "Move to USB";
            }
            else
            {
                Button5.ButtonText = "Copy to HDD";
            }
        }
    }
}
