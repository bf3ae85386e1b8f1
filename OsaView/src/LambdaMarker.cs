/*
 * Draws wavelength markers A and B as vertical lines from the graph bottom up to a top level.
 * Initialize creates both lines and subscribes Update to the marker switch, the A and B wavelength
 * and point parameters, the application type and six level-D parameters. Update hides both lines
 * when the switch is off. Otherwise it clamps each wavelength into the X axis range and the top
 * level from GetYmax into the Y range. In zero span it uses the stored point value plus the graph
 * X offset as the pixel X.
 */
using GraphLibrary;
using System.Drawing;
using OsaClassLibrary;
using DCntlLibraryCs;
using AppMainPlatform;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// スペクトル解析：波長マーカーA,B
    /// </summary>
    public class LambdaMarker : GraphPartsBase
    {
        #region プロパティ
        /// <summary>
        /// 線分数
        /// </summary>
        private const int WAVE_LEN_MKR_NUM = 2;
        /// <summary>
        /// グラフのライン
        /// </summary>
        private LineObject2D[] marker;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LambdaMarker()
        {

        }
        
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public override void Initialize(OSAGraph graphInstance)
        {
            //初期化処理
            base.Initialize(graphInstance);
            //オブジェクトを作る
            marker = new LineObject2D[WAVE_LEN_MKR_NUM];
            for (int i = 0; i < WAVE_LEN_MKR_NUM; i++)
            {
                marker[i] = new LineObject2D(graphInstance);
                //水色 (0,164,164)
                marker[i].PenColor = Color.FromArgb(0, 0xA4, 0xA4);
                marker[i].PenSize = 1;
                marker[i].PenStyle = LineObject2D.DL_SOLID;
            }

            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH).AddAfterNotification(new AfterFuncDelegate(this.Update));
            // Every parameter that changes a marker position or the top end triggers the same full
            // recalculation of both lines.
            paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A_POINT).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B_POINT).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_APP_TYPE).AddAfterNotification(new AfterFuncDelegate(this.Update));

            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_ABS).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_REL).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_NOR).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_ABS).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_REL).AddAfterNotification(new AfterFuncDelegate(this.Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_NOR).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }

        /// <summary>
        /// アップデートメソッド
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        public override void Update(long id, object newvalue)
        {
            if (IsNullParamLib())
            {
                return;
            }

            // With the marker switch off, both lines are disabled and the rest of the method is
            // skipped.
            if (IsSwitchOff(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH))
            {
                SetObjectEnable(marker, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }

            double yAxisMaxValue = 0.0;
            double[] markerWaveLength = new double[WAVE_LEN_MKR_NUM];
            Point[] markerPoint = new Point[WAVE_LEN_MKR_NUM];
            double xAxisMaxValue;
            double xAxisMinValue;
            bool isZeroSpan;            
            long[] markerPosX = new long[WAVE_LEN_MKR_NUM];

            // The top end comes from GetYmax and is clamped to the axis: with a Ymin of -90, a
            // Ymax of 10 and a level D of 20, the line tops out at 10.
            yAxisMaxValue = GetYmax();
            if (yAxisMaxValue > osaGraph.Ymax)
            {
                yAxisMaxValue = osaGraph.Ymax;
            }
            else if (yAxisMaxValue < osaGraph.Ymin)
            {
                yAxisMaxValue = osaGraph.Ymin;
            }

            markerWaveLength[0] = paramLib.GetDoubleLambdaAWl() ;
            markerWaveLength[1] = paramLib.GetDoubleLambdaBWl();
            xAxisMaxValue = osaGraph.Xmax;
            xAxisMinValue = osaGraph.Xmin;
            isZeroSpan = paramLib.IsZeroSpan() ;

            if (isZeroSpan)
            {
                // In zero span the point parameters, shifted by the graph's XOffset, are kept here
                // and later replace the converted X pixel of both ends.
                markerPosX[0] = paramLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_A_POINT) + osaGraph.XOffset;
                markerPosX[1] = paramLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_B_POINT) + osaGraph.XOffset;
            }

            for (int i = 0; i < WAVE_LEN_MKR_NUM; i++)
            {              
                if (markerWaveLength[i] < xAxisMinValue)
                {
                    // A wavelength outside the axis is pinned to its edge; with an Xmin of 1500
                    // and an Xmax of 1600, a marker at 1620 is drawn at 1600.
                    markerWaveLength[i] = xAxisMinValue;
                }
                else if ( xAxisMaxValue < markerWaveLength[i])
                {
                    markerWaveLength[i] =  xAxisMaxValue;
                }
                // The same two-element array is reused for each marker: element 0 is the top end
                // at the clamped level and element 1 is the bottom end at Ymin.
                markerPoint[0] = osaGraph.DataConvert(markerWaveLength[i], yAxisMaxValue);
                markerPoint[1] = osaGraph.DataConvert(markerWaveLength[i], osaGraph.Ymin);
                // The bottom end's Y is moved one pixel past the converted Ymin position.
                markerPoint[1].Y += 1;

                if (isZeroSpan)
                {
                    // The long point value is cast to an int pixel X for both ends, so the line
                    // stays vertical.
                    markerPoint[0].X = (int)markerPosX[i];
                    markerPoint[1].X = (int)markerPosX[i];
                }
                marker[i].SetPointData(markerPoint);
                // Each marker is enabled on every draw, even when its wavelength was clamped to an
                // axis edge.
                marker[i].Enabled=true ;
            }
            osaGraph.IsNeedRedraw = true;
        }

        /// <summary>
        /// Ymaxの取得
        /// </summary>
        private double GetYmax()
        {
            // The application type decides whether the level-D value replaces the graph top.
            long measureMode = paramLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE);
            double yMax = osaGraph.Ymax;
            if ( IsSwitchAnalysis(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH))
            {
                yMax = osaGraph.Ymax;
                if ((measureMode == (long)AppTypeList.Off) || (measureMode == (long)AppTypeList.Off) ||
                    (measureMode == (long)AppTypeList.Off) || (measureMode == (long)AppTypeList.Off) ||
                    (measureMode == (long)AppTypeList.WDM_Test))
                {
                    // The top is taken from level D only when IsSwitchAnalysis is true for the
                    // marker switch and the application type is Off or WDM_Test; otherwise the
                    // graph Ymax is returned.
                    yMax = paramLib.GetDoubleLevelD();
                }
            }
            return yMax;

            
        }

    }
}
