/*
 * Copies the three unit identity blocks, the hard and soft option tables and the license table
 * between the device's FRAM areas and a line-based text file. UpdateData(false) reads the main,
 * optical and SLD areas through the shared OnOSADatas object into private fields, and
 * UpdateData(true) pushes those fields back before writing each area. DataReadFromFile and
 * DataWriteToFile use the same line layout, so one can read what the other writes. CanWrite checks
 * the fields before a save, and ReadSLDUnitEnable reads one board register to report whether an
 * SLD unit is present.
 */
using System;
using System.IO;

namespace Maintenance
{
	public class SystemConfig : MaintenanceData
	{
		/// <summary>
		/// Native board entry points: each register access runs Initialize, then Open, then
		/// ReadSingleRegister, then Close and Terminate, and the handle from IB_Open is valid only
		/// between Open and Close.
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
		
		/// <summary>
		/// システム項目情報の保存
		/// </summary>
		/// <param name="Writer">書き込み対象ファイルStreamWriter参照</param>
		/// <param name="SysData">システム項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool OutputSystemInfo(StreamWriter Writer, ref SYSTEM_DATA SysData)
		{
			// Writes Name, TypeName and SerialNumber as three lines in that order; InputSystemInfo
			// reads them back in the same order, and the method always returns true.
			string st;

			st = SysData.Name;
			Writer.WriteLine(st);

			st = SysData.TypeName;
			Writer.WriteLine(st);

			st = SysData.SerialNumber;
			Writer.WriteLine(st);

			return true;
		}
		
		/// <summary>
		/// システム項目情報情報の読込み
		/// </summary>
		/// <param name="Rider">読込み対象ファイルStreamReader参照</param>
		/// <param name="SysData">書き込み先項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool InputSystemInfo(StreamReader Rider, ref SYSTEM_DATA SysData)
		{
			// Takes the next three lines as Name, TypeName and SerialNumber without checking them;
			// at end of stream ReadLine yields null and that null is stored, and the method still
			// returns true.
			string	st = "";

			st = Rider.ReadLine();
			SysData.Name = st;
			
			st = Rider.ReadLine();
			SysData.TypeName = st;
			
			st = Rider.ReadLine();
			SysData.SerialNumber = st;

			return true;
		}
		
		/// <summary>
		/// オプション項目情報の保存
		/// </summary>
		/// <param name="Writer">書き込み対象ファイルStreamWriter参照</param>
		/// <param name="OptionData">オプション項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool OutputOptionInfo(StreamWriter Writer, ref OPTION_DATA OptionData)
		{
			string st = "";

			// The option number is written as plain decimal text, the form Int32.Parse expects
			// when InputOptionInfo reads it back.
			st = string.Format("{0}", OptionData.No);
			Writer.WriteLine(st);

			// Switch becomes text, for example 2 becomes "No Disp off"; any value outside 0 to 3,
			// including 4, which CanWrite accepts, is written as "N/A" and reads back as 0.
			switch(OptionData.Switch)
			{
				case 0:
					st = "off";
					break;
				case 1:
					st = "on";
					break;
				case 2:
					st = "No Disp off";
					break;
				case 3:
					st = "No Disp on";
					break;
				default:
					st = "N/A";
					break;
			}
			Writer.WriteLine(st);
			
			st = OptionData.TypeName;
			Writer.WriteLine(st);

			st = OptionData.Option;
			Writer.WriteLine(st);

			return true;
		}
		
		/// <summary>
		/// オプション項目情報情報の読込み
		/// </summary>
		/// <param name="Reader">読込み対象ファイルStreamReader参照</param>
		/// <param name="OptionData">書き込み先項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool InputOptionInfo(StreamReader Reader, ref OPTION_DATA OptionData)
		{
			string		st = "";

			// An empty number line or an empty switch line rejects the entry. A parse failure or
			// any other exception in these reads sets No to 0 and carries on with whatever text st
			// last held as the switch text.
			try{
				st = Reader.ReadLine();
				if(st.Length == 0)
				{
					return false;
				}
				OptionData.No = Int32.Parse(st);
			
				st = Reader.ReadLine();
				if(st.Length == 0)
				{
					return false;
				}
			}
			catch (System.Exception)
			{
				OptionData.No = 0;
			}
			
			// Only the exact strings "on", "No Disp off" and "No Disp on" give 1, 2 and 3; "off",
			// "N/A" and any other text leave Switch at 0.
			OptionData.Switch = 0;
			if(st == "on")
			{
				OptionData.Switch = 1;
			}
			else if (st =="No Disp off")
			{
				OptionData.Switch = 2;
			}
			else if(st == "No Disp on")
			{
				OptionData.Switch = 3;
			}
			
			// TypeName and then Option are taken as read, empty or null included, matching the
			// order OutputOptionInfo writes them.
			st = Reader.ReadLine();
			OptionData.TypeName = st;
			
			st = Reader.ReadLine();
			OptionData.Option = st;

			return true;
		}
		
		/// <summary>
		/// ライセンス項目情報の保存
		/// </summary>
		/// <param name="Writer">書き込み対象ファイルStreamWriter参照</param>
		/// <param name="LisenceData">ライセンス項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool OutputLisenceInfo(StreamWriter Writer, ref LICENSE_DATA LisenceData)
		{
			string	st;

			// The order on disk is Serial, TypeName, License, Version, which differs from the
			// struct's field order; InputLisenceInfo must keep this same order.
			st = LisenceData.Serial;
			Writer.WriteLine(st);

			st = LisenceData.TypeName;
			Writer.WriteLine(st);

			st = LisenceData.License;
			Writer.WriteLine(st);
			
			st = LisenceData.Version;
			Writer.WriteLine(st);

			return true;
		}
		
		/// <summary>
		/// ライセンス項目情報情報の読込み
		/// </summary>
		/// <param name="Reader">読込み対象ファイルStreamReader参照</param>
		/// <param name="LisenceData">書き込み先項目構造体参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		private bool InputLisenceInfo(StreamReader Reader, ref LICENSE_DATA LisenceData)
		{
			string	st;

			// Reads the four license lines in the order OutputLisenceInfo writes them, with no
			// checks, so the method always returns true.
			st = Reader.ReadLine();
			LisenceData.Serial = st;

			st = Reader.ReadLine();
			LisenceData.TypeName = st;
			
			st = Reader.ReadLine();
			LisenceData.License = st;

			st = Reader.ReadLine();
			LisenceData.Version = st;

			return true;
		}
		
		/// <summary>
		/// ファイル読込み
		/// </summary>
		/// <param name="Reader">読込み対象ファイルStreamReader参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		public override bool DataReadFromFile(StreamReader Reader)
		{
			// The expected layout is three 3-line system blocks (Main, Optical, SLD), then a count
			// line with that many 4-line hard options, the same for soft options, and a count line
			// with that many 4-line licenses.
			string	st;

			// Main
			if(InputSystemInfo(Reader, ref m_Main) == false)
			{
				return false;
			}
			
			// Optical
			if(InputSystemInfo(Reader, ref m_Optical) == false)
			{
				return false;
			}

			// SLD
			if(InputSystemInfo(Reader, ref m_SLD) == false)
			{
				return false;
			}

			// ハードオプション
			st = Reader.ReadLine();
			// Only the hard option count has an empty-line check. A non-numeric count throws out
			// of this method, because nothing here catches the Int32.Parse exception.
			if(st.Length == 0)
			{
				return false;
			}
			m_HardOptionCount = Int32.Parse(st);
			// The option arrays hold 32 slots, so a count outside 0 to 32 is reset to 0; a file
			// stating 40 reads no hard options.
			if(m_HardOptionCount < 0 || 32 < m_HardOptionCount)
			{
				m_HardOptionCount = 0;
			}
			for(int i = 0; i< m_HardOptionCount; i++)
			{
				if(InputOptionInfo(Reader, ref m_HardOptin[i]) == false)
				{
					return false;
				}
			}

			// ソフトオプション
			st = Reader.ReadLine();
			// The soft option count is parsed without an empty-line check, so an empty line makes
			// Int32.Parse throw to the caller.
			m_SoftOptionCount = Int32.Parse(st);
			if(m_SoftOptionCount < 0 || 32 < m_SoftOptionCount)
			{
				m_SoftOptionCount = 0;
			}
			for(int i = 0; i< m_SoftOptionCount; i++)
			{
				if(InputOptionInfo(Reader, ref m_SoftOptin[i]) == false)
				{
					return false;
				}
			}
			
			// ライセンス
			st = Reader.ReadLine();
			// The license count is clamped to 0 to 32 to fit the array, although CanWrite later
			// accepts at most 20.
			m_LicenseCount = Int32.Parse(st);
			if(m_LicenseCount < 0 || 32 < m_LicenseCount)
			{
				m_LicenseCount = 0;
			}
			for(int i = 0; i< m_LicenseCount; i++)
			{
				if(InputLisenceInfo(Reader, ref m_Lisence[i]) == false)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// ファイル保存
		/// </summary>
		/// <param name="Writer">書き込み先ファイルStreamWriter参照</param>
		/// <returns>正常終了：true　異常：false</returns>
		public override bool DataWriteToFile(StreamWriter Writer)
		{
			// Writes the same layout DataReadFromFile expects: three system blocks, then each
			// count line followed by its entries. Counts are written as stored, and only entries
			// below each count are output.
			string	st;

			// Main
			if(OutputSystemInfo(Writer, ref m_Main) == false)
			{
				return false;
			}
			
			// Optical
			if(OutputSystemInfo(Writer, ref m_Optical) == false)
			{
				return false;
			}

			// SLD
			if(OutputSystemInfo(Writer, ref m_SLD) == false)
			{
				return false;
			}

			// ハードオプション
			st = string.Format("{0}", m_HardOptionCount);
			Writer.WriteLine(st);
			// The loop bound is the stored count, so only the first m_HardOptionCount slots reach
			// the file and the rest of the array is ignored.
			for(int i = 0; i< m_HardOptionCount; i++)
			{
				if(OutputOptionInfo(Writer, ref m_HardOptin[i]) == false)
				{
					return false;
				}
			}

			// ソフトオプション
			st = string.Format("{0}", m_SoftOptionCount);
			Writer.WriteLine(st);
			for(int i = 0; i< m_SoftOptionCount; i++)
			{
				if(OutputOptionInfo(Writer, ref m_SoftOptin[i]) == false)
				{
					return false;
				}
			}
			
			// ライセンス
			st = string.Format("{0}", m_LicenseCount);
			Writer.WriteLine(st);
			for(int i = 0; i< m_LicenseCount; i++)
			{
				if(OutputLisenceInfo(Writer, ref m_Lisence[i]) == false)
				{
					return false;
				}
			}

			return true;
		}

		//
		// プロパティ - 読取/書込 (Both)
		//

		//==========================================================

		public SYSTEM_DATA Main
		{
			// SYSTEM_DATA is a struct, so the getter returns a copy; changing a field on the
			// returned value does not change m_Main, and the whole struct has to be assigned back
			// through the setter.
			get
			{
				return m_Main;
			}
			set
			{
				m_Main = value;
			}
		}

		public SYSTEM_DATA Optical
		{
			get
			{
				return m_Optical;
			}
			set
			{
				m_Optical = value;
			}
		}

		public SYSTEM_DATA SLD
		{
			get
			{
				return m_SLD;
			}
			set
			{
				m_SLD = value;
			}
		}

		/// <summary>
		/// The count setters store any value unchecked; CanWrite is where the count ranges are
		/// enforced.
		/// </summary>
		public int HardOptionCount
		{
			get
			{
				return m_HardOptionCount;
			}
			set
			{
				m_HardOptionCount = value;
			}
		}

		public int SoftOptionCount
		{
			get
			{
				return m_SoftOptionCount;
			}
			set
			{
				m_SoftOptionCount = value;
			}
		}

		public int LicenseCount
		{
			get
			{
				return m_LicenseCount;
			}
			set
			{
				m_LicenseCount = value;
			}
		}

		/// <summary>
		/// The array itself is returned, not a copy, so callers editing entries change this
		/// object's data directly.
		/// </summary>
		public OPTION_DATA[] HardOptin
		{
			get
			{
				return m_HardOptin;
			}
			set
			{
				m_HardOptin = value;
			}
		}
	
		public OPTION_DATA[] SoftOptin
		{
			get
			{
				return m_SoftOptin;
			}
			set
			{
				m_SoftOptin = value;
			}
		}

		public LICENSE_DATA[] Lisence
		{
			get
			{
				return m_Lisence;
			}
			set
			{
				m_Lisence = value;
			}
		}

		//
		// プライベート変数
		//

		private SYSTEM_DATA	m_Main;
		private SYSTEM_DATA	m_Optical;
		private SYSTEM_DATA	m_SLD;
		/// <summary>
		/// Each count gives how many leading slots of the matching array are in use; UpdateData,
		/// the file methods and CanWrite all loop only up to it.
		/// </summary>
		private int	m_HardOptionCount = 0;
		private int	m_SoftOptionCount = 0;
		private int	m_LicenseCount = 0;
		/// <summary>
		/// The constructor allocates these arrays with 32 slots each, and the code indexes them
		/// from 0 up to the matching count.
		/// </summary>
		private OPTION_DATA[]	m_HardOptin;
		private OPTION_DATA[]	m_SoftOptin;
		private LICENSE_DATA[]	m_Lisence;

		//
		// 非静的な変数
		//

		private OnOSADatas	m_OnOSADatas;


		//
		// コンストラクタ
		//

		/// <summary>
		/// コンストラクタ － システムのインスタンスのみを指定して
		/// インスタンスを初期化します。
		/// </summary>
		public SystemConfig(
			ref OnOSADatas OSADatas
		) {
			// プロパティの初期化
			m_HardOptin = new OPTION_DATA[32];
			m_SoftOptin = new OPTION_DATA[32];
			m_Lisence =   new LICENSE_DATA[32];

			// Every slot starts with No equal to its index, Switch 0 and empty strings, so unused
			// slots hold "" rather than null until UpdateData(false) clears them.
			for(int i = 0; i < 32; i++)
			{
				m_HardOptin[i].No = i;
				m_HardOptin[i].Switch = 0;
				m_HardOptin[i].Option = "";
				m_HardOptin[i].TypeName = "";

				m_SoftOptin[i].No = i;
				m_SoftOptin[i].Switch = 0;
				m_SoftOptin[i].Option = "";
				m_SoftOptin[i].TypeName = "";

				m_Lisence[i].License = "";
				m_Lisence[i].Serial = "";
				m_Lisence[i].TypeName = "";
				m_Lisence[i].Version = "";
			}

			// The same empty struct is assigned to all three fields, and each field gets its own
			// copy because SYSTEM_DATA is a value type.
			SYSTEM_DATA		System;
			System.Name = "";
			System.SerialNumber = "";
			System.TypeName = "";
			m_Main = System;
			m_Optical = System;
			m_SLD = System;

			// Every FRAM area used by ReadMainUnitData and UpdateData is reached through this
			// object.
			m_OnOSADatas	= OSADatas;
		}

		/// <summary>
		/// データ読み込み(MainUnit)
		/// </summary>
		/// <returns>正常終了：true　異常：false</returns>
		public bool ReadMainUnitData()
		{
			// Only refreshes the main unit FRAM object and does not copy anything into this
			// class's fields; UpdateData(false) does that copying.
			return m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData();
		}

		/// <summary>
		/// データ読込み/書込み
		/// </summary>
		/// <param name="bSave">送信フラグtrue：送信/false：読み込み</param>
		/// <returns>正常終了：true　異常：false</returns>
		public bool UpdateData(bool bSave)
		{
			// With bSave false the device values are loaded into the fields; with bSave true the
			// fields are written to the main, optical and SLD areas.
			if(bSave == false)
			{
				// データ読み込み処理
				// MainUnit領域の読み込み
				if(m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData()!= true)
				{
					return false;
				}
				
				// Main identity comes from the main unit area, while the optical and SLD
				// identities below come from their own areas, which this branch does not re-read.
				m_Main.Name = m_OnOSADatas.GetMainUnitDataFRAMInstance().MainProductInfo;
				m_Main.TypeName = m_OnOSADatas.GetMainUnitDataFRAMInstance().MainModelInfo;
				m_Main.SerialNumber = m_OnOSADatas.GetMainUnitDataFRAMInstance().MainSerialInfo;

				//光Unit情報はOptical Unit領域
				m_Optical.Name = m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalProductInfo;
				m_Optical.TypeName = m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalModelInfo;
				m_Optical.SerialNumber = m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalSerialInfo;

				//SLD
				m_SLD.Name = m_OnOSADatas.GetSLDDataFRAMInstance().SLDProductInfo;
				m_SLD.TypeName = m_OnOSADatas.GetSLDDataFRAMInstance().SLDModelInfo;
				m_SLD.SerialNumber = m_OnOSADatas.GetSLDDataFRAMInstance().SLDSerialInfo;

				// The counts are cast to int and used as loop bounds below without the 0 to 32
				// clamp that DataReadFromFile applies.
				m_HardOptionCount = (int)m_OnOSADatas.GetMainUnitDataFRAMInstance().HardOptionCount;
				m_SoftOptionCount = (int)m_OnOSADatas.GetMainUnitDataFRAMInstance().SoftOptionCount;
				m_LicenseCount = (int)m_OnOSADatas.GetMainUnitDataFRAMInstance().SoftLicenseCount;
				//各要素を全て初期化
				Array.Clear(m_HardOptin, 0, 32);
				Array.Clear(m_SoftOptin, 0, 32);
				Array.Clear(m_Lisence, 0, 32);

				for(int i = 0; i < (int)m_HardOptionCount; i++)
				{
					MainUnitDataFRAM.OPTION_INFO	sRead;
					sRead = m_OnOSADatas.GetMainUnitDataFRAMInstance().GetHardOptionInfo(i);
					m_HardOptin[i].No = sRead.Number;
					m_HardOptin[i].Switch = sRead.Switch;
					m_HardOptin[i].Option = sRead.strName;
					m_HardOptin[i].TypeName = sRead.strModel;
				}

				for(int i = 0; i < (int)m_SoftOptionCount; i++)
				{
					MainUnitDataFRAM.OPTION_INFO	sRead;
					sRead = m_OnOSADatas.GetMainUnitDataFRAMInstance().GetSoftOptionInfo(i);
					m_SoftOptin[i].No = sRead.Number;
					m_SoftOptin[i].Switch = sRead.Switch;
					m_SoftOptin[i].Option = sRead.strName;
					m_SoftOptin[i].TypeName = sRead.strModel;
				}

				for(int i = 0; i < (int)m_LicenseCount; i++)
				{
					MainUnitDataFRAM.LICENSE_INFO	sRead;
					sRead = m_OnOSADatas.GetMainUnitDataFRAMInstance().GetSoftLicenseInfo(i);
					m_Lisence[i].License = sRead.LicenseName;
					m_Lisence[i].Version = sRead.Version;
					m_Lisence[i].Serial = sRead.SerialNumber;
					m_Lisence[i].TypeName = sRead.ModelName;
				}
			}
			else
			{
				// MainUnit領域の読み込み
				if(m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData()!= true)
				{
					return false;
				}
				
				// The main unit area is read first, so its object holds the device contents before
				// these fields overwrite the values just read.
				m_OnOSADatas.GetMainUnitDataFRAMInstance().MainProductInfo = m_Main.Name;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().MainModelInfo = m_Main.TypeName;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().MainSerialInfo = m_Main.SerialNumber;
				// Optical identity is stored twice, in the main unit area here and in the optical
				// area below, and SLD identity is handled the same way.
				m_OnOSADatas.GetMainUnitDataFRAMInstance().OpticalProductInfo = m_Optical.Name;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().OpticalModelInfo = m_Optical.TypeName;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().OpticalSerialInfo = m_Optical.SerialNumber;
				//光Unit情報はOptical Unit領域
				m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalProductInfo = m_Optical.Name;
				m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalModelInfo = m_Optical.TypeName;
				m_OnOSADatas.GetOpticalDataFRAMInstance().OpticalSerialInfo = m_Optical.SerialNumber;

				//SLD_Unit領域に書き込む。
				m_OnOSADatas.GetMainUnitDataFRAMInstance().SLDProductInfo = m_SLD.Name;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().SLDModelInfo = m_SLD.TypeName;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().SLDSerialInfo = m_SLD.SerialNumber;
				//SLD領域に書き込む
				m_OnOSADatas.GetSLDDataFRAMInstance().SLDProductInfo = m_SLD.Name;
				m_OnOSADatas.GetSLDDataFRAMInstance().SLDModelInfo = m_SLD.TypeName;
				m_OnOSADatas.GetSLDDataFRAMInstance().SLDSerialInfo = m_SLD.SerialNumber;

				// The counts are written before the entries, and each entry is stored at the same
				// index it has in the local arrays.
				m_OnOSADatas.GetMainUnitDataFRAMInstance().HardOptionCount = m_HardOptionCount;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().SoftOptionCount = m_SoftOptionCount;
				m_OnOSADatas.GetMainUnitDataFRAMInstance().SoftLicenseCount = m_LicenseCount;
				
				// Each local option entry is copied field by field into the FRAM OPTION_INFO
				// layout: No to Number, Option to strName, TypeName to strModel.
				for(int i = 0; i < (int)m_HardOptionCount; i++)
				{
					MainUnitDataFRAM.OPTION_INFO	sWrite;
					sWrite.Number = m_HardOptin[i].No;
					sWrite.Switch = m_HardOptin[i].Switch;
					sWrite.strName = m_HardOptin[i].Option;
					sWrite.strModel = m_HardOptin[i].TypeName;
					m_OnOSADatas.GetMainUnitDataFRAMInstance().SetHardOptionInfo(sWrite, i);
				}

				for(int i = 0; i < (int)m_SoftOptionCount; i++)
				{
					MainUnitDataFRAM.OPTION_INFO	sWrite;
					sWrite.Number = m_SoftOptin[i].No;
					sWrite.Switch = m_SoftOptin[i].Switch;
					sWrite.strName = m_SoftOptin[i].Option;
					sWrite.strModel = m_SoftOptin[i].TypeName;
					m_OnOSADatas.GetMainUnitDataFRAMInstance().SetSoftOptionInfo(sWrite, i);
				}

				for(int i = 0; i < (int)m_LicenseCount; i++)
				{
					MainUnitDataFRAM.LICENSE_INFO	sWrite;
					sWrite.LicenseName = m_Lisence[i].License;
					sWrite.Version = m_Lisence[i].Version;
					sWrite.SerialNumber = m_Lisence[i].Serial;
					sWrite.ModelName = m_Lisence[i].TypeName;
					m_OnOSADatas.GetMainUnitDataFRAMInstance().SetSoftLicenseInfo(sWrite, i);
				}

				//MainUnit情報を書き込む
				if(m_OnOSADatas.GetMainUnitDataFRAMInstance().WriteMainUnitData() !=true)
				{
					// A failed main unit write ends the save here, before the optical and SLD
					// areas are written.
					return false;
				}

				//Optical情報を書き込む
				if(m_OnOSADatas.GetOpticalDataFRAMInstance().WriteOpticalUnitData() !=true)
				{
					// Returning here leaves the main unit area already written while the SLD area
					// is not.
					return false;
				}

				//SLD情報を書き込む
				if(m_OnOSADatas.GetSLDDataFRAMInstance().WriteSLDUnitData() !=true)
				{
					return false;
				}

			}
			return true;
		}

		/// <summary>
		/// SLD Unitの有り無し状態取り込み
		/// </summary>
		/// <returns> 正常終了：true　異常：false</returns>
		public bool ReadSLDUnitEnable()
		{
			// Opens board 0, reads one 32-bit register, and reports whether an SLD unit is present
			// from whether that register is nonzero.
			uint[] Data = new uint[1];
			
			if(IB_Initialize()!=true)
			{
				return false;
			}
			uint Handle;
			Handle = IB_Open(0);
			if(Handle == 0)
			{
				return false;
			}

			// Reads 32 bits from index 0 at the given offset into Data[0].
			if(IB_ReadSingleRegister(Handle, 0, 0x0001003C, out Data[0],32)!= true)
			{
				return false;
			}
			
			bool Result;
			// Any nonzero value, not only 1, counts as present.
			if(Data[0] != 0)
			{
				Result = true;
			}
			else
			{
				Result = false;
			}

			IB_Close(Handle);
			IB_Terminate();

			// False comes back both when the register reads zero and when any native call fails,
			// so callers cannot tell the two apart.
			return Result;
		}

		/// <summary>
		/// Systemの情報で、書込みを行っても良い状態かどうかの判断
		/// </summary>
		/// <returns> 正常終了：true　異常：false</returns>
		public bool CanWrite()
		{
			//Sys情報チェック
			if((m_Main.Name==null) || (m_Main.Name == "") ||
				(m_Main.TypeName==null) || (m_Main.TypeName == "")||
				(m_Main.SerialNumber==null) || (m_Main.SerialNumber == ""))
			{
				// Each of the nine system strings (Name, TypeName, SerialNumber for Main, Optical
				// and SLD) must be non-null and non-empty.
				return false;
			}
			if((m_Optical.Name==null) || (m_Optical.Name == "") ||
				(m_Optical.TypeName==null) || (m_Optical.TypeName == "")||
				(m_Optical.SerialNumber==null) || (m_Optical.SerialNumber == ""))
			{
				return false;
			}

			if((m_SLD.Name==null) || (m_SLD.Name == "") ||
				(m_SLD.TypeName==null) || (m_SLD.TypeName == "")||
				(m_SLD.SerialNumber==null) || (m_SLD.SerialNumber == ""))
			{
				return false;
			}
			//Soft HardOPt情報チェック
			if(m_HardOptionCount < 1 || 32 <m_HardOptionCount)
			{
				return false;
			}
			// Hard and soft option counts must each be between 1 and 32, so a table with no
			// entries also blocks writing.
			if(m_SoftOptionCount < 1 || 32 <m_SoftOptionCount)
			{
				return false;
			}
			// Licenses are limited to 1 through 20, tighter than the 32-slot array, so a count of
			// 21 returns false.
			if(m_LicenseCount < 1 || 20 <m_LicenseCount)
			{
				return false;
			}

			for(int i=0; i < m_HardOptionCount; i++)
			{
				// Switch values 0 through 4 are accepted; 4 passes here but is written to file as
				// "N/A".
				if(m_HardOptin[i].Switch < 0 || 4< m_HardOptin[i].Switch)
				{
					return false;
				}
				// Both the option name and its type name must be filled in for every hard option
				// in use.
				if((m_HardOptin[i].Option ==null) || (m_HardOptin[i].Option == "") || 
					(m_HardOptin[i].TypeName == null) || (m_HardOptin[i].TypeName == ""))
				{
					return false;
				}
			}
			for(int i=0; i < m_SoftOptionCount; i++)
			{
				if(m_SoftOptin[i].Switch < 0 || 4< m_SoftOptin[i].Switch)
				{
					return false;
				}
				if((m_SoftOptin[i].Option ==null) || (m_SoftOptin[i].Option == "") || 
					(m_SoftOptin[i].TypeName == null) || (m_SoftOptin[i].TypeName == ""))
				{
					return false;
				}
			}
			// All four license strings must be non-empty for every license below the count.
			for(int i=0; i < m_LicenseCount; i++)
			{
				if((m_Lisence[i].License ==null) || (m_Lisence[i].License == "") || 
					(m_Lisence[i].Version == null) || (m_Lisence[i].Version == "") ||
					(m_Lisence[i].Serial ==null) || (m_Lisence[i].Serial == "") || 
					(m_Lisence[i].TypeName == null) || (m_Lisence[i].TypeName == ""))
				{
					return false;
				}
			}
			// Reaching here means every identity, count and entry check passed.
			return true;
		}

	}
}
