/*
 * Draws the optical amplifier Gaussian fit as three pink lines (left side, dotted join, right
 * side) plus a cross marker at the fitted crossing point. Initialize must run first: base
 * initialisation supplies paramLib and osaGraph, then the lines and marker are built and Update is
 * registered on the fitting parameter. Update reads the result singleton, hides everything when
 * display or validity checks fail, and otherwise converts the point arrays to screen coordinates.
 * It then clamps the marker into the visible axis range and requests a redraw.
 */
using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using System.Drawing;
using AppMainPlatform;


namespace OsaView
{
    /// <summary>
    /// ガウスカーブ
    /// </summary>
    public class GaussCurve : GraphPartsBase
    {
        #region プロパティ
        /// <summary>
        /// ガウスカーブで使用する線分の数
        /// </summary>
        private const int CURVE_LINE_NUM = 3;
        /// <summary>
        /// ガウスカーブのライン
        /// </summary>
        private LineObject[] line;
        /// <summary>
        /// 中心点マーカー
        /// </summary>
        private MkrObject marker;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GaussCurve()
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
            marker.PenColor = Color.Pink;
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_OAMP_ASE_FITTING).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }

        /// <summary>
        /// アップデートメソッド
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            // A notification can arrive before the parameter library exists; in that case the
            // graph is left unchanged.
            if (IsNullParamLib())
            {
                return;
            }

            // The centre marker here is never hidden for a very low level; the marker is always
            // enabled once the result is valid.
            if (!CanDisplay(AppTypeList.Opt_Amp_Test) || !OptAmpResultData.GetInstance().Valid)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                SetObjectEnable(marker, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }

            //ガウスカーブ用データ取得
            OptAmpResultData dataLib = OptAmpResultData.GetInstance();
            // The left, dot and right arrays map onto line[0], line[1] and line[2] in that order,
            // and the dotted join is drawn whatever the order of the two sides.
            PointData[] leftData = dataLib.GetLeftDatas();
            PointData[] rightData = dataLib.GetRightDatas();
            PointData[] dotData = dataLib.GetDotDatas();
            int leftCount = dataLib.LeftCount;
            int rightCount = dataLib.RightCount;
            int dotCount = dataLib.DotCount;
            //中心点用
            PointData wData =dataLib.GetCrossData();
            double cWl= wData.WaveLength;
            double cLv= wData.Level;
            //以下座標変換用のワーク

            Point cMarker =new Point(0,0);
            // The axis limits are read once and used only to clamp the marker, not the curve
            // points.
            double wYMax = osaGraph.Ymax;
            double wYMin = osaGraph.Ymin;
            double wXMax = osaGraph.Xmax;
            double wXMin = osaGraph.Xmin;

            //以下座標変換
            DataIsConvertedIntoCoordinates(line[0], leftData, leftCount);
            DataIsConvertedIntoCoordinates(line[1], dotData, dotCount);
            DataIsConvertedIntoCoordinates(line[2], rightData, rightCount);


            //丸める
            if (cLv >= wYMax)
            {
                cLv = wYMax;
            }else if (cLv <= wYMin)
            {
                cLv = wYMin;
            }
            //丸める
            if (cWl <= wXMin)
            {
                // A wavelength outside the axis sits on the nearer edge: with Xmin 1520 and cWl
                // 1500, cWl becomes 1520.
                cWl = wXMin;
            }                         
            else if (cWl >= wXMax)
            {                         
                cWl = wXMax;          
            }
            // DataConvert maps the data values, wavelength and level, to screen pixels.
            cMarker = osaGraph.DataConvert(cWl, cLv);
            marker.SetPointData(cMarker, OsaMarkerShape.Cross);
            marker.Enabled = true ;
            // Setting this flag is what repaints the graph with the new lines and marker.
            osaGraph.IsNeedRedraw = true;
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        public override void Update(long id, object newvalue)
        {
            // The id and new value are unused, so any parameter change redraws from the current
            // result.
            Update(null);
        }
    }
}
