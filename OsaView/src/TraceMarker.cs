/*
 * Draws a down-pointing triangle marker at the trace marker's wavelength and the active trace's
 * level, plus two green square markers for the peak-to-peak peak and dip points. Initialize
 * creates the three marker objects and subscribes Update to many parameter changes, including
 * graph range and level scale settings that move the on-screen position. Update first refreshes
 * the square markers through PPUpdate, then places the triangle. Both methods clamp each data
 * point into the graph's current X/Y range, convert it with DataConvert and set IsNeedRedraw.
 * Out-of-range or switched-off traces get the level double.MinValue, which clamping pins to the
 * bottom of the graph.
 */
namespace OsaView
{
	using System;

	using AppMainPlatform;
	using GraphLibrary;
	using OsaClassLibrary;
	using System.Drawing;

	/// <summary>
	/// 測定データ取得済波形を１点選択するマーカクラス
	/// </summary>
	public class TraceMarker : GraphPartsBase
	{
		/// <summary>
		/// Triangle marker for the trace marker position; always enabled after a full pass of
		/// Update.
		/// </summary>
		private MkrObject marker;
		/// <summary>
		/// Two square markers: index 0 follows the peak wavelength and index 1 the dip wavelength
		/// read in PPUpdate.
		/// </summary>
		private MkrObject[] ppmarker;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TraceMarker()
		{

		}
		
		/// <summary>
		/// 初期化メソッド
		/// </summary>
		/// <param name="graphInstance">グラフインスタンス</param>
		public override void Initialize(OSAGraph graphInstance)
		{
			// The markers are built before base.Initialize, and the notification registrations
			// below come after it.
			this.ppmarker = new MkrObject[2];
			this.marker = new MkrObject(graphInstance,null,0);
			this.ppmarker[0] = new MkrObject(graphInstance, null, 0);
			this.ppmarker[1] = new MkrObject(graphInstance, null, 0);

			this.ppmarker[0].PenColor = System.Drawing.Color.FromArgb(0, 255, 0);
			this.ppmarker[1].PenColor = System.Drawing.Color.FromArgb(0, 255, 0);

			base.Initialize(graphInstance);

			//function / triggered notification
			this.paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH).AddAfterNotification(new AfterFuncDelegate(this.Update));
			// Every listed parameter reruns Update, so wavelength, frequency, point, range and
			// level-scale changes all reposition the markers.
			this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(this.Update));

			/* WL WL_SHIFT */
			this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE_RAW).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_FREQ).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_FREQ_RAW).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_POINT).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_PP_PEAK_POINT).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_PP_DIP_POINT).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_PP_PEAK_WAVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(this.Update));
			/* WL WL_SHIFT */

			/* WL WL_OFFSET (Double) */
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_ABS).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_REL).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_NORM).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_REL).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_NORM).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(new AfterFuncDelegate(this.Update));

			/* PP */
			this.paramLib.GetParameter(ParamDef.IDP_NUM_PP_DIP_WAVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
			this.paramLib.GetParameter(ParamDef.IDP_LIST_PEAK_TO_PEAK).AddAfterNotification(new AfterFuncDelegate(this.Update));
		}

		/// <summary>
		/// 波形データ更新通知メソッド
		/// </summary>
		/// <param name="id">グラフに変更のあったパラメータID</param>
		/// <param name="newvalue">設定された新しい値</param>
		public override void Update(long id, object newvalue)
		{
			if (this.IsNullParamLib())
			{
				return;
			}

			// Notifications whose id IsActiveTraceParamID rejects leave both the triangle and the
			// squares unchanged.
			if (false == paramLib.IsActiveTraceParamID(id))
			{
				return;
			}
	
			//PPマーカの表示を先に更新する
			PPUpdate(0, null);

			// The square markers were refreshed above, so switching off the trace marker hides
			// only the triangle.
			if (this.IsSwitchOff(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH))
			{
				//表示域外
				SetObjectEnable(this.marker, false);
				this.osaGraph.IsNeedRedraw = true;
				return;
			}

			double wl = 0;
			
			/* 測定データデータ取得 */
			double evaldata = paramLib.GetDoubleTraceLevel();
			System.Drawing.Point pt = new System.Drawing.Point();
			
			/* グラフレンジ */
			double ymax, ymin, xmax, xmin;
			ymax = this.osaGraph.Ymax;
			ymin = this.osaGraph.Ymin;
			xmax = this.osaGraph.Xmax;
			xmin = this.osaGraph.Xmin;

			/* 測定波長データ */
			if (true == paramLib.IsZeroSpan())
			{
				/* ゼロ幅の時は中心波長でマーカを表示 */
				wl = paramLib.GetParamDouble(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH);
			}
			else
			{
				// Outside zero span the marker wavelength is used; when it fails the range check
				// below the level becomes double.MinValue.
				wl = paramLib.GetParamDouble(ParamDef.IDP_NUM_TRACE_MARKER_WAVE);

				/* Marker波長測定値が範囲外の時は、表示しない */
				double offenseWlMax = 0, offenseWlMin = 0;
				paramLib.GetActTraceWlMaxMin(ref offenseWlMax, ref offenseWlMin);
				if ((wl < offenseWlMax) || (offenseWlMin < wl))
				{
					evaldata = double.MinValue;
				}
			}
			// A switched-off or blank active trace has no level to show, so the triangle drops to
			// the graph bottom.
			if ((true == paramLib.IsActTraceOff()) || (true == paramLib.IsBlank(TraceIndex.Active)))
			{
				//波形オフ
				evaldata = double.MinValue;
			}

			// Clamping with inclusive bounds: with ymax 10 and ymin -90, double.MinValue becomes
			// -90, and the triangle stays visible there.
			if (evaldata >= ymax)
			{
				evaldata = ymax;
			}
			else if (evaldata <= ymin)
			{
				evaldata = ymin;
			}

			// Example: with xmin 1500 and xmax 1600, a wavelength of 1450 is drawn at 1500, the
			// left edge.
			if (wl <= xmin)
			{
				wl = xmin;
			}
			else if (wl >= xmax)
			{
				wl = xmax;
			}

			// DataConvert maps the clamped wavelength and level to a screen Point for the marker.
			pt = this.osaGraph.DataConvert(wl, evaldata);
			this.marker.SetPointData(pt, OsaMarkerShape.TriangleDownDirection);
			this.marker.Enabled = true;
			
			this.osaGraph.IsNeedRedraw = true;
		}

		/// <summary>
		/// 波形データ更新通知メソッド：PP通知部分を外部から呼び出し可能
		/// </summary>
		/// <param name="id">グラフに変更のあったパラメータID</param>
		/// <param name="newvalue">設定された新しい値</param>
		public void PPUpdate(long id, object newvalue)
		{
			// Same guards as Update; Update calls this with id 0 and null before positioning the
			// triangle.
			if (this.IsNullParamLib())
			{
				return;
			}

			if (false == paramLib.IsActiveTraceParamID(id))
			{
				return;
			}

			// Slot 0 holds the peak and slot 1 the dip, matching ppmarker.
			double[] wl = new double[2];
			double[] evaldata = new double[2];

			// Reset to true for each of the two markers in the loop, so one clamped marker does
			// not hide the other.
			Boolean isInRange = true;

			/* PP用表示の場合に表示許可 */
			if (this.IsSwitchOff(ParamDef.IDP_LIST_PEAK_TO_PEAK))
			{
				//表示域外
				SetObjectEnable(ppmarker, false);
				this.osaGraph.IsNeedRedraw = true;

				return;
			}

			/* 測定データデータ取得 */
			paramLib.GetDispPPdoubleTrace(ref evaldata[0], ref evaldata[1]);

			if ((evaldata[0] == -1) && (evaldata[0] == -1))
			{
				//表示域外
				SetObjectEnable(ppmarker, false);
				this.osaGraph.IsNeedRedraw = true;

				return;
			}

			System.Drawing.Point pt = new System.Drawing.Point();

			/* グラフレンジ */
			double ymax, ymin, xmax, xmin;
			ymax = this.osaGraph.Ymax;
			ymin = this.osaGraph.Ymin;
			xmax = this.osaGraph.Xmax;
			xmin = this.osaGraph.Xmin;

			/* 測定波長データ */
			if (true == paramLib.IsZeroSpan())
			{
				// Both branches read the same peak and dip wavelengths; only the non-zero-span
				// branch applies the range check.
				wl[0] = paramLib.GetParamDouble(ParamDef.IDP_NUM_PP_PEAK_WAVE);
				wl[1] = paramLib.GetParamDouble(ParamDef.IDP_NUM_PP_DIP_WAVE);					
			}
			else
			{
				wl[0] = paramLib.GetParamDouble(ParamDef.IDP_NUM_PP_PEAK_WAVE);
				wl[1] = paramLib.GetParamDouble(ParamDef.IDP_NUM_PP_DIP_WAVE);

				/* Marker波長測定値が範囲外の時は、表示しない */
				double offenseWlMax = 0, offenseWlMin = 0;
				paramLib.GetActTraceWlMaxMin(ref offenseWlMax, ref offenseWlMin);
				// Each wavelength is checked on its own, so only the failing marker's level is
				// forced to double.MinValue.
				if ((wl[0] < offenseWlMax) || (offenseWlMin < wl[0]))
				{
					evaldata[0] = double.MinValue;
				}
				if ((wl[1] < offenseWlMax) || (offenseWlMin < wl[1]))
				{
					evaldata[1] = double.MinValue;
				}
			}
			for (int i = 0; i < 2; i++)
			{
				isInRange = true;
				
				// A switched-off or blank active trace forces both levels to double.MinValue, so
				// both markers get clamped and hidden.
				if ((true == paramLib.IsActTraceOff()) || (true == paramLib.IsBlank(TraceIndex.Active)))
				{
					//波形オフ
					evaldata[i] = double.MinValue;
				}
				// Unlike the triangle, strict bounds are used and any clamp marks the point out of
				// range.
				if (evaldata[i] > ymax)
				{
					evaldata[i] = ymax;
					isInRange = false;
				}
				else if (evaldata[i] < ymin)
				{
					evaldata[i] = ymin;
					isInRange = false;
				}

				// Example: with xmin 1500, a dip at 1490 is moved to 1500 and isInRange becomes
				// false.
				if (wl[i] < xmin)
				{
					wl[i] = xmin;
					isInRange = false;
				}
				else if (wl[i] > xmax)
				{
					wl[i] = xmax;
					isInRange = false;
				}

				pt = this.osaGraph.DataConvert(wl[i], evaldata[i]);
				ppmarker[i].SetPointData(pt, OsaMarkerShape.Square);
				// Clamped squares are still positioned at the edge but disabled, so only points
				// fully inside the graph are shown.
				ppmarker[i].Enabled = isInRange;

				this.osaGraph.IsNeedRedraw = true;
			}
		}
	}
}
