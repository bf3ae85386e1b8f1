/*
 * Builds the range text for a numeric parameter. The base class's maximum and minimum are scaled
 * down by Resolution, split into sign and magnitude, and formatted with a digit count taken from
 * Resolution. The results are stored in RangeMaxString and RangeMinString.
 */
using System;
using AppMainPlatform;

namespace OsaClassLibrary
{
    /// <summary>
    /// パラメータ管理クラス（波長長）
    /// </summary>
    public class WaveLengthDocParam : DocParamNum
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="Id">ID</param>
        /// <param name="savetitle">保存可否</param>
        /// <param name="save">上位セーブ対象</param>
        /// <param name="powerdownsave">電源断時対象ファイルを行うか</param>
        /// <param name="inilevel">設定ファイルファイル名定義</param>
        public WaveLengthDocParam(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
            : base(Id, savetitle, save, powerdownsave, inilevel)
        {
        }

        /// <summary>
        /// Max/Min値を文字に変換する（ｘ軸:オーバーライド）
        /// </summary>
        protected override void OnUpdateRangeMaxMinStringInt()
        {
            try
            {
                double conMax;
                double conMin;

                // A zero Resolution skips the division, which avoids dividing by zero and leaves
                // the raw values in use.
                if (Resolution == 0)
                {
                    conMax = double.Parse(this.ObjMax.ToString());
                    conMin = double.Parse(this.ObjMin.ToString());
                }
                else
                {
                    // Example: ObjMax 1550000 with Resolution 1000 gives 1550.
                    conMax = double.Parse((Convert.ToDouble(ObjMax) / Convert.ToDouble(Resolution)).ToString());
                    conMin = double.Parse((Convert.ToDouble(ObjMin) / Convert.ToDouble(Resolution)).ToString());
                }

                string signMax = "";
                string signMin = "";
                if (conMax < 0)
                {
                    signMax = "-";
                }
                if (conMin < 0)
                {
                    signMin = "-";
                }

                // The sign is kept apart and only the magnitude is formatted, so a minimum of -5
                // becomes "-" followed by the text for 5.
                conMax = Math.Abs(conMax);
                conMin = Math.Abs(conMin);
                // The digit count is the length of Resolution's text minus one, but at least one:
                // 1000 gives 3, 10 gives 1, and 0 or 1 give 0, which is raised to 1.
                int n = Resolution.ToString().Length - 1;
                n = (n < 1) ? 1 : n;

                string Mx = DisplayValueHandling.CreateNumStringByFixed(conMax, n, Resolution);
                string Mi = DisplayValueHandling.CreateNumStringByFixed(conMin, n, Resolution);

                RangeMaxString = signMax + Mx + " ";
                RangeMinString = signMin + Mi + " ";
            }
            catch (Exception ex)
            {
                // On any failure, such as a value that does not parse, the error is logged and
                // both range strings keep their previous text.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.ERROR, this.ToString(),
                    "UpdateRangeMaxMinString -> " + ex.Message);
            }
        }
    }
}
