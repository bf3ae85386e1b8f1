using System;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Builds save names shaped as header + yyyyMMdd + "_" + two-digit number, using the lowest
    /// free number from 0 to 99.
    /// </summary>
    public class BaseNumberChain
    {
        public BaseNumberChain()
        {
        }

        //******************************************************************
        /// <summary>
        /// 新ファイル名生成
        /// </summary>
        /// <param name="strHeader">File header</param>
        /// <param name="strFolder">File intrusion destination folder</param>
        /// <param name="strExt">File Name Extension</param>
        /// <param name="stNewFileName">New FIle Name</param>
        /// <returns>bool(True: OK  False Error)</returns>
        //******************************************************************
        public static bool GetNextFileNameForSave(string strHeader, string strFolder, string strExt, out string stNewFileName)
        {
            bool ret = true;

            int nNewNumber = 0;
            // The return value counts every file with the extension in the folder, not only the
            // numbered ones; the limit below applies to that count.
            int fileNo = GetNextFileNo(strHeader, strFolder, strExt, ref nNewNumber);
            // Example: with 100 or more files of the extension, false is returned, but a name is
            // still produced.
            if (fileNo >= m_Max)
            {
                ret = false;
            }
            // Example: 7 becomes "07". Numbers of 100 or more would give three digits, but m_Max
            // keeps them to 99 or below.
            string nNo = string.Format( "{0:00}",       nNewNumber       );

            // Today's date is always used, while the number is taken from the files of every date,
            // so numbers are not restarted each day.
            System.DateTime date = System.DateTime.Now;

            string year, mon, day;
            year = date.Year.ToString("###0");
            mon  = date.Month.ToString("00");
            day  = date.Day.ToString("00");

            // Example: header "Digitize", 2 March 2024 and free number 5 give
            // "Digitize20240302_05", with no extension.
            stNewFileName = strHeader + year + mon + day + m_numMargin + nNo;

            return ret;
        }

        /// <summary>
        /// 新規ファイルに使用する番号を取得する
        /// </summary>
        /// <param name="strHeader">File header</param>
        /// <param name="strFolder">File intrusion destination folder</param>
        /// <param name="strExt">File Name Extension</param>
        /// <param name="nNewNumber">Available number</param>
        /// <returns>int(Number of files with the extension)</returns>
        private static int GetNextFileNo(string strHeader, string strFolder, string strExt, ref int nNewNumber)
        {
            int fileCnt = 0;
            try
            {
                System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(strFolder);

                // The extension is used as a suffix pattern, so strExt should include its dot.
                System.IO.FileInfo[] fileArrAll = directory.GetFiles("*" + strExt);
                fileCnt = fileArrAll.Length;

                System.IO.FileInfo[] fileArr;
                // Only names starting with the header and holding "_" are candidates; their format
                // is checked again in IsFormatWithSave.
                fileArr = directory.GetFiles(strHeader + "*" + m_numMargin + "*" + strExt);
                nNewNumber  = GetNextIndexFromFileName(fileArr);
            }
            catch (System.Exception ex)
            {
                // If the folder is missing or unreadable, 0 is returned and nNewNumber stays
                // unchanged, so the first number is used.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.BUSINESS, "NumberChain", "GetNextFileNo -> " + ex.Message);
                return fileCnt;
            }
            return fileCnt;
        }

        /// <summary>
        /// Fileのindex取得
        /// </summary>
        /// <param name="fileArr">Comparison file</param>
        /// <returns>int(Fileindex)</returns>
        private static int GetNextIndexFromFileName(System.IO.FileInfo[] fileArr)
        {
            int newNo = 0;
            int nNo   = 0;
            // A true slot marks a number already used; the index must stay below m_Max.
            bool [] NgTable = new bool[m_Max];

            foreach (System.IO.FileInfo file in fileArr)
            {
                string fileName = System.IO.Path.GetFileNameWithoutExtension(file.FullName);
                // ファイル名 年月日_nn の形式　でない場合はスキップ
                if (IsFormatWithSave(ref fileName, ref nNo))
                {
                    // nNo is kept to 0..99 because only two characters are parsed, so indexing
                    // within 100 slots cannot overflow.
                    NgTable[nNo] = true;
                }
            }

            //昇順にチェック
            for (int i = 0; i < m_Max; i++)
            {
                if (!NgTable[i])
                {
                    //初めて通った Index が一番若い
                    newNo = i;
                    break;
                }
            }
            return newNo;
        }

        /// <summary>
        /// Filename format conformity confirmation
        /// </summary>
        /// <param name="fileName">FileName</param>
        /// <param name="nNo">no of use if decided to compat</param>
        /// <returns>bool (if compat then true)</returns>
        private static bool IsFormatWithSave(ref string fileName, ref int nNo)
        {
            bool ret = true;
            int nLength = m_LengthDate + m_numMargin.Length + m_LengthNumber;

            // Names shorter than date + margin + number (11 characters) cannot hold the suffix.
            if (fileName.Length < nLength)
            {
                return false;
            }

            // Only the last 11 characters are checked, so the header part is ignored here.
            fileName = GetNumberOnlyForDateFormat(fileName);

            try
            {
                string header = fileName.Substring(0, m_LengthDate);
                string margin = fileName.Substring(m_LengthDate, m_numMargin.Length);
                string number = fileName.Substring(m_LengthDate + m_numMargin.Length);

            string dtTemp = "yyyyMMdd";

                // This throws for a date that is not valid, and the catch then rejects the name;
                // the result is not used otherwise.
                DateTime.ParseExact(header, dtTemp, null);

                //*******************************************
                // マージン判定
                if (margin.CompareTo(m_numMargin) != 0)
                {
                    ret = false;
                }
                // This runs even when the margin check failed, so nNo is updated for a name that
                // is rejected.
                nNo = short.Parse(number);
            }

            catch (System.Exception ex)
            {
                // Bad dates or numbers that are not digits are only logged; the file is then
                // treated as not numbered.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.BUSINESS, "NumberChain", "IsFormatWithSave -> " + ex.Message);
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Extract the last substream where there are more than total number of digits
        /// </summary>
        /// <param name="fileName">FileName</param>
        /// <returns> String(Returns the last character string)</returns>
        private static string GetNumberOnlyForDateFormat(string fileName)
        {
            int nLen = fileName.Length;
            int numLen1 = m_LengthDate + m_numMargin.Length + m_LengthNumber;
            // This takes the suffix from the end. Example: "Digitize20240302_05" gives
            // "20240302_05".
            return fileName.Substring(nLen - numLen1);

        }

        /// <summary>Maximum number(Hardware limit)</summary>
        private static int m_Max = 100;
        /// <summary>Character count of data section</summary>
        private static int m_LengthDate = 8;
        /// <summary>Character count of number section</summary>
        private static int m_LengthNumber = 2;
        /// <summary>Header and data time section and, number of characters in the time time margin section</summary>
        private static string m_numMargin = "_";
    }
}
