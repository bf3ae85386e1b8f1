/*
 * Keeps the LCD display setting as two integers: m_Status is the live value exchanged with an FPGA
 * register, and m_DefaultStatus is the factory value. DataReadFromFile and DataWriteToFile store
 * m_DefaultStatus as a single text line. SaveDefalutLCDData copies m_DefaultStatus into the
 * main-unit FRAM data through the OnOSADatas instance given at construction.
 * UpdateFPGALCDData(true) writes m_Status to register 0x00010034, and UpdateFPGALCDData(false)
 * reads that register back into m_Status.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace Maintenance
{
    public class LCDSetting : MaintenanceData
    {
        /////////////////////////////////////////
        //メンバ変数
        /////////////////////////////////////////
        //現在値(メモリ)
        //起動時はFpgaもしくはFramから最新値を取得し「m_Status」に設定する
        private int m_Status;

        //工場設定ファイル値
        //「m_DefaultStatus」はメンテナンスデータをFramからも読んで設定しておくこと
        private int m_DefaultStatus;

        /// <summary>
        /// A shared reference; SaveDefalutLCDData reaches the main-unit FRAM data through it.
        /// </summary>
        private OnOSADatas m_OnOSADatas;

        /////////////////////////////////////////////
        //IBライブラリの関数のインポート
        /////////////////////////////////////////////
        #region IBライブリラ

        /// <summary>
        /// [osaib.dll]:IB初期化関数
        /// </summary>
        [DllImport("osaib.dll")]
        public static extern bool IB_Initialize();

        /// <summary>
        /// [osaib.dll]:IB終了関数
        /// </summary>
        [DllImport("osaib.dll")]
        public static extern bool IB_Terminate();

        /// <summary>
        /// [osaib.dll]:IBオープン関数
        /// </summary>
        /// <param name="dwBoardNo">ボードNo.</param>
        /// <returns>ハンドル</returns>
        [DllImport("osaib.dll")]
        public static extern uint IB_Open(uint dwBoardNo);

        /// <summary>
        /// [osaib.dll]:IBクローズ関数
        /// </summary>
        /// <param name="hIB">ユーザハンドル</param>
        /// <returns>成功：true 失敗：false</returns>
        [DllImport("osaib.dll")]
        public static extern bool IB_Close(uint hIB);

        /// <summary>
        /// IB_ReadSingleRegister
        /// </summary>
        /// <param name="hIB">ユーザハンドル</param>
        /// <param name="dwIndexNo">Index No.</param>
        /// <param name="dwOffset">アドレス</param>
        /// <param name="pdwReadedValue">リードデータ値の格納先</param>
        /// <param name="dwDataBitWidth">8bit / 16bit / 32bit</param>
        /// <returns>成功：true 失敗：false</returns>
        [DllImport("osaib.dll")]
        public static extern bool IB_ReadSingleRegister(uint hIB, uint dwIndexNo, uint dwOffset, out uint pdwReadedValue, uint dwDataBitWidth);

        /// <summary>
        /// [osaib.dll]:単一レジスタを書き込み関数
        /// </summary>
        /// <param name="hIB">ユーザハンドル</param>
        /// <param name="dwIndexNo">Index No.</param>
        /// <param name="dwOffset">オフセット</param>
        /// <param name="pdwReadedValue">データ格納</param>
        /// <param name="dwDataBitWidth">8bit / 16bit / 32bit</param>
        /// <returns>成功：true 失敗：false</returns>
        [DllImport("osaib.dll")]
        private static extern bool IB_WriteSingleRegister(uint hIB, uint dwIndexNo, uint dwOffset, uint pdwReadedValue, uint dwDataBitWidth);

        #endregion

        /// <summary>
        /// Consumes exactly one line. int.Parse throws FormatException on non-numeric text and
        /// ArgumentNullException when ReadLine returns null at end of stream.
        /// </summary>
        public override bool DataReadFromFile(System.IO.StreamReader Reader)
        {
            //一行読み込む 映像LCD[有効/無効]
            string str = Reader.ReadLine();
            // Only the factory value is loaded, and m_Status is left untouched.
            this.m_DefaultStatus = int.Parse(str);
            return true;
        }

        public override bool DataWriteToFile(System.IO.StreamWriter Writer)
        {
            string str;

            //一行書き込み 映像LCD[有効/無効]
            str = string.Format("{0}", m_DefaultStatus);
            // Writes the value as decimal text on one line, the form that DataReadFromFile parses
            // back.
            Writer.WriteLine(str);
            return true;
        }


        /////////////////////////////////////////
        //プロパティ
        /////////////////////////////////////////
        public int Status
        {
            get { return m_Status; }
            // No range check is made, so any int reaches the register on the next save.
            set { m_Status = value;}
        }
        public int DefaultStatus
        {
            get { return m_DefaultStatus; }
            set { m_DefaultStatus = value;}
        }
       
        /////////////////////////////////////////
        //コンストラクタ
        /////////////////////////////////////////
        public LCDSetting(ref OnOSADatas OSADatas)
        {
            // Only the reference is kept, so later calls see the caller's current main-unit data.
            m_OnOSADatas = OSADatas;
        }

        /// <summary>
        /// 起動時LCD設定をFRAMに書き込む
        /// </summary>
        public bool SaveDefalutLCDData()
        {
            //OSAメインユニットのデータを読む
            if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData()) return false;
            //データをLCD設定に更新する
            m_OnOSADatas.GetMainUnitDataFRAMInstance().LCDSetting = m_DefaultStatus;
            //書き込む
            if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().WriteMainUnitData()) return false;
            
            // The write follows a read of the same main-unit instance, so this method changes only
            // LCDSetting on top of the data just read. A false from either step returns at once.
            return true;
        }
        /// <summary>
        /// FPGAのLCD設定レジスタを操作する。
        /// </summary>
        /// <param name="bSave">true:保存 false:読込</param>
        public bool UpdateFPGALCDData(bool bSave)
        {
            // On a read, this starting 0 is replaced by the register value.
            UInt32 val = 0;
            // The register library is initialized and terminated on each call rather than kept
            // open.
            if (!IB_Initialize()) {
                return false; 
            }
                //OSAを開く
                UInt32 hIB;
                // Board 0 is opened, and a handle of 0 is treated as failure.
                hIB = IB_Open(0);
                if (hIB == 0)
                {
                    return false;
                }

                if (bSave)
                {
                    //書き込み AddressはWrite用Addressと同一
                    val = (UInt32)m_Status;
                    // A negative status wraps when cast; for example, -1 is written as 0xFFFFFFFF
                    // across all 32 bits.
                    if (!IB_WriteSingleRegister(hIB, 0, 0x00010034, val, 32))
                    {
                        return false;
                    }
                }
                else
                {
                    //読み込み
                    if (!IB_ReadSingleRegister(hIB, 0, 0x00010034, out val, 32))
                    {
                        return false;
                    }
                    // In the default unchecked context this cast reverses the wrap, so 0xFFFFFFFF
                    // reads back as -1.
                    m_Status = (int)val;
                }
                //OSAを閉じる
                IB_Close(hIB);
            // The library is terminated here only after the register access and close have run.
            IB_Terminate();
            return true;
        }
    }
}
