/*
 * Declares the IFCommon.dll entry points for temperatures, buzzers, LEDs and HWC configuration,
 * together with selector values, bit masks and error codes 0 to 7.
 */
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class IFCommon
	{
		public const	uint	DEFAULT =						0x00000000; // Default

		public const	uint	IFC_FPGA_CONF_LENGTH =			402936; // FPGA Config Length

		public const	uint	IFC_ERROR_SUCCESS =				0x00000000;
		public const	uint	IFC_ERROR_INVALID_HANDLE =		0x00000001;
		public const	uint	IFC_ERROR_INVALID_PARAMETER =	0x00000002;
		public const	uint	IFC_ERROR_INVALID_CALL =		0x00000003;
		public const	uint	IFC_ERROR_WIN32API =			0x00000004;
		public const	uint	IFC_ERROR_IB_DLL =				0x00000005;
		public const	uint	IFC_ERROR_FPGA_DLL =			0x00000006;
		public const	uint	IFC_ERROR_OTHER =				0x00000007;

		/// <summary>
		/// Nine sequential values 0 to 8, not bits, so each selects a single value rather than
		/// combining.
		/// </summary>
		public const	uint	IFC_TEMPERATURE0 =				0x00000000;
		public const	uint	IFC_TEMPERATURE1 =				0x00000001;
		public const	uint	IFC_TEMPERATURE2 =				0x00000002;
		public const	uint	IFC_TEMPERATURE3 =				0x00000003;
		public const	uint	IFC_TEMPERATURE4 =				0x00000004;
		public const	uint	IFC_TEMPERATURE5 =				0x00000005;
		public const	uint	IFC_TEMPERATURE6 =				0x00000006;
		public const	uint	IFC_TEMPERATURE7 =				0x00000007;
		public const	uint	IFC_TEMPERATURE8 =				0x00000008;

		/// <summary>
		/// The buzzer, RF output and remote LED values are each one bit, so they OR together; for
		/// example, IFC_RF_OUTPUT | IFC_REMOTELED is 0xA.
		/// </summary>
		public const	uint	IFC_BUZZER1 =					0x00000001;
		public const	uint	IFC_BUZZER2 =					0x00000002;

		public const	uint	IFC_RF_OUTPUT =					0x00000008;
		public const	uint	IFC_REMOTELED =					0x00000002;

		/// <summary>
		/// Three distinct status bits, so one status word can report several. For example, 0x6 has
		/// SUCCESS and DONE set but not START.
		/// </summary>
		public const	uint	IFC_HWC_CONFIG_DONE =			0x00000004;
		public const	uint	IFC_HWC_CONFIG_SUCCESS =		0x00000002;
		public const	uint	IFC_HWC_CONFIG_START =			0x00000001;

		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_Initialize();
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_Terminate();
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_GetTemperature(uint dwIndex, uint deSensor, out uint lpTemperature);
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_Buzzer(uint dwIndex, uint dwBuzzer);
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_SetLEDStatus(uint dwIndex, uint dwLED);
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_GetLEDStatus(uint dwIndex, out uint lpLED);
		/// <summary>
		/// lpConfiguration is pinned and passed as a bare pointer, so no length reaches the native
		/// side.
		/// </summary>
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_ConfigurationHWC(uint dwIndex, byte[] lpConfiguration);
		[DllImport("IFCommon.dll")]		public	static extern	bool	IFC_GetHWCConfigurationStatus(uint dwIndex, out uint pdwStatus);

		[DllImport("IFCommon.dll")]		public	static extern	uint	IFC_GetLastError();
	}
}
