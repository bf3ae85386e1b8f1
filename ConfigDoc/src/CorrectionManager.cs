/*
 * Keeps the active amplitude-correction table, loads and saves it as CSV, and passes changes to
 * the service side through the configuration document. The constructor only stores the document
 * and platform. Initialize must run next, because it fetches the parameter array that SetDelegate
 * and every handler index into. Table changes from files, SCPI data commands or the file parameter
 * replace or edit m_CommonCorrInfo and then call SetCorrectionTable; switch changes instead choose
 * a handler. Each hand-off assigns a handler to the document's ExecuteFunction and then sends the
 * EXEC_CONFIG_TOKEN_FUNC request.
 */
using System;
using System.IO;
using System.Text;
using AppMainPlatform;
using AppMainPlatform.Scpi;
using ClassLibrary;
using DCntlLibraryCs;
using static ConfigLib.SAHCS;
using System.Collections;
using AppConfig;

namespace ConfigDoc
{
    /// <summary>
    /// 振幅補正処理で使用する情報を管理するクラス
    /// </summary>
    public class CorrectionManager
    {
        /// <summary>
        /// File name, inside the parameter configuration folder, that ReadLastCorrData and
        /// WriteLastCorrData use for the last-used table.
        /// </summary>
        private const string LAST_CORR_FILE_NAME = "Correction.csv";
        private const string HEADER_STRING = "Frequency(Hz),Level(dB)";
        /// <summary>
        /// Levels are kept as integers scaled by this factor and written with three decimals, so
        /// -2.5 dB is stored as -2500 and written back as -2.500.
        /// </summary>
        private const double LEVEL_RESO = 1000d;
        private const string LEVEL_FORMAT = "F3";

        /// <summary>
        /// Indexes into m_ParamArray: the correction file parameter, the correction on/off switch,
        /// and the instrument number shown in save messages.
        /// </summary>
        private const long CORRECTION_FILE_PARAM_ID = 123;
        private const long CORRECTION_SWITCH_PARAM_ID = 8;
        private const long INSTRUMENT_NO_PARAM_ID = 5;
        /// <summary>
        /// Item number of the common parameter that persists the correction on/off state.
        /// </summary>
        private const int CORRECTION_ENABLE_ITEM = 2;
        private const long FUNCTION_OFF = 0;
        private const long FUNCTION_ON = 1;

        private ConfigurationDoc m_Doc = null;
        private Platform m_Platform = null;
        private ParamBaseDoc[] m_ParamArray = null;
        private Correction m_CommonCorrInfo = new Correction();

        /// <summary>
        /// Values for the special numeric forms in SetCorrectionData. The row is the form's integer
        /// value; column 0 is for a frequency and column 1 for a level. The first two rows match
        /// Correction's MIN and MAX limits, and the third gives zero for both.
        /// </summary>
        private long[,] m_ValueTable = {
            { -1000000000L, -100000L },
            { 400000000000L, 100000L },
            { 0, 0 }
        };

        //---------------------------------------------------------------------
        // プロパティ
        //---------------------------------------------------------------------
        public Correction CommonCorrInfo
        {
            get { return m_CommonCorrInfo; }
            set { m_CommonCorrInfo = value; }
        }

        //---------------------------------------------------------------------
        // メソッド
        //---------------------------------------------------------------------

        public CorrectionManager(ConfigurationDoc Doc)
        {
            m_Doc = Doc;
            m_Platform = m_Doc.SaPlatform;
        }

        //---------------------------------------------------------------------
        public void Initialize()
        {
            // SetDelegate indexes m_ParamArray, so it has to run after the array is fetched; any
            // table held before is replaced with an empty one.
            m_ParamArray = m_Doc.SaParamArray;
            m_CommonCorrInfo = new Correction();
            SetDelegate();
        }

        //---------------------------------------------------------------------
        public void SetDelegate()
        {
            // 補正テーブルの種別が変更された時の処理を登録
            m_ParamArray[CORRECTION_FILE_PARAM_ID].AddAfterNotification(new AfterFuncDelegate(OnCorrDataTypeChanging));
            // 補正のON/OFFが変更された時の処理を登録
            m_ParamArray[CORRECTION_SWITCH_PARAM_ID].AddAfterNotification(new AfterFuncDelegate(OnCorrSwitchChanging));
        }

        //---------------------------------------------------------------------
        public ReturnStatus ReadLastCorrData()
        {
            // 補正テーブルを読み込む
            string file = FoConf.pathParamConfig + "/" + LAST_CORR_FILE_NAME;
            // The bool result is not checked. On any read failure ReadCorrData leaves the table
            // empty, and because both message flags are false, nothing is reported.
            ReadCorrData(file, ref m_CommonCorrInfo, false, false);

            // 最終設定の補正ON/OFFを補正スイッチに設定する
            int item = CORRECTION_ENABLE_ITEM;
            long on_off = m_Platform.DataLib.PropertyCommonParameter.Get_Common_Param(item);
            // The stored value has the opposite sense of the switch. A stored FUNCTION_OFF (0)
            // gives a switch value of FUNCTION_ON (1), and any other stored value gives 0.
            // SetCorreSwitchToService applies the same inversion when saving.
            on_off = on_off == FUNCTION_OFF ? FUNCTION_ON : FUNCTION_OFF;
            ParamBaseDoc switchCorrParam = m_ParamArray[CORRECTION_SWITCH_PARAM_ID];
            // EnableDelegate is cleared before the assignment and set again only afterwards, so
            // the restored value is applied while the parameter's delegate handling is off.
            switchCorrParam.EnableDelegate = false;
            switchCorrParam.BaseValue = on_off;
            switchCorrParam.EnableDelegate = true;

            return ReturnStatus.NO_ERROR;
        }

        //---------------------------------------------------------------------
        public ReturnStatus WriteLastCorrData()
        {
            ReturnStatus result = ReturnStatus.NO_ERROR;
            string file = FoConf.pathParamConfig + "/" + LAST_CORR_FILE_NAME;

            // The outcome of WriteCorrData is not passed on: this method returns NO_ERROR either
            // way and shows no message.
            WriteCorrData(file, m_CommonCorrInfo, false, false);
            
            return result;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// 補正ファイル切替え表示時の補正データ取得
        /// </summary>
        /// <param name="id">パラメータID</param>
        /// <param name="newvalue">値</param>
        private void OnCorrDataTypeChanging(long id, object newvalue)
        {
            DocParamString param = (DocParamString)m_ParamArray[id];
            string szOldFile = param.Value;
            // Reading into a fresh Correction keeps the current table intact when the new file
            // cannot be read. On failure the user sees the read error and nothing else changes.
            // newvalue must be a string, or the cast throws.
            Correction newCorrInfo = new Correction();
            if (!ReadCorrData((string)newvalue, ref newCorrInfo, true, true))
            {
                return;
            }
            // Only a fully read file replaces the table, and SetCorrectionTable then hands it on.
            m_CommonCorrInfo = newCorrInfo;
            SetCorrectionTable();
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// 補正ON/OFF設定時の処理
        /// </summary>
        /// <param name="id">パラメータID</param>
        /// <param name="newvalue">値</param>
        private void OnCorrSwitchChanging(long id, object newvalue)
        {
            // Takes the switch value from the parameter array, not from newvalue.
            long nNewCorr = (long)((ParamBase)m_ParamArray[CORRECTION_SWITCH_PARAM_ID]).BaseValue;
            // OFF (0) selects the handler that saves both the switch state and the table; any
            // other value selects the handler that saves only the switch state.
            if (nNewCorr == FUNCTION_OFF)
            {
                m_Doc.ExecuteFunction = new ConfigurationDoc.ExecuteFunctionHandler(SetCorreSwitchAndTableToService);
            }
            else
            {
                m_Doc.ExecuteFunction = new ConfigurationDoc.ExecuteFunctionHandler(SetCorreSwitchToService);
            }
            // The handler is assigned before the request is sent, and the request's result is not
            // checked here.
            int result = AppConfig.ConfigIF.GetInstance().GetConfigIFInstance().SendReqMainte("CONFIG",
                "MGR", "EXEC_CONFIG_TOKEN_FUNC,SA");
        }
            
        //---------------------------------------------------------------------

        //---------------------------------------------------------------------
        // ファイル入出力
        //---------------------------------------------------------------------
        public bool ReadCorrData(string szFileName, ref Correction CCorrInfo, bool bIsCompMessage, bool bIsErrorMessage)
        {
            bool bResult = false;
            int index = 0;
            // The target is cleared before reading, so it is empty if the header check or any
            // later row fails.
            CCorrInfo.Initialize();
            try
            {
                using (StreamReader file = new StreamReader(szFileName, System.Text.Encoding.Default))
                {
                    string line = file.ReadLine();
                    // The first line must equal HEADER_STRING exactly, including case and spacing;
                    // an empty file also fails here.
                    if (line == null || line != HEADER_STRING)
                    {
                        throw new FormatException();
                    }
                    while ((line = file.ReadLine()) != null)
                    {
                        string[] strArray = line.Split(',');
                        // Each row needs exactly two non-empty fields. A blank line, a missing
                        // value or a third column aborts the whole read.
                        if (strArray.Length != 2 || strArray[0].Length == 0 || strArray[1].Length == 0)
                        {
                            throw new FormatException();
                        }
                        // long.Parse and double.Parse use the current culture. Text that is not
                        // numeric, or a value out of range, throws and ends the read.
                        long x = long.Parse(strArray[0]);
                        double dY = double.Parse(strArray[1]);
                        // dY値は四捨五入し、小数点以下3位までの桁になった数に1000を掛ける。
                        int y = (int)Math.Round(dY * LEVEL_RESO);
                        // Rows go to indexes 0, 1, 2 and so on in file order. SetCorrData fails
                        // for a 4097th row or for a value outside Correction's limits, and that
                        // rejects the whole file.
                        if (!CCorrInfo.SetCorrData(index, x, y))
                        {
                            throw new FormatException();
                        }
                        index++;
                    }
                    // The completion message is sent only after every row has been stored.
                    if (bIsCompMessage)
                    {
                        ErrorControlCommon.SendMessage(ErrorCode.SaveRecall_Completed);
                    }
                    bResult = true;
                }
            }
            catch
            {
                // Every exception lands here, including a missing file, an access error and the
                // FormatExceptions raised above. The error is shown only when requested.
                if (bIsErrorMessage)
                {
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadError);
                }
            }
            if (!bResult)
            {
                // No partly loaded table is left behind on failure. A file holding only the header
                // succeeds with an empty table.
                CCorrInfo.Initialize();
            }
            return bResult;
        }

        /// <summary>
        /// 補正テーブルファイル保存OnSave()
        /// </summary>
        public ReturnStatus OnSaveCorrectionTable(string szFileName)
        {
            ReturnStatus result = ReturnStatus.NO_ERROR;
            // Saves the current table with completion and error messages, and turns a false result
            // into ERROR.
            if (!WriteCorrData(szFileName, m_CommonCorrInfo, true, true))
            {
                result = ReturnStatus.ERROR;
            }
            return result;
        }

        //---------------------------------------------------------------------
        public bool WriteCorrData(string szFileName, Correction CCorrInfo, bool bIsCompMessage, bool bIsErrorMessage)
        {
            bool bResult = false;
            try
            {
                // Overwrites any existing file rather than appending to it.
                using (StreamWriter sw = new StreamWriter(szFileName, false, System.Text.Encoding.Default))
                {
                    sw.WriteLine(HEADER_STRING);
                    // Writes only the used prefix, up to CorrDataNum, as one row per point in
                    // index order.
                    for (int i = 0; i < CCorrInfo.CorrDataNum; i++)
                    {
                        long x = CCorrInfo.CorrData[i].X;
                        int nY = CCorrInfo.CorrData[i].Y;
                        double dY = (double)nY / LEVEL_RESO;

                        // Example: X 1000000 and Y -2500 give "1000000,-2.500". Three decimals
                        // represent every stored level exactly, so reading the file back gives the
                        // same integers.
                        string str = x.ToString() + "," + dY.ToString(LEVEL_FORMAT);
                        sw.WriteLine(str);
                    }
                    if (bIsCompMessage)
                    {
                        string szMessage;
                        szMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_Completed);
                        // The completion message shows the instrument number from parameter 5 and
                        // the file name without its folder.
                        long lInstNo = (long)((ParamBase)m_ParamArray[INSTRUMENT_NO_PARAM_ID]).BaseValue;
                        string filename = Path.GetFileName(szFileName);
                        ErrorControlCommon.SendMessage(szMessage, (int)lInstNo, filename);
                    }
                    bResult = true;
                }
            }
            catch
            {
                // On any failure, such as a missing folder or a locked file, the write error is
                // shown only when asked for, and bResult stays false.
                if (bIsErrorMessage)
                {
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
                }
            }
            return bResult;
        }

        // -------------------------------------------------------------------
        // 残SCPI
        // -------------------------------------------------------------------
        #region NewScpiFunctions

        /// <summary>
        /// 補正データ設定 :SENSe:CORRection:DATA
        /// </summary>
        public ReturnStatus SetCorrectionData(object obj)
        {
            ReturnStatus result = ReturnStatus.FAILURE;

            int index = 0;
            long[] value = new long[2];
            // A full table is rejected before any parsing. A table one short of full still accepts
            // the first pair and then fails on the next one.
            if (m_CommonCorrInfo.CorrDataNum == Correction.MAX_DATA_NUM)
            {
                // 補正データが最大数設定済みの場合はエラーにする
                ErrorControlCommon.SendErrorOnRemote(ErrorCode.Out_of_Range);
                return result;
            }

            // 引数objにはFrequency,Levelが交互に入っている
            ArrayList arrayList = (ArrayList)obj;
            // index = i % 2 picks the slot, so even positions are frequencies and odd positions
            // are levels. A trailing frequency without a level is ignored.
            for (int i = 0; i < arrayList.Count; i++)
            {
                index = i % 2;
                // 通常数値
                if (arrayList[i] is long)
                {
                    // Plain numbers are stored without the ×1000 scaling that ReadCorrData applies
                    // to file levels.
                    value[index] = (long)arrayList[i];
                }
                // 特殊数値
                else if (arrayList[i] is SpecificNumChar)
                {
                    SpecificNumChar.NumberForm numFrom = ((SpecificNumChar)arrayList[i]).Type;
                    // Only the forms from MIN to DEF are accepted. The form's integer value picks
                    // the m_ValueTable row, so these forms must map to 0 to 2.
                    if (numFrom >= SpecificNumChar.NumberForm.MIN && numFrom <= SpecificNumChar.NumberForm.DEF)
                    {
                        value[index] = m_ValueTable[(int)numFrom, index];
                    }
                    else
                    {
                        ErrorControlCommon.SendErrorOnRemote(ErrorCode.RMT_ParameterError);
                        return result;
                    }
                }
                else
                {
                    ErrorControlCommon.SendErrorOnRemote(ErrorCode.RMT_ParameterError);
                    return result;
                }
                // Frequency,Levelの順に入出力しているので、偶数の場合待つ
                if (index == 1)
                {
                    // Each complete pair is appended at CorrDataNum. Pairs already appended stay
                    // in the table when a later item fails, and no service update is made for
                    // them.
                    if (!m_CommonCorrInfo.SetCorrData(m_CommonCorrInfo.CorrDataNum, value[0], (int)value[1]))
                    {
                        ErrorControlCommon.SendErrorOnRemote(ErrorCode.RMT_ParameterError);
                        return result;
                    }
                }
            }
            // Reached only when every item was accepted.
            result = SetCorrectionTable();
            return result;
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// 補正データ解除 :SENSe:CORRection:DATA:CLEar
        /// </summary>
        public ReturnStatus ClearCorrectionData()
        {
            ReturnStatus result = ReturnStatus.NO_ERROR;
            // Empties the table, then hands the empty table on in the same way as any other
            // change.
            m_CommonCorrInfo.Initialize();
            result = SetCorrectionTable();
            return result;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// 補正データ保存 :SENSe:CORRection:STORe
        /// </summary>
        public ReturnStatus SaveCorrectionData(string szFileName)
        {
            ReturnStatus result = ReturnStatus.NO_ERROR;
            // WriteCorrData has already shown its own error message; the remote error is sent in
            // addition.
            if (!WriteCorrData(szFileName, m_CommonCorrInfo, true, true))
            {
                ErrorControlCommon.SendErrorOnRemote(ErrorCode.SaveRecall_WriteError);
                result = ReturnStatus.ERROR;
            }
            return result;
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// 補正データ読込 :SENSe:CORRection:LOAD
        /// </summary>
        public ReturnStatus LoadCorrectionData(string szFileName)
        {
            ReturnStatus result = ReturnStatus.NO_ERROR;
            // Loading into a separate object keeps the current table when the file is bad.
            Correction newCorrInfo = new Correction();

            if (!ReadCorrData(szFileName, ref newCorrInfo, true, true))
            {
                ErrorControlCommon.SendErrorOnRemote(ErrorCode.SaveRecall_ReadError);
                result = ReturnStatus.ERROR;
            }
            else
            {
                m_CommonCorrInfo = newCorrInfo;
                result = SetCorrectionTable();
            }
            return result;
        }
        //---------------------------------------------------------------------

        /// <summary>
        /// SA内で管理している補正テーブル情報をサービスデータに設定する。
        /// 補正ON/OFF状態がONの場合のみ。
        /// </summary>
        /// <returns>補正ON/OFF状態がONの場合のみ</returns>
        private ReturnStatus SetCorrectionTable()
        {
            // Acts only when the switch parameter equals FUNCTION_OFF (0). For any other value it
            // returns NO_ERROR without sending a request.
            long nParamCorr = (long)((ParamBase)m_ParamArray[CORRECTION_SWITCH_PARAM_ID]).BaseValue;
            // 補正ONの場合のみ代入する

            if (nParamCorr == FUNCTION_OFF)
            {
                m_Doc.ExecuteFunction = new ConfigurationDoc.ExecuteFunctionHandler(SetCorrTableToService);
                int result = AppConfig.ConfigIF.GetInstance().GetConfigIFInstance().SendReqMainte("CONFIG",
                    "MGR", "EXEC_CONFIG_TOKEN_FUNC,SA");
                // A request result of 1 becomes ERROR; any other result counts as success.
                if (result == 1)
                {
                    return ReturnStatus.ERROR;
                }
            }
            return ReturnStatus.NO_ERROR;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// SA内で管理している補正ON/OFF設定をサービスデータに設定する。
        /// </summary>
        private ReturnStatus SetCorreSwitchToService()
        {
            long nParamCorr = (long)((ParamBase)m_ParamArray[CORRECTION_SWITCH_PARAM_ID]).BaseValue;

            // 最終設定で保存
            int item = CORRECTION_ENABLE_ITEM;
            // Example: switch 1 stores 0 in item 2, and switch 0 stores 1. ReadLastCorrData
            // inverts the value back on start-up.
            long on_off = (nParamCorr == FUNCTION_OFF ? FUNCTION_ON : FUNCTION_OFF);
            m_Platform.DataLib.PropertyCommonParameter.Set_Common_Param(item, on_off);
            return ReturnStatus.NO_ERROR;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// SA内で管理している補正テーブルファイル名をサービスデータに設定する。
        /// </summary>
        private ReturnStatus SetCorrTableToService()
        {
            return ReturnStatus.NO_ERROR;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// SA内で管理している補正ON/OFF設定と補正内容テーブルファイル名をサービスデータに設定する
        /// </summary>
        private ReturnStatus SetCorreSwitchAndTableToService()
        {
            // Runs the switch step first and the table step second, stopping at the first ERROR.
            if(ReturnStatus.ERROR == SetCorreSwitchToService())
            {
                return ReturnStatus.ERROR;
            }
            if (ReturnStatus.ERROR == SetCorrTableToService())
            {
                return ReturnStatus.ERROR;
            }
            return ReturnStatus.NO_ERROR;
        }
        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        #endregion

    }
}
