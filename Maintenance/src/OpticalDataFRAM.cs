using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Maintenance
{
    /// <summary>
    /// 光ユニットFRAMクラス
    /// </summary>
    public class OpticalDataFRAM : DataFram
    {
        /// <summary>
        /// ファイルがFRAMファイルかﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        protected override bool IsFramFiles(ref FileStream FileData)
        {
            // Only a file of exactly 32768 bytes (0x8000, the size of the optical image) counts as
            // a FRAM file; the content is not checked.
            if (FileData.Length == 32768)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region コンストラクタ

        /// <summary>
        /// 基本コンストラクタ
        /// </summary>
        public OpticalDataFRAM()
        {

        }

        #endregion  コンストラクタ

        #region 光ユニットデータ

        #region カレントファイルから読込み
        /// <summary>
        /// 光ユニットデータを読み込みます
        /// </summary>
        /// <returns></returns>
        public bool ReadOpticalUnitData()
        {
            // Both flags are cleared first so that a failed read leaves the object marked as
            // neither loaded nor read from a file.
            m_bFileReaded = false;
            m_bLoaded = false;
            uint Num = 0x8000;
            // A fresh 0x8000-byte buffer replaces any earlier image, so unsaved edits from a
            // previous load are discarded.
            m_FramData = new byte[Num];
            if (!ReadNowDownloadData(2, 0, ref Num))
            {
                return false;
            }
            // The result of the checksum verification is kept but does not stop loading; callers
            // decide what to do with a mismatch.
            m_CheckSum = IBLibraryFRAM.CheckSum(ref m_FramData, Num);
            m_bLoaded = true;
            return true;
        }
        #endregion 

        #region カレントファイルへの書込み
        /// <summary>
        /// 光ユニットデータを保存します
        /// </summary>
        /// <returns></returns>
        public bool WriteOpticalUnitData()
        {
            // The last two bytes of the image hold the checksum, stored little-endian.
            uint Num = (uint)m_FramData.Length;

            // チェックサムを0に上書きして計算
            m_FramData[Num - 2] = 0;
            m_FramData[Num - 1] = 0;
            // The checksum is computed with its own slot zeroed, so the stored value never feeds
            // into itself; loading applies the same rule when it verifies.
            ushort ChkSum = IBLibraryFRAM.CreateCheckSum(ref m_FramData, Num);
            // チェックサムの部分を上書きして、データを保存する
            m_FramData[Num - 2] = (byte)(ChkSum & 0xff);
            // Example: checksum 0x1234 is stored as 0x34 then 0x12.
            m_FramData[Num - 1] = (byte)(ChkSum >> 8);

            // The whole image is written from offset 0, including the new checksum.
            if (!WriteDownloadData(2, 0, Num))
            {
                return false;
            }

            return true;
        }
        #endregion

        #endregion   光ユニットデータ

        #region 運転時間データ書込み
        /// <summary>
        /// 運転時間データを読み込み保存します
        /// </summary>
        /// <returns></returns>
        public bool ReadRunningTime()
        {
            // Only the first 4 bytes, the running-time counter, are transferred.
            uint num = 4;
            uint offset = 0;

            if (!ReadNowDownloadData(2, offset, ref num))
            {
                return false;
            }
            // This read closes the FRAM connection afterwards, which the write counterpart and the
            // SLD version do not do.
            IBLibraryFRAM.FRAMClose();

            return true;
        }

        /// <summary>
        /// 運転時間データを書込み保存します
        /// </summary>
        /// <returns></returns>
        public bool WriteRunningTime()
        {
            uint num = 4;
            uint offset = 0;

            // Only the 4-byte counter is written and the checksum is not refreshed, so the image
            // checksum stays as it was.
            if (!WriteDownloadData(2, offset, num))
            {
                return false;
            }
            return true;
        }

        #region プロパティ　運転時間データ

        /// <summary>
        /// 運転時間
        /// </summary>
        public long RunningTime
        {
            get
            {
                // The value is a 4-byte little-endian unsigned counter at offset 0.
                int lOffset = 0x0000;
                long pData = 0;
                long pTemp;
                // The top byte is shifted as an int, so a byte of 0x80 or more gives a negative
                // int that sign-extends into the long.
                pData = m_FramData[lOffset + 3] << 24;
                pTemp = m_FramData[lOffset + 2];
                pData = pData | pTemp << 16;
                pTemp = m_FramData[lOffset + 1];
                pData = pData | pTemp << 8;
                pData = pData | m_FramData[lOffset ];
                return pData;
            }
            set
            {
                long pData = value;
                int lOffset = 0x0000;
                long pTemp;

                // Only the low 32 bits are stored; higher bits of the value are dropped.
                pTemp = ((pData & 0xFF000000) >> 24);
                m_FramData[lOffset + 3] = (byte)pTemp;
                pTemp = ((pData & 0xFF0000) >> 16);
                m_FramData[lOffset + 2] = (byte)pTemp;
                pTemp = ((pData & 0xFF00) >> 8);
                m_FramData[lOffset + 1] = (byte)pTemp;
                pTemp = (pData & 0xFF);
                m_FramData[lOffset ] = (byte)pTemp;
            }
        }
        #endregion

        #endregion    運転時間データ読み書き

        #region 製品情報　

        /// <summary>
        /// 製品情報
        /// </summary>
        public string OpticalProductInfo
        {
            get
            {
                // One extra zero byte follows the 32 field bytes, so the decoded string always
                // ends in a NUL character.
                byte[] DspBuf = new byte[33];
                Array.Clear(DspBuf, 0, 33);
                int lOffset = 0x0040;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 32);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string OpticalProductInfo = enc.GetString(DspBuf);

                return OpticalProductInfo;
            }
            set
            {
                int nLength = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                // The limit counts encoded bytes, as does the copy below. A double-byte
                // Shift_JIS string of more than 16 characters still has only its first 32 bytes
                // stored.
                if (nLength > 32) nLength = 32;

                int lOffset = 0x0040;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                // The copy below never exceeds the encoded length of the string.
                byte[] TempBuf = enc.GetBytes(value);
                byte[] TempBuf32 = new byte[32];
                // Unused trailing bytes are zero-filled, so a shorter new value fully replaces an
                // older, longer one.
                Array.Clear(TempBuf32, 0, 32);
                Array.Copy(TempBuf, 0, TempBuf32, 0, nLength);
                Array.Copy(TempBuf32, 0, m_FramData, lOffset, 32);
            }
        }

        #endregion 製品情報

        #region 型名　

        /// <summary>
        /// 型名
        /// </summary>
        public string OpticalModelInfo
        {
            get
            {
                // The field is 24 bytes, from 0x60 up to the serial field at 0x78, plus one
                // terminating zero.
                byte[] DspBuf = new byte[25];
                Array.Clear(DspBuf, 0, 25);

                int lOffset = 0x0060;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 24);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string OpticalModelInfo = enc.GetString(DspBuf);
                return OpticalModelInfo;
            }
            set
            {
                int nLength = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                // The same encoded-byte limit applies as in the product field, here with
                // 24 bytes.
                if (nLength > 24) nLength = 24;

                int lOffset = 0x0060;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] TempBuf = enc.GetBytes(value);
                byte[] TempBuf24 = new byte[24];
                Array.Clear(TempBuf24, 0, 24);
                Array.Copy(TempBuf, 0, TempBuf24, 0, nLength);
                Array.Copy(TempBuf24, 0, m_FramData, lOffset, 24);
            }
        }
        #endregion 型名

        #region シリアル番号

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string OpticalSerialInfo
        {
            get
            {
                byte[] DspBuf = new byte[25];
                Array.Clear(DspBuf, 0, 25);

                // The field is 24 bytes, from 0x78 to 0x8F.
                int lOffset = 0x0078;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 24);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string OpticalSerialInfo = enc.GetString(DspBuf);
                return OpticalSerialInfo;
            }
            set
            {
                int nLength = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nLength > 24) nLength = 24;

                int lOffset = 0x0078;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] TempBuf = enc.GetBytes(value);
                byte[] TempBuf24 = new byte[24];
                Array.Clear(TempBuf24, 0, 24);
                Array.Copy(TempBuf, 0, TempBuf24, 0, nLength);
                Array.Copy(TempBuf24, 0, m_FramData, lOffset, 24);
            }
        }

        #endregion シリアル番号

        #region キャリブレーションバージョン
        /// <summary>
        /// キャリブレーションバージョン
        /// </summary>
        public string CalibrationVersion
        {
            get
            {
                byte[] DspBuf = new byte[17];
                Array.Clear(DspBuf, 0, 17);
                // Calibration data starts at 0x1A40. Its first 16 bytes are the version text and
                // the next 16 bytes are the time stamp.
                int lOffset = 0x1a40;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 16);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string CalVer = enc.GetString(DspBuf);
                return CalVer;
            }
        }
        #endregion キャリブレーションバージョン

        #region キャリブレーションタイムスタンプ
        /// <summary>
        /// キャリブレーションタイムスタンプ
        /// </summary>
        public string CalibrationTimeStamp
        {
            get
            {
                byte[] DspBuf = new byte[17];
                Array.Clear(DspBuf, 0, 17);
                int lOffset = 0x1a50;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 16);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string CalVer = enc.GetString(DspBuf);
                return CalVer;
            }
        }
        #endregion キャリブレーションタイムスタンプ

        #region キャリブレーションデータファイルからダウンロードする
        /// <summary>
        /// カレントのキャリブレーションデータをファイルから読込
        /// </summary>
        /// <returns></returns>
        public bool ReadDownloadCalibrationDataFormFile(string strFilePath)
        {
            // The flag is cleared first, so any early return leaves it false.
            m_bFileReaded = false;

            FileStream fs = null;

            try
            {
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                return false;
            }

            // A calibration file must be exactly 0x65BE (26046) bytes. Placed at 0x1A40, it ends
            // at 0x7FFE, just before the 2-byte checksum of a 0x8000 image.
            if (fs.Length != 0x65be)
            {
                fs.Close();
                return false;
            }

            // The unit image must be loaded first, because the file only overwrites its
            // calibration region.
            if (m_FramData == null)    // load済み？
            {
                fs.Close();
                return false;
            }

            int lOffset = 0x1a40;

            // A single read call must return the whole file; a short read is treated as failure.
            // The image may already be partly overwritten at that point.
            int nRead = fs.Read(m_FramData, lOffset, 0x65be);
            fs.Close();
            if (nRead < 0x65be)
            {
                return false;
            }

            // チェックサム部分を0に上書して、チェックサムを計算
            uint uiSize = (uint)m_FramData.Length;
            // The checksum is updated here, so only DataDownload is needed to send the image
            // without calling WriteOpticalUnitData.
            m_FramData[uiSize - 2] = 0;
            m_FramData[uiSize - 1] = 0;
            ushort SumData = IBLibraryFRAM.CreateCheckSum(ref m_FramData, uiSize);

            // チェックサムの部分を上書きして、データを保存する
            m_FramData[uiSize - 2] = (byte)(SumData & 0xff);
            m_FramData[uiSize - 1] = (byte)(SumData >> 8);
            m_bFileReaded = true;

            return true;
        }
        #endregion キャリブレーションデータファイルからダウンロードする

        #region これデータをダウンロード
        /// <summary>
        /// ダウンロードデータをダウンロード
        /// </summary>
        /// <returns></returns>
        public bool DataDownload()
        {
            // Unit number 2 selects the optical unit, the same number used by its read and write
            // calls.
            return DataDownload(2);
        }
        #endregion

        #region プロパティ 校正データ

        /// <summary>
        /// 校正データをコピーします
        /// </summary>
        /// <param name="SrcData">構成元</param>
        /// <returns></returns>
        public bool CopyCalibrationData( ref OpticalDataFRAM SrcData )
        {
            // Both images must be loaded. Only the calibration region is copied, leaving product,
            // model, serial and running time as they are.
            if (SrcData.m_FramData == null || m_FramData == null)
            {
                return false;
            }

            int offset = 0x1A40;
            int size = 0x65BE;
            // The extra 2 bytes are the trailing checksum, so the copy must fit below it in a
            // 0x8000 image.
            if (SrcData.m_FramData.Length < offset + size + 2 ||
                m_FramData.Length < offset + size + 2)
            {
                return false;
            }
            // The checksum is not recomputed here; it must be refreshed before the image is
            // written.
            Array.Copy(SrcData.m_FramData, offset, m_FramData, offset, size);
            return true;
        }

        #endregion プロパティ 校正データ
    }
}
