/*
 * Wraps four native calls in DCntlLibrary.dll that set and read two Int64 values for the
 * device-control instance given to the constructor. Each wrapper forwards the stored instance info
 * and returns the native bool. If the call throws, the catch block fetches a message through
 * RethrowExceptionClass and stores it for GetLastError. A non-empty message is thrown as a plain
 * Exception, and an empty one becomes a false return.
 */
using System;
using System.Runtime.InteropServices;
using RethrowException;

namespace DCNTL.Library
{
	public sealed class OSAInfo
	{
		/// <summary>
		/// Set once by the constructor and passed by value to every native call, so all calls on
		/// one object address the same device-control instance.
		/// </summary>
		private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;
		/// <summary>
		/// Written only inside catch blocks and never cleared, so GetLastError keeps the last
		/// failure's message even after later calls succeed; it is null until a call first fails.
		/// </summary>
		private String m_strErrorMsg;

		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_SetOSAInfoMeasPhase(DCNT_INSTANCE_INFO stDCntlInstanceInfo, Int64 iMeasPhase);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetOSAInfoMeasPhase(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref Int64 iMeasPhase);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_SetOSAInfoDrive(DCNT_INSTANCE_INFO stDCntlInstanceInfo, Int64 iDrive);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetOSAInfoDrive(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref Int64 iDrive);
		
		/// <summary>コンストラクタ</summary>
		/// <param name="pDCntlInstanceInfo">デバイス制御クラスインスタンス情報</param>
		public OSAInfo(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
		{
			m_DCntlInstanceInfo = pDCntlInstanceInfo;
		}

		/// <summary>測定状態設定</summary>
		/// <param name="iMeasPhase">測定状態</param>
		/// <returns>正常可否</returns>
		public bool SetOSAInfoMeasPhase(Int64 iMeasPhase)
		{
			IntPtr pString;
			
			// The bare catch also receives native faults surfaced as exceptions;
			// Marshal.GetExceptionPointers is only meaningful inside such a catch.
			try
			{
				return DCNTL_SetOSAInfoMeasPhase(m_DCntlInstanceInfo, iMeasPhase);
			}
			catch
			{
				// RethrowExceptionDLLの例外を取得する
				pString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				// The returned pointer is read as a null-terminated ANSI string.
				m_strErrorMsg = Marshal.PtrToStringAnsi(pString);

				// 例外判定
				if (m_strErrorMsg.Length > 0)
				{
					// The caught exception's type and stack are not carried into the new
					// Exception; only the message text survives.
					throw NewException(m_strErrorMsg);
				}
				else
				{
					// An empty message turns the failure into a false return, so callers cannot
					// tell it apart from a native false except through GetLastError.
					return false;
				}
			}
		}

		/// <summary>測定状態取得</summary>
		/// <param name="iMeasPhase">測定状態</param>
		/// <returns>正常可否</returns>
		public bool GetOSAInfoMeasPhase(ref Int64 iMeasPhase)
		{
			IntPtr pString;
			
			try
			{
				// The value is passed by reference so the native side writes straight into the
				// caller's variable.
				return DCNTL_GetOSAInfoMeasPhase(m_DCntlInstanceInfo, ref iMeasPhase);
			}
			catch
			{
				// RethrowExceptionDLLの例外を取得する
				pString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				m_strErrorMsg = Marshal.PtrToStringAnsi(pString);

				// 例外判定
				if (m_strErrorMsg.Length > 0)
				{
					throw NewException(m_strErrorMsg);
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>現在ドライブ設定</summary>
		/// <param name="iDrive">現在ドライブ</param>
		/// <returns>正常可否</returns>
		public bool SetOSAInfoDrive(Int64 iDrive)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_SetOSAInfoDrive(m_DCntlInstanceInfo, iDrive);
			}
			catch
			{
				// RethrowExceptionDLLの例外を取得する
				pString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				m_strErrorMsg = Marshal.PtrToStringAnsi(pString);

				// 例外判定
				if (m_strErrorMsg.Length > 0)
				{
					throw NewException(m_strErrorMsg);
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>現在ドライブ取得</summary>
		/// <param name="iDrive">現在ドライブ</param>
		/// <returns>正常可否</returns>
		public bool GetOSAInfoDrive(ref Int64 iDrive)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_GetOSAInfoDrive(m_DCntlInstanceInfo, ref iDrive);
			}
			catch
			{
				// RethrowExceptionDLLの例外を取得する
				pString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				m_strErrorMsg = Marshal.PtrToStringAnsi(pString);

				// 例外判定
				if (m_strErrorMsg.Length > 0)
				{
					throw NewException(m_strErrorMsg);
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>エラー文取得</summary>
		/// <returns>プログラムエラー文</returns>
		public String GetLastError()
		{
			return m_strErrorMsg;
		}

		/// <summary>新規例外オブジェクト作成</summary>
		/// <param name="strMsg">プログラムエラー文</param>
		/// <returns>新規の例外オブジェクト</returns>
		private Exception NewException(String strMsg)
		{
			return new Exception(strMsg);
		}
	}
}
