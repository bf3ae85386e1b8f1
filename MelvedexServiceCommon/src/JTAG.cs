/*
 * Declares the JTAG.dll entry points for converting SVF files to VME and XSVF form and writing
 * them to programmable parts. It also holds the board, pass and mode values and the option
 * structures those calls take by reference. The structs are marshaled field by field, so they
 * mirror native layouts that the managed side cannot check.
 */
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class JTAG
	{
		public const	uint	JTAG_ERROR_SUCCESS =				0x00000000;
		public const	uint	JTAG_ERROR_INVALID_HANDLE =			0x00000001;
		public const	uint	JTAG_ERROR_INVALID_PARAMETER =		0x00000002;
		public const	uint	JTAG_ERROR_INVALID_CALL =			0x00000003;
		public const	uint	JTAG_ERROR_WIN32API =				0x00000004;
		public const	uint	JTAG_ERROR_IB_DLL =					0x00000005;
		public const	uint	JTAG_ERROR_UFPGA_DLL =				0x00000006;
		public const	uint	JTAG_ERROR_OTHER =					0x00000007;

		/// <summary>
		/// Eight sequential values 0 to 7, not bits, so each names one target and they cannot be
		/// ORed together.
		/// </summary>
		public const	uint	JTAG_INTERFACEPLD =					0x00000000;
		public const	uint	JTAG_BOARDRESERVE1 =				0x00000001;
		public const	uint	JTAG_BOARDRESERVE2 =				0x00000002;
		public const	uint	JTAG_BOARDRESERVE3 =				0x00000003;
		public const	uint	JTAG_MEASUREPLD =					0x00000004;
		public const	uint	JTAG_SGBBPLD =						0x00000005;
		public const	uint	JTAG_BOARDRESERVE6 =				0x00000006;
		public const	uint	JTAG_RFIFBOARD =					0x00000007;

		/// <summary>
		/// Pass values start at 1, so 0 is not among them.
		/// </summary>
		public const	uint	JTAG_LPTPASS =						0x00000001;
		public const	uint	JTAG_PCIPASS =						0x00000002;
		public const	uint	JTAG_PMCPASS =						0x00000003;
		
		/// <summary>
		/// Mode values occupy only bits 8 and 9, so they never overlap the 0 to 7 board values. For
		/// example, 0x200 | 0x7 is 0x207, and either part reads back with a mask.
		/// </summary>
		public const	uint	JTAG_MODE_USER =					0x00000000; 
		public const	uint	JTAG_MODE_LATTICE =					0x00000100; 
		public const	uint	JTAG_MODE_XILINX =					0x00000200; 
		public const	uint	JTAG_MODE_ALTERA =					0x00000300; 

		/// <summary>
		/// C# structs default to sequential layout, so field order here must match the native
		/// definition; reordering or inserting fields shifts every later one.
		/// </summary>
		public struct	JTAG_SVF2VME
		{
		    /// <summary>
		    /// By default, a bool field marshals as a 4-byte Win32 BOOL, and each LPStr string as a
		    /// pointer to an ANSI copy.
		    /// </summary>
		    public bool bFull;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcInFile1;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcClockOfInfile1;  
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcVendorOfInfile1;  
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcMax_tckOfInfile1;  
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcInFile2;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcClockOfInfile2;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcVendorOfInfile2;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcMax_tckOfInfile2;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcBypassOfInfile2;
		    [MarshalAs(UnmanagedType.LPStr)]   public string   pcOutfileOfInfile2;
		    public bool bCommentOfInfile2;
		}
		
		public struct	JTAG_SVF2XSVF
		{
		    [MarshalAs(UnmanagedType.LPStr)]   public string pcA;
		    public bool bD;                           
		    public bool bExtensions;                
		    public bool bFpga;                        
		    public bool bMinxstate;                   
		    public bool bMultiple_runtest;            
		    public bool bNc;                          
		    [MarshalAs(UnmanagedType.LPStr)]   public string pcR;
		    [MarshalAs(UnmanagedType.LPStr)]   public string pcRlen;
		    public bool bS;                           
		    public bool bUseXSDR;                     
		    public bool bV2;                          
		    public bool bW;                           
		    [MarshalAs(UnmanagedType.LPStr)]   public string pcXprintsrc;
		    public bool bXwait;
		}

		public struct	JTAG_VMETOPLD
		{
			public char[]	acT;
		}
		
		/// <summary>
		/// Six LPStr strings, passed to JTAG_WriteXILINX by reference.
		/// </summary>
		public struct	JTAG_XSVFTOPLD
		{
	    	[MarshalAs(UnmanagedType.LPStr)]   public string   pcV;
	    	[MarshalAs(UnmanagedType.LPStr)]   public string   pcHir_bits;
			[MarshalAs(UnmanagedType.LPStr)]   public string   pcTir_bits;  
			[MarshalAs(UnmanagedType.LPStr)]   public string   pcHdr_bits;  
			[MarshalAs(UnmanagedType.LPStr)]   public string   pcTdr_bits;  
			[MarshalAs(UnmanagedType.LPStr)]   public string   pcHdrfpga_bits;
		}
		
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_Initialize();
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_Terminate();
		/// <summary>
		/// ref passes the struct's address. Fields the native side writes are copied back into the
		/// caller's struct after the call.
		/// </summary>
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_ConvertSVFtoVME(ref JTAG_SVF2VME pSvf2Vme);
		/// <summary>
		/// String parameters without MarshalAs default to ANSI char pointers under DllImport's
		/// default character set.
		/// </summary>
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_ConvertSVFtoXSVF(string lpszSVFFile, string lpszXSVFFile, ref JTAG_SVF2XSVF pSvf2Xsvf);
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_SelectPMC(bool bOn);
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_SelectBoard(uint dwBoard);
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_WriteLattice(string lpszVMEFile, uint dwPass, uint dwBoard, ref JTAG_VMETOPLD pVmeToPld);
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_WriteXILINX(string lpszXSVFFile, uint dwPass, uint dwBoard, ref JTAG_XSVFTOPLD pXsvfToPld);
		[DllImport("JTAG.dll")]		public	static extern	bool	JTAG_WriteUSERFPGA(string lpszVMEFile, ref JTAG_VMETOPLD pVmeToPld);

		[DllImport("JTAG.dll")]		public	static extern	uint	JTAG_GetLastError();
	}
}
