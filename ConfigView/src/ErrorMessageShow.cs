/*
 * Shows configuration errors and warnings as centred message dialogs, logging each one first, and
 * forwards error messages to the view layer. A single shared instance is used. SetInit must give
 * it the platform and event collection before any show or send method is called, because each of
 * them passes m_Platform on. The code-based overloads look their text up in ErrorControlConfig and
 * then call the string overloads.
 */
using System.Windows.Forms;
using AppMainPlatform;

namespace ConfigView
{
    public class ErrorMessageShow
    {
        private Platform m_Platform;
        private EventCollection m_Events;
        #region メッセージ表示のタイトル
        /// <summary>
        /// エラーダイアログタイトル
        /// </summary>
        private const string ErrorDialogTitle = "Configuration";
        /// <summary>
        /// Error系以外の警告ダイアログタイトル
        /// </summary>
        private const string WarningDialogTitle = "Configuration";
        #endregion
        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static ErrorMessageShow m_singleton = null;
        /// <summary>
        /// シングルトンパターン インスタンス取得
        /// <returns>インスタンス</returns>
        /// </summary>
        public static ErrorMessageShow Instance()
        {
            // The first call creates the instance and every later call returns that same one; the
            // private constructor keeps other code from making another.
            if (m_singleton == null)
            {
                m_singleton = new ErrorMessageShow();
            }
            return m_singleton;
        }
        /// <summary>
        /// シングルトンパターン コンストラクタ
        /// <returns>なし</returns>
        /// </summary>
        private ErrorMessageShow()
        {
        }
        /// <summary>
        /// 初期設定
        /// <param name="platform">Platformクラス</param>
        /// <param name="events">EventCollectionクラス</param>
        /// </summary>
        public void SetInit(Platform platform, EventCollection events)
        {
            // Calling this again replaces the stored platform and events for all later calls on
            // the shared instance.
            m_Platform = platform;
            m_Events = events;
        }
        /// <summary>
        /// エラー表示（メッセージ指定）
        /// <param name="msgErr">エラーメッセージ</param>
        /// </summary>
        public void ErrorShow(string msgErr)
        {
            // The text is written to the error log before the dialog is created and handed to the
            // platform for display.
            LogConfig.GetInstance().LogError("ConfigView", 0, msgErr);
            MessageInfo msgInfo = new MessageInfo(msgErr);
            MsgError msgError = new MsgError(m_Platform, m_Events, msgInfo);
            msgError.TitleString = ErrorDialogTitle;
            msgError.StartPosition = FormStartPosition.CenterScreen;
            m_Platform.DisplayMessage(msgError);
        }
        /// <summary>
        /// エラー表示（エラーコード指定）
        /// <param name="errCode">エラーコード</param>
        /// </summary>
        public void ErrorShow(ConfigLib.ErrorCodeId_Config errCode)
        {
            // Fatal codes go straight to SendFatalError with no dialog and no log entry here. Only
            // non-fatal codes are turned into text and shown through the string overload.
            bool isFatalError = ConfigLib.ErrorControlConfig.IsFatalError(errCode);
            //fatalかどうか
            if (isFatalError)
            {
                ConfigLib.ErrorControlConfig.SendFatalError();
            }
            else
            {
                //エラーメッセージ取得
                string msgErr = ConfigLib.ErrorControlConfig.GetErrorMessage(errCode);
                //エラー表示
                ErrorShow(msgErr);
            }            
        }
        /// <summary>
        /// 警告表示
        /// <param name="msgInfo">警告メッセージ</param>
        /// <returns>なし</returns>
        /// </summary>
        public void WarningShow(string msgInfo)
        {
            // Warnings are logged at trace level with a "[Warning]" prefix rather than as errors.
            LogConfig.GetInstance().LogTrace("ConfigView", 0, "[Warning]" + msgInfo);

            MessageInfo msg = new MessageInfo(msgInfo);
            MsgInformation msgDlg = new MsgInformation(m_Platform, m_Events, msg);
            msgDlg.TitleString = WarningDialogTitle;
            msgDlg.StartPosition = FormStartPosition.CenterScreen;
            m_Platform.DisplayMessage(msgDlg);
        }
        /// <summary>
        /// 警告表示
        /// <param name="wrnCode">エラーコード</param>
        /// <returns>なし</returns>
        /// </summary>
        public void WarningShow(ConfigLib.ErrorCodeId_Config wrnCode)
        {
            //エラーメッセージ取得
            string msgWrn = ConfigLib.ErrorControlConfig.GetErrorMessage(wrnCode);
            //警告表示
            WarningShow(msgWrn);
        }
        /// <summary>
        /// ViewTopへエラーメッセージ送信
        /// <param name="mes">エラー内容</param>
        /// <param name="add">原因</param>
        /// </summary>
        public void SendToViewErrorMsg(string mes, string add)
        {
            // Unlike ErrorShow, this neither logs nor opens a dialog. It wraps the text and its
            // cause in an ERROR-type view message and sends that through the platform.
            MessageInfo msgInfo = new MessageInfo(mes, add);
            ViewMsg viewMsg = new ViewMsg();
            viewMsg.SaViewMsgType = ViewMsgType.ERROR;
            viewMsg.Obj = msgInfo;
            m_Platform.SendToView(viewMsg);
        }
    }
}
