/*
 * Wraps a native logging library: construction opens a log file through LOGSV_Open and keeps the
 * returned handle, and the three public methods write error, event or trace records through it.
 * Each record is first length-checked by CheckLength. It is then copied into four reused
 * StringBuilder buffers under a lock on the instance, so concurrent callers cannot mix their
 * fields before the native call. Dispose frees the GC handles, closes the native handle and
 * suppresses the finalizer, which otherwise closes the handle itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace LogWrapper
{
	public class LogWrapperCS : System.MarshalByRefObject, IDisposable
	{
		#region private member variables
		private const string	m_logfileDefault = "Solbeno_system";

		/// <summary>
		/// Shared marshalling buffers. Every log call clears and refills them, so they are only
		/// touched while holding the instance lock.
		/// </summary>
		private System.Text.StringBuilder	m_strlogfile = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder	m_strKey     = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder	m_strSource  = new System.Text.StringBuilder(32);
		private System.Text.StringBuilder	m_strMsg     = new System.Text.StringBuilder(376);

		/// <summary>
		/// Normal GC handles on the four buffers, allocated in Initial and released in Dispose.
		/// </summary>
		private System.Runtime.InteropServices.GCHandle m_gch_File;
		private System.Runtime.InteropServices.GCHandle m_gch_Key;
		private System.Runtime.InteropServices.GCHandle m_gch_Src;
		private System.Runtime.InteropServices.GCHandle m_gch_Msg;

		/// <summary>
		/// Native handle returned by LOGSV_Open, passed to every log call and to LOGSV_Close.
		/// </summary>
		private System.IntPtr m_Handle;
		#endregion
//-------------------------------------------------------------------------
#region private method
		[DllImport("LogServerDll.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern System.IntPtr LOGSV_Open(System.Text.StringBuilder strlogfile);	//オープン関数
		[DllImport("LogServerDll.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern void LOGSV_Close(System.IntPtr Handle);							//クローズ関数
		/// <summary>
		/// The log functions are declared Cdecl while open and close are StdCall; each declared
		/// convention has to match the native export or the stack is left unbalanced.
		/// </summary>
		[DllImport("LogServerDll.dll", CallingConvention=CallingConvention.Cdecl)]
		private static extern void LOGSV_ErrorLog(System.IntPtr m_Handle, System.Text.StringBuilder strKey, System.Text.StringBuilder strSource, int lineno, System.Text.StringBuilder strMsg);				//異常情報
		[DllImport("LogServerDll.dll", CallingConvention=CallingConvention.Cdecl)]
		private static extern void LOGSV_EventLog(System.IntPtr m_Handle, System.Text.StringBuilder strKey, System.Text.StringBuilder strSource, int lineno, System.Text.StringBuilder strMsg);				//イベント履歴
		[DllImport("LogServerDll.dll", CallingConvention=CallingConvention.Cdecl)]
		private static extern void LOGSV_TraceLog(System.IntPtr m_Handle, System.Text.StringBuilder strKey, System.Text.StringBuilder strSource, int lineno, System.Text.StringBuilder strMsg);				//トレース

		/// <summary>
		/// Appends the file name to the still-empty buffer before opening, so the native side
		/// receives exactly the name passed in.
		/// </summary>
		private void Initial(string logfile)
		{
			lock (this)
			{
				//GCハンドル確保
				m_gch_File = System.Runtime.InteropServices.GCHandle.Alloc(m_strlogfile);
				m_gch_Key = System.Runtime.InteropServices.GCHandle.Alloc(m_strKey);
				m_gch_Src = System.Runtime.InteropServices.GCHandle.Alloc(m_strSource);
				m_gch_Msg = System.Runtime.InteropServices.GCHandle.Alloc(m_strMsg);

				//共通部にdll側でオープンしたログファイルのハンドルを設定.
				m_strlogfile.Append(logfile);
				m_Handle = LOGSV_Open(m_strlogfile);
			}
		}

#endregion
//-------------------------------------------------------------------------
#region public method
		public LogWrapperCS() { Initial(m_logfileDefault); }											//コンストラクタ

		public LogWrapperCS(string logfile) { Initial(logfile); }										//コンストラクタ

		public void Dispose()
		{
			lock (this)
			{
				//使ったGCハンドルを開放
				m_gch_File.Free();
				m_gch_Key.Free();
				m_gch_Src.Free();
				m_gch_Msg.Free();

				//クローズ
				LOGSV_Close(m_Handle);											//ファイルクローズ
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Runs only when Dispose was not called, and closes the native handle without freeing the
		/// GC handles.
		/// </summary>
		~LogWrapperCS()
		{
			LOGSV_Close(m_Handle);											//ファイルクローズ
		}

		public void ErrorLogCS(string key, string source, int lineno, string msg)		//異常発生時
		{
			// Length handling runs before the lock because it only changes this call's own copies
			// of the arguments.
			CheckLength(ref key, ref source, ref msg);							//最大長チェック & カット
			lock (this)
			{
				// Clearing is needed because Append would otherwise add to the previous record's
				// text.
				m_strKey.Remove(0, m_strKey.Length);
				m_strSource.Remove(0, m_strSource.Length);
				m_strMsg.Remove(0, m_strMsg.Length);

				m_strKey.Append(key);									//異常扱いID
				m_strSource.Append(source);								//呼び出し元
				m_strMsg.Append(msg);									//記録情報
				LOGSV_ErrorLog(m_Handle, m_strKey, m_strSource, lineno, m_strMsg);	//異常情報
			}
		}

		public void EventLogCS(string key, string source, int lineno, string msg )	//イベント発生時
		{
			CheckLength(ref key, ref source, ref msg);							//最大長チェック & カット
			lock (this)
			{
				m_strKey.Remove(0, m_strKey.Length);
				m_strSource.Remove(0, m_strSource.Length);
				m_strMsg.Remove(0, m_strMsg.Length);

				m_strKey.Append(key);									//異常扱いID
				m_strSource.Append(source);								//呼び出し元
				m_strMsg.Append(msg);									//記録情報
				LOGSV_EventLog(m_Handle, m_strKey, m_strSource, lineno, m_strMsg);	//イベント履歴
			}
		}

		public void TraceLogCS(string key, string source, int lineno, string msg )	//トレースログ
		{
			CheckLength(ref key, ref source, ref msg);							//最大長チェック & カット
			lock (this)
			{
				m_strKey.Remove(0, m_strKey.Length);
				m_strSource.Remove(0, m_strSource.Length);
				m_strMsg.Remove(0, m_strMsg.Length);

				m_strKey.Append(key);									//異常扱いID
				m_strSource.Append(source);								//呼び出し元
				m_strMsg.Append(msg);									//記録情報
				LOGSV_TraceLog(m_Handle, m_strKey, m_strSource, lineno, m_strMsg);	//トレース
			}
		}
#endregion
//-------------------------------------------------------------------------
#region helper
		private void CheckLength(ref string key, ref string source, ref string msg)	//最大長チェック
		{
			// Key and source longer than 31 characters are replaced outright, not cut. A message
			// longer than 187 characters keeps its first 150: a 200-character message becomes
			// "Over Length(" plus 150 characters plus ")", 163 in total. A null argument throws
			// here on Length.
			if (key.Length > 31)		key	= "Over Length";
			if (source.Length > 31)		source = "Over Length";
			if (msg.Length > 187)		msg = "Over Length(" + msg.Substring(0, 150) + ")";
	    }
#endregion
    }
}
