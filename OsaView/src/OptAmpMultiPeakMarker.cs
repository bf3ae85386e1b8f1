/*
 * Places up to 300 peak markers on the graph from the peak data of the shared
 * OptAmpMultiResultData instance. Initialize creates the markers and subscribes the
 * parameter-change Update to the level unit and the multi display mode parameters. That overload
 * calls Update(null), which reads the shared instance instead of its argument. The markers are
 * hidden when CanDisplay fails for OptAmp_Multi_Test or the result is invalid. Otherwise all
 * markers are hidden and then set again from the peak data using the result's peak count.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// 光アンプマルチピークマーカ
    /// </summary>
    public class OptAmpMultiPeakMarker : GraphPartsBase
    {
        private const int MULTI_MKR_NUM = 300;                  // マーカの最大数

        private MkrObject[] peakMarker;

        public OptAmpMultiPeakMarker()
        {
        }

        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            peakMarker = new MkrObject[MULTI_MKR_NUM];

            // マーカオブジェクト作成
            for (int i = 0; i < MULTI_MKR_NUM; ++i)
            {
                peakMarker[i] = new MkrObject(graphInstance, null, 0);
                peakMarker[i].PenColor = Color.FromArgb(255, 0, 255);
            }

            // パラメタ変更通知
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(Update);
            paramLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE).AddAfterNotification(Update);
        }

        /// <summary>
        /// マルチピークマーカを更新する(測定結果データ更新による再表示)
        /// </summary>
        /// <param name="result">測定結果データ</param>
        public override void Update(Object result)
        {
            if (IsNullParamLib())
            {
                return;
            }

            // The peak count is read before the validity check, but it is used only when the
            // result is displayed.
            int peakCount = (int)OptAmpMultiResultData.GetInstance().PeakCount;

            if ((false == CanDisplay(AppTypeList.OptAmp_Multi_Test))          // 対象の解析タイプ以外
                    || (!OptAmpMultiResultData.GetInstance().Valid))            // 正常でない場合
            {
                SetObjectEnable(peakMarker, false);
                osaGraph.IsNeedRedraw = true;
                return;
            }

            // Hiding every marker first leaves only the markers set by the conversion below for
            // the current result.
            SetObjectEnable(peakMarker, false);
            DataIsConvertedIntoCoordinates(peakMarker, OptAmpMultiResultData.GetInstance().GetPeakDatas(), peakCount);

            osaGraph.IsNeedRedraw = true;
        }

        /// <summary>
        /// マルチピークマーカを更新する(パラメタ変更による再表示)
        /// </summary>
        /// <param name="id">呼び出し元ID</param>
        /// <param name="newvalue">(none)</param>
        public override void Update(long id, Object newvalue)
        {
            // A null argument is enough here, because Update(object) takes its data from
            // OptAmpMultiResultData rather than from the argument.
            Update(null);
        }

        /// <summary>
        /// ピークマーカ表示条件
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override bool CanDisplay(AppTypeList type)
        {
            // 光アンプ補正モードでのマーカー設定/表示仕様をさだめる
            long search = paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE);

            // Both the base analysis check and a display mode other than Table are required for
            // this to return true.
            if (base.CanDisplay(type) == false)                 // 対象の解析タイプ以外
            {
                return false;
            }
            else if (search == (long)AmpMultiDispTypList.Table)           // ディップモードは非対応
            {
                return false;
            }

            return true;
        }
    }
}
