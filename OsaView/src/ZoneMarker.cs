/*
 * Draws a red rectangle that spans the zone marker's width around its center wavelength and the
 * full height of the graph. Update is registered for the switch, center and width parameters; it
 * computes the two edge wavelengths, clamps them into the graph's X range, converts five corner
 * points and passes them to the line object, then sets IsNeedRedraw.
 */
namespace OsaView
{
	using AppMainPlatform;
	using GraphLibrary;
	using OsaClassLibrary;
	using System.Drawing;

    /// <summary>
    /// ゾーン範囲を矩形で表示するマーカクラス
    /// </summary>
    public class ZoneMarker : GraphPartsBase
    {
        /// <summary>
        /// Line object that draws the closed rectangle outline from the five points set in Update.
        /// </summary>
        private LineObject2D marker;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ZoneMarker()
        {

        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            this.marker = new LineObject2D(graphInstance, null, 0);
            this.marker.PenColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.marker.PenSize = 1;
            this.marker.PenStyle = 0;

            this.paramLib.GetParameter(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH).AddAfterNotification(new AfterFuncDelegate(this.Update));
            this.paramLib.GetParameter(ParamDef.IDP_NUM_ZONE_MARKER_CENTER).AddAfterNotification(new AfterFuncDelegate(this.Update));
            this.paramLib.GetParameter(ParamDef.IDP_NUM_ZONE_MARKER_WIDTH).AddAfterNotification(new AfterFuncDelegate(this.Update));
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

			/* 使用スイッチがOFF:描画を行わない */
			if (this.IsSwitchOff(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH))
			{
				//表示域外
				SetObjectEnable(this.marker, false);
				this.osaGraph.IsNeedRedraw = true;
				return;
			}
			
			//表示範囲の矩形の頂点
			Point[] pt = new Point[5];

			double wlCenter = paramLib.GetParamDouble(ParamDef.IDP_NUM_ZONE_MARKER_CENTER);
			double wlSpan   = paramLib.GetParamDouble(ParamDef.IDP_NUM_ZONE_MARKER_WIDTH);
			// wlHigh is the lower wavelength: center 1550 and width 10 give wlHigh 1545 and wlLow
			// 1555.
			double wlHigh = wlCenter - (wlSpan / 2.0);
			double wlLow  = wlCenter + (wlSpan / 2.0);

			/* グラフレンジ */
			double ymax, ymin, xmax, xmin;
			ymax = this.osaGraph.Ymax;
			ymin = this.osaGraph.Ymin;
			xmax = this.osaGraph.Xmax;
			xmin = this.osaGraph.Xmin;

			// Each edge is clamped on its own; a zone entirely below xmin 1500 puts both edges at
			// 1500, leaving a vertical line at the left edge.
			if (wlHigh <= xmin)
			{
				wlHigh = xmin;
			}
			else if (wlHigh >= xmax)
			{
				wlHigh = xmax;
			}

			if (wlLow <= xmin)
			{
				wlLow = xmin;
			}
			else if (wlLow >= xmax)
			{
				wlLow = xmax;
			}
			
			//表示エリアの左上から反時計回りに表示させる
			pt[0] = this.osaGraph.DataConvert(wlHigh, ymax); //左上
			pt[1] = this.osaGraph.DataConvert(wlHigh, ymin); //左下
			pt[2] = this.osaGraph.DataConvert(wlLow,  ymin); //右下
			pt[3] = this.osaGraph.DataConvert(wlLow,  ymax); //右上
			// The first point is repeated so the line path closes the rectangle.
			pt[4] = this.osaGraph.DataConvert(wlHigh, ymax); //閉じる用に左上に戻る
			
			//端末上での描画位置座標
			this.marker.SetPointData(pt);
			this.marker.Enabled = true;

			this.osaGraph.IsNeedRedraw = true;
        }
    }
}
