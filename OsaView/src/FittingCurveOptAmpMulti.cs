/*
 * Draws one channel's fitting curve for the multi-channel optical amplifier test as three pink
 * lines (left, dot, right) plus a cross marker at the crossing point. The constructor fixes
 * whether the instance reads input-light or output-light fitting data. It registers no parameter
 * observer; its owner calls Update with a boxed channel index and calls Erase to hide it.
 * enableFlag records whether anything is shown, so Erase acts only after a successful draw.
 */
using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using System.Drawing;
using AppMainPlatform;


namespace OsaView
{
    /// <summary>
    /// 左右近似直線
    /// </summary>
    public class FittingCurveOptAmpMulti : GraphPartsBase
    {
        #region プロパティ
        /// <summary>
        /// ガウスカーブで使用する線分の数
        /// </summary>
        private const int CURVE_LINE_NUM = 3;
        /// <summary>
        /// 近似曲線のライン
        /// </summary>
        private LineObject[] line;
        /// <summary>
        /// 表示フラグ
        /// </summary>
        private bool enableFlag;
        /// <summary>
        /// 中心点マーカー
        /// </summary>
        private MkrObject marker;
        /// <summary>
        /// 入力光か？
        /// </summary>
        private bool isInData;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bInData">入力光フラグ 入力光＝true 出力光＝false</param>
        public FittingCurveOptAmpMulti(bool bInData)
        {
            // This flag is fixed for the instance's lifetime, and both the validity check and the
            // data source in Update branch on it.
            isInData = bInData;

        }
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public override void Initialize(OSAGraph graphInstance)
        {
            //初期化処理
            base.Initialize(graphInstance);

            //オブジェクトを作る
            line = new LineObject[CURVE_LINE_NUM];
            for (int i = 0; i < CURVE_LINE_NUM; i++)
            {
                line[i] = new LineObject(graphInstance);
                line[i].PenColor = Color.Pink;
                line[i].PenSize = 1;

                line[i].PenStyle = (uint)(i == 1 ? 2 : LineObject.DL_SOLID);
            }
            //中心点
            marker = new MkrObject(graphInstance);
            // The marker only gets its colour here; its position, shape and visibility are set on
            // each Update.
            marker.PenColor = Color.Pink;
        }
        /// <summary>
        /// アップデートメソッド
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            int index = 0;

            if (IsNullParamLib())
            {
                return;
            }

            // A non-int argument such as null leaves the index at 0, so channel 0 is drawn.
            if (result is int)
            {
                index = (int)result;
            }

            bool flag = false;
            if (isInData)
            {
                // Validity is checked per channel on the side this instance serves, so one invalid
                // channel hides only its own curve and marker.
                flag = OptAmpMultiResultData.GetInstance().GetFittingInDatas().isValid(index);
            }
            else
            {
                flag = OptAmpMultiResultData.GetInstance().GetFittingOutDatas().isValid(index);
            }
            if (!CanDisplay(AppTypeList.OptAmp_Multi_Test) || !OptAmpMultiResultData.GetInstance().Valid || !flag)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                SetObjectEnable(marker, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                // The flag is cleared so that a later Erase does not repeat the hide and the
                // redraw request.
                enableFlag = false;
                return;
            }

            //フィッティングカーブ用データ取得
            OptAmpMultiResultData dataLib = OptAmpMultiResultData.GetInstance();
            OptAmpMultiResultData.FittingCurveDatas wFit=null;
            if (isInData)
            {
                wFit = dataLib.GetFittingInDatas();
            }else{
                wFit = dataLib.GetFittingOutDatas();
            }
            PointData[] leftData = wFit.GetLeftDatas(index);
            PointData[] rightData = wFit.GetRightDatas(index);
            PointData[] dotData = wFit.GetDotDatas(index);
            int leftCount = wFit.GetLeftCount(index);
            int rightCount = wFit.GetRightCount(index);
            int dotCount = wFit.GetDotCount(index);
            double cWl=wFit.GetCrossData(index).WaveLength;
            double cLv = wFit.GetCrossData(index).Level;

            //以下座標変換用のワーク

            Point cMarker =new Point(0,0);
            // The axis limits are read so that the centre marker can be clamped into the visible
            // range before it is converted to screen coordinates.
            double wYMax = osaGraph.Ymax;
            double wYMin = osaGraph.Ymin;
            double wXMax = osaGraph.Xmax;
            double wXMin = osaGraph.Xmin;

            
            //逆転ピークである場合、Dotデータの表示はしない
            if (0 < leftCount && 0 < rightCount && rightData[0].WaveLength < leftData[leftCount - 1].WaveLength)
            {
                // This follows the same reversed-peak rule as the other fitting curves: if the
                // right data starts below the last left wavelength, the dot line is removed.
                dotCount = 0;
            }

            //以下座標変換
            DataIsConvertedIntoCoordinates(line[0], leftData, leftCount);
            DataIsConvertedIntoCoordinates(line[1], dotData, dotCount);
            DataIsConvertedIntoCoordinates(line[2], rightData, rightCount);

            //中心点
            if (cLv < -999.0)
            {
                // A crossing level below -999.0 hides the centre marker, while the three lines
                // stay drawn.
                marker.Enabled=false;
            }
            else
            {
                //丸める
                if (cLv >= wYMax)
                {
                    // Clamping keeps the marker on the plot edge; with a Ymax of -10 and a level
                    // of -5, the marker is drawn at -10. The wavelength is clamped the same way
                    // between Xmin and Xmax.
                    cLv = wYMax;
                }
                else if (cLv <= wYMin)
                {
                    cLv = wYMin;
                }
                //丸める
                if (cWl <= wXMin)
                {
                    cWl = wXMin;
                }
                else if (cWl >= wXMax)
                {
                    cWl = wXMax;
                }
                cMarker = osaGraph.DataConvert(cWl, cLv);
                marker.SetPointData(cMarker, OsaMarkerShape.Cross);
                marker.Enabled = true;

            }
    

            osaGraph.IsNeedRedraw = true;
            // The flag is set only after a full draw, so Erase knows there is something to hide.
            enableFlag = true;
        }
        /// <summary>
        /// 消去.
        /// </summary>
        public void Erase()
        {
            // Skipping drawers that are already hidden avoids a redraw request from each of the
            // many idle slots that the array erases on every update.
            if (enableFlag)
            {
                SetObjectEnable(line, false);
                SetObjectEnable(marker, false);
                osaGraph.IsNeedRedraw = true;
                enableFlag = false;
            }

        }

    }
}
