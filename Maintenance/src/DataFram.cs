/*
 * Holds a FRAM image as one byte array loaded from a file. Derived classes read or write regions
 * of it through IBLibraryFRAM. A file load sizes m_FramData, and the region methods copy into or
 * out of it at the same offsets they use on the device. Each load and each region read recomputes
 * m_CheckSum over the whole array.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Maintenance
{
    public class DataFram
    {
        /// <summary>
        /// The length fixed by the file load bounds every Offset and Size later used in the region
        /// methods.
        /// </summary>
        protected byte[] m_FramData;

        protected bool m_CheckSum;

        /// <summary>
        /// Cleared at the start of each file load and set only when that load succeeds.
        /// </summary>
        protected bool m_bFileReaded;

        protected bool m_bLoaded;

        public DataFram()
        {
            m_bFileReaded = false;
            m_CheckSum = false;
            m_bLoaded = false;
        }


        public bool Loaded
        {
            get { return m_bLoaded; }
            set { m_bLoaded = value; }
        }

        public bool CheckSum
        {
            get { return m_CheckSum; }            
        }

        public bool FileReaded
        {
            get { return m_bFileReaded; }            
        }

        /// <summary>
        /// The base version accepts every file. It is called after the file opens and before any
        /// data is read, so an override can reject the file first.
        /// </summary>
        protected virtual bool IsFramFiles(ref FileStream FileData)
        {
            return true;
        }
         
        // ダウンロード用データをファイルから読み込み
        public bool ReadDownloadDataFormFile(string strFilePath)
        {
            m_bFileReaded = false;
            FileStream fileData = null; 

            try
            {
                fileData = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);		
			}
			catch (Exception )
			{
				return false;
			}

            if (!IsFramFiles(ref fileData))
            {
                if (fileData != null)
                {
                    fileData.Close();
                }
                return false;
            }

            // データをすべて読み込む
            m_FramData = new byte[fileData.Length];
            int nSize = (int)fileData.Length;

            if (fileData.Read(m_FramData, 0, nSize) < fileData.Length)
            {
                fileData.Close();
                return false;
            }
            UInt32 wSize = (UInt32)m_FramData.Length;
            m_CheckSum = IBLibraryFRAM.CheckSum(ref m_FramData, wSize);
 
            m_bFileReaded = true;            
            fileData.Close();
            return true;
        }

        
        // 現在のデータをすべて書き込む
        protected bool DataDownload(int nID)
        {
            // Writes the whole array at offset 0. Unlike the region methods, it makes no FRAMOpen
            // or FRAMClose call itself.
            UInt32 wSize = (UInt32)m_FramData.Length;
            return IBLibraryFRAM.WriteData(nID, ref m_FramData, 0, ref wSize);
        }

        protected bool ReadNowDownloadData(int nID, UInt32 Offset, ref UInt32 Size)
        {
            // m_FramData must already exist, and Offset + Size must lie within it. Size is passed
            // by ref, so ReadData may change it.
            byte[] RetData = new byte[Size];
            
            bool bRet = IBLibraryFRAM.FRAMOpen();
            if (!bRet)
            {
                return false;
            }
            bRet = IBLibraryFRAM.ReadData(nID, ref RetData, Offset, ref Size);
            if (!bRet)
            {
                IBLibraryFRAM.FRAMClose();
                return false;
            }

            // The copy uses Size as returned by ReadData. For example, Offset 16 and Size 8
            // replace bytes 16 to 23.
            Array.Copy(RetData, 0, m_FramData, Offset, Size);
            // The checksum is computed over the whole of m_FramData, as on a file load, so a
            // read of a region at Offset leaves the state of the image as held.
            m_CheckSum = IBLibraryFRAM.CheckSum(ref m_FramData, (UInt32)m_FramData.Length);

            IBLibraryFRAM.FRAMClose();
            return true;
        }

        protected bool WriteDownloadData(int nID, UInt32 Offset, UInt32 Size)
        {
            byte[] RetData = new byte[Size];
            bool bRet = IBLibraryFRAM.FRAMOpen();
            if (!bRet)
            {
                return false;
            }

            // The same Offset is used both to pick the bytes out of m_FramData and to place them
            // on the device.
            Array.Copy(m_FramData, Offset, RetData, 0, Size);
            bRet = IBLibraryFRAM.WriteData(nID, ref RetData, Offset, ref Size);
             if (!bRet)
            {
                IBLibraryFRAM.FRAMClose();
                return false;
            }

            IBLibraryFRAM.FRAMClose();
            return true;
        }

    }

}
