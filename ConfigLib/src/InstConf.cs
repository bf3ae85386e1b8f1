/*
 * Holds fixed paths and hands them out through static read-only properties: the install setup XML,
 * the setup executable, their temporary copies, the license folder, the install history folder,
 * and the uninstall and configuration folders. The private constructor keeps the class from being
 * instantiated.
 */
using System;

namespace ConfigLib
{
	/// <summary>
    /// SaSetup.xmlファイルパス管理
	/// </summary>
	public sealed class InstConf
	{
		/// <summary>
		/// This path, the setup executable path and the license path start with a backslash and
		/// have no drive letter, so a caller has to put a root in front of them; the other paths
		/// are absolute under C:\Program Files.
		/// </summary>
		private static string filePath_Install = "\\Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\SaSetup.xml";
        private static string filePath_InstallExe = "\\Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\Setup.exe";
        private static string filePath_InstallTmp = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\temp\\SaSetup.xml";
        /// <summary>
        /// The temporary folder holds two variants: the plain names, and the ones with an extra
        /// leading "s", which the property summaries tie to the single install.
        /// </summary>
        private static string filePath_InstallSingleTmp = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\temp\\sSaSetup.xml";
        private static string filePath_InstallExeTmp = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\temp\\Setup.exe";
        private static string filePath_InstallSingleExeTmp = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\temp\\sSetup.exe";
        private static string dirPath_License = "\\Rendalor Corporation\\Optical Spectrum Analyzer\\Install";
		private static string dirPath_InstallRvo = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\History";
		/// <summary>
		/// Despite the property name, this value and the next are folder paths with no file name
		/// and no trailing separator.
		/// </summary>
		private static string filePath_Uninstall = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Uninstall";
		private static string filePath_ConfigSasetup = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install";
        
		/// <summary>
		/// SaSetup.xmlファイルパス取得(アプリケーションインストールガイド)
		/// </summary>
		public static string FilePath_Install
		{
			// No code in this class assigns the fields, so every getter returns the value set when
			// the type is initialized.
			get { return filePath_Install; }
		}
		
		/// <summary>
		/// SaSetup.xmlバックアップファイルパス取得(アンインストール)
		/// </summary>
		public static string FilePath_Uninstall
		{
			get { return filePath_Uninstall; }
		}

		/// <summary>
		/// SaSetup.xmlファイルパス取得(アプリケーションコンフィグレーション)
		/// </summary>
		public static string FilePath_ConfigSasetup
		{
			get { return filePath_ConfigSasetup; }
		}
		
		/// <summary>
		/// Setup.exeファイルパス取得(インストール用起動ファイル)
		/// </summary>
		public static string FilePath_InstallExe
		{
			get { return filePath_InstallExe; }
		}

        /// <summary>
        /// SaSetup.xml一時ファイルパス取得(アプリケーションインストール)
        /// </summary>
        public static string FilePath_InstallTmp
        {
            get { return filePath_InstallTmp; }
        }

        /// <summary>
        /// SaSetup.xml一時ファイルパス取得(アプリケーションインストール(Single))
        /// </summary>
        public static string FilePath_InstallSingleTmp
        {
            get { return filePath_InstallSingleTmp; }
        }

        /// <summary>
        /// Setup.exe一時ファイルパス取得(インストール用起動ファイル)
        /// </summary>
        public static string FilePath_InstallExeTmp
        {
            get { return filePath_InstallExeTmp; }
        }

        /// <summary>
        /// Setup.exe一時ファイルパス取得(インストール用起動ファイル(Single))
        /// </summary>
        public static string FilePath_InstallSingleExeTmp
        {
            get { return filePath_InstallSingleExeTmp; }
        }

        /// <summary>
        /// Licenseディレクトリパス取得
        /// </summary>
        public static string DirPath_License
        {
            get { return dirPath_License; }
        }

		/// <summary>
		/// インストール修正情報ディレクトリパス取得
		/// </summary>
		public static string DirPath_InstallRvo
		{
			get { return dirPath_InstallRvo; }
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private InstConf() 
		{
		}
	}
}
