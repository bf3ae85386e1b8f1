/*
 * Draws two horizontal level lines on the graph, the first at the level from GetDoubleLevelC and
 * the second at the level from GetDoubleLevelD. Initialize creates both line objects and registers
 * Update as the after-change handler for the level marker switch, the analysis type and the listed
 * level and lambda parameters, so a change to any of them redraws the lines. Update hides both
 * lines when the switch is off. Otherwise it gets each line's horizontal extent from GetXminmax,
 * clamps the extents and levels to the current axis ranges, converts them to screen points and
 * enables the lines. Initialize must run before Update, because Update uses the marker array and
 * graph that Initialize sets up.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// 水平線マーカクラス
    /// </summary>
    public class LevelMarker : GraphPartsBase
    {
		/// <summary>
		/// Every per-line array in this class uses index 0 for the C level line and index 1 for the
		/// D level line.
		/// </summary>
		private const int LEVEL_MKR_NUM = 2;					// 水平線の本数

		private LineObject2D[] marker;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LevelMarker()
		{
		}

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
        public override void Initialize(OSAGraph graphInstance)
		{
			base.Initialize( graphInstance );

            marker = new LineObject2D[LEVEL_MKR_NUM];

            for (int i = 0; i < LEVEL_MKR_NUM; ++i)
            {
                // The graph is cast to LineGraphThread, so Initialize needs an OSAGraph that is
                // also a LineGraphThread; any other instance makes the cast throw
                // InvalidCastException.
                marker[i] = new LineObject2D( (LineGraphThread)graphInstance, null, (long)0 );
                marker[i].PenColor = Color.FromArgb( 255, 106, 255 );
                marker[i].PenSize = 1;
                marker[i].PenStyle = 0;
            }

            // パラメタ通知登録
			// レベルマーカスイッチ
            paramLib.GetParameter( ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH ).AddAfterNotification(Update);
			// 解析タイプ
			paramLib.GetParameter( ParamDef.IDP_LIST_ANAL_TYPE ).AddAfterNotification(Update);
			// スペクトル幅スペクトル半値幅指定モード
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LOG_ABS ).AddAfterNotification(Update);
			// スペクトル幅スペクトル半値幅設定値
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LOG_REL ).AddAfterNotification(Update);
			// スペクトル幅-10dBダウン幅スペクトル半値幅設定値 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LOG_NOR ).AddAfterNotification(Update);
			// スペクトル幅X dBダウン幅スペクトル半値幅基準レベル設定値 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LIN_ABS ).AddAfterNotification(Update);
			// スペクトル幅RMS幅しきい値(レベル)設定値 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LIN_REL ).AddAfterNotification(Update);
			// スペクトル幅 スペクトル平均値幅しきい値(レベル) 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_C_LIN_NOR ).AddAfterNotification(Update);
			// 変調スペクトル変調度しきい値 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LOG_ABS ).AddAfterNotification(Update);
			// SMSR本数 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LOG_REL ).AddAfterNotification(Update);
			// SMSR測定ピーク本数 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LOG_NOR ).AddAfterNotification(Update);
			// スペクトル解析用レベル条件 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LIN_ABS ).AddAfterNotification(Update);
			// ゼロスパン設定ピークレベル 
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LIN_REL ).AddAfterNotification(Update);
			// カットオフ波長解析レベル
            paramLib.GetParameter( ParamDef.IDP_NUM_LMKR_D_LIN_NOR ).AddAfterNotification(Update);
			// NPR評価モード
            paramLib.GetParameter( ParamDef.IDP_NUM_LAMBDA_MARKER_A ).AddAfterNotification(Update);
			// NPRスカート領域算出CH数
            paramLib.GetParameter( ParamDef.IDP_NUM_LAMBDA_MARKER_B ).AddAfterNotification(Update);
        }

        /// <summary>
        /// 水平線を更新する
        /// </summary>
        /// <param name="id">呼び出し元ID</param>
        /// <param name="newvalue">横線</param>
        public override void Update(long id, Object newvalue)
		{
			// Without the parameter library no level or range can be read, so the lines are left
			// unchanged.
			if (IsNullParamLib())
			{
				return;
			}

			// マーカ非表示設定の場合
			if (true == IsSwitchOff(ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH))
			{
                // The array is used as GraphObjectBase[] so that both lines can be passed to
                // SetObjectEnable in a single call.
                GraphObjectBase[] objects = marker;
                SetObjectEnable(objects, false);

				// The redraw flag is set here as well, so that hiding the lines reaches the
				// screen.
				osaGraph.IsNeedRedraw = true;
				return;
			}
			
			double[] lev = new double[LEVEL_MKR_NUM];
			Point[] points = new Point[LEVEL_MKR_NUM];
			double max = osaGraph.Ymax;
			double min = osaGraph.Ymin;
			double[] x1 = new double[LEVEL_MKR_NUM];
			double[] x2 = new double[LEVEL_MKR_NUM];

            GetXminmax(ref x1, ref x2);

            // Each end is clamped into [Xmin, Xmax], so a range that reaches outside the view is
            // cut at the edge. For example, with a view of 1500 to 1600 and a range of 1450 to
            // 1550, the line runs from 1500 to 1550.
            for (int i = 0; i < LEVEL_MKR_NUM; i++)
            {
                if (x1[i] < osaGraph.Xmin)
                {
                    x1[i] = osaGraph.Xmin;
                }
                else if (osaGraph.Xmax < x1[i])
                {
                    x1[i] = osaGraph.Xmax;
                }

                if (x2[i] < osaGraph.Xmin)
                {
                    x2[i] = osaGraph.Xmin;
                }
                else if (osaGraph.Xmax < x2[i])
                {
                    x2[i] = osaGraph.Xmax;
                }
            }

            lev[0] = paramLib.GetDoubleLevelC();
            lev[1] = paramLib.GetDoubleLevelD();

            for (int i = 0; i < LEVEL_MKR_NUM; i++)
            {
                // A level above Ymax is drawn on the top edge and one below Ymin on the bottom
                // edge. For example, with max 10, min -90 and level 15, the line is drawn at 10.
                if (lev[i] >= max)
                {
                    lev[i] = max;
                }
                else if (lev[i] <= min)
                {
                    lev[i] = min;
                }

                // Both ends share the clamped level, so each line is horizontal from x1 to x2 in
                // screen coordinates; the right end is then widened by one pixel.
                points[0] = osaGraph.DataConvert(x1[i], lev[i]);
                points[1] = osaGraph.DataConvert(x2[i], lev[i]);
                points[1].X += 1;

                marker[i].SetPointData(points);
                marker[i].Enabled = true;
			}
			osaGraph.IsNeedRedraw = true;
		}

		/// <summary>
		/// Fills the horizontal extent of each line according to the analysis type. Threshold,
		/// Spectrum_Power, RMS and ndB_Loss give both lines the span between the lambda A and
		/// lambda B wavelengths. Envelope gives that span only to the C line and gives the D line
		/// the full axis. Any other type, or a false switch check, gives both lines the full axis.
		/// Update clamps the results afterwards, so the lambda values may lie outside the view.
		/// </summary>
		private void GetXminmax(ref double[] min, ref double[] max)
		{
			long analType = paramLib.GetParamValue(ParamDef.IDP_LIST_ANAL_TYPE);

			if (!IsSwitchAnalysis(ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH))				// レベルマーカスイッチ OFFの場合
			{
				min[0] = osaGraph.Xmin;
				max[0] = osaGraph.Xmax;

                min[1] = min[0];
                max[1] = max[0];
				return;
			}

			switch (analType)										// 解析
			{
			case (long)AnalTypeList.Threshold:			// 波長/周波数
			case (long)AnalTypeList.Spectrum_Power:						// 光出力レベル
			case (long)AnalTypeList.RMS:						// RMS
			case (long)AnalTypeList.ndB_Loss:					// カットオフ波長
				min[0] = paramLib.GetDoubleLambdaAWl();
				max[0] = paramLib.GetDoubleLambdaBWl();
                min[1] = min[0];
                max[1] = max[0];
				break;
			case (long)AnalTypeList.Envelope:					// リップル
				min[0] = paramLib.GetDoubleLambdaAWl();
				max[0] = paramLib.GetDoubleLambdaBWl();
				min[1] = osaGraph.Xmin;
				max[1] = osaGraph.Xmax;
				break;
			default:
				min[0] = osaGraph.Xmin;
				max[0] = osaGraph.Xmax;
                min[1] = min[0];
                max[1] = max[0];
				break;
			}
		}
    }
}
