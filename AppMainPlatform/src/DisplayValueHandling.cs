/*
 * Converts a double into display text, either with a fixed decimal count taken from a resolution
 * or scaled into 1 to 999 with a metric prefix and nDigit significant digits, then groups
 * fractional digits in threes. The floating path rounds the magnitude and scales it by powers of
 * 1000 while a prefix index moves from 8 (no prefix) within 0 to 12. It formats the result and
 * only then restores the sign. The prefix index comes from a separate pass over the same
 * magnitude. Other helpers truncate numeric text, slide its decimal point between prefixes, and
 * pull a prefix back toward 8 when a unit's suffix table rejects it.
 */
using System;
using LogWrapper;

namespace AppMainPlatform
{
    /// <summary>
    /// Display value management class
    /// </summary>
    public sealed class DisplayValueHandling
    {
        #region member constant

        private const double TEN = 10.0;

        /// <summary>
        /// Magnitudes below this are treated as zero: they are not scaled, keep unit index 8, and
        /// format with nDigit-1 zero decimals, so 1e-30 with 4 digits shows as 0.000.
        /// </summary>
        private const double TWELVE_MINEX = 1.0e-26;

        // 3 filler after decimal point
        private const double THREE_MINEX = 0.001;

        /// <summary>
        /// Step between adjacent prefixes; each change of the unit index by one scales the value by
        /// this factor.
        /// </summary>
        private const double KILO = 1000.0;

        /// <summary>
        /// Chooses whether CreateNumStringByFloating groups the fractional digits with spaces.
        /// </summary>
        public enum SpaceCharacter
        {
            INSERT = 0,         // a space character is inserted in a character string. 
            NOT_INSERT = 1,  // a space character is not inserted in a character string. 
        }

        public enum ValueforUnit
        {
            THREE_FILLER = 3,  // filler number in the minus digit
            INSERT_SPACE = 4,  // interval between numbers
        }

        #endregion

        #region member function

        /// <summary>
        /// Private constructor, so the class cannot be instantiated from outside and is used only
        /// through its static members.
        /// </summary>
        private DisplayValueHandling()
        {
        }

        /// <summary>
        /// The decimal count comes from the resolution alone, one decimal per factor of ten, so
        /// 1000 gives the pattern 0.000. The magnitude is formatted with that pattern, which rounds
        /// it, and the fractional digits are then grouped. Example: -1.23456 with resolution 100000
        /// formats as -1.23456 and is grouped to -1.234 56.
        /// </summary>
        public static string CreateNumStringByFixed(double dValue, int nDigit, long xlResolution)
        {
            double dSubstitution = TWELVE_MINEX;

            double dDisplay = 0;
            string szFormat = "";

            szFormat = GetFixedFormat(Math.Abs(dValue), nDigit, dSubstitution,
                                        xlResolution, out dDisplay);
            // The sign is restored only after the pattern was chosen from the magnitude, so a
            // negative value gets the same digit count as its positive counterpart.
            if (dValue < 0)
            {
                dDisplay *= -1;
            }

            return InsertSpaceinFractionalPart(dDisplay.ToString(szFormat));
        }

        /// <summary>
        /// Returns the scaled number and its prefix letter. GetFloatingFormat yields the value
        /// scaled into 1 to 999 together with a pattern for nDigit significant digits. GetUnitIndex
        /// separately yields the prefix index from the same magnitude.
        /// </summary>
        public static string CreateNumStringByFloating(
            double dValue,
            int nDigit,
            long xlResolution,
            out string strUnit)
        {
            // substitution value is used to prevent error by real 
            // number arithmetic processing 
            double dSubstitution = TWELVE_MINEX;
            double dDisplay = 0;
            string szFormat = "";

            int nUnitIndex = 0;

            double absValue = Math.Abs(dValue);
            szFormat = GetFloatingFormat(absValue, nDigit,
                                        dSubstitution,
                                        xlResolution,
                                        out dDisplay);
            // Both passes round before scaling, so they agree when rounding crosses 1000. Example:
            // 999.96 with 4 digits rounds to 1000 in each, giving the display 1.000 and index 9,
            // the unit k.
            nUnitIndex = GetUnitIndex(absValue, nDigit, dSubstitution);

            if (dValue < 0)
            {
                dDisplay *= -1;
            }

            string strDisplayValue;
            strDisplayValue = InsertSpaceinFractionalPart(dDisplay.ToString(szFormat));

            strUnit = GetDigitUnit(nUnitIndex);

            return strDisplayValue;
        }

        /// <summary>
        /// Same computation as the overload returning a unit string, but it hands back the raw
        /// prefix index (8 means no prefix) and inserts spaces only when eSpace asks for it.
        /// </summary>
        public static string CreateNumStringByFloating(
            double dValue,
            int nDigit,
            long xlResolution,
            out int nUnitIndex,
            SpaceCharacter eSpace)
        {
            // substitution value is used to prevent error by real 
            // number arithmetic processing 
            double dSubstitution = TWELVE_MINEX;

            double dDisplay = 0;
            string szFormat = "";
            string szDisplayValue = "";

            double dAbsValue = Math.Abs(dValue);
            szFormat = GetFloatingFormat(dAbsValue, nDigit,
                                            dSubstitution,
                                            xlResolution,
                                            out dDisplay);
            nUnitIndex = GetUnitIndex(dAbsValue, nDigit, dSubstitution);

            if (dValue < 0)
            {
                dDisplay *= -1;
            }

            szDisplayValue = dDisplay.ToString(szFormat);
            if (eSpace == SpaceCharacter.INSERT)
            {
                szDisplayValue = InsertSpaceinFractionalPart(szDisplayValue);
            }

            return szDisplayValue;
        }

        public static string CreateNumStringByFloating(
            double dValue,
            int nDigit,
            long xlResolution,
            out int nUnitIndex)
        {
            // This form always inserts spaces into the fractional part.
            return CreateNumStringByFloating(dValue, nDigit, xlResolution,
                                            out nUnitIndex, SpaceCharacter.INSERT);
        }

        private static int GetDisplayValueLength(int nDigit, int nDigitAfterDecimal)
        {
            // without a fractional part only the digits are shown,
            // otherwise one more character is needed for the decimal separator
            if (nDigitAfterDecimal <= 0)
            {
                return nDigit;
            }
            return nDigit + 1;
        }

        /// <summary>
        /// Index n stands for a factor of 10 to the power 3*(n-8): index 0 is y (1e-24), index 8 is
        /// the bare unit and index 12 is T (1e12). Indices outside 0 to 12 give an empty string,
        /// the same as index 8.
        /// </summary>
        public static string GetDigitUnit(int nUnitIndex)
        {
            string str = "";

            string[] szUnitStrArray = {
                    "y", "z", "a", "f", "p", "n", "µ", "m", "" /* the base unit has no prefix */, "k", "M", "G", "T"
                };

            if ((nUnitIndex < szUnitStrArray.Length) && (nUnitIndex >= 0))
            {
                str = szUnitStrArray[nUnitIndex];
            }

            return str;
        }

        /// <summary>
        /// Puts a space after every third digit that follows the decimal separator. The integer
        /// part is left alone. A string without a separator comes back unchanged, and null comes
        /// back as null.
        /// </summary>
        public static string InsertSpaceinFractionalPart(string strSequence)
        {
            long nLen;
            const int nInterval = 4;

            if (null == strSequence)
            {
                return strSequence;
            }
            nLen = strSequence.Length;

            int nIndexofNumberDecimalSeparator = strSequence.
                    IndexOf(SaCurrentCulture.NumberDecimalSeparator());
            if (nIndexofNumberDecimalSeparator == -1)
            {
                return strSequence;
            }

            // The first space goes three digits after the separator. Each step then jumps four
            // places, past three digits and the space just added, while nLen grows by one to
            // follow the longer string. Example: 1.2345678 becomes 1.234 5678 and then 1.234 567
            // 8. No space is added at the very end, because i must stay below the length.
            for (int i = nIndexofNumberDecimalSeparator + nInterval;
                    i < nLen;
                    i = i + nInterval, nLen++)
            {
                strSequence = strSequence.Insert(i, " ");
            }

            return strSequence;
        }

        /// <summary>
        /// Inserts szInsert between groups of three digits. With bInteger it works leftward from
        /// the separator, and with bFew it works rightward after the separator. strSequence must be
        /// non-empty, since its first character is tested.
        /// </summary>
        public static string InsertSpaceinFractionalPart(
                                string strSequence, string szInsert, bool bInteger, bool bFew)
        {
            int nInterval = 4;
            int nNumberDecimalSeparatorIndex = 0;
            string szSign = "";

            // a leading character that is not a digit is kept aside
            if (!char.IsDigit(strSequence, 0))
            {
                szSign = strSequence.Substring(0, 1);
                strSequence = strSequence.Remove(0, 1);
            }

            // bInteger is valid only about integer portion
            // bFew is valid only about fraction portion

            if (bInteger == true)
            {
                // integer portion
                nNumberDecimalSeparatorIndex = strSequence.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                // Without a separator the whole string is treated as the integer part.
                if (nNumberDecimalSeparatorIndex < 0)
                {
                    nNumberDecimalSeparatorIndex = strSequence.Length;
                }
                // Walks left three places per insertion; each insertion lies to the right of the
                // next position, so it does not shift it. Example with a comma: 1234567.89 becomes
                // 1234,567.89 and then 1,234,567.89. A group separator is added only while more
                // than three digits lie to the left, so 123 stays as it is.
                while (nNumberDecimalSeparatorIndex >= 4)
                {
                    nNumberDecimalSeparatorIndex -= 3;
                    strSequence = strSequence.Insert(nNumberDecimalSeparatorIndex, szInsert);
                }
            }

            if (bFew == true)
            {
                // fraction portion
                nNumberDecimalSeparatorIndex = strSequence.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                // A separator at index 0, with no integer digit before it, leaves the fraction
                // ungrouped.
                if (nNumberDecimalSeparatorIndex > 0)
                {
                    int i = nNumberDecimalSeparatorIndex;
                    while (i < strSequence.Length - 1)
                    {
                        // Stops when at most two characters follow i, so a fraction of one or two
                        // digits gets no separator.
                        if (i >= strSequence.Length - 3)
                        {
                            break;
                        }

                        i += nInterval;
                        strSequence = strSequence.Insert(i, szInsert);
                        i += szInsert.Length - 1;  // (-1) is the number overlapping at the time of the
                        //                            conjunction of character strings
                    }
                }
            }

            // Trim drops any whitespace at either end of the grouped text before the sign is put
            // back.
            strSequence = strSequence.Trim();
            strSequence = strSequence.Insert(0, szSign);

            return strSequence;
        }

        /// <summary>
        /// Builds a .NET custom numeric format string. A count of 3 gives 0.000; zero or a negative
        /// count gives 0, which formats as a whole number.
        /// </summary>
        public static string CreateFractionalPart(long nDigitAfterDecimalPoint)
        {
            string szDecimalPart = "";

            if (nDigitAfterDecimalPoint > 0)
            {
                szDecimalPart = "0" + SaCurrentCulture.NumberDecimalSeparator();

                for (int i = 0; i < nDigitAfterDecimalPoint; i++)
                {
                    szDecimalPart += "0";
                }
            }
            else
            {
                szDecimalPart = "0";
            }

            return szDecimalPart;
        }

        /// <summary>
        /// Rounds the magnitude to nDigit significant digits, scales it into 1 to 999 and returns
        /// the matching pattern. The pattern is taken from the rounded value, not the raw one,
        /// because rounding can carry into a new decade. Example: 999.96 with 4 digits rounds to
        /// 1000 and scales to 1, so the pattern becomes 0.000 instead of 0.0. The prefix index
        /// tracked here stays local; callers get theirs from GetUnitIndex.
        /// </summary>
        private static string GetFloatingFormat(
            double dAbsValue,
            int nDigit,
            double dAbsMin,
            long xlResolution,
            out double dDisplay)
        {
            // integer index of the plus/minus object which stores real number between 1 to 1000
            int nUnitIndex = 8;
            int nDigitAfterDecimalPoint;
            double dRoundOffValue;
            dRoundOffValue = GetValueRoundOff(dAbsValue, nDigit, dAbsMin, ref nUnitIndex);
            nDigitAfterDecimalPoint = GetDigitAfterDecimalPoint(dRoundOffValue, nDigit, dAbsMin);

            string szDecimalPart = CreateFractionalPart(nDigitAfterDecimalPoint);

            double dValue = PushInRange(dRoundOffValue, dAbsMin, ref nUnitIndex);

            // the thing which changes from a round off problem (e950 is changed into e1000 from -e950)
            dValue = PushInRange(double.Parse(dValue.ToString(szDecimalPart)), dAbsMin, ref nUnitIndex);

            dDisplay = dValue;

            return szDecimalPart;
        }

        /// <summary>
        /// Chooses decimals from the scaled size of the value, scales the value into 1 to 999 and
        /// formats and parses it with those decimals. It then scales again, because the rounding
        /// may reach 1000. nUnitIndex moves with both scalings. Example from index 8: 1234.56 with
        /// 4 digits becomes 1.23456 at index 9 and rounds to 1.235. 999.96 becomes 1000.0, then 1
        /// at index 9.
        /// </summary>
        private static double GetValueRoundOff(double dAbsValue, int nDigit, double dAbsMin, ref int nUnitIndex)
        {
            double dRoundOffValue;
            int nDigitAfterDecimalPoint;
            string szDecimalPart;

            nDigitAfterDecimalPoint = GetDigitAfterDecimalPoint(dAbsValue, nDigit, dAbsMin);
            szDecimalPart = CreateFractionalPart(nDigitAfterDecimalPoint);

            double dValue = PushInRange(dAbsValue, dAbsMin, ref nUnitIndex);
            dRoundOffValue = PushInRange(double.Parse(dValue.ToString(szDecimalPart)), dAbsMin, ref nUnitIndex);

            return dRoundOffValue;
        }

        /// <summary>
        /// Counts how often the resolution can be divided by ten before its magnitude drops below
        /// 10 and uses that count as the decimal count; the value itself passes through unchanged.
        /// Example: 1000 gives 3 decimals and 0.000, 25 gives 1, and any resolution from -9 to 9
        /// gives 0.
        /// </summary>
        private static string GetFixedFormat(
                                    double dAbsValue,
                                    int nDigit,
                                    double dAbsMin,
                                    long xlResolution,
                                    out double dDisplay)
        {
            int nDigitAfterDecimal = 0;
            while (true)
            {
                if (Math.Abs(xlResolution) < 10)
                {
                    break;
                }
                xlResolution /= 10;
                nDigitAfterDecimal++;
            }
            string szDecimalPart = CreateFractionalPart(nDigitAfterDecimal);
            dDisplay = dAbsValue;

            return szDecimalPart;
        }

        /// <summary>
        /// Returns the number of decimal digits in the magnitude, capped at nDigit. Example with
        /// nDigit 4: 42 gives 2, 123456 gives 4, and 0 gives 0 because the loop never runs.
        /// </summary>
        public static int GetRealDigit(long xlValue, int nDigit)
        {
            int nReal = 0;

            // if the minimam value is given
            if (long.MinValue == xlValue)
            {
                return nDigit;
            }
            long xlInputMeas = Math.Abs(xlValue);

            nReal = 0;
            while (xlInputMeas >= 1)
            {
                xlInputMeas /= 10;
                nReal++;
            }
            if (nReal < nDigit)
            {
                return nReal;
            }
            return nDigit;
        }

        /// <summary>
        /// Multiplies or divides by 1000 until the value lies from 1 up to below 1000. Values below
        /// dAbsMin, zero included, come back unchanged. For a value of 1000 or more the test below
        /// is always true, since 1000 minus that value is not positive. Example: 0.0005 becomes 0.5
        /// and then 500, and 2500000 becomes 2500 and then 2.5.
        /// </summary>
        private static double PushInRange(double dValue, double dAbsMin)
        {
            if (dValue < dAbsMin)
            {
                return dValue;
            }

            while (dValue < 1.0 || dValue >= KILO)
            {
                if (dValue < 1.0)
                {
                    dValue *= KILO;
                }
                else if (dValue > (KILO - dValue))
                {
                    dValue /= KILO;
                }
            }

            return dValue;
        }
        /// <summary>
        /// Same scaling, but each multiplication lowers nUnitIndex by one and each division raises
        /// it, within 0 to 12. At either bound the loop stops, so the value may stay outside 1 to
        /// 999. Example from index 8: 0.0005 ends as 500 at index 6, the prefix µ.
        /// </summary>
        private static double PushInRange(double dValue, double dAbsMin, ref int nUnitIndex)
        {
            if (dValue < dAbsMin)
            {
                return dValue;
            }

            while (dValue < 1.0 || dValue >= KILO)
            {
                if (dValue < 1.0)
                {
                    if (nUnitIndex <= 0)
                    {
                        nUnitIndex = 0;
                        break;
                    }
                    else
                    {
                        dValue = double.Parse(dValue.ToString()) * KILO;
                        nUnitIndex = nUnitIndex - 1;
                    }

                }
                else if (dValue > (KILO - dValue))
                {
                    if (nUnitIndex >= 12)
                    {
                        nUnitIndex = 12;
                        break;
                    }
                    else
                    {
                        dValue /= KILO;
                        nUnitIndex = nUnitIndex + 1;
                    }
                }
            }

            return dValue;
        }

        /// <summary>
        /// Finds a prefix index that matches the rounded display value. Values above 1 are rounded
        /// first. Values from dAbsMin up to 1 reuse GetValueRoundOff starting from index 8.
        /// Anything below dAbsMin counts as zero and gets index 8. Example with 4 digits: 1234567
        /// rounds to 1235000, and two divisions bring it to index 10, the prefix M.
        /// </summary>
        private static int GetUnitIndex(double dValue, int nDigit, double dAbsMin)
        {
            if (dValue > 1)
            {
                dValue = GetValueRoundOffRealValue(dValue, nDigit, dAbsMin); // real values rounded off
            }
            else if (dValue >= dAbsMin)
            {
                // values up to one are rounded after scaling, as the displayed digits are
                int nRoundIndex = 8;
                GetValueRoundOff(dValue, nDigit, dAbsMin, ref nRoundIndex);
                return nRoundIndex;
            }

            // substitution value is used to prevent error by real 
            // number arithmetic processing 
            int nUnitIndex = 8;

            if (dValue < dAbsMin)
            {
                return nUnitIndex;
            }

            // Values that reach this loop were above 1 before rounding, so in practice it only
            // divides. Each division raises the index, which stops at 12 (T).
            while (dValue < 1.0 || dValue >= KILO)
            {
                if (dValue < 1.0)
                {
                    dValue *= KILO;

                    nUnitIndex -= 1;
                    if (nUnitIndex <= 0)
                    {
                        nUnitIndex = 0;
                        break;
                    }
                }
                else
                {
                    if (dValue > (KILO - dValue))
                    {
                        dValue /= KILO;

                        nUnitIndex += 1;
                        if (nUnitIndex >= 12)
                        {
                            nUnitIndex = 12;
                            break;
                        }
                    }
                }
            }

            return nUnitIndex;
        }

        /// <summary>
        /// Above 10^nDigit the value is rounded half up to a multiple of a power of ten found from
        /// its integer digit count. Example: 1234567 with 4 digits has 7 integer digits, so it
        /// rounds to a multiple of 1000, giving 1235000. Otherwise the value keeps the decimal
        /// count GetDigitAfterDecimalPoint picks for its scaled size, so 999.96 becomes 1000 while
        /// 1234.56 keeps three decimals.
        /// </summary>
        private static double GetValueRoundOffRealValue(double dAbsValue, int nDigit, double dAbsMin)
        {
            double dTemp = Math.Pow(TEN, nDigit);

            double dRoundOffValue;

            // real value rounded off.
            if (dAbsValue > dTemp)
            {
                long x = (long)dAbsValue;
                int i = x.ToString().Length;
                if (i > nDigit)
                {
                    dTemp = Math.Pow(TEN, (i - nDigit));
                }
                dRoundOffValue = Math.Floor(((dAbsValue / (double)dTemp) + 0.5)) * dTemp;
            }
            else
            {
                string szDecimalPart = CreateFractionalPart(GetDigitAfterDecimalPoint(dAbsValue, nDigit, dAbsMin));
                dRoundOffValue = double.Parse(dAbsValue.ToString(szDecimalPart));
            }
            return dRoundOffValue;
        }

        /// <summary>
        /// Picks the decimals that, added to the integer digits of the value scaled into 1 to 999,
        /// give nDigit digits in all. Example with 4 digits: 3.2 gets 3, 45.6 gets 2 and 456 gets
        /// 1. A result of zero or less makes CreateFractionalPart produce a whole-number pattern.
        /// </summary>
        private static int GetDigitAfterDecimalPoint(
                                double dAbsValue, int nDigit, double dAbsMin)
        {
            int nDigitAfterDecimalPoint = 0;

            // a value that is smaller than the minimum is assumed to be "0"
            if (dAbsValue < dAbsMin)
            {
                return nDigit - 1;
            }

            double dValue = PushInRange(dAbsValue, dAbsMin);

            if (dValue < TEN)
            {
                nDigitAfterDecimalPoint = nDigit - 1;
            }
            else if (dValue < 100.0)
            {
                nDigitAfterDecimalPoint = nDigit - 2;
            }
            else
            {
                nDigitAfterDecimalPoint = nDigit - 3;
            }
            return nDigitAfterDecimalPoint;
        }

        /// <summary>
        /// Counts every character after the first decimal separator, so a space inserted by
        /// InsertSpaceinFractionalPart is counted too. Example: 12.345 gives 3 and 1.234 56 gives
        /// 6. A string with no separator gives 0.
        /// </summary>
        public static int GetDigitAfterDecimalPoint(string szNum)
        {
            int nDigitAfterDecimalPoint = 0;

            int n = szNum.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
            if (n < 0)
            {
                return 0;
            }

            while (n < szNum.Length - 1)
            {
                nDigitAfterDecimalPoint++;
                n++;
            }

            return nDigitAfterDecimalPoint;
        }

        ///<remarks>
        /// Designated digit number gets character string of the format of the digit after a decimal point.
        ///</remarks>
        public static string GetDigitNum(string szNumValue, int nDigit)
        {
            string szFormat = "0.";
            while (nDigit > 0)
            {
                // Adding the int 0 to a string appends the character 0.
                szFormat += 0;
                nDigit--;
            }
            return GetDigitNum(szNumValue, szFormat);
        }

        ///<remarks>
        /// The value is cut off to the number of digits after the decimal point of the format.
        ///</remarks>
        public static string GetDigitNum(string nNumValue, string szFormat)
        {
            // Error processing when character string has been passed instead of value.
            try
            {
                decimal nValue = Convert.ToDecimal(nNumValue);

                string strDigitFormat = "0";
                int nDecimalPoint = szFormat.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                if (nDecimalPoint != -1)
                {
                    strDigitFormat += SaCurrentCulture.NumberDecimalSeparator();
                    for (int i = nDecimalPoint + 1; i < szFormat.Length; i++)
                    {
                        strDigitFormat += "0";
                    }
                    if (strDigitFormat.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
                    {
                        strDigitFormat = strDigitFormat.Remove(strDigitFormat.Length - 1, 1);
                    }
                }

                decimal nDoubleFormat = 1;
                // For a pattern with decimals the step is that pattern with its last 0 turned into
                // 1, so 0.00 gives 0.01; a plain 0 pattern gives a step of 1.
                if (strDigitFormat.EndsWith("0"))
                {
                    nDoubleFormat = Convert.ToDecimal(strDigitFormat.Remove(strDigitFormat.Length - 1, 1) + "1");
                }
                string szSumConfig = (nValue / nDoubleFormat).ToString();
                int nPeriod = szSumConfig.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                if (nPeriod > -1)
                {
                    szSumConfig = szSumConfig.Substring(0, nPeriod);
                }
                nValue = decimal.Parse(szSumConfig) * nDoubleFormat;
                return nValue.ToString(strDigitFormat);
            }
            catch (Exception ex)
            {
                // When decimal conversion fails, the same truncation is redone in double, where
                // the (long) cast cuts toward zero. Text that double cannot parse either throws
                // out of this method.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "DisplayValue", "GetDigitNum -> " + ex.Message);

                double nSample = Convert.ToDouble(nNumValue);

                string strDigitFormat = "0";
                int nDecimalPoint = szFormat.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                if (nDecimalPoint != -1)
                {
                    strDigitFormat += SaCurrentCulture.NumberDecimalSeparator();
                    for (int i = nDecimalPoint + 1; i < szFormat.Length; i++)
                    {
                        strDigitFormat += "0";
                    }
                    if (strDigitFormat.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
                    {
                        strDigitFormat = strDigitFormat.Remove(strDigitFormat.Length - 1, 1);
                    }
                }

                double nDoubleFormat = 1;
                if (strDigitFormat.EndsWith("0"))
                {
                    nDoubleFormat = Convert.ToDouble(strDigitFormat.Remove(strDigitFormat.Length - 1, 1) + "1");
                }
                nSample = (long)(nSample / nDoubleFormat) * nDoubleFormat;
                return nSample.ToString(strDigitFormat);
            }

        }


        /// <summary>
        /// Rewrites a number shown with prefix index nBeforUnitIndex so that it reads the same with
        /// nAfterUnitIndex. It moves the decimal point in the text one place per power of ten,
        /// without numeric conversion. nSlide is the before exponent minus the after exponent, 3
        /// per index step and 0 at index 8. A positive slide moves the point right and a negative
        /// one moves it left. Indices outside 0 to 12 leave the string untouched. Example: 1.5
        /// moved from k (9) to the bare unit (8) slides 3 places right, giving 15, then 150, then
        /// 1500.
        /// </summary>
        public static void SuffixConvert(ref string szValueString, int nBeforUnitIndex, int nAfterUnitIndex)
        {
            int nSlide = 0;

            switch (nBeforUnitIndex)
            {
                case 0: nSlide -= 24; break;
                case 1: nSlide -= 21; break;
                case 2: nSlide -= 18; break;
                case 3: nSlide -= 15; break;
                case 4: nSlide -= 12; break;
                case 5: nSlide -= 9; break;
                case 6: nSlide -= 6; break;
                case 7: nSlide -= 3; break;
                case 8: nSlide -= 0; break;
                case 9: nSlide += 3; break;
                case 10: nSlide += 6; break;
                case 11: nSlide += 9; break;
                case 12: nSlide += 12; break;
                default: return;
            }
            switch (nAfterUnitIndex)
            {
                case 0: nSlide += 24; break;
                case 1: nSlide += 21; break;
                case 2: nSlide += 18; break;
                case 3: nSlide += 15; break;
                case 4: nSlide += 12; break;
                case 5: nSlide += 9; break;
                case 6: nSlide += 6; break;
                case 7: nSlide += 3; break;
                case 8: nSlide -= 0; break;
                case 9: nSlide -= 3; break;
                case 10: nSlide -= 6; break;
                case 11: nSlide -= 9; break;
                case 12: nSlide -= 12; break;
                default: return;
            }
            try
            {
                string szTemp = szValueString;
                // Moving right past the end appends zeros. Moving left with no separator inserts
                // one before the last digit, so 5 becomes .5 and then 0.5, and 1500 moved three
                // places left gives 150.0, 15.00, 1.500.
                while (nSlide != 0)
                {
                    if (nSlide > 0)
                    {
                        int nDelimiterIndex = szTemp.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                        if (nDelimiterIndex < 0)
                        {
                            szTemp += "0";
                        }
                        else if (nDelimiterIndex < (szTemp.Length - 2))
                        {
                            szTemp = szTemp.Remove(nDelimiterIndex, 1);
                            szTemp = szTemp.Insert(nDelimiterIndex + 1, SaCurrentCulture.NumberDecimalSeparator());
                        }
                        else
                        {
                            szTemp = szTemp.Remove(nDelimiterIndex, 1);
                        }
                        nSlide--;
                    }
                    else
                    {
                        int nDelimiterIndex = szTemp.IndexOf(SaCurrentCulture.NumberDecimalSeparator());
                        if (nDelimiterIndex < 0)
                        {
                            szTemp = szTemp.Insert(szTemp.Length - 1, SaCurrentCulture.NumberDecimalSeparator());
                            if (szTemp.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) == 0)
                            {
                                szTemp = szTemp.Insert(0, "0");
                            }
                        }
                        else if (nDelimiterIndex > 1)
                        {
                            szTemp = szTemp.Remove(nDelimiterIndex, 1);
                            szTemp = szTemp.Insert(nDelimiterIndex - 1, SaCurrentCulture.NumberDecimalSeparator());
                        }
                        else
                        {
                            szTemp = szTemp.Remove(nDelimiterIndex, 1);
                            szTemp = "0." + szTemp;
                        }
                        nSlide++;
                    }

                }
                // The caller's string is replaced only after every step succeeded; on an exception
                // the error is logged and the string stays as it was passed in.
                szValueString = szTemp;
            }
            catch (Exception ex)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "DisplayValue", "SuffixConvert -> " + ex.Message);
            }
        }
        /// <summary>
        /// Keeps the index if the unit's suffix table allows it. Otherwise it steps the index one
        /// at a time toward 8 until an allowed index turns up, stopping at 8 even if 8 is not
        /// listed, and shifts the decimal point in the text to match. Example: index 11 (G) for a
        /// unit that allows only 8 and 9 stops at 9, and the text slides 6 places right.
        /// </summary>
        public static void AdjustmentSuffix(ref string szValueString, ref int nUnitIndex, string szUnitString)
        {
            if (CheckSuffixTable(szUnitString, nUnitIndex))
            {
                return; // no problem
            }
            int nAfterUnitIndex = nUnitIndex;
            while (nAfterUnitIndex != 8)
            {
                if (nAfterUnitIndex > 8)
                {
                    nAfterUnitIndex--;
                }
                else
                {
                    nAfterUnitIndex++;
                }
                if (CheckSuffixTable(szUnitString, nAfterUnitIndex))
                {
                    break; // desirable unit was found
                }
            }
            DisplayValueHandling.SuffixConvert(ref szValueString, nUnitIndex, nAfterUnitIndex);
            nUnitIndex = nAfterUnitIndex;
        }

        /// <summary>
        /// Finds the first record whose BaseUnit compares equal to szUnit and reports whether
        /// nUnitIndex is in its UnitIndex list. A unit with no record allows every index. The
        /// records come from SuffixTable.CreateTable on each call.
        /// </summary>
        private static bool CheckSuffixTable(string szUnit, int nUnitIndex)
        {
            bool bResult = true;
            SuffixRecord[] recordTable = SuffixTable.CreateTable();
            for (int iCountUnit = 0; iCountUnit < recordTable.Length; iCountUnit++)
            {
                if (recordTable[iCountUnit].BaseUnit.CompareTo(szUnit) == 0)
                {
                    bResult = false;
                    for (int iCountIndex = 0; iCountIndex < recordTable[iCountUnit].UnitIndex.Count; iCountIndex++)
                    {
                        if (nUnitIndex == (int)recordTable[iCountUnit].UnitIndex[iCountIndex])
                        {
                            bResult = true;
                            break;
                        }
                    }
                    break;
                }
            }
            return bResult;
        }

        #endregion
    }
}
