/*
 * Maps application error codes to display text and SCPI error event codes, and routes messages to
 * the screen, the log and the remote error state. The public constructor fills static fields that
 * every static method shares, so an instance must be built before any static method is called.
 * Code-based overloads look up text with GetErrorMessage and pass it to the three-argument
 * SendError, SendMessage or their OnRemote forms. These set the shared ViewMsg to ERROR or WARNING
 * and hand it to SendErrorToView or SendErrorToViewOnRemote, which send it to the Platform and log
 * it. SetLastErrorMessage records an error on the Platform instead of sending it to the view.
 */
using System;
using AppMainPlatform.Scpi;
using IFCommon;

namespace AppMainPlatform
{
    #region 定数及び列挙子
    /// <summary>
    /// エラー管理情報
    /// </summary>
    public class ErrorInfo
    {
        private ErrorCode m_ErrorCode;				// エラーコード
        private ErrorEventCode m_ScpiErrorCode;		// Scpi用エラーコード
        private string m_Message;		// エラーメッセージ
        /// <summary>
        /// ScpiErrorCode is what ToScpiErrorCode returns for a code, and Message is what
        /// GetErrorMessage returns. An empty Message makes the send methods skip display entirely.
        /// </summary>
        public ErrorEventCode ScpiErrorCode
        {
            get { return m_ScpiErrorCode; }
            set { m_ScpiErrorCode = value; }
        }
        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="code">エラーコード</param>
        /// <param name="message">エラーメッセージ</param>
        public ErrorInfo(ErrorCode code, ErrorEventCode scpiErrorCode, string message)
        {
            m_ErrorCode = code;
            m_ScpiErrorCode = scpiErrorCode;
            m_Message = message;
        }
    }
    #endregion

    /// <summary>
    /// エラーコントロールクラス：ErrorManagerクラスを見直して単なる機能的なクラスにしたもの
    /// </summary>
    public sealed class ErrorControlCommon
    {
        #region メンバ変数
        /// <summary> エラー管理テーブル </summary>
        private static Platform m_Platform;
        /// <summary>
        /// Indexed by the integer value of ErrorCode: GetErrorMessage and ToScpiErrorCode both read
        /// slot (int)code, so each entry must sit at the index equal to its code's value.
        /// </summary>
        private static ErrorInfo[] m_ErrorTbl;
        /// <summary>
        /// One ViewMsg is reused for every send, and its type and payload are overwritten before
        /// each SendToView call.
        /// </summary>
        private static ViewMsg m_ViewMsg;

        #endregion

        #region シングルトン
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorControlCommon() { }
        /// <summary>
        /// コンストラクタ：プラットフォーム個別のパラメータの初期化はPlatformで
        /// </summary>
        /// <param name="platform">Platform</param>
        public ErrorControlCommon(Platform platform)
        {
            // These are static fields set from an instance constructor, so constructing a second
            // ErrorControlCommon replaces the Platform, ViewMsg and table used by every static
            // method.
            m_Platform = platform;
            m_ViewMsg = new ViewMsg();
            //
            Initialize();
        }
        /// <summary>
        /// 初期化：Platform側の場合
        /// </summary>
        private void Initialize()
        {
            // There are 49 slots, 0 to 48, all filled below. The bound 48 in GetErrorMessage
            // matches this size, so adding an entry means changing both. Entries are placed by
            // index, not by statement order; for example, slot 32 is set between slots 7 and 8.
            m_ErrorTbl = new ErrorInfo[49];     // 要素数はテーブルに登録するエラー数に注意
            m_ErrorTbl[0] = new ErrorInfo(ErrorCode.SaveRecall_NoDisk,
                ErrorEventCode.MissingMedia,
                "No external storage device");
            m_ErrorTbl[1] = new ErrorInfo(ErrorCode.SaveRecall_NoFolder,
                ErrorEventCode.FileNameNotFound,
                "Folder not found");
            m_ErrorTbl[2] = new ErrorInfo(ErrorCode.SaveRecall_NoFile,
                ErrorEventCode.FileNameNotFound,
                "Folder not found");
            m_ErrorTbl[3] = new ErrorInfo(ErrorCode.SaveRecall_NoItemSelected,
                ErrorEventCode.SettingsConflict,
                "Item not selected");
            m_ErrorTbl[4] = new ErrorInfo(ErrorCode.SaveRecall_ReadOnly,
                ErrorEventCode.MassStorageError,
                "Operation failed because write protected");
            m_ErrorTbl[5] = new ErrorInfo(ErrorCode.SaveRecall_FileMaxFull,
                ErrorEventCode.MassStorageError,
                "Either the device has insufficient free space or the 1000 limit on saved files has been reached.");
            m_ErrorTbl[6] = new ErrorInfo(ErrorCode.SaveRecall_FileExists,
                ErrorEventCode.MassStorageError,
                "Specified file already exists");
            m_ErrorTbl[7] = new ErrorInfo(ErrorCode.SaveRecall_SaveFileNameEmpty,
                ErrorEventCode.MassStorageError,
                "Save file name not specified");
            m_ErrorTbl[32] = new ErrorInfo(ErrorCode.TitleNameEmpty,
                ErrorEventCode.MassStorageError,
                "Input title");
            m_ErrorTbl[8] = new ErrorInfo(ErrorCode.SaveRecall_EmptyCapacity,
                ErrorEventCode.MassStorageError,
                "Selected device full");
            m_ErrorTbl[9] = new ErrorInfo(ErrorCode.SaveRecall_WriteError,
                ErrorEventCode.MassStorageError,
                "File write failed");
            m_ErrorTbl[10] = new ErrorInfo(ErrorCode.SaveRecall_ReadError,
                ErrorEventCode.MassStorageError,
                "File read failed");
            m_ErrorTbl[11] = new ErrorInfo(ErrorCode.SaveRecall_HeadOptionError,
                ErrorEventCode.ExecutionError,
                "File read failed (incorrect option configuration)");
            m_ErrorTbl[12] = new ErrorInfo(ErrorCode.SaveRecall_ModelError,
                ErrorEventCode.ExecutionError,
                "File read failed (incorrect model) ");
            // Entries paired with NoError are status texts and confirmation prompts rather than
            // failures, so ToScpiErrorCode gives NoError for them.
            m_ErrorTbl[13] = new ErrorInfo(ErrorCode.SaveRecall_Completed, ErrorEventCode.NoError, "The save processing was completed.");
            m_ErrorTbl[14] = new ErrorInfo(ErrorCode.Recall_Completed, ErrorEventCode.NoError, "The recall processing was completed.");
            m_ErrorTbl[15] = new ErrorInfo(ErrorCode.CopyScreen_Doing, ErrorEventCode.NoError, "Now Copying..");
            m_ErrorTbl[16] = new ErrorInfo(ErrorCode.Recall_Doing, ErrorEventCode.NoError, "Now Recalling..");
            m_ErrorTbl[17] = new ErrorInfo(ErrorCode.Confirmation_FileOverwrite, ErrorEventCode.NoError, "File already exists. Overwrite?");
            m_ErrorTbl[18] = new ErrorInfo(ErrorCode.Confirmation_FileDelete, ErrorEventCode.NoError, "Delete selected files?");
            m_ErrorTbl[19] = new ErrorInfo(ErrorCode.WARNING,
                ErrorEventCode.MissingMedia,
                "Warning");
            m_ErrorTbl[20] = new ErrorInfo(ErrorCode.WARNING_E_Z_DriveNotFound,
                ErrorEventCode.MissingMedia,
                "No external storage device");
            m_ErrorTbl[21] = new ErrorInfo(ErrorCode.WARNING_File_NoSelect,
                ErrorEventCode.MassStorageError,
                "No file selected");
            m_ErrorTbl[22] = new ErrorInfo(ErrorCode.BTN_InvalidButton, ErrorEventCode.SettingsConflict, "Invalid Button");
            m_ErrorTbl[28] = new ErrorInfo(ErrorCode.Out_of_Range, ErrorEventCode.DataOutOfRange, "Input value out of range");
            m_ErrorTbl[29] = new ErrorInfo(ErrorCode.StringLengthOver, ErrorEventCode.StringDataError, "Incorrect string data");
            m_ErrorTbl[30] = new ErrorInfo(ErrorCode.InvalidCharacter_Main, ErrorEventCode.CharacterDataError, "Illegal character in input string");
            m_ErrorTbl[31] = new ErrorInfo(ErrorCode.InvalidCharacter_Sub,
                ErrorEventCode.CharacterDataError,
                "\\ / : * ? \" < > |");
            m_ErrorTbl[33] = new ErrorInfo(ErrorCode.SYS_REBOOT, ErrorEventCode.NoError, "Do you reboot a computer?");
            m_ErrorTbl[23] = new ErrorInfo(ErrorCode.RMT_Undefine_Cmd, ErrorEventCode.UndefinedHeader, "Command header undefined");
            m_ErrorTbl[24] = new ErrorInfo(ErrorCode.RMT_InsufficientData, ErrorEventCode.ParameterNotAllowed, "Incorrect parameter count");
            m_ErrorTbl[25] = new ErrorInfo(ErrorCode.RMT_InvalidStringData, ErrorEventCode.StringDataError, "Incorrect string data");
            m_ErrorTbl[26] = new ErrorInfo(ErrorCode.RMT_InvalidNumericData, ErrorEventCode.NumericDataError, "Incorrect numeric data");
            m_ErrorTbl[27] = new ErrorInfo(ErrorCode.RMT_ParameterError, ErrorEventCode.ParameterError, "Other error");
            // Slots 34 to 48 pair each optical-unit code with the SCPI event code of the same
            // name, except slot 48, which maps to FPGA_Config_Error.
            m_ErrorTbl[34] = new ErrorInfo(ErrorCode.Optical_Error_RAM,
                ErrorEventCode.Optical_Error_RAM,
                "Optical Unit failed memory test at boot");
            m_ErrorTbl[35] = new ErrorInfo(ErrorCode.Optical_Error_Slit_1, 
                ErrorEventCode.Optical_Error_Slit_1,
                "Slit 1 error in Optical Unit ");
            m_ErrorTbl[36] = new ErrorInfo(ErrorCode.Optical_Error_Slit_2,
                ErrorEventCode.Optical_Error_Slit_2,
                "Slit 2 error in Optical Unit ");
            m_ErrorTbl[37] = new ErrorInfo(ErrorCode.Optical_Error_Wl_Align,
                ErrorEventCode.Optical_Error_Wl_Align,
                "Optical Unit failed alignment adjustment");
            m_ErrorTbl[38] = new ErrorInfo(ErrorCode.Optical_Error_Opt_ATT,
                ErrorEventCode.Optical_Error_Opt_ATT,
                "Optical attenuator error");
            m_ErrorTbl[39] = new ErrorInfo(ErrorCode.Optical_Error_CHOP,
                ErrorEventCode.Optical_Error_CHOP,
                "Optical Error (CHOP)");
            m_ErrorTbl[40] = new ErrorInfo(ErrorCode.Optical_Error_Light_Source,
                ErrorEventCode.Optical_Error_Light_Source,
                "Optional light source error");
            m_ErrorTbl[41] = new ErrorInfo(ErrorCode.Optical_Error_Grating,
                ErrorEventCode.Optical_Error_Grating,
                "Optical Unit failed grating control");
            m_ErrorTbl[42] = new ErrorInfo(ErrorCode.Optical_Error_Offset,
                ErrorEventCode.Optical_Error_Offset,
                "Optical Unit failed offset adjustment\nCheck no optical power input.");
            m_ErrorTbl[43] = new ErrorInfo(ErrorCode.Optical_Error_Over_Power,
                ErrorEventCode.Optical_Error_Over_Power,
                "Optical input power too high\nInsert attenuator or decrease input level.");
            m_ErrorTbl[44] = new ErrorInfo(ErrorCode.Optical_Error_Firmwere,
                ErrorEventCode.Optical_Error_Firmwere,
                "Optical Unit failed program test\nContact Rendalor or representative.");
            m_ErrorTbl[45] = new ErrorInfo(ErrorCode.Optical_Error_Cal_Data,
                ErrorEventCode.Optical_Error_Cal_Data,
                "Optical Unit failed calibration data test\nContact Rendalor or representative.");
            m_ErrorTbl[46] = new ErrorInfo(ErrorCode.Optical_Error_FPGA,
                ErrorEventCode.Optical_Error_FPGA,
                "Optical Unit failed FPGA data test \nContact Rendalor or representative.");
            m_ErrorTbl[47] = new ErrorInfo(ErrorCode.Optical_Error,
                ErrorEventCode.Optical_Error,
                "Error in Optical Unit");
            m_ErrorTbl[48] = new ErrorInfo(ErrorCode.Optical_Warning_FPGA_Config,
                ErrorEventCode.FPGA_Config_Error,
                "FPGA Config Error");
        }
        #endregion

        #region メソッド
        /// <summary>
        /// エラーコードによるメッセージ表示
        /// </summary>
        /// <param name="eErrorCode">メッセージコード</param>
        public static void SendError(ErrorCode eErrorCode)
        {
            // An empty additional text still shows the main message; only an empty main message
            // suppresses output.
            SendError(eErrorCode, "");
        }
        public static void SendError(ErrorCode eErrorCode, ErrorCode eAddErrorCode)
        {
            // Both codes go through GetErrorMessage, so an out-of-range additional code yields an
            // empty sub text while the main message is still shown.
            string szErrorMsg = GetErrorMessage(eErrorCode);
            string szAddMsg = GetErrorMessage(eAddErrorCode);
            SendError(szErrorMsg, szAddMsg, eErrorCode);
        }
        public static void SendError(ErrorCode eErrorCode, ParamBaseDoc CDocParam)
        {
			// The main text comes from the code, and CreateRangeErrorMessage builds the sub text
			// listing the parameter's max and min limits.
			string szRangeMessage = "";
			string szErrorMsg = "";
			CreateRangeErrorMessage(eErrorCode, CDocParam, out szErrorMsg, out szRangeMessage);
			SendError(szErrorMsg, szRangeMessage, eErrorCode);
		}
		public static void SendError(ErrorCode eErrorCode, string szAddMessage)
        {
            SendError(GetErrorMessage(eErrorCode), szAddMessage, eErrorCode);
        }

        public static void SendError(string szMessage, string szAddMessage)
        {
            // With no code given, SaveRecall_NoDisk is passed only as the numeric code attached to
            // the MessageInfo; the text shown is the caller's.
            SendError(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
        }

		public static void SendError(string szMessage, string szAddMessage, ErrorCode eErrorCode)
		{
			// GetErrorMessage returns an empty string for unknown codes, so this check drops them
			// silently. The ERROR type distinguishes these messages from SendMessage's WARNING.
			if (szMessage != "")
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;

				SendErrorToView(szMessage, szAddMessage, (int)eErrorCode);
			}
		}

		/// <summary>
        /// エラーコードによるメッセージ表示
        /// </summary>
        /// <param name="eErrorCode">メッセージコード</param>
		public static void SendMessage(ErrorCode eErrorCode)
        {
            SendMessage(eErrorCode, "");
        }

        public static void SendMessage(ErrorCode eErrorCode, ErrorCode eAddErrorCode)
        {
            string szMessage = GetErrorMessage(eErrorCode);
            string szAddMsg = GetErrorMessage(eAddErrorCode);
            SendMessage(szMessage, szAddMsg, eErrorCode);
        }

        public static void SendMessage(ErrorCode eErrorCode, string szAddMessage)
        {
            SendMessage(GetErrorMessage(eErrorCode), szAddMessage, eErrorCode);
        }

        public static void SendMessage(string szMessage, string szAddMessage)
        {
            SendMessage(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
        }

        /// <summary>Save/Recallの表示に使用</summary>
        /// <param name="szMessage">表示文字列</param>
        /// <param name="nDriveIndex">ドライブ名</param>
        /// <param name="szFileName">ファイル名</param>
        public static void SendMessage(string szMessage, int nDriveIndex, string szFileName)
        {
            // Looks up the drive name by index in FileControl.DriveNameAll and wraps it in
            // parentheses before the file name; for example, drive "D" and file "a.txt" give "(D)
            // a.txt".
            string szDrive = FileControl.DriveNameAll[nDriveIndex];
            string szAddMessage = "(" + szDrive + ") " + szFileName;

            SendMessage(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
        }

        /// <summary>Save/Recallの表示に使用</summary>
        /// <param name="szMessage">表示文字列</param>
        /// <param name="szDrive">ドライブ文字列</param>
        /// <param name="szFileName">ファイル名</param>
        public static void SendMessage(string szMessage, string szDrive, string szFileName)
        {
            string szAddMessage = "(" + szDrive + ") " + szFileName;

            SendMessage(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
        }

		/// <summary>Save/Recallの表示に使用</summary>
		/// <param name="szMessage">表示文字列</param>
		/// <param name="szAddMessage">追加文字列</param>
		/// <param name="eErrorCode">エラーコード</param>
		public static void SendMessage(string szMessage, string szAddMessage, ErrorCode eErrorCode)
		{
			// Applies the same empty-text filter as SendError, but the view receives the message
			// as a WARNING.
			if (szMessage != "")
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.WARNING;

				SendErrorToView(szMessage, szAddMessage, (int)eErrorCode);
			}
		}

		/// <summary>
		/// Callers set SaViewMsgType on the shared ViewMsg before this runs. The same MessageInfo
		/// is then sent to the view and written to the log as an ErrorShow entry.
		/// </summary>
		private static void SendErrorToView(string szMessage, string szAddMessage, int nErrorCode)
		{
			MessageInfo Info = new MessageInfo(szMessage, szAddMessage, nErrorCode);

            // メッセージを画面へ送信して表示させる
            m_ViewMsg.Obj = Info;
			m_Platform.SendToView(m_ViewMsg);

			LogWrapperPlatform.Instance().ErrorLogPlatform(LogWrapperPlatform.ErrorType.ErrorShow, null, Info);
		}

		/// <summary>
        /// エラーコードによるメッセージ表示
        /// </summary>
        /// <param name="eErrorCode">メッセージコード</param>
		public static void SendErrorOnRemote(ErrorCode eErrorCode)
		{
			SendErrorOnRemote(eErrorCode, "");
		}

		public static void SendErrorOnRemote(ErrorCode eErrorCode, ErrorCode eAddErrorCode)
		{
			string szErrorMsg = GetErrorMessage(eErrorCode);
			string szAddMsg = GetErrorMessage(eAddErrorCode);
			SendErrorOnRemote(szErrorMsg, szAddMsg, eErrorCode);
		}

		public static void SendErrorOnRemote(ErrorCode eErrorCode, string szAddMessage)
		{
			SendErrorOnRemote(GetErrorMessage(eErrorCode), szAddMessage, eErrorCode);
		}

		public static void SendErrorOnRemote(string szMessage, string szAddMessage)
		{
			SendErrorOnRemote(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
		}

		public static void SendErrorOnRemote(string szMessage, string szAddMessage, ErrorCode eErrorCode)
		{
			// Unlike SendError, a remote error also sets the Platform's SCPI error event code,
			// mapped through the table, after the view has been notified.
			if (szMessage != "")
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;

				SendErrorToViewOnRemote(szMessage, szAddMessage, (int)eErrorCode);

                m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(eErrorCode));
			}
		}

		/// <summary>
        /// エラーコードによるメッセージ表示
        /// </summary>
        /// <param name="eErrorCode">メッセージコード</param>
		public static void SendMessageOnRemote(ErrorCode eErrorCode)
		{
			SendMessageOnRemote(eErrorCode, "");
		}

		public static void SendMessageOnRemote(ErrorCode eErrorCode, ErrorCode eAddErrorCode)
		{
			string szMessage = GetErrorMessage(eErrorCode);
			string szAddMsg = GetErrorMessage(eAddErrorCode);
			SendMessageOnRemote(szMessage, szAddMsg, eErrorCode);
		}

		public static void SendMessageOnRemote(ErrorCode eErrorCode, string szAddMessage)
		{
			SendMessageOnRemote(GetErrorMessage(eErrorCode), szAddMessage, eErrorCode);
		}

		public static void SendMessageOnRemote(string szMessage, string szAddMessage)
		{
			SendMessageOnRemote(szMessage, szAddMessage, ErrorCode.SaveRecall_NoDisk);
		}

		/// <summary>Save/Recallの表示に使用</summary>
		/// <param name="szMessage">表示文字列</param>
		/// <param name="szAddMessge">追加文字列</param>
		/// <param name="eErrorCode">エラーコード</param>
		public static void SendMessageOnRemote(string szMessage, string szAddMessge, ErrorCode eErrorCode)
		{
			// Same as SendErrorOnRemote except the view type is WARNING. The SCPI event code is
			// still set, which gives NoError for the table's NoError entries.
			if (szMessage != "")
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.WARNING;

				SendErrorToViewOnRemote(szMessage, szAddMessge, (int)eErrorCode);

                m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(eErrorCode));
			}
		}

		private static void SendErrorToViewOnRemote(string szMessage, string szAddMessage, int nErrorCode)
		{
            // Takes the command string currently held by the Platform's Remote object, so the
            // shown and logged message carries the remote command.
            string szRemoteCommand = m_Platform.Remote.GetCommandString();
			SendErrorToViewOnRemote(szMessage, szAddMessage, nErrorCode, szRemoteCommand);
		}

		private static void SendErrorToViewOnRemote(string szMessage, string szAddMessage, int nErrorCode, string szRemoteCommand)
		{
			MessageInfo Info = new MessageInfo(szMessage, szAddMessage, nErrorCode);

            Info.strRemoteCommand = szRemoteCommand;

			// メッセージを画面へ送信して表示させる
            m_ViewMsg.Obj = Info;
			m_Platform.SendToView(m_ViewMsg);

			LogWrapperPlatform.Instance().ErrorLogPlatform(LogWrapperPlatform.ErrorType.ErrorShow, null, Info);
		}

		/// <summary>
		/// Records the code's text as the Platform's last error instead of sending it to the view;
		/// an unknown code, with empty text, changes nothing.
		/// </summary>
		public static void SetLastErrorMessage(ErrorCode MainCode)
		{
			string strMainCodeMsg = GetErrorMessage(MainCode);
			if (strMainCodeMsg != "")
			{
				// 最後のエラーメッセージをセットする
				m_Platform.SetLastError(new MessageInfo(strMainCodeMsg), true);
                // This overload assigns the SCPI code through the ScpiErrEvtCode property, while
                // the other two call SetScpiErrorEventCode.
                m_Platform.ScpiErrEvtCode = ToScpiErrorCode(MainCode);
			}
		}

		/// <summary>
		/// The sub code's text becomes the additional text, and the main code's integer value is
		/// stored in the MessageInfo.
		/// </summary>
		public static void SetLastErrorMessage(ErrorCode MainCode, ErrorCode SubCode)
		{
			string strMainCodeMsg = GetErrorMessage(MainCode);
			string strSubCodeMsg = GetErrorMessage(SubCode);
			if (strMainCodeMsg != "")
			{
				// 最後のエラーメッセージをセットする
				m_Platform.SetLastError(new MessageInfo(strMainCodeMsg, strSubCodeMsg, (int)MainCode), true);
                m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(MainCode));
			}
		}

		/// <summary>
		/// Stores the code's text, together with the parameter's limit text from
		/// CreateRangeErrorMessage, as the last error.
		/// </summary>
		public static void SetLastErrorMessage(ErrorCode code, ParamBaseDoc param)
		{
			string strMainCodeMsg;
			string strSubCodeMsg;
			CreateRangeErrorMessage(code, param, out strMainCodeMsg, out strSubCodeMsg);
			if (strMainCodeMsg != "")
			{
				// 最後のエラーメッセージをセットする
                m_Platform.SetLastError(new MessageInfo(strMainCodeMsg, strSubCodeMsg, (int)code), true);
                m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}

		/// <summary>
        /// エラーコードからエラーメッセージを文字列で返す．
        /// </summary>
        /// <param name="code">エラーコード</param>
        /// <returns>文字列</returns>
        public static string GetErrorMessage(ErrorCode code)
        {
			// Codes outside 0 to 48 return an empty string, which every send method and
			// SetLastErrorMessage treats as "show nothing". For example, a code with value 49 is
			// ignored rather than indexing past the table.
			if ((int)code > 48 || (int)code < 0)
			{
				return "";
			}
			return m_ErrorTbl[(int)code].Message;
		}

		/// <summary>
		/// パラメータ値に対しての範囲エラーメッセージ
		/// ・メインメッセージ
		/// ・サブメッセージをそれぞれを返す
		/// </summary>
		public static void CreateRangeErrorMessage(ErrorCode code, ParamBaseDoc param, out string szMainMsg, out string szSubMsg)
		{
			string strSubCodeMsg = null;

			// List and string parameters get their limits without a unit. The last branch covers
			// any other parameter type and appends a unit only for a DocParamNum whose Unit is
			// non-empty.
			if (param is DocParamList)
			{
				strSubCodeMsg
						= "Max limit = " + param.RangeMaxString + "\n"
						+ "Min limit = " + param.RangeMinString;
			}
			else if (param is DocParamString)
			{
				strSubCodeMsg
						= "Max limit = " + param.RangeMaxString + "\n"
						+ "Min limit = " + param.RangeMinString;
			}
			else
			{
				string Unit = "";
				// For example, RangeMaxString "10", RangeMinString "-5" and Unit "dB" give "Max
				// limit = 10dB\nMin limit = -5dB".
				if ((param is DocParamNum) && (((DocParamNum)param).Unit.Length > 0))
				{
					Unit = ((DocParamNum)param).Unit;
				}
				strSubCodeMsg
					= "Max limit = " + param.RangeMaxString + Unit + "\n"
					+ "Min limit = " + param.RangeMinString + Unit;
			}
			// The main text is looked up independently of the parameter, so an unknown code gives
			// an empty main text and the callers then show or record nothing.
			string strMainCodeMsg = GetErrorMessage(code);
			szMainMsg = strMainCodeMsg;
			szSubMsg = strSubCodeMsg;
		}

		/// <summary>
		/// 指定時間以上が経過するまでスレッドを待機させる。
		/// 規定時間を経過している場合、スレッドの待機は行わない。
		/// </summary>
		/// <param name="nStartTickTime">処理開始時の Environment.TickCount の値</param>
		/// <param name="nMinTime">最低経過時間[ms]</param>
		public static void ThreadDistanceSleep(int nStartTickTime, int nMinTime)
		{
			int nEndTickTime = System.Environment.TickCount;
			// Example: a start tick of 1000, a current tick of 1300 and nMinTime 500 give
			// nDuration 300 and a 200 ms sleep, while 600 ms already elapsed gives no sleep. A
			// negative difference skips the sleep, so the sleep never exceeds nMinTime, and
			// nMinTime of 0 or less never sleeps.
			int nDuration = nEndTickTime - nStartTickTime;

			if ((nMinTime > nDuration) && (nDuration >= 0))
			{
				System.Threading.Thread.Sleep(nMinTime - nDuration);
			}
		}

        /// <summary>
        /// Returns the SCPI event code stored in slot (int)code of the table. The remote send
        /// methods and SetLastErrorMessage use it to set the Platform's SCPI error state.
        /// </summary>
        public static ErrorEventCode ToScpiErrorCode(ErrorCode code)
        {
            ErrorEventCode result = m_ErrorTbl[(int)code].ScpiErrorCode;
            return result;
        }
    }
    #endregion

}
