/*
 * Places peak and dip markers on the graph for the WDM test result and, in relative display mode,
 * draws a pair of cross lines through a chosen reference peak. Initialize builds 300 peak markers,
 * 300 dip markers and two reference lines, and subscribes the parameter-change Update to the level
 * unit, WDM display mode and reference number parameters. Both Update overloads end in
 * Update(object), which reads the shared WDMResultData instance rather than its argument. That
 * method hides every marker and then fills markers from the peak and dip data when the test type,
 * display mode and result validity allow it.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
	/// <summary>
	/// マルチピークマーカ
	/// </summary>
	public class MultiPeakMarker : GraphPartsBase
	{
		/// <summary>
		/// This is the capacity of each of the peak and dip marker arrays.
		/// </summary>
		private const int MULTI_MKR_NUM = 300;					// マーカの最大数
		/// <summary>
		/// Index 0 is the horizontal line at the reference peak's level, and index 1 is the
		/// vertical line at its wavelength.
		/// </summary>
		private const int REL_MKR_NUM = 2;						// 差スペクトルマーカの本数

		private MkrObject[] peakMarker;
       	private MkrObject[] dipMarker;
		private LineObject2D[] relMarker;

		public MultiPeakMarker()
		{
		}

        public override void Initialize(OSAGraph graphInstance)
		{
			base.Initialize( graphInstance );

            peakMarker = new MkrObject[MULTI_MKR_NUM];
            dipMarker = new MkrObject[MULTI_MKR_NUM];

			// マーカオブジェクト作成
			for (int i = 0; i < MULTI_MKR_NUM; ++i)
			{
                peakMarker[i] = new MkrObject(graphInstance, null, 0);
				peakMarker[i].PenColor = Color.FromArgb( 255, 0, 255 );

                dipMarker[i] = new MkrObject(graphInstance, null, 0);
				dipMarker[i].PenColor = Color.FromArgb(0, 255, 255);
			}

            relMarker = new LineObject2D[REL_MKR_NUM];

			// rel表示マーカオブジェクト作成
			for (int i = 0; i < REL_MKR_NUM; ++i)
			{
                // This cast has the same requirement as in the other line markers: the graph
                // instance must also be a LineGraphThread.
                relMarker[i] = new LineObject2D((LineGraphThread)graphInstance, null, (long)0);
				if (i == 0)
				{
					relMarker[i].PenColor = Color.Pink;
				}
				else
				{
					relMarker[i].PenColor = Color.Cyan;
				}
				relMarker[i].PenSize = 1;
				relMarker[i].PenStyle = 3;
			}

			// パラメタ変更通知
            paramLib.GetParameter( ParamDef.IDP_LIST_SCALE_LEVEL_UNIT ).AddAfterNotification(Update);
            paramLib.GetParameter( ParamDef.IDP_LIST_WDM_DISPLAY_MODE ).AddAfterNotification(Update);
			paramLib.GetParameter( ParamDef.IDP_NUM_WDM_REF_NO ).AddAfterNotification(Update);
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

			// The peak count is read once and used as the count for both the dip and the peak
			// conversion.
			int peakCount = (int)WDMResultData.GetInstance().PeakCount;

			if ((false == CanDisplay(AppTypeList.WDM_Test)) 			// 対象の解析タイプ以外
					|| (!WDMResultData.GetInstance().Valid))				// 正常でない場合
			{
				SetObjectEnable(peakMarker, false);
				SetObjectEnable(dipMarker, false);
				SetObjectEnable(relMarker, false);
				osaGraph.IsNeedRedraw = true;
				return;
			}

			// All markers start hidden, and the calls below then set the markers for the current
			// result.
			SetObjectEnable(peakMarker, false);
			SetObjectEnable(dipMarker, false);
			SetObjectEnable(relMarker, false);

			// Dip data is converted only in SNR display mode, because IsPeakOnly returns false
			// only there; peak data is converted in every displayable mode.
			if (false == IsPeakOnly())								// ピークマーカ＋ディップマーカ表示
			{
				// ディップデータ↑(ピークマーカ)の更新
                DataIsConvertedIntoCoordinates(dipMarker, WDMResultData.GetInstance().GetDipDatas(), peakCount);
			}

			// ピークデータ↓(ディップマーカ)の更新
            DataIsConvertedIntoCoordinates(peakMarker, WDMResultData.GetInstance().GetPeakDatas(), peakCount);

			// 比較表示用マーカの更新
			if (IsNeedRelMkr())
			{
				DrawRelativeMarker();
			}
			osaGraph.IsNeedRedraw = true;
		}

		/// <summary>
		/// マルチピークマーカを更新する(パラメタ変更による再表示)
		/// </summary>
		/// <param name="id">呼び出し元ID</param>
		/// <param name="newvalue">(none)</param>
		public override void Update(long id, Object newvalue)
		{
			// A parameter change carries no result, and Update(object) ignores its argument and
			// reads WDMResultData itself, so passing null is enough.
			Update(null);
		}

		/// <summary>
		/// マルチピークマーカを表示できるか
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		protected override bool CanDisplay(AppTypeList type)
		{
			// Adds a display-mode check to the base test: Table mode returns false even when the
			// base check passes.
			long search = paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE);

			if (base.CanDisplay( type ) == false)					// 対象の解析タイプ以外
			{
				return false;
			}
			else if (search == (long)WDMDispTypList.Table)				// マーカ非表示
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// ピークマーカのみか判定する
		/// </summary>
		/// <returns></returns>
		private bool IsPeakOnly()
		{
			if (paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE) == (long)WDMDispTypList.SNR)	// ディップも表示
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 比較表示用マーカを表示するか
		/// </summary>
		/// <returns></returns>
		private bool IsNeedRelMkr()
		{
			long search = paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE);

			bool IsNeedRelMkr = false;
			if (search == (long)WDMDispTypList.Relative)				// 比較表示モードの場合
			{
				IsNeedRelMkr = true;
			}
			return IsNeedRelMkr;
		}

		/// <summary>
		/// 差スペクトルマーカ表示
		/// </summary>
		private void DrawRelativeMarker()
		{
			WDMResultData data = WDMResultData.GetInstance();
			// The parameter is one-based and the array index is zero-based, so reference number 3
			// selects GetPeakDatas()[2].
			long relMkrNo = paramLib.GetParamValue(ParamDef.IDP_NUM_WDM_REF_NO) - 1;	// マルチ表示比較id (0〜)
			PointData relativePeak = data.GetPeakDatas()[relMkrNo];			// ピークデータ(ドメイン座標)
			double xData = 0;
			Point[] point = new Point[2];

			double xMin = osaGraph.Xmin;
			double xMax = osaGraph.Xmax;
			double yMax = osaGraph.Ymax;
			double yMin = osaGraph.Ymin;

			// Despite its name, xData holds the peak level here, and the first line spans the full
			// X axis at that level.
			xData = relativePeak.Level;
			point[0] = osaGraph.DataConvert(xMin, xData);
			point[1] = osaGraph.DataConvert(xMax, xData);
			point[1].X += 1;
			relMarker[0].SetPointData(point);
			relMarker[0].Enabled = true;

			// xData now holds the peak wavelength, and the second line spans the full Y range at
			// that wavelength. As with the first line, the end point is extended by one pixel
			// along the line.
			xData = relativePeak.WaveLength;
			point[0] = osaGraph.DataConvert(xData, yMax);
			point[1] = osaGraph.DataConvert(xData, yMin);
			point[1].Y += 1;
			relMarker[1].SetPointData(point);
			relMarker[1].Enabled = true;
		}
	}
}
