/*
 * Holds the LD analysis result in the form the display draws it: a main peak point, a dip point
 * and three groups of fitted curve points lying left of, inside (the dot group) and right of a
 * blank band. Every point is kept twice, with a log level and a linear level, and each getter
 * picks one of the pair from the current log or linear scale setting. SetDatas fills everything
 * from a ResultLD, or calls ClearDatas for an invalid result. SetFittingData sorts the curve
 * points by the band edges and then adds interpolated points at those edges so that neighbouring
 * groups meet. The buffers are created once and reused, and the counts tell how many leading
 * entries are current.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// LDの解析結果を格納するクラス
	/// </summary>
	public class LDResultData
	{
        #region "補間種別フラグ列挙"
        /// <summary>
        /// 補間種別を表す列挙型
        /// </summary>
        [FlagsAttribute]
        private enum FittingCurveType : int
        {
            /// <summary>
            /// SetFittingData sets one bit for each group that received at least one curve point;
            /// the combined value decides which edge points are interpolated and where they go.
            /// </summary>
            None = 0x00,                // 補間なし
            Right = 0x01,               // 右側の補間  ○──／
            Dot = 0x02,                 // 点列補間    ○──○
            DotRight = Dot | Right,     // 右側の点列  ○──○
            Left = 0x04,                // 左側の補間  ／──○
            LeftRight = Left | Right,   // 左右の補間
            LeftDot = Left | Dot,       // 左側の点列   ／──○
            All = Dot | Left | Right,   // 全ての補間  ／──○──／
        }
        #endregion

		#region "Private変数"
		/// <summary>
		/// Filled lazily by the ParamLib property on first use.
		/// </summary>
		private ViewParamLib m_ParamLib = null;
		/// <summary>
		/// leftCount, rightCount and dotCount give the number of current leading entries in the
		/// matching buffers; SetFittingData recounts them on each valid result.
		/// </summary>
		private int leftCount;
		private int rightCount;
		private int dotCount;

        /// <summary>
        /// Capacity of each curve buffer; a group's curve points plus the edge points added to it
        /// (one for left and right, up to two for dot) must fit in it.
        /// </summary>
        private const int FITTING_MAX = 251;

        /// <summary>
        /// Peak and dip share the wavelength across the log and linear copies and differ only in
        /// level.
        /// </summary>
        private PointData m_PeakDataLog = new PointData();
        private PointData m_PeakDataLin = new PointData();
        private PointData m_DipDataLog = new PointData();
        private PointData m_DipDataLin = new PointData();
        private PointData[] m_LeftDatasLog = new PointData[FITTING_MAX];
        private PointData[] m_LeftDatasLin = new PointData[FITTING_MAX];
        private PointData[] m_RightDatasLog = new PointData[FITTING_MAX];
        private PointData[] m_RightDatasLin = new PointData[FITTING_MAX];
        private PointData[] m_DotDatasLog = new PointData[FITTING_MAX];
        private PointData[] m_DotDatasLin = new PointData[FITTING_MAX];
        
        private static LDResultData m_Instance;
        private bool m_Valid;
        /// <summary>
        /// Number of curve points in the last valid result.
        /// </summary>
        private int dataCount;
        /// <summary>
        /// Copied from result.IsInvalidMask inside SetFittingData and reset by ClearDatas, so it
        /// only reports a masked span for a result that was valid.
        /// </summary>
        private bool m_invalidMaskedSpan;

		#endregion "Private変数"

        #region "Public プロパティ"
        /// <summary>
        /// ViewParamLibクラスの参照を取得します。
        /// </summary>
        private ViewParamLib ParamLib
        {
            get
            {
                // パラメータライブラリクラスを取得する(nullの時)
                if (m_ParamLib == null)
                {
                    m_ParamLib = ViewParamLib.GetInstance();
                }

                return m_ParamLib;
            }
        }
        #endregion "Public プロパティ"

		/// <summary>
		/// 左側近似データ数を取得または設定します。
		/// </summary>
		public int LeftCount
		{
			get
			{
				return leftCount;
			}
			set
			{
				leftCount = value;
			}
		}

		/// <summary>
		/// 右側近似データ数を取得または設定します。
		/// </summary>
		public int RightCount
		{
			get
			{
				return rightCount;
			}
			set
			{
				rightCount = value;
			}
		}

		/// <summary>
		/// 点列補間データ数を取得または設定します。
		/// </summary>
		public int DotCount
		{
			get
			{
				return dotCount;
			}
			set
			{
				dotCount = value;
			}
		}

		/// <summary>
		/// 測定結果の有効状態を取得または設定します。
		/// </summary>
		public bool Valid
		{
			get
			{
				return (m_Valid);
			}
			set
			{
				m_Valid = value;
			}
		}

        /// <summary>
        /// マスクにより測定が無効となったかどうかを取得します。
        /// </summary>
        public bool InvalidMaskedSpan
        {
            get
            {
                return m_invalidMaskedSpan;
            }
        }

        /// <summary>
        /// LDResultDataクラスのインスタンスを取得します。
        /// </summary>
        public static LDResultData GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new LDResultData();
            }
            return m_Instance;
        }

		#region "コンストラクタ"

		/// <summary>
		/// LDResultDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public LDResultData()
		{
			// Every buffer slot gets an object here, so the index writes in SetFittingData and the
			// ClearData calls in ClearDatas never meet null.
			for (int i = 0; i < FITTING_MAX; i++)
			{
				m_LeftDatasLog[i] = new PointData();
				m_LeftDatasLin[i] = new PointData();

				m_RightDatasLog[i] = new PointData();
				m_RightDatasLin[i] = new PointData();

				m_DotDatasLog[i] = new PointData();
				m_DotDatasLin[i] = new PointData();
			}
		}
		#endregion

		/// <summary>
		/// 結果からデータを再構築
		/// </summary>
		/// <param name="result"></param>
		public void SetDatas(ResultLD result)
		{
			// An invalid result clears all data and returns with Valid false; nothing below runs.
			m_Valid = result.bValid;
			if (!m_Valid)
			{
				ClearDatas();
				return;
			}

			ViewParamLib paraLib = this.ParamLib;

			SetFittingData(result);

			// チャンネル波長が正でない場合に信号ピーク位置を表示
			if (paraLib.GetParamValue(ParamDef.IDP_LIST_LD_PEAK_TYPE) == (int)WDMPeakTypList.Peak)
			{
				// With the Peak type the signal peak wavelength is shown, otherwise the main peak
				// wavelength; either way the level is the main peak level.
				m_PeakDataLog.WaveLength = result.DoubleSignalPeakWave;
				m_PeakDataLin.WaveLength = result.DoubleSignalPeakWave;
			}
			else
			{
				m_PeakDataLog.WaveLength = result.DoubleMainPeak;
				m_PeakDataLin.WaveLength = result.DoubleMainPeak;
			}
			m_PeakDataLog.Level = result.DoubleMainPeakLevel;
			// The result gives the peak level in log form; the linear copy is converted from it.
			m_PeakDataLin.Level = paraLib.ConvertLogToLin(result.DoubleMainPeakLevel);

			m_DipDataLog.WaveLength = result.DoubleDipWave;
			m_DipDataLin.WaveLength = result.DoubleDipWave;

			m_DipDataLog.Level = result.DoubleDipLevel;
			// A dip level of -999.0 or lower is not converted: the linear level becomes
			// double.MinValue, while the log copy keeps the raw value. Example: -50.0 is
			// converted, -999.0 gives double.MinValue.
			if (result.DoubleDipLevel > -999.0)
			{
				m_DipDataLin.Level = paraLib.ConvertLogToLin(result.DoubleDipLevel);
			}
			else
			{
				m_DipDataLin.Level = double.MinValue;
			}
		}

		#region データ提供メソッド ***************************************************************

		/// <summary>
		/// MainPeakデータ取得
		/// </summary>
		/// <returns></returns>
		public PointData GetPeakDatas()
		{
			// The scale is checked on each call, so the same object comes back for the same
			// setting and changes after a later SetDatas.
			if (ViewParamLib.GetInstance().IsLogScale())
			{
				return m_PeakDataLog;
			}
			else
			{
				return m_PeakDataLin;
			}
		}

		/// <summary>
		/// Dipデータ取得
		/// </summary>
		/// <returns></returns>
		public PointData GetDipDatas()
		{
			if (ViewParamLib.GetInstance().IsLogScale())
			{
				return m_DipDataLog;
			}
			else
			{
				return m_DipDataLin;
			}
		}

		/// <summary>
		/// 近似左カーブデータ取得
		/// </summary>
		/// <returns></returns>
		public virtual PointData[] GetLeftDatas()
		{
			// Only the first LeftCount entries are current; the rest hold older data or cleared
			// points.
			if (ViewParamLib.GetInstance().IsLogScale())
			{
				return m_LeftDatasLog;
			}
			else
			{
				return m_LeftDatasLin;
			}
		}

		/// <summary>
		/// 近似右カーブデータ取得
		/// </summary>
		/// <returns></returns>
		public virtual PointData[] GetRightDatas()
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

		/// <summary>
		/// 近似Dotカーブデータ取得
		/// </summary>
		/// <returns></returns>
		public virtual PointData[] GetDotDatas()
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
		#endregion データ提供メソッド ************************************************************

		/// <summary>
		/// LDの解析結果をクリアします
		/// </summary>
		public void ClearDatas()
		{
			// Every point is cleared first, and then the peak and dip wavelengths are overwritten
			// with the active trace's center wavelength, so that value wins over whatever
			// ClearData leaves.
			ViewParamLib paraLibInstance  = ViewParamLib.GetInstance();
			m_PeakDataLog.ClearData();
			m_PeakDataLin.ClearData();
			m_DipDataLog.ClearData();
			m_DipDataLin.ClearData();

			for (int i=0; i<FITTING_MAX; i++)
			{
				m_LeftDatasLog[i].ClearData();
				m_LeftDatasLin[i].ClearData();

				m_RightDatasLog[i].ClearData();
				m_RightDatasLin[i].ClearData();

				m_DotDatasLog[i].ClearData();
				m_DotDatasLin[i].ClearData();
			}

			dataCount = 0;
			leftCount = 0;
			dotCount = 0;
			rightCount = 0;
			m_PeakDataLog.WaveLength = paraLibInstance.GetDoubleCenterWavelength(TraceIndex.Active);
			m_PeakDataLin.WaveLength = paraLibInstance.GetDoubleCenterWavelength(TraceIndex.Active);
			m_DipDataLog.WaveLength = paraLibInstance.GetDoubleCenterWavelength(TraceIndex.Active);
			m_DipDataLin.WaveLength = paraLibInstance.GetDoubleCenterWavelength(TraceIndex.Active);
			// Both flags are reset here, so after clearing neither Valid nor InvalidMaskedSpan
			// reports anything from the previous result.
			m_Valid = false;
			m_invalidMaskedSpan = false;
		}
		#region "Private メソッド"

		/// <summary>
		/// 左側・点列・右側の近似カーブデータを設定します。
		/// </summary>
		/// <param name="result">解析結果</param>
		private void SetFittingData(ResultLD result)
		{
			ViewParamLib paraLib = this.ParamLib;
			int leftIndex = 0; //最大左カウントのインデックス
			int dotIndex = 0;  //最大点列カウントのインデックス
			FittingCurveType fittingFlag = FittingCurveType.None;
            m_invalidMaskedSpan = result.IsInvalidMask;
            // double ブランク幅を設定
            double widthWaveLength;   // ブランク負の時メイン幅
            double increaseWavelength;  // 増加幅
            double decreaseWavelength;
            double widthBlankLeft;      // ブランク左
            double widthBlankRight;      // ブランク右
            // Area type 0 centers the band on the signal peak with the noise mask span as its
            // width. Example: peak 1550.0 and span 0.4 give edges 1549.8 and 1550.2. Any other
            // type builds each edge from the center wavelength with its own position and span.
            // Example: center 1550.0, left position 1.0 and span 0.4 give a left edge of 1549.2;
            // the same right values give 1550.8.
            long startBlankType = paraLib.GetParamValue(ParamDef.IDP_LIST_LD_AREA_TYPE);  

			// Mainメインピーク
			if (startBlankType == 0)
			{
				widthWaveLength = result.DoubleSignalPeakWave;

				// ブランク幅の取得
				decreaseWavelength = paraLib.GetParamDouble(ParamDef.IDP_NUM_LD_CH_NOISE_MASK_SPAN);

				// ブランク左
				widthBlankLeft = widthWaveLength - decreaseWavelength/2.0;
			
				// ブランク右
				widthBlankRight = widthWaveLength + decreaseWavelength/2;
			}
            else
            {
                double CenterWl = paraLib.GetDoubleCenterWavelength(TraceIndex.Active);

                // 増加幅の取得
                increaseWavelength = paraLib.GetParamDouble(ParamDef.IDP_NUM_LD_LEFT_AREA_NOISE_POSITION);

                // 減少幅の取得
                decreaseWavelength = paraLib.GetParamDouble(ParamDef.IDP_NUM_LD_LEFT_AREA_SPAN);

                // ブランク左
                widthBlankLeft = CenterWl - increaseWavelength + (decreaseWavelength / 2);

                // 増加幅の取得
                increaseWavelength = paraLib.GetParamDouble(ParamDef.IDP_NUM_LD_RIGHT_AREA_NOISE_POSITION);

                // 減少幅の取得
                decreaseWavelength = paraLib.GetParamDouble(ParamDef.IDP_NUM_LD_RIGHT_AREA_SPAN);

                // ブランク右
                widthBlankRight = CenterWl + increaseWavelength - (decreaseWavelength / 2);

            }

            // Pulling the right edge down to the left edge turns the band into a single
            // wavelength, which keeps the three range tests below consistent.
            if (widthBlankRight < widthBlankLeft)
            {
                // ありえない
                widthBlankRight = widthBlankLeft;
            }

            this.dataCount = (int)result.CurvePoint;
            double dotLeft;
            double dotRight;
            double dotLeftLin;
            double dotRightLin;
            double[] waveCurve = result.GetWaveCurve();
			double[] levelCurve = result.GetLevelCurve();
			result.GetWaveCurveInt();
			double wave;
			double level;
			// The counts restart at zero, so earlier contents past the new counts are simply
			// ignored.
			this.leftCount = 0;
			this.rightCount = 0;
			this.dotCount = 0;
			// The tests are inclusive, so a point lying exactly on an edge goes into two groups:
			// on the left edge it joins left and dot, on the right edge it joins dot and right.
			// Curve levels are linear, and the log copies are converted here. leftIndex and
			// dotIndex end on the last entry added to their groups.
			for (int i=0; i<dataCount; i++)
			{
				wave = waveCurve[i];
				level = levelCurve[i];
				if (wave <= widthBlankLeft)
				{
					leftIndex = leftCount;
					m_LeftDatasLog[leftCount].WaveLength = wave;
					m_LeftDatasLin[leftCount].WaveLength = wave;

					m_LeftDatasLog[leftCount].Level = paraLib.ConvertLinToLog(level);
					m_LeftDatasLin[leftCount].Level = level;

					leftCount++;
				}
				if (widthBlankLeft <= wave && wave <= widthBlankRight)
				{
					dotIndex = dotCount;
					m_DotDatasLog[dotCount].WaveLength = wave;
					m_DotDatasLin[dotCount].WaveLength = wave;
					m_DotDatasLog[dotCount].Level = paraLib.ConvertLinToLog(level);
					m_DotDatasLin[dotCount].Level = level;
					dotCount++;
				}

                if (widthBlankRight <= wave)
				{
					m_RightDatasLog[rightCount].WaveLength = wave;
					m_RightDatasLin[rightCount].WaveLength = wave;
					m_RightDatasLog[rightCount].Level = paraLib.ConvertLinToLog(level);
					m_RightDatasLin[rightCount].Level = level;
					rightCount++;
				}
			}

			// Example: points only below the left edge and above the right edge give Left|Right,
			// which is LeftRight.
			if (leftCount > 0)
				fittingFlag |= FittingCurveType.Left;
			if (dotCount > 0)
				fittingFlag |= FittingCurveType.Dot;
			if (rightCount > 0)
				fittingFlag |= FittingCurveType.Right;

			// The left-edge level is interpolated at widthBlankLeft between the last left point
			// and the first point of the next group (right for LeftRight, dot for LeftDot and
			// All). For every other combination it is double.MinValue, and those cases never use
			// it.
			switch (fittingFlag)
			{
				case FittingCurveType.LeftRight:
					dotLeft = paraLib.LineInterpolation(widthBlankLeft, m_LeftDatasLog[leftIndex], m_RightDatasLog[0]);
					dotLeftLin = paraLib.LineInterpolation(widthBlankLeft, m_LeftDatasLin[leftIndex], m_RightDatasLin[0]);
					break;
				case FittingCurveType.LeftDot:
				case FittingCurveType.All:
					dotLeft = paraLib.LineInterpolation(widthBlankLeft, m_LeftDatasLog[leftIndex], m_DotDatasLog[0]);
					dotLeftLin = paraLib.LineInterpolation(widthBlankLeft, m_LeftDatasLin[leftIndex], m_DotDatasLin[0]);
					break;
				default:
					dotLeft = double.MinValue;
					dotLeftLin = double.MinValue;
					break;
			}

			// Same for the right edge: between the last left point and the first right point for
			// LeftRight, or between the last dot point and the first right point for DotRight and
			// All.
			switch (fittingFlag)
			{
				case FittingCurveType.LeftRight:
					dotRight = paraLib.LineInterpolation(widthBlankRight, m_LeftDatasLog[leftIndex], m_RightDatasLog[0]);
					dotRightLin = paraLib.LineInterpolation(widthBlankRight, m_LeftDatasLin[leftIndex], m_RightDatasLin[0]);
					break;
				case FittingCurveType.DotRight:
				case FittingCurveType.All:
					dotRight = paraLib.LineInterpolation(widthBlankRight, m_DotDatasLog[dotIndex], m_RightDatasLog[0]);
					dotRightLin = paraLib.LineInterpolation(widthBlankRight, m_DotDatasLin[dotIndex], m_RightDatasLin[0]);
					break;
				default:
					dotRight = double.MinValue;
					dotRightLin = double.MinValue;
					break;
			}

			// Appends the interpolated left-edge point after the left curve points, so the left
			// segment ends exactly at the band edge. The append is skipped when the last left
			// point already lies on the edge.
			if ((fittingFlag == FittingCurveType.All  // ○──／
				|| fittingFlag == FittingCurveType.LeftDot
				|| fittingFlag == FittingCurveType.LeftRight)
				&& m_LeftDatasLog[leftIndex].WaveLength != widthBlankLeft) // ○──／を左側で○──／にする為
			{
				m_LeftDatasLog[leftCount].WaveLength = widthBlankLeft;
				m_LeftDatasLin[leftCount].WaveLength = widthBlankLeft;
				
				m_LeftDatasLog[leftCount].Level = dotLeft;
				m_LeftDatasLin[leftCount].Level = dotLeftLin;
				leftCount++;
			}
			// The dot group is completed at the band edges: DotRight appends the right edge,
			// LeftRight replaces the group with just the two edge points, LeftDot inserts the left
			// edge in front, and All does both.
			switch (fittingFlag)
			{
				case FittingCurveType.DotRight:
					if (m_DotDatasLog[dotIndex].WaveLength != widthBlankRight) // ─○ → ─○──
					{
						m_DotDatasLog[dotCount].WaveLength = widthBlankRight;
						m_DotDatasLin[dotCount].WaveLength = widthBlankRight;

						m_DotDatasLog[dotCount].Level = dotRight; 
						m_DotDatasLin[dotCount].Level = dotRightLin;
						dotCount++;
					}
					break;
                // No curve point lies inside the band here, so the dot group becomes a straight
                // two-point segment from the left edge to the right edge.
                case FittingCurveType.LeftRight: // ／──／
                    m_DotDatasLog[0].WaveLength = widthBlankLeft;
                    m_DotDatasLin[0].WaveLength = widthBlankLeft;

                    m_DotDatasLog[0].Level = dotLeft;
                    m_DotDatasLin[0].Level = dotLeftLin;

                    m_DotDatasLog[1].WaveLength = widthBlankRight;
                    m_DotDatasLin[1].WaveLength = widthBlankRight;

                    m_DotDatasLog[1].Level = dotRight;
                    m_DotDatasLin[1].Level = dotRightLin;

                    dotCount = 2;			
					break;
				case FittingCurveType.LeftDot:
					// A curve point exactly on the left edge already heads the dot group, so no
					// point is inserted then.
					if (m_DotDatasLog[0].WaveLength != widthBlankLeft)
					{
                        PointData leftLog = new PointData();
                        PointData leftLin = new PointData();
                        leftLog.WaveLength = widthBlankLeft;
                        leftLog.Level = dotLeft;
                        leftLin.WaveLength = widthBlankLeft;
                        leftLin.Level = dotLeftLin;
                        paraLib.InsertPointData(m_DotDatasLog, leftLog, dotCount);
                        paraLib.InsertPointData(m_DotDatasLin, leftLin, dotCount);

						dotCount++;
					}
					break;
				case FittingCurveType.All:
					// The right edge is appended before the left edge is inserted, because
					// dotIndex still names the last dot point only until the insert shifts the
					// entries by one.
					if (m_DotDatasLog[dotIndex].WaveLength != widthBlankRight) // ／──○──／
					{
						m_DotDatasLog[dotCount].WaveLength = widthBlankRight;
						m_DotDatasLin[dotCount].WaveLength = widthBlankRight;

						m_DotDatasLog[dotCount].Level = dotRight; 
						m_DotDatasLin[dotCount].Level = dotRightLin;
						dotCount++;
					}
					if (m_DotDatasLog[0].WaveLength != widthBlankLeft)
					{
                        PointData leftLog = new PointData();
                        PointData leftLin = new PointData();
                        leftLog.WaveLength = widthBlankLeft;
                        leftLog.Level = dotLeft;
                        leftLin.WaveLength = widthBlankLeft;
                        leftLin.Level = dotLeftLin;
                        paraLib.InsertPointData(m_DotDatasLog, leftLog, dotCount);
                        paraLib.InsertPointData(m_DotDatasLin, leftLin, dotCount);

						dotCount++;
					}
					break;
			}

            // 右側データの先頭へのInsert
            switch (fittingFlag)
            {
                // The right group gets the right-edge point in front unless its first point
                // already lies on the edge. LeftDot has no right group, so it is not handled here.
                case FittingCurveType.DotRight:
                case FittingCurveType.LeftRight:
                case FittingCurveType.All:
                    if (m_RightDatasLog[0].WaveLength != widthBlankRight)
                    {
                        PointData rightLog = new PointData();
                        PointData rightLin = new PointData();
                        rightLog.WaveLength = widthBlankRight;
                        rightLog.Level = dotRight;
                        rightLin.WaveLength = widthBlankRight;
                        rightLin.Level = dotRightLin;
                        paraLib.InsertPointData(m_RightDatasLog, rightLog, rightCount);
                        paraLib.InsertPointData(m_RightDatasLin, rightLin, rightCount);
                        rightCount++;
                    }
                    break;
            }
        }
        #endregion "Private メソッド"
    }
}
