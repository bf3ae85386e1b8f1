using System;
using System.Text;
using System.IO;

namespace Maintenance
{
    /// <summary>
    /// MainUnitDataFRAMクラス
    /// 装置本体のFRAMファイルを扱うクラス
    /// </summary>
    public class MainUnitDataFRAM : DataFram
    {
        #region コンストラクタ(基本クラス)
        /// <summary>
        /// MainUnitDataFRAMクラスのデフォルトコンストラクタ
        /// </summary>
        public MainUnitDataFRAM()
        {
        }
        #endregion

        #region  FRAMファイルインタフェース関数(基本クラス定義関数)  
        /// <summary>
        /// =boolean IsFramFiles(FileStream FileData)
        /// 指定したFRAMファイルと内部のFRAMデータサイズが一致しているかをチェックする
        /// </summary>
        /// <param name="FileData">FRAMデータへのリファレシンス</param>
        /// <returns>サイズが8Kであればtrue それ以外は　false</returns>
        protected override bool IsFramFiles(ref FileStream FileData)
        {
            // The device image is exactly 8 KB (0x2000 bytes), so any file of another length is
            // rejected before its contents are used.
            if (FileData.Length == 8192) //FRAMデータサイズ=8K
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 公開関数

        /// <summary>
        ///  boolean ReadMainUnitData()
        /// 装置本体FRAMデータ(8Kバイト)を装置本体から読み込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool ReadMainUnitData()
        {
            // 8192 bytes covers the whole image, from the operating-hours field at offset 0 to the
            // checksum in the last two bytes.
            UInt32 size = 8192;

            // A fresh buffer is allocated on every full read, so values set through the properties
            // before this call are discarded.
            this.m_FramData = new Byte[size];

            //装置本体のFRAMデータを読み出す
            //デバイスID 1
            //アドレス  =0x00000000  (0h)
            //サイズ    =0x00002000
            if (this.ReadNowDownloadData(1, 0x00000000, ref size) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///  boolean WriteMainUnitData()
        /// 装置本体FRAMデータ(8Kバイト)を装置本体へ書き込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool WriteMainUnitData()
        {
            // The length of the in-memory image sets both where the checksum goes and how many
            // bytes are sent, so the image must be complete before writing.
            UInt32 size = (UInt32)this.m_FramData.Length;
            UInt16 sum = 0;

            //チェックサム作成
            this.m_FramData[size - 2] = 0;
            // Both checksum bytes are zeroed before summing so the old checksum never feeds into
            // the new one; otherwise each write would give a different sum for the same data.
            this.m_FramData[size - 1] = 0;
            sum = IBLibraryFRAM.CreateCheckSum(ref this.m_FramData, size);
            // The checksum is stored low byte first: a sum of 0x1234 puts 0x34 at offset 8190 and
            // 0x12 at offset 8191.
            this.m_FramData[size - 1] = (byte)(sum >> 8);
            this.m_FramData[size - 2] = (byte)(sum & 0xFF);

            //装置本体のFRAMデータを書き込む
            //デバイスID 1
            //アドレス  =0x00000000  (0h)
            //サイズ    =0x00002000
            if (this.WriteDownloadData(1, 0x00000000, size) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///  boolean ReadRunningTime()
        /// 装置本体稼動時間データ(4バイト)を装置本体から読み込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool ReadRunningTime()
        {
            // Operating hours are the first 4 bytes of the image, so this partial read refreshes
            // only offsets 0 to 3 of the buffer.
            UInt32 size = 4;
            UInt32 FileAddress = 0x00000000;

            //稼動時間データを読み出す
            //デバイスID 1
            //アドレス  =0x00000000  (0h)
            //サイズ    =0x00000004
            if (this.ReadNowDownloadData(1, FileAddress, ref size) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///   boolean WriteRunningTime()
        /// 装置本体稼動時間データ(4バイト)を装置本体へ書き込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool WriteRunningTime()
        {
            // The library is opened before the partial write; a failed open returns false without
            // sending anything.
            if (IBLibraryFRAM.FRAMOpen() == false)
            {
                return false;
            }
            // Only offsets 0 to 3 are written here, so no checksum is recomputed for this partial
            // write.
            UInt32 size = 4;
            UInt32 FileAddress = 0x00000000;

            //FRAMデータを書き込む
            //デバイスID 1
            //アドレス  =0x00000000  (0h)  FRAMファイルアドレス
            //サイズ    =0x00000004
            if (this.WriteDownloadData(1, FileAddress, size) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// boolean ReadMainUnitLCDData()
        /// 装置本体LCD設定データ(4バイト)を装置本体から読み込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool ReadMainUnitLCDData()
        {
            if (IBLibraryFRAM.FRAMOpen() == false)
            {
                return false;
            }
            UInt32 size = 4;
            // The display setting lies right after the operating hours, at offsets 4 to 7.
            UInt32 FileAddress = 0x00000004;

            //装置本体のLCD設定データを読み出す
            if (this.ReadNowDownloadData(1, FileAddress, ref size) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///  boolean WriteMainUnitLCDData()
        ///  装置本体LCD設定データ(4バイト)を装置本体へ書き込む
        /// </summary>
        /// <returns>成功:true 失敗:false</returns>
        public bool WriteMainUnitLCDData()
        {
            // Only offsets 4 to 7 are sent and no checksum is recomputed for this partial write.
            UInt32 size = 4;
            UInt32 FileAddress = 0x00000004;

            //装置本体のFRAMデータを書き込む
            //デバイスID 1
            //アドレス  =0x00000004  (4h) FRAMファイルアドレス
            //サイズ    =0x00000004
            if (this.WriteDownloadData(1, FileAddress, size) != true)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        ///  Int32 RunningTimeプロパティ
        ///  装置本体稼動時間データ(4バイト)を利用するプロパティ
        ///  write は、ReadRunningTimeメソッドで読み込んだ Byte[位置]にデータを返す
        ///  read は　Byte[4]配列を Int32 に変換して返す  
        /// </summary>
        public long RunningTime
        {
            // Reads the value from buffer bytes 0 to 3, least significant byte first; it is valid
            // only after the buffer has been filled by a read.
            get
            {   //稼動時間データから現在の稼動時間を返す
                long result = 0;
                long i = 0;
                int nIndex = 0x00000000;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                result = m_FramData[nIndex + 3] << 24;

                i = (long)m_FramData[nIndex + 2];
                result |= i << 16;

                i = (long)m_FramData[nIndex + 1];
                result |= i << 8;

                result |= (long)m_FramData[nIndex + 0];

                return result;
            }
            // Keeps only the low 32 bits of the value; 0x00012345 is stored as 45 23 01 00 at
            // offsets 0 to 3.
            set
            {   // BYTE型で格納
                long nRecord = (long)value;
                int nIndex = 0x00000000;
                long i = 0;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                i = (nRecord & 0xFF000000) >> 24;
                m_FramData[nIndex + 3] = (byte)i;


                i = (nRecord & 0x00FF0000) >> 16;
                m_FramData[nIndex + 2] = (byte)i;

                i = (nRecord & 0x0000FF00) >> 8;
                m_FramData[nIndex + 1] = (byte)i;

                i = (nRecord & 0x000000FF);
                m_FramData[nIndex + 0] = (byte)i;
            }
        }

        /// <summary>
        ///  Int32 LCDSettingプロパティ
        ///  装置本体LCD設定データ(4バイト)を利用するプロパティ
        ///  write は、ReadMainUnitLCDData()メソッドで読み込んだ Byte[位置]にデータを返す
        ///  read は　Byte[4]配列を Int32 に変換して返す  
        /// </summary>
        public long LCDSetting
        {
            // Same little-endian layout as the operating hours, but at offsets 4 to 7.
            get
            {   //指定したアドレスからオフセットバイトのデータを uint 変数で返す
                long result = 0;
                long i = 0;
                int nIndex = 0x00000004;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                result = m_FramData[nIndex + 3] << 24;

                i = (long)m_FramData[nIndex + 2];
                result |= i << 16;

                i = (long)m_FramData[nIndex + 1];
                result |= i << 8;

                result |= (long)m_FramData[nIndex + 0];

                return result;
            }
            // Changes only the buffer; WriteMainUnitLCDData or a full write must follow for the
            // value to reach the device.
            set
            {
                long nRecord = (long)value;
                int nIndex = 0x00000004;
                long i = 0;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                i = (nRecord & 0xFF000000) >> 24;
                m_FramData[nIndex + 3] = (byte)i;


                i = (nRecord & 0x00FF0000) >> 16;
                m_FramData[nIndex + 2] = (byte)i;

                i = (nRecord & 0x0000FF00) >> 8;
                m_FramData[nIndex + 1] = (byte)i;

                i = (nRecord & 0x000000FF);
                m_FramData[nIndex + 0] = (byte)i;

            }
        }
        /// <summary>
        /// string MainProductInfo
        /// 内部FRAMデータにおける本体情報の製品名に対するプロパティ
        /// </summary>
        public string MainProductInfo
        {
            get
            {
                //製品名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[33];
                // The 33rd byte always stays zero, so the decoded text always ends with at least
                // one null character.
                Array.Clear(strBuffer, 0, 33);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 64;    //本体情報の製品名の開始アドレス
                // The product name field spans 32 bytes, offsets 64 to 95, and the model name
                // starts right after it at 96.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 32);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;

            }

            set
            {
                Int32 nIndex = 64;    //本体情報の製品名の開始アドレス

                // The limit is counted in encoded bytes, as is the copy below.
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 32)
                {
                    nDataLength = 32;
                }

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);

                //文字データをByte配列に格納し直して Byte型配列の内容をFRAMデータに
                //反映させる
                Byte[] strBuffer = new Byte[32];
                // Clearing first pads a short name with zeros, so no bytes from an earlier, longer
                // name remain in the field.
                Array.Clear(strBuffer, 0, 32);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 32-byte field is always overwritten, whatever the length of the new
                // name.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 32);
            }
        }
        /// <summary>
        /// string MainModelInfo
        /// 内部FRAMデータにおける本体情報のモデル名に対するプロパティ
        /// </summary>
        public string MainModelInfo
        {
            get
            {
                //モデル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 96;   //本体情報のモデル名の開始アドレス
                // The model name spans 24 bytes, offsets 96 to 119, and the serial field starts
                // right after it at 120.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                String name = enc.GetString(strBuffer);
                return name;
            }

            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }

                Int32 nIndex = 96;   //本体情報のモデル名の開始アドレス

                //モデル名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);

                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field is always rewritten, with zero padding after the name.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }
        /// <summary>
        /// string MainSerialInfo
        /// 内部FRAMデータにおける本体情報のシリアル名に対するプロパティ
        /// </summary>
        public string MainSerialInfo
        {
            get
            {  //シリアル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 120;   //本体情報のハード区分の開始アドレス
                // The serial field spans 24 bytes, offsets 120 to 143, and the SLD block starts
                // right after it at 144.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);


                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                String name = enc.GetString(strBuffer);
                return name;
            }

            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }


                Int32 nIndex = 120;   //本体情報のハード区分の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field is always rewritten, with zero padding after the value.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }
        /// <summary>
        /// String SLDProductInfo
        /// 内部FRAMデータにおけるSLD情報の製品名に対するプロパティ
        /// </summary>
        public string SLDProductInfo
        {
            get
            {
                //製品名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[33];
                Array.Clear(strBuffer, 0, 33);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 144;               //本体情報光源製品名の開始アドレス
                // The SLD block uses the same 32/24/24 layout as the main block, shifted by 80
                // bytes: 144, 176, 200.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 32);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 32)
                {
                    nDataLength = 32;
                }


                Int32 nIndex = 144;   //本体情報光源製品名の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[32];
                Array.Clear(strBuffer, 0, 32);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 32-byte field at offset 144 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 32);
            }
        }
        /// <summary>
        /// String SLDModelInfo
        /// 内部FRAMデータにおけるSLD情報のモデル名に対するプロパティ
        /// </summary>
        public string SLDModelInfo
        {
            get
            {
                //モデル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 176;   //本体情報光源モデル名の開始アドレス
                // The SLD model name spans offsets 176 to 199.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }


                Int32 nIndex = 176;   //本体情報光源モデル名の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);

                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field at offset 176 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }
        /// <summary>
        /// String SLDSerialInfo
        /// 内部FRAMデータにおけるSLD情報のシリアル名に対するプロパティ
        /// </summary>
        public string SLDSerialInfo
        {
            get
            {
                //モデル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 200;   //本体情報光源ハード区分の開始アドレス
                // The SLD serial field spans offsets 200 to 223 and ends where the optical block
                // begins.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }


                Int32 nIndex = 200;   //本体情報光源ハード区分の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field at offset 200 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }
        /// <summary>
        /// String OpticalProductInfo
        /// 内部FRAMデータにおける本体情報の製品名に対するプロパティ
        /// </summary>
        public string OpticalProductInfo
        {
            get
            {
                //製品名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[33];
                Array.Clear(strBuffer, 0, 33);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 224;               //本体情報光源製品名の開始アドレス
                // The optical block repeats the same 80-byte layout again, starting at offset 224:
                // 224, 256, 280.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 32);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 32)
                {
                    nDataLength = 32;
                }


                Int32 nIndex = 224;   //本体情報光源製品名の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[32];
                Array.Clear(strBuffer, 0, 32);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 32-byte field at offset 224 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 32);
            }
        }
        /// <summary>
        /// String OpticalModelInfo
        /// 内部FRAMデータにおける本体情報のモデル名に対するプロパティ
        /// </summary>
        public string OpticalModelInfo
        {
            get
            {
                //モデル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 256;   //本体情報光源モデル名の開始アドレス
                // The optical model name spans offsets 256 to 279.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }


                Int32 nIndex = 256;   //本体情報光源モデル名の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field at offset 256 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }
        /// <summary>
        /// String OpticalSerialInfo
        /// 内部FRAMデータにおける本体情報のハード区分に対するプロパティ
        /// </summary>
        public string OpticalSerialInfo
        {
            get
            {
                //モデル名を正しく扱えるようにByte配列に入れて区切る
                Byte[] strBuffer = new Byte[25];
                Array.Clear(strBuffer, 0, 25);

                //メモリ開始位置を 内部FRAMデータからスタートするように修正しました
                Int32 nIndex = 280;   //本体情報光源ハード区分の開始アドレス
                // The optical serial field spans offsets 280 to 303.
                Array.Copy(m_FramData, nIndex, strBuffer, 0, 24);

                //SJIS文字列に変換して返す
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                string ret = enc.GetString(strBuffer);
                return ret;
            }
            set
            {
                Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(value);
                if (nDataLength > 24)
                {
                    nDataLength = 24;
                }


                Int32 nIndex = 280;   //本体情報光源ハード区分の開始アドレス

                //製品名をアドレスに文字列の値を書き込む   
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                Byte[] data = enc.GetBytes(value);


                Byte[] strBuffer = new Byte[24];
                Array.Clear(strBuffer, 0, 24);
                Array.Copy(data, 0, strBuffer, 0, nDataLength);
                // The full 24-byte field at offset 280 is always rewritten.
                Array.Copy(strBuffer, 0, m_FramData, nIndex, 24);
            }
        }

        /// <summary>
        /// Int32 HardOptionCount
        /// 内部FRAMデータにおけるハードオプション数Int32へのアクセスに対するプロパティ
        /// 範囲外の値は 0 として返す
        /// </summary>
        public long HardOptionCount
        {
            get
            {
                long result = 0;
                long i = 0;
                // The hardware option count is at 0x240, right before the first hardware option
                // record at 0x244.
                int nIndex = 0x00000240;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                result = (m_FramData[nIndex + 3] << 24);

                i = ((long)m_FramData[nIndex + 2]);
                result |= (i << 16);

                i = ((long)m_FramData[nIndex + 1]);
                result |= (i << 8);

                result |= ((long)m_FramData[nIndex + 0]);

                //数値の範囲のチェック
                if ((result < 0) || (result > 32))
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                // The setter has no range check; a value above 32 is stored as given, and the
                // getter will then report 0.
                long nRecord = value;
                int nIndex = 0x00000240;
                long i = 0;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                i = (nRecord & 0xFF000000) >> 24;
                m_FramData[nIndex + 3] = (byte)i;


                i = (nRecord & 0x00FF0000) >> 16;
                m_FramData[nIndex + 2] = (byte)i;

                i = (nRecord & 0x0000FF00) >> 8;
                m_FramData[nIndex + 1] = (byte)i;

                i = (nRecord & 0x000000FF);
                m_FramData[nIndex + 0] = (byte)i;
            }
        }
        /// <summary>
        ///  structOPTION_INFO GetHardOptionInfo(Int32 nIndex)
        /// ハードオプション情報データ(Index番目)を内部FRAMデータから取り出す
        /// </summary>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:ハードオプション情報データ(Index番目)</returns>
        public OPTION_INFO GetHardOptionInfo(int nIndex)
        {
            OPTION_INFO od = new OPTION_INFO();
            // Each record is 40 bytes: a 4-byte number, a 4-byte switch field, a 16-byte model and
            // a 16-byte name. Record 2 starts at 0x244 + 80 = 0x294. The index is not checked
            // here.
            int nRecord = (0x00000244 + (nIndex * 40));

            //構造を確認した結果、リトルエンディアンで格納されたように見える
            //そのため、リトルエンディアンで上から順に並べるようにした
            od.Number = (Int32)m_FramData[nRecord + 3] << 24;

            Int32 i = m_FramData[nRecord + 2];
            od.Number |= (i << 16);

            i = m_FramData[nRecord + 1];
            od.Number |= (i << 8);

            od.Number |= m_FramData[nRecord + 0];


            nRecord += 4;
            // Only the first byte of the 4-byte switch field is read, so the switch value is
            // always 0 to 255.
            od.Switch = m_FramData[nRecord];


            nRecord += 4;
            // The 17th byte stays zero, so the 16-byte field decodes with a trailing null.
            Byte[] Model = new Byte[17];
            Array.Clear(Model, 0, 17);
            Array.Copy(m_FramData, nRecord, Model, 0, 16);
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            od.strModel = enc.GetString(Model);

            nRecord += 16;
            Byte[] Name = new Byte[17];
            Array.Clear(Name, 0, 17);
            Array.Copy(m_FramData, nRecord, Name, 0, 16);
            od.strName = enc.GetString(Name);


            // This advance brings the offset to the end of the record: 40 bytes after its start.
            nRecord += 16;

            return od;
        }

        /// <summary>
        ///  boolean SetHardOptionInfo(structOPTION_INFO OptionInfo,Int32 nIndex)
        /// ハードオプション情報データ(Index番目)を内部FRAMデータに書き込む
        /// </summary>
        /// <param name="OptionInfo">ハードオプション情報データ</param>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool SetHardOptionInfo(OPTION_INFO OptionInfo, int nIndex)
        {
            //0x00000244 はオプション情報のオフセット
            Int32 nRecord = (0x00000244 + (nIndex * 40));

            //構造を確認した結果、リトルエンディアンで格納されたように見える
            //そのため、リトルエンディアンで上から順に並べるようにした
            Int64 data = (Int64)OptionInfo.Number;
            Int64 i = ((data & 0xFF000000) >> 24);
            m_FramData[nRecord + 3] = (byte)i;


            i = ((data & 0x00FF0000) >> 16);
            m_FramData[nRecord + 2] = (byte)i;

            i = ((data & 0x0000FF00) >> 8);
            m_FramData[nRecord + 1] = (byte)i;

            i = (data & 0x000000FF);
            m_FramData[nRecord + 0] = (byte)i;


            nRecord += 4;
            // Only the low byte of Switch is stored; the other 3 bytes of the field are left as
            // they were.
            m_FramData[nRecord] = (byte)OptionInfo.Switch;


            nRecord += 4;
            // A null string is replaced with an empty one, so a default struct writes an all-zero
            // model and name.
            if (OptionInfo.strModel == null)
            {
                OptionInfo.strModel = "";
            }
            if (OptionInfo.strName == null)
            {
                OptionInfo.strName = "";
            }

            Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(OptionInfo.strModel);
            if (nDataLength > 16)
            {
                nDataLength = 16;
            }
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            Byte[] dataName = enc.GetBytes(OptionInfo.strModel);
            Byte[] Model = new Byte[16];
            Array.Clear(Model, 0, 16);
            Array.Copy(dataName, 0, Model, 0, nDataLength);
            // The full 16-byte model field is always rewritten, with zero padding after the value.
            Array.Copy(Model, 0, m_FramData, nRecord, 16);


            nRecord += 16;

            nDataLength = enc.GetByteCount(OptionInfo.strName);
            if (nDataLength > 16)
            {
                nDataLength = 16;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            dataName = enc.GetBytes(OptionInfo.strName);
            Byte[] Name = new Byte[16];
            Array.Clear(Name, 0, 16);
            Array.Copy(dataName, 0, Name, 0, nDataLength);
            // The full 16-byte name field is always rewritten, ending at record start + 40.
            Array.Copy(Name, 0, m_FramData, nRecord, 16);


            nRecord += 16;

            return true;
        }

        /// <summary>
        ///  Int32 SoftOptionCount
        /// 内部FRAMデータにおけるソフトオプション数Int32へのアクセスに対するプロパティ
        /// 範囲外の値は 0 として返す
        /// </summary>
        public long SoftOptionCount
        {
            get
            {
                long result = 0;
                long i = 0;
                // The software option count is at 0x744, right after the 32-record hardware table.
                int nIndex = 0x00000744;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                result = (m_FramData[nIndex + 3] << 24);

                i = ((long)m_FramData[nIndex + 2]);
                result |= (i << 16);

                i = ((long)m_FramData[nIndex + 1]);
                result |= (i << 8);

                result |= ((long)m_FramData[nIndex + 0]);

                //数値の範囲のチェック
                if ((result < 0) || (result > 32))
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                long nRecord = value;
                int nIndex = 0x00000744;
                long i = 0;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                i = (nRecord & 0xFF000000) >> 24;
                m_FramData[nIndex + 3] = (byte)i;


                i = (nRecord & 0x00FF0000) >> 16;
                m_FramData[nIndex + 2] = (byte)i;

                i = (nRecord & 0x0000FF00) >> 8;
                m_FramData[nIndex + 1] = (byte)i;

                i = (nRecord & 0x000000FF);
                m_FramData[nIndex + 0] = (byte)i;
            }
        }

        /// <summary>
        ///   structOPTION_INFO GetSoftOptionInfo(Int32 nIndex)
        /// ソフトオプション情報データ(Index番目)を内部FRAMデータから取り出す
        /// </summary>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:ソフトオプション情報データ(Index番目)</returns>
        public OPTION_INFO GetSoftOptionInfo(int nIndex)
        {
            OPTION_INFO od = new OPTION_INFO();
            // Software records use the same 40-byte layout as hardware records, starting at 0x748.
            int nRecord = (0x00000748 + (nIndex * 40));

            //構造を確認した結果、リトルエンディアンで格納されたように見える
            //そのため、リトルエンディアンで上から順に並べるようにした
            od.Number = (Int32)m_FramData[nRecord + 3] << 24;

            Int32 i = m_FramData[nRecord + 2];
            od.Number |= (i << 16);

            i = m_FramData[nRecord + 1];
            od.Number |= (i << 8);

            od.Number |= m_FramData[nRecord + 0];


            nRecord += 4;
            // Only the first byte of the switch field is read, so the switch value is always 0 to
            // 255.
            od.Switch = m_FramData[nRecord];


            nRecord += 4;
            Byte[] Model = new Byte[17];
            Array.Clear(Model, 0, 17);
            Array.Copy(m_FramData, nRecord, Model, 0, 16);
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            od.strModel = enc.GetString(Model);

            nRecord += 16;
            Byte[] Name = new Byte[17];
            Array.Clear(Name, 0, 17);
            Array.Copy(m_FramData, nRecord, Name, 0, 16);
            od.strName = enc.GetString(Name);


            nRecord += 16;

            return od;
        }

        /// <summary>
        ///  boolean SetSoftOptionInfo(structOPTION_INFO OptionInfo,Int32 nIndex)
        ///  ソフトオプション情報データ(Index番目)を内部FRAMデータに書き込む
        /// </summary>
        /// <param name="OptionInfo">ソフトオプション情報データ</param>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool SetSoftOptionInfo(OPTION_INFO OptionInfo, int nIndex)
        {
            //0x00000748 はオプション情報のオフセット
            Int32 nRecord = (0x00000748 + (nIndex * 40));

            //構造を確認した結果、リトルエンディアンで格納されたように見える
            //そのため、リトルエンディアンで上から順に並べるようにした
            Int64 data = (Int64)OptionInfo.Number;
            Int64 i = ((data & 0xFF000000) >> 24);
            m_FramData[nRecord + 3] = (byte)i;


            i = ((data & 0x00FF0000) >> 16);
            m_FramData[nRecord + 2] = (byte)i;

            i = ((data & 0x0000FF00) >> 8);
            m_FramData[nRecord + 1] = (byte)i;

            i = (data & 0x000000FF);
            m_FramData[nRecord + 0] = (byte)i;


            nRecord += 4;
            // Only the low byte of Switch is stored; the other 3 bytes of the field are left as
            // they were.
            m_FramData[nRecord] = (byte)OptionInfo.Switch;


            nRecord += 4;
            if (OptionInfo.strModel == null)
            {
                OptionInfo.strModel = "";
            }
            if (OptionInfo.strName == null)
            {
                OptionInfo.strName = "";
            }

            Int32 nDataLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(OptionInfo.strModel);
            if (nDataLength > 16)
            {
                nDataLength = 16;
            }
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            Byte[] dataName = enc.GetBytes(OptionInfo.strModel);
            Byte[] Model = new Byte[16];
            Array.Clear(Model, 0, 16);
            Array.Copy(dataName, 0, Model, 0, nDataLength);
            // The full 16-byte model field is always rewritten, with zero padding after the value.
            Array.Copy(Model, 0, m_FramData, nRecord, 16);


            nRecord += 16;

            nDataLength = enc.GetByteCount(OptionInfo.strName);
            if (nDataLength > 16)
            {
                nDataLength = 16;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            dataName = enc.GetBytes(OptionInfo.strName);
            Byte[] Name = new Byte[16];
            Array.Clear(Name, 0, 16);
            Array.Copy(dataName, 0, Name, 0, nDataLength);
            // The full 16-byte name field is always rewritten, ending at record start + 40.
            Array.Copy(Name, 0, m_FramData, nRecord, 16);


            nRecord += 16;

            return true;
        }

        /// <summary>
        ///  Int32 SoftLicenseCount
        /// 内部FRAMデータにおける機能ライセンス数Int32へのアクセスに対するプロパティ
        /// 範囲外の値は 0 として返す
        /// </summary>
        public long SoftLicenseCount
        {
            get
            {
                long result = 0;
                long i = 0;
                // The license count is at 0xC48, right after the 32-record software table.
                int nIndex = 0x00000C48;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                result = (m_FramData[nIndex + 3] << 24);

                i = ((long)m_FramData[nIndex + 2]);
                result |= (i << 16);

                i = ((long)m_FramData[nIndex + 1]);
                result |= (i << 8);

                result |= ((long)m_FramData[nIndex + 0]);

                //数値の範囲のチェック
                if ((result < 0) || (result > 20))
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                // The setter has no range check; a value above 20 is stored as given, and the
                // getter will then report 0.
                long nRecord = (long)value;
                int nIndex = 0x00000C48;
                long i = 0;

                //構造を確認した結果、リトルエンディアンで格納されたように見える
                //そのため、リトルエンディアンで上から順に並べるようにした
                i = (nRecord & 0xFF000000) >> 24;
                m_FramData[nIndex + 3] = (byte)i;


                i = (nRecord & 0x00FF0000) >> 16;
                m_FramData[nIndex + 2] = (byte)i;

                i = (nRecord & 0x0000FF00) >> 8;
                m_FramData[nIndex + 1] = (byte)i;

                i = (nRecord & 0x000000FF);
                m_FramData[nIndex + 0] = (byte)i;
            }
        }

        /// <summary>
        ///  LICENSE_INFO GetSoftLicenseInfo(Int32 nIndex)
        /// 機能ライセンス情報データ(Index番目)を内部FRAMデータから取り出す
        /// </summary>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:機能ライセンス情報データ(Index番目)</returns>
        public LICENSE_INFO GetSoftLicenseInfo(int nIndex)
        {
            LICENSE_INFO rg;

            //0x00000C4C はライセンス情報のオフセット
            int nRecord = (0x00000C4C + (nIndex * 120));

            Byte[] SerialNumber = new Byte[25];
            Array.Clear(SerialNumber, 0, 25);
            Array.Copy(m_FramData, nRecord, SerialNumber, 0, 24);
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            rg.SerialNumber = enc.GetString(SerialNumber);

            nRecord += 24;

            Byte[] ModelName = new Byte[25];
            Array.Clear(ModelName, 0, 25);
            Array.Copy(m_FramData, nRecord, ModelName, 0, 24);
            rg.ModelName = enc.GetString(ModelName);

            nRecord += 24;

            // The buffer is 56 bytes plus one, so it always ends with a zero byte.
            Byte[] LicenseName = new Byte[57];
            Array.Clear(LicenseName, 0, 57);
            Array.Copy(m_FramData, nRecord, LicenseName, 0, 56);
            rg.LicenseName = enc.GetString(LicenseName);

            nRecord += 56;

            Byte[] Version = new Byte[17];
            Array.Clear(Version, 0, 17);
            Array.Copy(m_FramData, nRecord, Version, 0, 16);
            rg.Version = enc.GetString(Version);

            return rg;
        }

        /// <summary>
        ///  boolean SetSoftLicenseInfo(structLICENSE_INFO LicenseInfo,Int32 nIndex)
        /// 機能ライセンス情報データ(Index番目)を内部FRAMデータに書き込む
        /// </summary>
        /// <param name="LicenseInfo">機能ライセンス情報データ</param>
        /// <param name="nIndex">要素番号</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool SetSoftLicenseInfo(LICENSE_INFO LicenseInfo, int nIndex)
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            //0x00000C4C はライセンス情報のオフセット
            Int32 nRecord = (0x00000C4C + (nIndex * 120));

            // Null fields become empty strings, so missing values are written as all zeros.
            if (LicenseInfo.LicenseName == null)
            {
                LicenseInfo.LicenseName = "";
            }
            if (LicenseInfo.ModelName == null)
            {
                LicenseInfo.ModelName = "";
            }
            if (LicenseInfo.SerialNumber == null)
            {
                LicenseInfo.SerialNumber = "";
            }
            if (LicenseInfo.Version == null)
            {
                LicenseInfo.Version = "";
            }


            Int32 nDataLength = LicenseInfo.SerialNumber.Length;
            if (nDataLength > 24)
            {
                nDataLength = 24;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            Byte[] dataName = enc.GetBytes(LicenseInfo.SerialNumber);
            Byte[] SerialNumber = new Byte[24];
            Array.Clear(SerialNumber, 0, 24);
            Array.Copy(dataName, 0, SerialNumber, 0, nDataLength);
            // The full 24-byte serial field is always rewritten, with zero padding after the
            // value.
            Array.Copy(SerialNumber, 0, m_FramData, nRecord, 24);

            nRecord += 24;

            nDataLength = LicenseInfo.ModelName.Length;
            if (nDataLength > 24)
            {
                nDataLength = 24;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            dataName = enc.GetBytes(LicenseInfo.ModelName);
            Byte[] ModelName = new Byte[24];
            Array.Clear(ModelName, 0, 24);
            Array.Copy(dataName, 0, ModelName, 0, nDataLength);
            // The full 24-byte model field is always rewritten, with zero padding after the value.
            Array.Copy(ModelName, 0, m_FramData, nRecord, 24);


            nRecord += 24;

            nDataLength = LicenseInfo.LicenseName.Length;
            if (nDataLength > 56)
            {
                nDataLength = 56;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            dataName = enc.GetBytes(LicenseInfo.LicenseName);
            Byte[] LicenseName = new Byte[56];
            Array.Clear(LicenseName, 0, 56);
            Array.Copy(dataName, 0, LicenseName, 0, nDataLength);
            // The full 56-byte license name field is always rewritten, with zero padding after the
            // value.
            Array.Copy(LicenseName, 0, m_FramData, nRecord, 56);

            nRecord += 56;

            nDataLength = LicenseInfo.Version.Length;
            if (nDataLength > 16)
            {
                nDataLength = 16;
            }
            enc = Encoding.GetEncoding("Shift_JIS");
            dataName = enc.GetBytes(LicenseInfo.Version);
            Byte[] Version = new Byte[16];
            Array.Clear(Version, 0, 16);
            Array.Copy(dataName, 0, Version, 0, nDataLength);
            // The full 16-byte version field is always rewritten; it ends at record start + 120.
            Array.Copy(Version, 0, m_FramData, nRecord, 16);


            return true;
        }
        #endregion

        /// <summary>
        /// 装置本体FRAMデータ(8Kバイト)データを装置本体へダウンロード
        /// </summary>
        /// <returns></returns>
        public bool DataDownload()
        {
            // Device ID 1 is the main unit, the same ID used by every read and write in this
            // class.
            return DataDownload(1);
        }

        #region 構造体定義
        // ***************************************************************
        // 装置本体情報データ構造体定義
        // ***************************************************************

        /// <summary>
        ///  オプション情報データ構造体
        /// </summary>
        public struct OPTION_INFO
        {
            /// <summary>
            /// Number is stored as 4 little-endian bytes at the start of the record.
            /// </summary>
            public Int32 Number;
            /// <summary>
            /// Only the low byte of Switch is stored in the device image.
            /// </summary>
            public Int32 Switch;
            public string strModel;
            public string strName;
        }

        public struct LICENSE_INFO
        {
            /// <summary>
            /// The four fields take 24, 24, 56 and 16 bytes in the record, in this order.
            /// </summary>
            public string SerialNumber;
            public string ModelName;
            public string LicenseName;
            public string Version;
        }

        #endregion

    }
}
