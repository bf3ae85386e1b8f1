/*
 * Places one delta-marker shape on the OSA graph and keeps it in step with the parameters that
 * move it. Initialize binds the part to the graph and registers Update as the after-change
 * callback on the delta-marker, trace-marker, active-trace, center-wavelength, unit and
 * level-scale parameters. Update reads the delta wavelength (the center wavelength in zero span)
 * and the delta level. It clamps both into the graph's current axis ranges, converts them to
 * pixels and stores the point in the shape. It then flags the graph for redraw rather than
 * drawing.
 */
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// デルタマーカー表示クラス
    /// </summary>
    public class DeltaMarker : GraphPartsBase
    {
        #region メンバー変数
        /// <summary>
        /// Created in Initialize and holds one point; Update hides it when the delta switch is off,
        /// and otherwise moves it and re-enables it.
        /// </summary>
        private ShapeObject2D marker;                    // デルタマーカーオブジェクト
        #endregion
        #region メソッド
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeltaMarker()
        {
        }
        #endregion

        #region public 静的メソッド

        #endregion

        #region public メソッド
        /// <summary>
        ///  初期化処理。派生クラス終了後コールする
        /// </summary>
        /// <param name="graphInstance">Graphインスタンス</param>
        public override void Initialize(OSAGraph graphInstance)
        {
            // Must run first: it sets paramLib and osaGraph, which the registrations below and the
            // ShapeObject2D constructor use.
            base.Initialize(graphInstance);

            // The shape is created before any callback is registered, so a notification registered
            // here never finds marker null.
            marker = new ShapeObject2D(graphInstance, null, 0);

            // Every parameter that affects the delta marker position triggers the same Update; all
            // of these are registered once, so calling Initialize twice would register them twice.
            paramLib.GetParameter(ParamDef.IDP_LIST_DELTA_MARKER_SWITCH).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_WAVE).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            //Marker1
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_POINT).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_FREQ).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE_RAW).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            //Marker2
            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_WAVE_RAW).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_FREQ).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_POINT).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_FREQ_RAW).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            //Bandwidth
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_ABS).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_REL).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_NORM).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );

            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_REL).AddAfterNotification(
                new AfterFuncDelegate (this.Update)
                );
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_NORM).AddAfterNotification(
                new AfterFuncDelegate(this.Update)
                );
        }


        /// <summary>
        /// パラメータが更新されたときに呼びだされる
        /// </summary>
        /// <param name="id">更新されたパラメータのID</param>
        /// <param name="newvalue">新しい値</param>
        public override void Update(long id, object newvalue)
        {
            // Guards against a notification that arrives before Initialize has set paramLib; in
            // that case nothing is hidden or redrawn.
            if (IsNullParamLib())
            {
                return;
            }

            bool isactive = false;
            // Changes to parameters that do not belong to the active trace are ignored.
            isactive = paramLib.IsActiveTraceParamID(id);

            if (isactive == false)
            {
                return;
            }

            // Only the Off value hides the marker and skips all computation; any other switch
            // value, including Analysis, falls through to positioning.
            if(IsSwitchOff(ParamDef.IDP_LIST_DELTA_MARKER_SWITCH) == true)
            {
                SetObjectEnable(marker, false);
                // The redraw is only flagged here, not performed, so several parameter changes can
                // be combined into one redraw.
                osaGraph.IsNeedRedraw = true;
                return;
            }
            
            double wavelength = 0;
            // The level starts from the stored delta level and may be replaced with
            // double.MinValue below; the clamp then turns that into Ymin.
            double level = paramLib.GetDoubleDeltaLevel();
            Point pt = new Point();

            // Current axis limits of the graph; both coordinates are clamped to them before being
            // handed to DataConvert.
            double max = osaGraph.Ymax;
            double min = osaGraph.Ymin;
            double xmax = osaGraph.Xmax;
            double xmin = osaGraph.Xmin;

            // In zero span the marker is placed at the center wavelength, and the delta wavelength
            // parameter is not read.
            if (paramLib.IsZeroSpan() == true)
            {
                //ゼロスパン動作時
                wavelength = paramLib.GetParamDouble(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH);
            }
            else
            {
                //デルタ表示位置
                wavelength = paramLib.GetParamDouble(ParamDef.IDP_NUM_DELTA_MARKER_WAVE);
                // These receive the active trace's wavelength bounds through ref, in the order
                // max, then min.
                double max_wl = 0;
                double min_wl = 0;

                //アクティブトレースの波長最大最小値
                paramLib.GetActTraceWlMaxMin(ref max_wl, ref min_wl);                

                //波長が計算済み波長範囲外の場合
                if ((wavelength < max_wl) || (min_wl < wavelength))
                {
                    // When the test above holds, the level is forced to double.MinValue, so after
                    // clamping the marker drops to the bottom edge while its wavelength is kept.
                    level = double.MinValue;
                }
            }

            // With the active trace off or blank, the marker is still shown, pinned to the bottom
            // of the graph.
            if (paramLib.IsActTraceOff() || paramLib.IsBlank(TraceIndex.Active))
            { 
                level = double.MinValue;
            }

            //y軸最大最小値比較
            if (level >= max)
            {
                // Worked example: with Ymax -10 and Ymin -90, a level of 3 becomes -10, and
                // double.MinValue becomes -90.
                level = max;
            }
            else if (level <= min)
            {
                level = min;
            }


            //x軸最大最小値比較
            if (wavelength <= xmin)
            {
                // Worked example: with Xmin 1500 and Xmax 1600, a wavelength of 1650 becomes 1600,
                // so the marker sits on the right border.
                wavelength = xmin;
            }
            else if (wavelength >= xmax)
            {
                wavelength = xmax;
            }

            //ピクセルへ変換した座標値に変換
            pt = osaGraph.DataConvert(wavelength, level);

            //表示データ配列に格納
            marker.SetPointData( pt, MarkerShape.KEY_POINT);

            // 表示
            marker.Enabled = true;

            // Set after SetPointData and Enabled, so the redraw that consumes the flag sees the
            // new position.
            osaGraph.IsNeedRedraw = true;
        }
        #endregion

        #region protected 静的メソッド

        #endregion

        #region protected メソッド

        #endregion

        #region private 静的メソッド

        #endregion

        #region private メソッド

        #endregion
        #endregion
    }
}
