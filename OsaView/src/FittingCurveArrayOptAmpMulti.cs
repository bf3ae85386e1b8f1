/*
 * Manages a fixed pool of fitting-curve drawers for the multi-channel optical amplifier test. The
 * first half of the pool serves output-light channels and the second half serves input-light
 * channels. Initialize builds all 600 drawers before subscribing to the fitting-curve parameter.
 * Update then hands each active channel its index and erases the unused slots, so at most 300
 * channels per side can be drawn.
 */
using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using AppMainPlatform;


namespace OsaView
{
    /// <summary>
    /// 近似直線配列
    /// </summary>
    public class FittingCurveArrayOptAmpMulti : GraphPartsBase
    {
        #region プロパティ

        /// <summary>
        /// 曲線配列の最大数
        /// </summary>
        private const int MAX_ARRAY = 600;
        //片側分
        private const int MAX_IN_ARRAY = MAX_ARRAY / 2;

        /// <summary>
        /// 線分の数
        /// </summary>
        private const int CURVE_LINE_NUM = 3;
        /// <summary>
        /// ガウスカーブ配列 0から：出力光用  MAX_IN_ARRAYから：入力光用
        /// </summary>
        private FittingCurveOptAmpMulti[] objectArray = new FittingCurveOptAmpMulti[MAX_ARRAY];
        #endregion

        /// <summary>
        /// コンストラク
        /// </summary>
        public FittingCurveArrayOptAmpMulti()
        {

        }
        /// <summary>
        /// 初期化
        /// </summary>
        public override void Initialize(OSAGraph graphInstance)
        {
            // Slots 0–299 get output-light drawers (false) and slots 300–599 get input-light
            // drawers (true); Update relies on this split when it adds MAX_IN_ARRAY.
            for (int i = 0; i < MAX_ARRAY; i++)
            {
                if (i < MAX_IN_ARRAY)
                {
                    objectArray[i] = new FittingCurveOptAmpMulti(false);
                }
                else
                {
                    objectArray[i] = new FittingCurveOptAmpMulti(true);
                }
                objectArray[i].Initialize(graphInstance);

            }

            //初期化処理
            base.Initialize(graphInstance);
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_CURVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            // PeakCount is read before the display checks and is used for both sides; with 5
            // peaks, slots 0–4 and 300–304 are updated and all other slots are erased.
            int usedPeakCount = (int)OptAmpMultiResultData.GetInstance().PeakCount;

            //表示条件を満たさない場合は表示しない
            if (!CanDisplay(AppTypeList.OptAmp_Multi_Test) || !OptAmpMultiResultData.GetInstance().Valid ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_CURVE_DISPLAY) == (long)PeakStdCorrect.ON ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE) == (long)PeakAnalMethod.Line)
            {
                // Any failed condition erases all 600 drawers: display not allowed, an invalid
                // result, the fitting display equal to PeakStdCorrect.ON, or point detection.
                // Erase itself skips drawers that are already hidden.
                for (int i = 0; i < MAX_ARRAY; i++)
                {
                    objectArray[i].Erase();

                }
                return;
            }

            //出力光
            for (int i = 0; i < MAX_IN_ARRAY; i++)
            {
                // A count above 300 is cut off by the loop bound, so the extra channels have no
                // drawer.
                if (i < usedPeakCount)
                {
                    objectArray[i].Update(i);//インデックスを渡さないと描画できず。
                }
                else
                {
                    objectArray[i].Erase();

                }
            }
            //入力光
            if (paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE)==(long)OptAmpMultiPeakSelection.LevelSelection)
            {
                // In manual fitting span mode no input-light curves are drawn, and every input
                // slot falls through to Erase.
                usedPeakCount = 0;
            }
            for (int i = 0; i < MAX_IN_ARRAY; i++)
            {
                if (i < usedPeakCount)
                {
                    // The input drawer at slot i+300 receives the same channel index i as its
                    // output counterpart and reads the input-side fitting data for it.
                    objectArray[i+MAX_IN_ARRAY].Update(i);//インデックスを渡さないと描画できず。 //入力光用オブジェクトは後方にある。
                }
                else
                {
                    objectArray[i + MAX_IN_ARRAY].Erase();

                }
            }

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

namespace OsaView
{
    /// <summary>Noise correction of the multi channel Opt Amp: Line is point detection (no fitting).</summary>
    internal enum PeakAnalMethod
    {
        Line = (int)AmpMultiDetectType.Point,
    }

    /// <summary>Input light selection: level selection is the manual fitting span.</summary>
    internal enum OptAmpMultiPeakSelection
    {
        LevelSelection = (int)AmpMultiFitSpanMode.Manual,
    }
}
