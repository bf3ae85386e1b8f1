/*
 * Holds the descriptive data of one application: model and display names, version, last parameter
 * file name, a configuration file path, two icons and a colour. The constructor fills only the
 * strings, and the icons, configuration path and colour are set later through properties. The
 * colour setter remembers the first value ever assigned as the startup colour and notifies
 * AppColorChanged subscribers on each assignment.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;


namespace AppMainPlatform
{
    /// <summary>
    /// アプリケーション情報クラス
    /// </summary>
    public class BaseAppInfo
    {
        /// <summary>
        /// モデル名称
        /// </summary>
        private string m_ModelName;

        /// <summary>
        /// アプリケーション名称(フル)
        /// </summary>
        private string m_FullName;

        /// <summary>
        /// アプリケーション名称(省略)←メインフォームなどの限られた場所に表示するために小文字)
        /// </summary>
        private string m_ShortName;

        /// <summary>
        /// アプリケーション バージョン
        /// </summary>
        private string m_Version;

        /// <summary>
        /// アプリケーション用アイコン
        /// </summary>
        private Icon m_AppIcon;

        /// <summary>
        /// アプリケーションダイアログ用アイコン
        /// </summary>
        private Icon m_AppDialogIcon;

        /// <summary>
        /// アプリケーション用設定ファイルパス
        /// </summary>
        private string m_AppConfig;

        /// <summary>
        /// 最終設定XMLファイル名
        /// </summary>
        private string m_LastParamFileName;
        
        /// <summary>
        /// アプリケーション カラー
        /// </summary>
        private Color m_Color = Color.DarkGreen;
        
        /// <summary>
        /// アプリケーション起動時のアプリケーション カラー
        /// </summary>
        private Color m_StartupColor = Color.DarkGreen;

        /// <summary>
        /// アプリケーション カラー初期化判定用フラグ
        /// </summary>
        private bool m_bStartup = true;

        /// <summary>
        /// アプリケーション カラー変更
        /// </summary>
        public EventHandler AppColorChanged;

        /// <summary>
        /// Stores the names, version and last parameter file name as given. AppConfig is not
        /// assigned here, and the colour stays DarkGreen until AppColor is first written.
        /// </summary>
        public BaseAppInfo(string ModelName, string FullName, string ShortName, string Version,string LastParamFileName)
        {
            m_ModelName = ModelName;
            m_FullName = FullName;
            m_ShortName = ShortName;
            m_Version = Version;
            m_LastParamFileName = LastParamFileName;

            // Both icons start as null and remain so until their properties are assigned.
            m_AppIcon = null;
            m_AppDialogIcon = null;
        }

        /// <summary>
        /// モデル名称
        /// </summary>
        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        /// <summary>
        /// アプリケーション名称(フル)
        /// </summary>
        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }

        /// <summary>
        /// アプリケーション名称(省略)←メインフォームなどの限られた場所に表示するために小文字
        /// </summary>
        public string ShortName
        {
            get { return m_ShortName; }
            set { m_ShortName = value; }
        }

        /// <summary>
        /// アプリケーション バージョン
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// 最終設定XMLファイル名
        /// </summary>
        public string LastParamFileName
        {
            get { return m_LastParamFileName; }
            set { m_LastParamFileName = value; }
        }

        /// <summary>
        /// アプリケーション カラー
        /// </summary>
        public Color AppColor
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                // Only the first assignment after construction is copied to the startup colour,
                // and then the flag is cleared. Example: setting Red and then Blue leaves
                // StartupColor Red and AppColor Blue. If AppColor is never set, both stay
                // DarkGreen.
                if (m_bStartup)
                {
                    m_StartupColor = value;
                    m_bStartup = false;
                }
                // The notification fires on every assignment, including the first one and one that
                // repeats the current colour. The null check skips the call when nothing has
                // subscribed, and subscribers receive this object as sender with an empty
                // EventArgs.
                if(AppColorChanged != null)
                {
                    AppColorChanged(this,new EventArgs());    
                }
            }
        }

        /// <summary>
        /// アプリケーション起動時のアプリケーション カラー
        /// </summary>
        public Color StartupColor
        {
            // Read-only, and changed only by the first AppColor assignment.
            get { return m_StartupColor; }
        }

        /// <summary>
        /// アプリケーション用アイコン
        /// </summary>
        public Icon AppIcon
        {
            get { return m_AppIcon; }
            set { m_AppIcon = value; }
        }

        /// <summary>
        /// アプリケーションダイアログ用アイコン
        /// </summary>
        public Icon AppDialogIcon
        {
            get { return m_AppDialogIcon; }
            set { m_AppDialogIcon = value; }
        }

        /// <summary>
        /// アプリケーション用設定ファイルパス
        /// </summary>
        public string AppConfig
        {
            // The constructor does not set this path, so it stays null until a caller assigns one.
            get { return m_AppConfig; }
            set { m_AppConfig = value; }
        }
    }
}
