/*
 * Connects the configuration screen to the rest of the instrument software. It sends commands
 * through ConfigIF, reads and writes license and option records through the data-control library
 * in m_cDataInfo, and edits XML setup files. It also runs screen-capture and file commands, and
 * moves settings between the m_Param table and the last-parameter XML. Most methods return
 * ReturnStatus and report failures through ErrorControlConfig or LogConfig rather than throwing.
 * The shared state is m_Param, indexed by ConfigParamId and often holding pairs of mutually
 * exclusive 0/1 flags, plus the library handle fetched in the constructor. At start-up
 * LastParamConfigXmlInitialize fills m_Param from the XML and pushes it into the library, and
 * ExeTerminate writes part of it back.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

using AppMainPlatform;
using AppConfig;
using ConfigLib;

using DCNTL.Library;
using AppMainPlatform.HcsV2;
using AppMainPlatform.HcsV2.Cpu;

using AppMainPlatform.ConfigXml;
using AppConfig.BootLoaderXml;
using AppConfig.LicenseXml;

namespace ConfigDoc
{
	/// <summary>
	/// CommonClass の概越の説明です。
	/// </summary>
	public class CommonClass   
	{
		/// <summary>
		/// Imported from kernel32. ExeCopyScreen, ExeCopyScreenEvent, FileOperationProtect and
		/// FileCopy set the mode to 1 around their work and then pass back the value this call
		/// returned, so the earlier process-wide mode is in place again after each of them.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)] // SetErrorMode
		public static extern uint SetErrorMode(uint uMode);

		/// <summary>
		/// Native routine that writes its result into the strConvert builder.
		/// Xml_LicenseCertificationInfoGet_Sub calls it with mode 1 and key 1, passes the product's
		/// model name and serial number, and reads the builder right after each call.
		/// </summary>
		[DllImport( "Encrypt.dll" ) ] // 暗号化関数
		private static extern void Encrypt(int mode,StringBuilder strConvert,string strSource,string strModel,string strSerial,long key);

		/// <summary>
		/// The exact strings stored as the USB interface value in the last-parameter XML.
		/// LastParamConfigXmlParameterSet maps them to the Usb/UsbStorage flag pair, and
		/// LastParamConfigSet writes them back, so both must match what is in that file.
		/// </summary>
		private const string dlUsbIfValueRemote				= "REMOTE";		// プロパティエディタのドロップダウンも修正が必要
		private const string dlUsbIfValueStorage				= "STORAGE";	// プロパティエディタのドロップダウンも修正が必要

		/// <summary>
		/// Created anew by LastParamConfigXmlParameterSet and LastParamConfigSet each time either
		/// of them runs.
		/// </summary>
		private LastParamConfigXml m_LastParamConfigXml;
		
		/// <summary>
		/// Data-control library handle looked up from ConfigIF in the constructor. Every Dcl_
		/// method, ExePmod, LastParamConfig_SetDataLib and the license reader check it for null and
		/// return ErrorStatus when it is missing.
		/// </summary>
		private DCNTL.Library.CDCntlLib m_cDataInfo=null;

		// LICセンスコードの最大数
		private const long DEF_LicenseMaxNumber				= 100;

		// アーカイブファイル名のフィルタ
		private const string DEF_HISTORY_SASETUP_FILENAME_FORMAT = "SaSetup-??????-??????.xml";
		
		/// <summary>
		/// Parameter table passed in by the caller; the array reference is kept, so changes here
		/// are seen by the caller. BaseValue holds a boxed long that readers unbox with (long), so
		/// storing any other numeric type would make those casts throw.
		/// </summary>
		ParamBaseDoc[] m_Param;
		Platform m_Platform;

		/// <summary>
		/// Terminator names indexed by the LanTerminator value: 0 is CRLF, 1 is LF and 2 is
		/// None(EOI Only). LastParamConfigXmlParameterSet turns these same strings back into 0, 1
		/// and 2, so reordering the array breaks the round trip of the saved setting.
		/// </summary>
		private string[] Terminatorl = { "CRLF", "LF", "None(EOI Only)"};
		/// <summary>
		/// Remote language names indexed by the RmtLangMode value, and also handed out by
		/// RmtLangMode_GetListArray. Index 0, Native, is the fallback whenever the stored value
		/// lies outside ObjMin..ObjMax.
		/// </summary>
		private string[] RmtLangMode = { "Native", "SCPI"};


		/// <summary>
		/// Wraps each path written into the uninstall batch file in quotes, so a path containing
		/// spaces stays one argument.
		/// </summary>
		private const string DOUBLE_QUOTATION = "\"";       // ダブルクォーテーション "
		private const string DO_BATCH_FILE = " /z\"DoBatchFile\"";	// Batch実行パラメータ 
		/// <summary>
		/// Appended after each per-program installer call in the batch file.
		/// </summary>
		private const string NOT_REBOOT_INFO = " /z\"notreboot\"";

		/// <summary> 前回パラメータフォルダ名（BERテスト） </summary>
		private string m_LastParamFolder_BerTest = "BER Test";
		
		/// <summary>
		/// Keeps the platform and parameter table and fetches the library handle immediately, so
		/// the later methods find m_cDataInfo already looked up.
		/// </summary>
		public CommonClass(Platform platform,ParamBaseDoc[] param)
		{
			m_Param = param;
			m_Platform = platform;

			InitializeCDCntlLibInstans();
		}

		#region publicメソッド
		
		#region 初期化・終了処理
		/// <summary>
		/// CDCntlLib のインスタンスを得る
		/// </summary>
		private void InitializeCDCntlLibInstans()
		{
			// The null test makes repeated calls harmless: only the first call obtains an
			// instance.
			if( m_cDataInfo == null )
			{
				m_cDataInfo = ConfigIF.GetInstance().GetDataCntlLibInstance();
			}
		}

		/// <summary>
		/// CDCntlLib のインスタンスを解放
		/// ※CDCntlLibのインスタンスを得てる場合は必ず
		/// 呼ばなくてはならないメソッド
		/// </summary>
		private void ClearCDCntlLibInstans()
		{
			// Terminate runs before the reference is dropped. A second call does nothing because
			// the field is already null.
			if( m_cDataInfo != null )
			{
				m_cDataInfo.Terminate();
				m_cDataInfo = null;
			}
		}
		#endregion

		//パラメータ値設定前処理デリゲート
		public void SetBeforeDelegate()
		{
		}
		//パラメータ値設定後処理デリゲート
		public void SetAfterDelegate()
		{
		}

		public void SetData(long ID, Object Value)
		{
		}
		#region 有効
		/// <summary>
		/// newvalue must be a boxed long, because the unboxing cast throws for any other type. A
		/// value of 0 enables the DoubleLight parameter and any other value disables it; for
		/// example, 1 greys it out.
		/// </summary>
		public void ChangeEnabeled(long ID, Object newvalue)
		{
			//２重化設定
			if ((long)newvalue == 0)
			{
				m_Param[(long)ConfigParamId.DoubleLight].Enabled = true;
			}
			else
			{
				m_Param[(long)ConfigParamId.DoubleLight].Enabled = false;
			}
		}
		#endregion

		

		#region メッセージ
		/// <summary>
		/// メッセージ型の表示依頼をする
		/// </summary>
		/// <param name="mes">メッセージ文字列</param>
		/// <param name="add">付加情報文字列</param>
		/// <param name="err">true:エラー型 false:ワーニング型</param>
		/// <returns>成功・失敗</returns>
		public bool SendMessage(string mes, string add, bool err)
		{
			// メッセージデータを作る
			MessageInfo mgf = new MessageInfo(mes, add);
			// The message text and extra text travel as Obj inside a MessageInfo. err selects the
			// ERROR type and false selects WARNING, and the method returns whatever SendToView
			// reports.
			ViewMsg msg = new ViewMsg();
			//メッセージ型を決める
			if (err) 
				msg.SaViewMsgType = ViewMsgType.ERROR;
			else
				msg.SaViewMsgType = ViewMsgType.WARNING;
			msg.Obj = mgf;
			// メッセージ表示
			bool ret = m_Platform.SendToView(msg);
			return ret;
		}
		#endregion

		#region SendTo[AppManager] メソッド
		/// <summary>
		/// [コマンド]システム情報送信メソッド
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendSysInit_Error 
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_SysInit_Send()
		{			
			// A non-OK status from the command interface becomes SendSysInit_Error and
			// ErrorStatus. The raw status code is not passed back to the caller.
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendSysInit(ConfigProcParam.nCallApp,ConfigProcParam.nCallProc);
			if( ret != (int)CmdStatus.COM_COMMON_OK)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendSysInit_Error,"[Config]::SendSysInit Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// [コマンド]アプリケーション起動コマンド送信メソッド
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// appInternalName	-> "ApplicationID.xml"のタグ＜InternalName タグ＞を設定<br></br>
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendLoadApp_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_LoadApp_Send(string appInternalName)
		{
			// Config status is Loading and the application is disabled only while the command is
			// out. Both are set back to Idle and enabled before the result is checked, so success
			// and failure leave the same UI state.
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Loading );
			m_Platform.RaiseAppEnableChangeEvent( false );
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendLoadApp(ConfigProcParam.nCallApp,ConfigProcParam.nCallProc,appInternalName);
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
			m_Platform.RaiseAppEnableChangeEvent( true );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				// The application name is the extra text of the error, so the shown error names
				// the program that failed.
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendLoadApp_Error,appInternalName);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// [コマンド]アプリケーション起動コマンド送信メソッド(Recall文用)
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// appInternalName	-> "ApplicationID.xml"のタグ＜InternalName タグ＞を設定<br></br>
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーログを登録を行う<br></br>
		/// 
		/// errorID:1010		errMsg:LoadApp_Send_ForRecall load error:{0}
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_LoadApp_Send_ForRecall(string appInternalName)
		{
			// Same state bracket as AppManager_LoadApp_Send, but a failure is only written to the
			// log under the recall id instead of being raised as an error code.
			// ExeLoadLastParameter stops loading further programs as soon as this returns
			// ErrorStatus.
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Loading );
			m_Platform.RaiseAppEnableChangeEvent( false );
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendLoadApp(ConfigProcParam.nCallApp,ConfigProcParam.nCallProc,appInternalName);
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
			m_Platform.RaiseAppEnableChangeEvent( true );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				LogConfig.GetInstance().LogError("LoadParameter",LogConfig.LOG_ID_RECALL_ERROR,"LoadApp_Send_ForRecall load error:" + appInternalName);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// [コマンド]アプリケーション終了コマンド送信メソッド
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// appInternalName	-> "ApplicationID.xml"のタグ＜InternalName タグ＞を設定<br></br>
		/// 
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendUnloadApp_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_UnloadApp_Send(string appInternalName)
		{
			// Status is Unloading while the command is out. Idle status and the enabled state are
			// restored before the result is examined.
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Unloading );
			m_Platform.RaiseAppEnableChangeEvent( false );
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendUnloadApp(ConfigProcParam.nCallApp, ConfigProcParam.nCallProc, appInternalName);
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
			m_Platform.RaiseAppEnableChangeEvent( true );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				// An already-unloaded reply is returned as BUSY with no error raised, so callers
				// can tell it apart from a real failure.
				if( ret == (int)AppMainPlatform.CmdStatus.COM_STATUS_ALREADYUNLOADED )
				{
					return ReturnStatus.BUSY;
				}
				else
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendUnloadApp_Error);
					return ReturnStatus.ErrorStatus;
				}
			}
			return ReturnStatus.NoneError;	
		}

		/// <summary>
		/// [コマンド]アプリケーション終了コマンド送信メソッド(Recall文用)
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// appInternalName	-> "ApplicationID.xml"のタグ＜InternalName タグ＞を設定<br></br>
		/// 
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーログを登録を行う<br></br>
		/// 
		/// errorID:1010		errMsg:UnloadApp_Send_ForRecall unload error:{0}
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_UnloadApp_Send_ForRecall(string appInternalName)
		{
			// Differs from AppManager_UnloadApp_Send only in logging a failure under the recall
			// log id. An already-unloaded reply still maps to BUSY, and ExeLoadLastParameter
			// treats that as a failure because it accepts only NoneError.
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Unloading );
			m_Platform.RaiseAppEnableChangeEvent( false );
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendUnloadApp(ConfigProcParam.nCallApp, ConfigProcParam.nCallProc, appInternalName);
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
			m_Platform.RaiseAppEnableChangeEvent( true );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				if( ret == (int)AppMainPlatform.CmdStatus.COM_STATUS_ALREADYUNLOADED )
				{
					return ReturnStatus.BUSY;
				}
				else
				{
					LogConfig.GetInstance().LogError("LoadParameter",LogConfig.LOG_ID_RECALL_ERROR,"UnloadApp_Send_ForRecall unload error:" + appInternalName);
					return ReturnStatus.ErrorStatus;
				}
			}
			return ReturnStatus.NoneError;	
		}

		/// <summary>
		/// [コマンド]任意のｱﾌﾟﾘｹｰｼｮﾝをｱﾝﾛｰﾄﾞしないという通知を送信するﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// 任意のｱﾌﾟﾘｹｰｼｮﾝをｱﾝﾛｰﾄﾞしないという通知を送信を行う<br/>
		/// (ﾗﾝﾁｬｰは、本情報をﾒﾆｭｰ配置情報ﾊﾟﾗﾒｰﾀに持ち、ｱﾌﾟﾘｹｰｼｮﾝ終了要求ｺﾏﾝﾄﾞが<br/>
		/// 来たときはｱﾌﾟﾘｹｰｼｮﾝを終了して良いかどうかの確認ﾎﾟｯﾌﾟｱｯﾌﾟにうつす)<br/>
		///  
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br/>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部
		/// 
		/// ----------------------------------------<br/>
		/// On Error Return<br/>
		/// ----------------------------------------<br/>
		/// エラーが発生した場合、エラーコードを上げる<br/>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendLoadApp_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_NotifyLauncherMenuPos_Send()
		{
			// No application name is sent. A failure is reported with the SendLoadApp_Error code
			// and NotifyLauncherMenuPos text.
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().NotifyLauncherMenuPos( ConfigProcParam.nCallApp, ConfigProcParam.nCallProc);
			if (ret != (int)CmdStatus.COM_COMMON_OK )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendLoadApp_Error,"[Config]::NotifyLauncherMenuPos Error");
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}


		/// <summary>
		/// [コマンド]リモートアドレスを設定するﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// remote_mode		-> "REMOTE"か"STORAGE"のどちらか<br></br>
		/// serialNo		-> "-"区切りの変更していないシリアル番号<br></br>
		/// terminator		-> CRLF  :LF  None(EOI Only) のどちらか
		/// remoteLangMode	-> Native SCPI のどちらか
		/// 
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendSysInit_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_SendRemoteAddr_Send()
		{
			//USBﾘﾓｰﾄ切り替え設定
			string remote_mode = null;
			// A Usb flag equal to Index.True selects Remote and any other value selects Storage.
			// ToUpper at the send turns these into REMOTE and STORAGE, the same spellings as the
			// constants at the top.
			if((long)m_Param[(long)ConfigParamId.Usb].BaseValue  == (long)ConfigLib.Index.True )
			{
				remote_mode = "Remote";
			}
			else
			{
				remote_mode = "Storage";
			}
			//製品情報取得
			string strUSBSerialNum = null;
			// The USB serial number comes straight from the library and is sent unchanged.
			// m_cDataInfo is used here without a null test, so this method relies on the
			// constructor's lookup having produced an instance.
			if( ! m_cDataInfo.PropertyProductInfo.GetProductUsbSerialNumber(ref strUSBSerialNum) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read Product Usb Serial Number Error");
				return ReturnStatus.ErrorStatus;
			}
			//ライセンス総本数をセット
			string licMaxIndex = m_Param[(long)ConfigParamId.GpibAllocationValue].BaseValue.ToString();
			//LAN Terminalator
			string Terminator = Terminatorl[ 0 ];
			// A LanTerminator inside ObjMin..ObjMax maps to a name, except that the None_EOIOnly
			// index is sent as EOI rather than its display text. A value outside the range leaves
			// CRLF. For example, 1, if it is not None_EOIOnly, sends Terminatorl[1], which is LF.
			long ni = (long)m_Param[(long)ConfigParamId.LanTerminator].BaseValue;
			if(ni >= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMin) && ni <= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMax))
			{
				if (ni == (long)ConfigLib.TerminatorIndex.None_EOIOnly)
				{
					Terminator = "EOI";
				}
				else
				{
					Terminator = Terminatorl[ni];
				}
			}
			// リモート動作モード
			string remoteLangMode = RmtLangMode[0];
			// A language index outside ObjMin..ObjMax sends Native, the entry at index 0.
			long rmtLangModeIndex = (long)m_Param[(long)ConfigParamId.RmtLangMode].BaseValue;
			if (rmtLangModeIndex >= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMin) && rmtLangModeIndex <= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMax))
			{
				remoteLangMode = RmtLangMode[rmtLangModeIndex];
			}

			// The GPIB allocation value goes into the licMaxIndex slot as decimal text. The remote
			// mode goes in upper case.
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendRemoteAddr(ConfigProcParam.nCallApp,	ConfigProcParam.nCallProc, 
				remote_mode.ToUpper(),	strUSBSerialNum, licMaxIndex,
				Terminator, remoteLangMode );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendSysInit_Error,"[Config]::SendRemoteAddr Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// [コマンド]リモートターミネータアドレスを設定するﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// terminator		-> CRLF  :LF  None(EOI Only) のどちらか
		/// 
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendSysInit_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_SendRemoteTerminator_Send()
		{
			// Repeats the terminator mapping of AppManager_SendRemoteAddr_Send. LastParamConfigSet
			// differs by storing the display text None(EOI Only) where these two methods send EOI.
			string Terminator = Terminatorl[0];
			long ni = (long)m_Param[(long)ConfigParamId.LanTerminator].BaseValue;
			if(ni >= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMin) && ni <= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMax))
			{
				if (ni == (long)ConfigLib.TerminatorIndex.None_EOIOnly)
				{
					Terminator = "EOI";
				}
				else
				{
					Terminator = Terminatorl[ni];
				}
			}
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendRemoteTerminator(ConfigProcParam.nCallApp,	ConfigProcParam.nCallProc, Terminator);
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendSysInit_Error,"[Config]::SendRemoteTerminator Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// [コマンド]リモート動作モードを設定するﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// Sa本体コマンド管理部へコマンド送信を行う<br></br>
		/// 
		/// nCallApp		-> "CONFIG" [コマンド元]コンフィグ<br></br>
		/// nCallProc		-> "MGR" [コマンド元]コンフィグ管理部<br></br>
		/// remoteLangMode	-> Native SCPI のどちらか
		/// 
		/// ----------------------------------------<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendSysInit_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus AppManager_SendRemoteLangMode_Send()
		{
			// A stored index outside the allowed range sends Native.
			string remoteLangMode = RmtLangMode[0];
			long rmtLangModeIndex = (long)m_Param[(long)ConfigParamId.RmtLangMode].BaseValue;
			if (rmtLangModeIndex >= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMin) && rmtLangModeIndex <= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMax))
			{
				remoteLangMode = RmtLangMode[rmtLangModeIndex];
			}
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendRemoteLanguage(ConfigProcParam.nCallApp,	ConfigProcParam.nCallProc, remoteLangMode );
			if( ret != (int)CmdStatus.COM_COMMON_OK )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendSysInit_Error,"[Config]::SendRemoteLanguage Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;			
		}

		/// <summary>
		/// リモート言語系モードの表示用文字列配列を取得する
		/// </summary>
		/// <remarks>
		/// リモート言語系モードの表示用文字列配列を戻り値として返す。
		/// </remarks>
		/// <returns>表示用配列</returns>
		public string[] RmtLangMode_GetListArray()
		{
			// Returns the field itself, not a copy, so a caller that writes into the array changes
			// the names used by every later send and save.
			return RmtLangMode;
		}
		
		/// <summary>
		/// リモートインターフェース言語モードの更新処理
		/// </summary>
		/// <param name="newValue">リモート言語モード<br></br>
		/// ConfigLib.RmtLangModeIndex型
		/// </param>
		/// <remarks>
		/// リモートインターフェース言語モードの値が変更された際に呼ばれるイベント
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus RmtLangMode_Update( long newValue )
		{
			AppMainPlatform.RemoteLanguage.Mode mode;
			
			// newValue is cast to RmtLangModeIndex. Only Native and SCPI are mapped; any other
			// value returns ErrorStatus before anything on the platform changes.
			switch( (ConfigLib.RmtLangModeIndex)newValue )
			{
				case ConfigLib.RmtLangModeIndex.Native:
					mode = AppMainPlatform.RemoteLanguage.Mode.Native;
					break;

				case ConfigLib.RmtLangModeIndex.SCPI:
					mode = AppMainPlatform.RemoteLanguage.Mode.SCPI;
					break;
				
				default:
					return ReturnStatus.ErrorStatus;
			}

			// The platform and its remote handler are both given the mode so they agree. The SCPI
			// command tree is built on every call whose mode is not Native.
			m_Platform.RmtLangMode = mode;
			m_Platform.Remote.RmtLangMode = mode; 
			if( mode != AppMainPlatform.RemoteLanguage.Mode.Native )
			{
				m_Platform.Remote.CreateSCPITree();
			}
			return ReturnStatus.NoneError;
		}

		#endregion

		#region SendTo[DataControlLib] メソッド
		/// <summary>
		/// DCLﾌﾗｯｼｭROM書込みﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// 装置主要電気情報を書込む<br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// 書き込みに失敗した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.FlashROMDataPackageWrite_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_FlashRomWriteAll()
		{
			// A missing library and a failed write both go only to the error log through
			// SendErrorToLog, not to the screen.
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}

			if( ! m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite() )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.FlashROMDataPackageWrite_Error);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCL装置情報取得ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// 装置情報を取得する<br></br>
		/// GetProductInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// ----------------------------------------<br></br>
		/// 成功の場合：<br></br>
		/// 装置情報を、View型で返す<br></br>
		/// アプリケーションは以下のように受け取る<br></br>
		/// CMD_ID_DCL_PRODUCTINFO_RES
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_ProductInfoGet()
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}

			// 製品情報取得
			DCNTL.Library.DCNT_PRODUCT_INFO_ITEM productData = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();
			// On success, the filled product record is sent to the view as a SYNC message with the
			// ProductInfo id. A failed send counts as an error even though the read worked.
			if( ! m_cDataInfo.PropertyProductInfo.GetProductInfo(ref productData) )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read Product Information Error");
				return ReturnStatus.ErrorStatus;
			}
			else
			{
				//View型作成
				ViewMsg msg = new ViewMsg();
				msg.SaViewMsgType=ViewMsgType.SYNC;
				msg.ID = (int)ConfigAppCmdId.ProductInfo;
				msg.Obj = productData;

				//Send
				if( ! m_Platform.SendToView(msg) )
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendToView_Error,"[Config]::View Msg(APP_CMD_ID_PRODUCTINFO_DCL) Send Error");
					return ReturnStatus.ErrorStatus;
				}
			}
			ReturnStatus ret =  ReturnStatus.NoneError;
			return ret;

		}

		/// <summary>
		/// DCLソフトウェアライセンス情報取得ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCLソフトウェアライセンス情報を取得する<br></br>
		/// GetArraySoftLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// ----------------------------------------<br></br>
		/// 成功の場合：<br></br>
		/// ソフトウェアライセンス情報配列を、View型で返す<br></br>
		/// アプリケーションは以下のように受け取る<br></br>
		/// CMD_ID_DCL_SOFTWARELICENSE_GET_RES
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SoftwareLicenseGet()
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SoftwareLicenseGet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}

			// ソフトウェアライセンス情報配列 取得
			ArrayList arrSwOptLicenseData = new ArrayList();
			// An exception from the library is treated like a false return, so both lead to the
			// Read Soft License Error path.
			bool ret = true;
			try
			{
				ret = m_cDataInfo.PropertyLicenseInfo.GetArraySoftLicenseInfo(ref arrSwOptLicenseData);
			}
			catch
			{
				ret = false;
			}
			if( ! ret )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read Soft License Error");
				return ReturnStatus.ErrorStatus;
			}
			else
			{
				//View型作成
				ViewMsg msg = new ViewMsg();
				msg.SaViewMsgType=ViewMsgType.SYNC;
				msg.ID = (int)ConfigAppCmdId.SoftwareLicense;
				// The filled ArrayList itself becomes the message object handed to the view.
				msg.Obj = arrSwOptLicenseData;

				//Send
				if( ! m_Platform.SendToView(msg) )
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendToView_Error,"[Config]::View Msg(APP_CMD_ID_SOFTWARELICENSE_GET_DCL) Send Error");
					return ReturnStatus.ErrorStatus;
				}
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCLソフトウェアライセンス情報登録ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCLソフトウェアライセンス情報を登録する<br></br>
		/// AddSoftLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SoftwareLicenseSet(object lData)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SoftwareLicenseSet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ソフトウェアライセンス情報 登録
			try
			{
				// lData must be a DCNT_LICENSE_SOFT_INFO. A wrong type throws InvalidCastException
				// inside the try and ends in the catch, which reports it like a failed add.
				if( ! m_cDataInfo.PropertyLicenseInfo.AddSoftLicenseInfo((DCNTL.Library.DCNT_LICENSE_SOFT_INFO)lData) )
				{
					// Error
					ushort softNum = 0;
					bool ret = true;
					try
					{
						// After a false return, the current count is read. A count above
						// DEF_LicenseMaxNumber, for example 101, logs the GreaterThanMaxNum code,
						// and on this path the general write error is logged after that in every
						// case.
						ret = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount( ref softNum );
					}
					catch
					{
						ret = false;
					}
					
					if( ! ret )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft License Error");
					}
					else
					{
						if( softNum > DEF_LicenseMaxNumber )
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Soft License Error");
						}
					}
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft License Error");
					return ReturnStatus.ErrorStatus;
				}
				return ReturnStatus.NoneError;
			}
			catch
			{
				//Error
				ushort softNum = 0;
				// In the catch, exactly one code is logged: GreaterThanMaxNum when the count is
				// above the limit, otherwise the general write error. The general error is also
				// used when the count cannot be read or its call throws.
				bool ret = true;
				try
				{
					ret = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount( ref softNum );
				}
				catch
				{
					ret = false;
				}
					
				if( ! ret )
				{
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft License Error");
				}
				else
				{
					if( softNum > DEF_LicenseMaxNumber )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Soft License Error");
					}
					else
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft License Error");
					}				
				}				
				return ReturnStatus.ErrorStatus;
			}
		}

		/// <summary>
		/// DCLソフトウェアライセンス情報削除ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCLソフトウェアライセンス情報を削除する<br></br>
		/// DeleteSoftLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SoftwareLicenseDel(object lName)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SoftwareLicenseDel]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ソフトウェアライセンス情報 削除
			bool ret = true;
			try
			{
				// The name is cast to string. Library exceptions count as a failed delete, and the
				// name is appended to the error text.
				ret = m_cDataInfo.PropertyLicenseInfo.DeleteSoftLicenseInfo((string)lName);
			}
			catch
			{
				ret = false;
			}
			if( ! ret )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error,"Delete Soft License Error:" + (string)lName);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCL SG Waveライセンス情報取得ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL SG Waveライセンス情報を取得する<br></br>
		/// GetArraySgLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// ----------------------------------------<br></br>
		/// 成功の場合：<br></br>
		/// SG Waveライセンス情報配列を、View型で返す<br></br>
		/// アプリケーションは以下のように受け取る<br></br>
		/// CMD_ID_DCL_SGWAVELICENSE_RES
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SgWaveLicenseGet()
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SgWaveLicenseGet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}

			// SG Waveライセンス情報配列 取得
			ArrayList arrSgWaveData = new ArrayList();
			bool ret = true;
			try
			{
				// Both failure paths here only log through SendErrorToLog and do not raise an
				// error on screen.
				ret = m_cDataInfo.PropertyLicenseInfo.GetArraySgLicenseInfo(ref arrSgWaveData);
			}
			catch
			{
				ret = false;
			}
			if( ! ret )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read SG Wave License Error");
				return ReturnStatus.ErrorStatus;
			}
			else
			{
				//View型作成
				ViewMsg msg = new ViewMsg();
				msg.SaViewMsgType=ViewMsgType.SYNC;
				msg.ID = (int)ConfigAppCmdId.SgWaveLicense;
				msg.Obj = arrSgWaveData;

				//Send
				if( ! m_Platform.SendToView(msg) )
				{
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.SendToView_Error,"[Config]::View Msg(APP_CMD_ID_SGWAVELICENSE_GET_DCL) Send Error");
					return ReturnStatus.ErrorStatus;
				}
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCL SG Waveライセンス情報登録ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL SG Waveライセンス情報を登録する<br></br>
		/// AddSGWaveLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SgWaveLicenseSet(object lData)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SgWaveLicenseSet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// SG Waveライセンス情報 登録
			try
			{
				
				// After a failed add, a count of DEF_LicenseMaxNumber or more, for example exactly
				// 100, logs the GreaterThanMaxNum code. Otherwise, or when the count cannot be
				// read, the general write error is logged.
				if( ! m_cDataInfo.PropertyLicenseInfo.AddSGWaveLicenseInfo((DCNTL.Library.DCNT_LICENSE_SG_INFO)lData) )
				{
					// Error
					ushort sgNum = 0;
					if( ! m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount( ref sgNum ) )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write SG Wave License Error");
					}
					else
					{
						if( sgNum >= DEF_LicenseMaxNumber )
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write SG Wave Count License Error");
						}
						else
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write SG Wave License Error");
						}
					}
					return ReturnStatus.ErrorStatus;
				}
				return ReturnStatus.NoneError;
			}
			catch
			{
				ushort sgNum = 0;
				bool ret = true;
				try
				{
					// In the catch the count call is wrapped as well, so an exception there falls
					// back to the general write error.
					ret = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount( ref sgNum );
				}
				catch
				{
					ret = false;
				}
				if( ! ret )
				{
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write SG Wave License Error");
				}
				else
				{
					if( sgNum >= DEF_LicenseMaxNumber )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write SG Wave Count License Error");
					}
					else
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write SG Wave License Error");
					}
				}
				return ReturnStatus.ErrorStatus;
			}
		}

		/// <summary>
		/// DCL SG Waveライセンス情報削除ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL SG Waveライセンス情報を削除する<br></br>
		/// DeleteSGWaveLicenseInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SgWaveLicenseDel(object lName)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SgWaveLicenseDel]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// SG Waveライセンス情報 削除
			bool ret = true;
			try
			{
				// Library exceptions count as a failed delete. The error code shared with software
				// licenses is used.
				ret = m_cDataInfo.PropertyLicenseInfo.DeleteSGWaveLicenseInfo((string)lName);
			}
			catch
			{
				ret = false;
			}
			if( ! ret )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error,"Delete SG Wave License Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCL ソフトオプションライセンス情報登録ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL ソフトオプションライセンス情報を登録する<br></br>
		/// AddSoftOptionInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SoftOptionLicenseSet(object lData)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SoftOptionLicenseSet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ソフトオプションライセンス情報 登録
			try
			{
				// lData must be a DCNT_OPTION_INFO_ITEM. On a failed add, the soft option count
				// picks the code as in the SG add: 100 or more logs GreaterThanMaxNum, anything
				// else logs the general write error.
				if( ! m_cDataInfo.PropertyOptionInfo.AddSoftOptionInfo((DCNTL.Library.DCNT_OPTION_INFO_ITEM)lData) )
				{
					// Error
					ushort optNum = 0;
					if( ! m_cDataInfo.PropertyOptionInfo.GetSoftOptinCount( ref optNum ) )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft Option Error");
					}
					else
					{
						if( optNum >= DEF_LicenseMaxNumber )
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Soft Option Error");
						}
						else
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft Option Error");
						}
					}
					return ReturnStatus.ErrorStatus;
				}
				return ReturnStatus.NoneError;
			}
			catch
			{
				ushort optNum = 0;
				// The count call here is not wrapped, so an exception from GetSoftOptinCount
				// inside the catch propagates to the caller.
				if( ! m_cDataInfo.PropertyOptionInfo.GetSoftOptinCount( ref optNum ) )
				{
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft Option Error");
				}
				else
				{
					if( optNum >= DEF_LicenseMaxNumber )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Soft Option Error");
					}
					else
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Soft Option Error");
					}
				}
				return ReturnStatus.ErrorStatus;
			}

		}

		/// <summary>
		/// DCL ソフトオプションライセンス情報削除ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL ソフトオプションライセンス情報を削除する<br></br>
		/// DeleteSoftOptionInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_SoftOptionLicenseDel(object lData)
		{
			// lData must be an ArrayList whose element 0 is a boxed uint option number and element
			// 1 a method-number string. These casts run before the null test, so a malformed list
			// throws even when the library is missing.
			ArrayList ar = (ArrayList)lData;
			uint nOptNum = (uint)ar[0];
			string strMethodNum = (string)ar[1];
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_SoftOptionLicenseDel]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ソフトオプションライセンス情報 削除
			if( ! m_cDataInfo.PropertyOptionInfo.DeleteSoftOptionInfo(nOptNum,strMethodNum) )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error,"Delete Soft Option Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// DCL ハードオプションライセンス情報登録ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL ハードオプションライセンス情報を登録する<br></br>
		/// AddHardOptionInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// GetArrayHardOption でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.GetProductInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_HardOptionLicenseSet(object lData)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_HardOptionLicenseSet]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ハードオプションライセンス情報 登録
			DCNTL.Library.DCNT_OPTION_INFO_ITEM option = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();
			option = (DCNTL.Library.DCNT_OPTION_INFO_ITEM)lData;
			try
			{
				System.Collections.ArrayList arOption = new System.Collections.ArrayList();

				// All hard options are read first so the new number can be compared with them. A
				// read failure goes through the remote-aware error path.
				bool ret = m_cDataInfo.PropertyOptionInfo.GetArrayHardOption(ref arOption );
				if( ! ret )
				{
					//Error
					ErrorControlConfig.SendError_ForRemote_ErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read [OptionDisplaySwitchCommand]");
					return ReturnStatus.ErrorStatus;
				}

				DCNTL.Library.DCNT_OPTION_INFO_ITEM op = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();
				int cnt;

				//末尾２桁が同じ別のオプションは登録できないようにする
				//同じパラメータを上書きするコマンドは正常として扱うために
				//新規オプションの番号と検索した番号が異なる場合に、NGと判断
				bool bHardOptEqual = false;
				// Two numbers clash when their values modulo 100 match and the numbers themselves
				// differ. Adding 205 while 105 exists sets the flag (5 equals 5). Adding 105 again
				// is skipped by the equality test, so a record can be overwritten by itself.
				uint newleftindex = option.uiOptionNum % 100;
				for(cnt =0 ; cnt < arOption.Count;cnt ++)
				{
					op = (DCNTL.Library.DCNT_OPTION_INFO_ITEM)arOption[cnt];
					if(op.uiOptionNum == option.uiOptionNum)
						continue;//同じパラメータを上書きするコマンドは正常として扱うため

					uint leftindex = op.uiOptionNum % 100;
					if(leftindex == newleftindex)
						bHardOptEqual = true;
				}

				// Only a number with no clash reaches AddHardOptionInfo. On failure the count
				// picks a code as in the other add methods, and the general write error is logged
				// again afterwards.
				if(bHardOptEqual == false)
				{
					if( ! m_cDataInfo.PropertyOptionInfo.AddHardOptionInfo(option) )
					{
						// Error
						ushort hardNum = 0;
						if( ! m_cDataInfo.PropertyOptionInfo.GetHardOptinCount( ref hardNum ) )
						{
							ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Hard Option Error");
						}
						else
						{
							if( hardNum >= DEF_LicenseMaxNumber )
							{
								ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Hard Option Error");
							}
							else
							{
								ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Hard Option Error");
							}
						}
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Hard Option Error");
						return ReturnStatus.ErrorStatus;
					}
				}
				else
				{
					// The clashing number is written with at least three digits in the log text,
					// for example 7 becomes 007.
					string strOptNum = string.Format("{0:000}",option.uiOptionNum );
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddHardOptionInfo_SameElement_Error,"Hard Option No." + strOptNum);
				}
				return ReturnStatus.NoneError;
			}
			catch
			{
				//Error
				ushort sgNum = 0;
				bool ret = true;
				try
				{
					ret = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount( ref sgNum );
				}
				catch
				{
					ret = false;
				}
				if( ! ret )
				{
					ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Hard Option Error");
				}
				else
				{
					if( sgNum >= DEF_LicenseMaxNumber )
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.AddSoftLicenseInfo_GreaterThanMaxNum_Error,"Write Hard Option Error");
					}
					else
					{
						ErrorControlConfig.SendErrorToLog(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Write Hard Option Error");
					}
				}
				return ReturnStatus.ErrorStatus;
			}
		}

		/// <summary>
		/// DCL ハードオプションライセンス情報削除ﾒｿｯﾄﾞ
		/// </summary>
		/// <remarks>
		/// DCL ハードオプションライセンス情報を削除する<br></br>
		/// DeleteHardOptionInfo でエラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Dcl_HardOptionLicenseDel( object optNum)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"[Config][Dcl_HardOptionLicenseDel]::DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}
			// ハードオプションライセンス情報 削除
			if( ! m_cDataInfo.PropertyOptionInfo.DeleteHardOptionInfo( (uint)optNum ) )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.DeleteSoftLicenseInfo_Error,"Delete Hard Option Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[AppConfig] メソッド
		#region SendTo[ApplicationSwitch] メソッド

		#region SendTo[ApplicationSwitch_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作ApplicationSwitchのアプリケーション設定メソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルのアプリケーション情報を更新する。 <br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// UpdateAppMenuPosition or UpdateAppProgramStatus 失敗<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		/// 
		public ReturnStatus Xml_ApplSwSet( XML_APPLICATION_INFO_ITEM appData)
		{
			//Set Position
			ApplicationSwitchXml mXml = new ApplicationSwitchXml();
			// The menu position is written first and the program status second. A failure in the
			// second step returns ErrorStatus with the position already updated in the file.
			if (!mXml.UpdateAppMenuPosition(appData.strName, appData.strMenuPosition))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Applicationswitch.xml]::Update App Menu Position");
				return ReturnStatus.ErrorStatus;
			}
			if (!mXml.UpdateAppProgramStatus(appData.strName, appData.strProgramStatus))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Applicationswitch.xml]::Update App Menu Program Status");
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;

		}
		#endregion


		#endregion

		#region SendTo[StopRequest] メソッド

		#region SendTo[StopRequest_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作StopRequestのStopRequestタグの値をセットするメソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルにStopRequestの情報をセットする。 <br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// SetStopRequest 失敗<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Xml_BootLoaderStopProcessStopRequestSet( object val )
		{
			//StopRequest
			BootLoaderXml mXml = new BootLoaderXml();
			// val must be a string. The config status switches to Shutdown only after the file
			// write succeeds.
			if (!mXml.SetStopRequest((string)val))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Bootloader.xml]::Update Stop Request");
				return ReturnStatus.ErrorStatus;
			}
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Shutdown );
			return ReturnStatus.NoneError;
		}
		#endregion

		#endregion

		#region SendTo[ProcessCommand_Bootloader] メソッド

		#region SendTo[ProcessCommand_Bootloader_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作StopRequestのStopProcessタグの値をセットするメソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルにStopProcessの情報をセットする。 <br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// SetStopProcess_CommandLine 失敗<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Xml_BootLoaderStopProcessCommandLineSet( object val )
		{
			//StopProcess
			BootLoaderXml mXml = new BootLoaderXml();
			// Writes the command line the boot loader will run. Unlike the stop-request setter,
			// this makes no status change.
			if (!mXml.SetStopProcess_CommandLine((string)val))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Bootloader.xml]::Write Stop Process Error");
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;

		}
		#endregion

		#endregion

		#region SendTo[SaSetup] メソッド

		#region SendTo[SaSetup_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作SaSetupのアプリケーション配列、基本情報取得メソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルからＳａセットアップ情報（アプリケーション配列、基本情報）を取得する。<br></br>
		/// 
		/// アプリケーションの情報をView型で返す<br></br>
		/// アプリケーションは以下のように受け取る<br></br>
		/// 
		/// CMD_ID_SASETUP_APPLICATION_RES
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// GetApplication 失敗<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.FileNotFound
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Xml_SaSetupApplicationGet( object val )
		{
			// The file is checked first, so a missing file and one that cannot be read both show
			// FileNotFound with the path as text.
			string strSaSetupFileName = (string)val;
			//check file exist:フォルダにファイルがない時はファイルが見つからないメッセージ
			if (!File.Exists(strSaSetupFileName))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.FileNotFound,strSaSetupFileName);
				return ReturnStatus.ErrorStatus;
			}
			//	SaSetupXmlにてファイル情報から配列取得
			SaSetupXml mXml = new SaSetupXml(strSaSetupFileName);
			ArrayList appInfoAll = new ArrayList();
			if (!mXml.GetApplication(ref appInfoAll))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.FileNotFound,strSaSetupFileName);
				return ReturnStatus.ErrorStatus;
			}
			//SaSetupXmlからファイル情報から基本情報を取得
			XML_INSTALL_BASIC_DATA basicData = new XML_INSTALL_BASIC_DATA();
			// The basic data is inserted at index 0, so the view reads element 0 as the basic
			// record and elements from 1 on as applications. An empty application list still gives
			// a one-element list.
			mXml.GetBasicData(ref basicData);
			//Application配列の先頭に基本情報を格納
			appInfoAll.Insert(0,basicData);

			
			//View型作成
			ViewMsg msg = new ViewMsg();
			msg.SaViewMsgType=ViewMsgType.SYNC;
			msg.ID = (int)ConfigAppCmdId.SaSetupApplicationGet;
			msg.Obj = appInfoAll;

			//Send
			if( ! m_Platform.SendToView(msg) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendToView_Error,"[Config]::View Msg(APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML) Send Error");
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#endregion

		#region SendTo[LicenseCertificationInfo] メソッド

		#region SendTo[LicenseCertificationInfo_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作LicenceCertificationのライセンス認証情報取得メソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルからライセンス認証情報を取得可能とする。<br></br>
		/// 
		/// ライセンス情報をView型で返す<br></br>
		/// アプリケーションは以下のように受け取る<br></br>
		/// 
		/// CMD_ID_LICENSE_CI_GET_RES
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// Xml_LicenseCertificationInfoGet_Sub 失敗<br></br>
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Xml_LicenseCertificationInfoGet( object val )
		{
			string strFullPath = (string)val;
			XML_LICENSE_CRETIFICATION_INFORMATION licDataAll = new XML_LICENSE_CRETIFICATION_INFORMATION();
			// Any status other than the zero value counts as failure; the sub method has already
			// reported the cause.
			ReturnStatus ret = Xml_LicenseCertificationInfoGet_Sub(strFullPath, ref licDataAll);
			if (ret != 0)
			{
				return ReturnStatus.ErrorStatus;
			}

			//View型作成
			ViewMsg msg = new ViewMsg();
			msg.SaViewMsgType=ViewMsgType.SYNC;
			msg.ID = (int)ConfigAppCmdId.LicenseCertificationInfoGet;
			msg.Obj = licDataAll;

			//Send
			if( ! m_Platform.SendToView(msg) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendToView_Error,"[Config]::View Msg(APP_CMD_ID_LICENSE_CI_GET_XML) Send Error");
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// Xml_LicenseCertificationInfoGetサブメソッド
		/// </summary>
		/// <remarks>
		/// XMLファイル操作クラスを使い、XMLファイルからライセンス認証情報を取得可能とする。<br></br>
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		public ReturnStatus Xml_LicenseCertificationInfoGet_Sub(string filePath, ref XML_LICENSE_CRETIFICATION_INFORMATION licDataAll)
		{
			// The product info is needed because its model name and serial number are inputs to
			// every Encrypt call below.
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error,"DataLib no instance");
				return ReturnStatus.ErrorStatus;
			}

			// 製品情報取得
			DCNTL.Library.DCNT_PRODUCT_INFO_ITEM productInfo = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();
			if( ! m_cDataInfo.PropertyProductInfo.GetProductInfo(ref productInfo) )
			{
				// Error
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetProductInfo_Error,"Read Product Information Error");
				return ReturnStatus.ErrorStatus;
			}
			
			if (!File.Exists(filePath))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
				return ReturnStatus.ErrorStatus;
			}

			LicenseXml mXml = new LicenseXml(filePath);

			if (!mXml.GetCertificationInfo(ref licDataAll))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetCertificationInfo_Error,filePath);
				return ReturnStatus.ErrorStatus;
			}

			// One 1024-character builder is reused for all Encrypt calls. Each result is read with
			// ToString immediately, before the next call writes over it.
			StringBuilder strConvert = new StringBuilder(1024);
			string strName;

			// Software licenses: the name and serial number are replaced with Encrypt's output
			// without any check. The software name must match strName minus its last nine
			// characters, or the whole read fails. Each changed entry is stored back at the same
			// index.
			for (int i = 0; i < licDataAll.ArrSoftLicense.Count; i++)
			{
				XML_LICENSE_SOFTWARE_LICENSE mData = (XML_LICENSE_SOFTWARE_LICENSE)licDataAll.ArrSoftLicense[i];

				//名称の復号化
				Encrypt(1,strConvert, mData.strLicenseName,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strLicenseName = strConvert.ToString();

				//シリアル番号の復号化
				Encrypt(1,strConvert, mData.strSoftwareSerialNumber,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strSoftwareSerialNumber = strConvert.ToString();

				//ソフトウェア名称の復号化
				strName = mData.strName;
				// strName must be at least nine characters long, or Remove throws. Example:
				// Viewer123456789 becomes Viewer, and the Encrypt output for strSoftWareName must
				// then equal Viewer exactly.
				strName = strName.Remove(strName.Length - 9, 9);  
				Encrypt(1,strConvert, mData.strSoftWareName,productInfo.strModelName,productInfo.strSerialNum,1);
				if (strConvert.ToString().CompareTo(strName) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strSoftWareName = strConvert.ToString();

				licDataAll.ArrSoftLicense[i] = mData;
				

			} 

			// SG Wave licenses: each converted field is compared with its plain counterpart in the
			// same record, in order name, serial number, maximum permitted version. The first
			// mismatch aborts with the file path as error text. A field is replaced only after it
			// matches.
			for(int i = 0; i < licDataAll.ArrSgWaveLicense.Count; i++)
			{
				XML_LICENSE_SG_WAVE_LICENSE mData = (XML_LICENSE_SG_WAVE_LICENSE)licDataAll.ArrSgWaveLicense[i];

				//名称の復号化
				Encrypt(1,strConvert, mData.strEncipheredLicenseName,productInfo.strModelName,productInfo.strSerialNum,1);
				if (strConvert.ToString().CompareTo(mData.strName) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strEncipheredLicenseName = strConvert.ToString();

				//シリアル番号の復号化
				Encrypt(1,strConvert, mData.strEncipheredSerialNumber,productInfo.strModelName,productInfo.strSerialNum,1);

				if (strConvert.ToString().CompareTo(mData.strSerialNumber) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strEncipheredSerialNumber = strConvert.ToString();

				//バージョンの復号化
				Encrypt(1,strConvert, mData.strEncipheredMaxPermitVersion,productInfo.strModelName,productInfo.strSerialNum,1);
				if (strConvert.ToString().CompareTo(mData.strMaxPermitVersion) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strEncipheredMaxPermitVersion = strConvert.ToString();


				licDataAll.ArrSgWaveLicense[i] = mData;
			}

		
			// Soft options: the license name, option number and switch are replaced without a
			// check. Only the option name is verified against strName minus its last nine
			// characters.
			for (int i = 0; i < licDataAll.ArrSoftOption.Count; i++)
			{
				XML_LICENSE_SOFTWARE_OPTIN_LICENSE mData = (XML_LICENSE_SOFTWARE_OPTIN_LICENSE)licDataAll.ArrSoftOption[i];


				//名称の復号化
				Encrypt(1,strConvert, mData.strLicenseName,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strLicenseName = strConvert.ToString();

				//オプション番号の復号化
				Encrypt(1,strConvert, mData.strOptionNo,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strOptionNo = strConvert.ToString();

				//オプションスイッチの復号化
				Encrypt(1,strConvert, mData.strOptionSwitch,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strOptionSwitch = strConvert.ToString();

				//オプション名称の復号化
				strName = mData.strName;
				strName = strName.Remove(strName.Length - 9, 9);  
				Encrypt(1,strConvert, mData.strOptionName,productInfo.strModelName,productInfo.strSerialNum,1);
				if (strConvert.ToString().CompareTo(strName) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strOptionName = strConvert.ToString();

				licDataAll.ArrSoftOption[i] = mData;
			}

			// Hard options follow the same rules as soft options, including the nine-character
			// trim on strName.
			for (int i = 0; i < licDataAll.ArrHardOption.Count; i++)
			{
				XML_LICENSE_OPTION_LICENSE mData = (XML_LICENSE_OPTION_LICENSE)licDataAll.ArrHardOption[i];


				//名称の復号化
				Encrypt(1,strConvert, mData.strLicenseName,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strLicenseName = strConvert.ToString();

				//オプション番号の復号化
				Encrypt(1,strConvert, mData.strOptionNo,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strOptionNo = strConvert.ToString();

				//オプションスイッチの復号化
				Encrypt(1,strConvert, mData.strOptionSwitch,productInfo.strModelName,productInfo.strSerialNum,1);
				mData.strOptionSwitch = strConvert.ToString();

				//オプション名称の復号化
				strName = mData.strName;
				strName = strName.Remove(strName.Length - 9, 9);  
				Encrypt(1,strConvert, mData.strOptionName,productInfo.strModelName,productInfo.strSerialNum,1);
				if (strConvert.ToString().CompareTo(strName) != 0)
				{
					//ファイルが正しく復号化できない場合はエラー
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LicenseCertificationInfoGet_Error,filePath);
					return ReturnStatus.ErrorStatus;
				}
				mData.strOptionName = strConvert.ToString();

				licDataAll.ArrHardOption[i] = mData;
			}
						
			return ReturnStatus.NoneError;

		}
		#endregion

		#endregion

		#region SendTo[UninstallSoftware] メソッド
		/// <summary>
		/// US.アンインストール：対象アプリケーションのアンインストールを実行する<br></br>
		/// </summary>
		/// <returns></returns>
		public ReturnStatus ExeUninstallSoftware( object val )
		{
			// Any exception, such as a missing Setup.exe during the copy, is caught below. The
			// catch shows a message and restores Idle status and the enabled state, which
			// ChangeApplicationSwitchXml may have changed.
			try
			{
				string strSelectItemName = (string)val;
				ApplicationSwitchXml mXml = new ApplicationSwitchXml();
				ArrayList appInfoAll = new ArrayList();
				if (!mXml.GetApplications(ref appInfoAll))
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Applicationswitch.xml]::Get Application");
					return ReturnStatus.ErrorStatus;
				}
				// Unloads the selected program if it is loaded, and marks it unloaded and without
				// a menu position in the switch XML.
				ChangeApplicationSwitchXml(appInfoAll, strSelectItemName);

				BootLoaderXml mXmlMain = new BootLoaderXml();
				// Example: an item named Foo gives <FilePath_Uninstall>\Foo\Setup.exe as the file
				// to copy and <FilePath_Uninstall>\Foo as the folder to clean.
				string strDirPath = ConfigLib.InstConf.FilePath_Uninstall + "\\" + strSelectItemName;//Uninstall\Setup.exe
				string strFilePath = strDirPath + @"\Setup.exe";				

				string CopySetupPath = ConfigLib.InstConf.FilePath_InstallExeTmp;
				// The Setup.exe is copied to the temporary install path, overwriting any earlier
				// copy. The boot loader is pointed at this copy, not at the file inside the folder
				// being uninstalled.
				// The temp folder is made when missing, as the install's copy (FileCopy) does.
				Directory.CreateDirectory(Path.GetDirectoryName(CopySetupPath));
				System.IO.File.Copy(strFilePath, CopySetupPath,true);	//上書き：true
				// SetBootLoaderXml also removes the folder's archived setup files and ends by
				// restoring Idle status and enabling the application.
				if (ReturnStatus.NoneError != SetBootLoaderXml( CopySetupPath, strDirPath))
				{
					return ReturnStatus.ErrorStatus;
				}
				return ReturnStatus.NoneError;
			}
			catch (Exception e)
			{
				ErrorControlConfig.SendMessage(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Uninstall]" + e.Message);
				ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
				m_Platform.RaiseAppEnableChangeEvent( true );
				return ReturnStatus.ErrorStatus;
			}

		}


		/// <summary>
		/// US.アンインストール+インストール：対象アプリケーションのアンインストール・インストールを実行する<br></br>
		/// </summary>
		/// <returns></returns>
		public ReturnStatus ExeUninstallAndInstallSoftware(ListViewItem[] ListView)
		{
			try
			{
				// Every selected program is unloaded first. Then a single batch file is written
				// that runs each program's setup in turn.
				ApplicationSwitchXml mXml = new ApplicationSwitchXml();
				ArrayList appInfoAll = new ArrayList();
				if (!mXml.GetApplications(ref appInfoAll))
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Applicationswitch.xml]::Get Application");
					return ReturnStatus.ErrorStatus;
				}
				for (int i = 0; i < ListView.Length; i++)
				{
					string strSelectItemName = ListView[i].SubItems[0].Text;

					ChangeApplicationSwitchXml(appInfoAll, strSelectItemName);
				}

				//バッチファイル生成
				string batFname = ConfigLib.InstConf.FilePath_Uninstall + "\\Uninstall.bat";
				string batParamStr = DOUBLE_QUOTATION + ConfigLib.InstConf.FilePath_InstallExeTmp + DOUBLE_QUOTATION;
				string singleParamStr = DOUBLE_QUOTATION + ConfigLib.InstConf.FilePath_InstallSingleExeTmp + DOUBLE_QUOTATION;
				
				// File.Create followed by Close empties any earlier batch, and the writer then
				// appends to the empty file.
				FileStream fRenewal = File.Create(batFname);
				fRenewal.Close();
				StreamWriter sw = new StreamWriter(batFname, true);

				//バッチ中身を決定する
				sw.WriteLine("@echo off");
				// For items A and B the batch reads: @echo off; copy A's Setup.exe to the
				// single-install temp path; run that path with /z"notreboot"; the same two lines
				// for B; del the temp copy; and last the install temp path alone on its line.
				for (int i = 0; i < ListView.Length; i++)
				{
					string strSelectItemName = ListView[i].SubItems[0].Text;

					string filePath = ConfigLib.InstConf.FilePath_Uninstall + "\\" + strSelectItemName + "\\Setup.exe";
					
					string cmdStr = "copy " + DOUBLE_QUOTATION + filePath + DOUBLE_QUOTATION + " " + singleParamStr;
					sw.WriteLine(cmdStr);
					cmdStr = singleParamStr + NOT_REBOOT_INFO;
					sw.WriteLine(cmdStr);
				}
				string cmdDeleteStr = "del " + singleParamStr;
				sw.WriteLine(cmdDeleteStr);

				sw.WriteLine(batParamStr);
				sw.Close();

				//インストーラからはじめるための、バッチ実行をさせる
				string strSelectItemName0 = ListView[0].SubItems[0].Text;
				string strDirPath = ConfigLib.InstConf.FilePath_Uninstall + "\\" + strSelectItemName0;//Uninstall\Setup.exe
				if (ReturnStatus.NoneError != SetBootLoaderXml( batFname, strDirPath))
				{
					return ReturnStatus.ErrorStatus;
				}
				return ReturnStatus.NoneError;
			}
			catch (Exception e)
			{
				ErrorControlConfig.SendMessage(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Uninstall]" + e.Message);
				ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
				m_Platform.RaiseAppEnableChangeEvent( true );
				return ReturnStatus.ErrorStatus;
			}

		}

		#region SendTo[ApplicationSwitch_XMLﾌｧｲﾙ] メソッド
		/// <summary>
		/// XML操作ApplicationSwitchのアプリケーション設定変更メソッド
		/// </summary>
		/// <remarks>
		/// 対象アプリケーションがロード中ならアンロードし、XMLファイルのアプリケーション情報を更新する。 <br></br>
		/// On Error Return<br></br>
		/// ----------------------------------------<br></br>
		/// SendUnloadApp or Xml_ApplSwSet 失敗<br></br>
		/// エラーが発生した場合、エラーコードを上げる<br></br>
		/// 
		/// ConfigLib.ErrorCodeId_Config.SendUnloadApp_Error
		///	or
		/// ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error
		/// 
		/// </remarks>
		/// <returns>ステータス</returns>
		private ReturnStatus ChangeApplicationSwitchXml(ArrayList apInfoAll, string softwareName)
		{
			//Set Position
			XML_APPLICATION_INFO_ITEM appData = new XML_APPLICATION_INFO_ITEM();

			string appIntName = null;

			//check
			for (int i = 0; i < apInfoAll.Count; i++)
			{
				// The loop stops at the first entry whose name equals softwareName. appIntName is
				// set only when that entry's status is Loaded, so a program that is unloaded or
				// not listed gives NoneError with nothing sent.
				appData = (XML_APPLICATION_INFO_ITEM)apInfoAll[i];

				if (appData.strName.CompareTo(softwareName) == 0)
				{
					//menu pos ok?
					if (appData.strProgramStatus.CompareTo(ConfigCommonXmlString.Xml_Application_Loaded) == 0)
					{
						// The no-position value and Unload status are what Xml_ApplSwSet later
						// writes for this program.
						appData.strMenuPosition = ConfigCommonXmlString.Xml_License_NoPosition;
						appData.strProgramStatus = ConfigCommonXmlString.Xml_Application_Unload;
						appIntName = appData.strInternalName;
					}
					break;
				}
			}
			if (appIntName != null)
			{
				// If both steps succeed, the status stays Unloading with the application disabled;
				// the callers' SetBootLoaderXml or catch later sets Idle and enables it. On a
				// failure, both are restored here before returning.
				ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Unloading );
				m_Platform.RaiseAppEnableChangeEvent( false );
				int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendUnloadApp(ConfigProcParam.nCallApp, ConfigProcParam.nCallProc, appIntName);
				if( ret != (int)CmdStatus.COM_COMMON_OK )
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendUnloadApp_Error,"[Config]::SendUnloadApp Error");
					ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
					m_Platform.RaiseAppEnableChangeEvent( true );
					return ReturnStatus.ErrorStatus;
				}
				if (ReturnStatus.NoneError != Xml_ApplSwSet(appData))
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[Applicationswitch.xml]::Update App Menu Position");
					ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
					m_Platform.RaiseAppEnableChangeEvent( true );
					return ReturnStatus.ErrorStatus;
				}
			}

			return ReturnStatus.NoneError;

		}
		#endregion

		private ReturnStatus SetBootLoaderXml(string SetupFilePath, string strUninstallPath)
		{
			#region BootLoader
			#region StopProcess_CommandLine
			// Order: the command line first, then deletion of config-managed files, then the stop
			// request. A failure in either XML write restores Idle and the enabled state before
			// returning.
			BootLoaderXml mXmlMain = new BootLoaderXml();
			if (!mXmlMain.SetStopProcess_CommandLine(SetupFilePath))
			{
				ErrorControlConfig.SendMessage(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[BootLoader]");
				ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
				m_Platform.RaiseAppEnableChangeEvent( true );
				return ReturnStatus.ErrorStatus;
			}
			#endregion


			//Configで管理しているファイルがuninstallするソフトウェアのフォルダに
			//残っている場合があるため、Configで管理しているファイルはuninstallで削除する。
			FileOperation fOp = new FileOperation();
			string strDstFilePathHistory;
			// Archives are deleted only when both the program folder and DirPath_InstallRvo exist.
			// Each match in the program folder and the file of the same name in DirPath_InstallRvo
			// are both force-deleted.
			if (Directory.Exists(strUninstallPath) && Directory.Exists(ConfigLib.InstConf.DirPath_InstallRvo))
			{

				DirectoryInfo diUninstallPath = new DirectoryInfo(strUninstallPath);
				DirectoryInfo diInstallRvo = new DirectoryInfo(ConfigLib.InstConf.DirPath_InstallRvo);

				string cfgfilenameHistory = DEF_HISTORY_SASETUP_FILENAME_FORMAT;
				FileInfo[] fiFilePathHistory = diUninstallPath.GetFiles(cfgfilenameHistory);
				for (int i = fiFilePathHistory.Length - 1; i >= 0; i--)
				{
					strDstFilePathHistory = ConfigLib.InstConf.DirPath_InstallRvo + @"\" + fiFilePathHistory[i].Name;
					FileInfo fiDstFilePathHistory = new FileInfo( strDstFilePathHistory );
					fOp.ForcedDeleteFile( fiFilePathHistory[i] );
					fOp.ForcedDeleteFile( fiDstFilePathHistory );
				}
			}
			
			// Config_SaSetup.xml is removed whenever its folder exists.
			string strPath = ConfigLib.InstConf.FilePath_ConfigSasetup + @"\Config_SaSetup.xml";
			if (Directory.Exists(ConfigLib.InstConf.FilePath_ConfigSasetup) )
			{
				FileInfo fiFilePath = new FileInfo( strPath );
				fOp.ForcedDeleteFile( fiFilePath );
			}

			// The True stop request is written last, after the files have been deleted.
			if (!mXmlMain.SetStopRequest("True"))
			{
				ErrorControlConfig.SendMessage(ConfigLib.ErrorCodeId_Config.UpdateAppMenuPosition_Error,"[BootLoader]");
				ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
				m_Platform.RaiseAppEnableChangeEvent( true );
				return ReturnStatus.ErrorStatus;
			}
			#endregion
			ConfigIF.GetInstance().SetConfigStatus( ConfigLib.ConfigStatusId.Idle );
			m_Platform.RaiseAppEnableChangeEvent( true );
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[FileIf] メソッド
		#region SendTo[CopyScreen] メソッド
		/// <summary>
		/// COPY SCREEN FILEのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeCopyScreen(ArrayList param)
		{
			uint uBefore=0;

			// The mode returned here is the one passed back after the sub method, whatever status
			// the sub method returns.
			uBefore = SetErrorMode(1);
			ReturnStatus ret = ExeCopyScreen_Sub(param);
			SetErrorMode(uBefore);

			return ret;
		}

		/// <summary>
		/// COPY SCREEN FILEの実行処理
		/// </summary>
		/// <returns>ステータス</returns>
		private ReturnStatus ExeCopyScreen_Sub(ArrayList param)
		{
			// param[1] is the drive. An empty or null value falls back to FoConf.defaultDevice,
			// and longer text is cut to its first character; for example, E:\ becomes E, giving E:
			// followed by pathCpData.
			string pathCpData = FoConf.pathCpData;
			string pathDevice = (string)param[0];
			string	fileDeviceType	= (string)param[1];

			try
			{
#region 保存先のドライブをセット
				//保存先が無ければデフォルトドライブをセットする。
				if( fileDeviceType == null || fileDeviceType == "" )
				{
					fileDeviceType = FoConf.defaultDevice;
				}
				if( fileDeviceType.Length > 1 )
				{
					fileDeviceType = fileDeviceType.Substring(0, 1);
				}

#endregion
#region Path作成
				// SCPIパス作成（スクリーンキャプチャー用)
				string scpiPath	= fileDeviceType + ":" + pathCpData;

				// A trailing separator is added when missing, so IsScreenSavePossible can append
				// tmp directly to get a file path inside the folder.
				if (scpiPath[scpiPath.Length-1] != Path.DirectorySeparatorChar)
					scpiPath += (Path.DirectorySeparatorChar).ToString();
#endregion
#region ドライブ存在チェック
				FileOperation fileOperation = new FileOperation();
				{
					// ドライブ存在チェック
					if( !fileOperation.IsExistDriveLetter(fileDeviceType) )
					{
						// A missing drive is reported with the no-disk message and SCPI code,
						// not a path error.
						ErrorControlConfig.SetErrorMessageOnly( ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_NoDisk),"");
						m_Platform.SetScpiErrorEventCode( ErrorControlCommon.ToScpiErrorCode(ErrorCode.SaveRecall_NoDisk) );
						return ReturnStatus.ErrorStatus;
					}

					// フォルダ存在チェック
					DirectoryInfo di = new DirectoryInfo( scpiPath );
					try
					{
						// A missing capture folder is created with Normal attributes. A failure is
						// logged and reported with the no-folder message and SCPI code.
						if( !di.Exists )
						{
							di.Create();
							di.Attributes = FileAttributes.Normal;
						}
					}
					catch
					{
						// アプリケーションログを表示
						LogConfig.GetInstance().LogError("Copy",1500,"di.Create() error");

						ErrorControlConfig.SetErrorMessageOnly(ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_NoFolder), "");
						m_Platform.SetScpiErrorEventCode(ErrorControlCommon.ToScpiErrorCode(ErrorCode.SaveRecall_NoFolder));
						return ReturnStatus.ErrorStatus;
					}
				}
#endregion
#region 保存可能な状態かチェック
				bool ret = IsScreenSavePossible( scpiPath );
				if( ret == false )
				{
					return ReturnStatus.ErrorStatus;
				}
#endregion
			}
			catch
			{
				LogConfig.GetInstance().LogError("Copy",1500,"check  error");
				//エラーメッセージの表示
				ErrorControlConfig.SetErrorMessageOnly( ErrorControlConfig.GetErrorMessage(ConfigLib.ErrorCodeId_Config.COPY_AbortByInvalid),"");
				return ReturnStatus.ErrorStatus;
			}
			// A successful check clears the shown message by sending empty text.
			ErrorControlConfig.SetErrorMessageOnly( "","");
			return ReturnStatus.NoneError;
		}

		/// <summary>
		/// 保存先の状態をチェックする
		/// </summary>
		/// <param name="szSaveFolder">チェックしたいフォルダを指定</param>
		/// <returns>:bool型　true：保存可能　false：保存不可能</returns>
		/// 
		public bool IsScreenSavePossible( string szSaveFolder )
		{
			// Probes whether the file name tmp inside the folder can be written. Read-only,
			// full-disk and file-find results each map to a message and SCPI error code and return
			// false; any other result returns true.
			CopyScreen copyScreen = new CopyScreen( null, m_Platform );
			copyScreen.MessagePop = false;
			bool bRetStatus = true;
			FileControl.ErrorCodeId retCode = FileControl.IsWritableStatus(szSaveFolder+"tmp");
			if( retCode == AppMainPlatform.FileControl.ErrorCodeId.ReadOnlyMode	//	1 保存ドライブがリードオンリー状態になっている
				|| retCode == AppMainPlatform.FileControl.ErrorCodeId.UnavailibilityDrive	//	2 保存ドライブがディスク容量不足の状態になっている
				|| retCode == AppMainPlatform.FileControl.ErrorCodeId.FileFindError	//	3 ファイル検索エラー
				)
			{
				// ReadOnly is the starting code, and the switch covers the same three results as
				// the condition above, so each case picks its own code.
				ErrorCode errCode = ErrorCode.SaveRecall_ReadOnly;
				switch( retCode )
				{
				case AppMainPlatform.FileControl.ErrorCodeId.ReadOnlyMode:							//	1 保存ドライブがリードオンリー状態になっている
					// A read-only drive maps to the read-only message and SCPI code.
					// Only the disk-full and file-find cases get their own codes.
					errCode = ErrorCode.SaveRecall_ReadOnly;
					break;
				case AppMainPlatform.FileControl.ErrorCodeId.UnavailibilityDrive	:			//	2 保存ドライブがディスク容量不足の状態になっている
					errCode = ErrorCode.SaveRecall_EmptyCapacity;
					break;
				case AppMainPlatform.FileControl.ErrorCodeId.FileFindError :						//	3 ファイル検索エラー
					errCode = ErrorCode.SaveRecall_NoFolder;
					break;
				}
				ErrorControlConfig.SetErrorMessageOnly( ErrorControlCommon.GetErrorMessage(errCode), "");
				copyScreen.MessagePop = true;
				m_Platform.SetScpiErrorEventCode( ErrorControlCommon.ToScpiErrorCode(errCode) );
				return false;
			}

			return bRetStatus;
		}
		#endregion
		#region SendTo[CopyScreenEvent] メソッド
		/// <summary>
		/// COPY SCREEN FILEEVENTのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeCopyScreenEvent(ArrayList param)
		{
			uint uBefore=0;

			uBefore = SetErrorMode(1);
			ReturnStatus ret = ExeCopyScreenEvent_Sub(param);
			SetErrorMode(uBefore);

			return ret;
		}
		/// <summary>
		/// COPY SCREEN FILEEVENTの実行処理
		/// </summary>
		/// <returns>ステータス</returns>
		private ReturnStatus ExeCopyScreenEvent_Sub(ArrayList param)
		{
			string pathCpData = FoConf.pathCpData;
			string	fileName	= (string)param[0];
			string	fileDeviceType	= (string)param[1];
			FileOperation fileOperation = new FileOperation();
			{
				//パラメータを入力しないならデフォルトのファイル名をつける
				bool isStore = true;
				// An empty name switches to the auto-naming ScreenSave overload. A given name is
				// first passed through CheckParamUncertaintyString.
				if( fileName == null || fileName == "" )
					isStore = false;
				else
					m_Platform.Remote.CheckParamUncertaintyString(ref fileName, fileName.Length);

				// The drive is chosen as in ExeCopyScreen_Sub: the default device when empty,
				// otherwise its first character.
				if( fileDeviceType == null || fileDeviceType == "" )
				{
					fileDeviceType = FoConf.defaultDevice;
				}
				if( fileDeviceType.Length > 1 )
				{
					fileDeviceType = fileDeviceType[0].ToString();
				}

				// SCPIパス作成（スクリーンキャプチャー用)
				string scpiPath	= fileDeviceType + ":" + pathCpData;

				if (scpiPath[scpiPath.Length-1] != Path.DirectorySeparatorChar)
					scpiPath += (Path.DirectorySeparatorChar).ToString();

				//画像のフォーマット
				string format = "";
				// If both format flags are set, PNG wins because it is checked second. If neither
				// is set, format stays empty.
				if ((long)m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue == (long)ConfigLib.Index.True)
				{
					format = "BMP";
				}
				if ((long)m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue == (long)ConfigLib.Index.True)
				{
					format = "PNG";
				}

				//色指定
				bool colorType = false;
				// If both color flags are set, Reverse wins. If neither is set, colors stay normal
				// (false).
				if ((long)m_Param[(long)ConfigParamId.ScreenCapColorNormal].BaseValue == (long)ConfigLib.Index.True)
				{
					colorType = false;
				}
				if ((long)m_Param[(long)ConfigParamId.ScreenCapColorReverse].BaseValue == (long)ConfigLib.Index.True)
				{
					colorType = true;
				}


				CopyScreen copyScreen = new CopyScreen( null, m_Platform );
				copyScreen.MessagePop = false;
				string sErrCode1 = "";
				string sErrMsg1 = "";
				bool result = true;
				//パラメータが指定されている場合
				if( isStore )
				{
					result = copyScreen.ScreenSave(format, scpiPath, fileName, colorType, true, out sErrCode1, out sErrMsg1 );
				}
				//パラメータが指定されていない場合(AutoNamingの場合)
				else
				{
					result = copyScreen.ScreenSave(format, scpiPath, out fileName, colorType, out sErrCode1, out sErrMsg1 );
					// The name chosen by auto-naming is stored so the completion message can show
					// it.
					copyScreen.SaveFileName = fileName;

				}
				copyScreen.MessagePop = true;


				// Success shows the completion message with text such as (E:) followed by the
				// saved name. Failure shows the code and text ScreenSave returned. copyScreen is
				// disposed on both paths.
				if( result == true )
				{
					sErrMsg1 = "(" + fileDeviceType + ":) " + copyScreen.SaveFileName;
					// 正常終了時をメッセージ表示する
					sErrCode1 = AppMainPlatform.ErrorControlCommon.GetErrorMessage(AppMainPlatform.ErrorCode.SaveRecall_Completed);
					// ViewMsgのSend
					ErrorControlConfig.SetErrorMessageOnly( sErrCode1, sErrMsg1 );
				}

				else
				{
					copyScreen.Dispose();
					// ViewMsgのSend
					ErrorControlConfig.SetErrorMessageOnly( sErrCode1, sErrMsg1 );
					return ReturnStatus.ErrorStatus;
				}
				copyScreen.Dispose();
			}
			return ReturnStatus.NoneError;

		}
		#endregion
		#endregion

		#region SendTo[OpenScreen] メソッド
		public ReturnStatus ExeScreenOpen(Object obj)
		{
			//View型作成
			ViewMsg msg = new ViewMsg();
			msg.SaViewMsgType=ViewMsgType.SYNC;
			msg.ID = (int)ConfigAppCmdId.OpenScreenIf;
			// obj is forwarded unchanged as the message object under OpenScreenIf, with
			// SendMsgAlways set.
			msg.Obj = obj;
			msg.SendMsgAlways = true;

			//Send
			if( ! m_Platform.SendToView(msg) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ScreenOCError_Open);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[CloseScreen] メソッド
		public ReturnStatus ExeScreenClose(Object obj)
		{
			//View型作成
			ViewMsg msg = new ViewMsg();
			msg.SaViewMsgType=ViewMsgType.SYNC;
			msg.ID = (int)ConfigAppCmdId.CloseScreenIf;
			// The close message carries no object.
			msg.SendMsgAlways = true;

			//Send
			if( ! m_Platform.SendToView(msg) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ScreenOCError_Close);
				return ReturnStatus.ErrorStatus;
			}
			// A null obj skips the close notification to the manager; any other value sends it
			// after the view message succeeds.
			if( obj != null ) //初期画面遷移時は送信しない
			{
				int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendNotifyClose(ConfigProcParam.nCallApp, ConfigProcParam.nCallProc);
				if( ret != (int)CmdStatus.COM_COMMON_OK )
				{
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendNotifyClose_Error);
					return ReturnStatus.ErrorStatus;
				}
			}

			return ReturnStatus.NoneError;

		}
		#endregion

		#region SendTo[DisplayIf] メソッド
		/// <summary>
		/// Display FILEのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeDisplay(Object obj)
		{
			string command = (string)obj;

			AppConfig.ConfigVersionInfo vXml = ConfigIF.GetInstance().GetConfigVersionInfoInstance();
			bool ret = false;
			// Only the exact strings ON and OFF reach Set_CpuLce. Any other command leaves ret
			// false and is reported as LCDBackLight_Error.
			switch (command)
			{
				case "ON":
					ret = vXml.Set_CpuLce(true);
					break;
				case "OFF":
					ret = vXml.Set_CpuLce(false);
					break;
			}
			if (!ret)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.LCDBackLight_Error);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[PmodIf] メソッド
		/// <summary>
		/// PMOD FILEのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExePmod(Object obj)
		{
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.PicClassifNotSet);
				return ReturnStatus.ErrorStatus;
			}

			// obj must be an ArrayList of strings. PNG selects PNG and sets the flags to Bmp 0,
			// Png 1; BMP and any other text select bitmap with the flags reversed.
			ArrayList val = (ArrayList)obj;
			string pic_format = (string)val[0];
			string pic_color = (string)val[1];
			long lng = (long)0;
			long lnn = (long)1;
			//画像のフォーマット
			PICTURE_CLASSIF pic_class = PICTURE_CLASSIF.BITMAPS;
			switch (pic_format)
			{
				case "PNG":
					pic_class = PICTURE_CLASSIF.PNG;
					// The flag pair in m_Param is changed before the library call, so a failed
					// SetPicClassif leaves m_Param already updated.
					m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue = lng;
					m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue = lnn;
					break;
				case "BMP":
				default:
					pic_class = PICTURE_CLASSIF.BITMAPS;
					m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue = lnn;
					m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue = lng;
					break;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetPicClassif(pic_class) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetPicClassif_Error);
				return ReturnStatus.ErrorStatus;
			}

			// The info class is always FILE_INFO_NEW, and FileInfoClassif is reset to 0 to match
			// it.
			INFO_CLASSIF info_class = INFO_CLASSIF.FILE_INFO_NEW;
			info_class = INFO_CLASSIF.FILE_INFO_NEW;
			m_Param[(long)ConfigParamId.FileInfoClassif].BaseValue = lng;
			if( !m_cDataInfo.PropertyCopySetupInfo.SetInfoClassIf(info_class) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetPicClassif_Error);
				return ReturnStatus.ErrorStatus;
			}


			return ReturnStatus.NoneError;
		}
		#endregion
		#endregion

		#region SendTo[LastParameterIf] メソッド

		#region SendTo[LastParameterIf_Cancel] メソッド
		/// <summary>
		/// Cancel Lastﾊﾟﾗﾒｰﾀﾌｧｲﾙを読み込む
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeCancel()
		{
			return ReturnStatus.NoneError;
		}
		#endregion
		#region SendTo[LastParameterIf_Load] メソッド
		/// <summary>
		/// Loadの場合、前回までのﾊﾟﾗﾒｰﾀファイルを読み込む
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeLoadLastParameter()
		{	 		
			//前回のセーブ情報がキャンセルされていたので、もう一度読み出す
			SaveRecallXml sXml = new SaveRecallXml();
			// Cancel on the save/recall XML must succeed before the unload and load lists are read
			// from it. All unloads run before any load, and the first non-NoneError from either
			// stops the rest.
			if (!sXml.Cancel())
			{
				LogConfig.GetInstance().LogError("LoadParameter",1000,"ExeLoadLastParameter() SaveXml.Cancel() error.");
				return ReturnStatus.ErrorStatus;
			}
			
			XML_APPLICATION_INFO_ITEM mAppInfo;
			//アンロード
			ArrayList arrUnloadArray = sXml.GetArrAppUnload();
			for (int i = 0; i < arrUnloadArray.Count; i++)
			{
				mAppInfo = (XML_APPLICATION_INFO_ITEM)arrUnloadArray[i];
				ReturnStatus ret2 = AppManager_UnloadApp_Send_ForRecall(mAppInfo.strInternalName);
				if (ret2 != ReturnStatus.NoneError)
					return ReturnStatus.ErrorStatus;
			}
			//ロード
			ArrayList arrLoadlArray = sXml.GetArrAppLoad();
			for (int i = 0; i < arrLoadlArray.Count; i++)
			{
				mAppInfo = (XML_APPLICATION_INFO_ITEM)arrLoadlArray[i];
				ReturnStatus ret2 = AppManager_LoadApp_Send_ForRecall(mAppInfo.strInternalName);
				if (ret2 != ReturnStatus.NoneError)
					return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[DefaultApplicationIf_Maintenance] メソッド
		/// <summary>
		/// メインテナンスモード時のアプリケーション起動を行う
		/// </summary>
		/// <param name="obj">アタッチするID</param>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeMaintenance(Object obj)
		{
			return ReturnStatus.NoneError;
		}
		#endregion

		#endregion

		#region SendTo[AppComplateSoftware_Terminate] メソッド


		#region SendTo[AppComplateSoftware_Terminate] メソッド
		/// <summary>
		/// ConfigがTerminateコマンドを受けた時の最終処理を行う
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ExeTerminate()
		{
			//最終のパラメータを設定のみ行う(ファイル作成も行う)
			if( ReturnStatus.NoneError != LastParamConfigSet() )
			{
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		#endregion
		#endregion

		#region SendTo[FileControl] メソッド
		/// <summary>
		/// デバイスのチェックを行う
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus DeviceCheck(string dl)
		{
			// Only checks that the drive letter exists; nothing on the drive is touched.
			FileOperation fop = new FileOperation();
			// ドライブ存在チェック
			if( !fop.IsExistDriveLetter(dl) )
			{
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		#endregion
		#region SendTo[MessageIf] メソッド
		public ReturnStatus AppWarning(string Msg)
		{
			// Both message methods always return NoneError. Which ErrorControlConfig call is made
			// decides whether a warning or an error is shown.
			ErrorControlConfig.SendMessage( Msg );
		
			return ReturnStatus.NoneError;
		}
		public ReturnStatus AppError(string Msg)
		{		
			ErrorControlConfig.SendErrorMessage( Msg );
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[UserDataFileControl] メソッド
		/// <summary>
		/// User占有データファイルの初期化を行う
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus UserDataFilesInitialize()
		{
			// A maintenance request is sent to the manager before the system files are reset.
			int ret = ConfigIF.GetInstance().GetConfigIFInstance().SendReqMainte("CONFIG","MGR","ABORT_TOKEN,SA");

			//ログ以下のフォルダを削除する。
			FileOperation fop = new FileOperation();
			if( !fop.ResetSystemWithFile() )
			{
				// An error is raised only when ResetSystemWithFile fails and at least one file
				// could not be deleted. For 3 files the text reads [Count] 3, a line break, [Name]
				// with LogFileFullName, a line break and an ellipsis; the ellipsis is added only
				// when the count is above 1.
				if( fop.LogFileCount >= 1 )
				{
					// ファイル削除に失敗したファイルがあります  Can not delete some files.
					string sMsgAdd = "[Count] " + fop.LogFileCount + "\r\n";
					sMsgAdd += "[Name] " + fop.LogFileFullName;
					if( fop.LogFileCount > 1 )
					{
						sMsgAdd += "\r\n...";
					}
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.DeleteLogFile_Error,sMsgAdd,"");
					return ReturnStatus.ErrorStatus;
				}
			}
			return ReturnStatus.NoneError;

		}
		#endregion

		#region SendTo[LastParamConfigXmlInitialize] メソッド
		/// <summary>
		/// 各アプリケーションのxmlファイルの情報を取得する。無ければデフォルト値を設定する
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus LastParamConfigXmlInitialize()
		{
			// Order matters: defaults are set first, then LastParamConfigXmlParameterSet copies
			// the XML into m_Param, then LastParamConfig_SetDataLib pushes the capture and sound
			// flags into the library. A failing step stops the rest.
			if( ! ConfigIF.GetInstance().SetLastParamDefault() )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( ReturnStatus.NoneError != LastParamConfigXmlParameterSet() )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			if( ReturnStatus.NoneError != LastParamConfig_SetDataLib() )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[SystemInfoXmlInitialize] メソッド
		/// <summary>
		/// システム情報ファイルを生成する
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus SystemInfoXmlWrite()
		{
			// システム情報ファイルを作成する
			bool ret = ConfigIF.GetInstance().WriteSysInfo();

			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[LastParamConfigXmlParameterSet] メソッド
		/// <summary>
		/// 各アプリケーションのコントロールXMLの値をパラメータに設定を行う
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus LastParamConfigXmlParameterSet()
		{
			// These are longs so that each stored BaseValue boxes as a long, which the (long)
			// casts elsewhere require.
			long lZero		= 0;
			long lOne		= 1;
			long lTwo		= 2;
			m_LastParamConfigXml = new LastParamConfigXml();

			//file info
			XML_INTERFACE_ITEM if_Item = new XML_INTERFACE_ITEM();
			// A failed interface read is retried once after defaults are restored. Only a second
			// failure ends with GetLastParamXml_Error.
			if (!m_LastParamConfigXml.GetInterface(ref if_Item))
			{
				LogConfig.GetInstance().LogError("CommnaClass",1900,"LastParamConfigXmlParameterSet=>GetInterface() error");
				if (!ConfigIF.GetInstance().SetLastParamDefault())
				{
					LogConfig.GetInstance().LogError("CommnaClass",1901,"LastParamConfigXmlParameterSet=>SetLastParamDefault()  error");
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
					return ReturnStatus.ErrorStatus;
				}
				if (!m_LastParamConfigXml.GetInterface(ref if_Item))
				{
					LogConfig.GetInstance().LogError("CommnaClass",1901,"LastParamConfigXmlParameterSet=>GetInterface() second error");
					ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
					return ReturnStatus.ErrorStatus;
				}
			}

			//GPIB
			long nx = Convert.ToInt64(if_Item.strGpibAddressValue, 10);
			// The XML text is parsed as base 10, and Convert.ToInt64 throws on non-digit text,
			// which is not caught here. The value is stored first and replaced by BaseDefault,
			// with an error shown, when it falls outside ObjMin..ObjMax; for example, 31 when
			// ObjMax is 30.
			m_Param[(long)ConfigParamId.GpibAllocationValue].BaseValue = nx;
			if ( nx < (long)m_Param[(long)ConfigParamId.GpibAllocationValue].ObjMin || nx > (long)m_Param[(long)ConfigParamId.GpibAllocationValue].ObjMax )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ParameterRange_Error,"GPIB Address error=" + nx);
				//Paramに初期化
				m_Param[(long)ConfigParamId.GpibAllocationValue].BaseValue = m_Param[(long)ConfigParamId.GpibAllocationValue].BaseDefault;
			}

			//LAN
			nx = Convert.ToInt64(if_Item.strEthernetPortValue, 10);
			// The Ethernet port follows the same parse, store and range-reset steps as the GPIB
			// address.
			m_Param[(long)ConfigParamId.SocketServerValue].BaseValue = nx;
			if ( nx < (long)m_Param[(long)ConfigParamId.SocketServerValue].ObjMin || nx > (long)m_Param[(long)ConfigParamId.SocketServerValue].ObjMax )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ParameterRange_Error,"Ethernet Port Number error=" + nx);
				//Paramに初期化
				m_Param[(long)ConfigParamId.SocketServerValue].BaseValue = m_Param[(long)ConfigParamId.SocketServerValue].BaseDefault;
			}

			//USB
			switch(if_Item.strUsbInterfaceValue)
			{
				// REMOTE sets Usb 1 and UsbStorage 0. STORAGE and any other or missing text set
				// the reverse.
				case dlUsbIfValueRemote:			// Remote
					m_Param[(long)ConfigParamId.Usb].BaseValue			= lOne;
					m_Param[(long)ConfigParamId.UsbStorage].BaseValue	= lZero;
					break;
				case dlUsbIfValueStorage:		// Storage
				default:
					m_Param[(long)ConfigParamId.Usb].BaseValue			= lZero;
					m_Param[(long)ConfigParamId.UsbStorage].BaseValue	= lOne;
					break;
			}

			//TERM
			switch(if_Item.strTerminatorValue)
			{
				// LF gives 1, None(EOI Only) gives 2, and CRLF or anything else gives 0, matching
				// the Terminatorl indexes that LastParamConfigSet writes back.
				case "LF":
					m_Param[(long)ConfigParamId.LanTerminator].BaseValue = lOne;
					break;
				case "None(EOI Only)":
					m_Param[(long)ConfigParamId.LanTerminator].BaseValue = lTwo;
					break;
				case "CRLF": 
				default:
					m_Param[(long)ConfigParamId.LanTerminator].BaseValue = lZero;
					break;	

			}
			// リモート動作モードの設定
			long mode = (long)ConfigLib.RmtLangModeIndex.Native;
			// Unlike the other fields, an unrecognised language mode returns ErrorStatus at once
			// and sends no error, leaving the copy setup, sound and later values unread.
			switch( if_Item.strRmtLangModeValue )
			{
				case "Native":
					mode = (long)ConfigLib.RmtLangModeIndex.Native;
					break;

				case "SCPI":
					mode = (long)ConfigLib.RmtLangModeIndex.SCPI;
					break;
				
				default:
					return ReturnStatus.ErrorStatus;
			}
			m_Param[(long)ConfigParamId.RmtLangMode].BaseValue = mode;
			// RmtLangMode_Update applies the mode to the platform straight away, and builds the
			// SCPI tree when the mode is SCPI.
			if( RmtLangMode_Update( mode ) != ReturnStatus.NoneError )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			//file info
			XML_COPYSETUP_ITEM cs_Item = new XML_COPYSETUP_ITEM();
			if (!m_LastParamConfigXml.GetCopySetup(ref cs_Item))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			//画像のフォーマット
			switch (cs_Item.strFileTypeValue)
			{
				// PNG sets Png to 1 and Bmp to 0; BMP and any other value set the reverse.
				case "PNG":
					m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue = lZero;
					m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue = lOne;
					break;
				case "BMP":
				default:
					m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue = lOne;
					m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue = lZero;
					break;
			}
			
			//色指定
			switch (cs_Item.strColorValue)
			{
				// Reverse sets Reverse to 1 and Normal to 0; Normal and any other value set the
				// reverse.
				case "Reverse":
					m_Param[(long)ConfigParamId.ScreenCapColorNormal].BaseValue = lZero;
					m_Param[(long)ConfigParamId.ScreenCapColorReverse].BaseValue = lOne;
					break;
				
				case "Normal":
				default:
					m_Param[(long)ConfigParamId.ScreenCapColorNormal].BaseValue = lOne;
					m_Param[(long)ConfigParamId.ScreenCapColorReverse].BaseValue = lZero;
					break;
			}
			
			//自動ファイル命名則
			switch (cs_Item.strFileNameValue)
			{
				// "ARB" sets FileNamingRuleArb to 1 and FileNamingRuleNum to 0, while "NUM" sets
				// the reverse. LastParamConfig_SetDataLib reads these flags back.
				case "ARB":
					m_Param[(long)ConfigParamId.FileNamingRuleArb].BaseValue = lOne;
					m_Param[(long)ConfigParamId.FileNamingRuleNum].BaseValue = lZero;
					break;
				case "NUM":
				default:
					m_Param[(long)ConfigParamId.FileNamingRuleArb].BaseValue = lZero;
					m_Param[(long)ConfigParamId.FileNamingRuleNum].BaseValue = lOne;
					break;
			}	
			
			//保存先基本
			switch (cs_Item.strStragePlaceValue)
			{
				// "HDD" sets FileStorage to 1 and FileUsbStorage to 0, while "USB" and any other
				// value set the reverse.
				case "HDD":
					m_Param[(long)ConfigParamId.FileStorage].BaseValue = lOne;
					m_Param[(long)ConfigParamId.FileUsbStorage].BaseValue = lZero;
					break;
				case "USB":
				default:
					m_Param[(long)ConfigParamId.FileStorage].BaseValue = lZero;
					m_Param[(long)ConfigParamId.FileUsbStorage].BaseValue = lOne;
					break;
			}
			
			//保存先（固定）
			string str = cs_Item.strSystemInfoValue;
			
			// FileInfoClassif is always reset to 0.
			m_Param[(long)ConfigParamId.FileInfoClassif].BaseValue = lZero;
				
			//最大保存本数		
			nx = Convert.ToInt64(cs_Item.strFileMaxValue, 10);
			// Unlike the GPIB address and the port, a maximum file count outside ObjMin..ObjMax
			// falls back to BaseDefault without any error message.
			m_Param[(long)ConfigParamId.FileMaxValue].BaseValue = nx;
			if ( nx < (long)m_Param[(long)ConfigParamId.FileMaxValue].ObjMin || nx > (long)m_Param[(long)ConfigParamId.FileMaxValue].ObjMax )
			{
				m_Param[(long)ConfigParamId.FileMaxValue].BaseValue = (long)m_Param[(long)ConfigParamId.FileMaxValue].BaseDefault;
			}
	
			//SoundSetting
			string sound = "";
			if( ! m_LastParamConfigXml.GetSound( ref sound ) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			switch (sound)
			{
				// Off sets Sound 0 and SoundOff 1; On and any other value set the reverse.
				case "Off":
					m_Param[(long)ConfigParamId.Sound].BaseValue = lZero;
					m_Param[(long)ConfigParamId.SoundOff].BaseValue = lOne;
					break;
				case "On":
				default:
					m_Param[(long)ConfigParamId.Sound].BaseValue = lOne;
					m_Param[(long)ConfigParamId.SoundOff].BaseValue = lZero;
					break;
			}

			//MeasResultMode
			string measResMode = "";
			if( ! m_LastParamConfigXml.GetMeasResMode( ref measResMode ) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			// The current platform mode is the starting value handed to NameToMode, and whatever
			// it leaves in the variable is stored back on the platform.
			AppMainPlatform.MeasResult.Mode wkMeasResultMode = m_Platform.MeasResultMode;
			MeasResult.NameToMode(measResMode, ref wkMeasResultMode);
			m_Platform.MeasResultMode = wkMeasResultMode;

			//基準光の設定
			uint uiWaveMode = System.Convert.ToUInt16(m_Platform.DataLib.PropertyCommonParameter.Get_ReferenceSignal());
			// The reference signal is converted through ToUInt16. A value of 0 marks the reference
			// as not used; 1 or any other value marks it available.
			switch (uiWaveMode)
			{
				case 0:
					m_Param[(long)ConfigParamId.RightofReferenceAvailable].BaseValue = lZero;
					m_Param[(long)ConfigParamId.RightofReferenceNotUsed].BaseValue = lOne;
					break;
				case 1:
				default:
					m_Param[(long)ConfigParamId.RightofReferenceAvailable].BaseValue = lOne;
					m_Param[(long)ConfigParamId.RightofReferenceNotUsed].BaseValue = lZero;
					break;
			}
			//外部基準信号
			switch ((ConfigLib.SAHCS.SAHCS_EXT_REFCLOCK_SWITCH)m_Platform.DataLib.PropertyCommonParameter.Get_ExternalReferenceFrequency())
			{
				// The 1GHz setting gives PulseOutOn 0 and PulseOutOff 1; Off and any other value
				// give PulseOutOn 1 and PulseOutOff 0.
				case ConfigLib.SAHCS.SAHCS_EXT_REFCLOCK_SWITCH._1GHz:
					m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOn].BaseValue = lZero;
					m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOff].BaseValue = lOne;
					break;
				case ConfigLib.SAHCS.SAHCS_EXT_REFCLOCK_SWITCH._Off:
				default:
					m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOn].BaseValue = lOne;
					m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOff].BaseValue = lZero;
					break;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[LastParamConfigSet] メソッド
		/// <summary>
		/// terminate前にパラメータの値をコントロールXMLに設定を行う
		/// </summary>
		/// <returns>ステータス</returns>
		private ReturnStatus LastParamConfigSet()
		{
			// The saved interface record is read first, so fields not set below keep their saved
			// values. It is then overwritten from m_Param and written back.
			m_LastParamConfigXml = new LastParamConfigXml();

			//file info をセット。
			XML_INTERFACE_ITEM if_Item = new XML_INTERFACE_ITEM();
			if (!m_LastParamConfigXml.GetInterface(ref if_Item))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			//GPIB
			if_Item.strGpibAddressValue = m_Param[(long)ConfigParamId.GpibAllocationValue].BaseValue.ToString();
			//LAN
			if_Item.strEthernetPortValue = m_Param[(long)ConfigParamId.SocketServerValue].BaseValue.ToString();

			//USB
			if ((long)m_Param[(long)ConfigParamId.Usb].BaseValue == (long)ConfigLib.Index.True)
			{
				// If both USB flags are true, STORAGE wins because it is checked second. If
				// neither is true, the value read from the file stays.
				if_Item.strUsbInterfaceValue = dlUsbIfValueRemote;
			}
			if ((long)m_Param[(long)ConfigParamId.UsbStorage].BaseValue == (long)ConfigLib.Index.True)
			{
				if_Item.strUsbInterfaceValue = dlUsbIfValueStorage;
			}
			//TERM
			if_Item.strTerminatorValue = Terminatorl[0];
			// The display name is written, so None(EOI Only) is saved as that text, which
			// LastParamConfigXmlParameterSet maps back to 2. A value out of range saves CRLF.
			long ni = (long)m_Param[(long)ConfigParamId.LanTerminator].BaseValue;
			if(ni >= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMin) && ni <= (long)(m_Param[(long)ConfigParamId.LanTerminator].ObjMax))
			{
				if_Item.strTerminatorValue = Terminatorl[ni];
			}
			// リモート動作モードの設定
			if_Item.strRmtLangModeValue = RmtLangMode[0];
			long rmtLangModeIndex = (long)m_Param[(long)ConfigParamId.RmtLangMode].BaseValue;
			if (rmtLangModeIndex >= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMin) && rmtLangModeIndex <= (long)(m_Param[(long)ConfigParamId.RmtLangMode].ObjMax))
			{
				if_Item.strRmtLangModeValue = RmtLangMode[rmtLangModeIndex];
			}

			//apply
			if (!m_LastParamConfigXml.SetInterface(if_Item))
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.GetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			//MeasResultMode
			string measResMode = MeasResult.ModeToName(m_Platform.MeasResultMode);
			if( ! m_LastParamConfigXml.SetMeasResMode( measResMode ) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[LastParamConfig_SetDataLib] メソッド
		/// <summary>
		/// setup前にパラメータ値からDataLibﾌｧｲﾙに値をセットする
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus LastParamConfig_SetDataLib()
		{
			//file info
			PICTURE_CLASSIF		picClass = PICTURE_CLASSIF.BITMAPS;
			// For each flag pair, the second check wins when both flags are set, and the starting
			// value is kept when neither is: bitmap, reversed colors, arbitrary names, storage,
			// sound on.
			if ((long)m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue == (long)ConfigLib.Index.True)
			{
				picClass = PICTURE_CLASSIF.BITMAPS;
			}
			if ((long)m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue == (long)ConfigLib.Index.True)
			{
				picClass = PICTURE_CLASSIF.PNG;
			}

			INFO_COLOR			color = INFO_COLOR.COLOR_REVERSE;
			if ((long)m_Param[(long)ConfigParamId.ScreenCapColorNormal].BaseValue == (long)ConfigLib.Index.True)
			{
				color = INFO_COLOR.COLOR_NORMAL;
			}
			if ((long)m_Param[(long)ConfigParamId.ScreenCapColorReverse].BaseValue == (long)ConfigLib.Index.True)
			{
				color = INFO_COLOR.COLOR_REVERSE;
			}

			FILE_NAMING_RULE	rule = FILE_NAMING_RULE.FILE_NAMING_RULE_ARBITRARY_NAME;
			if ((long)m_Param[(long)ConfigParamId.FileNamingRuleArb].BaseValue == (long)ConfigLib.Index.True)
			{
				rule = FILE_NAMING_RULE.FILE_NAMING_RULE_ARBITRARY_NAME;
			}
			if ((long)m_Param[(long)ConfigParamId.FileNamingRuleNum].BaseValue == (long)ConfigLib.Index.True)
			{
				rule = FILE_NAMING_RULE.FILE_NAMING_RULE_NUMBER;
			}

			STORING_PLACE		saveDirectory = STORING_PLACE.STORING_PLACE_STORAGE;
			if ((long)m_Param[(long)ConfigParamId.FileStorage].BaseValue == (long)ConfigLib.Index.True)
			{
				saveDirectory = STORING_PLACE.STORING_PLACE_STORAGE;
			}
			if ((long)m_Param[(long)ConfigParamId.FileUsbStorage].BaseValue == (long)ConfigLib.Index.True)
			{
				saveDirectory = STORING_PLACE.STORING_PLACE_USB;
			}
		
			//保存先（固定）
			INFO_CLASSIF infoClass = INFO_CLASSIF.FILE_INFO_NEW;

			infoClass = INFO_CLASSIF.FILE_INFO_NEW;

			INFO_SOUND sound = INFO_SOUND.INFO_SOUND_ON;
			if ((long)m_Param[(long)ConfigParamId.Sound].BaseValue == (long)ConfigLib.Index.True)
			{
				sound = INFO_SOUND.INFO_SOUND_ON;
			}
			if ((long)m_Param[(long)ConfigParamId.SoundOff].BaseValue == (long)ConfigLib.Index.True)
			{
				sound = INFO_SOUND.INFO_SOUND_OFF;
			}


			//file info
			if( m_cDataInfo == null )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibNotSet);
				return ReturnStatus.ErrorStatus;
			}
			// The six setters run in a fixed order and stop at the first failure, so the settings
			// applied before it stay in the library.
			if( !m_cDataInfo.PropertyCopySetupInfo.SetPicClassif(picClass) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetColorInfo(color) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetFileNamingRule(rule) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetStoringPlace(saveDirectory) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetInfoClassIf(infoClass) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}
			if( !m_cDataInfo.PropertyCopySetupInfo.SetSoundInfo(sound) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SetLastParamXml_Error);
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		#endregion
		#region SendTo[ConfigDataSetting] メソッド
		/// <summary>
		/// Config_ACCESS時と起動時の設定値(基本リセット時)
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus ConfigDataSetting(ArrayList param)
		{
			// 引数チェック
			long lGpibAllocationValue	= (long)param[0];
			// param must hold at least 21 boxed longs in the order shown. A shorter list or an
			// element of another type throws during these reads, which sit outside the try and
			// come before any range check.
			long lSocketServerValue		= (long)param[1];
			long lUsb					= (long)param[2];
			long lUsbStorage			= (long)param[3];
			long lLanTerminator			= (long)param[4];
			long lRmtLangMode			= (long)param[5];
			long lScreenCapFileTypeBmp	= (long)param[6];
			long lScreenCapFileTypePng	= (long)param[7];
			long lScreenCapColorNormal	= (long)param[8];
			long lScreenCapColorReverse	= (long)param[9];
			long lFileNamingRuleArb		= (long)param[10];
			long lFileNamingRuleNum		= (long)param[11];
			long lFileStorage			= (long)param[12];
			long lFileUsbStorage		= (long)param[13];
			long lFileInfoClassif		= (long)param[14];
			long lSound					= (long)param[15];
			long lSoundOff				= (long)param[16];
			long lRightofReferenceAvailable = (long)param[17];
			long lRightofReferenceNotUsed	= (long)param[18];
			long lExternalFrequencyPulseOutOn  = (long)param[19];
			long lExternalFrequencyPulseOutOff = (long)param[20];
			// Only the GPIB address (0 to 30) and the socket port (49152 to 65535) are
			// range-checked; for example, port 8080 is rejected before anything is written. All
			// other values are stored as given.
			if( 0 > lGpibAllocationValue ||
			    30 < lGpibAllocationValue )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ConfigMemoryGpibValueOverRange);
				return ReturnStatus.ErrorStatus;
			}

			if( 49152 > lSocketServerValue ||
			    65535 < lSocketServerValue )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ParameterRange_Error,"");
				return ReturnStatus.ErrorStatus;
			}

			// 上で取得した値を設定
			try
			{
				// The assignments run in order, so an exception part way through leaves the
				// earlier entries already changed.
				m_Param[(long)ConfigParamId.GpibAllocationValue].BaseValue				= lGpibAllocationValue;
				m_Param[(long)ConfigParamId.SocketServerValue].BaseValue				= lSocketServerValue;
				m_Param[(long)ConfigParamId.Usb].BaseValue								= lUsb;
				m_Param[(long)ConfigParamId.UsbStorage].BaseValue						= lUsbStorage;
				m_Param[(long)ConfigParamId.LanTerminator].BaseValue					= lLanTerminator;
				m_Param[(long)ConfigParamId.RmtLangMode].BaseValue						= lRmtLangMode;
				m_Param[(long)ConfigParamId.ScreenCapFileTypeBmp].BaseValue			= lScreenCapFileTypeBmp;
				m_Param[(long)ConfigParamId.ScreenCapFileTypePng].BaseValue			= lScreenCapFileTypePng;
				m_Param[(long)ConfigParamId.ScreenCapColorNormal].BaseValue			= lScreenCapColorNormal;
				m_Param[(long)ConfigParamId.ScreenCapColorReverse].BaseValue			= lScreenCapColorReverse;
				m_Param[(long)ConfigParamId.FileNamingRuleArb].BaseValue				= lFileNamingRuleArb;
				m_Param[(long)ConfigParamId.FileNamingRuleNum].BaseValue				= lFileNamingRuleNum;
				m_Param[(long)ConfigParamId.FileStorage].BaseValue						= lFileStorage;
				m_Param[(long)ConfigParamId.FileUsbStorage].BaseValue					= lFileUsbStorage;
				m_Param[(long)ConfigParamId.FileInfoClassif].BaseValue					= lFileInfoClassif;
				m_Param[(long)ConfigParamId.Sound].BaseValue							= lSound;
				m_Param[(long)ConfigParamId.SoundOff].BaseValue						= lSoundOff;
				m_Param[(long)ConfigParamId.RightofReferenceAvailable].BaseValue		= lRightofReferenceAvailable;
				m_Param[(long)ConfigParamId.RightofReferenceNotUsed].BaseValue			= lRightofReferenceNotUsed;
				m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOn].BaseValue		= lExternalFrequencyPulseOutOn;
				m_Param[(long)ConfigParamId.ExternalFrequencyPulseOutOff].BaseValue	= lExternalFrequencyPulseOutOff;
			}
			catch
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.ConfigMemory_DataNotAccessible);
				return ReturnStatus.ErrorStatus;
			}

			// Remote言語系モードの設定
			if( ReturnStatus.ErrorStatus == RmtLangMode_Update( lRmtLangMode ) )
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.SendToView_Error);
				return ReturnStatus.ErrorStatus;
			}


			return ReturnStatus.NoneError;
		}
		#endregion

		#region SendTo[FileOperation] メソッド
		public ReturnStatus FileOperationProtect(string filePath)
		{
			uint uBefore=0;

			// Same error-mode bracket as ExeCopyScreen around the attribute toggle.
			uBefore = SetErrorMode(1);
			ReturnStatus ret = FileOperationProtect_Sub(filePath);
			SetErrorMode(uBefore);

			return ret;
		}
		
		/// <summary>
		/// FILE PROTECTのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		private ReturnStatus FileOperationProtect_Sub(string filePath)
		{
			FileInfo fi = new FileInfo(filePath);
			if (!fi.Exists) 
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.RmtLang_CmdExec_FileExeFailed);
				return ReturnStatus.ErrorStatus;
			}
			try
			{
				// Toggles read-only: a read-only file gets Normal, which also clears every other
				// attribute bit. Any other file gets exactly ReadOnly, which replaces its previous
				// attributes.
				if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
				{
					fi.Attributes = FileAttributes.Normal;
				}
				else 
				{
					fi.Attributes = FileAttributes.ReadOnly;
				}
			}
			catch
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.RmtLang_CmdExec_FileAttF);
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;

		}

		/// <summary>
		/// FileOperationMoveのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus FileOperationMove(ArrayList param)
		{
			// param must be [source path, FileKind, drive text]. The destination is the source
			// with its first character replaced by the drive text: source D:\Data\a.xml with drive
			// E gives E:\Data\a.xml.
			if (param.Count != 3)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}
			FileOperation fop = new FileOperation();
			string fileName = (string)param[0];
			AppMainPlatform.FileKind fileKind = (AppMainPlatform.FileKind)param[1];
			ExeMode exeM = ExeMode.Move;
			string strDriveLetter = (string)param[2];			
			if (strDriveLetter.Length == 0)
			{			
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.RmtLang_ParamRange);
				return ReturnStatus.ErrorStatus;
			}
			string strDstFilePath = strDriveLetter+ fileName.Substring(1);
	
			StFileOperation stFileOperation = new StFileOperation();
			stFileOperation.strSrcFilePath = fileName;
			stFileOperation.strDstFilePath = strDstFilePath;
			stFileOperation.fileKind = fileKind;
			stFileOperation.exeMode = exeM;

			//移動先のファイルの存在確認
			FileInfo fi = new FileInfo(strDstFilePath);
			try
			{
				// An existing read-only destination stops the move. A writable one is deleted
				// first through ExeFileOperationDelete, whose failure returns ErrorStatus with no
				// message added here.
				if (fi.Exists) 
				{
					//ReadOnlyの場合はエラーを返す
					if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
					{
						ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.RmtLang_CmdExec_FileRedFReadOnly);
						return ReturnStatus.ErrorStatus;
					}
					else 
					{
						//存在したら削除する。
						if (!fop.ExeFileOperationDelete(strDstFilePath,fileKind))
						{
							return ReturnStatus.ErrorStatus; 
						}
					}			
				}
			}
			catch
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}


			//移動する
			//パラメータはファイル操作クラスにアドレスで渡している
			if (!fop.ExeFileOperation(stFileOperation))
			{
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}	

		/// <summary>
		/// FileOperationCopyのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus FileOperationCopy(ArrayList param)
		{
			// The destination is the source with its first character replaced by
			// FoConf.defaultDevice. The same read-only and delete-first rules as FileOperationMove
			// apply.
			if (param.Count != 2)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}

			FileOperation fop = new FileOperation();
			string fileName = (string)param[0];
			AppMainPlatform.FileKind fileKind = (AppMainPlatform.FileKind)param[1];
			ExeMode exeM = ExeMode.Copy;
			string strDstFilePath = FoConf.defaultDevice+ fileName.Substring(1);

			StFileOperation stFileOperation = new StFileOperation();
			stFileOperation.strSrcFilePath = fileName;
			stFileOperation.strDstFilePath = strDstFilePath;
			stFileOperation.fileKind = fileKind;
			stFileOperation.exeMode = exeM;

			//コピー先のファイルの存在確認
			FileInfo fi = new FileInfo(strDstFilePath);
			try
			{
				if (fi.Exists) 
				{
					//ReadOnlyの場合はエラーを返す
					if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
					{
						ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.RmtLang_CmdExec_FileExeFailedReadOnly);
						return ReturnStatus.ErrorStatus;
					}
					else 
					{
						//存在したら削除する。
						if (!fop.ExeFileOperationDelete(strDstFilePath,fileKind))
						{
							return ReturnStatus.ErrorStatus; 
						}
					}			
				}
			}
			catch
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}

			//パラメータはファイル操作クラスにアドレスで渡している
			if (!fop.ExeFileOperation(stFileOperation))
			{
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
		/// <summary>
		/// FileOperationDeleteのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus FileOperationDelete(ArrayList param)
		{
			// param must be [path, FileKind]. ExeFileOperationDelete does the work, and its
			// failure returns ErrorStatus with no message added here.
			if (param.Count != 2)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}

			string fileName = (string)param[0];
			AppMainPlatform.FileKind fileKind = (AppMainPlatform.FileKind)param[1];
			FileOperation fop = new FileOperation();

			if (!fop.ExeFileOperationDelete(fileName,fileKind))
			{
				return ReturnStatus.ErrorStatus; 
			}

			return ReturnStatus.NoneError;

		}

		/// <summary>
		/// FileCopyのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus FileCopy(ArrayList param)
		{
			uint uBefore=0;

			uBefore = SetErrorMode(1);
			ReturnStatus ret = FileCopy_Sub(param);
			SetErrorMode(uBefore);

			return ret;			
		}
		/// <summary>
		/// FileCopyのコマンド実行メソッド
		/// </summary>
		/// <returns>ステータス</returns>
		private ReturnStatus FileCopy_Sub(ArrayList param)
		{
			// param is [source, destination]. A missing source, or any exception, returns
			// ErrorStatus without a message.
			if (param.Count != 2)
			{
				ErrorControlConfig.SendError(ConfigLib.ErrorCodeId_Config.CDCntlLibInstans_Error);
				return ReturnStatus.ErrorStatus;
			}
			string fileName = (string)param[0];
			string dstFilePath = (string)param[1];
		
			try
			{
				//コピー対象ファイルの存在チェック
				if (!File.Exists(fileName)) 
				{
					return ReturnStatus.ErrorStatus;
				}

				//存在したら削除する。
				if (File.Exists(dstFilePath)) 
				{
					// The destination's attributes are reset before deletion so that a read-only
					// file can be replaced.
					File.SetAttributes(dstFilePath,FileAttributes.Normal);
					File.Delete(dstFilePath);
				}

				//コピー先のフォルダが無い場合は作成する
				string targetDirectory = Path.GetDirectoryName(dstFilePath);
				// Missing destination folders are created. The copy that follows does not
				// overwrite, so the delete above is what keeps the path free.
				if(!Directory.Exists(targetDirectory))
				{
					Directory.CreateDirectory(targetDirectory);
				}

				//コピーする		
				File.Copy(fileName,dstFilePath);

			}
			catch
			{
				return ReturnStatus.ErrorStatus;
			}

			return ReturnStatus.NoneError;
		}
	
		#endregion

		#region SendTo[FramBackupFilesInitialize] メソッド
		/// <summary>
		/// FRAM backupFolder関連ファイルの初期化を行う
		/// </summary>
		/// <returns>ステータス</returns>
		public ReturnStatus FramBackupFilesInitialize()
		{
			try
			{
				// The service is resumed, FRAM is initialised and the service is suspended, in
				// that order. A step that returns false or throws reports Optical_Error and
				// returns ErrorStatus.
				bool opticalUnitCheck = OSAHCS.Instance.SysServiceResume();
				if( opticalUnitCheck == false)
				{
					ErrorControlCommon.SendError( ErrorCode.Optical_Error, "Error in Optical Unit" );
					return ReturnStatus.ErrorStatus;
				}

				// FRAM初期化
				opticalUnitCheck = OSAHCS.Instance.InitializeFRAM();
				if( opticalUnitCheck == false)
				{
					ErrorControlCommon.SendError( ErrorCode.Optical_Error, "Error in Optical Unit" );
					return ReturnStatus.ErrorStatus;
				}

				opticalUnitCheck = OSAHCS.Instance.SysServiceSuspend();
				if( opticalUnitCheck == false)
				{
					ErrorControlCommon.SendError( ErrorCode.Optical_Error, "Error in Optical Unit" );
					return ReturnStatus.ErrorStatus;
				}
			}
			catch
			{
				//エラー
				ErrorControlCommon.SendError( ErrorCode.Optical_Error, "Error in Optical Unit" );
				return ReturnStatus.ErrorStatus;
			}
			return ReturnStatus.NoneError;
		}
		#endregion

		private string GetLastParameterFolderName( AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM appInfo)
		{
			// The display name is the folder name. Only when that folder is missing and the
			// internal name is exactly BER is the BER Test folder used instead; for example,
			// strName Foo with no Foo folder and internal name BER gives BER Test.
			string wkFolderName = appInfo.strName;
			string wkLastFilterPath = FoConf.pathLastParam + @"\" + wkFolderName;
			//フォルダが存在しない場合、BERの前回パラメータフォルダはBER Test
			if( ! Directory.Exists(wkLastFilterPath) )
			{
				if( appInfo.strInternalName.Equals("BER") )
				{
					wkFolderName = m_LastParamFolder_BerTest;
				}
			}
			return wkFolderName;

		}

		public ReturnStatus LastParameter_Erase( AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM appInfo)
		{
			AppMainPlatform.ReturnStatus ret = AppMainPlatform.ReturnStatus.NoneError;

			string strFolderPath = "";
			try
			{
				// An empty name returns NoneError without deleting anything, so the path never
				// reduces to pathLastParam plus a separator.
				string wkFilterName = GetLastParameterFolderName(appInfo);
				if( wkFilterName == null || wkFilterName.Length == 0 )
				{
					return ret;
				}

				strFolderPath = FoConf.pathLastParam + @"\" + wkFilterName;

				//Folder存在チェック
				if (Directory.Exists(strFolderPath) )
				{
					// An existing folder is force-deleted. Any exception is logged with the folder
					// path and returns ErrorStatus.
					FileOperation fop = new FileOperation();
					//削除
					fop.ForcedDeleteDirectory(strFolderPath);
				}
			}
			catch
			{
				// アプリケーションログを表示
				LogConfig.GetInstance().LogError("commonclass",3000,"LastParameter_Erase error:" + strFolderPath);
				return ReturnStatus.ErrorStatus;
			}

			return ret;

		}

		#endregion

	}
}
