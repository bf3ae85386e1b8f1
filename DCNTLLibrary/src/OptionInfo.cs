/*
 * Exposes native option-table calls in DCntlLibrary.dll for one device-control instance. The calls
 * are split into built-in (Hard) and external (Soft) options: add, update a switch value, look up
 * by number (Soft options also by model name), delete, count, check presence and read a
 * data-version string, plus a recall check for Hard options. Each public method forwards the
 * instance info given to the constructor and uses the same catch pattern. That pattern fetches a
 * message through RethrowExceptionClass and stores it for GetLastError, then throws it as a plain
 * Exception or returns false if it is empty. GetArrayHardOption and GetArraySoftOption combine the
 * count call with position-based fetches to fill a caller's ArrayList.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using RethrowException;

namespace DCNTL.Library
{
	public sealed class OptionInfo
	{
		/// <summary>
		/// Set once by the constructor and passed by value into every native call below, including
		/// both calls made inside the array methods.
		/// </summary>
		private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;
		/// <summary>
		/// Assigned only in catch blocks and never reset on success, so it always holds the most
		/// recent failure message, or null before any failure.
		/// </summary>
		private String m_strErrorMsg;

		/// <summary>
		/// The bool return uses default interop marshaling as a 4-byte Win32 BOOL, so any non-zero
		/// native result reads as true.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_AddHardOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, DCNT_OPTION_INFO_ITEM stOption);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_AddSoftOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, DCNT_OPTION_INFO_ITEM stOption);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_UpdateHardOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, UInt32 uiOptionSwitch);
		/// <summary>
		/// Strings marked LPStr go out as null-terminated ANSI copies; for external options the
		/// model name is passed together with the number.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_UpdateSoftOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName, UInt32 uiOptionSwitch);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetHardOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, ref DCNT_OPTION_INFO_ITEM stOption);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetSoftOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName, ref DCNT_OPTION_INFO_ITEM stOption);
		/// <summary>
		/// The CS_ entry points take a position rather than an option number; the array methods
		/// call them with 1-based positions.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool CS_GetHardOption(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiAddNum, ref DCNT_OPTION_INFO_ITEM stOption);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool CS_GetSoftOption(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiAddNum, ref DCNT_OPTION_INFO_ITEM stOption);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_DeleteHardOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum);
		/// <summary>
		/// This string has no MarshalAs attribute but is still sent as ANSI, the DllImport default
		/// character set.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_DeleteSoftOptionInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, String strOptionModelName);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetHardOptinCount(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref UInt16 usHardOptionCount);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetSoftOptinCount(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref UInt16 usSoftOptionCount);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_IsHardOptionNum(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_IsSoftOptionNum(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName);
		/// <summary>
		/// The StringBuilder is passed as a writable character buffer that the native function
		/// fills; its capacity, chosen by the caller, bounds what can be written.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetHardOptinDataVer(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strDataVer);
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_GetSoftOptinDataVer(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strDataVer);
		/// <summary>
		/// The OPTIONSWITCH_INDEX value is passed as its underlying integer.
		/// </summary>
		[DllImport("DCntlLibrary.dll")]
		private static extern bool DCNTL_IsRecallHardOptionNum(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiOptionNum, OPTIONSWITCH_INDEX enIndex);
		
		/// <summary>コンストラクタ</summary>
		/// <param name="pDCntlInstanceInfo">デバイス制御クラスインスタンス情報</param>
		public OptionInfo(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
		{
			m_DCntlInstanceInfo = pDCntlInstanceInfo;
		}			

		/// <summary>内蔵オプション情報追加</summary>
		/// <param name="stOption">内蔵オプションアイテム情報</param>
		/// <returns>成功可否</returns>
		/// <remarks>内蔵オプションの追加を行います。</remarks>
		public bool AddHardOptionInfo(DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				// The item is passed by value, so the native side receives a copy of its fields at
				// call time.
				return DCNTL_AddHardOptionInfo(m_DCntlInstanceInfo, stOption);
			}
			catch
			{
				// RethrowExceptionDLLの例外を取得する
				pString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				// Marshal.GetExceptionPointers is only meaningful inside a catch, which is why the
				// message is fetched here and not afterwards.
				m_strErrorMsg = Marshal.PtrToStringAnsi(pString);

				// 例外判定
				if (m_strErrorMsg.Length > 0)
				{
					throw NewException(m_strErrorMsg);
				}
				else
				{
					// Reached when the message is empty, so the failure shows only as false and
					// GetLastError returns that empty string.
					return false;
				}
			}
		}

		/// <summary>外付けオプション情報追加</summary>
		/// <param name="stOption">外付けオプションアイテム情報</param>
		/// <returns>成功可否</returns>
		/// <remarks>外付けオプションの追加を行います。</remarks>
		public bool AddSoftOptionInfo(DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_AddSoftOptionInfo(m_DCntlInstanceInfo, stOption);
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

		/// <summary>内蔵オプション実施状態更新</summary>
		/// <param name="uiOptionNum">内蔵オプション番号</param>
		/// <param name="uiOptionSwitch">内蔵オプション実施状態</param>
		/// <returns>成功可否</returns>
		/// <remarks>内蔵オプションの実施状態更新を行います。</remarks>
		public bool UpdateHardOptionInfo(UInt32 uiOptionNum, UInt32 uiOptionSwitch)
		{
			IntPtr pString;
			
			try
			{
				// The number and switch value are passed through unchanged; no range check is made
				// on the managed side.
				return DCNTL_UpdateHardOptionInfo(m_DCntlInstanceInfo, uiOptionNum, uiOptionSwitch);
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

		/// <summary>外付けオプション実施状態更新</summary>
		/// <param name="uiOptionNum">外付けオプション番号</param>
		/// <param name="uiOptionSwitch">外付けオプション実施状態</param>
		/// <returns>成功可否</returns>
		/// <remarks>外付けオプションの実施状態更新を行います。</remarks>
		public bool UpdateSoftOptionInfo(UInt32 uiOptionNum, String strOptionModelName, UInt32 uiOptionSwitch)
		{
			IntPtr pString;
			
			try
			{
				// The external option is addressed by number and model name together.
				return DCNTL_UpdateSoftOptionInfo(m_DCntlInstanceInfo, uiOptionNum, strOptionModelName, uiOptionSwitch);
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

		/// <summary>内蔵オプション情報取得</summary>
		/// <param name="uiOptionNum">オプション番号</param>
		/// <param name="stOption">内蔵オプションアイテム情報</param>
		/// <returns>成功可否</returns>
		public bool GetHardOptionInfo(UInt32 uiOptionNum, ref DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				// Passed by reference so the native side fills the caller's item in place.
				return DCNTL_GetHardOptionInfo(m_DCntlInstanceInfo, uiOptionNum, ref stOption);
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

		/// <summary>外付けオプション情報取得</summary>
		/// <param name="uiOptionNum">オプション番号</param>
		/// <param name="strOptionModelName">オプションモデル名</param>
		/// <param name="stOption">外付けオプションアイテム情報</param>
		/// <returns>成功可否</returns>
		public bool GetSoftOptionInfo(UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName, ref DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				// Like the built-in lookup, but the model name is also passed to select the
				// external option.
				return DCNTL_GetSoftOptionInfo(m_DCntlInstanceInfo, uiOptionNum, strOptionModelName, ref stOption);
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

		/// <summary>
		/// Fetches by position, not by option number: GetArrayHardOption passes 1 for the first
		/// item up to the count for the last.
		/// </summary>
		public bool GetHardOption(UInt32 uiAddNum, ref DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				return CS_GetHardOption(m_DCntlInstanceInfo, uiAddNum, ref stOption);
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

		/// <summary>
		/// External counterpart of GetHardOption, also position-based and used the same way by
		/// GetArraySoftOption.
		/// </summary>
		public bool GetSoftOption(UInt32 uiAddNum, ref DCNT_OPTION_INFO_ITEM stOption)
		{
			IntPtr pString;
			
			try
			{
				return CS_GetSoftOption(m_DCntlInstanceInfo, uiAddNum, ref stOption);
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

		/// <summary>内蔵オプション情報削除</summary>
		/// <param name="uiOptionNum">オプション番号</param>
		/// <returns>成功可否</returns>
		public bool DeleteHardOptionInfo(UInt32 uiOptionNum)
		{
			IntPtr pString;
			
			try
			{
				// Removes by option number only; the external variant also needs the model name.
				return DCNTL_DeleteHardOptionInfo(m_DCntlInstanceInfo, uiOptionNum);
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

		/// <summary>外付けオプション情報削除</summary>
		/// <param name="uiOptionNum">オプション番号</param>
		/// <param name="strOptionModelName">オプションモデル名</param>
		/// <returns>成功可否</returns>
		public bool DeleteSoftOptionInfo(UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_DeleteSoftOptionInfo(m_DCntlInstanceInfo, uiOptionNum, strOptionModelName);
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

		/// <summary>
		/// Reports how many built-in options are stored; GetArrayHardOption makes the same native
		/// call to bound its loop.
		/// </summary>
		public bool GetHardOptinCount(ref UInt16 usHardOptionCount)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_GetHardOptinCount(m_DCntlInstanceInfo, ref usHardOptionCount);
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

		/// <summary>
		/// Reports how many external options are stored and bounds the loop in GetArraySoftOption.
		/// </summary>
		public bool GetSoftOptinCount(ref UInt16 usSoftOptionCount)
		{
			IntPtr pString;
			
			try
			{
				return DCNTL_GetSoftOptinCount(m_DCntlInstanceInfo, ref usSoftOptionCount);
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

		/// <summary>内蔵オプション番号チェック</summary>
		/// <param name="uiOptionNum">内蔵オプション番号</param>
		/// <returns>正常可否</returns>
		/// <remarks>内蔵オプション番号を持っているかをチェックします。</remarks>
		public bool IsHardOptionNum(UInt32 uiOptionNum)
		{
			IntPtr pString;
			
			try
			{
				// A handled failure with an empty message also yields false, so false alone does
				// not separate an absent number from a failed call.
				return DCNTL_IsHardOptionNum(m_DCntlInstanceInfo, uiOptionNum);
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

		/// <summary>外付けオプション番号チェック</summary>
		/// <param name="uiOptionNum">外付けオプション番号</param>
		/// <param name="strOptionModelName">外付けオプションモデル名</param>
		/// <returns>正常可否</returns>
		/// <remarks>外付けオプション番号とオプションモデル名を持っているかをチェックします。</remarks>
		public bool IsSoftOptionNum(UInt32 uiOptionNum, [MarshalAs(UnmanagedType.LPStr)] String strOptionModelName)
		{
			IntPtr pString;
			
			try
			{
				// Presence is checked on the pair of number and model name, not on the number
				// alone.
				return DCNTL_IsSoftOptionNum(m_DCntlInstanceInfo, uiOptionNum, strOptionModelName);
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

		/// <summary>内蔵オプションDataVer</summary>
		/// <param name="strDataVer">DataVer</param>
		/// <returns>正常可否</returns>
		/// <remarks>内蔵オプションDataVerを取得します。</remarks>
		public bool GetHardOptinDataVer(ref String strDataVer)
		{
			IntPtr pString;
			
			try
			{
				// Capacity 16 sets the size of the buffer the native call may write into, which
				// limits the version text it can return.
				System.Text.StringBuilder sb = new System.Text.StringBuilder(16);
				bool sRet;

				sRet = DCNTL_GetHardOptinDataVer(m_DCntlInstanceInfo, sb);
				// The caller's string is replaced even when the native call returns false, with
				// the buffer's contents at that point.
				strDataVer = sb.ToString();
				
				return sRet;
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
		
		/// <summary>外付けオプションDataVer</summary>
		/// <param name="strDataVer">DataVer</param>
		/// <returns>正常可否</returns>
		/// <remarks>外付けオプションDataVerを取得します。</remarks>
		public bool GetSoftOptinDataVer(ref String strDataVer)
		{
			IntPtr pString;
			
			try
			{
				// Same 16-character buffer as the built-in variant, so the same length limit
				// applies.
				System.Text.StringBuilder sb = new System.Text.StringBuilder(16);
				bool sRet;

				sRet = DCNTL_GetSoftOptinDataVer(m_DCntlInstanceInfo, sb);
				strDataVer = sb.ToString();
				
				return sRet;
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

		/// <summary>内蔵オプション情報配列取得</summary>
		/// <param name="arrHardOption">内蔵オプションアイテム情報リスト</param>
		/// <returns>成功可否</returns>
		/// <remarks>内蔵オプションの配列情報を取得します。</remarks>
		public bool GetArrayHardOption(ref ArrayList arrHardOption)
		{
			IntPtr pString;
			UInt16 usHardOptionCount = 0;
			// One item variable serves as the out buffer for every fetch and is added to the list
			// after each successful call.
			DCNT_OPTION_INFO_ITEM stOption = new DCNT_OPTION_INFO_ITEM();
			bool sRet;

			try
			{
				// Cleared before any native call, so on failure the caller gets an empty list or
				// only the items read before the failing position.
				arrHardOption.Clear();

				//内蔵オプション数取得
				sRet = DCNTL_GetHardOptinCount(m_DCntlInstanceInfo, ref usHardOptionCount);
				if(sRet == false)
				{
					return false;
				}

				//オプション情報を検索
				UInt16 i = 0;
				UInt16 usNum = 0;
				// Positions are 1-based: with a count of 3 the loop calls CS_GetHardOption with 1,
				// 2 and 3. UInt16 is wide enough because the largest position equals the count, at
				// most 65535.
				for(i = 0; i < usHardOptionCount; i++)
				{
					// 内蔵オプション情報取得
					usNum = i;
					usNum ++;

					sRet = CS_GetHardOption(m_DCntlInstanceInfo, (UInt32)usNum, ref stOption);
					if(sRet == false)
					{
						// The first failing position ends the loop; sRet stays false and is
						// returned, and the items already read stay in the list.
						break;
					}
					arrHardOption.Add(stOption);
				}
				
				// With a count of 0 the loop never runs and sRet still holds the count call's
				// true, so the result is true with an empty list.
				return sRet;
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

		/// <summary>外付けオプション情報配列取得</summary>
		/// <param name="arrSoftOption">外付けオプションアイテム情報リスト</param>
		/// <returns>成功可否</returns>
		/// <remarks>外付けオプションの配列情報を取得します。</remarks>
		public bool GetArraySoftOption(ref ArrayList arrSoftOption)
		{
			IntPtr pString;
			UInt16 usSoftOptionCount = 0;
			DCNT_OPTION_INFO_ITEM stOption = new DCNT_OPTION_INFO_ITEM();
			bool sRet;

			try
			{
				// Same clearing rule as GetArrayHardOption: the list is emptied before anything is
				// read.
				arrSoftOption.Clear();
				
				//外付けオプション数取得
				sRet = DCNTL_GetSoftOptinCount(m_DCntlInstanceInfo, ref usSoftOptionCount);
				if(sRet == false)
				{
					return false;
				}

				//オプション情報を検索
				UInt16 i = 0;
				UInt16 usNum = 0;
				// Same 1-based walk as the built-in loop: a count of 2 fetches positions 1 and 2
				// through CS_GetSoftOption.
				for(i = 0; i < usSoftOptionCount; i++)
				{
					// 外付けオプション情報取得
					usNum = i;
					usNum ++;

					sRet = CS_GetSoftOption(m_DCntlInstanceInfo, (UInt32)usNum, ref stOption);
					if(sRet == false)
					{
						// Stops at the first failed fetch and returns false, keeping the external
						// items read so far.
						break;
					}
					arrSoftOption.Add(stOption);
				}
				
				return sRet;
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
		/// <remarks>CS-Libraryに起こったプログラムエラーの文を取得します。</remarks>
		public String GetLastError()
		{
			// Returns the message from the most recent failed call on this object, not necessarily
			// from the last call made.
			return m_strErrorMsg;
		}

		/// <summary>新規例外オブジェクト作成</summary>
		/// <param name="strMsg">プログラムエラー文</param>
		/// <returns>新規の例外オブジェクト</returns>
		private Exception NewException(String strMsg)
		{
			// A plain Exception carrying only the message; the original exception is not attached.
			return new Exception(strMsg);
		}

		/// <summary>測定実施必要判定</summary>
		/// <param name="uiOptionNum">内蔵オプション番号</param>
		/// <param name="enIndex">オプションスイッチインデックス</param>
		/// <returns>判定結果</returns>
		public Boolean IsRecallHardOptionNum(UInt32 uiOptionNum, OPTIONSWITCH_INDEX enIndex)
		{
			IntPtr pString;
			
			try
			{
				// Forwards the option number with the switch index; as with the other wrappers, a
				// false result may also come from a handled failure with an empty message.
				return DCNTL_IsRecallHardOptionNum(m_DCntlInstanceInfo, uiOptionNum, enIndex);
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
	}
}
