/*
 * Gets a file's shell icon as a managed Icon through SHGetFileInfo, in small or large size. Each
 * getter asks the shell for an icon handle, copies it into an Icon the caller then owns, destroys
 * the shell's handle, and returns null when the call fails or throws.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Drawing;


namespace AppMainPlatform
{
	//ファイルのアイコン情報を取得する
	public class FileInfoControl
	{
		//-------------------------------------
		//ファイルの情報を取得する下請け関数
		//-------------------------------------
		[DllImport( "Shell32.dll", EntryPoint = "SHGetFileInfo",
			CharSet = CharSet.Auto )]
		public static extern IntPtr SHGetFileInfo(
			string				filePath,
			int					fileAttributes,
			out	SHFILEINFO		fileInfo,
			int					countBytesFileInfo,
			ShellFileInfoFlags	flags
		);

		[DllImport( "User32.dll" )]
		private static extern bool DestroyIcon( IntPtr hIcon );

		//-------------------------------------
		//ファイルの小さいアイコンを取得する
		//-------------------------------------
		public static Icon GetSmallFileIcon( string filePath )
		{
			Icon	icon		= null;
			SHFILEINFO	fileInfo	= new SHFILEINFO();
			// SHGFI_SMALLICON together with SHGFI_ICON asks the shell for the small icon handle.
			ShellFileInfoFlags	flags  = ShellFileInfoFlags.SHGFI_SMALLICON | ShellFileInfoFlags.SHGFI_ICON;

			try
			{
				if ( SHGetFileInfo(
					filePath,
					0,
					out fileInfo,
					Marshal.SizeOf( typeof( SHFILEINFO ) ),
					flags ) != IntPtr.Zero )
				{
					// Icon.FromHandle does not own the handle, so the Icon is cloned before
					// DestroyIcon frees the shell's handle; the finally frees it even if cloning
					// throws.
					try { icon = (Icon)Icon.FromHandle( fileInfo.hIcon ).Clone(); }
					finally { DestroyIcon( fileInfo.hIcon ); }
				}
			}
			catch {}

			return icon;
		}
		//-------------------------------------
		//ファイルの大きいアイコンを取得する
		//-------------------------------------
		public static Icon GetLargeFileIcon( string filePath )
		{
			Icon	icon		= null;
			SHFILEINFO	fileInfo	= new SHFILEINFO();
			// SHGFI_ICON alone returns the large icon handle.
			ShellFileInfoFlags	flags  = ShellFileInfoFlags.SHGFI_ICON;

			try
			{
				if ( SHGetFileInfo(
					filePath,
					0,
					out fileInfo,
					Marshal.SizeOf( typeof( SHFILEINFO ) ),
					flags ) != IntPtr.Zero )
				{
					try { icon = (Icon)Icon.FromHandle( fileInfo.hIcon ).Clone(); }
					finally { DestroyIcon( fileInfo.hIcon ); }
				}
			}
			catch {}

			return icon;
		}
	}
}
