/*
 * Static string helpers for SCPI text: they derive a short mnemonic from a long keyword, strip a
 * set of characters from a string, and expand a parenthesised number list such as (1:3,5) into an
 * int array. The three methods share no state, and the private constructor keeps the class from
 * being instantiated.
 */
using System;

namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// SCPI関連の文字列処理を補助するクラスです　[LOGGER保護対象可]
    /// </summary>
    public sealed class ScpiString
    {
        /// <summary>
        /// コンストラクタ　staticメソッドの為使用しない
        /// </summary>
        private ScpiString()
        {
        }
        /// <summary>
        /// SCPI形式のロングネームをショートネームに変換します
        /// </summary>
        /// <param name="longFormName">変換前のロングネーム</param>
        /// <returns>SCPI規約に基づくショートネーム</returns>
        public static string ToShortForm(string longFormName)
        {
            if (longFormName == null)
            {
                return string.Empty;
            }
            bool startVaouel = false;
            bool useNumber = false;
            int limitCount = 3; // 先頭3文字もしくは母音を除く4文字
            int analyzeCount = 1; // 検索文字数用初期値（数値付の場合後方を検索を行なう）
            int longNameLen = longFormName.Length;
            int saveLen = longNameLen;
            // Keywords of four characters or fewer are copied whole and uppercased. Longer ones
            // start from their first three characters, and their trailing digits are counted so
            // they can be re-appended after the letters.
            if (4 < longNameLen)
            {
                saveLen = limitCount;
                startVaouel = true;
                // analyzeCount ends as the number of trailing digits, for example 2 for
                // "CALCulate12" and 0 when there are none.
                for (analyzeCount = 0; char.IsNumber(longFormName[longNameLen - 1 - analyzeCount]); analyzeCount++)
                {
                    useNumber = true;
                }
            }

            System.Text.StringBuilder retShortName = new System.Text.StringBuilder(12); // LongNameの最大＋2（末尾母音保存想定）

            for (int charIndex = 0; charIndex < saveLen; charIndex++)
            {
                retShortName.Append(Char.ToUpper(longFormName[charIndex]));
            }
            // The fourth letter is added only when at least four characters precede the digits and
            // it is not A, E, I, O or U. "VOLTage" gives "VOLT" and "SOURce1" gives "SOUR1".
            // "ABC12" stays "ABC12" because only three letters precede the digits, and the vowel
            // in "DATAbase" leaves "DAT".
            if (startVaouel && (3 < longNameLen - analyzeCount))
            {
                char checkVowel = Char.ToUpper(longFormName[3]); // 先頭４文字以降の補完対象母音検索開始文字
                if ((0 != checkVowel.CompareTo('A')) && (0 != checkVowel.CompareTo('I'))
                     && (0 != checkVowel.CompareTo('U')) && (0 != checkVowel.CompareTo('E'))
                     && (0 != checkVowel.CompareTo('O')))
                {// 対象が母音でない場合のみ母音の保存を行なう
                    retShortName.Append(checkVowel);
                }
            }
            if (useNumber)
            {
                // Digits are appended in their original order, from the first trailing digit to
                // the last.
                for (int charIndex = analyzeCount; 0 < charIndex; charIndex--)
                {
                    char chNumStr = longFormName[longNameLen - charIndex];
                    retShortName.Append(chNumStr);
                }
            }
            return retShortName.ToString();
        }
        /// <summary>
        /// 指定した文字配列のTrimを行ないます
        /// </summary>
        /// <param name="str">Trim対象の文字列</param>
        /// <param name="ary">除外対象の文字配列</param>
        /// <returns>Trim済みの文字列</returns>
        public static string TrimAll(string str, char[] ary)
        {
            // Every occurrence of the listed characters is removed anywhere in the string, not
            // only at the ends: TrimAll(" a b ", new[]{' '}) gives "ab".
            System.Text.StringBuilder ret = new System.Text.StringBuilder(20);
            int maxStrLen = str.Length;
            int searchAryLen = ary.Length;
            for (int index = 0; index < maxStrLen; index++)
            {
                char checkCh = str[index];
                int searchIndex;
                for (searchIndex = 0; searchIndex < searchAryLen; searchIndex++)
                {
                    if (checkCh == ary[searchIndex])
                    {
                        break;
                    }
                }
                // The inner loop runs to the end only when no listed character matched, so the
                // character is kept.
                if (searchIndex == searchAryLen)
                {
                    ret.Append(checkCh);
                }
            }
            return ret.ToString();
        }
        /// <summary>
        /// コマンドで使用する(以下のような書式で定義された)文字列を配列化します
        /// (2,3,4,6:8) or (1:10) or (10) or (1:3,5,8:11) 
        /// </summary>
        /// <param name="checkStr">配列化する文字列</param>
        /// <param name="numListAry">value生成配列 文字列不正等で失敗の場合サイズゼロ</param>
        /// <returns>処理成功可否</returns>
        public static bool NumListStrToInt32Ary(string checkStr, out int[] numListAry)
        {
            if ((checkStr == null) || (checkStr.Length == 0))
            {
                numListAry = new int[0];
                return false;
            }

            // The whole text must be wrapped in one pair of parentheses, so "1:3" without them
            // fails.
            if ((checkStr[0] != '(') ||
                (checkStr[checkStr.Length - 1] != ')'))
            {
                numListAry = new int[0];
                return false;
            }

            // Example: "(1:3,5)" splits into "1:3" and "5", while "()" gives one empty item, which
            // fails to parse.
            string[] sepStr = checkStr.Substring(1, checkStr.Length - 2).Split(',');
            int sepStrLen = sepStr.Length;
            int retLen = 0;

            int[]      numListLen = new int[sepStrLen];
            int[] numListStartVal = new int[sepStrLen];
            bool                OK = true;
            // The first pass records each item's start value and length and sums the total, so the
            // result array can be allocated at its exact size before it is filled.
            for (int index = 0; index < sepStrLen; index++)
            {
                int rangeSep = sepStr[index].IndexOf(':');
                if (0 <= rangeSep) // Range指定
                {
                    try
                    {
                        int rangeStart = int.Parse(sepStr[index].Substring(0, rangeSep));
                        int rangeStop = int.Parse(sepStr[index].Substring(rangeSep + 1));
                        int retSep = rangeStop - rangeStart + 1;
                        // A range must rise: "3:5" gives length 3, while "5:3" and a single-value
                        // range such as "3:3" are rejected.
                        if (1 >= retSep)
                        {
                            OK = false; // STSBよりStSP上位を持つパラメータの場合不正
                            break;
                        }
                        numListStartVal[index] = rangeStart;
                        numListLen[index] = retSep;
                        retLen += retSep;
                    }
                    catch
                    {
                        OK = false;
                        break;
                    }
                }
                else  // 拘うとなしの形式
                {
                    try
                    {
                        numListStartVal[index] = int.Parse(sepStr[index]);
                        numListLen[index] = 1;
                        retLen++;
                    }
                    catch
                    {
                        OK = false;
                        break;
                    }
                }
            }
            // Any bad item fails the whole list, leaving an empty array and false.
            if (!OK)
            {
                retLen = 0;
            }
            numListAry = new int[retLen];
            int storeIndex = 0;
            // The second pass expands each item in order: starts {1,5} with lengths {3,1} fill
            // {1,2,3,5}. Order and duplicates are kept as written, so "(1:3,2)" yields {1,2,3,2}.
            for (int index = 0; (index < sepStrLen) && (storeIndex < retLen); index++)
            {
                try
                {
                    for (int searchIndex = 0; searchIndex < numListLen[index]; searchIndex++)
                    {
                        numListAry[storeIndex++] = numListStartVal[index] + searchIndex;
                    }
                }
                catch
                {// データ数nに対して配列の格納先にindexエラーが発生
                    OK = false;
                }
            }
            return OK;
        }
    }
}
