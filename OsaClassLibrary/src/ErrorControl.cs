/*
 * Maps the instrument's error codes to user-facing text and SCPI error event codes, and reports
 * them. A single table, built when ErrorControl is constructed, holds ErrorInfo records indexed by
 * the integer value of OSA_ErrorCode. The static SendError overloads look up the text and drop any
 * code whose text is empty. They post the text, with optional limit or detail text, to the view
 * through one shared ViewMsg, then store the matching SCPI code on the platform. GetAddString
 * builds the max/min limit text from a parameter object. Every static member relies on state the
 * constructor fills, so an instance must be created with a Platform before any send call.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using System.IO;
using AppMainPlatform.Scpi;

namespace OsaClassLibrary
{
	/// <summary>
	/// Keeps the error table, the platform and the view-message object in static fields, so every
	/// static method works on whatever the most recent constructor call stored. The instance itself
	/// carries no state of its own.
	/// </summary>
	public sealed class ErrorControl
	{
		//* Members of Class
		static private Platform m_Platform;
		/// <summary>
		/// Lookup table indexed by the integer value of OSA_ErrorCode; any slot not assigned in
		/// initialize stays null.
		/// </summary>
		static private ErrorInfo[] m_ErrorTbl;
		/// <summary>
		/// One ViewMsg object reused by every send: each call overwrites its type and Obj before
		/// handing it to the platform.
		/// </summary>
		static private ViewMsg m_ViewMsg;
		/// <summary>
		/// Cached object for GetInstance. The public constructor does not set it, so an object
		/// built directly is not returned by GetInstance, yet it still replaces the static
		/// platform, view message and table.
		/// </summary>
		static private ErrorControl m_Instance = null;
		//
		public static ErrorControl GetInstance(Platform platform)
		{
			// The first call with a platform creates the instance. Later calls return that same
			// object and ignore their argument, so the platform cannot be swapped through this
			// method.
			if (m_Instance == null) m_Instance = new ErrorControl(platform);
			return m_Instance;
		}
		//
		public static ErrorControl GetInstance()
		{
			// Returns the cached instance, or null when GetInstance(platform) has not run yet, so
			// callers must check for null.
			if (m_Instance != null) return m_Instance;
			return null;
		}
		//
		ErrorControl() { }
		//
		public ErrorControl(Platform platform)
		{
			// Each construction overwrites the shared platform, view message and table, which
			// discards the earlier state for all static callers.
			m_Platform = platform;
			m_ViewMsg = new ViewMsg();
			// The table is rebuilt from scratch here. SendError and GetErrorMessage index it, so
			// calling them before any constructor has run fails with a null reference.
			initialize();
		}
		//
		private void initialize()
		{
			int count;
			// Gives 116 slots, indices 0 to 115. Every OSA_ErrorCode assigned below must convert
			// to an int in that range, or the assignment throws IndexOutOfRangeException during
			// construction.
			count = 115 + 1;
			m_ErrorTbl = new ErrorInfo[count];
			// The entry at index 0 has an empty message, so GetErrorMessage returns "" for it and
			// every SendError overload does nothing.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0000] = new ErrorInfo(OSA_ErrorCode.Error_0000, 0, "");
			// Each entry pairs the displayed text with the SCPI error event code that SendError
			// stores on the platform. Texts joined with "\n" carry a second line of guidance after
			// the main message.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0001] = new ErrorInfo(OSA_ErrorCode.Error_0001, ErrorEventCode.Optical_Error_RAM, "Optical Unit failed memory test at boot");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0002] = new ErrorInfo(OSA_ErrorCode.Error_0002, ErrorEventCode.Optical_Error_Slit_1, "Slit 1 error in Optical Unit ");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0003] = new ErrorInfo(OSA_ErrorCode.Error_0003, ErrorEventCode.Optical_Error_Slit_2, "Slit 2 error in Optical Unit ");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0004] = new ErrorInfo(OSA_ErrorCode.Error_0004, ErrorEventCode.Optical_Error_Wl_Align, "Optical Unit failed alignment adjustment");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0005] = new ErrorInfo(OSA_ErrorCode.Error_0005, ErrorEventCode.Optical_Error_Opt_ATT, "Optical attenuator error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0006] = new ErrorInfo(OSA_ErrorCode.Error_0006, ErrorEventCode.Optical_Error_CHOP, "Not use");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0007] = new ErrorInfo(OSA_ErrorCode.Error_0007, ErrorEventCode.Optical_Error_Light_Source, "Optional light source error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0008] = new ErrorInfo(OSA_ErrorCode.Error_0008, ErrorEventCode.Optical_Error_Grating, "Optical Unit failed grating control");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0009] = new ErrorInfo(OSA_ErrorCode.Error_0009, ErrorEventCode.Optical_Error_Offset, "Optical Unit failed offset adjustment");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0010] = new ErrorInfo(OSA_ErrorCode.Error_0010, ErrorEventCode.Optical_Error_Over_Power, "Optical input power too high" + "\n" + "Insert attenuator or decrease input level.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0011] = new ErrorInfo(OSA_ErrorCode.Error_0011, ErrorEventCode.Optical_Error_Firmwere, "Optical Unit failed program test" + "\n" + "Contact Rendalor or representative.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0012] = new ErrorInfo(OSA_ErrorCode.Error_0012, ErrorEventCode.Optical_Error_Cal_Data, "Optical Unit failed calibration data test" + "\n" + "Contact Rendalor or representative.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0013] = new ErrorInfo(OSA_ErrorCode.Error_0013, ErrorEventCode.Optical_Error_FPGA, "Optical Unit failed FPGA data test" + "\n" + "Contact Rendalor or representative.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0014] = new ErrorInfo(OSA_ErrorCode.Error_0014, ErrorEventCode.Optical_Error, "Error in Optical Unit");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0049] = new ErrorInfo(OSA_ErrorCode.Error_0049, ErrorEventCode.Control_CPU_application_Error, "Control CPU application error" + "\n" + "File not found");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0051] = new ErrorInfo(OSA_ErrorCode.Error_0051, ErrorEventCode.Control_CPU_Boot_Error, "Control CPU Boot Error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0052] = new ErrorInfo(OSA_ErrorCode.Error_0052, ErrorEventCode.FPGA_Config_Error, "FPGA Config Error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0053] = new ErrorInfo(OSA_ErrorCode.Error_0053, ErrorEventCode.Control_CPU_Shutdown_Error, "Control CPU Shutdown Error");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0054] = new ErrorInfo(OSA_ErrorCode.Error_0054, ErrorEventCode.Optical_CPU_FIFO_Comm_Error, "Optical CPU FIFO Communication Error");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0100] = new ErrorInfo(OSA_ErrorCode.Error_0100, ErrorEventCode.Auto_Measure_Incomplete, "Auto Measure finished unsuccessfully");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0101] = new ErrorInfo(OSA_ErrorCode.Error_0101, ErrorEventCode.Cant_Find_Peak, "Peak point not found");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0102] = new ErrorInfo(OSA_ErrorCode.Error_0102, ErrorEventCode.Cant_Find_Dip, "Dip point not found");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0110] = new ErrorInfo(OSA_ErrorCode.Error_0110, ErrorEventCode.Wl_Cal_Error_Optical_Level, "Optical power too low to calibrate wavelength" + "\n" + "Adjust input level.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0111] = new ErrorInfo(OSA_ErrorCode.Error_0111, ErrorEventCode.Wl_Cal_Error, "Wavelength calibration failed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0112] = new ErrorInfo(OSA_ErrorCode.Error_0112, ErrorEventCode.Align_Error_Optical_Level, "Optical power too low for Optical Unit auto-adjustment"+"\n"+"Adjust input level.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0113] = new ErrorInfo(OSA_ErrorCode.Error_0113, ErrorEventCode.Align_Error, "Optical Unit failed auto alignment");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0114] = new ErrorInfo(OSA_ErrorCode.Error_0114, ErrorEventCode.Res_Cal_Error, "Resolution bandwidth calibration failed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0115] = new ErrorInfo(OSA_ErrorCode.Error_0115, ErrorEventCode.Auto_Cal_Error, "Auto CAL failed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0116] = new ErrorInfo(OSA_ErrorCode.Error_0116, ErrorEventCode.Mechanical_Refresh_Error, "Mechanical Refresh failed");
			// From here on, some entries give the SCPI code as an integer cast to ErrorEventCode,
			// equal to the number in the entry name, instead of a named member.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0200] = new ErrorInfo(OSA_ErrorCode.Error_0200, (ErrorEventCode)200, "Input value out of range");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0201] = new ErrorInfo(OSA_ErrorCode.Error_0201, (ErrorEventCode)201, "Character string too long ");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0202] = new ErrorInfo(OSA_ErrorCode.Error_0202, (ErrorEventCode)202, "Illegal character in input string");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0210] = new ErrorInfo(OSA_ErrorCode.Error_0210, ErrorEventCode.Invalid_In_Measurement, "Operation prohibited during measurement");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0211] = new ErrorInfo(OSA_ErrorCode.Error_0211, ErrorEventCode.Invalid_In_Auto_Measure, "Operation prohibited during Auto Measure");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0212] = new ErrorInfo(OSA_ErrorCode.Error_0212, ErrorEventCode.Invalid_In_Power_Monitor, "Operation prohibited while Power Monitor displayed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0213] = new ErrorInfo(OSA_ErrorCode.Error_0213, ErrorEventCode.Invalid_In_Peak_Dip_Searching, "Operation prohibited at Peak Search and Dip Search");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0214] = new ErrorInfo(OSA_ErrorCode.Error_0214, ErrorEventCode.Invalid_In_Sweep_Average, "Invalid In Sweep-Average");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0215] = new ErrorInfo(OSA_ErrorCode.Error_0215, ErrorEventCode.Invalid_In_Ext_Trig, "Operation prohibited while Ext.Trig. displayed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0216] = new ErrorInfo(OSA_ErrorCode.Error_0216, ErrorEventCode.Invalid_In_Calibration_Executing, "Operation prohibited at Calibration");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0217] = new ErrorInfo(OSA_ErrorCode.Error_0217, ErrorEventCode.Invalid_In_No_Write_Trace,"No Write-Trace");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0218] = new ErrorInfo(OSA_ErrorCode.Error_0218, ErrorEventCode.Invalid_In_ZeroCal_Executeing, "Operation prohibited when Auto Cal is On. Zero Cal cannot be executed.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0220] = new ErrorInfo(OSA_ErrorCode.Error_0220, ErrorEventCode.Invalid_In_Analysis, "Operation prohibited at Analysis");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0221] = new ErrorInfo(OSA_ErrorCode.Error_0221, ErrorEventCode.Invalid_In_Application_Mode, "Operation prohibited when Application selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0222] = new ErrorInfo(OSA_ErrorCode.Error_0222, ErrorEventCode.Invalid_In_WDM_Application, "Operation prohibited when WDM Application selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0223] = new ErrorInfo(OSA_ErrorCode.Error_0223, ErrorEventCode.Invalid_In_Opt_Amp_Application, "Operation prohibited when Opt. Amp Application selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0224] = new ErrorInfo(OSA_ErrorCode.Error_0224, ErrorEventCode.Invalid_In_Auto_PMD, "Operation prohibited when Auto PMD selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0225] = new ErrorInfo(OSA_ErrorCode.Error_0225, ErrorEventCode.Invalid_In_Pulse_WDM_Method, "Operation prohibited when Pulse Method or WDM Method in Opt. Amp Application is selected.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0226] = new ErrorInfo(OSA_ErrorCode.Error_0226, ErrorEventCode.Invalid_In_Anal_SpectrumPower, "Operation prohibited when Spectrum Power is selected.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0227] = new ErrorInfo(OSA_ErrorCode.Error_0227, ErrorEventCode.Invalid_In_Search_Off, "Operation prohibited when Peak/Dip Search is not performed.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0228] = new ErrorInfo(OSA_ErrorCode.Error_0228, ErrorEventCode.Invalid_In_Detection_Area, "Operation prohibited when Area specified as Noise Detection Type.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0230] = new ErrorInfo(OSA_ErrorCode.Error_0230, ErrorEventCode.Invalid_In_Nomalize_Disp, "Operation prohibited when Normalize Disp displayed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0231] = new ErrorInfo(OSA_ErrorCode.Error_0231, ErrorEventCode.Invalid_In_Zone_Marker, "Operation prohibited when Zone Marker displayed" + "\n" + "Turn Zone Marker off.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0232] = new ErrorInfo(OSA_ErrorCode.Error_0232, ErrorEventCode.Invalid_In_Zero_Span, "Set Span larger than 0.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0233] = new ErrorInfo(OSA_ErrorCode.Error_0233, ErrorEventCode.Invalid_In_Frequency_Marker,"Operation prohibited at frequency unit" + "\n" + "Change unit from frequency to wavelength.");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0234] = new ErrorInfo(OSA_ErrorCode.Error_0234, ErrorEventCode.TMkr_Not_Display, "Operation prohibited when TMkr not displayed" + "\n" + "Turn TMkr on. ");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0235] = new ErrorInfo(OSA_ErrorCode.Error_0235, ErrorEventCode.Valid_Only_In_Log_Scale, "Operation prohibited at Linear Scale" + "\n" + "Change Linear Scale to Log Scale.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0236] = new ErrorInfo(OSA_ErrorCode.Error_0236, ErrorEventCode.Option_Error, "Option Error (**)");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0237] = new ErrorInfo(OSA_ErrorCode.Error_0237, ErrorEventCode.Invalid_In_Calculate_All_Trace, "Peak->Level disabled when Calculated set for Trace Type" + "\n" + "Change Trace Type to setting other than Calculation." + "\n" );
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0238] = new ErrorInfo(OSA_ErrorCode.Error_0238, ErrorEventCode.Invalid_In_Calculate_Active_Trace,"Operation prohibited when Calculation set for Trace Type" + "\n" + "Change Trace Type to setting other than Calculation." + "\n");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0239] = new ErrorInfo(OSA_ErrorCode.Error_0239, ErrorEventCode.Invalid_In_Display_Off_Active_Trace, "Set Display of Active Trace to On.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0240] = new ErrorInfo(OSA_ErrorCode.Error_0240, ErrorEventCode.Selected_TCP_Port_Number_is_used, "Selected TCP Port Number busy" + "\n" + "Change TCP Port Number.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0241] = new ErrorInfo(OSA_ErrorCode.Error_0241, ErrorEventCode.Valid_Only_In_Write_Active_Trace, "Storage Mode enabled only when Write set for Trace Type of active trace");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0242] = new ErrorInfo(OSA_ErrorCode.Error_0242, ErrorEventCode.Calculation_Enabled_Only, "Calculation enabled only when calculation set for Trace Type of active trace");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0243] = new ErrorInfo(OSA_ErrorCode.Error_0243, ErrorEventCode.Calculate_Between_Traces, "Trace measurement parameters must be same to calculate between traces");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0244] = new ErrorInfo(OSA_ErrorCode.Error_0244, ErrorEventCode.Trace_already_In_Use, "Trace already in use");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0245] = new ErrorInfo(OSA_ErrorCode.Error_0245, ErrorEventCode.Invalid_Wavelength, "Invalid wavelength");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0246] = new ErrorInfo(OSA_ErrorCode.Error_0246, ErrorEventCode.Invalid_PaseSelect, "Pase enabled only when PLZN Nulling set for Method.");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0247] = new ErrorInfo(OSA_ErrorCode.Error_0247, ErrorEventCode.Invalid_SearchReso, "Operation prohibited when Auto is selected in Search Threshold. Switch from Auto to Manual.");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0248] = new ErrorInfo(OSA_ErrorCode.Error_0248, ErrorEventCode.Invalid_In_Overlap_Off, "Operation Prohibited when Overlap is NOT selected");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0249] = new ErrorInfo(OSA_ErrorCode.Error_0249, ErrorEventCode.Invalid_In_Overlap_On, "Operation Prohibited when Overlap is selected in Storage Mode");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0251] = new ErrorInfo(OSA_ErrorCode.Error_0251, ErrorEventCode.Invalid_In_Max_Min_Hold_On, "Operation Prohibited when Max Hold/Min Hold is selected in Storage Mode");
      m_ErrorTbl[(int)OSA_ErrorCode.Error_0252] = new ErrorInfo(OSA_ErrorCode.Error_0252, ErrorEventCode.Invalid_In_Smoothing_On, "Operation Prohibited when Smoothing is selected");
			// Shares its SCPI code with the Error_0222 entry, so both report the same event code
			// to the platform.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0253] = new ErrorInfo(OSA_ErrorCode.Error_0253, ErrorEventCode.Invalid_In_WDM_Application, "Operation prohibited when WDM Filter Application selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0300] = new ErrorInfo(OSA_ErrorCode.Error_0300, ErrorEventCode.ApplicationNotFound, "Folder not found");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0301] = new ErrorInfo(OSA_ErrorCode.Error_0301, (ErrorEventCode)301, "File not found");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0302] = new ErrorInfo(OSA_ErrorCode.Error_0302, (ErrorEventCode)302, "Item not selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0303] = new ErrorInfo(OSA_ErrorCode.Error_0303, (ErrorEventCode)303, "Operation failed because write protected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0304] = new ErrorInfo(OSA_ErrorCode.Error_0304, (ErrorEventCode)304, "Either the device has insufficient free space or the 1000 limit on saved files has been reached.");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0305] = new ErrorInfo(OSA_ErrorCode.Error_0305, (ErrorEventCode)305, "Specified file already exists");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0306] = new ErrorInfo(OSA_ErrorCode.Error_0306, (ErrorEventCode)306, "Save file name not specified");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0307] = new ErrorInfo(OSA_ErrorCode.Error_0307, (ErrorEventCode)307, "Input title");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0308] = new ErrorInfo(OSA_ErrorCode.Error_0308, (ErrorEventCode)308, "Target device full");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0309] = new ErrorInfo(OSA_ErrorCode.Error_0309, (ErrorEventCode)309, "File write failed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0310] = new ErrorInfo(OSA_ErrorCode.Error_0310, (ErrorEventCode)310, "File read failed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0311] = new ErrorInfo(OSA_ErrorCode.Error_0311, (ErrorEventCode)311, "File read failed (incorrect option configuration)");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0312] = new ErrorInfo(OSA_ErrorCode.Error_0312, (ErrorEventCode)312, "File read failed (incorrect model)");
			// Entries with a SCPI code of 0, like this one and the status and confirmation texts
			// below, still go through the same SendError path. Sending one posts an ERROR-type
			// view message and stores 0 as the SCPI code.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0313] = new ErrorInfo(OSA_ErrorCode.Error_0313, 0, "Warning");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0314] = new ErrorInfo(OSA_ErrorCode.Error_0314, (ErrorEventCode)314, "No external storage device ");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0315] = new ErrorInfo(OSA_ErrorCode.Error_0315, (ErrorEventCode)315, "No file selected");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0400] = new ErrorInfo(OSA_ErrorCode.Error_0400, (ErrorEventCode)400, "Command header undefined");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0401] = new ErrorInfo(OSA_ErrorCode.Error_0401, (ErrorEventCode)401, "Incorrect parameter count");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0402] = new ErrorInfo(OSA_ErrorCode.Error_0402, (ErrorEventCode)402, "Incorrect string data");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0403] = new ErrorInfo(OSA_ErrorCode.Error_0403, (ErrorEventCode)403, "Incorrect numeric data");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0404] = new ErrorInfo(OSA_ErrorCode.Error_0404, (ErrorEventCode)404, "Other error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0405] = new ErrorInfo(OSA_ErrorCode.Error_0405, ErrorEventCode.QCNTError, "QCNT error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_0406] = new ErrorInfo(OSA_ErrorCode.Error_0406, ErrorEventCode.ARDBGFRAMError, "ARDBG_FRAM error");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1001] = new ErrorInfo(OSA_ErrorCode.Error_1001, 0, "Save completed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1002] = new ErrorInfo(OSA_ErrorCode.Error_1002, 0, "Recall completed");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1003] = new ErrorInfo(OSA_ErrorCode.Error_1003, 0, "Copying");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1004] = new ErrorInfo(OSA_ErrorCode.Error_1004, 0, "Recalling");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1101] = new ErrorInfo(OSA_ErrorCode.Error_1101, 0, "Calibrating…");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1102] = new ErrorInfo(OSA_ErrorCode.Error_1102, 0, "Resolution Cal in progress");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1103] = new ErrorInfo(OSA_ErrorCode.Error_1103, 0, "Auto Cal in progress");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1104] = new ErrorInfo(OSA_ErrorCode.Error_1104, 0, "Auto-measuring");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1105] = new ErrorInfo(OSA_ErrorCode.Error_1105, 0, "Aligning and Calibrating…");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_1106] = new ErrorInfo(OSA_ErrorCode.Error_1106, 0, "Mechanical Refreshing…");
			// Question-style texts are stored like any other entry. This class only shows them as
			// ERROR-type messages and does not collect an answer.
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2001] = new ErrorInfo(OSA_ErrorCode.Error_2001, 0, "File already exists. Overwrite?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2002] = new ErrorInfo(OSA_ErrorCode.Error_2002, 0, "Delete selected files?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2003] = new ErrorInfo(OSA_ErrorCode.Error_2003, 0, "Warning-system reset deletes user data in D:" + "\n" + "Execute system reset?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2004] = new ErrorInfo(OSA_ErrorCode.Error_2004, 0, "Warning-operation sets Trace Type of Trace X to Blank." + "\n" + "Continue operation?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2005] = new ErrorInfo(OSA_ErrorCode.Error_2005, 0, "Warning-changing sampling points clears all trace data." + "\n" + "Change sampling points?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2006] = new ErrorInfo(OSA_ErrorCode.Error_2006, 0, "Warning-Auto Measure clears all trace data." + "\n" + "Continue operation?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2007] = new ErrorInfo(OSA_ErrorCode.Error_2007, 0, "Traces with different wavelengths cannot be displayed simultaneously using the Opt Amp application." + "\n" + "Waveforms with different wavelengths than the active trace are cleared." + "\n" + "Continue?");
			m_ErrorTbl[(int)OSA_ErrorCode.Error_2008] = new ErrorInfo(OSA_ErrorCode.Error_2004, 0, "Warning-Smooth is set to OFF since Operation prohibited when Max Hold/Min Hold is selected in Storage Mode");
            // Like every entry, this one is only reachable if Error_Dev converts to an index below
            // 116.
            m_ErrorTbl[(int)OSA_ErrorCode.Error_Dev] = new ErrorInfo(OSA_ErrorCode.Error_Dev, ErrorEventCode.DeviceSpecificError, "Device Specific Error,");
		}
		//
		public static void SendError(OSA_ErrorCode code)
		{
			// An empty string means the code is out of range or its entry has no text. In that
			// case nothing is shown and the platform's SCPI code is left unchanged.
			string message = GetErrorMessage(code);
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				// Passes an empty detail string. The SCPI code is set after the view message is
				// posted, and ToScpiErrorCode is reached only after GetErrorMessage has read the
				// same table slot, so the index is valid there.
				SendErrorToView(message,"");
				// Set Alarm's Error Code that scpi defines.
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		//
		public static void SendError(OSA_ErrorCode code, string addinfo)
		{
			// Same as the single-argument overload, except addinfo is passed as the second
			// MessageInfo argument instead of an empty string.
			string message = GetErrorMessage(code);
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				SendErrorToView(message,addinfo);
				// Set Alarm's Error Code that scpi defines ...
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		// This message is related to remote command message 
		public static void SendError(OSA_ErrorCode code, string addinfo, string RmtCmd)
		{
			// Passes RmtCmd to the three-argument MessageInfo, so the view message also carries
			// the remote command text given by the caller.
			string message = GetErrorMessage(code);
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				SendErrorToView(message,addinfo, RmtCmd);
				// Set Alarm's Error Code that scpi defines ...
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		//
		public static void SendError(OSA_ErrorCode code, ParamBaseDoc param)
		{
			// The limit text is built before the message check. GetAddString therefore runs, and
			// throws on a null param, even for codes that end up sending nothing.
			string addinfo = GetAddString(code, param);
			string message = GetErrorMessage(code);
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				SendErrorToView(message,addinfo);
				// Set Alarm's Error Code that scpi defines ...
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		public static void SendError(OSA_ErrorCode code, ParamBaseDoc param, string addinfo)
		{
			string message = GetErrorMessage(code);
			// Limit text comes first and addinfo is appended with no separator. For example,
			// limits "Max limit = 10\nMin limit = 0" and addinfo " (ch1)" give "...Min limit = 0
			// (ch1)".
			string Range = GetAddString(code, param);
			string strTmp = addinfo;
			// A null addinfo leaves the limit text unchanged; an empty string also appends
			// nothing.
			if(strTmp != null) Range += strTmp;
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				SendErrorToView(message,Range);
				// Set Alarm's Error Code that scpi defines ...
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		public static void SendError(OSA_ErrorCode code, ParamBaseDoc param, string addinfo, string RmtCmd)
		{
			string message = GetErrorMessage(code);
			// Same combination of limit text and addinfo as the previous overload, with RmtCmd
			// passed through to the view message.
			string Range = GetAddString(code, param);
			string strTmp = addinfo;
			if(strTmp != null) Range += strTmp;
			if(message != "") {
				m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
				SendErrorToView(message,Range,RmtCmd);
				// Set Alarm's Error Code that scpi defines ...
				m_Platform.SetScpiErrorEventCode(ToScpiErrorCode(code));
			}
		}
		//
		public static string GetAddString(OSA_ErrorCode code, ParamBaseDoc param)
		{
			DocParamList dpl; DocParamNum dpn;
			string unitname = "";
			// DocParamListNum is tested first, so such a parameter never takes the list or string
			// branches. It falls through to the plain Max/Min range text without a unit.
			if(!(param is DocParamListNum)) {
				if(param is DocParamList) {
					dpl = (DocParamList)param;
					// The list is read as ordered from smallest to largest: its last element is
					// reported as the maximum and its first as the minimum. An empty list throws
					// IndexOutOfRangeException.
					string[] list = dpl.GetList();
					int ind;
					ind = (int)dpl.Max; ind = (int)dpl.Min; 
					//
					return
						"Max limit = " + list[list.Length-1] + "\n" +
						"Min limit = " + list[0];
				}
				// String parameters report their RangeMaxString and RangeMinString as they are,
				// with no unit.
				if(param is DocParamString) {
					return
						"Max limit = " + param.RangeMaxString + "\n" +
						"Min limit = " + param.RangeMinString;
				}
				// Only a DocParamNum can contribute a unit. Its Unit must be non-null, since
				// Length is read directly.
				if(param is DocParamNum) {
					dpn = (DocParamNum)param;
					// A non-empty unit is appended right after each value with no space. For
					// RangeMaxString "1700" and Unit "nm", the line reads "Max limit = 1700nm".
					if(dpn.Unit.Length > 0) unitname = dpn.Unit;
				}
			}
			// Fallback for numeric parameters and any other ParamBaseDoc type; unitname stays
			// empty unless the DocParamNum branch set it. A null param reaches this line and
			// throws NullReferenceException.
			return
				"Max limit = " + param.RangeMaxString + unitname + "\n" +
				"Min limit = " + param.RangeMinString + unitname;
		}
		//
		public static void SendMessage(string message, string addmessage)
		{
			// Bypasses the error table and the shared view message: the text goes straight to the
			// platform's last-error call, and no SCPI code is set.
			MessageInfo info = new MessageInfo(message, addmessage);
			m_Platform.SetLastError(info, false);
		}
		//
		public static string GetErrorMessage(OSA_ErrorCode code)
		{
			// Codes above 116 or below 0 yield an empty string, which every SendError overload
			// treats as "send nothing". A code that passes must have a filled table slot, since
			// reading .Message on a null slot throws.
			if((int)code > 116 || (int)code < 0) {
				return "";
			}
			return m_ErrorTbl[(int)code].Message;
		}
		//
		static void SendErrorToView(string message, string Addmessage)
		{
			// A new MessageInfo replaces the previous Obj on the shared ViewMsg each time. The
			// message type was set by the caller just before this call.
			m_ViewMsg.Obj = new MessageInfo(message, Addmessage);
			m_Platform.SendToView(m_ViewMsg);
			return;
		}
		// This is related to remote command
		static void SendErrorToView(string message, string Addmessage, string RmtCmd)
		{
			// Same as the two-argument form, using the MessageInfo constructor that also takes the
			// remote command text.
			m_ViewMsg.Obj = new MessageInfo(message, Addmessage, RmtCmd);
			m_Platform.SendToView(m_ViewMsg);
			return;
		}
		/// <summary>
		/// Reads the SCPI error event code stored with the entry, with no range check here. A code
		/// outside 0 to 115 throws IndexOutOfRangeException, and an unfilled slot throws
		/// NullReferenceException. The SendError overloads call it only after GetErrorMessage has
		/// returned text from the same slot.
		/// </summary>
		public static ErrorEventCode ToScpiErrorCode(OSA_ErrorCode code)
		{
			return  m_ErrorTbl[(int)code].ScpiErrorCode;
		}

	}
	/// <summary>
	/// One table row: the error code, the text shown to the user and the SCPI error event code.
	/// Message and ScpiErrorCode can be changed after construction, which changes what later
	/// lookups return for that code.
	/// </summary>
	public class ErrorInfo
	{
		OSA_ErrorCode m_ErrorCode;
		string m_Message;
		ErrorEventCode m_ScpiErrorCode;

		public string Message
		{
			get { return m_Message; }
			set { m_Message = value; }
		}

		/// <summary>
		/// The value SendError stores on the platform through ToScpiErrorCode; it is 0 for the
		/// status and confirmation entries.
		/// </summary>
		public ErrorEventCode ScpiErrorCode 
		{
			get{return m_ScpiErrorCode;}
			set{m_ScpiErrorCode = value;}
		}
		/// <summary>
		/// The SCPI code comes second and the text third, matching every call in initialize.
		/// </summary>
		public ErrorInfo(OSA_ErrorCode code, ErrorEventCode ScpiCode, string message)
		{
			m_ErrorCode = code;
			m_Message = message;
			m_ScpiErrorCode = ScpiCode;

		}
	}
}
