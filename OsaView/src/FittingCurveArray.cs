using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using AppMainPlatform;


namespace OsaView
{
    /// <summary>
    /// 近似直線配列
    /// </summary>
    public class FittingCurveArray : GraphPartsBase
    {
        #region プロパティ

        /// <summary>
        /// ガウスカーブ配列の最大数
        /// </summary>
        private const int MAX_ARRAY = 300;
        /// <summary>
        /// 線分の数
        /// </summary>
        private const int CURVE_LINE_NUM = 3;
        /// <summary>
        /// ガウスカーブ配列
        /// </summary>
        private FittingCurveWDM[] objectArray = new FittingCurveWDM[MAX_ARRAY];
        #endregion

        /// <summary>
        /// コンストラク
        /// </summary>
        public FittingCurveArray()
        {

        }
        /// <summary>
        /// 初期化
        /// </summary>
        public override void Initialize(OSAGraph graphInstance)
        {
            // The child curves are created and initialised before base initialisation; they do not
            // register their own notifications, and this owner drives them.
            for (int i = 0; i < MAX_ARRAY; i++)
            {
                objectArray[i] = new FittingCurveWDM();
                objectArray[i].Initialize(graphInstance);

            }

            //初期化処理
            base.Initialize(graphInstance);
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FITTING_CURVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            // The peak count is read before the display checks, and every slot at or past it is
            // erased.
            int usedPeakCount = (int)WDMResultData.GetInstance().PeakCount;

            //表示条件を満たさない場合は表示しない
            if (!CanDisplay(AppTypeList.WDM_Test) || !WDMResultData.GetInstance().Valid ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_FITTING_CURVE_DISPLAY) == (long)PeakStdCorrect.ON ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE) == (long)NoiseType.Point ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE) == (long)WdmModeList.WdmModeOff ||
                paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE) == (long)WdmModeList.WdmModeNoise)
            {
                // The WDM modes off and noise, standard peak correction and logical-off
                // calculation all leave nothing to fit, so every slot is erased.
                for (int i = 0; i < MAX_ARRAY; i++)
                {
                    objectArray[i].Erase();

                }
                return;
            }
            if (paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_AREA_TYPE) == (long)PeakSelection.LevelSelection)
            {
                // With level selection, only one peak's curve is drawn.
                usedPeakCount = 1;
            }
            // Peaks beyond MAX_ARRAY (300) are never drawn.
            for (int i = 0; i < MAX_ARRAY; i++)
            {
                if (i < usedPeakCount)
                {
                    // The slot number is also the peak index, passed boxed so the child can read
                    // it.
                    objectArray[i].Update(i);//インデックスを渡さないと描画できず。
                }
                else
                {
                    objectArray[i].Erase();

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
    /// <summary>Standard peak correction: ON is the Fitting Curve Display setting Off (no curve to show).</summary>
    internal enum PeakStdCorrect
    {
        ON = (int)OnOffSwitch.SwOff,
    }

    /// <summary>Peak selection of the WDM noise fitting: level selection is the user specified area.</summary>
    internal enum PeakSelection
    {
        LevelSelection = (int)AreaType.UserSpecify,
    }

    /// <summary>WDM display modes without noise fitting curves.</summary>
    internal enum WdmModeList
    {
        WdmModeOff = (int)WDMDispTypList.Multi_Peak,
        WdmModeNoise = (int)WDMDispTypList.Relative,
    }
}
