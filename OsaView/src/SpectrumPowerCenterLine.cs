/*
 * Draws a vertical line across the full Y range at the spectrum power center wavelength.
 * Update(object) stores the ResultSpectPower it is given, and the parameter-change overload,
 * registered only for the analysis type, replays that stored result. SetClear marks the stored
 * result invalid, so the next replay hides the line. The line is hidden when CanDisplay fails for
 * Spectrum_Power or the result is invalid.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// パワー中心線マーカ
    /// </summary>
	public class SpectrumPowerCenterLine : GraphPartsBase
    {
        private LineObject2D line;
		/// <summary>
		/// This field starts as an empty result, so an analysis-type change before any measurement
		/// replays an object rather than null.
		/// </summary>
		private ResultSpectPower res = new ResultSpectPower();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpectrumPowerCenterLine()
		{
		}

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
		public override void Initialize(OSAGraph graphInstance)
		{
			base.Initialize( graphInstance );

            // 線を設定
            line = new LineObject2D((LineGraphThread)graphInstance, null, (long)0);
            line.PenColor = Color.FromArgb( 0, 164, 164 );
            line.PenSize = 1;
            line.PenStyle = 0;

            // パラメタ通知登録
			// 解析タイプ
            paramLib.GetParameter( ParamDef.IDP_LIST_ANAL_TYPE ).AddAfterNotification(Update);
        }

        /// <summary>
        /// パワー中心線を更新する(測定結果データ更新による再表示)
        /// </summary>
        /// <param name="result">測定結果データ</param>
        public override void Update(Object result)
		{
			if (IsNullParamLib())
			{
				return;
			}

			// The result is kept for the parameter-change overload; an argument of another type
			// makes this cast throw InvalidCastException.
			this.res = (ResultSpectPower)result;
			
			// 対象の解析モードでない場合
			if ((false == CanDisplay(AnalTypeList.Spectrum_Power))
					|| (false == res.bValid))							// パワー データ無効
			{
				SetObjectEnable(line, false);
				osaGraph.IsNeedRedraw = true;
				return;
			}

			double center = res.DoubleLambdaCenter;
			Point[] points = new Point[2];
			double xMax = (double)osaGraph.Xmax;
			double xMin = (double)osaGraph.Xmin;
            
			// X軸データのリミット
			if (center <= xMin)
			{
				center = xMin;
			}
			else if (center >= xMax)
			{
				center = xMax;
			}

			// Unlike the RMS line, this line spans from Ymax to Ymin instead of between the C and
			// D levels, and it is extended one pixel downward.
			points[0] = osaGraph.DataConvert(center, osaGraph.Ymax);
			points[1] = osaGraph.DataConvert(center, osaGraph.Ymin);
			points[1].Y += 1;

			line.SetPointData(points);
            line.Enabled = true;
			osaGraph.IsNeedRedraw = true;	// グラフ(マーカ)の再表示要求
		}

        /// <summary>
        /// パワー中心線を更新する(パラメタ変更による再表示)
        /// </summary>
        /// <param name="id">呼び出し元ID</param>
        /// <param name="newvalue">キャラクタオブジェクト</param>
        public override void Update(long id, Object newvalue)
		{
			Update(res);
		}
		
		/// <summary>
        /// パワー中心線を非表示
        /// </summary>
		public override void SetClear()
		{
            // Only the flag is cleared; the line disappears on the next Update.
            res.bValid = false;
		}
	}
}
