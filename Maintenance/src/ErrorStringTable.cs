/*
 * Keeps a static table that maps ERROR_ID numbers to message texts and returns the English text
 * for a given id. InitErrString must run before any lookup. It allocates the 60-slot array, gives
 * each slot an ERROR_STR_TBL and fills 46 of them through Set. Until then the static array
 * reference is null, so GetErrString would throw a NullReferenceException. GetErrString scans the
 * first ERROR_ID_MAX slots for a matching ErrorID, so the id stored in a slot decides the result,
 * not the slot's position. Calling InitErrString again replaces the whole table with new objects.
 */
using System;

namespace Maintenance
{
    public class ErrorStringTable
    {
        /// <summary>
        /// Identifiers passed to GetErrString. Success messages such as DataWriteSuccess,
        /// Download_success and Nios2_Reset_success share this enum and the table with the error
        /// ids, and the lookup treats them exactly alike.
        /// </summary>
        public enum ERROR_ID
        {
            /// <summary>
            /// Numbering starts at 1, so no ERROR_ID member has the value 0. The explicit values
            /// run from 1 through 47 without gaps.
            /// </summary>
            ERROR_PassWord = 1,						// /*パスワードが違います*/
            ERROR_ReadFirmwareFaild = 2,			// /*Firmwareの読み込みに失敗しました。*/
            ERROR_Calibration_read = 3,				// /*校正ファイルの読み込みに失敗しました*/
            DataWriteSuccess = 4,					// /*データの書き込みが完了しました。*/
            ERROR_DownloadCalibration = 5,			// /*校正ファイルのダウンロードに失敗しました。*/
            ERROR_DownloadFirmware = 6,				// /*Firmwareファイルのダウンロードに失敗しました。*/
            ERROR_DownloadFPGABackup = 7,			// /*FPGA Backupファイルのダウンロードに失敗しました。*/
            ERROR_DownloadFPGA = 8,					// /*FPGAファイルのダウンロードに失敗しました。*/
            ERROR_DownloadFRAM_Meas = 9,			// /*FRAM(Measのダウンロードに失敗しました。*/
            ERROR_DownloadFRAM_Opt = 10,			// /*FRAM(Optのダウンロードに失敗しました。*/
            ERROR_DownloadFRAM_SLD = 11,			// /*FRAM(SLDのダウンロードに失敗しました。*/
            ERROR_Select_file = 12,					// /*選択したファイルは使用できません。*/
            ERROR_LCD_Data_save = 13,				// /*LCDデータの保存に失敗しました。*/
            ERROR_Parameter_File_save = 14,			// /*ファイルの保存に失敗しした。*/
            ERROR_Firmware_file_read = 15,			// /*Firmwareファイルの読み込みに失敗しました。*/
            ERROR_FPGA_file_read = 16,				// /*FPGAファイルの読み込みに失敗しました。*/
            ERROR_FRAM_Meas_file_read = 17,			// /*FRAM(Measファイルの読み込みに失敗しました。*/
            ERROR_FRAM_Opt_file_read = 18,			// /*FRAM(Optファイルの読み込みに失敗しました。*/
            ERROR_Hard_Option__0_to_32 = 19,		// /*ハードオプション数の設定範囲は0から32まです。*/
            ERROR_LCD_Setting_1_to_100 = 20,		// /*LCDの設定範囲は1から100までです。
            ERROR_Nios2_Reset = 21,					// /*Nios2のリセットに失敗しました。*/
            ERROR_Select_Calibration_file = 22,		// /*校正ファイルが選択されてません。*/
            ERROR_Select_Firmware_file = 23,		// /*Firmwareファイルが選択されてません。*/
            ERROR_Select_FPGA_file = 24,			// /*FPGAファイルが選択されてません*/。
            ERROR_Select_FPGA_BackUp_file = 25,		// /*FPGA Backupファイルが選択されてません。*/
            ERROR_Read_data = 26,					// /*データの読み込みに失敗しました。*/
            ERROR_Parameter_File_read = 27,			// /*パラメータファイルの読み込みに失敗しました。*/
            ERROR_Read_FPGA_Backup_data = 28,		// /*FPGA Backupデータの読み込みに失敗しました。*/
            ERROR_Read_FPGA_data = 29,				// /*FPGAデータの読み込みに失敗しました。*/
            ERROR_Read_FRAM_Meas_data = 30,			// /*FRAM(Meas)の読み込みに失敗しました。*/
            ERROR_Read_FRAM_Opt_data = 31,			// /*FRAM(Opt)の読み込みに失敗しました。*/
            ERROR_Read_FRAM_SLD_data = 32,			// /*FRAM(SLD)の読み込みに失敗しました。*/
            ERROR_Read_Optical = 33,				// /*光学部の読み込みに失敗しました。*/
            ERROR_Read_Running_Time_failed = 34,	// /*Running Timeの読み込みに失敗しました。*/
            ERROR_Select_file_not_use = 35,			// /*選択したファイルは使用できません。*/
            ERROR_Soft_License_Range = 36,			// /*ライセンス数の設定範囲は0から20までです。*/
            ERROR_Soft_Option_Range = 37,			// /*ソフトオプション数の設定範囲は0から32まです。*/
            ERROR_Version_read = 38,				// /*バージョンの読み込みに失敗しました。*/
            ERROR_Write_Running_Time_failed = 39,	// /*Running Timeの書き込みに失敗しました。*/
            Download_success = 40,					// /*ダウンロードが完了しました。
            Nios2_Reset_success = 41,				// /*Nios2のリセットが完了しました。*/
            ERROR_FPGA_Backup_file_read = 42,		// /*FPGA Backupファイルの読み込みに失敗しました。*/
            ERROR_Read_FRAM_SLD_file = 43,			// /*FPGA Backupファイルの読み込みに失敗しました。*/
            ERROR_Read_LCD_Data = 44,				// /*LCDの読み込みに失敗しました。*/
            ERROR_write_data = 45,					// /*データの書き込みに失敗しました。*/
            ERROR_File_save = 46,					// /*ファイルの保存に失敗しました。*/
            ERROR_Write_Data_missing = 47,			// /*入力が不足しています。*/


            /// <summary>
            /// Takes the value 48, one past the last explicit member, and serves as the scan bound
            /// in GetErrString rather than as a message id. It is smaller than the 60 slots that
            /// InitErrString allocates.
            /// </summary>
            ERROR_ID_MAX
        };

        // エラー文字列テーブル
        private	static ERROR_STR_TBL[]	m_ErrorStrTable;


        /// <summary>
        /// All state and both methods are static, so an instance carries nothing and constructing
        /// one does not build the table; InitErrString has to be called on its own.
        /// </summary>
        public ErrorStringTable()
        {
        }

        // エラー文字列テーブルの初期化
        public static void InitErrString()
        {
            // The size 60 is a literal, not derived from ERROR_ID_MAX. If enough enum members were
            // added for ERROR_ID_MAX to reach 61, the scan in GetErrString would read slot 60 and
            // throw IndexOutOfRangeException, so this size and the loop bound below have to grow
            // with the enum.
            m_ErrorStrTable = new ERROR_STR_TBL[60];
            // Runs over all 60 slots before any Set call. Every slot GetErrString reads then holds
            // an object of its own, including slot 4 and slots 47 to 59, which no Set call below
            // touches.
            for (int count = 0; count < 60; count++)
            {
                // The Set calls that follow place entries by slot, and their last argument is the
                // ERROR_ID number. That number matches the slot index only in places: slots 0 to 3
                // are passed 1 to 4, slot 14 is passed 46, slots 24 to 27 are passed 25, 24, 27
                // and 26, slots 42 to 44 are passed 44, 42 and 43, and slot 46 is passed 47.
                // GetErrString's search does not rely on position.
                m_ErrorStrTable[count] = new ERROR_STR_TBL();
            }

            // パスワードが異なる
            m_ErrorStrTable[0].Set("/*パスワードが違います*/", "Error password", 1);
            // Firmwareの読み込みに失敗しました
            m_ErrorStrTable[1].Set("/*Firmwareの読み込みに失敗しました。*/", "Failed in reading Firmware.", 2);
            // 校正ファイルの読み込みに失敗しました
            m_ErrorStrTable[2].Set("/*校正ファイルの読み込みに失敗しました*/", "Failed in reading Calibration file.", 3);
            // データの書き込みが完了しました
            m_ErrorStrTable[3].Set("データの書き込みが完了しました。*/", "Data write success.", 4);
            // 校正ファイルのダウンロードに失敗しました。
            m_ErrorStrTable[5].Set("/*校正ファイルのダウンロードに失敗しました。*/", "Failed in the download of Calibration.", 5);
            // Firmwareファイルのダウンロードに失敗しました。
            m_ErrorStrTable[6].Set("/*Firmwareファイルのダウンロードに失敗しました。*/", "Failed in the download of Firmware.", 6);
            // FPGA Backupファイルのダウンロードに失敗しました
            m_ErrorStrTable[7].Set("/*FPGA Backupファイルのダウンロードに失敗しました。*/", "Failed in the download of FRAMDownload FPGA Backup.", 7);
            // FPGAファイルのダウンロードに失敗しました。
            m_ErrorStrTable[8].Set("/*FPGAファイルのダウンロードに失敗しました。*/", "Failed in the download of FRAMDownload FPGA Faild.", 8);
            // FRAM(Measのダウンロードに失敗しました。
            m_ErrorStrTable[9].Set("/*FRAM(Measのダウンロードに失敗しました。*/", "Failed in the download of FRAMDownload FRAM(Meas).", 9);
            // FRAM(Optのダウンロードに失敗しました。
            m_ErrorStrTable[10].Set("/*FRAM(Optのダウンロードに失敗しました。*/", "Failed in the download of FRAMDownload FRAM(Opt).", 10);
            // FRAM(SLD)のダウンロードに失敗しました
            m_ErrorStrTable[11].Set("/*FRAM(SLDのダウンロードに失敗しました。*/", "Failed in the download of FRAM(SLD) Faild.", 11);
            // 選択したファイルは使用できません
            m_ErrorStrTable[12].Set("/*選択したファイルは使用できません。*/", "Selected file cannot be used.", 12);
            // LCDデータの保存に失敗しました
            m_ErrorStrTable[13].Set("/*LCDデータの保存に失敗しました。*/", "Failed in saving LCD Data.", 13);
            // ファイルの保存に失敗しました
            m_ErrorStrTable[14].Set("/*ファイルの保存に失敗しした。*/", "Failed in saving file.", 46);
            // Firmwareファイルの読み込みに失敗しました
            m_ErrorStrTable[15].Set("/*Firmwareファイルの読み込みに失敗しました。*/", "Failed in reading Firmware file.", 15);
            // FPGAファイルの読み込みに失敗しました
            m_ErrorStrTable[16].Set("/*FPGAファイルの読み込みに失敗しました。*/", "Failed in reading FPGA file.", 16);
            // FRAM(Measファイルの読み込みに失敗しました
            m_ErrorStrTable[17].Set("/*FRAM(Measファイルの読み込みに失敗しました。*/", "Failed in reading FRAM(Meas) file.", 17);
            // FRAM(Optファイルの読み込みに失敗しました
            m_ErrorStrTable[18].Set("/*FRAM(Optファイルの読み込みに失敗しました。*/", "Failed in reading FRAM(Opt) file.", 18);
            // ハードオプション数の設定範囲は
            m_ErrorStrTable[19].Set("/*ハードオプション数の設定範囲は0から32まです。*/", "Hard Option (0 to 32).", 19);
            // LCDの設定範囲は1から100までです。
            m_ErrorStrTable[20].Set("/*LCDの設定範囲は1から100までです。", "LCD Setting(1 to 100).", 20);
            // Nios2のリセットに失敗しました
            m_ErrorStrTable[21].Set("/*Nios2のリセットに失敗しました。*/", "Faild in reset Nios2.", 21);
            // 校正ファイルが選択されてません。
            m_ErrorStrTable[22].Set("/*校正ファイルが選択されてません。*/", "Selected Calibration file cannot be used.", 22);
            // Firmwareファイルが選択されてません。
            m_ErrorStrTable[23].Set("/*Firmwareファイルが選択されてません。*/", "Selected Firmware file cannot be used.", 23);
            // FPGA Backupファイルが選択されてません。
            m_ErrorStrTable[24].Set("/*FPGA Backupファイルが選択されてません。*/", "Selected FPGA Backup file cannot be used.", 25);
            // FPGAファイルが選択されてません。
            m_ErrorStrTable[25].Set("/*FPGAファイルが選択されてません*/。", "Selected FPGA file cannot be used.", 24);
            // パラメータファイルの読み込みに失敗しました。
            m_ErrorStrTable[26].Set("/*パラメータファイルの読み込みに失敗しました。*/", "Parameter File read faild cannot be used.", 27);
            // データの読み込みに失敗しました
            m_ErrorStrTable[27].Set("/*データの読み込みに失敗しました。*/", "Failed in reading data.", 26);
            // FPGA Backupデータの読み込みに失敗しました
            m_ErrorStrTable[28].Set("/*FPGA Backupデータの読み込みに失敗しました。*/", "Failed in reading FPGA Backup.", 28);
            // FPGAデータの読み込みに失敗しました。
            m_ErrorStrTable[29].Set("/*FPGAデータの読み込みに失敗しました。*/", "Failed in reading FPGA data.", 29);
            // FRAM(Measの読み込みに失敗しました。
            m_ErrorStrTable[30].Set("/*FRAM(Meas)の読み込みに失敗しました。*/", "Failed in reading FRAM(Meas).", 30);
            // FRAM(Optの読み込みに失敗しました。
            m_ErrorStrTable[31].Set("/*FRAM(Opt)の読み込みに失敗しました。*/", "Failed in reading FRAM(Opt).", 31);
            // FRAM(SLD)の読み込みに失敗しました
            m_ErrorStrTable[32].Set("/*FRAM(SLD)の読み込みに失敗しました。*/", "Failed in reading FRAM(SLD).", 32);
            // 光学部の読み込みに失敗しました
            m_ErrorStrTable[33].Set("/*光学部の読み込みに失敗しました。*/", "Failed in reading Optical.", 33);
            // Running Timeの読み込みに失敗しました
            m_ErrorStrTable[34].Set("/*Running Timeの読み込みに失敗しました。*/", "Failed in reading Running Time failed.", 34);
            // 選択したファイルは使用できません。
            m_ErrorStrTable[35].Set("/*選択したファイルは使用できません。*/", "Select file cannot be used.", 35);
            // ライセンス数の設定範囲は
            m_ErrorStrTable[36].Set("/*ライセンス数の設定範囲は0から20までです。*/", "Soft License (0 to 20).", 36);
            // ソフトオプション数の設定範囲は０から
            m_ErrorStrTable[37].Set("/*ソフトオプション数の設定範囲は0から32まです。*/", "Soft Option (0 to 32).", 37);
            // バージョンの読み込みに失敗しました
            m_ErrorStrTable[38].Set("/*バージョンの読み込みに失敗しました。*/", "Failed in reading Version.", 38);
            // Running Timeの書き込みに失敗しました
            m_ErrorStrTable[39].Set("/*Running Timeの書き込みに失敗しました。*/", "Failed in writing Running Time.", 39);
            // ダウンロードが完了しました
            m_ErrorStrTable[40].Set("/*ダウンロードが完了しました。*/", "Download success.", 40);
            // Nios2のリセットが完了しました
            m_ErrorStrTable[41].Set("/*Nios2のリセットが完了しました。*/", "Nios2 Reset success.", 41);
            // FPGA Backupファイルの読み込みに失敗しました
            m_ErrorStrTable[43].Set("/*FPGA Backupファイルの読み込みに失敗しました。*/", "Failed in reading FPGA Backup file.", 42);
            // FPGA Backupファイルの読み込みに失敗しました
            m_ErrorStrTable[44].Set("/*FPGA Backupファイルの読み込みに失敗しました。*/", "Failed in reading FRAM(SLD) file.", 43);
            // LCDの読み込みに失敗しました
            m_ErrorStrTable[42].Set("/*LCDの読み込みに失敗しました。*/", "Failed in readingLCD.", 44);
            // データの書き込みに失敗しました
            m_ErrorStrTable[45].Set("/*データの書き込みに失敗しました。*/", "Failed in writing data.", 45);
            // 入力が不足しています
            m_ErrorStrTable[46].Set("/*入力が不足しています。*/", "Several items are missing.", 47);
        }


        // メッセージ取得
        public static string GetErrString(ERROR_ID nErrorID)
        {
            // The bound is (int)ERROR_ID.ERROR_ID_MAX, which is 48, so slots 0 to 47 are read in
            // order on every call. Example: ERROR_Read_LCD_Data converts to 44, and the loop
            // compares 44 with the ErrorID of slot 0, then slot 1 and so on, returning at the
            // first equal one.
            for (int count = 0; count < (int)ERROR_ID.ERROR_ID_MAX; count++)
            {
                // Both sides are compared as int, so any int cast to ERROR_ID is looked up the
                // same way, including values outside the enum. If two slots share an id, the lower
                // slot wins.
                if (m_ErrorStrTable[count].ErrorID == (int)nErrorID)
                {
                    // Only the English text is returned. The Japanese text given as the first
                    // argument of each Set call is not read by this method.
                    return m_ErrorStrTable[count].strErrorMsgEN;
                }
            }
            // Reached when no scanned slot's ErrorID equals the requested number. Callers then
            // receive this fixed text rather than null or an exception.
            return "Internal error.";
        }
    }
}
