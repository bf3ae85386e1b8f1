/*
 * Collects software, driver and hardware version information, writes it to the version XML, and
 * answers remote version queries. The constructor resumes the OSAHCS service and reads the optical
 * unit information. CreatVersionXml then writes the file version, the licensed applications with
 * their files, the optical unit firmware, FPGA and CPLD versions, and the driver files; on the way
 * it builds the ConfigVersionForRemote helper from the stored hardware structures and flags.
 * GetBoardRevision and the two remote getters go through that helper, so they need a
 * CreatVersionXml call that got past the software section first. Service suspend and last-error
 * queries go to the OSAHCS singleton directly and log their outcome.
 */
namespace AppConfig {
	using System;
	using System.IO;
	using System.Xml;
	using System.Collections;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using ConfigLib;
	using static ConfigLib.SAHCS;
	using AppMainPlatform.ConfigXml;
	using LogWrapper;
	using DCNTL.Library;
	using RethrowException;
	using static ConfigLib.OSAHCS;

	public class ConfigVersionInfo : IDisposable {

		#region 定数
		/// <summary>
		/// Version passed to CreateXmlFile when the XML file is created.
		/// </summary>
		private const string DEF_FileVersion = "1.0.0.0"; 	//標準（AppProject用）20130225
		private const string DEF_CPUBoard = "CPU Board";
		private const string DEF_InterfaceBoard = "Interface Board";
		private const string DEF_IFLocalBoard = "IF Local Board";
		private const string DEF_RFMicroBoard = "RF Micro Board";
		private const string DEF_MeasureBoard = "Measure Board";
		private const string DEF_Wideband_Analysis_Hardware = "Wideband Analysis Hardware";
		private const string DEF_SGBaseBandBoard = "SG Board";
		private const string DEF_SGRFBoard = "SG Board";
		private const string DEF_SGBoard_Revision = "SG Board";
		private const string DEF_BBIfBoard_Revision = "Baseband Interface Board";
		private const string DEF_SAIFHwcFPGA = "SA IF HWC FPGA";
		private const string DEF_SAIfLocalRfFPGA = "SA IF Local FPGA";
		private const string DEF_SARfMicroRfFPGA = "SA RF Micro FPGA";
		private const string DEF_SAMeasCoreFPGA = "SA Meas Core FPGA";
		private const string DEF_SAMeasPciFPGA = "SA Meas PCI FPGA";
		private const string DEF_SGBbFPGA = "SG BB FPGA";
		private const string DEF_SGRfFPGA = "SG RF FPGA";
		private const string DEF_SGHwcFPGA = "SG HWC FPGA";
		private const string DEF_BBIFIfFPGA = "BBIF Interface FPGA";
		private const string DEF_BBIFMainFPGA = "BBIF Main FPGA";
		protected const string DEF_OptiucalUnitFirmware = "Optiucal Unit Firmware";
		protected const string DEF_OptiucalUnitFPGA = "Optiucal Unit FPGA";
		protected const string DEF_OptiucalUnitCPLD = "Optiucal Unit CPLD";
		private const string DEF_VersionNone = "---";

		private const string DEF_DRIVERS_PATH = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\System\\bin";	//Drivers
		private const string DEF_SASETUP_PATH_FILE_NAME = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\Config_SaSetup.xml";
		/// <summary>
		/// Lowest IF local board revision for which IsExtRef13MHzAvailable reports true.
		/// </summary>
		private const int DEF_REF_EXT_13MHZ_AVAILABLE_REV = 3;
		#endregion
		
		/// <summary>
		/// Created only inside CreatVersionXmlSub, so it is null until then; it is rebuilt on every
		/// XML creation.
		/// </summary>
		private ConfigVersionForRemote m_BoardVersion;

		private LogWrapper.LogWrapperCS m_LogWrapper;

		private CDCntlLib m_DataInfo;
		
		/// <summary>
		/// These structures and the flags below are handed unchanged to the helper in
		/// CreatVersionXmlSub; the constructor sets them to new structures and false.
		/// </summary>
		private SAHCS_HARD_INFO m_stSahcsHardInfo;
		private VER_SGHCS_HARDWARE_REVISION m_stSghcsHardInfo;
		private uint m_lpRevision;
		private VER_BBIF_HARDWARE_INFORMATION m_stBBIFHardInfo;
		
		private bool m_IsSAHCS;
		private bool m_IsSGHCS;
		private bool m_IsCPU;
		private bool m_HasBBIFInfo;

		private string m_strErrorMsg;

		/// <summary>
		/// Set from the result of ComReadHardwareInformation; stays false if that call throws.
		/// </summary>
		private bool m_IsOSAHCS;
		private OSAHCS_OPT_UNIT_INFO m_stOSahcsHardInfo;

		public ConfigVersionInfo(CDCntlLib dataInfo) {
			m_DataInfo = dataInfo;

			// Created before SetHardwareOpen because that method logs through it.
			m_LogWrapper = new LogWrapper.LogWrapperCS();

			SetHardwareOpen();

			//初期化
			m_stSahcsHardInfo  = new SAHCS_HARD_INFO();
			m_stSghcsHardInfo  = new VER_SGHCS_HARDWARE_REVISION();
			m_stBBIFHardInfo = new VER_BBIF_HARDWARE_INFORMATION();
			m_IsSAHCS = false;
			m_IsSGHCS = false;
			m_IsCPU = false;
			m_lpRevision = 0;
			m_HasBBIFInfo = false;
			m_stOSahcsHardInfo = new OSAHCS_OPT_UNIT_INFO();
			m_IsOSAHCS = false;

			// Runs after the optical structure is created, since the read fills it by reference.
			// An exception with a readable native message is rethrown from here, so construction
			// can fail.
			GetOSahcsInfo();
		}

		private void SetHardwareOpen() {

			try {	// ボードとのオープン
				// A false return or an exception is only logged, and construction continues either
				// way.
				if (ConfigLib.OSAHCS.Instance.SysServiceResume()) {
					m_LogWrapper.TraceLogCS("AppConfig", "ConfigVersionInfo.cs", 400, "Resume OSAHCS service");
				}
				else {
					m_LogWrapper.ErrorLogCS("AppConfig", "ConfigVersionInfo.cs", 318, "Resume Error OSAHCS service");
				}

			}
			catch (Exception ex) {
				Debug.WriteLine("Resume Exp.Error OSAHCS service::" + ex.Message);
				m_LogWrapper.ErrorLogCS("AppConfig", "ConfigVersionInfo.cs", 400, "Resume Exp.Error OSAHCS service::");
			}

		}

		public bool SetSuspend()
		{
			// Returns false only when the suspend call reports failure; an exception is logged and
			// true is returned.
			bool bresult = true;
			try
			{
				if (ConfigLib.OSAHCS.Instance.SysServiceSuspend())
				{
					LogTraceWrite(440, "suspend  OSAHCS service");
				}
				else
				{
					LogTraceWrite(440, "suspend Error OSAHCS service");
					bresult = false;

				}

			}
			catch (Exception ex)
			{
				string str = "suspend  Exp.Error OSAHCS service::" + ex.Message;
				LogTraceWrite(346, str);
			}
			return bresult;
		}
		//=========================================
		/// <summary>Board Revisionを取得</summary>
		/// <remarks>
		/// Board Revisionを取得する
		/// </remarks>
		/// <param name="ArrBoardRevision">Board Revision格納先</param>
		/// <returns>取得成功時 [BOOL] = True, 失敗時 [BOOL] = False</returns>
		public bool GetBoardRevision( out string[] ArrBoardRevision ){
			// Slots follow the Enum_HardWare values: 1 IF, 2 LOCAL, 3 MICRO, 4 MEAS, 5 WBAND, 6
			// SG, 7 CPU, 8 BBIF. Slot 0 stays null, and the method always returns true.
			ArrBoardRevision = new string[9];
			
			// The CPU revision is read here directly rather than through the helper, giving "---"
			// when the CPU flag is off.
			if (!m_IsCPU) 
				ArrBoardRevision[7] = DEF_VersionNone;
			else
				ArrBoardRevision[7] = m_lpRevision.ToString();
			
			string strRet = "";
			
			//MeasureBoard
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.MEAS);
			ArrBoardRevision[4] = strRet;

			//WB
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.WBAND);
			// Without the wideband option the helper has already produced "-" or a flag-based
			// override; this call makes the final text "---".
			m_BoardVersion.toWidebandAnalysisHardware_Option_Revision(ref strRet);
			ArrBoardRevision[5] = strRet;

			//InterfaceBoard
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.IF);
			ArrBoardRevision[1] = strRet;
			
			//LocalBoard
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.LOCAL);
			ArrBoardRevision[2] = strRet;
			
			//RF MicroBoard
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.MICRO);
			ArrBoardRevision[3] =  strRet;

			//SG基板
			strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.SG);
			ArrBoardRevision[6] = strRet;

			//バージョン取得時コメントアウトしてたが、seirisearch.cs内で呼ばれているため、復活させた(20120604)
			//BB Interfaceボード
			if (m_HasBBIFInfo) {
				strRet = m_BoardVersion.GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare.BBIF);
			}
			else {
				strRet = DEF_VersionNone;
			}
			ArrBoardRevision[8] = strRet;
		
			return true;
		}

		//=========================================
		/// <summary>Meaureボードいの井Fpga Revisionを取得</summary>
		/// <remarks>
		/// Board Revisionを取得する
		/// </remarks>
		/// <param name="ArrFPGAMeasureBoardRevision">Board Revision格納先</param>
		/// <returns>取得成功時 [BOOL] = True, 失敗時 [BOOL] = False</returns>
		private bool GetFPGAMeasureBoardRevision(ref ArrayList ArrFPGAMeasureBoardRevision) {
			string strRet = "";

			//HWC
			strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.HWC);
			ArrFPGAMeasureBoardRevision.Add( strRet);
			
			//LocalBoard
			strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.LOCAL);
			ArrFPGAMeasureBoardRevision.Add( strRet);

			//RFMicroBoard
			strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.MICRO);
			ArrFPGAMeasureBoardRevision.Add( strRet);

			//MeasCore
			strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.MEAS_CORE);
			ArrFPGAMeasureBoardRevision.Add( strRet);

			//MeasPci
			strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.MEAS_PCI);
			ArrFPGAMeasureBoardRevision.Add( strRet);
		
			return true;

		}
		
		//=========================================
		/// <summary>SG基板のFpga Revisionを取得</summary>
		/// <remarks>
		/// SG基板のFpga Revisionを取得する
		/// </remarks>
		/// <param name="ArrGetFPGASgBaseBandBoardRevision">Fpga Revision格納先</param>
		/// <returns>取得成功時 [BOOL] = True, 失敗時 [BOOL] = False</returns>
		private bool GetFPGASgBaseBandBoardRevision(ref ArrayList ArrGetFPGASgBaseBandBoardRevision){
			string strRet = "";
			
			//SG基板基地局
			strRet = m_BoardVersion.GetFpgaVersionForXML(ConfigVersionForRemote.Enum_Fpga.SGBB);		
			ArrGetFPGASgBaseBandBoardRevision.Add( strRet);

			//SG基板RF
			strRet = m_BoardVersion.GetFpgaVersionForXML(ConfigVersionForRemote.Enum_Fpga.SGRF);		
			ArrGetFPGASgBaseBandBoardRevision.Add( strRet);			

			return true;
		}

		//=========================================
		/// <summary>BB InterfaceボードのFpga Revisionを取得</summary>
		/// <remarks>
		/// BB InterfaceボードのFpga Revisionを取得する
		/// </remarks>
		/// <param name="ArrFPGABasebandInterfaceBoardRevision">Fpga Revision格納先</param>
		/// <returns>取得成功時 [BOOL] = True, 失敗時 [BOOL] = False</returns>
		private bool GetFPGABasebandInterfaceBoardRevision(ref System.Collections.ArrayList ArrFPGABasebandInterfaceBoardRevision) {
			string strRet = "";
			
			//BB Interfaceボード BBIfFpga
			if (m_HasBBIFInfo) {
				strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.BBIFIF);
			}
			else {
				strRet = DEF_VersionNone;
			}
			ArrFPGABasebandInterfaceBoardRevision.Add( strRet);
			
			//BB Interfaceボード BBMainFpga
			if (m_HasBBIFInfo) {
				strRet = m_BoardVersion.GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga.BBIFMAIN);
			}
			else {
				strRet = DEF_VersionNone;
			}
			ArrFPGABasebandInterfaceBoardRevision.Add( strRet);
			
			return true;
		}
		
		//==========================================================================
		/// <summary>コマンドパラメータ"REF 13Hz"で外部RefありRevかの判定する</summary>
		public bool IsExtRef13MHzAvailable() {
			
			// True for an IF local board revision of 3 or higher; revision 2 gives false.
			return (m_stSahcsHardInfo.xIfLocalInfo.ulBoardRevision >= DEF_REF_EXT_13MHZ_AVAILABLE_REV);
		}
		
		//================================================================================
		
		/// <summary>バージョン情報XMLファイルを作成</summary>
		public bool CreatVersionXml() {
			bool bRet = CreatVersionXmlSub();

			//エラーメッセージを送る
			if (!bRet) {
				// A failure in any sub-step is reported here with CREAT_XML_ERROR.
				ConfigLib.ErrorControlConfig.SendError( ErrorCodeId_Config.CREAT_XML_ERROR);
			}

			return bRet;
		}

		//=====================================
		private bool CreatVersionXmlSub(){
			bool bRet = true;
			
			try{
				VersionXml _VersionXml = new VersionXml();
				
				// バージョン情報XMLファイルが存在するか？
				bRet = _VersionXml.CreateXmlFile( ConfigVersionInfo.DEF_FileVersion);
				if (!bRet) {
					return false;
				}
	
				// VersionXmlのソフトバージョン情報項目を格納
				bRet = SubSoftVersionInfo( _VersionXml);
				if (!bRet) {
					return false;
				}

				//ハードバージョン情報の会誌
				m_BoardVersion = new ConfigVersionForRemote();
				m_BoardVersion.SetInfo( m_stSahcsHardInfo,
																m_stSghcsHardInfo,
																m_stBBIFHardInfo,
																m_stOSahcsHardInfo,
																m_lpRevision,
																m_IsSAHCS,
																m_IsSGHCS,
																m_HasBBIFInfo,
																m_IsOSAHCS,
																m_IsCPU,
																m_DataInfo);

				//Opticalunit
				bRet = _VersionXml.SetHardwareVersion(DEF_OptiucalUnitFirmware,
					m_stOSahcsHardInfo.szOptUnitFarmVersion,
					m_stOSahcsHardInfo.szOptUnitFarmDate);
				if (!bRet) {
					return false;
				}

				bRet = _VersionXml.SetHardwareVersion(DEF_OptiucalUnitFPGA,
					m_stOSahcsHardInfo.szOptUnitFpgaVersion,
					m_stOSahcsHardInfo.szOptUnitFpgaData);
				if (!bRet) {
					return false;
				}
				
				//CPLD Version
				uint nCpldVer = m_stOSahcsHardInfo.nOptUnitCpldVersion & 0xff;
				string strCpldVersion = (nCpldVer & 0x0f).ToString();  //CPLD Ver.
				strCpldVersion += ".";
				strCpldVersion += ((nCpldVer & 0xf0) >> 4).ToString();	//CPLD Rev.
				bRet = _VersionXml.SetHardwareVersion( DEF_OptiucalUnitCPLD, strCpldVersion, "");
				if (!bRet) {
					return false;
				}

				//ドライババージョン(Drivers)	
				ArrayList ArrDriverFileInfo = new ArrayList();
				// The empty list created above is replaced here, and each entry is then unboxed as
				// DRIVER_FILE_VERSION.
				ArrDriverFileInfo = new DriverVersionInfo().GetDriverFileInfo(DEF_DRIVERS_PATH);
				
				for (int i = 0; i < ArrDriverFileInfo.Count; i++) {
					DRIVER_FILE_VERSION DriverVersion = (DRIVER_FILE_VERSION)ArrDriverFileInfo[i];
					
					bRet = _VersionXml.SetDriverVersion( DriverVersion.strFileName, DriverVersion.strVersion, DriverVersion.strDate);
					if (!bRet) {
						return false;
					}
				}

				// Other installed applications are written unless the log control file sets this
				// key to OFF.
				if (CheckLogModeFile( "CHECK_OTHER_APPLICATION")) {

					bRet = _VersionXml.SetOtherInstalled();
					if (!bRet) {
						return false;
					}
				}
			}
			catch{
				return false;
			}
			
			return bRet;
		}

		//=====================================
		private bool SubSoftVersionInfo( VersionXml VerXml){

			// System applications are copied into the application list as application items. Each
			// entry that passes the license check then gets a header plus the files found in its
			// search paths.
			SaSetupXml setup = new SaSetupXml(DEF_SASETUP_PATH_FILE_NAME);
			DriverVersionInfo dVersionInfo = new DriverVersionInfo();

			ArrayList AppInfoArray = new ArrayList();
			ArrayList appFilePathArray;
			ArrayList driverFileInfo;

			bool bRtn = setup.GetApplication(ref AppInfoArray);
			ArrayList ArrSysInfo = new ArrayList();
			XML_INSTALL_APPLICATION_ITEM AppInfo = new XML_INSTALL_APPLICATION_ITEM();

			bRtn = setup.GetSystemApplication(ref ArrSysInfo);
			for (int i = 0; i < ArrSysInfo.Count; i++) {
				XML_INSTALL_SYSTEM_APPLICATION_ITEM SysInfo = (XML_INSTALL_SYSTEM_APPLICATION_ITEM)ArrSysInfo[i];

				AppInfo.strName = SysInfo.strName;
				AppInfo.strType = SysInfo.strType;
				AppInfo.strVersion = SysInfo.strVersion;
				AppInfo.strPath = SysInfo.strPath;
				AppInfoArray.Add( AppInfo);
			}

			for (int i = 0; i < AppInfoArray.Count; i++) {
				XML_INSTALL_APPLICATION_ITEM xmlitem = (XML_INSTALL_APPLICATION_ITEM)AppInfoArray[i];

				// Entries that fail the license check are skipped without affecting the result.
				if (ConfigCommonLib.IsLicenseExist(ref xmlitem)) {
					bRtn = VerXml.SetSoftVerHeader(xmlitem.strName, xmlitem.strType, xmlitem.strVersion, xmlitem.strPath);
					if (!bRtn) {
						return false;
					}

					//アプデ対象のconfigファイルを対象
					string strfileName;
					appFilePathArray = new ArrayList();
					// If a .config file sits next to the executable, its probing paths are
					// searched; otherwise only the executable's own directory is.
					strfileName = xmlitem.strPath + ".config";
					if (File.Exists(strfileName)) {
						GetCommonPath(ref appFilePathArray, strfileName);
					} else {
						appFilePathArray.Add(Path.GetDirectoryName(xmlitem.strPath));
					}
					
					driverFileInfo = new ArrayList();
					for (int j = 0; j < appFilePathArray.Count; j++ ) {
						// Only string entries are searched for driver files.
						if( appFilePathArray[j] is string )
						dVersionInfo.AddDriverFileInfo( ref driverFileInfo, (string)appFilePathArray[j]);
					}
					
					for (int j = 0; j < driverFileInfo.Count; j++ ) {
						DRIVER_FILE_VERSION file = ( DRIVER_FILE_VERSION )driverFileInfo[j];
						bRtn = VerXml.SetSoftVerFile( file.strFileName, file.strVersion, file.strDate);
						if( !bRtn ){
							return false;
						}
					}
				}
			}

			// On success this holds the last result assigned: the system application read when no
			// entry is licensed, otherwise the last write.
			return bRtn;

		}
		
		//=====================================
		private void GetCommonPath( ref ArrayList AppPathArray, string strConfigFileName){

			XmlDocument xDoc = new XmlDocument();
			// A null resolver keeps the loader from fetching external DTDs or entities.
			xDoc.XmlResolver = null;
			
			try {

				// Load and parse errors are swallowed by the empty catch; paths added before the
				// error stay in the list.
				xDoc.Load( strConfigFileName);

				// Walks each runtime element, its children and their children, taking privatePath
				// from any grandchild that has it.
				foreach (object xNode in xDoc.SelectNodes( "configuration/runtime")) {
					foreach (XmlNode xNodeName in (XmlNode)xNode) {
						foreach (XmlNode node in xNodeName) {
							if (node.Attributes["privatePath"] != null){
								string str = node.Attributes["privatePath"].Value;
								var path = str.Split(new char[]{';'});
								
								for (int i = 0 ; i < path.Length ; i++) {
									// Each semicolon-separated entry is joined to the config
									// file's directory; a config in D with "lib;bin" adds D\lib
									// and D\bin.
									AppPathArray.Add( Path.GetDirectoryName( strConfigFileName) + @"\" + path[i]);
								}
							}
						}
					}
				}
			}
			catch {
				
			}
		}

		//----------------------------------------------------------------------------
		/// <summary>Exceptionクラスを生成する</summary>
		/// <param name="nLine">行番号</param>
		/// <param name="strMsg">メッセージ</param>
		/// <returns>Exceptionクラス</returns>
		private Exception NewException(int nLine, string strMsg)
		{
			// Logs the message, then returns the exception for the caller to throw.
			m_LogWrapper = new LogWrapper.LogWrapperCS();
			m_LogWrapper.ErrorLogCS("AppConfig", "ConfigVersionInfo.cs", nLine, strMsg);
			m_LogWrapper.Dispose();

			return new Exception(strMsg);
		}

		#region 外部メソッド
		//---------------------------------------------------------------------------
		/// <summary>GetRemoteFpgaVersion
		/// <remarks>RemoteFpgaVersion情報REntを取得する</remarks>
		/// </summary>
		public bool GetRemoteFpgaVersion( string strParam, out string strRet ){
			// Both remote getters forward to the helper, so they need it to exist.
			return m_BoardVersion.GetFpgaVersionForRemote( strParam, out strRet);
		}

		/// <summary>GetRemoteHArdwwareRevision
		/// <remarks>RemoteHardwareRevision情報を取得する</remarks>
		/// </summary>
		public bool GetRemoteHardwareRevision( string strParam, out string strRet ){
			return m_BoardVersion.GetHardwareRevisionForRemote( strParam, out strRet);
		}

		/// <summary>Dispose
		/// <remarks>リソース開放</remarks>
		/// </summary>
		~ConfigVersionInfo() {
			this.Dispose();
		}

		public void Dispose() {

		}

		/// <summary>Terminate
		/// <remarks>終了時の処理</remarks>
		/// </summary>
		public void Terminate() {

			//ログ
			m_LogWrapper.Dispose();
		}
		//==========================================================================================
		/// <summary>AppManager初期化内で呼ばれるハード情報取得 Appmanager勝</summary>
		/// <remarks>ハード情報を取得する</remarks>
		public bool Set_CpuLce(bool bLcd) {
			// Ignores its argument and always returns true.
			return true;
		}
		#endregion

		//==========================================================================================
		/// <summary>LogTraceWrite</summary>
		/// <remarks>LogTrace出力を行う</remarks>
		/// <param name="nLine">ソースの行番号</param>
		/// <param name="msg">トレースメッセージ</param>
		private void LogTraceWrite(int nLine, string msg)
		{
			m_LogWrapper.TraceLogCS("AppConfig", "ConfigVersionInfo.cs", nLine, msg);
		}

		private bool CheckLogModeFile(string Key)
		{
			// Returns true unless a line reads exactly Key=OFF, with the key matched
			// case-sensitively and OFF in any case; "CHECK_OTHER_APPLICATION=off" gives false. A
			// missing file gives true, lines with no '=' or several are ignored, and a read error
			// keeps the result reached so far.
			bool rtn = true;
			// A relative name, so it is looked up in the process's current directory.
			string LogCtrllFIleName = "AppManagerLogCtrl.txt";

			if (!File.Exists(LogCtrllFIleName))
			{
				return true;
			}
			try
			{
				using (StreamReader fp = new System.IO.StreamReader(LogCtrllFIleName))
				{
					string strLine;
					while ((strLine = fp.ReadLine()) != null)
					{
						string[] readKeyValue = strLine.Split('=');
						if (readKeyValue.Length == 2)
						{
							if ((readKeyValue[0] == Key) && (string.Compare(readKeyValue[1], "OFF", true) == 0))
							{
								rtn = false;
								break;
							}
						}
					}
				}
			}
			catch
			{
			}
			return rtn;
		}


        private enum MS269XAOptionNumber : int {
			WidebandAnalysisHardware = 4,
			BasebandInterfaceUnit = 40
		};

		private void GetOSahcsInfo(){

			try {
				m_IsOSAHCS = ConfigLib.OSAHCS.Instance.ComReadHardwareInformation( ref m_stOSahcsHardInfo);
				m_LogWrapper.TraceLogCS("AppConfig", "ConfigVersionInfo.cs", 400, "OSAHCS Version Get!!");
			}
			catch{
				// Fetches the native exception text; only a non-empty message is rethrown through
				// NewException, otherwise the failure is swallowed.
				IntPtr ip = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
				m_strErrorMsg = Marshal.PtrToStringAnsi(ip);
				if (m_strErrorMsg.Length > 0)
					throw NewException(470, m_strErrorMsg);
			}
		}

		/// <summary>GetServiceError
		/// <remarks>OSAHCSサービスのエラー情報をAppMGRに返す</remarks>
		/// </summary>
		public bool GetServiceError(ref uint unLastError)
		{
			// Same outcome rules as SetSuspend: false only when the call reports failure, while an
			// exception is logged and returns true; unLastError is filled by reference.
			bool bresult = true;
			try
			{
				if (ConfigLib.OSAHCS.Instance.ComGetLastError(ref unLastError))
				{
					LogTraceWrite(440, "lasterror  OSAHCS service");
				}
				else
				{
					LogTraceWrite(440, "lasterror Error OSAHCS service");
					bresult = false;
				}

			}
			catch (Exception ex)
			{
				string str = "LastError  Exp.Error OSAHCS service::" + ex.Message;
				LogTraceWrite(346, str);
			}
			return bresult;
		}
	}
}
