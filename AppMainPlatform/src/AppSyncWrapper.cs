using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
	/// <summary>
	/// AppSyncSharedMemory dll 함수를 사용하기 위한 Wrapper 클래스
	/// </summary>
	public class AppSyncWrapper
	{
		#region API 선언문

		// Common
		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "Open")]
		private static extern IntPtr AppSync_Open();

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "Close")]
		private static extern bool AppSync_Close(IntPtr hCAppSync);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "AddCommand")]
		private static extern bool AppSync_AddCommand(IntPtr hCAppSync, StringBuilder strCommand);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetCommand")]
		private static extern bool AppSync_GetCommand(IntPtr hCAppSync, StringBuilder strCommand);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "ClearCommand")]
		private static extern bool AppSync_ClearCommand(IntPtr hCAppSync);

		// Menu
		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "SetMenuInformation")]
		private static extern bool AppSync_SetMenuInformation(IntPtr hCAppSync,
			int nPos,
			[MarshalAs(UnmanagedType.Bool)] bool bVisible,
			[MarshalAs(UnmanagedType.Bool)] bool bEnabled,
			StringBuilder strMenu,
			StringBuilder strArgument,
			StringBuilder strErrorMessage);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetMenuInformation")]
		private static extern bool AppSync_GetMenuInformation(IntPtr hCAppSync,
			int nPos,
			ref bool bVisible,
			ref bool bEnabled,
			StringBuilder strMenu,
			StringBuilder strArgument,
			StringBuilder strErrorMessage);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "ClearMenuInformation")]
		private static extern bool AppSync_ClearMenuInformation(IntPtr hCAppSync);

		// Execute Argument
		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "SetExecArgument")]
		private static extern bool AppSync_SetExecArgument(IntPtr hCAppSync, StringBuilder strArgument);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetExecArgument")]
		private static extern bool AppSync_GetExecArgument(IntPtr hCAppSync, StringBuilder strArgument);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "SetSenderAppName")]
		private static extern bool AppSync_SetSenderAppName(IntPtr hCAppSync, StringBuilder strSenderAppName);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetSenderAppName")]
		private static extern bool AppSync_GetSenderAppName(IntPtr hCAppSync, StringBuilder strSenderAppName);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "SetTargetAppName")]
		private static extern bool AppSync_SetTargetAppName(IntPtr hCAppSync, StringBuilder strTargetAppName);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetTargetAppName")]
		private static extern bool AppSync_GetTargetAppName(IntPtr hCAppSync, StringBuilder strTargetAppName);

		// Applicaiton Info
		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "AddAppInformation")]
		private static extern bool AppSync_AddAppInformation(IntPtr hCAppSync, StringBuilder strAppInfo);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetAppInformation")]
		private static extern bool AppSync_GetAppInformation(IntPtr hCAppSync, StringBuilder strAppInfo);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "ClearAppInformation")]
		private static extern bool AppSync_ClearAppInformation(IntPtr hCAppSync);

		// Recipe Replay
		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "SetReplayAppSyncInfo")]
		private static extern bool AppSync_SetReplayAppSyncInfo(IntPtr hCAppSync, StringBuilder strReplayAppSyncInfo);

		[DllImport("AppSyncSharedMemory.dll", EntryPoint = "GetReplayAppSyncInfo")]
		private static extern bool AppSync_GetReplayAppSyncInfo(IntPtr hCAppSync, StringBuilder strReplayAppSyncInfo);

		#endregion

		#region 선언 & 생성자 & 소멸자

		private static AppSyncWrapper m_Instance;

		private const string	APP_SYNC_DLL_NAME					= "AppSyncSharedMemory.dll";

		private const int COMMON_LENGTH_MAX							= 128;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int COMMON_ARRAY_MAX							= 100;	// AppSyncShardMemory 상에서 선언된 개수 값
		private const int STR_MENU_LENGTH_MAX						= 30;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int STR_ARGUMENT_LENGTH_MAX					= 20;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int STR_ERROR_MESSAGE_LENGTH_MAX				= 80;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int STR_SENDER_APP_NAME_LENGTH_MAX			= 20;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int STR_TARGET_APP_NAME_LENGTH_MAX			= 20;	// AppSyncShardMemory 상에서 선언된 Length 값
		private const int STR_REPLAY_INFO_LENGTH_MAX				= 2048;	// AppSyncShardMemory 상에서 선언된 Length 값

		[Flags]
		private enum STR_TYPE
		{
			COMMAND								= 0,
			APP_INFO								= 1,
		};

		private		IntPtr				m_hCAppSync;
		/// <summary>
		/// Each buffer is created with the capacity of the matching native field and reused on
		/// every call. Because of this sharing, every access is made under lock(this).
		/// </summary>
		private StringBuilder			m_StrCommon							= new StringBuilder(COMMON_LENGTH_MAX);
		private StringBuilder			m_StrMenu							= new StringBuilder(STR_MENU_LENGTH_MAX);
		private StringBuilder			m_StrArgument							= new StringBuilder(STR_ARGUMENT_LENGTH_MAX);
		private StringBuilder			m_StrErrorMessage							= new StringBuilder(STR_ERROR_MESSAGE_LENGTH_MAX);
		private StringBuilder			m_StrSenderAppName							= new StringBuilder(STR_SENDER_APP_NAME_LENGTH_MAX);
		private StringBuilder			m_StrTargetAppName							= new StringBuilder(STR_TARGET_APP_NAME_LENGTH_MAX);
		private StringBuilder			m_StrReplayAppSyncInfo							= new StringBuilder(STR_REPLAY_INFO_LENGTH_MAX);

		private GCHandle			m_GCH_StrCommon;
		private GCHandle			m_GCH_StrMenu;
		private GCHandle			m_GCH_StrArgument;
		private GCHandle			m_GCH_StrErrorMessage;
		private GCHandle			m_GCH_StrSenderAppName;
		private GCHandle			m_GCH_StrTargetAppName;
		private GCHandle			m_GCH_StrReplayAppSyncInfo;

		/// <summary>
		/// Instance 생성
		/// </summary>
		/// <returns></returns>
		public static AppSyncWrapper Instance()
		{
			// Creates the shared wrapper on the first call and returns that same object on every
			// later call.
			if (m_Instance == null)
			{
				m_Instance = new AppSyncWrapper();
			}
			return m_Instance;
		}

		/// <summary>
		/// 생성자
		/// </summary>
		public AppSyncWrapper()
		{
			m_hCAppSync = IntPtr.Zero;
			Initialize();
		}

		/// <summary>
		/// 소멸자
		/// </summary>
		~AppSyncWrapper()
		{
			// Cleanup runs only when Open returned a non-zero handle.
			if (m_hCAppSync != IntPtr.Zero)
			{
				Dispose();
			}
		}

		#endregion

		#region Public Method Group 

		/// <summary>
		/// 초기화
		/// </summary>
		private void Initialize()
		{
			lock(this)
			{
				// The handles keep the shared buffers referenced while the native library is open.
				// They belong to each wrapper, so every wrapper frees only its own handles.
				m_GCH_StrCommon = GCHandle.Alloc(m_StrCommon);
				m_GCH_StrMenu = GCHandle.Alloc(m_StrMenu);
				m_GCH_StrArgument = GCHandle.Alloc(m_StrArgument);
				m_GCH_StrErrorMessage = GCHandle.Alloc(m_StrErrorMessage);
				m_GCH_StrSenderAppName = GCHandle.Alloc(m_StrSenderAppName);
				m_GCH_StrTargetAppName = GCHandle.Alloc(m_StrTargetAppName);
				m_GCH_StrReplayAppSyncInfo = GCHandle.Alloc(m_StrReplayAppSyncInfo);

				try
				{
					// If the library cannot be loaded, the exception is reported to the user and
					// m_hCAppSync stays IntPtr.Zero.
					m_hCAppSync = AppSync_Open();					
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message + "\nIs " + APP_SYNC_DLL_NAME + " file exist?");
				}
			}
		}

		/// <summary>
		/// 해제
		/// </summary>
		private void Dispose()
		{
			lock(this)
			{
				m_GCH_StrCommon.Free();
				m_GCH_StrMenu.Free();
				m_GCH_StrArgument.Free();
				m_GCH_StrErrorMessage.Free();
				m_GCH_StrSenderAppName.Free();
				m_GCH_StrTargetAppName.Free();
				m_GCH_StrReplayAppSyncInfo.Free();

				// The handle is reset to zero after Close so a later finalizer pass does not close
				// it again.
				AppSync_Close(m_hCAppSync);
				m_hCAppSync = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Command 설정
		/// </summary>
		/// <param name="CmdList">Command 목록</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetCommand(ArrayList CmdList)
		{
			return SetStrCommon(STR_TYPE.COMMAND, CmdList);
		}

		/// <summary>
		///  Command 반환
		/// </summary>
		/// <returns>Command 목록</returns>
		public ArrayList GetCommand()
		{
			return GetStrCommon(STR_TYPE.COMMAND);
		}

		/// <summary>
		/// Menu 정보 설정
		/// </summary>
		/// <param name="MenuInfoList">Menu 정보</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetAppSyncMenuInfo(ArrayList MenuInfoList)
		{
			bool bRes = true;

			lock(this)
			{
				// The native menu table is cleared first so that positions from an earlier, longer
				// list do not survive into the new one.
				bRes = AppSync_ClearMenuInformation(m_hCAppSync);
				if (!bRes)
				{
					return bRes;
				}

				int nListCnt = 0;
				int nPos = 0;
				bool bVisible = false;
				bool bEnable =false;
				string strReadMenu = "";
				int nSetIndex = 0;

				for (int i = 0; i < MenuInfoList.Count; i++)
				{
					// Entries that are not menu sets are skipped without advancing nSetIndex, so
					// the next valid set takes the next block of positions.
					if (!(MenuInfoList[i] is AppSyncMenuInfoSet))
					{
						continue;
					}

					AppSyncMenuInfoSet MenuInfo = (AppSyncMenuInfoSet)MenuInfoList[i];
					nListCnt = MenuInfo.Count;

					for (int j = 0; j < nListCnt; j++)
					{
						// Each menu set gets its own block of native positions. With sets of 5
						// entries, entry j = 2 of the second set (nSetIndex 1) goes to position 1
						// * 5 + 2 = 7. GetAppSyncMenuInfo depends on this layout to split the
						// positions back into sets.
						nPos = nSetIndex * nListCnt + j;
						bVisible = MenuInfo.GetVisible(j);
						bEnable = MenuInfo.GetEnable(j);

						strReadMenu = MenuInfo.GetStrMenu(j);
						if (!(bRes = CheckStringLength(strReadMenu, STR_MENU_LENGTH_MAX)))
						{
							break;
						}
						ConvertStringToStringBuilder(strReadMenu, ref m_StrMenu);

						strReadMenu = MenuInfo.GetStrArgument(j);
						if (!(bRes = CheckStringLength(strReadMenu, STR_ARGUMENT_LENGTH_MAX)))
						{
							break;
						}
						ConvertStringToStringBuilder(strReadMenu, ref m_StrArgument);

						strReadMenu = MenuInfo.GetStrErrorMessage(j);
						if (!(bRes = CheckStringLength(strReadMenu, STR_ERROR_MESSAGE_LENGTH_MAX)))
						{
							break;
						}
						ConvertStringToStringBuilder(strReadMenu, ref m_StrErrorMessage);

						if (!(bRes = AppSync_SetMenuInformation(m_hCAppSync, nPos, bVisible, bEnable, m_StrMenu, m_StrArgument, m_StrErrorMessage)))
						{
							break;
						}
					}

					nSetIndex++;

					// A failure in any field rolls back every set written so far, so readers never
					// see a partial menu table.
					if (!bRes)
					{
						AppSync_ClearMenuInformation(m_hCAppSync);
						break;
					}
				}				
			}

			return bRes;
		}

		/// <summary>
		/// Menu 정보 반환
		/// </summary>
		/// <returns> Menu 정보</returns>
		public ArrayList GetAppSyncMenuInfo()
		{
			ArrayList ResList = new ArrayList();

			lock(this)
			{
				int ii = 0;
				bool bVisible = false;
				bool bEnable = false;
                long nPos = 0;

				AppSyncMenuInfoSet MenuInfo = new AppSyncMenuInfoSet();
                long nListCnt = MenuInfo.Count;

				while(true)
				{
					m_StrMenu.Remove(0, m_StrMenu.Length);
					m_StrArgument.Remove(0, m_StrArgument.Length);
					m_StrErrorMessage.Remove(0, m_StrErrorMessage.Length);

					// Reading goes on until the native call reports no entry at position ii. The
					// three buffers are emptied first so that a value from the previous position
					// is not carried over.
					if(!AppSync_GetMenuInformation(m_hCAppSync, ii, ref bVisible, ref bEnable, m_StrMenu, m_StrArgument, m_StrErrorMessage))
					{
						break;
					}
					
					// nPos is the slot inside the current set. With 5 entries per set, ii = 7
					// gives slot 2. A new set object is started whenever the slot wraps back to 0
					// after the first entry.
					if (ii != 0 && ((nPos = ii % nListCnt) == 0))
					{
						MenuInfo = new AppSyncMenuInfoSet();
					}
					MenuInfo.SetVisible(nPos, bVisible);
					MenuInfo.SetEnable(nPos, bEnable);
					MenuInfo.SetStrMenu(nPos, m_StrMenu.ToString());
					MenuInfo.SetStrArgument(nPos, m_StrArgument.ToString());
					MenuInfo.SetStrErrorMessage(nPos, m_StrErrorMessage.ToString());

					// A set is added to the result only once its last slot is filled. If reading
					// stops partway through a set, that trailing set is not returned.
					if (nPos == (nListCnt - 1))
					{
						ResList.Add(MenuInfo);
					}

					ii++;
				}
			}

			return ResList;
		}

		/// <summary>
		/// Target App 의 Execute 요청 시 Argument 를 설정
		/// </summary>
		/// <param name="strArgument">Argument</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetExecArgument(string strArgument)
		{
			bool bRes = true;

			lock(this)
			{
				// The shared value is emptied before the length check. If the new argument is
				// refused, the slot is left empty and does not keep the old value. The same order
				// is used for the sender name, the target name and the replay info.
				m_StrArgument.Remove(0, m_StrArgument.Length);
				AppSync_SetExecArgument(m_hCAppSync, m_StrArgument);

				if (!(bRes = CheckStringLength(strArgument, STR_ARGUMENT_LENGTH_MAX)))
				{
					return bRes;
				}
				ConvertStringToStringBuilder(strArgument, ref m_StrArgument);
				
				if (!(bRes = AppSync_SetExecArgument(m_hCAppSync, m_StrArgument)))
				{
					return bRes;
				}
			}

			return bRes;
		}

		/// <summary>
		/// Target App 의 Execute 요청 시 Argument 를 반환
		/// </summary>
		/// <returns>Argument</returns>
		public string GetExecArgument()
		{
			lock(this)
			{
				m_StrArgument.Remove(0, m_StrArgument.Length);
				if(!(AppSync_GetExecArgument(m_hCAppSync, m_StrArgument)))
				{
					m_StrArgument.Remove(0, m_StrArgument.Length);
				}
			}

			return m_StrArgument.ToString();
		}

		/// <summary>
		/// Application 의 Name 을 설정.
		///	다중으로 Open 할 경우 Sender 판단을 위해 필요.
		/// </summary>
		/// <param name="strSenderAppName">Sender Appilcation 의 Name</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetSenderAppName(string strSenderAppName)
		{
			bool bRes = true;

			lock(this)
			{
				m_StrSenderAppName.Remove(0, m_StrSenderAppName.Length);
				AppSync_SetSenderAppName(m_hCAppSync, m_StrSenderAppName);

				if (!(bRes = CheckStringLength(strSenderAppName, STR_SENDER_APP_NAME_LENGTH_MAX)))
				{
					return bRes;
				}
				ConvertStringToStringBuilder(strSenderAppName, ref m_StrSenderAppName);

				if (!(bRes = AppSync_SetSenderAppName(m_hCAppSync, m_StrSenderAppName)))
				{
					return bRes;
				}
			}

			return bRes;
		}

		/// <summary>
		/// Sender App 을 반환
		/// </summary>
		/// <returns>Sender App Name</returns>
		public string GetSenderAppName()
		{
			lock(this)
			{
				m_StrSenderAppName.Remove(0, m_StrSenderAppName.Length);
				if(!(AppSync_GetSenderAppName(m_hCAppSync, m_StrSenderAppName)))
				{
					m_StrSenderAppName.Remove(0, m_StrSenderAppName.Length);
				}
			}

			return m_StrSenderAppName.ToString();
		}

		/// <summary>
		/// Menu 실행 해야하는 Application 의 Name 을 설정.
		///	다중으로 Open 할 경우 Target 판단을 위해 필요.
		/// </summary>
		/// <param name="strTargetAppName">Target Application 의 Name</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetTargetAppName(string strTargetAppName)
		{
			bool bRes = true;

			lock(this)
			{
				m_StrTargetAppName.Remove(0, m_StrTargetAppName.Length);
				AppSync_SetTargetAppName(m_hCAppSync, m_StrTargetAppName);

				if (!(bRes = CheckStringLength(strTargetAppName, STR_TARGET_APP_NAME_LENGTH_MAX)))
				{
					return bRes;
				}
				ConvertStringToStringBuilder(strTargetAppName, ref m_StrTargetAppName);

				if (!(bRes = AppSync_SetTargetAppName(m_hCAppSync, m_StrTargetAppName)))
				{
					return bRes;
				}
			}

			return bRes;
		}

		/// <summary>
		/// Target App 을 반환
		/// </summary>
		/// <returns>Target App Name</returns>
		public string GetTargetAppName()
		{
			lock(this)
			{
				m_StrTargetAppName.Remove(0, m_StrTargetAppName.Length);
				if(!(AppSync_GetTargetAppName(m_hCAppSync, m_StrTargetAppName)))
				{
					m_StrTargetAppName.Remove(0, m_StrTargetAppName.Length);
				}
			}

			return m_StrTargetAppName.ToString();
		}

		/// <summary>
		/// Application 정보 설정
		/// </summary>
		/// <param name="AppInfoList">Application 정보</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetAppInfo(ArrayList AppInfoList)
		{
			return SetStrCommon(STR_TYPE.APP_INFO, AppInfoList);
		}

		/// <summary>
		/// Application 정보 반환
		/// </summary>
		/// <returns>Application 정보</returns>
		public ArrayList GetAppInfo()
		{
			return GetStrCommon(STR_TYPE.APP_INFO);
		}

		/// <summary>
		/// Recipe Replay 정보를 설정
		/// </summary>
		/// <param name="CReplayAppSyncInfo">ReplayAppSync 정보</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		public bool SetReplayAppSyncInfo(ReplayAppSyncInfo CReplayAppSyncInfo)
		{
			bool bRes = true;

			lock(this)
			{
				m_StrReplayAppSyncInfo.Remove(0, m_StrReplayAppSyncInfo.Length);
				AppSync_SetReplayAppSyncInfo(m_hCAppSync, m_StrReplayAppSyncInfo);

				string strReplayAppSyncInfo = CReplayAppSyncInfo.ToString();
				if (!(bRes = CheckStringLength(strReplayAppSyncInfo, STR_REPLAY_INFO_LENGTH_MAX)))
				{
					return bRes;
				}
				ConvertStringToStringBuilder(strReplayAppSyncInfo, ref m_StrReplayAppSyncInfo);

				if (!(bRes = AppSync_SetReplayAppSyncInfo(m_hCAppSync, m_StrReplayAppSyncInfo)))
				{
					return bRes;
				}
			}

			return bRes;
		}

		/// <summary>
		/// 설정된 Recipe Replay 정보를 반환
		/// </summary>
		/// <param name="CReplayAppSyncInfo">반환되는 ReplayAppSync 정보</param>
		public void GetReplayAppSyncInfo(ref ReplayAppSyncInfo CReplayAppSyncInfo)
		{
			lock(this)
			{
				m_StrReplayAppSyncInfo.Remove(0, m_StrReplayAppSyncInfo.Length);
				// If the native read fails, Parse receives an empty string.
				string strReplayAppSyncInfo = 
					AppSync_GetReplayAppSyncInfo(m_hCAppSync, m_StrReplayAppSyncInfo) ? m_StrReplayAppSyncInfo.ToString() : "";
				// Writing an empty value back after reading makes the replay info one-shot. A
				// second call gets an empty string unless the info has been set again in between.
				m_StrReplayAppSyncInfo.Remove(0, m_StrReplayAppSyncInfo.Length);
				AppSync_SetReplayAppSyncInfo(m_hCAppSync, m_StrReplayAppSyncInfo);

                CReplayAppSyncInfo.Parse(strReplayAppSyncInfo);
			}
		}

		#endregion

		#region Private Method Group

		/// <summary>
		///  String Common 설정
		/// </summary>
		/// <param name="eType">설정 값 종류</param>
		/// <param name="StrList">설정 String 목록</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		private bool SetStrCommon(STR_TYPE eType, ArrayList StrList)
		{
			bool bRes = true;

			lock(this)
			{
				// The native list is cleared before adding, because the Add calls append to
				// whatever it already holds.
				bRes = ClearStrCommonEntry(eType);
				if (!bRes)
				{
					return bRes;
				}

				int nListCnt = StrList.Count;
				// At most COMMON_ARRAY_MAX (100) list entries are looked at. Non-string entries
				// are skipped, but they still count toward that limit.
				int nArrayCnt = nListCnt < COMMON_ARRAY_MAX ? nListCnt : COMMON_ARRAY_MAX;

				for (int jj = 0; jj < nArrayCnt; jj++)
				{
					if (!(StrList[jj] is string))
					{
						continue;
					}
					
					string strData = (string)StrList[jj];

					if (!(bRes = CheckStringLength(strData, COMMON_LENGTH_MAX)))
					{
						break;
					}
					ConvertStringToStringBuilder(strData, ref m_StrCommon);

					if (!(bRes = SetStrCommonEntry(eType, m_StrCommon)))
					{
						break;
					}
				}

				// Any refused or failed entry clears the whole native list, so it never holds only
				// the first part of StrList.
				if (!bRes)
				{
					ClearStrCommonEntry(eType);
				}
			}

			return bRes;
		}

		/// <summary>
		/// String Common 반환
		/// </summary>
		/// <param name="eType">반환 값 종류</param>
		/// <returns>String 목록</returns>
		private ArrayList GetStrCommon(STR_TYPE eType)
		{
			ArrayList ResList = new ArrayList();

			lock(this)
			{
				// Reads at most COMMON_ARRAY_MAX entries and stops at the first position the
				// native side reports as empty.
				for(int i = 0; i < COMMON_ARRAY_MAX; i++)
				{
					m_StrCommon.Remove(0, m_StrCommon.Length);

					if(!(GetStrCommonEntry(eType, m_StrCommon)))
					{
						break;
					}

					ResList.Add(m_StrCommon.ToString());
				}
			}

			return ResList;
		}

		/// <summary>
		/// String Common 의 각 항목별 설정
		/// </summary>
		/// <param name="eType">설정 값 종류</param>
		/// <param name="strCommon">String 정보</param>
		/// <returns>true - 설정 성공, false - 설정 실패</returns>
		private bool SetStrCommonEntry(STR_TYPE eType, StringBuilder strCommon)
		{
			bool bRes = false;

			switch (eType)
			{
				case STR_TYPE.COMMAND:
					// Each call appends one entry to the native list. The list is cleared only by
					// ClearStrCommonEntry.
					bRes = AppSync_AddCommand(m_hCAppSync, strCommon);
					break;
				case STR_TYPE.APP_INFO:
					bRes = AppSync_AddAppInformation(m_hCAppSync, strCommon);
					break;
				default:
					break;
			}

			return bRes;
		}

		/// <summary>
		/// String Common 의 각 항목별 반환
		/// </summary>
		/// <param name="eType">반환 값 종류</param>
		/// <param name="strCommon">String 정보</param>
		/// <returns>true - 성공, false - 실패</returns>
		private bool GetStrCommonEntry(STR_TYPE eType, StringBuilder strCommon)
		{
			bool bRes = false;

			switch (eType)
			{
				case STR_TYPE.COMMAND:
					bRes = AppSync_GetCommand(m_hCAppSync, strCommon);
					break;
				case STR_TYPE.APP_INFO:
					bRes = AppSync_GetAppInformation(m_hCAppSync, strCommon);
					break;
			}

			return bRes;
		}

		/// <summary>
		///  String Common 의 각 항목별 초기화
		/// </summary>
		/// <param name="eType">초기화 값 종류</param>
		/// <returns></returns>
		private bool ClearStrCommonEntry(STR_TYPE eType)
		{
			bool bRes = false;

			switch (eType)
			{
				case STR_TYPE.COMMAND:
					bRes = AppSync_ClearCommand(m_hCAppSync);
					break;
				case STR_TYPE.APP_INFO:
					bRes = AppSync_ClearAppInformation(m_hCAppSync);
					break;
			}

			return bRes;
		}

		/// <summary>
		/// Rejects any string whose length is equal to or above the limit, so at most nStrLength -
		/// 1 characters pass. For a menu text (limit 30), 29 characters are accepted and 30 are
		/// refused. A refusal also shows a message box, so callers only need to return false.
		/// </summary>
		private bool CheckStringLength(string sCheckStr, int nStrLength)
		{
			bool bRes = true;
			if (nStrLength <= sCheckStr.Length)
			{
				MessageBox.Show("[AppSyncWrapper]\nString is out of range -> " + sCheckStr);
				bRes = false;
			}

			return bRes;
		}
		private void ConvertStringToStringBuilder(string strInput, ref StringBuilder strOutput)
		{
			// Clears the existing contents first, so the buffer never keeps characters from an
			// earlier, longer value.
			strOutput.Remove(0,strOutput.Length);
			strOutput.Append(strInput);
		}
		#endregion

	}
}
