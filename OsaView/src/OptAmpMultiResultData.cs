/*
 * Keeps the view-side copy of a multi-wavelength optical amplifier result and turns it into points
 * ready for plotting. OptAmpMultiResultData is a single shared instance. SetDatas either clears
 * everything for an invalid result or stores it, fills the peak tables from the output details,
 * and passes the input and output detail arrays to two FittingCurveDatas objects. Those split each
 * peak's fitted curve into left, in-window and right segments that meet at the window edges, in
 * both log and linear form. OptAmpResultData does the same split for one curve without joining the
 * segments, and the getters choose log or linear from ViewParamLib when called.
 */
using System;
using System.Windows.Forms;
using OsaClassLibrary;

namespace OsaView
{
    /**************************************************************************
     * 名称        : OptAmpMultiResultData
     * 機能概要    : 光アンプパルス多波長測定結果クラス    
     **************************************************************************/
    public class OptAmpMultiResultData
    {

        #region フィールド

        // インスタンス
        private static OptAmpMultiResultData m_Instance = null;
        /// <summary>
        /// Cached ViewParamLib; it stays null until the ParamLib property reads it for the first
        /// time.
        /// </summary>
        ViewParamLib m_ParamLib = null;

        // 定数
        const int DATA_COUNT_MAX = 300;							// データ数最大
        const double PW_RESO = (double)1e9;						// パルス幅分解能 [nm]
        /// <summary>
        /// Point capacity of each segment row per peak: the left, in-window and right rows of a
        /// peak can each hold up to 251 curve points.
        /// </summary>
        const int FITTING_MAX = 251;							// フィティングデータ数最大

        // データ
        private ResultOptAmpMulti m_result;

        /// <summary>
        /// Number of valid entries at the front of the peak tables; SetDatas copies it from the
        /// result and ClearDatas sets it to 0.
        /// </summary>
        private long m_PeakCount;
        /// <summary>
        /// ピーク検出波長数を取得、設定します。
        /// </summary>
        public long PeakCount
        {
            get { return this.m_PeakCount; }
            set { this.m_PeakCount = value; }
        }

        /// <summary>
        /// Peak points indexed by peak number. The log table holds the output detail's level
        /// unchanged, the linear table the same level after ConvertLogToLin, and both use the same
        /// wavelength. All slots are reused PointData objects, so a caller holding the array sees
        /// later updates.
        /// </summary>
        private PointData[] m_PeaksLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_PeaksLin = new PointData[DATA_COUNT_MAX];

        private double m_SliceLevel;

        /// <summary>
        /// Mirrors bValid of the last result given to SetDatas, and is false after ClearDatas.
        /// </summary>
        private bool m_Valid;
        /// <summary>
        /// データ有効フラグを取得、設定します。
        /// </summary>
        public bool Valid
        {
            get { return this.m_Valid; }
            set { this.m_Valid = value; }
        }

        /// <summary>
        /// Copied from IsInvalidMask on each valid SetDatas and reset to false by ClearDatas;
        /// outside code can only read it.
        /// </summary>
        private bool m_invalidMaskedSpan;
        /// <summary>
        /// マスクされたトレースのスキャン範囲かどうか
        /// </summary>
        public bool InvalidMaskedSpan
        {
            get { return this.m_invalidMaskedSpan; }
        }

        // フィッティングカーブ
        FittingCurveDatas m_FittingIn = new FittingCurveDatas();
        /// <summary>
        /// m_FittingIn is filled from GetDetailIn and this one from GetDetailOut with the same peak
        /// count, so peak i in each comes from index i of its detail array.
        /// </summary>
        FittingCurveDatas m_FittingOut = new FittingCurveDatas();

        #endregion

        #region コンストラクタ
        /**************************************************************************
         * 名称        : コンストラクタ
         * 機能概要    : コンストラクタ     
         **************************************************************************/
        public OptAmpMultiResultData()
        {
            // ピークデータの初期化
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                // Each slot gets its own PointData here, so SetDatas and ClearDatas write into
                // existing objects and never allocate new ones.
                this.m_PeaksLog[i] = new PointData();
                this.m_PeaksLin[i] = new PointData();
            }

            // The held result object that CopyDatas fills on every valid SetDatas and that
            // GetResultData returns.
            this.m_result = new ResultOptAmpMulti();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Fetches the shared ViewParamLib on the first read and reuses it afterwards; the
        /// constructor never touches it.
        /// </summary>
        ViewParamLib ParamLib
        {
            get
            {
                if (this.m_ParamLib == null)
                {
                    this.m_ParamLib = ViewParamLib.GetInstance();
                }
                return this.m_ParamLib;
            }
        }
        #endregion

        #region メソッド
        /**************************************************************************
         * 名称        : GetInstance
         * 機能概要    : インスタンス取得
         **************************************************************************/
        public static OptAmpMultiResultData GetInstance()
        {
            // The first call creates the instance and every later call returns that same object,
            // so all callers share one set of result tables.
            if (m_Instance == null)
            {
                m_Instance = new OptAmpMultiResultData();
            }
            return m_Instance;
        }

        /**************************************************************************
         * 名称        : SetDatas
         * 機能概要    : データのセット
         * 引数        : result OptAmpPalse測定結果
         * 戻り値      : なし
         **************************************************************************/
        public void SetDatas(ResultOptAmpMulti result)
        {
            // 計算処理

            ViewParamLib param = this.ParamLib;

            // Valid is set before the early return, so an invalid result leaves Valid false and
            // every table cleared.
            this.m_Valid = result.bValid;
            if (!(result.bValid))
            {
                this.ClearDatas();
                return;
            }

            // 受け取ったデータを保持
            result.CopyDatas(m_result);

            // PeakCount bounds the loop below and both SetFittingData calls. It must not exceed
            // DATA_COUNT_MAX (300) or the length of the detail arrays, because every table is
            // indexed by peak number with no further check.
            this.m_PeakCount = this.m_result.PeakCount;
            this.m_SliceLevel = this.m_result.DoubleSliceLevel;

            ResultOptAmpMultiDetail[] detail = this.m_result.GetDetailOut();
            // データ算出
            for (int i = 0; i < this.m_PeakCount; i++)
            {
                // Peak entries come from the output-side details. DoublePinLevel is stored as the
                // log value and converted for the linear table, which is the reverse of the
                // fitting curves, where linear levels are converted to log. Entries at or past
                // PeakCount are not touched and keep what an earlier SetDatas or ClearDatas left
                // in them.
                this.m_PeaksLog[i].Level = this.m_result.GetDetailOut()[i].DoublePinLevel;
                this.m_PeaksLog[i].WaveLength = this.m_result.GetDetailOut()[i].DoubleWave;
                this.m_PeaksLin[i].Level = param.ConvertLogToLin((double)this.m_result.GetDetailOut()[i].DoublePinLevel);
                this.m_PeaksLin[i].WaveLength = this.m_result.GetDetailOut()[i].DoubleWave;
            }

            m_invalidMaskedSpan = m_result.IsInvalidMask;

            // フィッティングカーブ作成
            this.m_FittingIn.SetFittingData(this.m_result.GetDetailIn(), this.m_PeakCount);
            // Both curves are rebuilt from the stored result with the same peak count; each call
            // rewrites only the peak slots below that count.
            this.m_FittingOut.SetFittingData(this.m_result.GetDetailOut(), this.m_PeakCount);
        }

        /**************************************************************************
         * 名称        : GetResultData
         * 機能概要    : サーバから受け取ったデータを返す
         * 引数        : なし
         * 戻り値      : データ
         **************************************************************************/
        public ResultOptAmpMulti GetResultData()
        {
            // Returns the held object itself, which the next SetDatas fills again and ClearDatas
            // clears.
            return this.m_result;
        }

        /**************************************************************************
         * 名称        : GetPeakDatas
         * 機能概要    : ピークデータの取得
         * 引数        : なし
         * 戻り値      : ピークデータ
         **************************************************************************/
        public PointData[] GetPeakDatas()
        {
            // Chooses the table from the list-scale level unit parameter compared with
            // LogLinList.Log, while the FittingCurveDatas getters use IsLogScale. Only the first
            // PeakCount entries of the returned 300-entry array belong to the current result.
            if( ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == (long)LogLinList.Log)
            {
                return m_PeaksLog;
            }
            else
            {
                return m_PeaksLin;
            }
        }
        /// <summary>
        /// Both fitting getters return the live objects, whose contents change with the next
        /// SetDatas or ClearDatas.
        /// </summary>
        public FittingCurveDatas GetFittingInDatas()
        {
            return m_FittingIn;
        }
        public FittingCurveDatas GetFittingOutDatas()
        {
            return m_FittingOut;
        }
        /**************************************************************************
         * 名称        : ClearDatas
         * 機能概要    : 計算結果クリア     
         * 引数        : なし
         * 戻り値      : なし
         **************************************************************************/
        public void ClearDatas()
        {
            // Resets the stored result, every peak slot and both fitting tables to the unset state
            // (double.MinValue in PointData), then sets PeakCount to 0 and clears the Valid and
            // masked-span flags.
            this.m_result.ClearDatas();
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                this.m_PeaksLog[i].ClearData();
                this.m_PeaksLin[i].ClearData();
            }

            this.m_FittingIn.ClearDatas();
            this.m_FittingOut.ClearDatas();
            this.m_PeakCount = 0;
            this.m_Valid = false;
            this.m_invalidMaskedSpan = false;
        }
        #endregion

        #region フィッティングカーブ格納クラス

        /// <summary>
        /// Bit set recording which rows of a peak's curve received points: Right is 1, Dot is 2 and
        /// Left is 4. The combined names (for example All = 7, LeftRight = 5, DotRight = 3) let
        /// SetFittingData choose its edge handling with one comparison.
        /// </summary>
        [Flags]
        private enum FittingCurveType
        {
            None = 0,
            Right = 1,
            Dot = (1 << 1),
            DotRight = Right | Dot,
            Left = (1 << 2),
            LeftRight = Left | Right,
            LeftDot = Left | Dot,
            All = Left | Right | Dot
        }

        /// <summary>
        /// Per-peak storage of one fitted curve, split at the window edges into three rows, each
        /// kept in log and linear form, plus the level where the curve crosses the peak wavelength.
        /// Arrays are indexed by peak number and then by point. The constructor allocates every
        /// PointData, 300 × 251 × 6 = 451,800 per instance, and later calls reuse them.
        /// </summary>
        public class FittingCurveDatas
        {

            /// <summary>
            /// Left, in-window (Dot) and right rows; the count arrays below give how many leading
            /// points of each row are in use for a peak.
            /// </summary>
            private PointData[][] m_LeftDatasLog = new PointData[DATA_COUNT_MAX][];
            private PointData[][] m_LeftDatasLin = new PointData[DATA_COUNT_MAX][];
            private PointData[][] m_RightDatasLog = new PointData[DATA_COUNT_MAX][];
            private PointData[][] m_RightDatasLin = new PointData[DATA_COUNT_MAX][];
            private PointData[][] m_DotDatasLog = new PointData[DATA_COUNT_MAX][];
            private PointData[][] m_DotDatasLin = new PointData[DATA_COUNT_MAX][];

            /// <summary>
            /// Level of the curve at the peak's own wavelength, one point per peak; GetCrossData
            /// returns it.
            /// </summary>
            private PointData[] m_SignalLog = new PointData[DATA_COUNT_MAX];
            private PointData[] m_SignalLin = new PointData[DATA_COUNT_MAX];
            /// <summary>
            /// dataCount holds the curve point count of the peak's detail, or 0 when the detail had
            /// no curve, and isValid reads it. The three segment counts include edge points that
            /// SetFittingData adds.
            /// </summary>
            private int[] dataCount = new int[DATA_COUNT_MAX];
            private int[] leftCount = new int[DATA_COUNT_MAX];
            private int[] rightCount = new int[DATA_COUNT_MAX];
            private int[] dotCount = new int[DATA_COUNT_MAX];

            #region コンストラクタ
            /**************************************************************************
             * 名称        : コンストラクタ
             * 機能概要    : コンストラクタ     
             **************************************************************************/
            public FittingCurveDatas()
            {
                for (int i = 0; i < DATA_COUNT_MAX; i++)
                {
                    this.m_LeftDatasLog[i] = new PointData[FITTING_MAX];
                    this.m_LeftDatasLin[i] = new PointData[FITTING_MAX];
                    this.m_RightDatasLog[i] = new PointData[FITTING_MAX];
                    this.m_RightDatasLin[i] = new PointData[FITTING_MAX];
                    this.m_DotDatasLog[i] = new PointData[FITTING_MAX];
                    this.m_DotDatasLin[i] = new PointData[FITTING_MAX];
                    this.m_SignalLog[i] = new PointData();
                    this.m_SignalLin[i] = new PointData();
                    for (int j = 0; j < FITTING_MAX; j++)
                    {
                        this.m_LeftDatasLog[i][j] = new PointData();
                        this.m_LeftDatasLin[i][j] = new PointData();
                        this.m_RightDatasLog[i][j] = new PointData();
                        this.m_RightDatasLin[i][j] = new PointData();
                        this.m_DotDatasLog[i][j] = new PointData();
                        this.m_DotDatasLin[i][j] = new PointData();
                    }
                    this.dataCount[i] = 0;
                    this.leftCount[i] = 0;
                    this.dotCount[i] = 0;
                    this.rightCount[i] = 0;
                }
            }
            #endregion

            #region メソッド
            /// <summary>
            /// Returns the whole 251-slot row for the peak; GetLeftCount gives how many points are
            /// in use. IsLogScale picks the log or linear row at call time, and index must be below
            /// 300.
            /// </summary>
            public PointData[] GetLeftDatas(int index)
            {
                if (ViewParamLib.GetInstance().IsLogScale())
                {
                    return this.m_LeftDatasLog[index];
                }
                else
                {
                    return this.m_LeftDatasLin[index];
                }
            }
            /// <summary>
            /// Same selection rule as GetLeftDatas, applied to the right row.
            /// </summary>
            public PointData[] GetRightDatas(int index)
            {
                if (ViewParamLib.GetInstance().IsLogScale())
                {
                    return this.m_RightDatasLog[index];
                }
                else
                {
                    return this.m_RightDatasLin[index];
                }
            }
            /// <summary>
            /// Same selection rule as GetLeftDatas, applied to the in-window row.
            /// </summary>
            public PointData[] GetDotDatas(int index)
            {
                if (ViewParamLib.GetInstance().IsLogScale())
                {
                    return this.m_DotDatasLog[index];
                }
                else
                {
                    return this.m_DotDatasLin[index];
                }
            }
            /// <summary>
            /// True when the last SetFittingData found at least one curve point for this peak; a
            /// peak skipped for CurvePoint &lt;= 0 reads false.
            /// </summary>
            public bool isValid(int index)
            {
                bool answer = false;
                if (this.dataCount[index] > 0)
                {
                    answer = true;
                }
                return answer;
            }

            /// <summary>
            /// Segment counts include the edge points that SetFittingData inserts or appends, so
            /// they can exceed the raw number of curve points on that side.
            /// </summary>
            public int GetLeftCount(int index)
            {
                return this.leftCount[index];
            }
            public int GetRightCount(int index)
            {
                return this.rightCount[index];
            }
            public int GetDotCount(int index)
            {
                return this.dotCount[index];
            }

            /// <summary>
            /// Returns the point at the peak wavelength, whose level came from an exact or
            /// interpolated curve match, in the scale IsLogScale selects.
            /// </summary>
            public PointData GetCrossData(int index)
            {
                if (ViewParamLib.GetInstance().IsLogScale())
                {
                    return this.m_SignalLog[index];
                }
                else
                {
                    return this.m_SignalLin[index];
                }
            }

            /**************************************************************************
             * 名称        : ClearDatas
             * 機能概要    : データ削除     
             * 引数        : なし
             * 戻り値      : なし
             **************************************************************************/
            public void ClearDatas()
            {
                // Only PointData contents are reset here; the count arrays keep their values.
                for (int i = 0; i < DATA_COUNT_MAX; i++)
                {
                    for (int j = 0; j < FITTING_MAX; j++)
                    {
                        this.m_LeftDatasLog[i][j].ClearData();
                        this.m_LeftDatasLin[i][j].ClearData();
                        this.m_RightDatasLog[i][j].ClearData();
                        this.m_RightDatasLin[i][j].ClearData();
                        this.m_DotDatasLog[i][j].ClearData();
                        this.m_DotDatasLin[i][j].ClearData();
                    }
                    this.m_SignalLog[i].ClearData();
                    this.m_SignalLin[i].ClearData();
                }
            }


            /// <summary>
            /// For each of the first detailCnt details, finds the window around the peak wavelength
            /// and sorts every curve point into the left (wave &lt;= left), in-window (left &lt;=
            /// wave &lt;= right) or right (wave &gt;= right) row. It sets the crossing level, then
            /// adds interpolated edge points so neighbouring rows share their end points at left
            /// and right. Across an edge, the last point added to one row and the first point of
            /// the next row are treated as neighbours, which matches the curve order when
            /// wavelengths ascend. detailCnt must not exceed 300 or the array length.
            /// </summary>
            public void SetFittingData(ResultOptAmpMultiDetail[] detailArray, long detailCnt)
            {
                ViewParamLib param = ViewParamLib.GetInstance();
                // These hold the index of the last point added to each row. Code reads them only
                // in cases whose kind bit shows that the row got a point for the current peak, so
                // a value left from an earlier peak is never read.
                int leftIndex = 0, dotIndex = 0, rightIndex = 0;
                int kind = 0;

                for (int i = 0; i < detailCnt; i++)
                {
                    ResultOptAmpMultiDetail detail = detailArray[i];

                    double fittingDataComp;
                    // A detail without curve points marks the peak invalid and is skipped; its
                    // rows and segment counts keep what an earlier call left.
                    if (detail.CurvePoint <= 0)
                    {
                        dataCount[i] = 0;
                        continue;
                    }
                    double signalWave = detail.DoubleWave;

                    double left, right;

                    // In area detection the window spans the masked span centred on the peak: wave
                    // 1550.0 with span 0.4 gives left 1549.8 and right 1550.2. Otherwise left and
                    // right both equal the peak wavelength, and the in-window row takes only
                    // points exactly on it.
                    if (param.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE) == (long)AmpMultiDetectType.Area)
                    {
                        double maskWidth = param.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN);
                        left = signalWave - maskWidth / 2;
                        right = signalWave + maskWidth / 2;
                    }
                    else
                    {
                        left = signalWave;
                        right = signalWave;
                    }
                    // Keeps right >= left when the span parameter is negative, which collapses the
                    // window to its left edge.
                    if (right < left)
                    {
                        right = left;
                    }


                    // Each row holds FITTING_MAX points and every point of this curve can land in
                    // a row, so the detail's point count must stay within that size.
                    this.dataCount[i] = detail.CurvePoint;
                    double[] waveCurve = detail.GetWaveCurve();
                    double[] levelCurve = detail.GetLevelCurve();
                    int[] waveCurveComp = detail.GetWaveCurveInt();
                    m_SignalLog[i].WaveLength = detail.DoubleWave;
                    m_SignalLin[i].WaveLength = detail.DoubleWave;
                    // The crossing search compares the detail's integer wavelength with the
                    // integer copy of the curve, while interpolation uses the double values.
                    fittingDataComp = (double)detail.Wave;
                    bool exist = false;
                    this.leftCount[i] = 0;
                    this.rightCount[i] = 0;
                    this.dotCount[i] = 0;
                    kind = 0;

                    for (int j = 0; j < dataCount[i]; j++)
                    {
                        // An exact integer match sets the level from that point even after an
                        // interpolated value was set, so the last matching point wins.
                        if (fittingDataComp == waveCurveComp[j])
                        {
                            m_SignalLog[i].Level = param.ConvertLinToLog(levelCurve[j]);
                            m_SignalLin[i].Level = levelCurve[j];
                            exist = true;
                        }
                        else if ((exist == false) && (fittingDataComp < waveCurveComp[j]))
                        {
                            // Before any match, the first point whose integer wave is above the
                            // target sets the level. It is interpolated between that point and the
                            // one before, or taken directly when it is the first point. Log levels
                            // are interpolated between converted log values, not converted after a
                            // linear interpolation.
                            if (j > 0)
                            {
                                m_SignalLog[i].Level = param.LineInterpolation(detail.DoubleWave, waveCurve[j - 1], param.ConvertLinToLog(levelCurve[j - 1]), waveCurve[j], param.ConvertLinToLog(levelCurve[j]));
                                m_SignalLin[i].Level = param.LineInterpolation(detail.DoubleWave, waveCurve[j - 1], levelCurve[j - 1], waveCurve[j], levelCurve[j]);
                                exist = true;
                            }
                            else
                            {
                                m_SignalLog[i].Level = param.ConvertLinToLog(levelCurve[j]);
                                m_SignalLin[i].Level = levelCurve[j];
                                exist = true;
                            }
                        }

                        // The three tests overlap at the edges. A point exactly at left goes into
                        // both the left and in-window rows, a point exactly at right into both the
                        // in-window and right rows, and when left == right such a point lands in
                        // all three.
                        if (waveCurve[j] <= left)
                        {
                            leftIndex = this.leftCount[i];
                            m_LeftDatasLog[i][leftIndex].WaveLength = waveCurve[j];
                            m_LeftDatasLin[i][leftIndex].WaveLength = waveCurve[j];
                            m_LeftDatasLog[i][leftIndex].Level = param.ConvertLinToLog(levelCurve[j]);
                            m_LeftDatasLin[i][leftIndex].Level = levelCurve[j];
                            this.leftCount[i]++;
                        }

                        if (left <= waveCurve[j] && waveCurve[j] <= right)
                        {
                            dotIndex = this.dotCount[i];
                            m_DotDatasLog[i][dotIndex].WaveLength = waveCurve[j];
                            m_DotDatasLin[i][dotIndex].WaveLength = waveCurve[j];
                            m_DotDatasLog[i][dotIndex].Level = param.ConvertLinToLog(levelCurve[j]);
                            m_DotDatasLin[i][dotIndex].Level = levelCurve[j];
                            this.dotCount[i]++;
                        }

                        if (right <= waveCurve[j])
                        {
                            rightIndex = this.rightCount[i];
                            m_RightDatasLog[i][rightIndex].WaveLength = waveCurve[j];
                            m_RightDatasLin[i][rightIndex].WaveLength = waveCurve[j];
                            m_RightDatasLog[i][rightIndex].Level = param.ConvertLinToLog(levelCurve[j]);
                            m_RightDatasLin[i][rightIndex].Level = levelCurve[j];
                            this.rightCount[i]++;
                        }
                    }
                    // Records which rows got points. In the area example with curve waves 1549.5,
                    // 1549.7, 1549.9, 1550.1 and 1550.3, left gets two points, in-window two and
                    // right one, so kind is All (7).
                    kind |= (this.leftCount[i] > 0 ? (int)FittingCurveType.Left : 0);
                    kind |= (this.dotCount[i] > 0 ? (int)FittingCurveType.Dot : 0);
                    kind |= (this.rightCount[i] > 0 ? (int)FittingCurveType.Right : 0);

                    double leftLevel;
                    double leftLinLevel;
                    // The level at left is interpolated between the last left point and the first
                    // point past the edge: the first in-window point when that row has any,
                    // otherwise the first right point. In the example that is between 1549.7 and
                    // 1549.9 at 1549.8. With no left points there is no edge to cross and the
                    // level stays double.MinValue.
                    if (kind == (int)FittingCurveType.LeftDot || kind == (int)FittingCurveType.All)
                    {
                        leftLevel = param.LineInterpolation(left, m_LeftDatasLog[i][leftIndex], m_DotDatasLog[i][0]);
                        leftLinLevel = param.LineInterpolation(left, m_LeftDatasLin[i][leftIndex], m_DotDatasLin[i][0]);
                    }
                    else if (kind == (int)FittingCurveType.LeftRight)
                    {
                        leftLevel = param.LineInterpolation(left, m_LeftDatasLog[i][leftIndex], m_RightDatasLog[i][0]);
                        leftLinLevel = param.LineInterpolation(left, m_LeftDatasLin[i][leftIndex], m_RightDatasLin[i][0]);
                    }
                    else
                    {
                        leftLevel = double.MinValue;
                        leftLinLevel = double.MinValue;
                    }
                    double rightLevel;
                    double rightLinLevel;
                    // The level at right is interpolated between the last point before the edge
                    // (the last in-window point, or the last left point when the in-window row is
                    // empty) and the first right point. In the example that is between 1550.1 and
                    // 1550.3 at 1550.2.
                    if (kind == (int)FittingCurveType.LeftRight)
                    {
                        rightLevel = param.LineInterpolation(right, m_LeftDatasLog[i][leftIndex], m_RightDatasLog[i][0]);
                        rightLinLevel = param.LineInterpolation(right, m_LeftDatasLin[i][leftIndex], m_RightDatasLin[i][0]);
                    }
                    else if (kind == (int)FittingCurveType.All || kind == (int)FittingCurveType.DotRight)
                    {
                        rightLevel = param.LineInterpolation(right, m_DotDatasLog[i][dotIndex], m_RightDatasLog[i][0]);
                        rightLinLevel = param.LineInterpolation(right, m_DotDatasLin[i][dotIndex], m_RightDatasLin[i][0]);
                    }
                    else
                    {
                        rightLevel = double.MinValue;
                        rightLinLevel = double.MinValue;
                    }
                    // Appends the left edge to the left row unless its last point already sits
                    // exactly on it, so the left segment ends at left; in the example the left row
                    // grows to three points.
                    if ((kind == (int)FittingCurveType.LeftDot || kind == (int)FittingCurveType.LeftRight || kind == (int)FittingCurveType.All) && m_LeftDatasLog[i][leftIndex].WaveLength != left)
                    {
                        m_LeftDatasLog[i][this.leftCount[i]].WaveLength = left;
                        m_LeftDatasLin[i][this.leftCount[i]].WaveLength = left;
                        m_LeftDatasLog[i][this.leftCount[i]].Level = leftLevel;
                        m_LeftDatasLin[i][this.leftCount[i]].Level = leftLinLevel;
                        this.leftCount[i]++;
                    }
                    // Gives the in-window row end points at both edges. DotRight appends the right
                    // edge, LeftDot passes the left edge and the current count to InsertPointData,
                    // All does both, and LeftRight, which had no in-window points, gets a
                    // two-point segment from left to right.
                    switch (kind)
                    {
                        case (int)FittingCurveType.DotRight:
                            if (m_DotDatasLog[i][dotIndex].WaveLength != right)
                            {
                                m_DotDatasLog[i][this.dotCount[i]].WaveLength = right;
                                m_DotDatasLin[i][this.dotCount[i]].WaveLength = right;
                                m_DotDatasLog[i][this.dotCount[i]].Level = rightLevel;
                                m_DotDatasLin[i][this.dotCount[i]].Level = rightLinLevel;
                                this.dotCount[i]++;
                            }
                            break;
                        case (int)FittingCurveType.LeftRight:
                            // With no in-window points, both edge points are written directly and
                            // the count is set to 2. In peak mode left equals right, so this is a
                            // zero-width pair at the peak wavelength, with the crossing levels
                            // from the left and right neighbours.
                            m_DotDatasLog[i][0].WaveLength = left;
                            m_DotDatasLin[i][0].WaveLength = left;
                            m_DotDatasLog[i][0].Level = leftLevel;
                            m_DotDatasLin[i][0].Level = leftLinLevel;
                            m_DotDatasLog[i][1].WaveLength = right;
                            m_DotDatasLin[i][1].WaveLength = right;
                            m_DotDatasLog[i][1].Level = rightLevel;
                            m_DotDatasLin[i][1].Level = rightLinLevel;
                            this.dotCount[i] = 2;
                            break;
                        case (int)FittingCurveType.LeftDot:
                            if (m_DotDatasLog[i][0].WaveLength != left)
                            {
                                PointData leftPoint = new PointData();
                                PointData leftLinPoint = new PointData();
                                leftPoint.WaveLength = left;
                                leftPoint.Level = leftLevel;
                                leftLinPoint.WaveLength = left;
                                leftLinPoint.Level = leftLinLevel;
                                param.InsertPointData(m_DotDatasLog[i], leftPoint, this.dotCount[i]);
                                param.InsertPointData(m_DotDatasLin[i], leftLinPoint, this.dotCount[i]);
                                this.dotCount[i]++;
                            }
                            break;
                        case (int)FittingCurveType.All:
                            // The right edge is appended before the left edge is inserted, and the
                            // left check reads element 0, which the append did not change. In the
                            // example the in-window row grows from two points to four.
                            if (m_DotDatasLog[i][dotIndex].WaveLength != right)
                            {
                                m_DotDatasLog[i][this.dotCount[i]].WaveLength = right;
                                m_DotDatasLin[i][this.dotCount[i]].WaveLength = right;
                                m_DotDatasLog[i][this.dotCount[i]].Level = rightLevel;
                                m_DotDatasLin[i][this.dotCount[i]].Level = rightLinLevel;
                                this.dotCount[i]++;
                            }
                            if (m_DotDatasLog[i][0].WaveLength != left)
                            {
                                PointData leftPoint = new PointData();
                                PointData leftLinPoint = new PointData();
                                leftPoint.WaveLength = left;
                                leftPoint.Level = leftLevel;
                                leftLinPoint.WaveLength = left;
                                leftLinPoint.Level = leftLinLevel;
                                param.InsertPointData(m_DotDatasLog[i], leftPoint, this.dotCount[i]);
                                param.InsertPointData(m_DotDatasLin[i], leftLinPoint, this.dotCount[i]);
                                this.dotCount[i]++;
                            }
                            break;
                    }

                    // When right points exist next to another row, the right edge goes in through
                    // InsertPointData unless the first right point already sits on it, so the
                    // right segment starts at right. In the example the right row ends with two
                    // points.
                    switch (kind)
                    {
                        case (int)FittingCurveType.DotRight:
                        case (int)FittingCurveType.LeftRight:
                        case (int)FittingCurveType.All:
                            if (m_RightDatasLog[i][0].WaveLength != right)
                            {
                                PointData rightPoint = new PointData();
                                PointData rightLinPoint = new PointData();
                                rightPoint.WaveLength = right;
                                rightPoint.Level = rightLevel;
                                rightLinPoint.WaveLength = right;
                                rightLinPoint.Level = rightLinLevel;
                                param.InsertPointData(m_RightDatasLog[i], rightPoint, this.rightCount[i]);
                                param.InsertPointData(m_RightDatasLin[i], rightLinPoint, this.rightCount[i]);
                                this.rightCount[i]++;
                            }
                            break;
                    }
                }
            }


            #endregion
        }
        #endregion
    }


    /**************************************************************************
     * 名称        : OptAmpResultData
     * 機能概要    : 光アンプ測定結果クラス    
     **************************************************************************/
    public class OptAmpResultData
    {

        #region フィールド
        // インスタンス
        private static OptAmpResultData m_Instance = null;

        // 定数
        const int DATA_COUNT_MAX = 251;

        /// <summary>
        /// Curve point count of the last valid result, used as the loop bound in SetDatas; it must
        /// stay within DATA_COUNT_MAX (251) because the rows are indexed by point position.
        /// </summary>
        private long m_Count;

        /// <summary>
        /// Left, in-window and right rows of a single curve in log and linear form, filled from
        /// index 0 by SetDatas; the count properties give how many leading entries are in use.
        /// </summary>
        private PointData[] m_LeftDatasLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_LeftDatasLin = new PointData[DATA_COUNT_MAX];
        private PointData[] m_RightDatasLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_RightDatasLin = new PointData[DATA_COUNT_MAX];
        private PointData[] m_DotDatasLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_DotDatasLin = new PointData[DATA_COUNT_MAX];

        /// <summary>
        /// Crossing point at the signal wavelength, in log and linear form; GetCrossData returns
        /// one of them.
        /// </summary>
        private PointData m_SignalLog = new PointData();
        private PointData m_SignalLin = new PointData();

        /// <summary>
        /// Each count is reset to 0 at the start of every valid SetDatas and grows by one for each
        /// point placed in its row.
        /// </summary>
        private int leftCount;
        /// <summary>
        /// データ数を取得、設定します。
        /// </summary>
        public int LeftCount
        {
            get { return this.leftCount; }
            set { this.leftCount = value; }
        }
        private int rightCount;
        /// <summary>
        /// データ数を取得、設定します。
        /// </summary>
        public int RightCount
        {
            get { return this.rightCount; }
            set { this.rightCount = value; }
        }
        private int dotCount;
        /// <summary>
        /// データ数を取得、設定します。
        /// </summary>
        public int DotCount
        {
            get { return this.dotCount; }
            set { this.dotCount = value; }
        }

        private bool m_Valid;
        /// <summary>
        /// データ有効フラグを取得、設定します。
        /// </summary>
        public bool Valid
        {
            get { return this.m_Valid; }
            set { this.m_Valid = value; }
        }
        #endregion

        #region メソッド
        // コンストラクタ
        public OptAmpResultData()
        {
            this.Initialize();
        }

        /// <summary>
        /// Allocates every row slot once; SetDatas and ClearDatas then only overwrite these
        /// objects.
        /// </summary>
        private void Initialize()
        {
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                this.m_LeftDatasLog[i] = new PointData();
                this.m_LeftDatasLin[i] = new PointData();
                this.m_RightDatasLog[i] = new PointData();
                this.m_RightDatasLin[i] = new PointData();
                this.m_DotDatasLog[i] = new PointData();
                this.m_DotDatasLin[i] = new PointData();
            }
        }

        /**************************************************************************
         * 名称        : GetInstance
         * 機能概要    : インスタンス取得
         **************************************************************************/
        public static OptAmpResultData GetInstance()
        {
            // The first call creates the instance and every later call returns that same object.
            if (m_Instance == null)
            {
                m_Instance = new OptAmpResultData();
            }
            return m_Instance;
        }

        /**************************************************************************
         * 名称        : SetDatas
         * 機能概要    : データのセット
         * 引数        : result 光アンプパルス測定結果
         * 戻り値      : なし
         **************************************************************************/
        public void SetDatas(ResultOptAmp result)
        {
            // An invalid result clears all rows and counts and returns without reading anything
            // else from it.
            this.m_Valid = result.bValid;
            if (!m_Valid)
            {
                this.ClearDatas();
                return;
            }

            ViewParamLib param = ViewParamLib.GetInstance();

            double signalWave = result.DoubleSignalWave;
            // The window is the fitting span parameter centred on the signal wavelength: signal
            // 1550.0 and span 1.0 give 1549.5 to 1550.5. Unlike FittingCurveDatas.SetFittingData,
            // this span is used whatever the detection type.
            double pullIn = param.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN);
            double left = signalWave - pullIn / 2;
            double right = signalWave + pullIn / 2;
            this.m_Count = result.CurvePoint;
            double[] waveCurve = result.GetWaveCurve();
            double[] levelCurve = result.GetLevelCurve();
            int[] waveCurveComp = result.GetWaveCurveInt();
            m_SignalLog.WaveLength = result.DoubleSignalWave;
            m_SignalLin.WaveLength = result.DoubleSignalWave;
            // Same crossing search as the multi-peak version: integer waves locate the point,
            // exact matches override, and the first larger point before any match sets an
            // interpolated level from it and its predecessor.
            double fittingDataComp = (double)result.SignalWave;
            bool exist = false;
            this.leftCount = 0;
            this.rightCount = 0;
            this.dotCount = 0;

            for (int i = 0; i < m_Count; i++)
            {
                if (fittingDataComp == waveCurveComp[i])
                {
                    m_SignalLog.Level = param.ConvertLinToLog(levelCurve[i]);
                    m_SignalLin.Level = levelCurve[i];
                    exist = true;
                }
                else if ((exist == false) && (fittingDataComp < waveCurveComp[i]))
                {
                    if (i > 0)
                    {
                        m_SignalLog.Level = param.LineInterpolation(result.DoubleSignalWave, waveCurve[i - 1], param.ConvertLinToLog(levelCurve[i - 1]), waveCurve[i], param.ConvertLinToLog(levelCurve[i]));
                        m_SignalLin.Level = param.LineInterpolation(result.DoubleSignalWave, waveCurve[i - 1], levelCurve[i - 1], waveCurve[i], levelCurve[i]);
                        exist = true;
                    }
                    else
                    {
                        m_SignalLog.Level = param.ConvertLinToLog(levelCurve[i]);
                        m_SignalLin.Level = levelCurve[i];
                        exist = true;
                    }
                }

                // Same overlapping edge tests as the multi-peak version, but no edge points are
                // added afterwards, so each segment ends at the last curve point on its side of an
                // edge.
                if (waveCurve[i] <= left)
                {
                    m_LeftDatasLog[this.leftCount].WaveLength = waveCurve[i];
                    m_LeftDatasLin[this.leftCount].WaveLength = waveCurve[i];
                    m_LeftDatasLog[this.leftCount].Level = param.ConvertLinToLog(levelCurve[i]);
                    m_LeftDatasLin[this.leftCount].Level = levelCurve[i];
                    this.leftCount++;
                }
                if (left <= waveCurve[i] && waveCurve[i] <= right)
                {
                    m_DotDatasLog[this.dotCount].WaveLength = waveCurve[i];
                    m_DotDatasLin[this.dotCount].WaveLength = waveCurve[i];
                    m_DotDatasLog[this.dotCount].Level = param.ConvertLinToLog(levelCurve[i]);
                    m_DotDatasLin[this.dotCount].Level = levelCurve[i];
                    this.dotCount++;
                }
                if (right <= waveCurve[i])
                {
                    m_RightDatasLog[this.rightCount].WaveLength = waveCurve[i];
                    m_RightDatasLin[this.rightCount].WaveLength = waveCurve[i];
                    m_RightDatasLog[this.rightCount].Level = param.ConvertLinToLog(levelCurve[i]);
                    m_RightDatasLin[this.rightCount].Level = levelCurve[i];
                    this.rightCount++;
                }
            }
        }

        /**************************************************************************
         * 名称        : GetLeftDatas
         * 機能概要    : 左側データの取得
         * 引数        : なし
         * 戻り値      : 左側データ
         **************************************************************************/
        public PointData[] GetLeftDatas()
        {
            // Returns the whole 251-slot row, chosen by IsLogScale at call time; LeftCount gives
            // how many entries are in use. The right, in-window and crossing getters below follow
            // the same rule.
            if (ViewParamLib.GetInstance().IsLogScale())
            {
                return m_LeftDatasLog;
            }
            else
            {
                return m_LeftDatasLin;
            }
        }
        public PointData[] GetRightDatas()
        {
            if (ViewParamLib.GetInstance().IsLogScale())
            {
                return m_RightDatasLog;
            }
            else
            {
                return m_RightDatasLin;
            }
        }
        public PointData[] GetDotDatas()
        {
            if (ViewParamLib.GetInstance().IsLogScale())
            {
                return m_DotDatasLog;
            }
            else
            {
                return m_DotDatasLin;
            }
        }

        public PointData GetCrossData()
        {
            if (ViewParamLib.GetInstance().IsLogScale())
            {
                return m_SignalLog;
            }
            else
            {
                return m_SignalLin;
            }
        }
        /**************************************************************************
         * 名称        : ClearDatas
         * 機能概要    : 計算結果クリア     
         * 引数        : なし
         * 戻り値      : なし
         **************************************************************************/
        public void ClearDatas()
        {
            // Resets every stored point and the crossing point, then sets the point count and all
            // three segment counts to 0 and clears Valid.
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                this.m_LeftDatasLog[i].ClearData();
                this.m_LeftDatasLin[i].ClearData();
                this.m_RightDatasLog[i].ClearData();
                this.m_RightDatasLin[i].ClearData();
                this.m_DotDatasLog[i].ClearData();
                this.m_DotDatasLin[i].ClearData();
            }
            this.m_SignalLog.ClearData();
            this.m_SignalLin.ClearData();

            this.m_Count = 0;
            this.leftCount = 0;
            this.dotCount = 0;
            this.rightCount = 0;
            this.m_Valid = false;
        }
    }

    #endregion
}
