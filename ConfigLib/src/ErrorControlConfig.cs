/*
 * Looks up, shows and logs the configuration application's error and status messages, keyed by
 * ErrorCodeId_Config. Constructing an instance fills static state that every static method then
 * uses: the platform, one reusable ViewMsg, and a table mapping each code to its display text and
 * SCPI error event code. The send methods first check the code against a fixed list of fatal
 * codes, which fire FatalEvent asynchronously instead of displaying anything. Otherwise they look
 * up the text, set the message type on the shared ViewMsg, hand it to the platform's view and
 * write a log line. The remote variants also prepend the current remote command and set the SCPI
 * event code. A separate pair of methods stores the last message pair for later retrieval.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using AppMainPlatform;
using Scpi = AppMainPlatform.Scpi;

namespace ConfigLib
{
	/// <summary>
	/// ErrorMessage の処理を定義するクラスです。
	/// </summary>
	public sealed class ErrorControlConfig
	{
		// Windows API SetForegroundWindow の宣言
		[DllImport("USER32.DLL", CharSet = CharSet.Auto)]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("USER32.DLL", CharSet = CharSet.Auto)]
		private static extern IntPtr GetForegroundWindow();
		
		//フィールド
		private static string m_ErrorMsg1 = "";	//エラーメッセージ
		private static string m_ErrorMsg2 = "";	//エラーメッセージ
		/// <summary>
		/// This is first set from the code passed to SetErrorMessageOnly and can then be
		/// overwritten by that method's text search, so it may end up holding a different index
		/// than the one the caller passed.
		/// </summary>
		private static int m_ErrCode = 0;		//エラーコード
		/// <summary>
		/// When true, SendErrorToLog and SendError_ForRemote_ErrorToLog only write the log and skip
		/// the view. It starts false and changes only through SetErrorToLog.
		/// </summary>
		private static bool m_IsErrorToLog = false;

		//定義変数
		/// <summary>
		/// Platformクラス
		/// </summary>
		private static Platform m_Platform = null;	
		/// <summary>
		/// ErrorMsg構造体
		/// </summary>
		private static ErrorInfo[] m_ErrorTbl = null;
		/// <summary>
		/// Viewクラスへデータ送信構造体
		/// </summary>
		private static ViewMsg m_ViewMsg = null;
		/// <summary>
		/// 致命的なエラー
		/// Errorがここで定義されているエラーだった場合、
		/// シャットダウンする
		/// </summary>
		private static ErrorCodeId_Config[] m_FatalErrorId = new ErrorCodeId_Config[]{
			ErrorCodeId_Config.IllegalErr,
			ErrorCodeId_Config.SystemErr,
			ErrorCodeId_Config.FROMReadErr,
			ErrorCodeId_Config.FROMWriteErr,
			ErrorCodeId_Config.MemAccessErr,
			ErrorCodeId_Config.ServiceLayerErr,
			ErrorCodeId_Config.MsgSendError,
			ErrorCodeId_Config.CreateVersionXmlFileFail,
			ErrorCodeId_Config.XmlAccessErr
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ErrorControlConfig()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォーム</param>
		public ErrorControlConfig( Platform platform )
		{
			// These are static fields assigned from an instance constructor, so every static
			// method below depends on at least one instance having been built first. Building
			// another instance replaces the platform, the ViewMsg and the table for all callers.
			m_Platform = platform;
			// One ViewMsg is shared by every send method. Each method sets SaViewMsgType and Obj
			// on it just before SendToView, so the type must be set before the helper that fills
			// Obj and sends it.
			m_ViewMsg = new ViewMsg();
			initialize();
		}

		/// <summary>
		/// 初期化処理
		///
		/// エラーの種類を定義しています。
		/// </summary>
		private void initialize()
		{
			// The table length is the numeric value of Dummy, and lookups index it by (int)code.
			// Because the highest slot assigned below is 144, Dummy must be greater than 144, or
			// the assignment throws IndexOutOfRangeException. Any slot below Dummy that no line
			// fills stays null.
			m_ErrorTbl = new ErrorInfo[(int)ErrorCodeId_Config.Dummy];

			// Slots 0 through 8 hold exactly the nine codes in m_FatalErrorId. The send methods
			// stop at IsFatalError before reading these entries. GetErrorMessage,
			// GetScpiErrorEventCode and SetErrorMessageOnly can still return their text and SCPI
			// code.
			m_ErrorTbl[0] = new ErrorInfo
				(ErrorCodeId_Config.IllegalErr,
				Scpi.ErrorEventCode.OperationComplete,
				"This application has performed an\nillegal\noperation and will be\nshut down.");
			// Slot 49 repeats slot 0's text but is not in the fatal list, so sending it takes the
			// normal display path. Because the texts are identical, the text search in
			// SetErrorMessageOnly maps this message back to index 0, not 49.
			m_ErrorTbl[49] = new ErrorInfo
				(ErrorCodeId_Config.AppIllegalOpAndShutdown,
				Scpi.ErrorEventCode.OperationComplete,
				"This application has performed an\nillegal\noperation and will be\nshut down.");
			m_ErrorTbl[1] = new ErrorInfo
				(ErrorCodeId_Config.SystemErr,
				Scpi.ErrorEventCode.OperationComplete,
				"System Error");
			m_ErrorTbl[2] = new ErrorInfo
				(ErrorCodeId_Config.FROMReadErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Flash ROM Read Access Error");
			m_ErrorTbl[3] = new ErrorInfo
				(ErrorCodeId_Config.FROMWriteErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Flash ROM Write Access Error");
			m_ErrorTbl[4] = new ErrorInfo
				(ErrorCodeId_Config.MemAccessErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Access Error");
			m_ErrorTbl[5] = new ErrorInfo
				(ErrorCodeId_Config.ServiceLayerErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Service Layer Access Error");
			m_ErrorTbl[6] = new ErrorInfo
				(ErrorCodeId_Config.MsgSendError,
				Scpi.ErrorEventCode.OperationComplete,
				"System Error::Message Send Error");
			m_ErrorTbl[7] = new ErrorInfo
				(ErrorCodeId_Config.CreateVersionXmlFileFail,
				Scpi.ErrorEventCode.OperationComplete,
				"Can't create xml file for version\ninformation.");	
			// This entry carries DeviceSpecificError rather than OperationComplete. Because
			// XmlAccessErr is fatal, no send method ever passes that SCPI code to the platform.
			m_ErrorTbl[8] = new ErrorInfo
				(ErrorCodeId_Config.XmlAccessErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"XML File Access Error");	

			//Config App 2007.04.02
			m_ErrorTbl[84] = new ErrorInfo
				(ErrorCodeId_Config.ServiceLayerErrorExeDisplay,
				Scpi.ErrorEventCode.OperationComplete,
				"Service Layer Access Error");

			//License 2007.06.28
			m_ErrorTbl[59] = new ErrorInfo
				(ErrorCodeId_Config.SoftLicenseMemAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");
			// Slots 52, 59 to 62, 65, 66, 80 and 81 all share the text "Memory Read Access Error".
			// A lookup by text cannot tell them apart, and SetErrorMessageOnly resolves every one
			// of them to 52, the lowest of these indices.
			m_ErrorTbl[60] = new ErrorInfo
				(ErrorCodeId_Config.OptionInfoMemAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");
			m_ErrorTbl[61] = new ErrorInfo
				(ErrorCodeId_Config.SoftLicenseViewReadError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");
			m_ErrorTbl[62] = new ErrorInfo
				(ErrorCodeId_Config.SgLicenseReadError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");
			m_ErrorTbl[65] = new ErrorInfo
				(ErrorCodeId_Config.SystemViewAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");
			m_ErrorTbl[66] = new ErrorInfo
				(ErrorCodeId_Config.RenewListSoftLicenseAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");

			//SysInfo,Application 2007.04.23
			m_ErrorTbl[52] = new ErrorInfo
				(ErrorCodeId_Config.ComDataMemReadError,
				Scpi.ErrorEventCode.OperationComplete,
				"Memory Read Access Error");

			//ParamManager 2007.06.04
			m_ErrorTbl[80] = new ErrorInfo
				(ErrorCodeId_Config.MemoryReadErrorExePmod,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Memory Read Access Error");
			// The SCPI code is stored separately from the text. Slot 80 reports
			// DeviceSpecificError while slot 52, with the same words, reports OperationComplete,
			// so remote callers can distinguish them even though the user sees the same message.
			m_ErrorTbl[81] = new ErrorInfo
				(ErrorCodeId_Config.MemoryReadErrorLastParam,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Memory Read Access Error");
			m_ErrorTbl[82] = new ErrorInfo
				(ErrorCodeId_Config.MemoryWriteErrorExePmod,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Memory Write Access Error");
			m_ErrorTbl[83] = new ErrorInfo
				(ErrorCodeId_Config.MemoryWriteErrorLastParam,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Memory Write Access Error");


			//version constract error
			m_ErrorTbl[63] = new ErrorInfo
				(ErrorCodeId_Config.SoftwareVersionAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Access Error");
			m_ErrorTbl[64] = new ErrorInfo
				(ErrorCodeId_Config.SoftwareVersionXSLAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"XSL File Access Error");

			
			//app load
			m_ErrorTbl[47] = new ErrorInfo
				(ErrorCodeId_Config.AppSwtXmlAccessError,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"XML File Access Error");
			// Slots 47 and 48 sit next to each other but carry different SCPI codes:
			// DeviceSpecificError for the access failure and OperationComplete for the format
			// failure.
			m_ErrorTbl[48] = new ErrorInfo
				(ErrorCodeId_Config.AppSwtXmlFormatError,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Format Error");

			//hardinfo
			m_ErrorTbl[51] = new ErrorInfo
				(ErrorCodeId_Config.XmlAccessErrorBoardRev,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Access Error");

			//FPGA
			m_ErrorTbl[71] = new ErrorInfo
				(ErrorCodeId_Config.FpgaVersionXmlAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Access Error");

			// Config AppCommand用
			m_ErrorTbl[93] = new ErrorInfo
				(ErrorCodeId_Config.XMLErrorLastParamConfig,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"XML File Access Error");
			m_ErrorTbl[94] = new ErrorInfo
				(ErrorCodeId_Config.XMLErrorSaveRecall,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Access Error");

			//ConfigAppError immidiate
			m_ErrorTbl[85] = new ErrorInfo
				(
				ErrorCodeId_Config.SystemErrorConfigAppCmdScreenClose,
				Scpi.ErrorEventCode.OperationComplete,
				"System Error"
				);
			// These four "System Error" entries differ only in SCPI code. The screen open and
			// close variants report OperationComplete, while the notify and parameter-set variants
			// report DeviceSpecificError.
			m_ErrorTbl[86] = new ErrorInfo
				(
				ErrorCodeId_Config.SystemErrorConfigAppCmdScreenOpen,
				Scpi.ErrorEventCode.OperationComplete,
				"System Error"
				);
			m_ErrorTbl[87] = new ErrorInfo
				(
				ErrorCodeId_Config.SystemErrorConfigAppmgrSendNotify,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"System Error"
				);
			m_ErrorTbl[88] = new ErrorInfo
				(
				ErrorCodeId_Config.SystemErrorConfigParameterSet,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"System Error"
				);

			// From here the entries map to specific SCPI error classes. For example, RangeError in
			// slot 10 gives DataOutOfRange, which the remote senders pass to
			// SetScpiErrorEventCode.
			m_ErrorTbl[9] = new ErrorInfo
				(ErrorCodeId_Config.InLoading,
				Scpi.ErrorEventCode.SettingsConflict,
				"Not available in Application Loading");
			m_ErrorTbl[10] = new ErrorInfo
				(ErrorCodeId_Config.RangeError,
				Scpi.ErrorEventCode.DataOutOfRange,
				"Input value out of range");
			// The port limits are written literally into the text. Changing the range that is
			// actually accepted elsewhere will not update what the user is shown.
			m_ErrorTbl[11] = new ErrorInfo
				(ErrorCodeId_Config.EthernetPortOut,
				Scpi.ErrorEventCode.DataOutOfRange,
				"Input value out of range\nMax limit = 65535 \nMin limit = 49152");
			// The address limits are likewise fixed text, including the spaces after the maximum
			// value, so the message must be edited by hand if the range changes.
			m_ErrorTbl[12] = new ErrorInfo
				(ErrorCodeId_Config.GPIBAddressOut,
				Scpi.ErrorEventCode.DataOutOfRange,
				"Input value out of range\nMax limit = 30    \nMin limit = 0");
			m_ErrorTbl[13] = new ErrorInfo
				(ErrorCodeId_Config.DataNotFoundError,
				Scpi.ErrorEventCode.ExecutionError,
				"Execution error data not found");

			//2007.05.30 add 2
			m_ErrorTbl[14] = new ErrorInfo
				(ErrorCodeId_Config.DiskFull,
				Scpi.ErrorEventCode.ExecutionError,
				"Selected device full");
			m_ErrorTbl[15] = new ErrorInfo
				(ErrorCodeId_Config.NoMediaError,
				Scpi.ErrorEventCode.MissingMedia,
				"No external storage device");
			m_ErrorTbl[16] = new ErrorInfo
				(ErrorCodeId_Config.MediaProtected,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");
			m_ErrorTbl[17] = new ErrorInfo
				(ErrorCodeId_Config.NoFile,
				Scpi.ErrorEventCode.ExecutionError,
				"File not found");
			m_ErrorTbl[18] = new ErrorInfo
				(ErrorCodeId_Config.ReadWriteError,
				Scpi.ErrorEventCode.ExecutionError,
				"Read/Write Error");
			m_ErrorTbl[19] = new ErrorInfo
				(ErrorCodeId_Config.NoFormatted,
				Scpi.ErrorEventCode.CorruptMedia,
				"Media is not formatted");
			m_ErrorTbl[20] = new ErrorInfo
				(ErrorCodeId_Config.DiffModel,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The model of the main instrument\nis different.");
			m_ErrorTbl[21] = new ErrorInfo
				(ErrorCodeId_Config.NoOption,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The option configuration is\ndifferent." );
			m_ErrorTbl[22] = new ErrorInfo
				(ErrorCodeId_Config.NoSetOption,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			// Slot 36 is filled out of source order. Only the index in brackets matters, and it
			// must agree with the numeric value of OptionRegstErr.
			m_ErrorTbl[36] = new ErrorInfo
				(ErrorCodeId_Config.OptionRegstErr,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			m_ErrorTbl[23] = new ErrorInfo
				(ErrorCodeId_Config.Undefined,
				Scpi.ErrorEventCode.CommandHeaderError,
				"Command header undefined");
			m_ErrorTbl[24] = new ErrorInfo
				(ErrorCodeId_Config.DevNotFoundErr,
				Scpi.ErrorEventCode.ExecutionError,
				"No external storage device");
			// Slots 24 and 54 share the text "No external storage device" with slots 15 and 91,
			// though some carry ExecutionError and others MissingMedia. A text search always lands
			// on 15.
			m_ErrorTbl[54] = new ErrorInfo
				(ErrorCodeId_Config.DeviceNotFound,
				Scpi.ErrorEventCode.ExecutionError,
				"No external storage device");
			m_ErrorTbl[55] = new ErrorInfo
				(ErrorCodeId_Config.FolderNotFound,
				Scpi.ErrorEventCode.FileNameNotFound,
				"Folder not found");
			m_ErrorTbl[25] = new ErrorInfo
				(ErrorCodeId_Config.DecryptionErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in the decryption of the\nlicense file.");
			m_ErrorTbl[26] = new ErrorInfo
				(ErrorCodeId_Config.ParamErr,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			m_ErrorTbl[27] = new ErrorInfo
				(ErrorCodeId_Config.AppNotFoundErr,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			m_ErrorTbl[28] = new ErrorInfo
				(ErrorCodeId_Config.ReadOnlyErr,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");
			m_ErrorTbl[29] = new ErrorInfo
				(ErrorCodeId_Config.NoInstInfoFileErr,
				Scpi.ErrorEventCode.ExecutionError,
				"The installation execution file is\nnot found.");
			m_ErrorTbl[30] = new ErrorInfo
				(ErrorCodeId_Config.NoLiceInfoFileErr,
				Scpi.ErrorEventCode.ExecutionError,
				"The license file is not found.");
			m_ErrorTbl[31] = new ErrorInfo
				(ErrorCodeId_Config.BrokenLiceInfoFileErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The specified file is not\nlicense file.");
			m_ErrorTbl[32] = new ErrorInfo
				(ErrorCodeId_Config.NoLiceAppErr,
				Scpi.ErrorEventCode.SettingsConflict,
				"The specified application software\ndoesn't have the license.");
			m_ErrorTbl[33] = new ErrorInfo
				(ErrorCodeId_Config.AppRegstErr,
				Scpi.ErrorEventCode.SettingsConflict,
				"The specified application software\nhas already been registered.");
			m_ErrorTbl[34] = new ErrorInfo
				(ErrorCodeId_Config.NoAppRegstErr,
				Scpi.ErrorEventCode.SettingsConflict,
				"The specified application software\nis not registered.");
			m_ErrorTbl[35] = new ErrorInfo
				(ErrorCodeId_Config.FunctionFullErr,
				Scpi.ErrorEventCode.SettingsConflict,
				"The specified application has already been registered.");
			m_ErrorTbl[37] = new ErrorInfo
				(ErrorCodeId_Config.MechaSwRegstErr,
				Scpi.ErrorEventCode.SettingsConflict,
				"The specified Mechanical Switch is\nnot set.");
			m_ErrorTbl[38] = new ErrorInfo
				(ErrorCodeId_Config.FolderMakeErr,
				Scpi.ErrorEventCode.OperationComplete,
				"It fails in making the folder.");
			m_ErrorTbl[39] = new ErrorInfo
				(ErrorCodeId_Config.FolderNumErr,
				Scpi.ErrorEventCode.OperationComplete,
				"It failed in the confirmation of\nthe number of files.");
			m_ErrorTbl[40] = new ErrorInfo
				(ErrorCodeId_Config.FileNumLimtErr,
				Scpi.ErrorEventCode.OperationComplete,
				"A save file number reached the maximum.");
			m_ErrorTbl[41] = new ErrorInfo
				(ErrorCodeId_Config.MakeCopyScreenErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Screen Hard Copy failed");
			m_ErrorTbl[97] = new ErrorInfo
				(ErrorCodeId_Config.InsufficientData,
				Scpi.ErrorEventCode.MissingParameter,
				"Incorrect parameter count" );
			m_ErrorTbl[98] = new ErrorInfo
				(ErrorCodeId_Config.InvalidStringData,
				Scpi.ErrorEventCode.StringDataError,
				"Incorrect string data");
			m_ErrorTbl[99] = new ErrorInfo
				(ErrorCodeId_Config.InvalidNumericData,
				Scpi.ErrorEventCode.NumericDataError,
				"Incorrect numeric data");


			//2007.06.05 add 3
			m_ErrorTbl[42] = new ErrorInfo
				(ErrorCodeId_Config.AppSoftwareRegisted,
				Scpi.ErrorEventCode.OperationComplete,
				"The application software is\nregistered in all functions.");
			m_ErrorTbl[43] = new ErrorInfo
				(ErrorCodeId_Config.HardOptionIllegal,
				Scpi.ErrorEventCode.OperationComplete,
				"The number of hard option information\nis illegal.");
			m_ErrorTbl[44] = new ErrorInfo
				(ErrorCodeId_Config.WaitReactivated,
				Scpi.ErrorEventCode.OperationComplete,
				"Wait for restarting automatically.");
			m_ErrorTbl[45] = new ErrorInfo
				(ErrorCodeId_Config.CheckedFileMove,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you move selected file?\nAt the move destination");
			m_ErrorTbl[46] = new ErrorInfo
				(ErrorCodeId_Config.CheckedFileCopy,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you copy selected file?\nAt the copy destination");
			m_ErrorTbl[50] = new ErrorInfo
				(ErrorCodeId_Config.AppSoftwareNotFound,
				Scpi.ErrorEventCode.OperationComplete,
				"The specified application software\nis not found.");
			m_ErrorTbl[53] = new ErrorInfo
				(ErrorCodeId_Config.ComEthenetNotAble,
				Scpi.ErrorEventCode.OperationComplete,
				"Ethernet information was not able\nto be acquired from the system.");


			//2007.06.08 add 4
			m_ErrorTbl[56] = new ErrorInfo
				(ErrorCodeId_Config.FileListFailed,
				Scpi.ErrorEventCode.OperationComplete,
				"It failed in the acquisition of\nthe file list.");
			m_ErrorTbl[57] = new ErrorInfo
				(ErrorCodeId_Config.InstallExeNotFound,
				Scpi.ErrorEventCode.ExecutionError,
				"The installation execution file is\nnot found.");
			m_ErrorTbl[58] = new ErrorInfo
				(ErrorCodeId_Config.InstallFileCopyFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in the copy of the\ninstallation file.");
			m_ErrorTbl[67] = new ErrorInfo
				(ErrorCodeId_Config.SoftLicenseUninstalled,
				Scpi.ErrorEventCode.OperationComplete,
				"No software license can be\nuninstalled. Uninstall is ended.");
			m_ErrorTbl[68] = new ErrorInfo
				(ErrorCodeId_Config.SgWaveformUninstalled,
				Scpi.ErrorEventCode.OperationComplete,
				"No SG Wavefoarm license can be\nuninstalled.\nUninstall is ended." );
			m_ErrorTbl[69] = new ErrorInfo
				(ErrorCodeId_Config.ApplicationUninstalled,
				Scpi.ErrorEventCode.OperationComplete,
				"No application software can be\nuninstalled.\nUninstall is ended.");
			m_ErrorTbl[70] = new ErrorInfo
				(ErrorCodeId_Config.FolderNotSelected,
				Scpi.ErrorEventCode.OperationComplete,
				"There is no folder that can be\nselected.");
			m_ErrorTbl[72] = new ErrorInfo
				(ErrorCodeId_Config.FileProtectedCannotCopy,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");
			m_ErrorTbl[73] = new ErrorInfo
				(ErrorCodeId_Config.FileProtectedCannotMove,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");
			m_ErrorTbl[74] = new ErrorInfo
				(ErrorCodeId_Config.FileNotFound,
				Scpi.ErrorEventCode.FileNameNotFound,
				"File not found");
			m_ErrorTbl[75] = new ErrorInfo
				(ErrorCodeId_Config.FileFolderMoveCopyFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in movement/copy of the\nfile and the folder.");
			m_ErrorTbl[76] = new ErrorInfo
				(ErrorCodeId_Config.AdditionFileFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in the acquisition of\naddition file information.");
			m_ErrorTbl[77] = new ErrorInfo
				(ErrorCodeId_Config.FileFolderDeleteFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in the deletion of the\nfile and the folder.");
			m_ErrorTbl[78] = new ErrorInfo
				(ErrorCodeId_Config.FileProtectChangeFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in the protecting change\nof the file." );

			//2007.06.11 add 5
			m_ErrorTbl[95] = new ErrorInfo
				(ErrorCodeId_Config.SystemInfoPreservationFail,
				Scpi.ErrorEventCode.OperationComplete,
				"It failed in the preservation of\nSystem Information.");
			m_ErrorTbl[96] = new ErrorInfo
				(ErrorCodeId_Config.AppLoadErr,
				Scpi.ErrorEventCode.OperationComplete,
				"Loading application failed.");
			m_ErrorTbl[79] = new ErrorInfo
				(ErrorCodeId_Config.FileProtectDeleteFail,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");
			// Slot 131 is assigned between 79 and 89. The table works by index, so the order of
			// assignment in this method does not affect the result.
			m_ErrorTbl[131] = new ErrorInfo
				(ErrorCodeId_Config.FileProtectOverWrite,
				Scpi.ErrorEventCode.OperationComplete,
				"The operation was rejected because of\nthe presence of protected file.");
			m_ErrorTbl[89] = new ErrorInfo
				(ErrorCodeId_Config.FileExtError,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			m_ErrorTbl[90] = new ErrorInfo
				(ErrorCodeId_Config.FileNotSelect,
				Scpi.ErrorEventCode.FileNameNotFound,
				"The file has not been selected.");
			m_ErrorTbl[91] = new ErrorInfo
				(ErrorCodeId_Config.MoveDeviceNotFound,
				Scpi.ErrorEventCode.MissingMedia,
				"No external storage device");
			m_ErrorTbl[92] = new ErrorInfo
				(ErrorCodeId_Config.DestinationProtected,
				Scpi.ErrorEventCode.ExecutionError,
				"Operation failed because write protected");

			//2007.06.13 add 6
			m_ErrorTbl[100] = new ErrorInfo
				(ErrorCodeId_Config.SystemResetMsg,
				Scpi.ErrorEventCode.OperationComplete,
				"Warning-system reset deletes user data in D:\nExecute system reset?");
			m_ErrorTbl[101] = new ErrorInfo
				(ErrorCodeId_Config.SystemResetNow,
				Scpi.ErrorEventCode.OperationComplete,
				"System reset is being executed.\nPlease wait");
			m_ErrorTbl[110] = new ErrorInfo
				(ErrorCodeId_Config.AdditionFileWarning,
				Scpi.ErrorEventCode.ExecutionError,
				"File not found");
			m_ErrorTbl[111] = new ErrorInfo
				(ErrorCodeId_Config.AdditionFolderWarning,
				Scpi.ErrorEventCode.ExecutionError,
				"File not found");
			m_ErrorTbl[112] = new ErrorInfo
				(ErrorCodeId_Config.SelectSoftwareLicenseWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Please select the software license.");
			m_ErrorTbl[113] = new ErrorInfo
				(ErrorCodeId_Config.SelectSgWaveformLicenseWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Please select SG Waveform license.");
			m_ErrorTbl[114] = new ErrorInfo
				(ErrorCodeId_Config.SelectApplicationWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Please select the application\nsoftware.");
			m_ErrorTbl[115] = new ErrorInfo
				(ErrorCodeId_Config.InstallWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Installation is executed.");
			m_ErrorTbl[116] = new ErrorInfo
				(ErrorCodeId_Config.UninstallWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Uninstallation is executed.");
			m_ErrorTbl[117] = new ErrorInfo
				(ErrorCodeId_Config.UnloadApplicationWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"The selected application software\nis unloaded.\nDo you execute it?");
			m_ErrorTbl[118] = new ErrorInfo
				(ErrorCodeId_Config.UninstallSgWavefromWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you uninstall a selected\nSG Waveform license?");
			m_ErrorTbl[119] = new ErrorInfo
				(ErrorCodeId_Config.UninstallSoftwareLicenseWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you uninstall a selected\napplication software license?" );
			m_ErrorTbl[123] = new ErrorInfo
				(ErrorCodeId_Config.UninstallApplicationWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you uninstall a selected\napplication software?");
			m_ErrorTbl[121] = new ErrorInfo
				(ErrorCodeId_Config.InstallSgWavefromWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you install a selected\nSG Waveform license?");
			m_ErrorTbl[122] = new ErrorInfo
				(ErrorCodeId_Config.InstallSoftwareLicenseWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you install a selected\napplication software license?" );
			// Slots 119 to 123 are assigned in mixed order, with 123 before 121 and 120 last. Each
			// index still needs to equal its enum member's value, or GetErrorMessage returns
			// another entry's text.
			m_ErrorTbl[120] = new ErrorInfo
				(ErrorCodeId_Config.InstallApplicationWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"Do you install an application software?");

			// Add 2007.09.01
			m_ErrorTbl[124] = new ErrorInfo
				(ErrorCodeId_Config.SwitchFunctionOfUSBBWarning,
				Scpi.ErrorEventCode.OperationComplete,
				"The function of USB(B) is switched, confirm no problem in the operation.");

			// Add 2007.07.05
			m_ErrorTbl[125] = new ErrorInfo
				(ErrorCodeId_Config.SysinfoSaveMsg,
				Scpi.ErrorEventCode.OperationComplete,
				"System Information file is\npreserved now.");
			m_ErrorTbl[126] = new ErrorInfo
				(ErrorCodeId_Config.IndexNotSetErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The specified SGWave License is not set.");

			m_ErrorTbl[102] = new ErrorInfo
				(ErrorCodeId_Config.FileFolderCannotDeleted,
				Scpi.ErrorEventCode.ExecutionError,
				"File or folder was not deleted.");
			m_ErrorTbl[103] = new ErrorInfo
				(ErrorCodeId_Config.FolderSameName,
				Scpi.ErrorEventCode.QueryError,
				"Other error");
			m_ErrorTbl[104] = new ErrorInfo
				(ErrorCodeId_Config.ApplicationNotSet,
				Scpi.ErrorEventCode.OperationComplete,
				"Selected item is empty.");

			m_ErrorTbl[127] = new ErrorInfo
				(ErrorCodeId_Config.LicenseRegstErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The specified License is not set.");
			m_ErrorTbl[128] = new ErrorInfo
				(ErrorCodeId_Config.IsOptInstSkip,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"The same option number of the kind of exists.\nThe installation of the option number was skipped.");
			m_ErrorTbl[129] = new ErrorInfo
				(ErrorCodeId_Config.NoLisenseErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"No Lisense Data");
			m_ErrorTbl[130] = new ErrorInfo
				(ErrorCodeId_Config.LicenseNumLimtErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"A license number reached the maximum.");

			m_ErrorTbl[132] = new ErrorInfo
				(ErrorCodeId_Config.AddInNoUnload,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Unload cannot do the add-in application.");
			m_ErrorTbl[133] = new ErrorInfo
				(ErrorCodeId_Config.AppUnLoadErr,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Unloading application failed.\nThere is a possibility for the application to have some troubles.");
			m_ErrorTbl[105] = new ErrorInfo
				(ErrorCodeId_Config.AddInNoChange,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Moving cannot do the add-in application.");

			m_ErrorTbl[134] = new ErrorInfo
				(ErrorCodeId_Config.InstCompleted,
				Scpi.ErrorEventCode.OperationComplete,
				"The install processing was completed.");
			m_ErrorTbl[135] = new ErrorInfo
				(ErrorCodeId_Config.UninstCompleted,
				Scpi.ErrorEventCode.OperationComplete,
				"The uninstall processing was completed.");
			m_ErrorTbl[136] = new ErrorInfo
				(ErrorCodeId_Config.FileCopyCompleted,
				Scpi.ErrorEventCode.OperationComplete,
				"The file copy processing was completed.");
			m_ErrorTbl[137] = new ErrorInfo
				(ErrorCodeId_Config.FileMoveCompleted,
				Scpi.ErrorEventCode.OperationComplete,
				"The file move processing was completed.");
			m_ErrorTbl[138] = new ErrorInfo
				(ErrorCodeId_Config.RecallLicenseError,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Recall cannot be done because of the license or option error.");
			m_ErrorTbl[139] = new ErrorInfo
				(ErrorCodeId_Config.RecallErrorNoRun,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"It failed in recalling the file.");
			m_ErrorTbl[140] = new ErrorInfo
				(ErrorCodeId_Config.InstallFail,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Install failed.");
			// Slots 141, 143 and 142 are progress texts with OperationComplete, so reporting them
			// remotely sets no error class beyond OperationComplete.
			m_ErrorTbl[141] = new ErrorInfo
				(ErrorCodeId_Config.Installing,
				Scpi.ErrorEventCode.OperationComplete,
				"Installing...");
			m_ErrorTbl[143] = new ErrorInfo
				(ErrorCodeId_Config.Recalling,
				Scpi.ErrorEventCode.OperationComplete,
				"Recalling...");
			m_ErrorTbl[142] = new ErrorInfo
				(ErrorCodeId_Config.Saving,
				Scpi.ErrorEventCode.OperationComplete,
				"Saving...");
			m_ErrorTbl[144] = new ErrorInfo
				(ErrorCodeId_Config.InstallRebooting,
				Scpi.ErrorEventCode.OperationComplete,
				"It is necessary to reboot to set it effectively.\nDo you reboot?");

			// add 2007.10.11
			m_ErrorTbl[106] = new ErrorInfo
				(ErrorCodeId_Config.RefSignalInternal,
				Scpi.ErrorEventCode.DeviceSpecificError,
				"Not available when Reference Signal is set to Fixed to Internal.");
			
			// HardwareVersionAccessError reuses the XML access text, but it is not one of the
			// fatal codes, unlike XmlAccessErr in slot 8.
			m_ErrorTbl[107] = new ErrorInfo
				(ErrorCodeId_Config.HardwareVersionAccessError,
				Scpi.ErrorEventCode.OperationComplete,
				"XML File Access Error");				
			
			// add 2007.11.15
			m_ErrorTbl[108] = new ErrorInfo
				(ErrorCodeId_Config.InvalidInAutoMeasure,
				Scpi.ErrorEventCode.Invalid_In_Auto_Measure,
				"Invalid In Auto Measure.");

			// Slots 108 and 109 use SCPI codes not used elsewhere in this table, so they are the
			// only entries that report auto-measure or calibration conflicts to the remote side.
			m_ErrorTbl[109] = new ErrorInfo
				(ErrorCodeId_Config.InvalidInCalibration,
				Scpi.ErrorEventCode.Invalid_In_Calibration_Executing,
				"Invalid In Calibration Executing.");
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		public static void SendError( ErrorCodeId_Config code )
		{
			// Empty extra text and log pass through unchanged. For RangeError the log line becomes
			// "Input value out of range::", because the separators are always appended.
			SendError( code, "", "" );
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendError( ErrorCodeId_Config code, string strLog )
		{
			// Passes an empty extra message, so the view shows only the table text while strLog
			// reaches only the log.
			SendError( code, "", strLog );
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strMsg">追加エラーメッセージ</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendError( ErrorCodeId_Config code, string strMsg, string strLog )
		{
			// The fatal check runs before the lookup. A fatal code reaches neither the view nor
			// the "Config" log line below, only IsFatalError's own log line and FatalEvent.
			if( IsFatalError( code ) )
			{
				SendFatalError();
				return;
			}

			//ErrorCodeIdからメッセージを取得する
			string strErrorMessage = GetErrorMessage( code );
			// An empty result from GetErrorMessage, which happens for codes outside its bounds
			// check, drops the call entirely: nothing is shown and nothing is logged.
			if( strErrorMessage != "" )	//メッセージがあった場合
			{
				// The type must be set here because SendErrorToView only replaces Obj and then
				// sends m_ViewMsg as it stands. Without this line the previous call's type would
				// be used.
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;				//送るメッセージの種類
				//UIに送る
				SendErrorToView( strErrorMessage, strMsg );
				
				//Log
				LogConfig.GetInstance().LogError("Config", 0, strErrorMessage + ":" + strMsg + ":" + strLog);
			}
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		public static void SendErrorToLog( ErrorCodeId_Config code )
		{
			// Same fatal check and lookup as SendError, but with the log-only switch applied.
			SendErrorToLog( code, "", "" );
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendErrorToLog( ErrorCodeId_Config code, string strLog )
		{
			SendErrorToLog( code, "", strLog );
		}

		/// <summary>
		/// エラー送信処理(ログのみ)
		/// </summary>
		/// <param name="code">エラーサーバーコード</param>
		public static void SendError_ForRemote_ErrorToLog( ErrorCodeId_Config code )
		{
			// The single-argument form passes an empty log text. In log-only mode the entry
			// therefore ends with " log::".
			SendError_ForRemote_ErrorToLog( code, "");
		}
		/// <summary>
		/// エラー送信処理(ログのみ)
		/// </summary>
		/// <param name="code">エラーサーバーコード</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendError_ForRemote_ErrorToLog( ErrorCodeId_Config code, string strLog )
		{
			// The log-only branch does not call IsFatalError, so a fatal code is only logged here
			// and does not raise FatalEvent. The other branch goes through SendError_ForRemote,
			// which does check.
			if(m_IsErrorToLog)
			{
				string strErrorMessage = GetErrorMessage( code );
				// With an empty text, for example a code outside the bounds check, the log entry
				// still gets written as " log::" followed by strLog.
				LogConfig.GetInstance().LogError("Config", 0, strErrorMessage + " log::" + strLog);
			}
			else
			{
				// In this branch strLog is not passed on, because the single-argument
				// SendError_ForRemote supplies an empty log text itself.
				SendError_ForRemote(code);
			}
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strMsg">追加エラーメッセージ</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendErrorToLog( ErrorCodeId_Config code, string strMsg, string strLog )
		{
			// Unlike SendError_ForRemote_ErrorToLog, this method checks for fatal codes before
			// looking at the log-only switch, so fatal codes raise FatalEvent in both modes.
			if( IsFatalError( code ) )
			{
				SendFatalError();
				return;
			}

			//ErrorCodeIdからメッセージを取得する
			string strErrorMessage = GetErrorMessage( code );
			// The log-only branch writes the entry even when the text is empty. In that case it
			// starts with ":" followed by strMsg and strLog.
			if(m_IsErrorToLog)
			{
				LogConfig.GetInstance().LogError("Config", 0, strErrorMessage + ":" + strMsg + ":" + strLog);
			}
			else
			{
				// Without log-only mode this behaves exactly like the three-argument SendError.
				if( strErrorMessage != "" )	//メッセージがあった場合
				{
					m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;				//送るメッセージの種類
					//UIに送る
					SendErrorToView( strErrorMessage, strMsg );
				
					//Log
					LogConfig.GetInstance().LogError("Config", 0, strErrorMessage + ":" + strMsg + ":" + strLog);
				}
			}
		}


		/// <summary>
		/// エラー送信処理(ログのみ)
		/// </summary>
		/// <param name="bFlag">true：ログにのみ出力 false：通常動作</param>
		public static void  SetErrorToLog(bool bFlag)
		{
			// Affects every later call process-wide, because the field is static. It stays set
			// until called again with the opposite value.
			m_IsErrorToLog = bFlag;
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		public static void SendErrorMessage( string message )
		{
			// An empty addinfo is passed, so the view receives only the given text.
			SendErrorMessage( message, "" );
		}

		/// <summary>
		/// エラー送信処理
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="addinfo">追加エラーメッセージ</param>
		public static void SendErrorMessage( string message, string addinfo )
		{
			// An empty message sends nothing. This path looks up no table entry, checks no fatal
			// code and writes no log.
			if( message != "" )	//メッセージがあった場合
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;			//送るメッセージの種類
				SendErrorToView( message, addinfo );					//UIに送る
			}
		}

		/// <summary>
		/// メッセージ送信処理
		/// </summary>
		/// <param name="code">メッセージコード</param>
		public static void SendMessage( ErrorCodeId_Config code )
		{
			//ErrorCodeIdからメッセージを取得する
			string strMessage = GetErrorMessage( code );
			// Codes whose lookup returns "" are silently ignored, so nothing is displayed.
			if( strMessage != "" )	//メッセージがあった場合
			{
				// SendMessage(string) sets MESSAGE again, so setting it here only duplicates that
				// step.
				m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;		//送るメッセージの種類
				SendMessage( strMessage );							//UIに送る
			}
		}

		/// <summary>
		/// メッセージ送信処理
		/// </summary>
		/// <param name="code">メッセージコード</param>
		/// <param name="addinfo">追加メッセージ</param>
		public static void SendMessage( ErrorCodeId_Config code, string addinfo )
		{
			//ErrorCodeIdからメッセージを取得する
			string strMessage = GetErrorMessage( code );
			if( strMessage != "" )	//メッセージがあった場合
			{
				m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;
				// The table text becomes the main text and addinfo the additional text. Both reach
				// the view through SendErrorToView.
				SendMessage( strMessage, addinfo );
			}
		}

		/// <summary>
		/// メッセージ送信処理
		/// </summary>
		/// <param name="message">メッセージ</param>
		public static void SendMessage( string message )
		{
			SendMessage( message, "" );
		}

		/// <summary>
		/// メッセージ送信処理
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="addmessage">追加メッセージ</param>
		public static void SendMessage( string message, string addmessage )
		{
			// メッセージ表示を行うようにする
			m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;		//送るメッセージの種類
			// Messages and errors use the same send helper. Only SaViewMsgType tells the view
			// which kind it has received.
			SendErrorToView( message, addmessage );				//UIに送る
		}
		
		/// <summary>
		/// エラー送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">エラーコード</param>
		public static void SendError_ForRemote( ErrorCodeId_Config code )
		{
			// The empty log text means the "Remote" log line ends right after the table text.
			SendError_ForRemote( code, "" );
		}

		/// <summary>
		/// エラー送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendError_ForRemote( ErrorCodeId_Config code, string strLog )
		{
			//ErrorCodeIdからメッセージを取得する
			if( IsFatalError( code ) )
			{
				SendFatalError();
				return;
			}

			string strErrorMessage = GetErrorMessage( code );
			if(strErrorMessage != "")	//メッセージがあった場合
			{
				// The current remote command is read from the platform only when there is text to
				// show, so Platform.Remote must be available whenever a known, non-fatal code is
				// sent.
				string strRemoteCommand = m_Platform.Remote.GetCommandString();
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;				//送るメッセージの種類
				//UIに送る
 				SendErrorToViewRemote( strRemoteCommand, strErrorMessage );
				// The SCPI event code is set after the view has been sent. For RangeError this
				// sets DataOutOfRange; for a code outside the bounds check it would be
				// OperationComplete, though that path is never reached because the text is empty.
				m_Platform.SetScpiErrorEventCode( GetScpiErrorEventCode( code ) );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, strRemoteCommand + strErrorMessage + strLog);
			}
		}

		/// <summary>
		/// エラー送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="Msg1">コマンドメッセージ</param>
		/// <param name="Msg2">エラーメッセージ</param>
		public static void SendError_ForRemote(string Msg1, string Msg2)
		{
			//ErrorCodeIdからメッセージを取得する
			if(Msg1 != "")	//メッセージがあった場合
			{
				// This path needs no table entry. Msg1 only gates the call and goes into the log,
				// while Msg2 becomes the displayed text.
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;				//送るメッセージの種類
				//UIに送る

				MessageInfo	msginfo = new MessageInfo(Msg1, Msg2);
				// The constructor receives Msg1 and Msg2, but these two lines then set the main
				// text to Msg2 and clear the additional text, so the view shows Msg2 alone.
				msginfo.strMessage = Msg2;
				msginfo.strAdditionalMessage = null;
				m_ViewMsg.Obj = msginfo;

				// The message is recorded as the platform's last error before it is sent to the
				// view. Afterwards, the current message window, if there is one, is brought to the
				// front through WinAPILib.Activate.
				m_Platform.SetLastError(msginfo, true);
				m_Platform.SendToView( m_ViewMsg );

				//最前面に表示させる
				if( m_Platform.CurrentMsg != null )
				WinAPILib.Activate( m_Platform.CurrentMsg );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, Msg1 + Msg2);
			}
		}

		/// <summary>
		/// エラー送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="addMsg">追加メッセージ</param>
		/// <param name="strLog">エラーログ</param>
		public static void SendError_ForRemote( ErrorCodeId_Config code, string addMsg, string strLog )
		{
			//ErrorCodeIdからメッセージを取得する
			if( IsFatalError( code ) )
			{
				// As in the two-argument form, a fatal code stops here without displaying
				// anything.
				SendFatalError();
				return;
			}

			// Here the table text is used only as the guard and in the log. The view receives
			// addMsg instead, so with an empty addMsg the user sees only the command string.
			string strErrorMessage = GetErrorMessage( code );
			if( strErrorMessage != "" )	//メッセージがあった場合
			{
				string strRemoteCommand = m_Platform.Remote.GetCommandString();
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;				//送るメッセージの種類
				//UIに送る
				SendErrorToViewRemote( strRemoteCommand, addMsg );
				// The SCPI code always comes from the table entry for this code, whatever addMsg
				// says.
				m_Platform.SetScpiErrorEventCode( GetScpiErrorEventCode( code ) );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, strRemoteCommand + strErrorMessage + strLog);
			}
		}

		/// <summary>
		/// メッセージ送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">メッセージコード</param>
		public static void SendMessage_ForRemote( ErrorCodeId_Config code )
		{
			// Forwards with an empty log text, so the log line is the command string followed by
			// the table text.
			SendMessage_ForRemote( code, "" );
		}
	
		/// <summary>
		/// メッセージ送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">メッセージコード</param>
		/// <param name="strLog">ログメッセージ</param>
		public static void SendMessage_ForRemote( ErrorCodeId_Config code, string strLog )
		{
			//ErrorCodeIdからメッセージを取得する
			if( IsFatalError( code ) )
			{
				// Fatal codes are checked even for informational messages, so sending a fatal code
				// as a message still raises FatalEvent.
				SendFatalError();
				return;
			}

			string strMessage = GetErrorMessage( code );
			if( strMessage != "" )	//メッセージがあった場合
			{
				string strRemoteCommand = m_Platform.Remote.GetCommandString();
				// This matches SendError_ForRemote except for the MESSAGE type, so the view
				// presents it as a message while the SCPI event code is still set from the table.
				m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;				//送るメッセージの種類
				//UIに送る
				SendErrorToViewRemote( strRemoteCommand, strMessage );
				// Even an informational code sets the SCPI event code. For slots such as 141 to
				// 143 this is OperationComplete.
				m_Platform.SetScpiErrorEventCode( GetScpiErrorEventCode( code ) );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, strRemoteCommand + strMessage + strLog);
			}
		}

		/// <summary>
		/// メッセージ送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="Msg1">コマンドメッセージ</param>
		/// <param name="Msg2">エラーメッセージ</param>
		public static void SendMessage_ForRemote(string Msg1, string Msg2)
		{
			//ErrorCodeIdからメッセージを取得する
			if(Msg1 != "")	//メッセージがあった場合
			{
				// Same steps as SendError_ForRemote(string, string) except for the MESSAGE type:
				// Msg2 is displayed, recorded as the last error and logged together with Msg1.
				m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;				//送るメッセージの種類

				//UIに送る
				MessageInfo	msginfo = new MessageInfo(Msg1, Msg2);
				// As in the error version, the main text is replaced by Msg2 and the additional
				// text is cleared after construction.
				msginfo.strMessage = Msg2;
				msginfo.strAdditionalMessage = null;
				m_ViewMsg.Obj = msginfo;

				// The message is recorded through SetLastError even though its type is MESSAGE, so
				// the platform's last error gets updated by informational messages as well.
				m_Platform.SetLastError(msginfo, true);
				m_Platform.SendToView( m_ViewMsg );

				//最前面に表示させる
				if( m_Platform.CurrentMsg != null )
					WinAPILib.Activate( m_Platform.CurrentMsg );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, Msg1 + Msg2);
			}
		}

		/// <summary>
		/// メッセージ送信処理：リモートコマンドの場合
		/// </summary>
		/// <param name="code">メッセージコード</param>
		/// <param name="addMsg">追加メッセージ</param>
		/// <param name="strLog">ログメッセージ</param>
		public static void SendMessage_ForRemote( ErrorCodeId_Config code, string addMsg, string strLog )
		{
			//ErrorCodeIdからメッセージを取得する
			if( IsFatalError( code ) )
			{
				SendFatalError();
				return;
			}

			string strMessage = GetErrorMessage( code );
			if( strMessage != "" )	//メッセージがあった場合
			{
				// Like the three-argument error form, the view gets addMsg while the table text
				// appears only in the "Remote" log line.
				string strRemoteCommand = m_Platform.Remote.GetCommandString();
				m_ViewMsg.SaViewMsgType = ViewMsgType.MESSAGE;				//送るメッセージの種類
				//UIに送る
				SendErrorToViewRemote( strRemoteCommand, addMsg );
				m_Platform.SetScpiErrorEventCode( GetScpiErrorEventCode( code ) );

				//Log
				LogConfig.GetInstance().LogError("Remote", 0, strRemoteCommand + strMessage + strLog);
			}
		}

		/// <summary>
		/// ScpiErrorEventCodeを取得する
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <returns>ScpiErrorEventCode</returns>
		public static Scpi.ErrorEventCode GetScpiErrorEventCode(ErrorCodeId_Config code)
		{
			// Negative values and values above Dummy fall back to OperationComplete. For example,
			// (ErrorCodeId_Config)(-1) returns OperationComplete without touching the table.
			if(code > ErrorCodeId_Config.Dummy || code < 0)
				return Scpi.ErrorEventCode.OperationComplete;

			// For a value inside the bounds, the result is the SCPI code stored in that slot, such
			// as DataOutOfRange for RangeError.
			return m_ErrorTbl[(int)code].ScpiErrorEventCode;
		}


		/// <summary>
		/// ErrorCodeIDから対応するエラーメッセージを取得する
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <returns>メッセージを返す。属さない場合:""</returns>
		public static string GetErrorMessage( ErrorCodeId_Config code )
		{
			// Same bounds as GetScpiErrorEventCode. The empty string returned here is what every
			// caller treats as "nothing to send".
			if( code > ErrorCodeId_Config.Dummy || code < 0 )
				return "";

			// The result is the text stored for this index. A slot that no line in initialize
			// filled holds no ErrorInfo.
			return m_ErrorTbl[(int)code].Message;
		}
		
		/// <summary>
		/// エラーメッセージ送信
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="Addmessage">エラーメッセージ</param>
		private static void SendErrorToView( string message, string Addmessage)
		{
			// The main text and additional text go to MessageInfo unchanged. The caller has
			// already set SaViewMsgType on the shared ViewMsg.
			MessageInfo		msginfo = new MessageInfo(message, Addmessage);
			m_ViewMsg.Obj = msginfo;
			m_Platform.SendToView( m_ViewMsg );
		}

		/// <summary>
		/// エラーメッセージ送信：リモートコマンドの場合
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="Addmessage">エラーメッセージ</param>
		private static void SendErrorToViewRemote( string message, string Addmessage)
		{
			// Callers pass the remote command as the first argument. It is stored as
			// strRemoteCommand, the second argument becomes the main text, and the additional text
			// is cleared.
			MessageInfo		msginfo = new MessageInfo(message, Addmessage);
			msginfo.strRemoteCommand = message;
			msginfo.strMessage = Addmessage;
			msginfo.strAdditionalMessage = null;
			m_ViewMsg.Obj = msginfo;
			m_Platform.SendToView( m_ViewMsg );
		}

		/// <summary>
		/// FatalErrorか否かをチェック
		/// </summary>
		/// <param name="enId"></param>
		/// <returns>FatalErrorならtrue</returns>
		public static bool IsFatalError( ErrorCodeId_Config enId )
		{
			// A linear scan over the nine fatal codes; an equal value returns true on the first
			// match.
			int len = m_FatalErrorId.Length;
			for( int i = 0; i < len; i++)
			{
				if( enId == m_FatalErrorId[i] )
				{
					// A line is logged on every hit, so each send of a fatal code leaves a
					// shutdown entry even if no FatalEvent handler is attached.
					LogConfig.GetInstance().LogError("config", 0, "[Config]shutdown. because send error,fatalID=" + enId);
					return true;
				}
			}
			// Every code not in the list, including values outside the table, is treated as
			// non-fatal.
			return false;
		}

		/// <summary>
		/// delegate
		/// </summary>
		public delegate void FatalEventHandler();

		/// <summary>
		/// Event
		/// </summary>
		public static FatalEventHandler FatalEvent;
				
		/// <summary>
		/// FatalError を UIに送る
		/// </summary>
		public static void SendFatalError()
		{
			// When no handler is attached, a fatal code ends here with nothing shown. BeginInvoke
			// runs the handler asynchronously, so the caller's return statement executes without
			// waiting for it.
			if( FatalEvent != null )
			{
				// FatalError メソッドを非同期で実行する
				FatalEvent.BeginInvoke( null, null );
			}
			return;
		}

		/// <summary>
		/// エラーメッセージ（メッセージ表示のみ）登録処理
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="strLog">エラーログ</param>
		public static void SetErrorMessageOnly( ErrorCodeId_Config code, string strLog )
		{
			//ErrorCodeIdからメッセージを取得
			m_ErrCode = (int)code;				//エラーコードも記憶
			// m_ErrCode is first set to the given code. The string overload then searches by text
			// and overwrites it with the first matching slot. For example, slot 60's "Memory Read
			// Access Error" ends up stored as 52.
			SetErrorMessageOnly( GetErrorMessage( code ), strLog );
		}

		/// <summary>
		/// エラーメッセージ（メッセージ表示のみ）登録処理
		/// </summary>
		/// <param name="msg1">エラーメッセージ(config内エラーコード)</param>
		/// <param name="msg2">追加エラーメッセージ</param>
		public static void SetErrorMessageOnly( string msg1, string msg2 )
		{
			//エラーメッセージを記憶
			m_ErrorMsg1 = msg1;
			// Both texts are stored before the search, so they are kept even when no slot matches.
			m_ErrorMsg2 = msg2;

			//エラーメッセージからエラーコードを設定する
			int	nErrMsgs = (int)ErrorCodeId_Config.Dummy;		//定義されているエラーコードの数　Erroer数-1まで調べる
			// The search runs from index 0 upward and stops at the first exact match. If nothing
			// matches, m_ErrCode keeps its previous value, which is the caller's code when called
			// through the overload above.
			for( int ii=0; ii<nErrMsgs; ii++)
			{
				// Comparison is by exact string equality, so extra text or different line breaks
				// in msg1 mean no match.
				if( m_ErrorTbl[ii].Message == msg1)
				{
					m_ErrCode = ii;
					return ;
				}
			}
		}

		/// <summary>
		/// エラーメッセージを取得する（エラーコード付）
		/// </summary>
		/// <param name="msg1">エラーメッセージ</param>
		/// <param name="msg2">追加エラーメッセージ</param>
		/// <param name="nErrCode">エラーコード</param>
		public static void GetErrorMessageOnly(out string msg1, out string msg2, out int nErrCode)
		{
			// Returns the stored values without clearing them, so repeated calls return the same
			// pair.
			msg1 = m_ErrorMsg1;
			msg2 = m_ErrorMsg2;

			// The code is whatever SetErrorMessageOnly last settled on, not necessarily the code
			// the caller originally passed.
			nErrCode = m_ErrCode;
		}

		/// <summary>
		/// エラーメッセージを取得する
		/// </summary>
		/// <param name="msg1">エラーメッセージ</param>
		/// <param name="msg2">追加エラーメッセージ</param>
		public static void GetErrorMessageOnly(out string msg1, out string msg2)
		{
			// Same as the three-output overload, without the error code.
			msg1 = m_ErrorMsg1;
			msg2 = m_ErrorMsg2;
		}
	}
}
