/*
 * Draws the LD test fitting curve as three pink lines of width 2: left data, dot data and right
 * data. Update is subscribed to the LD fitting-curve parameter. It hides all three lines when
 * display is not allowed, the result is invalid, the curve display is off or noise detection is by
 * point. Otherwise it converts the three point sets from the shared LD result into graph
 * coordinates and requests a redraw.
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
    public class FittingCurveLD : GraphPartsBase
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
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FittingCurveLD()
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
                line[i].PenSize = 2;

                // Only index 1, which Update fills with the dot data, gets pen style 2; the left
                // and right lines are solid.
                line[i].PenStyle = (uint)(i == 1 ? 2 : LineObject.DL_SOLID);
            }
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_LD_FITTING_CURVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }
        /// <summary>
        /// アップデートメソッド
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            if (IsNullParamLib())
            {
                return;
            }

            if (!CanDisplay(AppTypeList.LD_Test) || !LDResultData.GetInstance().Valid)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }

            // Even with a valid result, setting the curve display to the PeakStdCorrect.ON value
            // or choosing point noise detection hides all three lines.
            if (paramLib.GetParamValue(ParamDef.IDP_LIST_LD_FITTING_CURVE_DISPLAY) == (long)PeakStdCorrect.ON ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE) == (long)NoiseType.Point)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }

            //フィッティングカーブ用データ取得
            LDResultData dataLib = LDResultData.GetInstance();
            PointData[] leftData = dataLib.GetLeftDatas();
            PointData[] rightData = dataLib.GetRightDatas();
            PointData[] dotData = dataLib.GetDotDatas();
            int leftCount = dataLib.LeftCount;
            int rightCount = dataLib.RightCount;
            int dotCount = dataLib.DotCount;
            //逆転ピークである場合、Dotデータの表示はしない
            if (0 < leftCount && 0 < rightCount && rightData[0].WaveLength < leftData[leftCount - 1].WaveLength)
            {
                // This is the reversed-peak case: the first right point lies at a shorter
                // wavelength than the last left point, for example right starting at 1550.1 while
                // left ends at 1550.3. The dot line then gets zero points. The count checks in the
                // condition guard the element reads.
                dotCount = 0;
            }

            //以下座標変換
            DataIsConvertedIntoCoordinates(line[0], leftData, leftCount);
            // The dot line receives the count that may have been set to zero above, which is how
            // the reversed-peak case hides it while the left and right lines are still drawn.
            DataIsConvertedIntoCoordinates(line[1], dotData, dotCount);
            DataIsConvertedIntoCoordinates(line[2], rightData, rightCount);

            osaGraph.IsNeedRedraw = true;
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        public override void Update(long id, object newvalue)
        {
            Update(null);
        }
    }
}
