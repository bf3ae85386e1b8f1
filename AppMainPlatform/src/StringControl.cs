/*
 * Truncates and inspects strings by their Shift_JIS byte length rather than their character count,
 * so a two-byte character counts as two. Both truncating helpers end in MidByte, which cuts the
 * encoded bytes and decodes them back.
 */
using System.Text;

namespace AppMainPlatform
{
    public class StringControl
    {
        // 既定の文字列長
        private static int m_LengthString = 15;

        public StringControl()
        {
        }

        /// <summary>
        /// 引数nGetLenthの文字列の長さを取得する関数。（最後に...は付けない）
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="nGetLenth"></param>
        /// <returns></returns>
        public static string GetByteStringFromStart(string strSource, int nGetLenth)
        {
            // 取得パラメーターがおかしい場合
            if (strSource == null || strSource.Length < 1 || nGetLenth < 1)
            {
                return "";
            }

            return MidByte(strSource, 0, nGetLenth);
        }

        /// <summary>
        /// 引数の文字列が一定数を超えた場合に、末尾を...に置き換え。（末尾は'...'付けます）
        /// </summary>
        /// <param name="strSource">対象の文字列</param>
        /// <param name="nGetLenth">許容値</param>
        /// <returns>...付きの文字列</returns>
        public static string GetByteStringFromStartContinue(string strSource, int nGetLenth)
        {
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            string strClip = "...";

            // 特に設定されていない場合、m_LengthStringを使う。
            if (nGetLenth < 0)
            {
                // A negative limit selects the default of 15 bytes; 0 is kept as given.
                nGetLenth = m_LengthString;
            }

            // 処理のしやすさの為、バイトで計算
            int nSetLenth = enc.GetByteCount(strSource);

            // 表示できる長さ
            if (nGetLenth >= nSetLenth)
            {
                return strSource;
            }

            // Reserves three bytes for "...": a 20-byte string with limit 15 keeps 12 bytes plus
            // the dots. With limit 0 the remainder is -3, the prefix is empty and only "..." is
            // returned.
            nGetLenth -= strClip.Length;

            return GetByteStringFromStart(strSource, nGetLenth) + strClip;
        }

        public static bool IsHankakuString(string strSource)
        {
            bool bRet = false;

            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            int nGetByte = enc.GetByteCount(strSource);

            // A character that encodes to one byte adds one to each count, so "ABC" gives true and
            // any two-byte character makes the counts differ.
            if (nGetByte == strSource.Length)
            {
                bRet = true;
            }

            return bRet;
        }

        public static string MidByte(string stTarget, int iStart, int iByteSize)
        {
            Encoding csEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] bBuffer = csEnc.GetBytes(stTarget);

            // 文字数調整
            if (bBuffer.Length < iStart + iByteSize)
            {
                // Clamps the size to the buffer's end: "abc" with size 10 decodes only 3 bytes.
                // The cut is by bytes, so a two-byte character can be split.
                iByteSize = bBuffer.Length - iStart;
            }

            return csEnc.GetString(bBuffer, iStart, iByteSize);
        }



    }
}
