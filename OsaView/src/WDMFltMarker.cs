/*
 * Shows magenta markers at the peaks held in the shared WDMFltResultData instance. Initialize
 * builds a fixed pool of 300 markers and registers for measurement-item and display-mode changes.
 * Every parameter notification runs Update(object) with null, which hides all markers if the
 * result is invalid or the display mode does not allow markers. Otherwise it hides the whole pool
 * and lets DataIsConvertedIntoCoordinates place the current peak count from the result's peak
 * data.
 */
namespace OsaView
{
	using System;

	using AppMainPlatform;
	using GraphLibrary;
	using OsaClassLibrary;
	using System.Drawing;

    /// <summary>
    /// WDMフィルタ測定結果のピーク位置を表示するマーカクラス
    /// </summary>
    public class WDMFltMarker : GraphPartsBase
    {
		#region 定数
		/// <summary>
		/// Size of the marker pool allocated in Initialize.
		/// </summary>
		private const int MULTI_MKR_NUM = 300; //マーカーの最大数
		private const int REL_MKR_NUM = 2;
		#endregion 定数

		#region メンバ変数
		/// <summary>
		/// マーカ
		/// </summary>
		private MkrObject[] peakMarker;
		#endregion メンバ変数

        #region 公開メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WDMFltMarker()
        {

        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

			this.peakMarker = new MkrObject[MULTI_MKR_NUM];
			for (int i = 0; i < MULTI_MKR_NUM; i++)
			{
				this.peakMarker[i] = new MkrObject(graphInstance, null, 0);
				this.peakMarker[i].PenColor = System.Drawing.Color.FromArgb(255, 0, 255);
			}

			#region ファンクション/トリガ通知の登録	
            this.paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM).AddAfterNotification(new AfterFuncDelegate(this.Update));
            this.paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE).AddAfterNotification(new AfterFuncDelegate(this.Update));
			#endregion ファンクション/トリガ通知の登録
		}


        /// <summary>
        /// 測定結果更新時の処理
        /// </summary>
        /// <param name="result">測定結果</param>
        public override void Update(object result)
        {
            if (this.IsNullParamLib())
            {
                return;
            }
			// The peak count is read from the shared result before the display check.
			int count = (Int32)WDMFltResultData.GetInstance().PeakCount;
			// Markers are hidden when CanDisplay rejects this application type or display mode, or
			// the result is not valid.
			if(!this.CanDisplay(AppTypeList.WDM_Flt_Test)||!WDMFltResultData.GetInstance().Valid)
			{
				//表示域外
				SetObjectEnable(this.peakMarker, false);
				this.osaGraph.IsNeedRedraw = true;
				return;
			}
			
			// The whole pool is hidden first, so markers left from an earlier result with more
			// peaks stay off unless the conversion call enables them.
			SetObjectEnable(this.peakMarker, false);
			
			//要求された波長, 測定結果の変換メソッド
			DataIsConvertedIntoCoordinates(
				peakMarker,
				WDMFltResultData.GetInstance().GetPeakDatas(),
				count);

			this.osaGraph.IsNeedRedraw = true;
        }

        /// <summary>
		/// 波形データ更新通知メソッド
		/// </summary>
		/// <param name="id">測定対象の波形</param>
		/// <param name="newvalue"> 波形データ</param>
		public override void Update(long id, object newvalue)
		{
			// Update(object) never reads its argument, so passing null has no effect on the result
			// shown.
			this.Update(null);
		}
		#endregion 公開メソッド

		#region 非公開メソッド
		/// <summary>
		/// 表示可能なアプリケーションタイプかを判定する
		/// </summary>
		/// <param name="type">アプリケーションタイプ</param>
		/// <returns>表示可能な場合はtrue、表示不可能な場合はflase</returns>
		protected override bool CanDisplay(AppTypeList type)
		{
			// The display mode is read before the base check and is only used if the base class
			// allows display.
			long dispType = paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE);

			// 基底クラスチェック
			if (base.CanDisplay(type) == false)
			{
				return false;
			}

			// 全体表示時は対象外
			if (dispType == (long)WDMFltDispTypList.Table)
			{
				// In Table mode no markers are drawn even when the base class allows display.
				return false;
			}

			return true;
		}

		/// <summary>
		/// ピークのみのピークリストの場合はtrue、+/-1%レベルも含める場合はfalse
		/// </summary>
		/// <returns>ピークのみかどうかの判定結果</returns>
		private bool IsPeakOnly()
		{
			long dispType = paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE);

			// ピークオンリー表示ではないとき
			if (dispType == (long)WDMFltDispTypList.Trace_Table)
			{
				return false;
			}
			return true;
		}

		#endregion 非公開メソッド
	}
}
