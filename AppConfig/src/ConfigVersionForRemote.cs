/*
 * Turns stored hardware information structures into version strings for each FPGA and board, for
 * two kinds of caller. Remote queries pass a name such as "ALL" or "SGRF" and get back a
 * comma-joined reply, while XML output passes an enum value and gets one string. SetInfo has to
 * run first: it stores the SA, SG, BBIF and optical structures, the CPU revision, the per-family
 * flags and the data object used for option checks. Every lookup goes through a per-family helper.
 * The helper gives "-" when that family's flag is off, or "Not Available" when the board id equals
 * NonBoardValue, and records which case happened in two flags that the XML getters read straight
 * after the call.
 */
namespace AppConfig {
	using System;
	using ConfigLib;
	using static ConfigLib.SAHCS;
	using AppMainPlatform.ConfigXml;
	using LogWrapper;
	using DCNTL.Library;
	using RethrowException;
	using static ConfigLib.OSAHCS;


	public class ConfigVersionForRemote {

		/// <summary>
		/// Returned by the XML getters when the last helper call found its family flag off; it
		/// replaces the helper's "-".
		/// </summary>
		private const string DEF_VersionForXML_FailBoardOpen = "---";
		/// <summary>
		/// Returned by the XML getters when the last helper call found the board id equal to
		/// NonBoardValue.
		/// </summary>
		private const string DEF_VersionNoneForXML = "Not Available";

		/// <summary>
		/// Both flags are written only by the GetRenewVersionFor* helpers and read by the XML
		/// getters right after. They therefore describe just the most recent lookup, and an enum
		/// value with no switch case leaves them as the previous call set them.
		/// </summary>
		private bool m_bBoardOpenSuccess = false;
		private bool m_bBeingBoardPerInfo = false;
		private SAHCS_HARD_INFO m_stSahcsHardInfo;
		private VER_SGHCS_HARDWARE_REVISION m_stSghcsHardInfo;
		private VER_BBIF_HARDWARE_INFORMATION m_stBBIFHardInfo;

		/// <summary>
		/// Board id meaning no information for that board; an id equal to it yields
		/// m_NonBoardResult.
		/// </summary>
		private uint m_NonBoardValue = 0xffffffff;
		public  uint NonBoardValue { 
					get {
						return m_NonBoardValue; 
					}
				}

		private uint m_lpRevision = 0;
		/// <summary>
		/// Passed as the id for HWC, IF and CPU, which have no id field of their own; being 1, it
		/// never equals NonBoardValue, so those entries never come out as Not Available.
		/// </summary>
		private uint m_BeingBoardValueForLocal = 0x1;

		private bool m_bSaBoard = false;
		private bool m_bSgBoard = false;
		private bool m_Cpu = false;
		private bool m_hasBBIF = false;

		private CDCntlLib m_DataInfo;

		private OSAHCS_OPT_UNIT_INFO m_stOSahcsHardInfo;
		private bool m_bOsaUnit = false;

		/// <summary>
		/// Option number handed to IsHardOptionNum to decide whether the wideband revision is
		/// shown.
		/// </summary>
		private UInt32 m_WidebandAnalysisHardware_Option = 4;  //WidebandAnalysisHardware
		private string m_DefaultResult = "-";
		private string m_NonBoardResult = "Not Available";

		/// <summary>
		/// Positions must match Enum_Fpga: the index found by GetIndexFromArray is cast straight to
		/// the enum, and these names are reused as labels in the ALL reply.
		/// </summary>
		public string[] arrFpga =  new string[] {
																		"ALL",
																		"HWC",
																		"LOCAL",
																		"MICRO",
																		"MEAS_PCI",
																		"MEAS_CORE",
																		"SGBB",
																		"SGRF",
																		"BBIFIF",
																		"BBIFMAIN"
																	};

		/// <summary>
		/// Positions must match Enum_HardWare, for the same reason as arrFpga.
		/// </summary>
		public string[] arrHardWare = new string[] {
																			"ALL",
																			"IF",
																			"LOCAL",
																			"MICRO",
																			"MEAS",
																			"WBAND",
																			"SG",
																			"CPU",
																			"BBIF"
																			};

		public ConfigVersionForRemote() {
			
		}

		#region 外部メソッド
		/// <summary>
		/// Must run before any getter, since every lookup reads only what is stored here and the
		/// wideband check dereferences dataInfo.
		/// </summary>
		public void SetInfo(SAHCS_HARD_INFO		stSahcsHardInfo,
												VER_SGHCS_HARDWARE_REVISION		stSghcsHardInfo,
												VER_BBIF_HARDWARE_INFORMATION	stBBIFHardInfo,
												OSAHCS_OPT_UNIT_INFO stOSahcsHardInfo,
												uint	lpRevision,
												bool	bSaBoard,
												bool	bSgBoard,
												bool	bHasBBIF,
												bool	bOsaUnit,
												bool	bCpu,
												CDCntlLib dataInfo
		) {
			m_stSahcsHardInfo = stSahcsHardInfo;
			m_stSghcsHardInfo = stSghcsHardInfo;
			m_stBBIFHardInfo = stBBIFHardInfo;
			m_stOSahcsHardInfo = stOSahcsHardInfo;

			m_lpRevision = lpRevision;  //Cpu基板
			m_bSaBoard = bSaBoard;
			m_bSgBoard = bSgBoard;
			m_hasBBIF = bHasBBIF;
			m_bOsaUnit = bOsaUnit;

			m_Cpu = bCpu;

			m_DataInfo = dataInfo;

		}

		//=====================================
		//Remote用版情報取得
		//Fpga
		public bool GetFpgaVersionForRemote( string param, out string strRet  ){
			bool bRet = true;
			strRet = "";  //バージョン情報
			
			// Matching ignores case, so "sgrf" selects index 7; an unknown name returns false with
			// strRet left empty.
			int nIndex = GetIndexFromArray( arrFpga, param);  //入力された値からインデックスを取得(strフィールドの変更を容易にするため)
			if( nIndex < 0 ){
				return false;
			}

			try {
				
				// For ALL the loop skips index 0 and writes name,value pairs with a comma between
				// pairs and none at the end, e.g. "HWC,v1,LOCAL,v2,...,BBIFMAIN,v9" for the nine
				// FPGAs.
				if( nIndex == 0 ){  //全取得指示なら全て取得
					for (int i = (int)ConfigVersionForRemote.Enum_Fpga.ALL + 1;  //All以外前目からの場合
						  i < (int)ConfigVersionForRemote.Enum_Fpga.MaxCount;
							i++ ) {
						strRet += arrFpga[i] + ",";
						strRet += GetFPGARevision_ForEnum( (Enum_Fpga)i);
						if( i < (int)ConfigVersionForRemote.Enum_Fpga.MaxCount - 1 ){  //最後以外の場合,を挿入
							strRet += ",";
						}
					}
				}
				else {  //個別取得指示なら
					strRet = GetFPGARevision_ForEnum( (Enum_Fpga)nIndex);
				}
			}
			catch{
				 // Any exception, such as a missing data object, becomes false; strRet keeps
				 // whatever was built before it.
				 return false;
			}

			return bRet;
		}

		//Fpga
		public string GetFpgaVersionForXML( ConfigVersionForRemote.Enum_Fpga enIndex ){
			string strRet = "";  //バージョン情報
			
			try {
				strRet = GetFPGARevision_ForEnum( enIndex);
				// The helper's flags decide the final text: "Not Available" when the id matched
				// NonBoardValue, "---" when the family flag was off, otherwise the helper's own
				// result. A helper never clears both flags in one call.
				if( !m_bBeingBoardPerInfo ){  //バージョン取得不可の場合
					strRet = ConfigVersionForRemote.DEF_VersionNoneForXML;
				}
				else if(!m_bBoardOpenSuccess){  //ボードとのオープンが失敗した場合
					strRet = ConfigVersionForRemote.DEF_VersionForXML_FailBoardOpen;
				}
			}
			catch{
				 // Returns the text assigned before the exception, which is empty when the lookup
				 // itself threw.
				 return strRet;
			}

			return strRet;
		}


		//Hardware
		public bool GetHardwareRevisionForRemote( string param, out string strRet  ){
			bool bRet = true;
			strRet = "";  //バージョン情報
			
			int nIndex = GetIndexFromArray( arrHardWare, param);  //入力された値からインデックスを取得(strフィールドの変更を容易にするため)
			if( nIndex < 0 ){
				return false;
			}

			try {
				
				// Same reply layout as the FPGA list, covering the eight boards IF through BBIF.
				if( nIndex == 0 ){  //全取得指示なら全て取得
					for (int i = (int)ConfigVersionForRemote.Enum_HardWare.ALL + 1; //All以外前目からの場合
						  i < (int)ConfigVersionForRemote.Enum_HardWare.MaxCount;
							i++ ) {
						strRet += arrHardWare[i] + ",";
						strRet += GetHardwareRevision_ForEnum( (Enum_HardWare)i);
						if( i < (int)ConfigVersionForRemote.Enum_HardWare.MaxCount - 1 ){  //最後以外の場合,を挿入
							strRet += ",";
						}
					}
				}
				else {  //個別取得指示なら
					strRet = GetHardwareRevision_ForEnum( (Enum_HardWare)nIndex);
				}
			}
			catch{
				 return false;
			}

			return bRet;
		}

		//Hardware
		public string GetHardVersionForXML( ConfigVersionForRemote.Enum_HardWare enIndex ){
			string strRet = "";  //バージョン情報
			
			try {
				// For WBAND the option check already runs inside this lookup; if the data object
				// is missing it throws there and the catch returns an empty string.
				strRet = GetHardwareRevision_ForEnum( enIndex);
				if( !m_bBeingBoardPerInfo ){  //バージョン取得不可の場合
					strRet = ConfigVersionForRemote.DEF_VersionNoneForXML;
				}
				else if(!m_bBoardOpenSuccess){  //ボードとのオープンが失敗した場合
					strRet = ConfigVersionForRemote.DEF_VersionForXML_FailBoardOpen;
				}
			}
			catch{
				 return strRet;
			}

			return strRet;
		}


		#endregion
		

		#region 内部メソッド Fpga関連

		/// <summary>
		/// Order matches arrFpga; ALL and MaxCount have no case in GetFPGARevision_ForEnum and give
		/// an empty string.
		/// </summary>
		public enum Enum_Fpga {
			ALL = 0,
			HWC,
			LOCAL,
			MICRO,
			MEAS_PCI,
			MEAS_CORE,
			SGBB,
			SGRF,
			BBIFIF,
			BBIFMAIN,
			MaxCount
		};

		//=====================================
		private string GetFPGARevision_ForEnum( ConfigVersionForRemote.Enum_Fpga enIndex ){
			string strRet = "";
			
			switch ( enIndex ){
				case ConfigVersionForRemote.Enum_Fpga.HWC:
					// HWC passes m_BeingBoardValueForLocal as its id, so only the SA flag can
					// change its result.
					strRet = GetRenewVersionForSA( m_BeingBoardValueForLocal, m_stSahcsHardInfo.xInterfaceInfo.ulHwcFpgaVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.LOCAL:
					strRet = GetRenewVersionForSA( m_stSahcsHardInfo.xIfLocalInfo.ulBoardId, m_stSahcsHardInfo.xIfLocalInfo.ulRfFpgaVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.MICRO:
					strRet = GetRenewVersionForSA( m_stSahcsHardInfo.xRfMicroInfo.ulBoardId, m_stSahcsHardInfo.xRfMicroInfo.ulRfFpgaVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.MEAS_PCI:
					// MEAS_PCI and MEAS_CORE share the measure board id and differ only in which
					// version field is read.
					strRet = GetRenewVersionForSA( m_stSahcsHardInfo.xMeasureInfo.ulBoardId, m_stSahcsHardInfo.xMeasureInfo.ulPciFpgaVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.MEAS_CORE:
					strRet = GetRenewVersionForSA( m_stSahcsHardInfo.xMeasureInfo.ulBoardId, m_stSahcsHardInfo.xMeasureInfo.ulCoreFpgaVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.SGBB:
					// SG entries are judged by the SG flag and by the unit id of the BB or RF
					// unit.
					strRet = GetRenewVersionForSG( m_stSghcsHardInfo.ulBbUnitId, m_stSghcsHardInfo.ulBbFpgaRev.ToString());					
					break;
				case ConfigVersionForRemote.Enum_Fpga.SGRF:
					strRet = GetRenewVersionForSG( m_stSghcsHardInfo.ulRfUnitId, m_stSghcsHardInfo.ulRfFpgaRev.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.BBIFIF:
					// Both BBIF FPGAs pass the same board id, which the BBIF helper never
					// compares.
					strRet = GetRenewVersionForBBIF( m_stBBIFHardInfo.ulBoardID, m_stBBIFHardInfo.ulInterfaceFPGAVersion.ToString());
					break;
				case ConfigVersionForRemote.Enum_Fpga.BBIFMAIN:
					strRet = GetRenewVersionForBBIF( m_stBBIFHardInfo.ulBoardID, m_stBBIFHardInfo.ulMainFPGAVersion.ToString());
					break;
			}
			
			return strRet;		

		}

		//=====================================
		private string GetRenewVersionForSA( uint nId, string strVersion ){
			// Starts from the given version with both flags true. A closed SA board takes priority
			// over an unknown id: with the flag off the result is "-" even when nId equals
			// NonBoardValue.
			string strRet = strVersion;
			
			m_bBeingBoardPerInfo = true;
			m_bBoardOpenSuccess = true;
			
			if ( m_bSaBoard == false ){	// ボードとのオープンが失敗
				strRet = m_DefaultResult;
				m_bBoardOpenSuccess = false;
			}
			else if (nId == m_NonBoardValue) {	// PNPiD網羅してるリソース情報でない場合
				strRet = m_NonBoardResult;
				m_bBeingBoardPerInfo = false;
			}
			
			return strRet;
		}

		//=====================================
		private string GetRenewVersionForSG(uint nId, string strVersion) {
			// Same rules as the SA helper, keyed on the SG board flag.
			string strRet = strVersion;
			
			m_bBeingBoardPerInfo = true;
			m_bBoardOpenSuccess = true;
			
			if (m_bSgBoard == false) {	// ボードとのオープンが失敗
				strRet = m_DefaultResult;
				m_bBoardOpenSuccess = false;
			}
			else if (nId == m_NonBoardValue) {	// PNPiD網羅してるリソース情報でない場合
				strRet = m_NonBoardResult;
				m_bBeingBoardPerInfo = false;
			}
			
			return strRet;
		}

		//=====================================
		private string GetRenewVersionForCPU(uint nId, string strVersion) {
			// Same rules as the SA helper, keyed on the CPU flag; its only caller passes the local
			// value as id, so just the flag matters.
			string strRet = strVersion;
			
			m_bBeingBoardPerInfo = true;
			m_bBoardOpenSuccess = true;
			
			if (m_Cpu == false) {	// ボードとのオープンが失敗
				strRet = m_DefaultResult;
				m_bBoardOpenSuccess = false;
			}
			else if (nId == m_NonBoardValue) {	// PNPiD網羅してるリソース情報でない場合
				strRet = m_NonBoardResult;
				m_bBeingBoardPerInfo = false;
			}
			
			return strRet;
		}
						
		//=====================================
		private string GetRenewVersionForBBIF(uint nId, string strVersion) {
			string strRet = strVersion;
			
			// Only the option check applies here. Without BBIF the result is "-", the id is not
			// compared, and both flags are set true on every call.
			m_bBeingBoardPerInfo = true;
			m_bBoardOpenSuccess = true;
			
			if (m_hasBBIF == false) {	// optionなし
				strRet = m_DefaultResult;
			}
			
			return strRet;
		}		
		#endregion


		#region 内部メソッド Hrdware関連
		/// <summary>
		/// Order matches arrHardWare; ALL and MaxCount give an empty string from the switch below.
		/// </summary>
		public enum Enum_HardWare {
			ALL = 0,
			IF,
			LOCAL,
			MICRO,
			MEAS,
			WBAND,
			SG,
			CPU,
			BBIF,
			MaxCount
		};

		//=====================================
		private string GetHardwareRevision_ForEnum(ConfigVersionForRemote.Enum_HardWare enIndex) {
			string strRet = "";
			
			switch (enIndex) {
				case ConfigVersionForRemote.Enum_HardWare.IF:
					strRet = GetRenewVersionForSA(m_BeingBoardValueForLocal, m_stSahcsHardInfo.xInterfaceInfo.ulBoardRevision.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.LOCAL:
					strRet = GetRenewVersionForSA(m_stSahcsHardInfo.xIfLocalInfo.ulBoardId, m_stSahcsHardInfo.xIfLocalInfo.ulBoardRevision.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.MICRO:
					strRet = GetRenewVersionForSA(m_stSahcsHardInfo.xRfMicroInfo.ulBoardId, m_stSahcsHardInfo.xRfMicroInfo.ulBoardRevision.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.MEAS:
					strRet = GetRenewVersionForSA(m_stSahcsHardInfo.xMeasureInfo.ulBoardId, m_stSahcsHardInfo.xMeasureInfo.ulBoardRevision.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.WBAND:
					// The wideband option board id and revision come from the measure board info.
					// After the SA rules are applied, a missing wideband option replaces the text
					// with "-".
					strRet = GetRenewVersionForSA(m_stSahcsHardInfo.xMeasureInfo.ulOptionBoardId, m_stSahcsHardInfo.xMeasureInfo.ulOptionBoardRevision.ToString());
					toWidebandAnalysisHardware_Option_Revision_Remote(ref strRet);
					break;
				case ConfigVersionForRemote.Enum_HardWare.SG:
					// SG hardware uses the BB unit id and the BB board revision only.
					strRet = GetRenewVersionForSG( m_stSghcsHardInfo.ulBbUnitId, m_stSghcsHardInfo.ulBbBoardRev.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.CPU:
					// The CPU revision comes from the separately stored lpRevision, formatted in
					// decimal.
					strRet = GetRenewVersionForCPU(m_BeingBoardValueForLocal, m_lpRevision.ToString());
					break;
				case ConfigVersionForRemote.Enum_HardWare.BBIF:
					strRet = GetRenewVersionForBBIF(m_stBBIFHardInfo.ulBoardID, m_stBBIFHardInfo.ulBoardRevision.ToString());
					break;
			}
			
			return strRet;		
		}

		#endregion

		#region 補助メソッド
		//=====================================
		private string toStringForContinue( string str, bool isFirst){

			string strContinue = "";
			if( isFirst == false ){  //最初の取得でなければ区切り文字挿入
				strContinue = ",";
			}
			strContinue += str;

			return strContinue;
		}


		private int GetIndexFromArray( string[] arr, string str ){
			int nIndex = -1;
			for (int i = 0; i < arr.Length; i++) {
				// Both sides are upper-cased before comparing, so the first case-insensitive match
				// wins; no match returns -1.
				if( str.ToUpper().CompareTo( arr[i].ToUpper()) == 0  ){  //該当があった場合(大文字・小文字を気にしない)
					return i;
				}
			} 
			return nIndex;
		}

		public void toWidebandAnalysisHardware_Option_Revision(ref string strRevision ) {
			// XML form of the option check: replaces the revision with "---" when the wideband
			// option is absent.
			if (!IsBeingWidebandAnalysisHardware_Option()) {
				strRevision = ConfigVersionForRemote.DEF_VersionForXML_FailBoardOpen;
			}
		}

		public void toWidebandAnalysisHardware_Option_Revision_Remote(ref string strRevision ) {
			// Remote form of the same check, using "-" instead.
			if (!IsBeingWidebandAnalysisHardware_Option()) {
				strRevision = m_DefaultResult;
			}
		}

		public bool IsBeingWidebandAnalysisHardware_Option() {
			
			// Needs SetInfo to have stored a data object; the option number is the one fixed in
			// m_WidebandAnalysisHardware_Option.
			return m_DataInfo.PropertyOptionInfo.IsHardOptionNum(m_WidebandAnalysisHardware_Option);
		
		}

		#endregion
	}
}
