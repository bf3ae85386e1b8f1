/*
 * Holds application-wide limits, file name parts, folder fragments and measurement defaults as
 * public static fields on two sealed classes. Their private constructors stop instantiation, so
 * every member is reached through the class name.
 */
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;

namespace AppLibBase
{
    /// <summary>
    /// None of these fields is readonly or const, so any code in the program can reassign them at
    /// run time, and every later reader sees the new value.
    /// </summary>
    public sealed class BaseAppDefine
    {
        /// <summary>
        /// Private so no instance can be created; the class only groups static members.
        /// </summary>
        private BaseAppDefine()
        {
        }

        public static int LOOP_MAX = 10;                        // A/D前置処理段階数
        public static int PARAM_MAX = 200;                      // A/D前置処理パラメータ数
        public static int REMOTE_MAX = 1250;                    // データダンプ用最大数
        public static int COMMAND_MAX = 150;                    // 測定パラメータ数
        public static int MESSAGE_MAX = 84;                     // メッセージ最大数

        public static string FILE_RESULTALL_HEADER = "APP";                                             // 結果出力時のファイルの先頭文字列
        /// <summary>
        /// This and FILE_DIGITIZE_PATH are verbatim strings, so each backslash is literal; each
        /// fragment begins and ends with a separator.
        /// </summary>
        public static string FILE_RESULTALL_PATH = @"\Anritsu Corporation\Signal Analyzer\User Data\Result Data\Application\";
        public static string FILE_DIGITIZE_VERSION = "1.3.0.0";
        public static string FILE_DIGITIZE_APPNAME = "SignalAnalyzerProject";
        public static string FILE_DIGITIZE_HEADER = "Digitize";                                         // 記録時のファイルの先頭文字列
        public static string FILE_DIGITIZE_PATH = @"\Anritsu Corporation\Signal Analyzer\User Data\Digitized Data\Application\";
    
        public static string REPLAY_PRE_STD_PARAM_FILE = "Application.xml";
        /// <summary>
        /// A regular string literal, so the doubled backslash yields a single separator between
        /// folder names.
        /// </summary>
        public static string REPLAY_POST_STD_PARAM_FILE = "Application Common\\Template\\ApplicationReplay.xml"; 
     
        public static int FILENAME_LENGTH = 32;                                     // 出力時のファイル長
        public static long SETTING_TRIGGER_SOURCE = 3;
        // Storage count range and video trigger level maximum of AppBaseParamMgr's parameters.
        public static int STORAGE_MIN = 2, STORAGE_MAX = 9999, VIDEO_TRIGGER_LEVEL_MAX = 50;
        /// <summary>View parameter holding the digitize (capture) state.</summary>
        public enum ParamId : long { PARAMETER_EXEC_DIGITIZE = BaseParamID.PARAM_REPLAY_STATUS }
    }

    /// <summary>
    /// Sealed with a private constructor like BaseAppDefine; its integers state no unit in the
    /// code. The attenuator bounds and step give (6000 - 400) / 200 = 28 steps between minimum and
    /// maximum.
    /// </summary>
    public sealed class BaseMeasDefine
    {
        private BaseMeasDefine()
        {
        }

        public static int APP_PEAK_FACTOR = 1700;
        public static int APP_DEFAULT_MIXER_INPUT_LEVEL = -1000;
        public static int APP_PREAMP_GAIN = 2000;
        public static int APP_ATTENUATOR_MIN = 400;
        public static int APP_ATTENUATOR_MAX = 6000;
        public static int APP_ATTENUATOR_STEP = 200;

    }        
}
