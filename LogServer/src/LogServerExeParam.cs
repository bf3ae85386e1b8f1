/*
 * Holds the log server's settings and the fields of one log record, and wraps a named Win32
 * auto-reset event. LogServerExeIniFile fills logDir, level, LogFileOut and Timer. The record
 * fields are exposed as StringBuilders, and GetOutData flattens them into a six-column string
 * array whose key column is reported by KeyIndex. LogServerExeParam derives from
 * MarshalByRefObject, so its instances can be used by reference across application-domain
 * boundaries. NamedAutoResetEvent creates or opens a kernel event by name, so code that uses the
 * same name shares one event.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;

namespace LogServer
{
	public class LogServerExeParam : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// 日付
		/// </summary>
		public System.Text.StringBuilder strDate{get{return m_strDate;}set{m_strDate = value;}}
		/// <summary>
		/// システムキー
		/// </summary>
		public System.Text.StringBuilder strKey{get{return m_strKey;}set{m_strKey=value;}}
		/// <summary>
		/// 出力元
		/// </summary>
		public System.Text.StringBuilder strSrc{get{return m_strSrc;}set{m_strSrc=value;}}
		/// <summary>
		/// 行数
		/// </summary>
		public System.Text.StringBuilder strLineno{get{return m_strLineno;}set{m_strLineno=value;}}
		/// <summary>
		/// エラーレベル
		/// </summary>
		public System.Text.StringBuilder strLevel{get{return m_strLevel;}set{m_strLevel=value;}}
		/// <summary>
		/// 出力先
		/// </summary>
		public System.Text.StringBuilder strFile{get{return m_strFile;}set{m_strFile=value;}}
		/// <summary>
		/// メッセージ
		/// </summary>
		public System.Text.StringBuilder strMsg{get{return m_strMsg;}set{m_strMsg=value;}}
		/// <summary>
		/// 絞込み条件(システムキー)
		/// </summary>
		public string SpecificKey{get{return m_SpecificKey;}set{m_SpecificKey = value;}}
		/// <summary>
		/// 選択状態キー
		/// </summary>
		public string SelectNo{get{return m_SelectNo;}set{m_SelectNo = value;}}
		/// <summary>
		/// エラーレベル
		/// </summary>
		public string level{get{return m_level;}set{m_level=value;}}
		/// <summary>
		/// ファイルパス
		/// </summary>
		public string logDir{get{return m_logDir;}set{m_logDir=value;}}
		/// <summary>
		/// ログファイル出力
		/// </summary>
		public bool LogFileOut{get{return m_LogFileOut;}set{m_LogFileOut=value;}}
		/// <summary>
		/// ポーリング更新間隔
		/// </summary>
		public string Timer{get{return m_Timer;}set{m_Timer=value;}}

		/// <summary>
		/// These are initial capacities only; a builder grows past them when more text is appended.
		/// </summary>
		private System.Text.StringBuilder m_strDate = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder m_strKey = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder m_strSrc = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder m_strLineno = new System.Text.StringBuilder(8);
		private System.Text.StringBuilder m_strLevel = new System.Text.StringBuilder(8);
		private System.Text.StringBuilder m_strFile = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder m_strMsg = new System.Text.StringBuilder(376);
		private string m_SpecificKey;
		private string m_SelectNo = null;
		private string m_level;
		private string m_logDir;
		private bool m_LogFileOut;
		private string m_Timer;

		/// <summary>
		/// Column of the system key in GetOutData's array; nothing in this class changes it, so the
		/// key lands at index 1.
		/// </summary>
		private int m_KeyIndex = 1;

		/// <summary>
		/// pubilc変数初期化
		/// </summary>
		public LogServerExeParam()
		{
		}
	
		/// <summary>
		/// 終了処理
		/// </summary>
		public void Dispose ()
		{
		}

		/// <summary>
		/// 表示する変数を配列変数に格納し取得
		/// </summary>
		/// <returns>格納した配列変数</returns>
		public string[] GetOutData()
		{
			// Columns are date, key, source, line number, level and message; strFile is left out.
			// For example, a record with key "SYS" gives [date, "SYS", src, line, level, msg].
			// Each builder is turned into a string, so later edits to the builders do not change
			// the returned array.
			string[] strStackDatas = new string[6];
			strStackDatas[0] = m_strDate.ToString();
			strStackDatas[m_KeyIndex] = m_strKey.ToString();
			strStackDatas[2] = m_strSrc.ToString();
			strStackDatas[3] = m_strLineno.ToString();
			strStackDatas[4] = m_strLevel.ToString();
			strStackDatas[5] = m_strMsg.ToString();
			return strStackDatas;
		}
		/// <summary>
		/// キー位置
		/// </summary>
		public int KeyIndex
		{ 
			// Callers can use this to find the key column in GetOutData's array.
			get
			{ 
				return m_KeyIndex;
			} 
		}
	
	}
	#region ﾗｯﾊﾟというかﾗｯﾌﾟシリーズ
	/// <summary>
	/// 名前付きイベントハンドル
	/// </summary>
	public class NamedAutoResetEvent : WaitHandle
	{
		/// <summary>
		/// Raw kernel32 imports; SetLastError = true lets Marshal.GetLastWin32Error read the error
		/// that CreateEvent leaves behind.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern IntPtr CreateEvent(IntPtr security, [MarshalAs(UnmanagedType.Bool)]bool isManualReset, 
			[MarshalAs(UnmanagedType.Bool)]bool initialState, string name);
		[DllImport("kernel32.dll")]
		static extern void SetLastError(int errorCode);
		[DllImport("kernel32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool SetEvent(IntPtr handle);
		[DllImport("kernel32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool ResetEvent(IntPtr handle);
		[DllImport("kernel32", ExactSpelling = true, SetLastError = true)]
		static extern int WaitForSingleObject(IntPtr handle, uint milliseconds);

		/// <summary>
		/// Passing false for isManualReset makes the event auto-reset: after Set, it releases one
		/// waiting thread and then returns to non-signalled by itself. createdNew is false when an
		/// event with this name already existed and was opened instead, in which case Windows
		/// ignores initialState.
		/// </summary>
		public NamedAutoResetEvent(bool initialState, string name, out bool createdNew)
		{
			IntPtr handle = CreateEvent(IntPtr.Zero, false, initialState, name);
			// Read straight away, before another call can overwrite the thread's last error;
			// CreateEvent returns a valid handle but sets ERROR_ALREADY_EXISTS when the name is
			// already taken.
			int lastError = Marshal.GetLastWin32Error();
			if (handle == IntPtr.Zero)
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			// Giving the handle to WaitHandle lets its wait methods, such as WaitOne, block on
			// this event.
			Handle = handle;
			if (lastError == 183/*ERROR_ALREADY_EXISTS*/)
				createdNew = false;
			else
				createdNew = true;
		}
		/// <summary>
		/// シグナル状態設定
		/// </summary>
		/// <returns>セット状態</returns>
		public bool Set()
		{
			// Returns false when the underlying Win32 call fails; Reset below behaves the same
			// way.
			return SetEvent(Handle);
		}

		/// <summary>
		/// 非シグナル状態設定
		/// </summary>
		/// <returns>リセット状態</returns>
		public bool Reset()
		{
			return ResetEvent(Handle);
		}
	}
	#endregion
}
