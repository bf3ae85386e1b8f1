/*
 * Declares the Flash.dll entry points for reading, writing and erasing, with error codes 0 to 7
 * alongside FL_GetLastError.
 */
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class Flash
	{
		public const	uint	FL_ERROR_SUCCESS =				0x00000000;
		public const	uint	FL_ERROR_INVALID_HANDLE =		0x00000001;
		public const	uint	FL_ERROR_INVALID_PARAMETER =	0x00000002;
		public const	uint	FL_ERROR_INVALID_CALL =			0x00000003;
		public const	uint	FL_ERROR_WIN32API =				0x00000004;
		public const	uint	FL_ERROR_IB_DLL =				0x00000005;
		public const	uint	FL_ERROR_FPGA_DLL =				0x00000006;
		public const	uint	FL_ERROR_OTHER =				0x00000007;

		[DllImport("Flash.dll")]		public	static extern	bool	FL_Initialize();
		[DllImport("Flash.dll")]		public	static extern	bool	FL_Terminate();
		/// <summary>
		/// Byte arrays are pinned and passed as a pointer with no length, so dwSize must not exceed
		/// lpBuffer.Length. FL_Read fills the caller's array in place.
		/// </summary>
		[DllImport("Flash.dll")]		public	static extern	bool	FL_Write(uint dwIndex, uint dwOffset, byte[] lpBuffer, uint dwSize);
		[DllImport("Flash.dll")]		public	static extern	bool	FL_Read(uint dwIndex, uint dwOffset, byte[] lpBuffer, uint dwSize);
		[DllImport("Flash.dll")]		public	static extern	bool	FL_Erase(uint dwIndex, uint dwOffset, uint dwSize);
		
		[DllImport("Flash.dll")]		public	static extern	uint	FL_GetLastError();
	}
}
