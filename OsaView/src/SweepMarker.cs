/*
 * Shows sweep progress as a horizontal line along the top of the graph, running from the start of
 * the axis range to the point the active trace has reached. Initialize caches the trace
 * collection, creates the line disabled, registers OnWaveLengthChanged for the start, stop and
 * span parameters, and calls it once so that start and end are set. DrawSweepMarker computes the
 * current right end from StopPoint, and EraseSweepMarker hides the line and restores the
 * first-sweep state.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
	/// <summary>
	/// Sweep進捗マーカクラス
	/// </summary>
	public class SweepMarker : GraphPartsBase
	{
        private LineObject2D marker;
		private ViewTraceCollection traceCollection;
		/// <summary>
		/// start and end hold the axis range in axis units (sample indices in zero span), and stop
		/// holds the currently drawn right end.
		/// </summary>
		private double start;
		private double stop;
		private double end;
		/// <summary>
		/// While this is true, the line grows with progress, and it becomes false once the line
		/// reaches end.
		/// </summary>
		private bool isfirstSweep = true;				// Sweepが1周目か

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SweepMarker()
		{
		}
		
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
		public override void Initialize(OSAGraph graphInstance)
		{
			base.Initialize( graphInstance );
			
			this.traceCollection = ViewTraceCollection.GetInstance();

			// 線を設定
            marker = new LineObject2D((LineGraphThread)graphInstance, null, (long)0);
            marker.PenColor = Color.Yellow;
            marker.PenSize = 1;
            marker.PenStyle = 0;
			marker.Enabled = false;

            // パラメタ通知登録
			// スペクトル解析 範囲 START
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(OnWaveLengthChanged);
			// スペクトル解析 範囲 END
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(OnWaveLengthChanged);
			// スパンサイズ
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH).AddAfterNotification(OnWaveLengthChanged);

			OnWaveLengthChanged(0, null);
		}
		
		/// <summary>
		/// Sweep進捗マーカを更新する(測定開始から波長軸に沿って停止位置から開始位置まで水平線表示)
		/// </summary>
		public void DrawSweepMarker()
		{
			if (IsNullParamLib())
			{
				return;
			}

			// 表示(水平線)で無い場合，終了
			if (!paramLib.HasDisplayOn())
			{
				EraseSweepMarker();
				return;
			}

			// 水平線の長さ
			long samplingPoint = paramLib.GetSamplingPointsValue(TraceIndex.Active);
			// Progress is interpolated linearly over the range. For example, start 1500, end 1600,
			// 1001 sampling points and StopPoint 250 give 1500 + 100*250/1000 = 1525.
			double stopLen = this.start + (this.end - this.start) * this.traceCollection.StopPoint / (samplingPoint - 1);
			Point[] points = new Point[2];

			// 水平線の収束考慮(波長軸スパンの長さは変わらないため)
			if (this.isfirstSweep)				// 1週目
			{
				stop = stopLen;
				if (stop >= end)
				{
					this.isfirstSweep = false;
				}
			}
			else if (IsSweepTimeUnder500msec())		// 波長軸スパンが極小
			{
				stop = end;
			}
			else									// 1週目超
			{
				stop = stopLen;						// アクティブトレース水平線の長さ一定考慮
			}

			// The line is drawn on pixel row 1 near the top, with only X converted from data
			// units.
			points[0].X = osaGraph.DataConvertX(this.start);
			points[0].Y = 1;
			points[1].X = osaGraph.DataConvertX(this.stop);
			points[1].Y = 1;
			points[1].X += 1;
			this.marker.SetPointData(points);
			this.marker.Enabled = true;
			osaGraph.IsNeedRedraw = true;		// グラフ(マーカ)の再表示要求
		}

		/// <summary>
		/// Sweep進捗マーカを削除する
		/// </summary>
		public void EraseSweepMarker()
		{
			// Resetting these fields makes the next draw start over as a first sweep with a
			// zero-length line.
			this.isfirstSweep = true;
			this.marker.Enabled = false;
			// 水平線の長さリセット
			this.stop = this.start;
			osaGraph.IsNeedRedraw = true;
		}

		/// <summary>
		/// 波長軸/周波数軸のSweep長があまりにも小さかったら、Sweep進捗マーカ（赤線）を描画しない判定(微小な線の描画回避)
		/// </summary>
		/// <returns>描画しないか</returns>
		public bool IsSweepTimeUnder500msec()
		{
			// Returns true when IDP_NUM_SWEEP_TIME is below 0.5; in that case DrawSweepMarker
			// draws the full span once the first sweep is over.
			bool isUnder = false;

			// 時間
			if (paramLib.GetParamDouble(ParamDef.IDP_NUM_SWEEP_TIME) < 0.5)
			{
				isUnder = true;
			}
			
			return isUnder;
		}
		
		/// <summary>
		/// Sweep進捗マーカが表示状態か
		/// </summary>
		/// <returns>表示状態か</returns>
		public bool IsSweepMarkerVisible()
		{
            bool ret = false;

			if (marker.Enabled)
			{
				ret = true;
			}
			
			return ret;
		}

		/// <summary>
		/// Sweep進捗の波長軸レンジ取得
		/// </summary>
		/// <param name="id">呼び出し元ID</param>
		/// <param name="newvalue">設定値</param>
		private void OnWaveLengthChanged(long id, Object newvalue)
		{
			if (IsNullParamLib())
			{
				return;
			}

			// In zero span the range is 0 to points-1, so the interpolated length equals
			// StopPoint. For example, with 1001 points: 0 + 1000*StopPoint/1000.
			if (paramLib.IsZeroSpan())								// ゼロスパン
			{
				start = 0;
                end = paramLib.GetSamplingPointsValue(TraceIndex.Active) - 1;
			}
			else
			{
				start = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH);
				end = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH);
			}
		}
	}
}
