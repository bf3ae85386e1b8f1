/*
 * Pairs a MsgException, built from the given events and optionally a Platform, with exception
 * handling. ErrorSet first logs the exception through LogWrapperPlatform as an ErrorException
 * entry, then asks the MsgException to display its message. The exception object itself goes only
 * to the log.
 */
using System;

namespace AppMainPlatform
{
    public class ErrException
    {
        private MsgException m_Msg;

        /// <summary>MsgException オブジェクト</summary>
        public MsgException MsgDlg
        {
            get { return m_Msg; }
            set { m_Msg = value; }
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="events">MsgExceptionに渡すイベント</param>
        public ErrException(EventCollection events)
        {
            m_Msg = new MsgException(events);
        }

        public ErrException(Platform platform, EventCollection events)
        {
            m_Msg = new MsgException(platform, events);
        }

        //画面にExceptionを表示する
        public void ErrorSet(System.Exception err)
        {
            LogWrapperPlatform.Instance().ErrorLogPlatform(LogWrapperPlatform.ErrorType.ErrorException, null, err);
                            
            m_Msg.DisplayMessage();

            return;
        }
    }
}
