/*
 * Mirrors the Win32 COLORREF colour value as a 32-bit code whose three low bytes can also be read
 * and written as red, green and blue.
 */
using AppMainPlatform;

namespace AppLibBase
{
	// COLORREF 構造体定義の再定義
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct COLORREF
	{	
		/// <summary>
		/// The fields overlap, so on a little-endian machine Code equals red | green&lt;&lt;8 |
		/// blue&lt;&lt;16; for example, red 0xFF with blue 0x80 reads as 0x008000FF.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(0)] private uint code;
		[System.Runtime.InteropServices.FieldOffset(0)] private	byte Red;
		[System.Runtime.InteropServices.FieldOffset(1)] private	byte Green;
		[System.Runtime.InteropServices.FieldOffset(2)] private	byte Blue;
		
		public uint Code 
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		public byte red
		{
			get
			{
				return Red;
			}
			set
			{
				Red = value;
			}
		}
		public byte green
		{
			get
			{
				return Green;
			}
			set
			{
				Green = value;
			}
		}
		public byte blue
		{
			get
			{
				return Blue;
			}
			set
			{
				Blue = value;
			}
		}
	}
}
