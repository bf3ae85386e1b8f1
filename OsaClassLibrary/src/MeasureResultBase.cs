/*
 * Formats measurement values for display and holds the SaveValid flag that each result class
 * inherits. Integer raw values are scaled by a power of ten and passed to the double formatter.
 * That formatter turns anything at or below -120 into an asterisk mask sized by the requested
 * digit counts, and this includes the double.MinValue sentinel used for cleared results.
 * GetStringValueW instead rescales a power reading in steps of 1000 through PushInRange. It
 * returns the number, and gives its unit text back through strUnit.
 */
using System;

namespace OsaClassLibrary
{
    public class MeasureResultBase : IMeasureResult
    {
        public const double PWTOW_RESO = 1E+12;
        public const int ANA_DONE_FLAG = 0;

        private bool m_bSaveValid;

        public bool SaveValid
        {
            get { return this.m_bSaveValid; }
            set { this.m_bSaveValid = value; }
        }

        protected MeasureResultBase()
        {
        }

        /// <summary>
        /// Uses an integer mask width of 3, so an invalid value with two decimals renders as
        /// "***.**".
        /// </summary>
        public static String GetStringValue(double dval, int nDecimalReso)
        {
            return GetStringValue(dval, 3, nDecimalReso);
        }

        public static String GetStringValue(double dval, int nIntReso,
            int nDecimalReso)
        {
            string str = "***";
            // Values at or below -120 count as no result. In this branch a decimal count outside 0
            // to 4 leaves the default "***". The spaces in each pattern are literal characters
            // placed between digit positions.
            if (dval > -120)
            {
                switch (nDecimalReso)
                {
                    case 4:
                        str = dval.ToString("# ### ##0.000 0");
                        break;

                    case 3:
                        str = dval.ToString("# ### ##0.000");
                        break;

                    case 2:
                        str = dval.ToString("# ### ##0.00");
                        break;

                    case 1:
                        str = dval.ToString("# ### ##0.0");
                        break;

                    case 0:
                        str = dval.ToString("# ### ##0");
                        break;
                }
            }
            else
            {
                // An unlisted integer width such as 5 keeps the default "***" before the decimal
                // mask is appended. For example, width 6 with 4 decimals gives "*** ***.*** *".
                switch (nIntReso)
                {
                    case 6:
                        str = "*** ***";
                        break;

                    case 4:
                        str = "* ***";
                        break;

                    case 3:
                        str = "***";
                        break;

                    case 2:
                        str = "**";
                        break;

                    case 1:
                        str = "*";
                        break;
                }

                switch (nDecimalReso)
                {
                    case 4:
                        str += ".*** *";
                        break;

                    case 3:
                        str += ".***";
                        break;

                    case 2:
                        str += ".**";
                        break;

                    case 1:
                        str += ".*";
                        break;

                    case 0:
                        break;
                }
            }

            return str;
        }

        public static String GetStringValue(int val, int nDecimalReso)
        {
            return GetStringValue(val, 3, nDecimalReso);
        }

        public static String GetStringValue(int val, int nIntReso,
            int nDecimalReso)
        {
            string str = "***";
            // int.MinValue is the cleared-field sentinel and maps to double.MinValue, so it gets
            // the mask. Otherwise val 12345 with nDecimalReso 3 becomes 12.345; a scaled result at
            // or below -120 is masked as well.
            if (val != int.MinValue)
            {
                var value = Math.Pow(10, nDecimalReso);
                str = GetStringValue(val / value, nIntReso, nDecimalReso);
            }
            else
            {
                str = GetStringValue(double.MinValue, nIntReso,
                    nDecimalReso);
            }

            return str;
        }

        public static String GetStringValueW(double dVal, int digit,
            out String strUnit)
        {
            double dAbsMin = 1E-26;
            // Only the magnitude is formatted, so the sign of dVal is dropped. Magnitudes below
            // 1E-26, zero included, are not rescaled and keep unit index 8.
            double dAbs = Math.Abs(dVal);
            double dPushInRangeVal = 0;
            var digLen = 8;
            var strDigit = "";

            strDigit = AppMainPlatform.DisplayValueHandling.CreateFractionalPart(digit);
            dPushInRangeVal = PushInRange(dAbs, dAbsMin, ref digLen);
            var retStr = AppMainPlatform.DisplayValueHandling.InsertSpaceinFractionalPart(dPushInRangeVal.ToString(strDigit));
            strUnit = AppMainPlatform.DisplayValueHandling.GetDigitUnit(digLen);
            strUnit = strUnit + "W";
            return retStr;
        }

        private static double PushInRange(double val, double absMin, ref int unitIndex)
        {
            // Each pass multiplies or divides by 1000 and moves unitIndex one step, held within 0
            // to 12. For example, 0.0025 at index 8 becomes 2.5 at index 7, and 2.5E6 becomes 2500
            // at index 9, then 2.5 at index 10.
            if(val >= absMin)
            {
                double DivVal = 1000;
                while (!((1 <= val) && (val < 1000)))
                {
                    if (val < 1)
                    {
                        if (unitIndex <= 0)
                        {
                            unitIndex = 0;
                            break;
                        }
                        // 1未満 * 1000 で一つ単位をあげる。
                        val = double.Parse(val.ToString()) * (DivVal);
                        unitIndex--;
                    }
                    else if (val > (1000 - val))
                    {
                        // Reached only for values of 1000 or more, for which the test above always
                        // holds. At index 12 the loop stops and the value is returned without
                        // further scaling.
                        if (unitIndex >= 12)
                        {
                            unitIndex = 12;
                            break;
                        }
                        // 1000以上 / 1000 で一つ単位を下げる。
                        val /= DivVal;
                        unitIndex++;
                    }
                }
            }
            return val;    
        }
    }
}
