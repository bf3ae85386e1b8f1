/*
 * Draws one WDM channel's fitting curve as three pink lines of width 2: left data, dot data in pen
 * style 2, and right data. It has no parameter observer of its own. Its owner passes a boxed
 * channel index to Update and calls Erase for unused slots. enableFlag records whether the lines
 * are shown, so Erase hides them and requests a redraw only once.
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
    public class FittingCurveWDM : GraphPartsBase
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
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>

        public FittingCurveWDM()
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

                // Only the middle line, which Update fills with the dot data, uses pen style 2.
                line[i].PenStyle = (uint)(i == 1 ? 2 : LineObject.DL_SOLID);
            }
            //AfterNotification登録も不要。Arrayクラスから露出的に呼び出し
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
            // The display check comes before the index is read, so a rejected view or an invalid
            // result hides this drawer whatever index is passed.
            if (!CanDisplay(AppTypeList.WDM_Test) || !WDMResultData.GetInstance().Valid)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                enableFlag = false;
                return;
            }

            if (result is int)
            {
                // Anything other than a boxed int leaves the index at 0.
                index = (int)result;
            }
            //フィッティングカーブ用データ取得
            WDMResultData dataLib = WDMResultData.GetInstance();
            PointData[] leftData = dataLib.GetLeftDatas(index);
            PointData[] rightData = dataLib.GetRightDatas(index);
            PointData[] dotData = dataLib.GetDotDatas(index);
            int leftCount = dataLib.GetLeftCount(index);
            int rightCount = dataLib.GetRightCount(index);
            int dotCount = dataLib.GetDotCount(index);
            //逆転ピークである場合、Dotデータの表示はしない
            if (0 < leftCount && 0 < rightCount && rightData[0].WaveLength < leftData[leftCount - 1].WaveLength)
            {
                // In the reversed-peak case the right part starts at a shorter wavelength than the
                // left part ends, so the dot line gets no points. The count checks protect the
                // element reads.
                dotCount = 0;
            }

            //以下座標変換
            DataIsConvertedIntoCoordinates(line[0], leftData, leftCount);
            DataIsConvertedIntoCoordinates(line[1], dotData, dotCount);
            DataIsConvertedIntoCoordinates(line[2], rightData, rightCount);

            osaGraph.IsNeedRedraw = true;
            // Marking the lines as shown lets the next Erase hide them, while Erase on an already
            // hidden drawer does nothing.
            enableFlag = true;
        }
        /// <summary>
        /// 消去.
        /// </summary>
        public void Erase()
        {
            if (enableFlag)
            {
                SetObjectEnable(line, false);
                osaGraph.IsNeedRedraw = true;
                enableFlag = false;
            }

        }

    }
}
