/*
 * Draws a vertical line at the RMS center wavelength of the last RMS result, running between the C
 * and D levels. Update(object) stores the ResultRMS it is given in res, and the parameter-change
 * overload replays res, so a change to the analysis type or the lambda marker switch redraws from
 * the last result. SetClear marks the stored result invalid, so the next replay hides the line.
 * The line is hidden whenever CanDisplay fails or the result is invalid.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// RMS中心線マーカ
    /// </summary>
    public class RMSCenterLine : GraphPartsBase
    {
        private LineObject2D line;
		/// <summary>
		/// This field starts as an empty ResultRMS, so a parameter change that arrives before any
		/// result replays an object rather than null.
		/// </summary>
		private ResultRMS res = new ResultRMS();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RMSCenterLine()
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
			// RMS 中心波長の表示スイッチ
            paramLib.GetParameter( ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH ).AddAfterNotification(Update);
        }

        /// <summary>
        /// RMS中心線を更新する(測定結果データ更新による再表示)
        /// </summary>
        /// <param name="result">測定結果データ</param>
        public override void Update(Object result)
		{
			if (IsNullParamLib())
			{
				return;
			}

			// The argument is cast and kept so that the parameter-change overload can redraw it
			// later; an argument of any other type throws InvalidCastException.
			res = (ResultRMS)result;
			
			// 対象の解析モードでない場合
			if ((false == CanDisplay(AnalTypeList.RMS))
					|| (!res.bValid))									// RMS データ無効
			{
				SetObjectEnable(line, false);
				osaGraph.IsNeedRedraw = true;
				return;
			}

			double center = res.DoubleLambdaCenter;
			double[] lev = new double[2];
			Point[] points = new Point[2];
			double max = osaGraph.Ymax;
			double min = osaGraph.Ymin;
			double xMax = (double)osaGraph.Xmax;
			double xMin = (double)osaGraph.Xmin;

			// The line's vertical extent comes from the C and D levels, each clamped to the Y
			// range. For example, a C level of 5 with Ymax 0 is drawn at 0.
			lev[0] = paramLib.GetDoubleLevelC();
			lev[1] = paramLib.GetDoubleLevelD();

			for (int i = 0; i < 2; i++)
			{
				if (lev[i] >= max)
				{
					lev[i] = max;
				}
				else if (lev[i] <= min)
				{
					lev[i] = min;
				}
			}

			// X軸データのリミット
			if (center <= xMin)
			{
				center = xMin;
			}
			else if (center >= xMax)
			{
				center = xMax;
			}

			points[0] = osaGraph.DataConvert(center, lev[0]);
			points[1] = osaGraph.DataConvert(center, lev[1]);
			// Both points share the center X, and the lower end is extended one pixel in Y.
			points[1].Y += 1;

			line.SetPointData(points);
            line.Enabled = true;
			osaGraph.IsNeedRedraw = true;	// グラフ(マーカ)の再表示要求
		}

        /// <summary>
        /// RMS中心線を更新する(パラメタ変更による再表示)
        /// </summary>
        /// <param name="id">呼び出し元ID</param>
        /// <param name="newvalue">キャラクタオブジェクト</param>
        public override void Update(long id, Object newvalue)
		{
			Update(res);
		}
		
		/// <summary>
        /// RMS中心線を非表示
        /// </summary>
		public override void SetClear()
		{
            // Only the validity flag is cleared; the line stays on screen until the next Update,
            // such as one triggered by a parameter change.
            res.bValid = false;
		}

        /// <summary>
        /// RMS中心線マーカ表示条件(測定条件)チェック
        /// </summary>
        /// <param name="type">対象の解析か</param>
		/// <returns>表示可能か</returns>
		protected override bool CanDisplay(AnalTypeList type)
		{
			// RMS解析
			if (base.CanDisplay( type ) == false)
			{
				return false;
			}

			// 「RMS中心波長」表示しない
			if (IsSwitchAnalysis(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH) == false)
			{
				return false;
			}

			return true;
		}
    }
}
