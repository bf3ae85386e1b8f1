/*
 * Draws one cyan polyline over the graph from the envelope analysis result. Initialize creates the
 * line and subscribes Update to changes of the analysis-type parameter. Update either hides the
 * line or converts the result points into graph coordinates, and in both cases flags the graph for
 * redraw.
 */
using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using System.Drawing;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// エンベロープライン
    /// </summary>
    public class EnvelopeLine : GraphPartsBase
    {
        /// <summary>
        /// グラフに張り付くライン
        /// </summary>
        private LineObject line;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EnvelopeLine()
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
            line = new LineObject(graphInstance);
            // Colour, width 1 and solid style are set once here; Update only changes the points
            // and the visibility.
            line.PenColor = Color.Cyan;
            line.PenSize = 1;
            line.PenStyle = LineObject.DL_SOLID;
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(this.Update));

        }

        /// <summary>
        /// アップデートメソッド
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            // Without the parameter library no display setting can be read, so nothing is changed
            // and no redraw is requested.
            if (IsNullParamLib())
            {
                return;
            }

            // The line is hidden when CanDisplay rejects the envelope type or the shared result
            // instance is marked invalid.
            if (!CanDisplay(AnalTypeList.Envelope) || !EnvelopeResultData.GetInstance().Valid)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(line, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }

            //エンベロープ分析結果とピーク数
            int peakNum = (int)EnvelopeResultData.GetInstance().PeakCount;
            //座標変換 エンベロープ
            DataIsConvertedIntoCoordinates(line, EnvelopeResultData.GetInstance().GetDatas(), peakNum);

            osaGraph.IsNeedRedraw = true;
        }

        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        public override void Update(long id, object newvalue)
        {
            // Parameter notifications carry an id and a value, but drawing depends only on the
            // current parameter and result state, so both are ignored.
            Update(null);
        }

        /// <summary>
        /// 表示可能か
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override bool CanDisplay(AnalTypeList type)
        {
            //エンベロープ表示がONでなければ表示しない
            if (paramLib.GetParamValue(ParamDef.IDP_LIST_SEARCH_TYPE) != 1)
            {
                return false;
            }
            // Search type 1 is required first, and only then does the base class decide; if either
            // check fails, the envelope is hidden.
            if (!base.CanDisplay(type))
            {
                return false;
            }
            return true;
        }
    }
}
