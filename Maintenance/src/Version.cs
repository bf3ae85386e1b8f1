/*
 * Gathers the version text shown for the installed package, the application manager, the analyzer
 * application, the firmware and FPGA images, the calibration data and the CPLD. UpdateData is the
 * single entry point: it reads package versions from an XML setup file, refreshes the flash and
 * FRAM objects held by OnOSADatas, copies their version and time stamp values, and reads the CPLD
 * version from a board register. Results are read back only through the getter properties, which
 * are filled only after UpdateData runs. Most failures are folded into one false return and do not
 * stop the remaining reads.
 */
using System;
using System.Xml;

namespace Maintenance
{
	/// <summary>
	/// Version のクラス
	/// </summary>
	public class Version
	{
		/// <summary>
		/// XMLファイル名
		/// </summary>
		private const string SaSetupPath = "SaSetup.xml";


		/// <summary>
		/// #### dllimport宣言 ####
		/// </summary>
		[System.Runtime.InteropServices.DllImport("osaib.dll",
			 EntryPoint="IB_Initialize")]
		public static extern bool IB_Initialize();
		[System.Runtime.InteropServices.DllImport("osaib.dll",
			 EntryPoint="IB_Terminate")]
		public static extern bool IB_Terminate();
		[System.Runtime.InteropServices.DllImport("osaib.dll",
			 EntryPoint="IB_Open")]
		public static extern uint IB_Open(
			uint dwBoardNo);
		[System.Runtime.InteropServices.DllImport("osaib.dll",
			 EntryPoint="IB_Close")]
		public static extern bool IB_Close(
			uint hIB);
		[System.Runtime.InteropServices.DllImport("osaib.dll",
			 EntryPoint="IB_ReadSingleRegister")]
		public static extern bool IB_ReadSingleRegister(
			uint hIB, uint dwIndexNo, uint dwOffset,
			out uint pdwReadedValue, uint dwDataBitWidth);

		#region メンバ変数
		/// <summary>
		/// パッケージバージョンメンバ変数
		/// </summary>
		private VERSION_DATA	m_Package;

		/// <summary>
		/// オプションアプリケーションメンバ変数
		/// </summary>
		private VERSION_DATA	m_AppManager;

		/// <summary>
		/// OSAアプリケーションメンバ変数
		/// </summary>
		private VERSION_DATA	m_OSA;

		/// <summary>
		/// オプションCPUファームメンバ変数
		/// </summary>
		private VERSION_DATA	m_OptionCPUFirm;

		/// <summary>
		/// FPGAメンバ変数
		/// </summary>
		private VERSION_DATA	m_FPGA;

		/// <summary>
		/// FPGA緊急メンバ変数
		/// </summary>
		private VERSION_DATA	m_FPGAEmargency;

		/// <summary>
		/// CPLDメンバ変数
		/// </summary>
		private VERSION_DATA	m_CPLD;

		/// <summary>
		/// キャリブレーションメンバ変数
		/// </summary>
		private VERSION_DATA	m_Calibration;

		/// <summary>
		/// OnOSADatasへのメンバ変数
		/// </summary>
		private OnOSADatas	m_OnOSADatas;

		#endregion

		#region 静的プロパティ
		/// <summary>
		/// パッケージバージョンプロパティ
		/// </summary>
		public VERSION_DATA Package
		{
			get
			{
				return m_Package;
			}
		}

		/// <summary>
		/// オプションアプリケーションプロパティ
		/// </summary>
		public VERSION_DATA AppManager
		{
			get
			{
				return m_AppManager;
			}
		}

		/// <summary>
		/// OSAアプリケーションプロパティ
		/// </summary>
		public VERSION_DATA OSA
		{
			get
			{
				return m_OSA;
			}
		}

		/// <summary>
		/// オプションCPUファームプロパティ
		/// </summary>
		public VERSION_DATA OptionCPUFirm
		{
			get
			{
				return m_OptionCPUFirm;
			}
		}

		/// <summary>
		/// FPGAプロパティ
		/// </summary>
		public VERSION_DATA FPGA
		{
			get
			{
				return m_FPGA;
			}
		}

		/// <summary>
		/// FPGA緊急プロパティ
		/// </summary>
		public VERSION_DATA FPGAEmargency
		{
			get
			{
				return m_FPGAEmargency;
			}
		}

		/// <summary>
		/// CPLDプロパティ
		/// </summary>
		public VERSION_DATA CPLD
		{
			get
			{
				return m_CPLD;
			}
		}

		/// <summary>
		/// キャリブレーションプロパティ
		/// </summary>
		public VERSION_DATA Calibration
		{
			get
			{
				return m_Calibration;
			}
		}
		#endregion
		
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="OSADatas">OnOSADatasのインスタンス</param>
		public Version(
			OnOSADatas	OSADatas
		) {
			// Every flash and FRAM object that UpdateData reads is reached through this object.
			m_OnOSADatas = OSADatas;
		}

		/// <summary>
		/// データ読込み
		/// </summary>
		public bool UpdateData()
		{
			// Stays true only if every step succeeds, while each later step still runs after an
			// earlier one fails.
			bool bRet = true;
			
			// バージョン読込み
			try
			{
				// A false return skips everything else, but an exception, such as the XML file
				// failing to load, only clears bRet and lets the flash reads continue.
				if(XMLReadVersion() != true)
				{
					return false;
				}
			}
			catch (System.Exception)
			{
				bRet = false;
			}
			
			// FwOption
			if(m_OnOSADatas.GetFirmwareDataFlashInstance().ReadNowDownloadData(true) != true)
			{
				bRet = false;
			}

			// FPGA
			if(m_OnOSADatas.GetFPGADataFlashInstance().ReadNowDownloadData(true) != true)
			{
				bRet = false;
			}

			// FPGA緊急
			if(m_OnOSADatas.GetFPGABackupDataFlashInstance().ReadNowDownloadData(true) != true)
			{
				bRet = false;
			}

			// 光UnitFRAM情報ファイルのデータ読込み
			if(m_OnOSADatas.GetOpticalDataFRAMInstance().ReadOpticalUnitData()!= true)
			{
				bRet = false;
			}

			// These fields are copied even when the matching read above failed, so they may hold
			// whatever the objects held before.
			m_OptionCPUFirm.Version = "" + m_OnOSADatas.GetFirmwareDataFlashInstance().Version;
			// The stored time stamp is prefixed with "20" to form the displayed date.
			m_OptionCPUFirm.Date = "20" + m_OnOSADatas.GetFirmwareDataFlashInstance().TimeStamp;

			m_FPGA.Version = "" + m_OnOSADatas.GetFPGADataFlashInstance().Version;
			m_FPGA.Date = "20" + m_OnOSADatas.GetFPGADataFlashInstance().TimeStamp;

			m_FPGAEmargency.Version = "" + m_OnOSADatas.GetFPGABackupDataFlashInstance().Version;
			m_FPGAEmargency.Date = "20" + m_OnOSADatas.GetFPGABackupDataFlashInstance().TimeStamp;
			 
			m_Calibration.Version = "" + m_OnOSADatas.GetOpticalDataFRAMInstance().CalibrationVersion;
			m_Calibration.Date = "20" + m_OnOSADatas.GetOpticalDataFRAMInstance().CalibrationTimeStamp;


			// The CPLD is read last, and only its Version is set; its Date is never filled.
			if(ReadCPLDVersionData() != true)
			{
				bRet = false;
			}

			return bRet;
		}
		
	
		/// <summary>
		/// CPLDのバージョン情報読取処理
		/// </summary>
		/// <returns>正常終了：true　異常：false</returns>
		protected bool ReadCPLDVersionData()
		{
			// Native board sequence: initialize, open board 0, read one register, then close and
			// terminate.
			uint[] Data = new uint[1];
			

			if(true != IB_Initialize())
			{
				return false;
			}
			uint Handle;
			Handle = IB_Open(0);
			if(Handle == 0)
			{
				return false;
			}

			// Reads 32 bits from index 3 at the given offset into Data[0].
			if(true != IB_ReadSingleRegister(Handle, 3, 0x04040000,out Data[0],32))
			{
				return false;
			}

			uint uiReadVer;
			uint uiReadRev;

			// The low nibble is the version and the next nibble is the revision: a register value
			// of 0x25 gives version 5 and revision 2, shown as "ver5.2".
			uiReadVer = Data[0] & 0x00F;
			uiReadRev = ( Data[0] & 0x0F0 ) >> 4;

			IB_Close(Handle);
			IB_Terminate();

			this.m_CPLD.Version = ("ver" + Convert.ToString((long)uiReadVer,10) + "." + Convert.ToString((long)uiReadRev,10));

			return true;
		}

	
		/// <summary>
		/// XMLから情報を読込み
		/// </summary>
		/// <returns>正常終了:true  失敗：false</returns>
		protected bool XMLReadVersion()
		{
			//XMLファイル読込み
			XmlDocument	Doc = new XmlDocument();
			// With no resolver, the document's external references are not fetched while loading.
			Doc.XmlResolver = null;
			// The file is loaded from a fixed absolute install path, and a missing or malformed
			// file throws to UpdateData.
			Doc.Load(@"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\SaSetup.xml");
			string PackageVer = "" ;
			string AppManagerVer = "";
			string OSAVer = "";
			
			XmlNode XmlNodeSelect;
			XmlNodeList Nodes;
			int i;
			
			//Package情報取得
			XmlNodeSelect = Doc.SelectSingleNode("SignalAnalyzerProject/BasicData");
			if(XmlNodeSelect == null)
			{
				return false;
			}
			Nodes = XmlNodeSelect.ChildNodes;
			// The first child with exactly two attributes whose first value is "Version" supplies
			// the package version from its second attribute.
			for (i = 0; i < Nodes.Count; i++)
			{
				XmlAttributeCollection IDs = Nodes[i].Attributes;
				if(IDs.Count == 2 && (IDs[0].Value == "Version"))
				{
					PackageVer = IDs[1].Value;
					break;
				}
			}

			//AppManager情報取得
			XmlNodeSelect = Doc.SelectSingleNode("SignalAnalyzerProject/Params/SystemApplications");
			if(XmlNodeSelect == null)
			{
				return false;
			}
			Nodes = XmlNodeSelect.ChildNodes;
			// There is no break on this outer loop, so when several matching SystemApplication
			// entries carry a version, the last one found wins.
			for (i = 0; i < Nodes.Count; i++)
			{
				if(Nodes[i].Name == "SystemApplication")
				{
					XmlAttributeCollection IDs = Nodes[i].Attributes;			
					// "Application Manager and Config"がValueの物だけVersion情報を読む
					if(IDs.Count == 1 && IDs[0].Value == "Application Manager and Config")
					{
						XmlNodeList VerNodes = Nodes[i].ChildNodes;
						for(int k = 0; k < VerNodes.Count; k++)
						{
							XmlAttributeCollection VerID = VerNodes[k].Attributes;
							if(VerID.Count == 2 && (VerID[0].Value == "Version"))
							{
								AppManagerVer = VerID[1].Value;
								break;
							}
						}
					}	
				}
			}

			
			//OSA情報取得
			XmlNodeSelect = Doc.SelectSingleNode("SignalAnalyzerProject/Params/Applications");
			if(XmlNodeSelect == null)
			{
				return false;
			}
			
			Nodes = XmlNodeSelect.ChildNodes;
			// The same search as above, applied to Application nodes whose single attribute value
			// names the analyzer application.
			for (i = 0; i < Nodes.Count; i++)
			{
				if(Nodes[i].Name == "Application")
				{
					XmlAttributeCollection IDs = Nodes[i].Attributes;
					
					// "Optical Spectrum Analyzer"がValueの物だけVersion情報を読む
					if(IDs.Count == 1 && IDs[0].Value == "Optical Spectrum Analyzer")
					{

						XmlNodeList VerNodes = Nodes[i].ChildNodes;
						for(int k = 0; k < VerNodes.Count; k++)
						{
							XmlAttributeCollection VerID = VerNodes[k].Attributes;
							if(VerID.Count == 2 && (VerID[0].Value == "Version"))
							{
								OSAVer = VerID[1].Value;
								break;
							}
						}
					}	
				}
			}
			
			// All three versions must be found; if any is missing, none of the members are updated
			// and false is returned.
			if(PackageVer == "" || AppManagerVer == "" || OSAVer == "")
			{
				return false;
			}

			// A "v " prefix is added, so a found value of 1.2 is stored as "v 1.2".
			m_Package.Version = "v " + PackageVer;
			m_AppManager.Version = "v " + AppManagerVer;
			m_OSA.Version = "v " + OSAVer;
			
			return true;
		}
	}
}
