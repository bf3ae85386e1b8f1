/*
 * Places square markers at the peak and dip positions of the LD analysis result. Initialize
 * creates two markers, the first for the peak and the second for the dip, and subscribes Update to
 * the LD fitting-curve parameter. Update hides both markers, then clamps each level to the Y axis
 * range and converts each position to screen coordinates. It then enables only the dip marker, so
 * the peak marker is positioned but stays hidden.
 */
using GraphLibrary;
using OsaClassLibrary;
using DCntlLibraryCs;
using System.Drawing;
using AppMainPlatform;


namespace OsaView
{
    /// <summary>
    /// LD解析 ピーク位置ディップ位置マーカー 付加情報．
    /// </summary>
    public class LDMarker : GraphPartsBase
    {
        #region プロパティ
        /// <summary>
        /// マーカー数
        /// </summary>
        private const int LD_MARKER_NUM = 2;
        /// <summary>
        /// ビューのトレースデータ
        /// </summary>
        private ViewTraceCollection traceCollection;
        /// <summary>
        /// マーカー
        /// </summary>
        private MkrObject[] marker; 

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LDMarker()
        {

        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance"></param>
        public override void Initialize(OSAGraph graphInstance)
        {
            traceCollection = ViewTraceCollection.GetInstance();
            //初期化処理
            base.Initialize(graphInstance);
            //オブジェクトを作る、表示はディップのみ。
            marker = new MkrObject[LD_MARKER_NUM];
            for (int i = 0; i < LD_MARKER_NUM; i++)
            {
                marker[i] = new MkrObject(graphInstance);
                if (i == 0)
                {
                    // The three-argument FromArgb takes red, green and blue, so the two markers
                    // differ only in their red and green parts.
                    marker[i].PenColor = Color.FromArgb(255, 0x00, 0xFF);
                }
                else
                {
                    marker[i].PenColor = Color.FromArgb(0, 0xFF, 0xFF);
                }
            }
            //AfterNotificationにObserverを登録
            paramLib.GetParameter(ParamDef.IDP_LIST_LD_FITTING_CURVE).AddAfterNotification(new AfterFuncDelegate(this.Update));
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="result"></param>
        public override void Update(object result)
        {
            if (IsNullParamLib())
            {
                return;
            }

            // An invalid result, or a view that does not allow the LD test, hides both markers and
            // still requests a redraw.
            if (!CanDisplay(AppTypeList.LD_Test) || !LDResultData.GetInstance().Valid)
            {
                //ラインオブジェクトを表示しないように
                SetObjectEnable(marker, false);
                //描画を更新
                osaGraph.IsNeedRedraw = true;
                return;
            }
            LDResultData dataLib = LDResultData.GetInstance();
            //マークの座標取得
            PointData peakData = dataLib.GetPeakDatas();
            PointData dipData = dataLib.GetDipDatas();

            double[] logTmp=new double[LD_MARKER_NUM];
            double[] levTmp=new double[LD_MARKER_NUM];
            Point lcmTmp = new Point(0, 0);

            //丸めようとしてる処理
            double wYMax = osaGraph.Ymax;
            double wYMin = osaGraph.Ymin;


            //描画開始　ピークとディップの順に繰り返し
            SetObjectEnable(marker, false);
            // Index 0 holds the peak and index 1 the dip. Both markers were disabled just before,
            // so any marker not re-enabled in the loop stays hidden.
            logTmp[0] = peakData.WaveLength;
            levTmp[0] = peakData.Level;
            logTmp[1] = dipData.WaveLength;
            levTmp[1] = dipData.Level;

            for (int i = 0; i < LD_MARKER_NUM; i++)
            {
                // A level below -999.0 leaves that marker disabled without converting its
                // position.
                if (levTmp[i] < -999.0)
                {
                    marker[i].Enabled = false;
                }
                else
                {
                    //丸める
                    if (levTmp[i] >= wYMax)
                    {
                        // Only the level is clamped; with a Ymin of -90, a dip at -95 is drawn on
                        // the bottom edge at -90. The wavelength is passed unclamped.
                        levTmp[i] = wYMax;
                    }
                    else if (levTmp[i] <= wYMin)
                    {
                        levTmp[i] = wYMin;
                    }
                    lcmTmp = osaGraph.DataConvert(logTmp[i], levTmp[i]);
                    marker[i].SetPointData(lcmTmp, OsaMarkerShape.Square);
 
                    if (i == 1)
                    {
                        // Enabling is limited to i == 1, which matches the dip-only display noted
                        // in Initialize.
                        marker[i].Enabled = true;
                    }
 
                }
            }
            osaGraph.IsNeedRedraw = true;
        }
        /// <summary>
        /// アップデート
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        public override void Update(long id, object newvalue)
        {
            // The notification id and value are not needed, because Update(null) rereads the
            // shared LD result.
            Update(null);
        }
    }
}
