/*
 * Turns the instrument's parameters and trace data into display strings and levels for the
 * spectrum view, extending ParamLib. A single shared instance is created lazily by the array
 * overload of GetInstance and reused by all later calls. Marker methods first read the axis-unit
 * parameter (frequency or wavelength) and the level-unit parameter (0 is handled as Log). They
 * then check the normalize and calculated-trace state to choose units, and read marker levels from
 * the active trace in ViewTraceCollection. Frequencies outside [0, 1000) and levels equal to
 * double.MinValue are shown as asterisk placeholders instead of numbers.
 */
using System;
using System.Collections;
using AppCommon;
using OsaClassLibrary;
using AppMgrRemote;
using AppMainPlatform;

namespace OsaView
{
	/// <summary>
	/// 解析モジュールパラメータクラス
	/// 基底のParamLibクラスに機能を追加する(Instance作成にも影響する)
	/// </summary>
	public class ViewParamLib : ParamLib
	{
		#region '定数定義
		/// <summary>波長単位</summary>
		private const string WL_UNIT = "nm";
		/// <summary>周波数単位</summary>
		private const string FREQ_UINT = "THz";
		/// <summary>dBm単位</summary>
		private const string DBM_UNIT = "dBm";
		/// <summary>dB単位</summary>
		private const string DB_UNIT = "dB";
		/// <summary>%単位</summary>
		private const string PERCENT_UNIT = "%";
		/// <summary>W単位</summary>
		private const string W_UNIT = "W";
		/// <summary>無効値</summary>
		private const string INVALID_MARKER = "***.***";
		/// <summary>格納設定Off文字</summary>
		private const string STORAGE_OFF = "Off";
		/// <summary>格納設定Max文字</summary>
		private const string STORAGE_MAX = "Max";
		/// <summary>格納設定Min文字</summary>
		private const string STORAGE_MIN = "Min";
		/// <summary>格納設定Avg文字</summary>
		private const string STORAGE_AVG = "Avg";
		/// <summary>格納設定Ovl文字</summary>
		private const string STORAGE_OVL = "Ovl";
		/// <summary>演算設定文字</summary>
		private const string STORAGE_CALC = "-";
		
		/// <summary>マーカレベル小数点桁数</summary>
		private const int LEVEL_MKR_DIGIT = 3;
		
		/// <summary> Levelマーカの分解能</summary>
		private const long LEVLL_MKR_RESO = 16;
		#endregion

		#region "周波数変更"
		/// <summary>周波数MAX</summary>
		private const double FREQ_MAX = 1000;
		/// <summary>周波数MIN</summary>
		private const double FREQ_MIN = 0;
		/// <summary>%MAX</summary>
		private const double PERCENT_MAX = 1000;
		/// <summary>無効％</summary>
		private const string INVALID_PERCENT = "***.**";
		/// <summary>無効比</summary>
		private const string INVALID_RATIO = "*.***";
		#endregion

		#region "メンバ変数"
		/// <summary>インスタンス</summary>
		static private ViewParamLib m_Instance = null;
		#endregion

		/// <summary>
		/// 本クラスのインスタンスを返す（既にインスタンスがある場合は既存のインスタンスを返す)
		/// </summary>
		/// <param name="paramarray">パラメータクラスの配列</param>
		/// <returns>ParamLibクラスのインスタンス</returns>
		public static ViewParamLib GetInstance(ParamBase[] paramarray)
		{
			// Creates the instance on the first call only; later calls ignore paramarray and
			// return the instance built from the first array.
			if (m_Instance == null)
			{
				m_Instance = new ViewParamLib(paramarray);
			}
			return m_Instance;
		}
		/// <summary>
		/// インスタンスを返す
		/// </summary>
		/// <returns></returns>
		public static ViewParamLib GetInstance()
		{
			// Returns null until the array overload has run at least once; GetWaveLengthEntryDisp
			// depends on this having happened.
			return m_Instance;
		}

		#region "コンストラクタ"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="paramarray">パラメータクラスの配列</param>
		public ViewParamLib(ParamBase[] paramarray):base(paramarray)
		{
			//ここには基準値設定時に保存しておきたい値を書かない事！

		}
		#endregion

		#region "パラメータアクセス"
		/// <summary>
		/// 指定IDの画面表示用パラメータにて表示文字列を返す（文字列以外のパラメータの場合は通常値を文字列化して返す)
		/// </summary>
		/// <param name="defid">表示文字列を求めるパラメータのID</param>
		/// <returns>パラメータの表示用文字列</returns>
		public string GetParamString(ParamDef defid)
		{
			// Casts the enum to its numeric id and goes through the long overload, which looks up
			// the parameter object before formatting.
			return GetParamString((long)defid);
		}

		/// <summary>
		/// 指定IDの画面表示用パラメータにて表示文字列を返す（文字列以外のパラメータの場合は通常値を文字列化して返す)
		/// </summary>
		/// <param name="lid">表示文字列を求めるパラメータのID</param>
		/// <returns>パラメータの表示用文字列</returns>
		public string GetParamString(long lid)
		{
			return GetParamString(GetParameter(lid));
		}

		/// <summary>
		/// パラメータクラスの画面表示用パラメータにて表示文字列を返す（文字列以外のパラメータの場合は通常値を文字列化して返す)
		/// </summary>
		/// <param name="param">表示文字列を求めるパラメータ</param>
		/// <returns>パラメータの表示用文字列</returns>
		public string GetParamString(ParamBase param)
		{
			String strParam = "";

			// Dispatches on the runtime type; a parameter that is none of the three view types
			// falls through and yields the empty string.
			if (param is ViewParamList)
			{
				strParam = ((ViewParamList)param).GetDisplayValue();
			}
			else if (param is ViewParamNum)
			{
				strParam = ((ViewParamNum)param).GetDisplayValue();
				// An empty numeric display string falls back to the raw BaseValue text, so numeric
				// parameters always produce some text.
				if (strParam == String.Empty)
				{
					strParam = param.BaseValue.ToString();
				}
			}
			else if (param is ViewParamString)
			{
				strParam = ((ViewParamString)param).GetDisplayValue();
			}

			return strParam;
		}

		/// <summary>
		/// トレースの格納設定（格納演算結果文字列を取得）
		/// </summary>
		/// <param name="index">トレース番号</param>
		/// <param name="Enabled">格納設定時のトレースモードに依存する設定の有効／無効設定の取得</param>
		/// <returns>トレースの格納演算の文字列</returns>
		public string GetTraceStorageString(TraceIndex index, ref bool Enabled)
		{
			string strStorage = "";

			//トレースモードは演算か非演算か。どちらかは取らないといけない
			Enabled = true;
			long TraceMode = GetValueTraceType(index);
			// In Calculate mode the text joins the two operand parameters' display strings with
			// "-", e.g. operands shown as "X" and "Y" give "X-Y".
			if (TraceMode == (long)TraceTypeList.Calculate)
			{
				strStorage = GetParamString(GetParamCaluclateTrace1(index));
				strStorage += STORAGE_CALC;
				strStorage += GetParamString(GetParamCaluclateTrace2(index));
			}
			else if (TraceMode == (long )TraceTypeList.Write)
			{
				// A storage value outside the five cases, or a trace mode that is neither
				// Calculate nor Write, leaves the empty string.
				switch (GetValueTraceStrageMode(index))
				{
					case (long)TraceStrageList.Sweep_Average:
						strStorage = STORAGE_AVG;
						break;
					case (long)TraceStrageList.Min_Hold:
						strStorage = STORAGE_MIN;
						break;
					case (long)TraceStrageList.Max_Hold:
						strStorage = STORAGE_MAX;
						break;
					case (long)TraceStrageList.Off:
						strStorage = STORAGE_OFF;
						Enabled = false;
						break;
					case (long)TraceStrageList.Overlap:
						strStorage = STORAGE_OVL;
						break;
				}
			}
			return strStorage;
		}

		/// <summary>
		/// トレース表示／非表示と4Trace演算設定に基づいたトレース番号のArrayListを返す。
		/// 全演算以外の4Traceは、1,2,4,6....が表示対象となる。
		/// 全演算はTraceAのみ
		/// </summary>
		/// <returns></returns>
		public ArrayList GetDisplayTraceIndex()
		{
			ArrayList al = new ArrayList();

			//解析処理自体が全演算の場合は先に全演算以外設定を調査
			long GAType = GetValueTraceType(TraceIndex.Active);
			// When the active trace's type value is 2, only traces A–J with that same value are
			// listed; otherwise traces whose type value is 0 or 1 are listed. Entries are added as
			// boxed long indices, not TraceIndex values.
			if (GAType == 2)
			{
				for (TraceIndex i = TraceIndex.A; i <= TraceIndex.J; i++ )
					if (GetValueTraceType(i) == GAType)
					{
						al.Add((long)i);
					}
			}
			else
			{
				for (TraceIndex i = TraceIndex.A; i <= TraceIndex.J; i++)
				{
					long l = GetValueTraceType(i);
					if (l == 1 || l == 0)
					{
						al.Add((long)i);
					}
				}
			}

			return al;
		}

		/// <summary>
		/// ワット表示文字列を返す
		/// </summary>
		/// <param name="dLevel">表示Level</param>
		/// <param name="strUnit">単位</param>
		/// <returns>ワット表示文字列</returns>
		public string GetWString(double dLevel, ref string strUnit)
		{
			// Always uses 4 digits; GetStringValueW supplies the full unit text (prefix and W)
			// through strUnit.
			return MeasureResultBase.GetStringValueW(dLevel, 4, out strUnit);
		}
		/// <summary>
		/// ワット表示文字列を返す
		/// </summary>
		/// <param name="dLevel">表示Level</param>
		/// <param name="strUnit">単位</param>
		/// <param name="digit">表示小数点桁数</param>
		/// <returns>ワット表示文字列</returns>
		public string GetWString(double dLevel, ref string strUnit,int digit)
		{
			return MeasureResultBase.GetStringValueW(dLevel, digit, out strUnit);
		}
		/// <summary>
		/// ワット表示文字列を返す
		/// </summary>
		/// <param name="dLevel">表示Level</param>
		/// <param name="strUnit">単位</param>
		/// <param name="digit">表示小数点桁数</param>
		/// <param name="Reso">分解能</param>
		/// <returns>ワット表示文字列</returns>
		public string GetWString(double dLevel, ref string strUnit, int digit, long Reso)
		{
			// This helper returns only the prefix in strUnit, so W is appended here, e.g. prefix
			// "m" becomes "mW".
			string strValue = DisplayValueHandling.CreateNumStringByFloating(dLevel, digit, Reso, out strUnit);
			strUnit = strUnit + W_UNIT;

			return strValue;
		}
		/// <summary> 波長軸 or 周波数軸の判定</summary>
		/// <returns>波長軸 or 周波数軸</returns>
		public string GetLambdaFreqString()
		{
			// Chooses the base-class FREQ label when the marker axis unit is Frequency and LAMBDA
			// for any other value.
			String strLambdaFreq = "";

			//波長 or 周波数軸の判定
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)  //周波数軸
			{
				strLambdaFreq = FREQ;
			}
			else													                                //波長軸
			{
				strLambdaFreq = LAMBDA;
			}

			return strLambdaFreq;
		}

		/// <summary>指定インデックスのトレースから波長配列データ取得</summary>
		/// <param name="index">トレースインデックス</param>
		/// <returns>波長配列データ</returns>
		protected override double[] GetTraceWl(TraceIndex index)
		{
			//アクティブトレース指定時
			if (index == TraceIndex.Active)
			{
				// Active resolves through the collection's current active trace; A–J use the
				// enum's integer value as the collection slot; any other index returns null, and
				// callers index the result directly.
				return ViewTraceCollection.GetInstance().GetActiveTrace().GetWlDatas();
			}
			//TraceA～Jの場合
			else if (index >= TraceIndex.A && index <= TraceIndex.J)
			{
				return ViewTraceCollection.GetInstance().GetTraceData((int)index).GetWlDatas();
			}
			return null;
		}

		/// <summary>指定インデックスのトレースからレベル配列データ取得</summary>
		/// <param name="index">トレースインデックス</param>
		/// <returns>レベル配列データ</returns>
		protected override double[] GetTraceLevel(TraceIndex index)
		{
			//アクティブトレース指定時
			if (index == TraceIndex.Active)
			{
				// Same index mapping as GetTraceWl, but returns the level array that the marker
				// level lookups index by point number.
				return ViewTraceCollection.GetInstance().GetActiveTrace().GetLevelDatas();
			}
			//TraceA～Jの場合
			else if (index >= TraceIndex.A && index <= TraceIndex.J)
			{
				return ViewTraceCollection.GetInstance().GetTraceData((int)index).GetLevelDatas();
			}
			return null;
		}

		/// <summary>
		/// マーカ用の表示⽤文字列を返す
		/// </summary>
		/// <param name="strValueX">表示波長値⽂字列</param>
		/// <param name="strUnitX">表示波長単位</param>
		/// <param name="strValueY">表示Level値⽂字列</param>
		/// <param name="strUnitY">表示Level単位</param>
		public void GetDispStrTrace(ref string strValueX, ref string strUnitX, ref string strValueY, ref string strUnitY)
		{
			// On the frequency axis the trace marker frequency must lie in [0, 1000); e.g. 1200
			// gives X "***.***" in THz and Y formatted from double.MinValue, which
			// GetDispMarkerLevel shows as a placeholder.
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				double dTraceFreq = GetParamDouble((ParamDef.IDP_NUM_TRACE_MARKER_FREQ));
				if (dTraceFreq < FREQ_MAX && dTraceFreq >= 0)
				{
					strValueX = GetDispStrTraceWl(ref strUnitX);
					double dValueY = GetDoubleTraceLevel();
					strValueY = GetDispMarkerLevel(dValueY, ref strUnitY);

				}
				else
				{
					strValueX = INVALID_MARKER;
					strUnitX = FREQ_UINT;
					double dValueY = double.MinValue;
					strValueY = GetDispMarkerLevel(dValueY, ref strUnitY);
				}
			}
			else																//波長軸の場合
			{
				// The wavelength axis does no range check; the X text and the marker level come
				// straight from the trace marker.
				strValueX = GetDispStrTraceWl(ref strUnitX);
				double dValueY = GetDoubleTraceLevel();
				strValueY = GetDispMarkerLevel(dValueY, ref strUnitY);
			}
		}

		/// <summary>
		/// Peak-Peak
		/// 全演算トレースを画面に表示するときに、
		/// ValueXに表示するPeak-Peakの計算結果を生成する。
		/// ValueYは従来と同じ
		/// </summary>
		/// <param name="strValueX"></param>
		/// <param name="strUnitY"></param>
		public void GetDispPPStrTrace(ref string strValueX, ref string strUnitY)
		{
			// The peak and dip point indices come from parameters; -1 in either marks the
			// peak-peak result as unavailable.
			double[] levels = GetTraceLevel(TraceIndex.Active);

			long PeakIndex = GetParamValue(ParamDef.IDP_NUM_PP_PEAK_POINT);
			long BottomIndex = GetParamValue(ParamDef.IDP_NUM_PP_DIP_POINT);

			double PeakLevel;
			double BottomLevel;

			if (PeakIndex == -1 || BottomIndex == -1)
			{
				// Setting both levels to double.MinValue makes the -999.99 check below fail, so X
				// becomes the asterisk placeholder.
				PeakLevel = double.MinValue;
				BottomLevel = double.MinValue;
			}
			else
			{
				PeakLevel = levels[GetParamValue(ParamDef.IDP_NUM_PP_PEAK_POINT)];
				BottomLevel = levels[GetParamValue(ParamDef.IDP_NUM_PP_DIP_POINT)];
			}

			// Only the peak level is tested; any bottom level is accepted once the peak is above
			// -999.99.
			if (PeakLevel < -999.99)
			{
				strValueX = INVALID_MARKER;
				return;
			}

			// Linear
			if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0) 
			{
				// When the level-unit value is 0, each level is rounded half away from zero to two
				// decimals, e.g. -12.346 → -12.351 → ×100 = -1235.1 → truncated -1235 → -12.35.
				PeakLevel += (PeakLevel >= 0) ? 0.005 : -0.005;		// 四捨五入
				BottomLevel += (BottomLevel >= 0) ? 0.005 : -0.005;	// 四捨五入

				PeakLevel = (long)(PeakLevel * 100) / 100.0;
				BottomLevel = (long)(BottomLevel * 100) / 100.0;
			}

			// The difference goes through GetDispMarkerLevel for formatting and unit, e.g. -10.00
			// minus -30.00 gives "20.00".
			strValueX = GetDispMarkerLevel(PeakLevel - BottomLevel, ref strUnitY);

			if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0) 
			{
				// For level-unit value 0 the dBm or dB chosen by GetDispMarkerLevel is replaced by
				// dB, since a peak-to-bottom difference is relative.
				strUnitY = DB_UNIT;
			}
		}

		/// <summary>
		/// Peak-Peak
		/// 全演算トレースのピーク点とボトム点のレベル値を返す
		/// </summary>
		/// <param name="dPeakPoint">ピーク点のレベル値</param>
		/// <param name="dDipPoint">ボトム点のレベル値</param>
		public void GetDispPPdoubleTrace(ref double dPeakPoint, ref double dDipPoint)
		{
			double[] levels = GetTraceLevel(TraceIndex.Active);

			long PeakIndex = GetParamValue(ParamDef.IDP_NUM_PP_PEAK_POINT);
			long BottomIndex = GetParamValue(ParamDef.IDP_NUM_PP_DIP_POINT);

			if (PeakIndex == -1 || BottomIndex == -1)
			{
				// If either index is -1, both outputs are set to -1 and the trace array is not
				// read.
				dPeakPoint = -1;
				dDipPoint = -1;
				return;
			}

			// The stored indices are used directly as positions in the active trace's level array.
			dPeakPoint = levels[PeakIndex];
			dDipPoint = levels[BottomIndex];
		}

		/// <summary>
		/// トレースマーカ波長の文字列取得
		/// </summary>
		/// <param name="unit">単位格納⽂字列</param>
		/// <returns>表示波長値⽂字列</returns>
		public string GetDispStrTraceWl(ref string unit)
		{
			string strValue;
			double dValueX;

			// Frequency mode reads the marker frequency parameter directly, while wavelength mode
			// uses the base GetDoubleTraceWL. The custom formats put a literal space in the
			// fraction, e.g. five decimals appear as ".414 45" and four as ".123 4".
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				dValueX = GetParamDouble((ParamDef.IDP_NUM_TRACE_MARKER_FREQ));
				unit = FREQ_UINT;
				strValue = dValueX.ToString("## ##0.000 00");
			}
			else
			{
				dValueX = GetDoubleTraceWL();
				unit = WL_UNIT;
				strValue = dValueX.ToString("# ##0.000 0");
			}
			return strValue;
		}
		/// <summary>
		/// 波長マーカのレベル値⽂字列を返す
		/// </summary>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrTraceLevel(ref string strUnit)
		{
			// Uses this class's GetDoubleTraceLevel override, so an Overlap storage mode or a
			// failed point lookup reaches GetDispMarkerLevel as double.MinValue.
			double dValueY = GetDoubleTraceLevel();
			return GetDispMarkerLevel(dValueY, ref strUnit);
		}

		/// <summary>
		/// デルタマーカ用の表示用文字列を返す
		/// </summary>
		/// <param name="strValueX">表示波長値⽂字列</param>
		/// <param name="strUnitX">表示波長単位</param>
		/// <param name="strValueY">表示Level値⽂字列</param>
		/// <param name="strUnitY">表示Level単位</param>
		public void GetDispStrDelta(ref string strValueX, ref string strUnitX, ref string strValueY, ref string strUnitY)
		{
			// Applies the same [0, 1000) frequency check to the delta marker that GetDispStrTrace
			// applies to the trace marker.
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				double dDeltaFreq = GetParamDouble((ParamDef.IDP_NUM_DELTA_MARKER_FREQ));
				if (dDeltaFreq < FREQ_MAX && dDeltaFreq >= 0)
				{
					strValueX = GetDispStrDeltaWL(ref strUnitX);
					strValueY = GetDispStrDeltaLevel(ref strUnitY);
				}
				else
				{
					strValueX = INVALID_MARKER;
					strUnitX = FREQ_UINT;

					// In this branch Y ends up as asterisks, with unit dB on a log scale and no
					// unit otherwise.
					strValueY = GetDispMarkerLevel(double.MinValue, ref strUnitY); 

					if (IsLogScale())
					{
						strValueY = INVALID_MARKER;
						strUnitY = DB_UNIT;
					}
					else
					{
						strValueY = INVALID_MARKER;
						strUnitY = "";
					}
				}
			}
			else																//波長軸の場合
			{
				strValueX = GetDispStrDeltaWL(ref strUnitX);
				strValueY = GetDispStrDeltaLevel(ref strUnitY);
			}
		}

		/// <summary>
		/// Δマーカ波長の表示文字列を返す
		/// </summary>
		/// <param name="strUnit"></param>
		/// <returns></returns>
		public string GetDispStrDeltaWL(ref string strUnit)
		{
			string strValue;
			double dValueX;

			// On the frequency axis the delta X is shown relative to the trace marker. It is
			// computed only if the trace marker frequency is in range, e.g. 193.5 − 193.4 ≈ 0.1;
			// otherwise it shows asterisks with the unit still THz.
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				dValueX = GetParamDouble((ParamDef.IDP_NUM_DELTA_MARKER_FREQ));
				double dTraceFreq = GetParamDouble((ParamDef.IDP_NUM_TRACE_MARKER_FREQ));
				strUnit = FREQ_UINT;
				if (dTraceFreq < FREQ_MAX && dTraceFreq >= 0)
				{
					dValueX -= dTraceFreq;
					strValue = dValueX.ToString("## ##0.000 00");
				}
				else
				{
					strValue = INVALID_MARKER;
				}
			}
			else
			{
				// On the wavelength axis X is the delta wavelength minus the trace wavelength,
				// e.g. 1551.0 − 1550.0 gives "1.000 0" nm.
				dValueX = GetDoubleDeltaWL();
				dValueX = dValueX - GetDoubleTraceWL();
				strUnit = WL_UNIT;
				strValue = dValueX.ToString("# ##0.000 0");
			}
			return strValue;
		}

		/// <summary>
		/// Δマーカレベル表示⽂字列を返す
		/// </summary>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrDeltaLevel(ref string strUnit)
		{
			string strValue;
			// Starts at double.MinValue so that a missing level on either marker leaves the
			// placeholder value in place.
			double dValueY = double.MinValue;

			double dTraceY = GetDoubleTraceLevel();
			double dDeltaY = GetDoubleDeltaLevel();

			// On a log scale the result is the dB difference, e.g. -20 − (-30) = 10. The unit is
			// then forced to dB, overriding dBm.
			if (IsLogScale())
			{
				if (dTraceY != double.MinValue && dDeltaY != double.MinValue)
				{
					dValueY = dDeltaY - dTraceY;
				}

				strValue = GetDispMarkerLevel(dValueY, ref strUnit);
				strUnit = DB_UNIT;
			}
			else
			{
				if (dTraceY != double.MinValue && dDeltaY != double.MinValue)
				{
					//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
					//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
					if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
					{
						// On a linear scale the result is the ratio delta/trace with three
						// decimals and no unit, e.g. 0.5 / 0.25 gives "2.000".
						dValueY = dDeltaY / dTraceY;

						strValue = dValueY.ToString("0.000");
					}
					else
					{
						// When normalized or calculated, a level of 1000 or more on either marker
						// shows "*.***" instead of a ratio.
						if (dTraceY >= FREQ_MAX || dDeltaY >= FREQ_MAX)
						{
							strValue = INVALID_RATIO;
						}
						else
						{
							dValueY = dDeltaY / dTraceY;
							strValue = dValueY.ToString("0.000");
						}
					}
				}
				else
				{
					// If either level is missing, the MinValue placeholder is formatted here; the
					// unit is then cleared below.
					strValue = GetDispMarkerLevel(dValueY, ref strUnit);
				}
				strUnit = "";
			}

			return strValue;
		}

		/// <summary>
		/// マーカレベル表示⽂字列を返す
		/// </summary>
		/// <param name="dLevel">表示Level</param>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		private string GetDispMarkerLevel(double dLevel, ref string strUnit)
		{
			string strValueY;

			// For level-unit value 0 the unit is dBm for a plain absolute trace and dB when
			// normalized or when the active trace is a calculated one.
			if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)	//Log
			{
				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					strUnit = DBM_UNIT;
				}
				else
				{
					strUnit = DB_UNIT;
				}
			}
			else	//Linear
			{
				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					// A linear absolute level is formatted by GetStringValueW with 3 digits and
					// its own prefixed W unit, returning early. A missing level keeps unit W and
					// falls through to the asterisks.
					if (dLevel != double.MinValue)
					{
						return MeasureResultBase.GetStringValueW(dLevel, LEVEL_MKR_DIGIT, out strUnit);
					}
					else
					{
						strUnit = W_UNIT;
					}
				}
				else
				{
					// The percent case shows values of 1000 or more as "***.**". Smaller values
					// fall through to "##0.00", e.g. 45.678 gives "45.68".
					strUnit = PERCENT_UNIT;
					//1000%以上は表示しない
					if (dLevel >= FREQ_MAX)
					{
						return INVALID_PERCENT;
					}
				}
			}

			// double.MinValue is the "no level" value produced by the level getters and the
			// Peak-Peak code.
			if (dLevel == double.MinValue)
			{
				strValueY = INVALID_MARKER;
			}
			else
			{
				strValueY = dLevel.ToString("##0.00");
			}

			return strValueY;
		}
		
		/// <summary>
		/// Marker　A　の波長⽂字列を返す
		/// </summary>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLambdaA()
		{
			string strValue;
			double dValue;

			// On the frequency axis only values in [0, 1000) are formatted. The placeholder has a
			// second star group to match the five-decimal layout.
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				dValue = GetParamDouble((ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ));
				if (dValue < FREQ_MAX && dValue >= 0)
				{
					strValue = dValue.ToString("## ##0.000 00");
				}
				else
				{
					strValue = "***.*** **";
				}
			}
			else
			{
				// Wavelength values come from the base class with no range check, shown with four
				// decimals.
				dValue = GetDoubleLambdaAWl();
				strValue = dValue.ToString("# ##0.000 0");
			}
			return strValue;
		}

		/// <summary>
		/// Marker　B　の波長⽂字列を返す
		/// </summary>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLambdaB()
		{
			string strValue;
			double dValue;

			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				dValue = GetParamDouble((ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ));
				if (dValue < FREQ_MAX && dValue >= 0)
				{
					strValue = dValue.ToString("## ##0.000 00");
				}
				else
				{
					strValue = "***.*** **";
				}
			}
			else
			{
				dValue = GetDoubleLambdaBWl();
				strValue = dValue.ToString("# ##0.000 0");
			}
			return strValue;
		}

		/// <summary>
		/// Marker　B-A　の波長差⽂字列を返す
		/// </summary>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLambdaB_A()
		{
			string strValue;
			double dValue;

			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				// The B−A frequency difference is computed only when A is below 1000 and B is at
				// least 0, e.g. 193.5 − 193.4 ≈ 0.1 THz.
				double dLambdaA = GetParamDouble((ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ));
				double dLambdaB = GetParamDouble((ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ));
				if (dLambdaA < FREQ_MAX && dLambdaB >= 0)
				{
					dValue = dLambdaB - dLambdaA;
					strValue = dValue.ToString("## ##0.000 00");
				}
				else
				{
					strValue = "***.*** **";
				}
			}
			else
			{
				dValue = GetDoubleLamdaB_A();
				strValue = dValue.ToString("# ##0.000 0");
			}
			return strValue;
		}

		/// <summary>
		/// 波長の単⾏位を返す
		/// </summary>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLambdaUnit()
		{
			string strUnit;

			// Returns only the unit that matches the axis used by the GetDispStrLambda methods
			// above.
			if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) == (long)WavFreqList.Frequency)	//周波数軸の場合
			{
				strUnit = FREQ_UINT;
			}
			else
			{
				strUnit = WL_UNIT;
			}
			return strUnit;
		}

		/// <summary>
		/// 波形マーカレベルCのＯＳＡ表示レベル⽂字列を取得
		/// </summary>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLevelC(ref string strUnit)
		{
			// Log scale shows level C with three decimals and dBm or dB. For a linear absolute
			// trace the text comes from the C linear-absolute parameter via
			// GetLevelMkrStrValueForWUnit, not from LevelC. Otherwise LevelC is shown as a
			// percent.
			double LevelC = GetDoubleLevelC();
			string strValue = String.Empty;

			if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)	//Log
			{
				strValue = LevelC.ToString("##0.000");

				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					strUnit = DBM_UNIT;
				}
				else
				{
					strUnit = DB_UNIT;
				}
			}
			else	//Linear
			{
				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					//リニアレベルに表示する場合は、ＯＳＡパネル上で表示通りの単位を使用する。
					GetLevelMkrStrValueForWUnit(ParamDef.IDP_NUM_LMKR_C_LIN_ABS, ref strValue, ref strUnit);
				}
				else
				{
					strValue = LevelC.ToString("##0.000");
					strUnit = "%";
				}
			}
			return strValue;
		}
		/// <summary>
		/// 波形マーカレベルDのＯＳＡ表示レベル⽂字列を取得
		/// </summary>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLevelD(ref string strUnit)
		{
			// Mirrors GetDispStrLevelC for marker D, including its use of the D linear-absolute
			// parameter in the W case.
			double LevelD = GetDoubleLevelD();
			string strValue = string.Empty;

			if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)	//Log
			{
				strValue = LevelD.ToString("##0.000");

				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					strUnit = DBM_UNIT;
				}
				else
				{
					strUnit = DB_UNIT;
				}
			}
			else	//Linear
			{
				//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
				//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
				if (!IsNormalize() && GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
				{
					//リニアレベルに表示する場合は、ＯＳＡパネル上で表示通りの単位を使用する。
					GetLevelMkrStrValueForWUnit(ParamDef.IDP_NUM_LMKR_D_LIN_ABS, ref strValue, ref strUnit);
				}
				else
				{
					strValue = LevelD.ToString("##0.000");
					strUnit = "%";
				}
			}
			return strValue;
		}
		/// <summary>
		/// 波形マーカレベルΔのＯＳＡ表示レベル⽂字列を取得
		/// </summary>
		/// <param name="strUnit">単位格納⽂字列</param>
		/// <returns>表示Level値⽂字列</returns>
		public string GetDispStrLevelC_D(ref string strUnit)
		{
			// strValue serves only to receive the C and D units, which are discarded; it is reused
			// for the result. The difference is computed from the displayed strings so it matches
			// what is on screen.
			string strValue = String.Empty;

			// ＯＳＡパネル上で表示されている値にて計算する。
			String strLevelC = GetDispStrLevelC(ref strValue);
			String strLevelD = GetDispStrLevelD(ref strValue);

			// double.Parse must accept the display strings produced above; a placeholder or
			// grouped text would throw here.
			double dLevelC = double.Parse(strLevelC);
			double dLevelD = double.Parse(strLevelD);
			double dLevelC_D = 0;

			// Scales both levels to thousandths and truncates toward zero, e.g. -10.5 becomes
			// -10500.
			long lLevelC = (long)(dLevelC * 1000);
			long lLevelD = (long)(dLevelD * 1000);

			if (IsLogScale())
			{
				// On a log scale the integer difference is divided back, e.g. (-10500 − (-20250))
				// / 1000 = 9.75, shown as "9.750" dB.
				dLevelC_D = (lLevelC - lLevelD) / 1000.0;
				strValue = dLevelC_D.ToString("##0.000");
				strUnit = DB_UNIT;
			}
			else
			{
				// On a linear scale, a D level that is zero to three decimals shows asterisks.
				// Otherwise C/D is truncated to three decimals, e.g. 1.5 / 0.7 = 2.142857 → 2142 →
				// "2.142".
				if (lLevelD == 0)
				{
					strValue = INVALID_MARKER;
				}
				else
				{
					dLevelC_D = dLevelC / dLevelD;
					dLevelC_D = (long)(dLevelC_D * 1000) / 1000.0;	//桁数を小数第3位以下を削る

					//ノーマライズさもとのマーカレベル計算方法は判定が3つともfalseの時のみマイナス単位なので、
					//波長軸上にワット単位でマーカを打つと一瞬ワット単位になるが、それの回避。
					if (!IsNormalize() && !IsActTraceCalc())
					{
						strValue = dLevelC_D.ToString("##0.000");
					}
					else
					{
						strValue = dLevelC_D.ToString("##0.000");
					}
				}
				// In the linear branch the unit is always cleared, since the ratio has no unit.
				strUnit = String.Empty;
			}
			return strValue;
		}
		/// <summary>指定ポジションに指定データを配置するように配列を挿入する（先頭を0とする配列にて、データは末尾から挿入位置まで移動する）</summary>
		/// <param name="src">元配列</param>
		/// <param name="data">挿入するデータ</param>
		/// <param name="count">挿入配列位置</param>
		public void InsertPointData(PointData[] src, PointData data, int count)
		{
			// Moves src[0..count-1] up one slot, dropping the old src[count], then writes data at
			// index 0. For example, count 2 turns [a,b,c] into [d,a,b]; src must hold more than
			// count elements.
			for (int i = count; i > 0; i--)
			{
				src[i] = src[i - 1];
			}
			src[0] = data;
		}

		/// <summary>直線補間：任意の波長におけるレベル値を直線補完により求める</summary>
		/// <param name="wave">レベル値が求める波長</param>
		/// <param name="start">直線補間に用いる一方の点</param>
		/// <param name="stop">直線補間に用いる他方の点</param>
		/// <returns>レベル値</returns>
		public double LineInterpolation(double wave, PointData start, PointData stop)
		{
			double ret;

			// Interpolates along the line through the two points. For example, start (1550, -20),
			// stop (1552, -10) and wave 1551 give -20 + 1×10/2 = -15. Equal start and stop
			// wavelengths divide by zero.
			double dDeltaWave = wave - start.WaveLength;						//求める波長と波長Aの差分
			double dRangeWave = stop.WaveLength - start.WaveLength;			//波長AとBの差分
			double dRangeLevel = stop.Level - start.Level;		//レベル値Aと値Bの差分

			ret = start.Level + ((dDeltaWave * dRangeLevel) / dRangeWave);

			return ret;
		}
		/// <summary>直線補間：任意の波長におけるレベル値を直線補完により求める</summary>
		/// <param name="wave">レベル値が求める波長</param>
		/// <param name="startWave">直線補間に用いる一方の波長</param>
		/// <param name="startLevel">直線補間に用いる一方のレベル値</param>
		/// <param name="stopWave">直線補間に用いる他方の波長</param>
		/// <param name="stopLevel">直線補間に用いる他方のレベル値</param>
		/// <returns>レベル値</returns>
		public double LineInterpolation(double wave, double startWave, double startLevel, double stopWave, double stopLevel)
		{
			double ret;

			// Same formula as the PointData overload, taking the wavelengths and levels as
			// separate values.
			double dDeltaWave = wave - startWave;						//求める波長と波長Aの差分
			double dRangeWave = stopWave - startWave;					//波長AとBの差分
			double dRangeLevel = stopLevel - startLevel;				//レベル値Aと値Bの差分

			ret = startLevel + ((dDeltaWave * dRangeLevel) / dRangeWave);

			return ret;
		}
		/// <summary>現在の表示単位の基準値を表示単位に応じた文字列にて返す</summary>
		/// <param name="strUnit">レベル表示単位（out）</param>
		public string GetRefLinLevelString(out string strUnit)
		{
			string strDispValue;
			// The reference-level parameter must be a ViewParamNum. A W-type entry is reformatted
			// with resolution 1, and its unit becomes the returned prefix plus the parameter's
			// base unit. Other types use their stored display value and display unit.
			ViewParamNum objViewParamNum = (ViewParamNum)GetRefLinLevelParam();
			strUnit = objViewParamNum.DisplayUnit;
			if (objViewParamNum is OSAEntryParamW)
			{
				double dLevel = GetRefLinLevelDouble();
				strDispValue = OSACommonDef.GetDesignatedDispResoString(dLevel, ref strUnit, 1);
				strUnit += objViewParamNum.Unit;
			}
			else
			{
				strDispValue = objViewParamNum.DisplayValue;
			}
			return strDispValue;
		}
		/// <summary>
		/// Span, start and stop share GetWaveLengthEntryDisp and differ only in the parameter id.
		/// </summary>
		public string GetSpanWaveLengthEntryDisp()
		{
			return GetWaveLengthEntryDisp(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH);
		}
		public string GetStartWaveLengthEntryDisp()
		{
			return GetWaveLengthEntryDisp(ParamDef.IDP_NUM_COND_START_WAVELENGTH);
		}
		public string GetStopWaveLengthEntryDisp()
		{
			return GetWaveLengthEntryDisp(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH);
		}
		private string GetWaveLengthEntryDisp(ParamDef id)
		{
			// Goes through the shared static instance rather than this. The value is shown with
			// one decimal followed by the parameter's unit, e.g. 1550.04 gives "1550.0" plus the
			// unit.
			ViewParamLib paramLib = GetInstance();
			ViewParamNum param = (ViewParamNum)paramLib.GetParameter(id);
			return paramLib.GetParamDouble(param).ToString("0.0") + param.Unit;
		}
		public string GetReferenceLevelLinearAbsoluteEntryDisp()
		{
			string strUnit = string.Empty;

			string strValue = string.Empty;
			// The prefix comes from GetDesignatedDispResoString at resolution 1, and the text is
			// value, prefix and base unit joined.
			OSAEntryParamW param = (OSAEntryParamW)GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS);
			strValue = OSACommonDef.GetDesignatedDispResoString(GetParamDouble(param),ref strUnit,1);
			return strValue + strUnit + param.Unit;
		}
		public string GetLevelMarkerCLevelLinearAbsoluteEntryDisp()
		{
			string strUnit = string.Empty;
			// Only the prefix from the reference linear level is kept (resolution argument 4
			// here). The marker C value is then expressed in that prefix.
			OSACommonDef.GetDesignatedDispResoString(GetParamDouble(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS), ref strUnit, 4);
			return GetLevelLinearEntryDisp(ParamDef.IDP_NUM_LMKR_C_LIN_ABS,strUnit);
		}
		public string GetLevelMarkerDLevelLinearAbsoluteEntryDisp()
		{
			string strUnit = string.Empty;
			// Same as the C variant but calls the prefix helper with resolution argument 1, then
			// formats marker D in that prefix.
			OSACommonDef.GetDesignatedDispResoString(GetParamDouble(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS), ref strUnit, 1);
			return GetLevelLinearEntryDisp(ParamDef.IDP_NUM_LMKR_D_LIN_ABS,strUnit);
		}
		public string GetLevelLinearEntryDisp(ParamDef id)
		{
			string strUnit = string.Empty;

			string strValue = string.Empty;
			OSAEntryParam param = (OSAEntryParam)GetParameter(id);
			// Picks its own prefix at resolution 1, then spaces the fractional digits before
			// appending the prefix and unit.
			strValue = OSACommonDef.GetDesignatedDispResoString(GetParamDouble(id), ref strUnit, 1);
			return DisplayValueHandling.InsertSpaceinFractionalPart(strValue) + strUnit + ((ViewParamNum)param).Unit;
		}
		public string GetLevelLinearEntryDisp(ParamDef id, string strPrefix)
		{
			string strValue = string.Empty;
			OSAEntryParam param = (OSAEntryParam)GetParameter(id);
			// Formats the value in the caller's prefix with 3 digits, so several markers can share
			// one prefix.
			strValue = OSACommonDef.GetDesignatedDispPrefixString(GetParamDouble(id), strPrefix, 3);
			return DisplayValueHandling.InsertSpaceinFractionalPart(strValue) + strPrefix + ((ViewParamNum)param).Unit;
		}
		/// <summary>
		/// Each frequency entry wrapper passes its marker's parameter id to GetFrequencyEntryDisp.
		/// </summary>
		public string GetTraceMarkerFrequencyEntryDisp()
		{
			return GetFrequencyEntryDisp(ParamDef.IDP_NUM_TRACE_MARKER_FREQ);
		}
		public string GetDeltaMarkerFrequencyEntryDisp()
		{
			return GetFrequencyEntryDisp(ParamDef.IDP_NUM_DELTA_MARKER_FREQ);
		}
		public string GetLambdaMarkerAFrequencyEntryDisp()
		{
			return GetFrequencyEntryDisp(ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ);
		}
		public string GetLambdaMarkerBFrequencyEntryDisp()
		{
			return GetFrequencyEntryDisp(ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ);
		}
		private string GetFrequencyEntryDisp(ParamDef id)
		{
			double dValue = GetParamDouble(id);
			string strValue;
			// Values in [0, 1000) are shown with five decimals, with InsertSpaceinFractionalPart
			// spacing the fraction. Anything else shows "***.*** **"; the parameter unit is
			// appended either way.
			if (dValue < FREQ_MAX && dValue >= 0)
			{
				strValue = DisplayValueHandling.InsertSpaceinFractionalPart(dValue.ToString("F5"));
			}
			else
			{
				strValue = "***.*** **";
			}
			return strValue + ((ViewParamNum)GetParameter(id)).Unit;
		}
		public override double GetDoubleTraceLevel()
		{
			// A trace in Overlap storage mode reports no marker level.
			if (GetValueTraceStrageMode(TraceIndex.Active) == (long)TraceStrageList.Overlap)
				return double.MinValue;


			long PointIndex = 0;
			bool bRet = false;
			double dLevel = double.MinValue;

			// Outside zero span, the marker wavelength is mapped to a point index (with
			// correction) by the base lookup, and a failed lookup leaves double.MinValue. In zero
			// span the marker point parameter is used directly as the index.
			if (!IsZeroSpan())	//ゼロスパン以外の時
			{
				double wlValue = GetDoubleTraceWL();

				bRet = GetPointfromWaveLengthAddCorr(TraceIndex.Active, wlValue, ref PointIndex);		//レベル検索用のデータ番号を取得（補正値込み）
			}
			else	//ゼロスパンの時
			{
				PointIndex = GetParamValue(ParamDef.IDP_NUM_TRACE_MARKER_POINT);
				bRet = true;
			}

			if (bRet)
			{
				// The index is used directly into the active trace's level array.
				dLevel = GetTraceLevel(TraceIndex.Active)[PointIndex];
			}

			return dLevel;
		}

		public override double GetDoubleDeltaLevel()
		{
			// Same lookup as GetDoubleTraceLevel but for the delta marker, and without the Overlap
			// check.
			long PointIndex = 0;
			bool bRet = false;
			double dLevel = double.MinValue;

			if (!IsZeroSpan())	//ゼロスパン以外の時
			{
				double wlValue = GetDoubleDeltaWL();

				bRet = GetPointfromWaveLengthAddCorr(TraceIndex.Active, wlValue, ref PointIndex);		//レベル検索用のデータ番号を取得（補正値込み）
			}
			else	//ゼロスパンの時
			{
				PointIndex = GetParamValue(ParamDef.IDP_NUM_DELTA_MARKER_POINT);
				bRet = true;
			}

			if (bRet)
			{
				dLevel = GetTraceLevel(TraceIndex.Active)[PointIndex];
			}

			return dLevel;
		}

		#endregion

		/// <summary>マーカレベルのW単位処理をした値を返す</summary>
		/// <param name="id">マーカレベルのパラメータＩＤ</param>
		/// <param name="strValue">接頭辞に応じて変換されたマーカレベル値</param>
		/// <param name="unit">単位文字列</param>
		public void GetLevelMkrStrValueForWUnit(ParamDef id, ref string strValue, ref string unit)
		{
			double dValue;

			//OSA表示基準値でレンジを決める。
			string strRange = string.Empty;
			// The W prefix is chosen from the reference linear absolute level (resolution argument
			// 4), so marker C and D share the reference level's prefix.
			dValue = GetParamDouble(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS);
			OSACommonDef.GetDesignatedDispResoString(dValue, ref strRange, 4);

			//接頭辞を付けた文字を作る。
			dValue = GetParamDouble(id);
			// The marker value is expressed in that prefix with 3 decimals, then the fractional
			// part is spaced. The unit becomes prefix plus the marker parameter's base unit.
			strValue = OSACommonDef.GetDesignatedDispPrefixString(dValue, strRange, LEVEL_MKR_DIGIT);

			//小数部を3桁ごとに区切る
			strValue = DisplayValueHandling.InsertSpaceinFractionalPart(strValue);

			unit = strRange + ((ViewParamNum)GetParameter(id)).Unit;
		}

		/// <summary>
		/// Fixトレースの中に波形データが存在するかどうか判定する。
		/// </summary>
		/// <returns>データ有無の判定。true ならデータがある。</returns>
		public bool IsWaveDataOnFixTrace()
		{
			//Fixトレースデータ取得
			ViewTraceCollection instance = ViewTraceCollection.GetInstance();
			// Checks slots 0–9 in order. The first Fix trace whose DataStart is not -1 decides the
			// result alone, and later traces are not examined.
			for (int i = 0; i < 10; ++i)
			{
				if (IsFix((TraceIndex)i) && instance.GetTraceData(i).DataStart != -1)
				{
					if (CheckWaveDataExist(instance, i))
					{
						return true;
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>指定トレースに波形データが存在するかを返す</summary>
		/// <returns>true level > -999 が一つでも存在 / false すべての "level" が -999 以下</returns>
		public bool IsWaveDataExist(int index)
		{
			ViewTraceCollection instance = ViewTraceCollection.GetInstance();
			// DataStart of -1 means the trace has no data, and the short-circuit skips the level
			// scan in that case.
			if (instance.GetTraceData(index).DataStart != -1 && CheckWaveDataExist(instance, index))
			{
				return true;
			}
			return false;
		}

		private bool CheckWaveDataExist(ViewTraceCollection trace, int index)
		{
			double[] level = trace.GetTraceData(index).GetLevelDatas();
			foreach (double l in level)
			{
				// A single level strictly above -999 counts as data; -999 itself and an empty
				// level array give false.
				if (l > -999)
				{
					return true;
				}
			}
			return false; //すべて -999 以下
		}
	}
}
