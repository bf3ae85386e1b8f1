/*
 * Writes platform event and error records through the base LogWrapperCS, using one shared instance
 * named "SystemLog". EventLogPlatform maps each event to a finer local kind, and consecutive
 * repeats of an arrow key or wheel direction are only counted; the count is written when a
 * different event arrives, and that new event is then written once. Each record is built into the
 * shared fields m_Key, m_source, m_lineno and m_msg before the base call, so building and writing
 * must stay together. ErrorLogPlatform builds its record from a shown message or from an
 * exception.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace AppMainPlatform
{
	/// <summary>
	/// プラットフォーム用ログ出力
	/// </summary>
	public class LogWrapperPlatform : LogWrapper.LogWrapperCS
    {
        #region enum
		/// <summary>
        /// エラーが起きたタイプ
		/// </summary>
		public enum ErrorType
		{
			ErrorShow	= 0,//ユーザーにダイアログを表示して知らせている場合
			ErrorException,	//例外でエラーが発生したとき
			FATAL = ErrorShow,	// its callers (028 OsaErrException.ErrorSet) pass a MessageInfo
		}
        /// <summary>
        /// Public event kinds whose values 0 to 7 also index m_KeyString and m_SourceString; the
        /// aliases after Other share the values of Function and Other, so they are logged under
        /// those kinds.
        /// </summary>
        public enum EventType
        {
            Wheel = 0,
            Key,
            Remote,
            Function,
            HardKey,
            HardKeyAppMgr,
            Dialog,
            Other,
            // Names the callers use: key presses log as Function, errors as Other.
            ePUSH_BUTTON = Function, ErrorFunc = Function,
            Error = Other, ERROR = Other, EXCEPTION = Other, MethodException = Other,
        }
        /// <summary>
        /// Finer event kinds used to tell repeats apart: the wheel splits by direction and Key by
        /// arrow, so Up after Right counts as a new event.
        /// </summary>
        private enum EventTypeLocal
        {
            WheelDown = 0,
            WheelUp,
            KeyLeft,
            KeyRight,
            KeyUp,
            KeyDown,
            KeyOthers,
            Remote,
            Function,
            HardKey,
            HardKeyAppMgr,
            Dialog,
            Other,
        }
        #endregion

        #region クラス変数（Class variables）
        /// <summary>
        /// Limit passed with the source name to StringControl.GetByteStringFromStartContinue for
        /// exception records.
        /// </summary>
        private const int m_FileNameLenth = 31;
        /// <summary>
        /// Limit for the exception message text, 128*3-10 = 374.
        /// </summary>
        private const int m_MessageLength  = 128*3-10;
        private static LogWrapperPlatform m_singleton = null;
        /// <summary>
        /// Local kind of the last event written; it starts as Other, which is never continuable, so
        /// the first event is always written.
        /// </summary>
        private EventTypeLocal m_PreEventType = EventTypeLocal.Other;
        /// <summary>
        /// Local kind of the event being handled, set by CheckSameEventType and read by
        /// IsContinueLogKey and ChangeEventToLogMsg.
        /// </summary>
        private EventTypeLocal m_local = EventTypeLocal.Other;
        /// <summary>
        /// How many times the current event has arrived in a row, counting the written one; 1 means
        /// no repeats are pending.
        /// </summary>
        private long m_Count = 1;
        private const string m_FileName = "SystemLog";

        /// <summary>
        /// Guards the repeat counter and the shared record fields in EventLogPlatform.
        /// </summary>
        private object lockObj = new Object();

        #endregion

        #region インスタンス変数（Instance variables）

        /// <summary>
        /// Fields of the record being built: the key tag, the source name and the line number
        /// passed to the base log call.
        /// </summary>
        private String m_Key;
        private String m_source;
        private int m_lineno;
        /// <summary>
        /// The message is kept in two halves so that GetMessageString(long) can insert a repeat
        /// count between them.
        /// </summary>
        private String[] m_msg;
        /// <summary>
        /// Map an EventType value to its tag and source text; filled by Initial.
        /// </summary>
        private String[] m_KeyString;
        private String[] m_SourceString;


        #endregion

        #region コンストラクタ（Constructors）
        /// <summary>
        /// Creates the instance on the first call, which fills the tag tables through Initial, and
        /// returns that same instance afterwards.
        /// </summary>
        public static LogWrapperPlatform Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new LogWrapperPlatform(m_FileName);
            }
            return m_singleton;
        }
        private LogWrapperPlatform(String fileName):base(fileName)
        {
            Initial();
        }
        #endregion

        #region メソッド(Methods)
        /// <summary>
		/// ログ共通部分（変更点,障害原因をメッセージエリアに追加）
		/// </summary>
		/// <param name="eventChanged">変更点</param>
		/// <param name="obj">障害原因</param>
		/// <param name="errType">0:error or 1:Exception</param>
		public void ErrorLogPlatform(ErrorType errType,object eventChanged, Object obj)
        {
			// An errType outside both cases leaves the previous record's fields in place, so the
			// base call writes them again.
			switch (errType)
			{
				case ErrorType.ErrorShow:
					SetErrorShowMessage(eventChanged,obj);
					break;
				case ErrorType.ErrorException:
					SetErrorExceptionMessage(eventChanged,obj);
					break;
			}

			// Error records are written on every call, with no repeat counting, using the fields
			// the case above set.
			base.ErrorLogCS(m_Key,m_source,m_lineno,GetMessageString());
		}

        /// <summary>
		/// ログ共通部分（変更点,障害原因をメッセージエリアに追加）
		/// </summary>
		/// <param name="eventChanged">変更点</param>
		/// <param name="obj">障害原因</param>
		public void EventLogPlatform(EventType CurrentType, object eventChanged, Object obj)
        {
            // The lock keeps the comparison, the counter and the shared fields consistent when
            // several threads log at once.
            lock (this.lockObj)
            {

                // A repeat of a continuable event only raises m_Count inside CheckSameEventType
                // and writes nothing.
                if (!CheckSameEventType(CurrentType, eventChanged, obj))
                {
                    // Flush the pending repeats of the previous event first; m_msg still holds its
                    // message because ChangeEventToLogMsg has not run yet. Example: Right, Right,
                    // Right, Up writes "[Right:] ..." on the first Right, reaches m_Count 3, then
                    // at Up writes "[Right:2] ...", counting the repeats after the first, and then
                    // "[Up:] ...". Repeats stay pending until a different event arrives.
                    if (m_Count != 1)
                    {
                        base.EventLogCS(m_Key, m_source, m_lineno, GetMessageString(m_Count - 1));
                    }
                    // Reset so the new event starts its own run.
                    m_Count = 1;
                    ChangeEventToLogMsg(eventChanged, obj);
                    base.EventLogCS(m_Key, m_source, m_lineno, GetMessageString());
                    // Stored after writing so the next call compares against this event's local
                    // kind.
                    m_PreEventType = m_local;
                    return;
                }
            }
		}

        //ログ初期化
        private void Initial()
        {
            // Both tables have 8 slots, one per EventType value 0 to 7; HardKeyAppMgr gets no
            // entry because ChangeEventToLogMsg uses the HardKey slots for it.
            m_KeyString = new String[8];
            m_KeyString[((int)EventType.Function)]      = "[" + EventType.Function.ToString() + "]";
            m_KeyString[((int)EventType.Dialog)]        = "[" + EventType.Dialog.ToString() + "]";
            m_KeyString[((int)EventType.Key)]           = "[" + EventType.Key.ToString() + "]";
            m_KeyString[((int)EventType.Other)]         = "[" + EventType.Other.ToString() + "]";
            m_KeyString[((int)EventType.HardKey)]       = "[" + EventType.HardKey.ToString() + "]";
            m_KeyString[((int)EventType.Remote)]        = "[" + EventType.Remote.ToString() + "]"; 
            m_KeyString[((int)EventType.Wheel)]        = "[" + EventType.Wheel.ToString() + "]";

            m_SourceString = new String[8];
            String m_PlatformSourceString = "Platform";
            m_SourceString[((int)EventType.Function)]       = m_PlatformSourceString;
            m_SourceString[((int)EventType.Dialog)]         = m_PlatformSourceString;
            m_SourceString[((int)EventType.Key)]            = m_PlatformSourceString;
            m_SourceString[((int)EventType.Other)]          = m_PlatformSourceString;
            m_SourceString[((int)EventType.HardKey)]        = m_PlatformSourceString;
            // Remote events carry the source "AppMgr"; every other filled slot uses "Platform".
            m_SourceString[((int)EventType.Remote)]         = "AppMgr"; 

            m_SourceString[((int)EventType.Wheel)]         = m_PlatformSourceString; 
        }

        //----------------------------------------------------------
        //直前と同じ継続イベントか判定する
        //----------------------------------------------------------
        private bool CheckSameEventType(EventType CurrentType, object eventChanged,object obj)
        {
            // Sets m_local as a side effect; the run continues only when the local kind equals the
            // last written one and is an arrow key or wheel kind.
            bool ret = false;
            m_local = GetEventTypeLocal(CurrentType,eventChanged);
            if ((m_PreEventType == m_local) && IsContinueLogKey())
            {
                m_Count++;
                return true;
            }
            return ret;
        }

        private EventTypeLocal GetEventTypeLocal(EventType CurrentType, object eventChanged)
        {
            EventTypeLocal ret;
            switch (CurrentType)
            {
                case EventType.Wheel:
                    // eventChanged must be a boxed int wheel delta here: above zero counts as up,
                    // zero or below as down.
                    if ((int)eventChanged > 0)
                        ret = EventTypeLocal.WheelUp;
                    else
                        ret = EventTypeLocal.WheelDown;
                    break;
                case EventType.Key:
                    ret = GetKeyToLocalkey(eventChanged);
                    break;
                case EventType.HardKey:
                    ret = EventTypeLocal.HardKey;
                    break;
                case EventType.HardKeyAppMgr:
                    ret = EventTypeLocal.HardKeyAppMgr;
                    break;
                case EventType.Function:
                    ret = EventTypeLocal.Function;
                    break;
                case EventType.Dialog:
                    ret = EventTypeLocal.Dialog;
                    break;
                case EventType.Remote:
                    ret = EventTypeLocal.Remote;
                    break;
                default:
                    ret = EventTypeLocal.Other;
                    break;
            }
            return ret;
        }

        private EventTypeLocal GetKeyToLocalkey(object eventChanged)
        {
            // eventChanged must be a Keys value; only the four arrow keys get kinds of their own,
            // so other keys in a row never count as repeats.
            Keys Key = (Keys)eventChanged;
            EventTypeLocal Localy;
            switch (Key)
            {
                case Keys.Right:
                    Localy = EventTypeLocal.KeyRight;
                    break;
                case Keys.Left:
                    Localy = EventTypeLocal.KeyLeft;
                    break;
                case Keys.Up:
                    Localy = EventTypeLocal.KeyUp;
                    break;
                case Keys.Down:
                    Localy = EventTypeLocal.KeyDown;
                    break;
                default:
                    Localy = EventTypeLocal.KeyOthers;
                    break;

            }
            return Localy;
        }

        private void ChangeEventToLogMsg(object eventChanged, Object obj)
        {
            // Chooses by local kind but tags with the public kind: both wheel directions share the
            // Wheel tag and every key kind the Key tag.
            switch (m_local)
            {

                case EventTypeLocal.WheelDown:
                case EventTypeLocal.WheelUp:
                    {
                        m_Key = m_KeyString[((int)EventType.Wheel)];
                        m_source = m_SourceString[((int)EventType.Wheel)];
                        m_msg = GetMouseWheelMessage(obj);
                        break;
                    }
                case EventTypeLocal.KeyLeft:
                case EventTypeLocal.KeyRight:
                case EventTypeLocal.KeyUp:
                case EventTypeLocal.KeyDown:
                case EventTypeLocal.KeyOthers:
                    {
                        m_Key = m_KeyString[((int)EventType.Key)];
                        m_source = m_SourceString[((int)EventType.Key)];
                        m_msg = GetKeyPressMessage(eventChanged, obj);
                        break;
                    }
                case EventTypeLocal.HardKey:
                    {
                        m_Key = m_KeyString[((int)EventType.HardKey)];
                        m_source = m_SourceString[((int)EventType.HardKey)];
                        m_msg = GetHardKeyMessage(eventChanged, obj);
                        break;
                    }
                // Logged under the HardKey tag and source; eventChanged is a string here, not a
                // KeyType.
                case EventTypeLocal.HardKeyAppMgr:
                    {
                        m_Key = m_KeyString[((int)EventType.HardKey)];
                        m_source = m_SourceString[((int)EventType.HardKey)];
                        m_msg = GetHardKeyAppMgrMessage(eventChanged);
                        break;
                    }
                case EventTypeLocal.Function:
                    {

                        m_Key = m_KeyString[((int)EventType.Function)];
                        m_source = m_SourceString[((int)EventType.Function)];
                        m_msg = GetFunctionMessage(eventChanged, obj);
                        break;
                    }
                case EventTypeLocal.Dialog:
                    {

                        m_Key = m_KeyString[((int)EventType.Dialog)];
                        m_source = m_SourceString[((int)EventType.Dialog)];
                        m_msg = GetDialogMessage(eventChanged, obj);
                        break;
                    }
                case EventTypeLocal.Remote:
                    {
                        m_Key = m_KeyString[((int)EventType.Remote)];
                        m_source = m_SourceString[((int)EventType.Remote)];
                        // Remote and other events are written as "[eventChanged:] obj" using their
                        // ToString text.
                        m_msg = new string[] { "[" + eventChanged + ":", "] " + obj };
                        break;
                    }
                default:
                    {
                        m_Key = m_KeyString[((int)EventType.Other)];
                        m_source = m_SourceString[((int)EventType.Other)];
                        m_msg = new string[] { "[" + eventChanged + ":", "] " + obj };
                        break;
                    }
            }
        }

        private String[] GetMouseWheelMessage(object obj)
        {
            // obj must be a PlatformEntry; the message names the direction and, when the entry has
            // a parameter, its title, e.g. "[WheelUp:] " followed by the title.
            PlatformEntry entry = (PlatformEntry)obj;
            string[] ret = new string[2];
            ret[0] = "[" + this.m_local.ToString() + ":";
            if (entry.entryParam != null)
                ret[1] = "] " + entry.entryParam.strTitle;
            else
                ret[1] = "]";
            return ret;
        }

        private String[] GetKeyPressMessage(object eventChanged, Object obj)
        {

            Keys key = (Keys)eventChanged;
            PlatformEntry entry = (PlatformEntry)obj;
            string[] ret = new string[2];
            // Keys.ToString gives the key name, so Keys.Right yields "[Right:".
            ret[0] = "[" + key + ":";
            if (entry.entryParam != null)
                ret[1] = "] " + entry.entryParam.strTitle;
            else
                ret[1] = "]";

            return ret;
        }

        private String[] GetHardKeyMessage(object eventChanged, Object obj)
        {
            // Only the key name is logged, but obj must still be a PlatformEntry or null for the
            // cast to succeed.
            KeyType key = (KeyType)eventChanged;
            PlatformEntry entry = (PlatformEntry)obj;
            string[] ret = new string[2];
            ret[0] = "[" + key + ":";
            ret[1] = "]";
            return ret;
        }
        private String[] GetHardKeyAppMgrMessage(object eventChanged)
        {
            string key = (string)eventChanged;
            string[] ret = new string[2];
            ret[0] = "[" + key + ":";
            ret[1] = "]";
            return ret;
        }

        private String[] GetFunctionMessage(object eventChanged, Object obj)
        {
            string[] ret = new string[2];
            // eventChanged must be a boxed long zero-based button index shown from F1: 0 gives
            // "[F1:".
            ret[0] = "[F" + (((long)eventChanged) + 1) + ":";
            if (obj == null)
            {
                ret[1] = "]";
                return ret;
            }
            // The name comes from the button text, else from its parameter's title, else stays
            // empty; no space follows the bracket, so the result reads "[F1:]" plus the name.
            ButtonInfo info = (ButtonInfo)obj;
            string entryName = "";
            if (info.ButtonText != null)
            {
                entryName = info.ButtonText;
            }
            else if (info.ButtonParameter != null)
            {
                if (info.ButtonParameter.strTitle != null)
                    entryName = info.ButtonParameter.strTitle;
            }

            ret[1] = "]" + entryName;

            return ret;
        }

        private String[] GetDialogMessage(object eventChanged, Object obj)
        {
            string[] ret = new string[2];
            // Dialog messages get no count, so the halves are simply "[source]" and the text, each
            // empty when null.
            if(eventChanged != null)
                ret[0] = "[" + (string)eventChanged + "]";
            else
            {
                ret[0] = "";
            }
            if (obj != null)
                ret[1] = (string)obj;
            else
                ret[1] = "";

            return ret;
        }

        //--------------------------------------------------
        // 例外発生時にログその１
        //--------------------------------------------------
		//Source:[NamespaceName or ClassName or MethodName]
		//Method:Method
		//メッセージ
        private void SetErrorExceptionMessage(object eventChanged,Object obj)
        {
            
            Exception ex = (Exception)obj;
            m_Key = "[Exception]";
            string methodString = "";
            // The method name is read from its first parameter's Member, so a method with no
            // parameters gets no [Method:...] part.
            ParameterInfo[] paraInfo = ex.TargetSite.GetParameters();
            if (paraInfo.Length != 0)
            {
                methodString = "[Method:" + paraInfo[0].Member.Name + "]";
            }
			// The class name text is cut to the m_FileNameLenth limit through StringControl before
			// it becomes the source.
			m_source = StringControl.GetByteStringFromStartContinue(ex.TargetSite.ReflectedType.Name+ex.TargetSite.ReflectedType.Name, m_FileNameLenth);


            m_msg = new string[2];
            // Line breaks in the stack trace become spaces so the record stays on one line; the
            // whole text is cut to m_MessageLength, and m_msg[1] is left empty.
            m_msg[0] = StringControl.GetByteStringFromStartContinue(("[" + ex.Source + "]" + methodString + ex.StackTrace.Replace("\r\n"," ") + ex.StackTrace.Replace("\r\n", " ")), m_MessageLength);
            Console.WriteLine(m_msg[0].Length);
            m_msg[1] = "";
        }

		/// <summary>
		/// ユーザーにダイアログ表示してエラーを知らせるパターン
		/// </summary>
        private void SetErrorShowMessage(object eventChanged,Object obj)
        {            

            // obj must be a MessageInfo: its application name becomes the key and its message code
            // the line number, with no source.
            MessageInfo exController = (MessageInfo)obj;
            m_Key= exController.ApplicationName;
            m_source = "";
            m_lineno = (int)exController.MsgCode;
            m_msg = new string[2];
            m_msg[0] = "[" + exController.strMessage + ":";
            m_msg[1] = "] " + exController.strAdditionalMessage;
            
        }

		/// <summary>
		/// 最前部に回数を付加してメッセージ完成
		/// </summary>
		/// <param name="nCnt">回数</param>
		/// <returns></returns>
		private String GetMessageString(long nCnt)
        {
            // m_msg[0] ends with ":" and m_msg[1] starts with "]", so the count lands inside the
            // brackets, e.g. "[Right:" + 2 + "] ..." gives "[Right:2] ...".
            return m_msg[0] + nCnt + m_msg[1];
        }
        private String GetMessageString()
        {
            return m_msg[0] + m_msg[1];
        }

        //継続でログを残さないイベント判定関数
        public bool IsContinueLogKey()
        {
            bool ret = false;
            // Only arrow keys and wheel directions form counted runs; every other kind is written
            // each time, even when repeated.
            if (m_local == EventTypeLocal.KeyRight ||
                m_local == EventTypeLocal.KeyLeft ||
                m_local == EventTypeLocal.KeyUp ||
                m_local == EventTypeLocal.KeyDown ||
                m_local == EventTypeLocal.WheelUp ||
                m_local == EventTypeLocal.WheelDown)
            {
                ret = true;
            }
            return ret;
        }
        #endregion
    }

}
