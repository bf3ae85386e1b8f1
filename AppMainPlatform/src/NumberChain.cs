/*
 * Builds save file names made of the header, today's date as yyyyMMdd, an underscore and a
 * two-digit number, choosing the lowest number not yet used by files in the target folder.
 * GetNextFileNameForSave asks GetNextFileNo, which counts the folder's files with the extension
 * and lists those matching header*_*extension. GetNextIndexFromFileName then marks each number
 * found in a valid name, using IsFormatWithSave and GetNumberOnlyForDateFormat to read the
 * trailing eleven characters. The returned name carries no extension.
 */
using System;
using System.IO;

namespace AppMainPlatform
{
    public class NumberChain
    {
        private static int m_Max = 100;                  // 最大数
        private static int m_LengthDate = 8;             // 日付けフォーマットLength
        private static int m_LengthNumber = 2;           // 数値の桁数
        private static string m_numMargin = "_";         // 数値だけのマージン

        public NumberChain()
        {
        }

        /// <summary>
        /// 名称と番号でファイル名判定
        /// </summary>
        /// <param name="strHeader">接頭文字列</param>
        /// <param name="stFolder">保存先フォルダ</param>
        /// <param name="stNewFileName">新しいファイル名</param>
        /// <returns></returns>
        public static bool GetNextFileNameForSave(string strHeader, string stFolder, out string stNewFileName)
        {
            return GetNextFileNameForSave(strHeader, stFolder, FileControl.DefaultFileExt, out stNewFileName);
        }

        public static bool GetNextFileNameForSave(string strHeader, string stFolder, string stExtension, out string stNewFileName)
        {
            bool bRet = true;
            int nNewNumber = 0;

            // The limit is tested against the count of every file with the extension, not only
            // those with this header; the name is still produced when false is returned.
            if (GetNextFileNo(strHeader, stFolder, stExtension, ref nNewNumber) >= m_Max)
            {
                bRet = false;
            }

            // Number 7 becomes "07", giving header + yyyyMMdd + "_07".
            string strNum = string.Format("{0:00}", nNewNumber);
            DateTime dtNow = DateTime.Now;
            string strYear = dtNow.Year.ToString("###0");
            string strMonth = dtNow.Month.ToString("00");
            string strDay = dtNow.Day.ToString("00");
            stNewFileName = strHeader + strYear + strMonth + strDay + m_numMargin + strNum;

            return bRet;
        }

        /// <summary>
        /// この関数で取得した値がそのままファイル番号として扱われるとは限りません。
        /// GetNextIndexFromFileName関数と組み合わせて、ファイル番号をゲットしてください。
        /// </summary>
        /// <param name="strHeader">接頭文字列</param>
        /// <param name="stFolder">保存先フォルダ</param>
        /// <param name="stExtension">拡張子</param>
        /// <returns></returns>
        private static int GetNextFileNo(string strHeader, string stFolder, string stExtension, ref int nNewNumber)
        {
            int nCount = 0;

            try
            {

                // If the lookup throws, the error is logged and the count gathered so far is
                // returned (0 when the first listing failed), while nNewNumber keeps its incoming
                // value.
                DirectoryInfo d = new DirectoryInfo(stFolder);

                // バタッキ注意。
                nCount = d.GetFiles("*" + stExtension).Length;

                // 条件に合った物をピックアップ
                FileInfo[] fileArr = d.GetFiles(strHeader + "*" + m_numMargin + "*" + stExtension);

                // 新しい番号をゲットして返却
                nNewNumber = GetNextIndexFromFileName(fileArr);

            }
            catch (Exception exp)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "NumberChain",
                            "GetNextFileNo -> " + exp.Message );

                return nCount;
            }
            return nCount;
        }

        /// <summary>
        /// ファイル一覧から新しい番号をゲットする関数。
        /// このを関数が返却した値が、ファイル番号として機能します。
        /// ファイル一覧を検査し、まだ使っていない番号を使用（欠番も使用されます）
        /// </summary>
        /// <param name="fileArr"></param>
        /// <returns></returns>
        private static int GetNextIndexFromFileName(FileInfo[] fileArr)
        {
            int nNewNumber = 0;
            int nNowNumber = 0;

            // 023で二桁なので、99まで保持できればよい。
            bool[] bExistNumber = new bool[m_Max];

            // Numbers are gathered from files of any date, so a number used on an earlier day is
            // still skipped today. Names ending in _00 and _02 mark slots 0 and 2, and the scan
            // below returns 1.
            foreach (FileInfo fiWk in fileArr)
            {
                string stFile = Path.GetFileNameWithoutExtension(fiWk.FullName);

                // 判断
                if (IsFormatWithSave(ref stFile, ref nNowNumber))
                {
                    bExistNumber[nNowNumber] = true;
                }
                else
                {
                    continue;
                }
            }

            // fileArrに番号を検査
            for (int x = 0; x < m_Max; x++)
            {
                // If all 100 slots are taken, the loop finds none and 0 is returned.
                if (!bExistNumber[x])
                {
                    nNewNumber = x;
                    break;
                }
            }

            return nNewNumber;
        }

        private static bool IsFormatWithSave(ref string fileName, ref int nNo)
        {
            bool bRet = true;
            // 8 date characters + 1 underscore + 2 digits = 11; shorter names cannot hold the
            // pattern.
            int nMaxLen = m_LengthDate + m_numMargin.Length + m_LengthNumber;;

            // ファイル名の長さで不適合
            if (fileName.Length < nMaxLen)
            {
                return (false);
            }
            // fileName is passed by ref, so the caller's string is replaced by its last 11
            // characters.
            fileName = GetNumberOnlyForDateFormat(fileName);

            try
            {
                // 先頭が日付けか確認
                string day = fileName.Substring(0, m_LengthDate);
                // Characters 0 to 7 must parse as a yyyyMMdd date or ParseExact throws and the
                // name is rejected; character 8 must be the underscore; characters 9 and 10 are
                // the number.
                string keyMargin = fileName.Substring(m_LengthDate, m_numMargin.Length);
                string num = fileName.Substring(m_LengthDate + m_numMargin.Length);
                string strFormat = "yyyyMMdd";

                // 変換できれば日付け
                DateTime dFormat = DateTime.ParseExact(day, strFormat, null);

                // A wrong separator only marks the result false; the number is still parsed into
                // nNo.
                if (keyMargin.CompareTo(m_numMargin) != 0)
                {
                    bRet = false;
                }

                // 数値なのか？
                nNo = Int16.Parse(num);

            }
            catch (Exception exp)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "NumberChain",
                            "IsFormatWithSave -> " + exp.Message );
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// ファイル名から番号のみを抜き出す
        /// </summary>
        /// <returns></returns>
        private static string GetNumberOnlyForDateFormat(string fileName)
        {
            // 番号と日付けのみ抜き出し（保護文字以下は削除）
            int nAllLen = fileName.Length;
            int DataLen = m_LengthDate + m_numMargin.Length + m_LengthNumber;

            // Keeps the trailing 11 characters, so any header text before the date is ignored; the
            // caller checks the length first, otherwise Substring would throw.
            return fileName.Substring(nAllLen - DataLen);
        }
    }
}
