using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Maintenance
{
    /// <summary>
    /// This class is the SLD unit image, 0x2000 bytes, which uses unit number 3. Its counter layout
    /// matches the optical unit.
    /// </summary>
    public class SLDDataFRAM : DataFram
    {
        #region コンストラクタ
        /// <summary>
        /// 基本コンストラクタ
        /// </summary>
        public SLDDataFRAM()
        {
            // The checksum is reported as not valid until a read has verified it.
            m_CheckSum = false;
        }
        #endregion コンストラクタ

        #region SLDユニットデータ
        /// <summary>
        /// SLDユニットデータを読み込む
        /// </summary>
        /// <returns>読みだしに成功したらtrue</returns>
        public Boolean ReadSLDUnitData()
        {
            uint Num = 0x2000;
            m_FramData = new byte[Num];
            if (!ReadNowDownloadData(3, 0, ref Num))
            {
                return false;
            }

            // Unlike the optical unit, no loaded flag is set here.
            m_CheckSum = IBLibraryFRAM.CheckSum(ref m_FramData, Num);
            return true;
        }

        /// <summary>
        /// SLDユニットデータを保存する
        /// </summary>
        /// <returns>保存に成功したらtrue</returns>
        public Boolean WriteSLDUnitData()
        {
            uint Num = (uint)m_FramData.Length;

            // The checksum is computed with its own two bytes zeroed and then stored little-endian
            // in the last two bytes.
            m_FramData[Num - 2] = 0;
            m_FramData[Num - 1] = 0;

            ushort ChkSum = IBLibraryFRAM.CreateCheckSum(ref this.m_FramData, Num);
            m_FramData[Num - 2] = (byte)(ChkSum & 0xff);
            m_FramData[Num - 1] = (byte)(ChkSum >> 8);

            if (!WriteDownloadData(3, 0, Num))
            {
                return false;
            }
            return true;
        }
        #endregion SLDユニットデータ

        #region 運転時間データ
        /// <summary>
        /// 運転時間データを読み込む
        /// </summary>
        /// <returns>読みだしに成功したらtrue</returns>
        public Boolean ReadRunningTime()
        {
            uint num = 4;
            uint offset = 0;

            if (!ReadNowDownloadData(3, offset, ref num))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 運転時間データを保存する
        /// </summary>
        /// <returns>保存できたらtrue</returns>
        public Boolean WriteRunningTime()
        {
            uint num = 4;
            uint offset = 0;

            if (!WriteDownloadData(3, offset, num))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 発光時間データを読み込む
        /// </summary>
        /// <returns>読みだしに成功したらtrue</returns>
        public Boolean ReadOutputTime()
        {
            uint num = 4;
            // The emission time is the second 4-byte counter, at offset 4, directly after the
            // running time.
            uint offset = 4;

            if (!ReadNowDownloadData(3, offset, ref num))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 発光時間データを保存する
        /// </summary>
        /// <returns>保存できたらtrue</returns>
        public Boolean WriteOutputTime()
        {
            uint num = 4;
            uint offset = 4;

            if (!WriteDownloadData(3, offset, num))
            {
                return false;
            }
            return true;
        }
        #endregion 運転時間データ

        #region 運転時間
        public long RunningTime
        {
            get
            {
                int lOffset = 0x0000;
                long pData = 0;
                long pTemp;
                // The top byte sign-extends through the int shift, so values of 0x80000000 or more
                // read back negative.
                pData = m_FramData[lOffset + 3] << 24;
                pTemp = m_FramData[lOffset + 2];
                pData = pData | pTemp << 16;
                pTemp = m_FramData[lOffset + 1];
                pData = pData | pTemp << 8;
                pData = pData | m_FramData[lOffset];
                return pData;
            }
            set
            {
                long pData = value;
                int lOffset = 0x0000;
                long pTemp;

                pTemp = ((pData & 0xFF000000) >> 24);
                m_FramData[lOffset + 3] = (byte)pTemp;
                pTemp = ((pData & 0xFF0000) >> 16);
                m_FramData[lOffset + 2] = (byte)pTemp;
                pTemp = ((pData & 0xFF00) >> 8);
                m_FramData[lOffset + 1] = (byte)pTemp;
                pTemp = (pData & 0xFF);
                m_FramData[lOffset] = (byte)pTemp;
            }
        }
        #endregion

        #region 発光時間
        public long OutputTime
        {
            get
            {
                int lOffset = 0x0004;
                long pData = 0;
                long pTemp;
                // The same little-endian layout and sign behavior apply as for the running time.
                pData = m_FramData[lOffset + 3] << 24;
                pTemp = m_FramData[lOffset + 2];
                pData = pData | pTemp << 16;
                pTemp = m_FramData[lOffset + 1];
                pData = pData | pTemp << 8;
                pData = pData | m_FramData[lOffset];
                return pData;
            }
            set
            {
                long pData = value;
                int lOffset = 0x0004;
                long pTemp;

                pTemp = ((pData & 0xFF000000) >> 24);
                m_FramData[lOffset + 3] = (byte)pTemp;
                pTemp = ((pData & 0xFF0000) >> 16);
                m_FramData[lOffset + 2] = (byte)pTemp;
                pTemp = ((pData & 0xFF00) >> 8);
                m_FramData[lOffset + 1] = (byte)pTemp;
                pTemp = (pData & 0xFF);
                m_FramData[lOffset] = (byte)pTemp;
            }
        }
        #endregion
        #region 製品情報

        /// <summary>
        /// 製品情報
        /// </summary>
        public string SLDProductInfo
        {
            get
            {
                byte[] DspBuf = new byte[33];
                Array.Clear(DspBuf, 0, 33);
                int lOffset = 0x0040;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 32);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string SLDProductInfo = enc.GetString(DspBuf);

                return SLDProductInfo;
            }
            set
            {
                // A character count over the limit makes this setter ignore the value without any
                // error. Unlike the optical version, it does not truncate.
                if ( value.Length > 32 ){
                    return  ;
                }
                int lOffset = 0x0040;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] TempBuf = enc.GetBytes(value);
                if ( TempBuf.Length > 32 ){
                    return  ;
                }
                byte[] TempBuf32 = new byte[32];
                Array.Clear(TempBuf32, 0, 32);
                // The whole encoded length is copied; values encoding to more than 32 bytes are
                // ignored above.
                Array.Copy(TempBuf, 0, TempBuf32, 0, TempBuf.Length);
                Array.Copy(TempBuf32, 0, m_FramData, lOffset, 32);

            }
        }
        #endregion 製品情報

        #region 型名
        /// <summary>
        /// 型名
        /// </summary>
        public string SLDModelInfo
        {
            get
            {
                byte[] DspBuf = new byte[25];
                Array.Clear(DspBuf, 0, 25);

                int lOffset = 0x0060;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 24);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string SLDModelInfo = enc.GetString(DspBuf);
                return SLDModelInfo;
            }
            set
            {
                // Values over 24 characters are dropped without an error, as with the product
                // field.
                if ( value.Length > 24 ){
                    return  ;
                }
                int lOffset = 0x0060;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] TempBuf = enc.GetBytes(value);
                if ( TempBuf.Length > 24 ){
                    return  ;
                }
                byte[] TempBuf24 = new byte[24];
                Array.Clear(TempBuf24, 0, 24);
                Array.Copy(TempBuf, 0, TempBuf24, 0, TempBuf.Length);
                Array.Copy(TempBuf24, 0, m_FramData, lOffset, 24);
            }
        }
        #endregion 型名

        #region シリアル番号
        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SLDSerialInfo
        {
            get
            {
                byte[] DspBuf = new byte[25];
                Array.Clear(DspBuf, 0, 25);

                int lOffset = 0x0078;
                Array.Copy(m_FramData, lOffset, DspBuf, 0, 24);
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                string SLDSerialInfo = enc.GetString(DspBuf);
                return SLDSerialInfo;
            }
            set
            {
                if ( value.Length > 24 ){
                    return  ;
                }
                int lOffset = 0x0078;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                byte[] TempBuf = enc.GetBytes(value);
                if ( TempBuf.Length > 24 ){
                    return  ;
                }
                byte[] TempBuf24 = new byte[24];
                Array.Clear(TempBuf24, 0, 24);
                // A Shift_JIS encoding longer than 24 bytes is ignored above.
                Array.Copy(TempBuf, 0, TempBuf24, 0, TempBuf.Length);
                Array.Copy(TempBuf24, 0, m_FramData, lOffset, 24);
            }
        }
        #endregion シリアル番号

        #region データのダウンロード

        public Boolean DataDownload()
        {
            // Unit number 3 selects the SLD unit.
            return DataDownload(3);
        }

        #endregion
    }
}
