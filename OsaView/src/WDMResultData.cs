/*
 * Holds the latest WDM analysis result for display. It keeps peaks and dips at fixed capacity, in
 * both log and linear form, and splits each peak's fitted curve into left, centre (dot) and right
 * groups around a wavelength window. SetDatas copies the peaks and dips, then calls SetFittingData
 * to rebuild the curve groups. ClearDatas resets every preallocated point in place. The getters
 * pick the log or linear copy from the current parameter settings, so callers get whichever scale
 * is active at the time of the call. The counts they return tell callers how many entries to read.
 */
using System;
using OsaClassLibrary;
using AppMainPlatform;
using System.Windows.Forms;

namespace OsaView
{
    //*****
    public class WDMResultData
    {
        //******
        // 内部定義
        [Flags]
        private enum FittingCurveType : int
        {
            /// <summary>
            /// The bit values match the literal numbers SetFittingData combines: 4 for a left
            /// group, 2 for a centre group and 1 for a right group.
            /// </summary>
            None = 0x0, //0000
            Right = 0x1, //0001
            Dot = 0x2, //0010
            DotRight = 0x3, //0011
            Left = 0x4,  //0100
            LeftRight = 0x5,  //0101
            LeftDot = 0x6, //0110
            All = 0x7  //0111
        }

        /// <summary>
        /// Caps the number of peaks, dips and per-peak fitting groups. Peak counts above 300 would
        /// index past every per-peak array.
        /// </summary>
        private const int DATA_COUNT_MAX = 300; // ピークの検出最大数
        private const double PW_RESO = 1.0E+9; // (パワー転換できる)有効な最小値 : nW

        //********
        private const int FITTING_MAX = 251;  // 曲線近似のデータ数最大値:250+1

        //*
        private static WDMResultData m_Instance = null;
        /// <summary>
        /// Filled on first use by the ParamLib property rather than in the constructor.
        /// </summary>
        private ViewParamLib m_ParamLib = null;
        /// <summary>
        /// Starts as an empty result, so GetResultData has something to return before the first
        /// SetDatas call.
        /// </summary>
        private OsaClassLibrary.ResultWDM m_result = null;

        /// <summary>
        /// Number of valid entries in the peak arrays. It is also the loop bound for copying peaks.
        /// </summary>
        private long m_PeakCount;
        /// <summary>
        /// Number of valid entries in the dip arrays.
        /// </summary>
        private long m_DipCount;
        private bool m_Valid;

        /// <summary>
        /// Set from the result in SetFittingData and reset to false in ClearDatas. It has no
        /// setter.
        /// </summary>
        private bool m_invalidMaskedSpan;

        /// <summary>
        /// Every buffer is preallocated at its maximum size. Each fitting curve has FITTING_MAX
        /// slots, and SetFittingData adds up to two interpolated points on top of the curve
        /// samples.
        /// </summary>
        private PointData[] m_PeaksLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_PeaksLin = new PointData[DATA_COUNT_MAX];
        private PointData[] m_DipsLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_DipsLin = new PointData[DATA_COUNT_MAX];
        /// <summary>
        /// Jagged arrays indexed first by peak and then by curve point within that peak's group.
        /// </summary>
        private PointData[][] m_LeftDatasLog = new PointData[DATA_COUNT_MAX][];
        private PointData[][] m_LeftDatasLin = new PointData[DATA_COUNT_MAX][];
        private PointData[][] m_RightDatasLog = new PointData[DATA_COUNT_MAX][];
        private PointData[][] m_RightDatasLin = new PointData[DATA_COUNT_MAX][];
        private PointData[][] m_DotDatasLog = new PointData[DATA_COUNT_MAX][];
        private PointData[][] m_DotDatasLin = new PointData[DATA_COUNT_MAX][];

        private PointData[] m_SignalLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_SignalLin = new PointData[DATA_COUNT_MAX];

        //
        private int[] dataCount = new int[DATA_COUNT_MAX];
        /// <summary>
        /// Number of filled entries in each peak's left group. Slots beyond this count keep values
        /// from earlier results.
        /// </summary>
        private int[] leftCount = new int[DATA_COUNT_MAX];
        private int[] rightCount = new int[DATA_COUNT_MAX];
        private int[] dotCount = new int[DATA_COUNT_MAX];

        // 唯一のインスタンスを返す
        public static WDMResultData GetInstance()
        {
            // The lazy instance creation has no locking, so it assumes single-threaded use.
            if (m_Instance == null)
            {
                // Created on first request. Later calls return the same object, so every caller
                // shares one set of buffers.
                m_Instance = new WDMResultData();
            }

            return m_Instance;
        }

        //**********************
        public WDMResultData()
        {
            // Every PointData is created here, so later code only sets fields and never allocates
            // slots. For example, 300 peaks times 251 slots times 6 fitting arrays gives 451,800
            // curve points, plus 1,800 for peaks, dips and signals.
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                m_PeaksLog[i] = new PointData();
                m_PeaksLin[i] = new PointData();
                m_DipsLog[i] = new PointData();
                m_DipsLin[i] = new PointData();

                m_LeftDatasLog[i] = new PointData[FITTING_MAX];
                m_LeftDatasLin[i] = new PointData[FITTING_MAX];
                m_RightDatasLog[i] = new PointData[FITTING_MAX];
                m_RightDatasLin[i] = new PointData[FITTING_MAX];
                m_DotDatasLog[i] = new PointData[FITTING_MAX];
                m_DotDatasLin[i] = new PointData[FITTING_MAX];

                m_SignalLog[i] = new PointData();
                m_SignalLin[i] = new PointData();

                for (int j = 0; j < FITTING_MAX; j++)
                {
                    m_LeftDatasLog[i][j] = new PointData();
                    m_LeftDatasLin[i][j] = new PointData();
                    m_RightDatasLog[i][j] = new PointData();
                    m_RightDatasLin[i][j] = new PointData();
                    m_DotDatasLog[i][j] = new PointData();
                    m_DotDatasLin[i][j] = new PointData();
                }
                dataCount[i] = 0;
                leftCount[i] = 0;
                dotCount[i] = 0;
                rightCount[i] = 0;

            }

            // Replaced by each valid SetDatas call and by ClearDatas.
            m_result = new OsaClassLibrary.ResultWDM();
        }

        ///*****
        private ViewParamLib ParamLib
        {
            get
            {
                // Fetches the shared parameter library only when first needed.
                if (m_ParamLib == null)
                {
                    m_ParamLib = ViewParamLib.GetInstance();
                }
                return m_ParamLib;
            }
        }

        //*****
        public long PeakCount
        {
            set
            {
                m_PeakCount = value;
            }
            get
            {
                return m_PeakCount;
            }
        }

        //*****
        public long DipCount
        {
            set
            {
                m_DipCount = value;
            }
            get
            {
                return m_DipCount;
            }
        }

        //*****
        public bool Valid
        {
            set
            {
                m_Valid = value;
            }
            get
            {
                return m_Valid;
            }
        }

        public bool InvalidMaskedSpan
        {
            get
            {
                return m_invalidMaskedSpan;
            }
        }

        //**********************
        public void SetDatas(OsaClassLibrary.ResultWDM result)
        {
            ViewParamLib paramLib = ParamLib;
            // Valid is stored before the check, so an invalid result leaves Valid false even
            // though ClearDatas also sets it.
            m_Valid = result.bValid;
            // An invalid result clears every peak, dip and fitting buffer and does not keep the
            // result.
            if (!result.bValid)
            {
                ClearDatas(); //add 20171017
                return;
            }

            m_result = result;
            // The result must hold no more than 300 peaks, and its Detail array must have at least
            // PeakCount entries, for the loops below to stay in bounds.
            m_PeakCount = result.PeakCount;
            // The dip count is set from PeakCount, so each peak detail entry also supplies one
            // dip.
            m_DipCount = result.PeakCount;

            OsaClassLibrary.ResultWDMDetail[] detail = result.Detail;

            // Only the first PeakCount slots are written. Higher slots keep whatever an earlier
            // result left there.
            for (int i = 0; i < m_PeakCount; i++)
            {
                //************************
                // Log値
                m_PeaksLog[i].Level = detail[i].DoubleLevel;
                m_PeaksLog[i].WaveLength = detail[i].DoubleWave;

                //************************
                // Lin値
                m_PeaksLin[i].Level = paramLib.ConvertLogToLin(detail[i].DoubleLevel);
                m_PeaksLin[i].WaveLength = detail[i].DoubleWave;

            }

            // Reads the dip fields from the same detail entries that supplied the peaks.
            for (int i = 0; i < m_DipCount; i++)
            {
                //************************
                // Log値
                m_DipsLog[i].Level = detail[i].DoubleDipLevel;
                m_DipsLog[i].WaveLength = detail[i].DoubleDipWave;

                //************************
                // Lin値
                if (detail[i].DoubleDipLevel > -999)
                {
                    m_DipsLin[i].Level = paramLib.ConvertLogToLin((double)detail[i].DoubleDipLevel);
                }
                else
                {
                    m_DipsLin[i].Level = double.MinValue;
                }
                m_DipsLin[i].WaveLength = detail[i].DoubleDipWave;
            }
            // Fitting curves are rebuilt only for valid results.
            SetFittingData(result);
        }

        //**********************
        public OsaClassLibrary.ResultWDM GetResultData()
        {
            return m_result;
        }

        //**********************
        public PointData[] GetPeakDatas()
        {
            // Mask mode 0 selects log values. The fitting getters below use the display's
            // log-scale setting instead.
            if (ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                return m_PeaksLog;
            }
            return m_PeaksLin;
        }

        //**********************
        public PointData[] GetDipDatas()
        {
            // Uses the same mask setting as GetPeakDatas, so peaks and dips always come back in
            // matching scales.
            if (ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                return m_DipsLog;
            }
            return m_DipsLin;
        }

        //********
        public PointData[] GetLeftDatas(int index)
        {
            // Returns the whole fixed-size array, so callers must read only GetLeftCount(index)
            // entries.
            return ViewParamLib.GetInstance().IsLogScale() ?
                m_LeftDatasLog[index] : m_LeftDatasLin[index];
        }

        //********
        public PointData[] GetRightDatas(int index)
        {
            // Like GetLeftDatas, this returns the full array, and only GetRightCount(index)
            // entries hold data for this result.
            return ViewParamLib.GetInstance().IsLogScale() ?
                m_RightDatasLog[index] : m_RightDatasLin[index];
        }

        //********
        public PointData[] GetDotDatas(int index)
        {
            // Only GetDotCount(index) entries are meaningful. The dot group can hold interpolated
            // edge points as well as curve samples.
            return ViewParamLib.GetInstance().IsLogScale() ?
                m_DotDatasLog[index] : m_DotDatasLin[index];
        }

        /// <summary>
        /// The index is a peak number and must be below 300. Counts for peaks beyond the current
        /// PeakCount keep older values.
        /// </summary>
        public int GetLeftCount(int index)
        {
            return leftCount[index];
        }
        public int GetRightCount(int index)
        {
            return rightCount[index];
        }
        public int GetDotCount(int index)
        {
            return dotCount[index];
        }
        //**********************
        public void ClearDatas()
        {
            //**********
            m_result = new OsaClassLibrary.ResultWDM();
            // Covers all 300 slots, not just the current counts, so data from any earlier, larger
            // result is cleared too.
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                m_PeaksLog[i].ClearData();
                m_PeaksLin[i].ClearData();
                m_DipsLog[i].ClearData();
                m_DipsLin[i].ClearData();


                // Clears every fitting slot, not just the used ones, so no stale curve points are
                // left visible.
                for (int j = 0; j < FITTING_MAX; j++)
                {
                    m_LeftDatasLog[i][j].ClearData();
                    m_LeftDatasLin[i][j].ClearData();
                    m_RightDatasLog[i][j].ClearData();
                    m_RightDatasLin[i][j].ClearData();
                    m_DotDatasLog[i][j].ClearData();
                    m_DotDatasLin[i][j].ClearData();
                }

                m_SignalLog[i].ClearData();
                m_SignalLin[i].ClearData();
            }

            // Counts go back to zero together with the buffers, so readers see an empty result.
            m_PeakCount = 0;
            m_DipCount = 0;
            m_Valid = false;
            m_invalidMaskedSpan = false;
        }

        //********
        private void SetFittingData(OsaClassLibrary.ResultWDM result)
        {
            ViewParamLib paramLib = ParamLib;
            // These hold the index of the last point stored in the left, centre and right groups.
            // The edge interpolation below reads the last left and centre points through them.
            int count = 0;
            int countD = 0;
            int countR = 0;
            // Built up bit by bit for each peak from which groups received points.
            int fittingType = 0;
            // The invalid-mask flag is taken from the result each time, even if no peaks are
            // present.
            m_invalidMaskedSpan = result.IsInvalidMask;

            double left;
            double right;
            double lineL;
            double lineR;
            double level;
            double levelLin;
            // Loops over the peak count in the result passed in, which SetDatas has just stored.
            for (int i = 0; i < result.PeakCount; i++)
            {
                ResultWDMDetail detail = result.Detail[i];
                // ロックされていたらピーク中心波長+- ロックスパン/2、されていなければGUIのFittingの範囲設定値の幅の固定値を取得する
                if (paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_AREA_TYPE) == 0)
                {
                    // Area type 0 centres the window on each peak. For example, a peak at 1550.0
                    // nm with a 0.4 nm fitting span gives a left edge of 1549.8 and a right edge
                    // of 1550.2.
                    double wl = detail.DoubleWave;
                    double range = paramLib.GetParamDouble(ParamDef.IDP_NUM_WDM_CH_NOISE_FITTING_SPAN);
                    left = wl - range / 2.0;
                    right = wl + range / 2.0;
                }
                else
                {
                    //カスタム設定かつ、設定値が適正でない場合はこの内容で取得される
                    //その場合でも、4スパンを検証する処理は実施する。
                    double center = paramLib.GetDoubleCenterWavelength(TraceIndex.Active);
                    // For example, a centre of 1550.0 nm, a left noise position of 0.4 and a left
                    // span of 0.2 give a left edge of 1549.7. The same values on the right side
                    // give a right edge of 1550.3.
                    double centerMask = (double)paramLib.GetParamDouble(
                        ParamDef.IDP_NUM_WDM_LEFT_AREA_NOISE_POSITION);
                    double leftMask = (double)paramLib.GetParamDouble(
                        ParamDef.IDP_NUM_WDM_LEFT_AREA_SPAN);
                    // Locked mode places the edges relative to the active trace centre rather than
                    // to each peak, so every peak shares the same left and right bounds.
                    left = center - centerMask + leftMask / 2.0;
                    centerMask = (double)paramLib.GetParamDouble(ParamDef.IDP_NUM_WDM_RIGHT_AREA_NOISE_POSITION);
                    double rightMask = (double)paramLib.GetParamDouble(ParamDef.IDP_NUM_WDM_RIGHT_AREA_SPAN);
                    right = center + centerMask - rightMask / 2.0;
                }

                // Collapses a reversed window to a single wavelength so the classification below
                // stays consistent.
                if (right < left)
                {
                    right = left;
                }

                // CurvePoint must not be larger than the wave and level curve arrays. It also
                // needs to leave room in each 251-slot group for an appended edge point.
                dataCount[i] = detail.CurvePoint;
                double[] waveCurve = detail.GetWaveCurve();
                double[] levelCurve = detail.GetLevelCurve();
                int[] waveCurveInt = detail.GetWaveCurveInt();

                // The counts are reset for each peak, so every peak's groups start empty. Older
                // entries past the counts are simply overwritten as points are added.
                leftCount[i] = 0;
                rightCount[i] = 0;
                dotCount[i] = 0;

                fittingType = 0x0;

                // Points exactly on an edge are put into both neighbouring groups, which keeps the
                // drawn segments joined.
                for (int j = 0; j < dataCount[i]; j++)
                {
                    // 左
                    if (waveCurve[j] <= left)
                    {
                        // Records this slot so the edge interpolation can read the last left
                        // point.
                        count = leftCount[i];
                        m_LeftDatasLog[i][count].WaveLength = waveCurve[j];
                        m_LeftDatasLin[i][count].WaveLength = waveCurve[j];
                        // Curve levels arrive in linear scale. The log copy is converted, and the
                        // linear copy is stored unchanged.
                        m_LeftDatasLog[i][count].Level = paramLib.ConvertLinToLog(levelCurve[j]);
                        m_LeftDatasLin[i][count].Level = levelCurve[j];
                        leftCount[i]++;
                    }

                    // 中心
                    if (left <= waveCurve[j] && waveCurve[j] <= right)
                    {
                        // Records this slot so the right-edge interpolation can read the last
                        // centre point.
                        countD = dotCount[i];
                        m_DotDatasLog[i][countD].WaveLength = waveCurve[j];
                        m_DotDatasLin[i][countD].WaveLength = waveCurve[j];
                        m_DotDatasLog[i][countD].Level = paramLib.ConvertLinToLog(levelCurve[j]);
                        m_DotDatasLin[i][countD].Level = levelCurve[j];
                        dotCount[i]++;
                    }

                    // 右
                    if (right <= waveCurve[j])
                    {
                        // countR is written here but not read afterwards. The right group is
                        // always read from slot 0.
                        countR = rightCount[i];
                        m_RightDatasLog[i][countR].WaveLength = waveCurve[j];
                        m_RightDatasLin[i][countR].WaveLength = waveCurve[j];
                        m_RightDatasLog[i][countR].Level = paramLib.ConvertLinToLog(levelCurve[j]);
                        m_RightDatasLin[i][countR].Level = levelCurve[j];
                        rightCount[i]++;
                    }
                }

                // Bit flags: 4 means a left group exists, 2 a centre group and 1 a right group.
                // For example, left and right with no centre gives 5.
                fittingType = leftCount[i] > 0 ? fittingType | 0x4 : fittingType;
                fittingType = dotCount[i] > 0 ? fittingType | 0x2 : fittingType;
                fittingType = rightCount[i] > 0 ? fittingType | 0x1 : fittingType;

                // ディップの場合の左右補間, ディップもどきなら、右左で
                // L->Rは、0100 + 0001
                // L->Dは、0100 + 0010
                // L->D->Rは、0100 + 0010 + 0001
                if ((uint)fittingType == 5)
                {
                    // count still holds the index from the last time a left point was stored, not
                    // the last point of the array.
                    lineL = paramLib.LineInterpolation(left, m_LeftDatasLog[i][count], m_RightDatasLog[i][0]);
                    lineR = paramLib.LineInterpolation(left, m_LeftDatasLin[i][count], m_RightDatasLin[i][0]);
                }
                else if ((uint)fittingType == 6 || (uint)fittingType == 7)
                {
                    // For types 6 and 7 the left edge lies between the last left point and the
                    // first centre point.
                    lineL = paramLib.LineInterpolation(left, m_LeftDatasLog[i][count], m_DotDatasLog[i][0]);
                    lineR = paramLib.LineInterpolation(left, m_LeftDatasLin[i][count], m_DotDatasLin[i][0]);
                }
                else
                {
                    // Without a left group there is no left-edge value, and MinValue marks it as
                    // having no data.
                    lineL = double.MinValue;
                    lineR = double.MinValue;
                }

                // The level at the right edge is interpolated between the last centre point (or
                // last left point when there is no centre) and the first right point.
                switch ((uint)fittingType)
                {
                    // Left and right only, so the right edge level is bridged from the last left
                    // point.
                    case 5:
                        level = paramLib.LineInterpolation(right, m_LeftDatasLog[i][count], m_RightDatasLog[i][0]);
                        levelLin = paramLib.LineInterpolation(right, m_LeftDatasLin[i][count], m_RightDatasLin[i][0]);
                        break;
                    case 3:
                    case 7:
                        // Types 3 and 7 take the right edge level between the last centre point
                        // and the first right point.
                        level = paramLib.LineInterpolation(right, m_DotDatasLog[i][countD], m_RightDatasLog[i][0]);
                        levelLin = paramLib.LineInterpolation(right, m_DotDatasLin[i][countD], m_RightDatasLin[i][0]);
                        break;
                    default:
                        // Types without a right group, or with a right group but no left or centre
                        // group before it, get no right-edge level.
                        level = double.MinValue;
                        levelLin = double.MinValue;
                        break;
                }

                // If any earlier left point did not land exactly on the left edge, the
                // interpolated edge point is appended to the left group so that it reaches the
                // window.
                if ((uint)fittingType >= 5 && (uint)fittingType <= 7) //ディップっぽいときに足す
                {
                    // Compares against the last stored left point. If it already sits exactly on
                    // the left edge, no duplicate is added.
                    if (m_LeftDatasLog[i][count].WaveLength != left)
                    {
                        m_LeftDatasLog[i][leftCount[i]].WaveLength = left;
                        m_LeftDatasLin[i][leftCount[i]].WaveLength = left;
                        m_LeftDatasLog[i][leftCount[i]].Level = lineL;
                        m_LeftDatasLin[i][leftCount[i]].Level = lineR;
                        leftCount[i]++;
                    }
                }

                // 中心のDIPもどきの時に足す
                switch ((uint)fittingType)
                {
                    // Centre and right only: the right edge point is appended after the last
                    // centre sample unless that sample already lies on the edge.
                    case 3:
                        if (m_DotDatasLog[i][countD].WaveLength != right)
                        {
                            m_DotDatasLog[i][dotCount[i]].WaveLength = right;
                            m_DotDatasLin[i][dotCount[i]].WaveLength = right;
                            m_DotDatasLog[i][dotCount[i]].Level = level;
                            m_DotDatasLin[i][dotCount[i]].Level = levelLin;
                            dotCount[i]++;
                        }
                        break;
                    case 5:
                        // ディップ時の補間用を通常の 0,最後(511)とは異なり、1,2番目に入れる dot
                        m_DotDatasLog[i][0].WaveLength = left;
                        m_DotDatasLin[i][0].WaveLength = left;
                        m_DotDatasLog[i][0].Level = lineL;	// y = ax + b
                        m_DotDatasLin[i][0].Level = lineR;	// y = a(x') + b
                        m_DotDatasLog[i][1].WaveLength = right;
                        m_DotDatasLin[i][1].WaveLength = right;
                        m_DotDatasLog[i][1].Level = level;
                        m_DotDatasLin[i][1].Level = levelLin;
                        dotCount[i] = 2;
                        break;
                    // Left and centre with no right group. Only a left edge point can be added,
                    // and only when the first centre sample is not already at the left edge.
                    case 6:
                        // 左を足す
                        if (m_DotDatasLog[i][0].WaveLength != left)
                        {
                            // New PointData objects are created here and passed to InsertPointData
                            // together with the current count. The count then goes up by one.
                            PointData point = new PointData();
                            PointData pointLin = new PointData();
                            point.WaveLength = left;
                            point.Level = lineL;
                            pointLin.WaveLength = left;
                            pointLin.Level = lineR;

                            // Dot 群に 進む
                            paramLib.InsertPointData(m_DotDatasLog[i], point, dotCount[i]);
                            paramLib.InsertPointData(m_DotDatasLin[i], pointLin, dotCount[i]);
                            dotCount[i]++;
                        }
                        break;
                    // Both edges apply. The right edge is handled first, so its check still reads
                    // the last original centre point at countD before anything is inserted.
                    case 7:
                        // 右を足す
                        if (m_DotDatasLog[i][countD].WaveLength != right)
                        {
                            m_DotDatasLog[i][dotCount[i]].WaveLength = right;
                            m_DotDatasLin[i][dotCount[i]].WaveLength = right;
                            m_DotDatasLog[i][dotCount[i]].Level = level;
                            m_DotDatasLin[i][dotCount[i]].Level = levelLin;
                            dotCount[i]++;
                        }

                        // 左を足す
                        if (m_DotDatasLog[i][0].WaveLength != left)
                        {
                            PointData point = new PointData();
                            PointData pointLin = new PointData();
                            point.WaveLength = left;
                            point.Level = lineL;
                            pointLin.WaveLength = left;
                            pointLin.Level = lineR;

                            // Dot 群に 進む
                            paramLib.InsertPointData(m_DotDatasLog[i], point, dotCount[i]);
                            paramLib.InsertPointData(m_DotDatasLin[i], pointLin, dotCount[i]);
                            dotCount[i]++;
                        }

                        break;
                }

                // 右のDIPもどきの時に足す
                switch ((uint)fittingType)
                {
                    // These types all have a right group plus a left or centre group before it,
                    // which is what the right-edge level was interpolated from.
                    case 3:
                    case 5:
                    case 7:
                        // The right edge point is inserted at the front of the right group so the
                        // right segment starts exactly at the window edge.
                        if (m_RightDatasLog[i][0].WaveLength != right)
                        {
                            // The point is built from the right-edge level computed in the earlier
                            // switch. It is handed to InsertPointData with the current right
                            // count, which then goes up by one.
                            PointData point = new PointData();
                            PointData pointLin = new PointData();
                            point.WaveLength = right;
                            point.Level = level;
                            pointLin.WaveLength = right;
                            pointLin.Level = levelLin;

                            paramLib.InsertPointData(m_RightDatasLog[i], point, rightCount[i]);
                            paramLib.InsertPointData(m_RightDatasLin[i], pointLin, rightCount[i]);
                            rightCount[i]++;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }


}
