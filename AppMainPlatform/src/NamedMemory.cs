/*
 * Creates or opens a named memory region backed by the page file, which other processes can share
 * by using the same name, and maps all of it into this process for reading and writing. The
 * constructor makes the mapping and its view and throws if either fails. The read and write
 * methods all work from offset 0 of the view, either as a zero-terminated byte string or as a
 * marshalled structure, so strings and structures overlap. Dispose or the finalizer unmaps the
 * view and closes the mapping handle.
 */
using System;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
    //指定した名前のメモリマップトファイルを作成する
    public class NamedMemory : MarshalByRefObject, IDisposable
    {
        #region DLLパスname
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr secAttributes, MMFFlProtect dwProtect,
            int dwMaximumSizeHigh, int dwMaximumSizeLow, string lpName);

        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess,
            uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);

        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
        //↓既存のメモリを取得
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr OpenFileMapping(int dwDesiredAccess,
            [MarshalAs(UnmanagedType.Bool)]bool bInheritHandle,
            [MarshalAs(UnmanagedType.LPStr)]string lpName);
        #endregion

        #region インスタンス変数
        /// <summary>
        /// Mapping handle and view address; each is zeroed once released, so Dispose can run more
        /// than once.
        /// </summary>
        private IntPtr m_hMap = IntPtr.Zero;
        private IntPtr m_mapView;
        /// <summary>
        /// Size asked for at construction; ReadString reads at most this many bytes.
        /// </summary>
        private ulong m_Size;
        private string m_Name;
        #endregion

        #region 定数
        //MMFが無効であることを表すハンドル
        static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
        //enum MMFFlProtect オブジェクトの属性を指定
        //読み取り / 書き込みアクセスにはREADWRITEを使用します。
        private enum MMFFlProtect : int
        {
            PAGE_NOACCESS = 1,
            PAGE_READONLY = 2,
            PAGE_READWRITE = 4,
            PAGE_WRITECOPY = 8,
            PAGE_EXECUTE = 16
        }
        //指定可能なアクセス権
        //オブジェクトにデータを書き込むには書き込みアクセス、オブジェクトからデータを読み取るには読み取りアクセス、オブジェクトにデータを書き込み、オブジェクトからデータを読み取るにはそのいずれかを使用します。
        private const uint FILE_MAP_WRITE = 0x0002;
        /// <summary>
        /// Read and write access together, value 6, are requested for the view.
        /// </summary>
        private const uint FILE_MAP_READ = 0x0004;
        private const int FILE_MAP_ALL_ACCESS = 0xf001f;
        #endregion

        #region コンストラクタ(Constructors)
        /// <summary>
        /// The 64-bit size is split into the high and low 32-bit halves CreateFileMapping takes:
        /// 0x1_0000_0010 gives high 1 and low 0x10. InvalidHandleValue as the file backs the
        /// mapping with the page file rather than a disk file.
        /// </summary>
        public NamedMemory(ulong size, string name)
        {
            m_Size = size;
            m_Name = name;

            //名前付きのファイルマッピングを作成する
            m_hMap = CreateFileMapping(
                InvalidHandleValue,
                IntPtr.Zero,
                MMFFlProtect.PAGE_READWRITE,
                (int)((ulong)(((m_Size) >> 32) & 0xFFFFFFFF)),
                (int)(0xFFFFFFFF & m_Size), m_Name);
            // A zero handle means the mapping failed; the Win32 error code is appended to the
            // message.
            if (m_hMap == IntPtr.Zero)
            {
                throw new System.ApplicationException("Could not create mapping file!!!"
                    + Marshal.GetLastWin32Error().ToString());
            }
            //マッピングしたビューを取得する
            m_mapView = MapViewOfFile(m_hMap, FILE_MAP_READ | FILE_MAP_WRITE, 0, 0, 0);
            // The byte count of 0 in the call above maps the whole mapping; a zero address means
            // the view failed.
            if (m_mapView == IntPtr.Zero)
            {
                throw new System.ApplicationException("Could not attach mapping file!!!"
                    + Marshal.GetLastWin32Error().ToString());
            }
        }
        #endregion

        #region メソッド(Methods)
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~NamedMemory()
        {
            Dispose(false);
        }
        /// <summary>
        /// Unmaps the view before closing the mapping handle and zeroes each field, so repeated
        /// calls do nothing; disposing is not checked, so the finalizer does the same cleanup.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (m_mapView != IntPtr.Zero)
            {
                UnmapViewOfFile(m_mapView);
                m_mapView = IntPtr.Zero;
            }
            if (m_hMap != IntPtr.Zero)
            {
                CloseHandle(m_hMap);
                m_hMap = IntPtr.Zero;
            }
        }
        //メモリマップトファイルの1バイト取得する
        private char ReadByte(int offset)
        {
            // Each byte becomes a char of value 0 to 255.
            return (char)Marshal.ReadByte(m_mapView, offset);
        }
        //メモリマップトファイルに1バイト書き込む
        private void WriteByte(char data, int offset)
        {
            Marshal.WriteByte(m_mapView, offset, (byte)data);
        }
        //文字取得する
        public string ReadString()
        {

            // Reads up to m_Size bytes and stops at the first zero byte, which is left out: bytes
            // 41 42 00 give "AB"; with no zero byte all m_Size bytes are returned.
            char[] outBuf = new char[m_Size];
            ulong i;
            for (i = 0; i < m_Size; i++)
            {
                outBuf[i] = this.ReadByte((int)i);
                if (outBuf[i] == 0) break;
            }
            return new string(outBuf, 0, (int)i);
        }
        //文字列を書き込む
        public void WriteString(string str)
        {
            // Writes the low byte of each char, then a zero byte at index Length, so a string of n
            // chars takes n+1 bytes from offset 0.
            char[] buf = str.ToCharArray();
            int i;
            for (i = 0; i < buf.Length; i++)
            {
                WriteByte(buf[i], i);
            }
            WriteByte('\0', i);
        }
        //構造体を読み込む
        public object ReadStruct(System.Type type)
        {
            // Reads a structure of the given type from offset 0, the same bytes the string methods
            // use.
            return Marshal.PtrToStructure(m_mapView, type);
        }
        //構造体を書き込む
        public void WriteStruct(object obj)
        {
            // Writes the structure at offset 0; true asks the marshaller to release memory
            // referenced by the structure already there first.
            Marshal.StructureToPtr(obj, m_mapView, true);
        }
        #endregion
    }
}
