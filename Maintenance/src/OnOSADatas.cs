namespace Maintenance
{
    /// <summary>
    /// OSAインスンタンス作成クラス
    /// </summary>
    public class OnOSADatas
    {
        /// <summary>
        /// Every field stays null until DataInitialize runs, so each Get...Instance method returns
        /// null before that call.
        /// </summary>
        private FirmwareDataFlash       m_FirmwareDataFlash;
        private FPGABackupDataFlash     m_FPGABackupDataFlash;
        private FPGADataFlash           m_FPGADataFlash;
        private MainUnitDataFRAM        m_MainUnitDataFRAM;
        private OpticalDataFRAM         m_OpticalDataFRAM;
        private SLDDataFRAM             m_SLDDataFRAM;

        // *****************************************************
        // ファームウェア データフラッシュROM データダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：FlashROMファームウェアデータ
        /// </summary>
        /// <returns></returns>
        public FirmwareDataFlash GetFirmwareDataFlashInstance()
        {
            // Returns the same object on every call; no new instance is created here.
            return m_FirmwareDataFlash;
        }

        // *****************************************************
        // FPGAバックアップ データフラッシュROM データダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：FPGAバックアップデータ
        /// </summary>
        /// <returns></returns>
        public FPGABackupDataFlash GetFPGABackupDataFlashInstance()
        {
            return m_FPGABackupDataFlash;
        }

        // *****************************************************
        // FPGA データフラッシュROM データダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：FPGAデータ
        /// </summary>
        /// <returns></returns>
        public FPGADataFlash GetFPGADataFlashInstance()
        {
            return m_FPGADataFlash;
        }

        // *****************************************************
        // 装置本体 FRAMデータダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：装置本体FRAMデータ
        /// </summary>
        /// <returns></returns>
        public MainUnitDataFRAM GetMainUnitDataFRAMInstance()
        {
            // Every caller shares this one main-unit object, so a read through one caller replaces
            // the buffer that all others see.
            return m_MainUnitDataFRAM;
        }

        // *****************************************************
        // 光学・モニタ系ボード FRAMデータダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：光学・モニタ系ボードFRAMデータ
        /// </summary>
        /// <returns></returns>
        public OpticalDataFRAM GetOpticalDataFRAMInstance()
        {
            return m_OpticalDataFRAM;
        }

        // *****************************************************
        // SLDボード FRAMデータダウンロード用
        // *****************************************************
        /// <summary>
        /// リファレンスのみ作成
        /// コンストラクタ：SLDボードFRAMデータ
        /// </summary>
        /// <returns></returns>
        public SLDDataFRAM GetSLDDataFRAMInstance()
        {
            return m_SLDDataFRAM;
        }

        /// <summary>
        /// コンストラクタ：FlashROMファームウェアデータ
        /// </summary>
        private void FirmwareDataFlashInitialize()
        {
            this.m_FirmwareDataFlash = new FirmwareDataFlash();
        }

        /// <summary>
        /// コンストラクタ：FPGAバックアップデータ
        /// </summary>
        private void FPGABackupDataFlashInitialize()
        {
            this.m_FPGABackupDataFlash = new FPGABackupDataFlash();
        }

        /// <summary>
        /// コンストラクタ：FPGAデータ
        /// </summary>
        private void FPGADataFlashInitialize()
        {
            this.m_FPGADataFlash = new FPGADataFlash();
        }

        /// <summary>
        /// コンストラクタ：装置本体FRAMデータ
        /// </summary>
        private void MainUnitDataFRAMInitialize()
        {
            // Calling DataInitialize again replaces this object, and any buffer loaded into the
            // old one is no longer reachable through this class.
            this.m_MainUnitDataFRAM = new MainUnitDataFRAM();
        }

        /// <summary>
        /// コンストラクタ：光学・モニタ系ボードFRAMデータ
        /// </summary>
        private void OpticalDataFRAMInitialize()
        {
            this.m_OpticalDataFRAM = new OpticalDataFRAM();
        }

        /// <summary>
        /// コンストラクタ：SLDボードFRAMデータ
        /// </summary>
        private void SLDDataFRAMInitialize()
        {
            this.m_SLDDataFRAM = new SLDDataFRAM();
        }

        /// <summary>
        /// リファレンス作成メソッド
        /// </summary>
        public void DataInitialize()
        {
            //ファームウェア データフラッシュROM データダウンロード用
            //FlashROMファームウェアデータ・リファレンス作成
            this.FirmwareDataFlashInitialize(); 

            //FPGAバックアップ データフラッシュROM データダウンロード用
            //FPGAバックアップデータ・リファレンス作成
            this.FPGABackupDataFlashInitialize();

            //FPGA データフラッシュROM データダウンロード用
            //FPGAデータ・リファレンス作成
            this.FPGADataFlashInitialize();

            // 装置本体 FRAMデータダウンロード用
            //装置本体FRAMデータ・リファレンス作成
            this.MainUnitDataFRAMInitialize();

            // 光学・モニタ系ボード FRAMデータダウンロード用
            //光学・モニタ系ボードFRAMデータ・リファレンス作成
            this.OpticalDataFRAMInitialize();

            // SLDボード FRAMデータダウンロード用
            //SLDボードFRAMデータ・リファレンス作成
            this.SLDDataFRAMInitialize();
        }
    }
}
