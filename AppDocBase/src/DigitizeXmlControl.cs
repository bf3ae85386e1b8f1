/*
 * Keeps a digitize parameter file in step with the instrument settings through two tables of
 * named, typed and scaled entries: header entries and parameter entries. To save,
 * OnSetDigitizeXmlValue fills the tables from DocParamControl and the measurement controller, and
 * OnWriteDigitizeXml writes each entry as an Attribute element under a root named by m_strAppName.
 * To load, OnReadDigitizeXml resets and fills the tables, OnCheckDigitizeXmlInfo runs the
 * validators in m_arCheckList, and OnGetDigitizeXmlValue pushes the values back into the
 * parameters. INT64 entries are held multiplied by their resolution, so "12.34" at resolution 100
 * is stored as 1234.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;

using AppLibBase;
using AppMainPlatform;

namespace AppDocBase
{
	/// <summary>
	///	Digitize ф└ьвн│Я¤╝╗ёр╬
	/// </summary>
	public class DigitizeXmlControl
	{
		// Digitize ф└ьвн│Я¤╝╗ё
		public delegate DigitizeXmlControl FactoryDelegate();
		// ░н▓╗ВржьЮё
		public static FactoryDelegate m_Factory = 
			new FactoryDelegate(DefaultFactory);
		// fie
		private static DigitizeXmlControl m_Instance = null;

		// Ы╔┬╗цц
		// AppDoc
		protected AppBaseDocument m_AppDoc = null;
		// AppMainPlatform
		protected Platform m_Platform = null;
		// DocParamControl
		protected DocParamControl m_ParamCtrl = null;

		// ег╟ЧпхвН╛╣╧ду
		protected ArrayList m_arHeaderElementList = new ArrayList();
		// вшюЧвн│Я¤╝╗ёф└ьвн▓н╛╣╧ду
		protected ArrayList m_arParamElementList = new ArrayList();
		// ф└ьвн╛╣╧дуебеЗ▒р╠С
		protected ArrayList m_arCheckList = new ArrayList();

		// Xml╖╗╪ф└ьв╝юРмЙ
		protected string m_strAppName = "";

		// ▓е╝звнйфЬжвнёффгёссцжоЕу╪фгфСць╛╣╧дс
		protected ArrayList m_arFreqRateConvertTable = new ArrayList();
		
		// IQ 0dBmефёффбцйЮе└ьвнгЧхв
		protected double m_dIQReference0dBm = 0;

		/// <summary>
		/// IQ 0dBm
		/// </summary>
		public double IQReference0dBm
		{
			// Filled only by OnGetDigitizeXmlValue from the IQReference0dBm entry of a loaded
			// file; saving does not read this field, because OnSetDigitizeXmlValue always writes 1
			// for that entry.
			get
			{
				return m_dIQReference0dBm;
			}
			// Setting it has no effect on the file contents; OnSetDigitizeXmlValue writes a fixed
			// value for the entry.
			set
			{
				m_dIQReference0dBm = value;
			}
		}

		#region ╗╖бЗ/╟ёп╗│Я¤╝╗ё

		/// <summary>
		/// ▓н▓╗ВржьЮё
		/// </summary>
		private static DigitizeXmlControl DefaultFactory()
		{
			// Used by Instance unless m_Factory is replaced; a derived class can assign its own
			// factory before the first Instance call so the shared object is of the derived type.
			return new DigitizeXmlControl();
		}

		/// <summary>
		/// ▓юоЕб╬ег│ябфжоЕбЗ╖ёфбвн╛╣╧ду╟ёп▓╗ВржьЮёц║ПРфДвнтёфі╕
		/// </summary>
		public static DigitizeXmlControl Instance()
		{
			// The first call builds the object through m_Factory and caches it; later calls return
			// the same object, so a factory assigned after that point is never used.
			if (m_Instance == null)
			{
				// Runs the protected constructor, which also builds both element tables, the check
				// list and the span table before the instance is stored.
				m_Instance = m_Factory();
				// Singleton йс
			}

			// ёыхв
			return m_Instance;
		}

		/// <summary>
		/// ╗╖бЗ
		/// </summary>
		protected DigitizeXmlControl()
		{
			// AppDoc
			m_AppDoc = AppBaseDocument.Instance();
			// AppMainPlatform
			m_Platform = m_AppDoc.SaPlatform;
			// The constructor then calls three virtual builders in order; an override in a derived
			// class runs before that class's own constructor body, so it may rely only on field
			// initializers.
			m_ParamCtrl = DocParamControl.Instance();
			// Xml╖╗╪ф╛╣╧
			m_strAppName = BaseAppDefine.FILE_DIGITIZE_APPNAME;
		
			// Xmlцсу╞ц║ПР
			OnCreateElement();
			// 耐ų╗²╝мұ╣╚в
			OnAddCheckDelegate();
			// ▓е╝звнй
			OnCreateFraqRateConvertTable();
		}

		#endregion

		#region ProtectedMethod

		/// <summary>
		/// Xmlцсу╞ц║ПР
		/// </summary>
		protected virtual void OnCreateElement()
		{
			// Clearing lets this method run again, as OnReadDigitizeXml does, replacing every
			// entry with a fresh object so values and read flags from an earlier load or save are
			// dropped. The Add order is the order entries are written.
			m_arHeaderElementList.Clear();
			// The last constructor argument is the resolution: an INT64 entry stores text ×
			// resolution, so TriggerDelay "0.000001" at 1000000000 becomes 1000, and
			// ReferenceLevel "-10.50" at 100 becomes -1050.
			m_arParamElementList.Clear();
			// Type
			m_arHeaderElementList.Add(new BaseDigitizeElementInfo(
				"Type", "Service", DIGXML_VALUE_TYPE.STRING, 1));
			// Name
			m_arHeaderElementList.Add(new BaseDigitizeElementInfo(
				"Name", "Digitizer", DIGXML_VALUE_TYPE.STRING, 1));
			// FileVersion
			m_arHeaderElementList.Add(new BaseDigitizeElementInfo(
				"FileVersion", "", DIGXML_VALUE_TYPE.STRING, 1));
			// CaptureDate
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"CaptureDate", "", DIGXML_VALUE_TYPE.STRING, 1));
			// CaptureTime
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"CaptureTime", "", DIGXML_VALUE_TYPE.STRING, 1));
			// FileName
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"FileName", "", DIGXML_VALUE_TYPE.STRING, 1));
			// Format
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"Format", "Float", DIGXML_VALUE_TYPE.STRING, 1));
			// CaptureSample
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"CaptureSample", (long)0, DIGXML_VALUE_TYPE.INT64, 1));
			// Condition
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"Condition", "", DIGXML_VALUE_TYPE.STRING, 1));
			// TriggerPosition
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerPosition", (long)0, DIGXML_VALUE_TYPE.INT64, 100));
			// CenterFrequency
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"CenterFrequency", (long)0, DIGXML_VALUE_TYPE.INT64, 1));
			// SpanFrequency
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"SpanFrequency", "", DIGXML_VALUE_TYPE.STRING, 1));
			// SamplingClock
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"SamplingClock", (long)0, DIGXML_VALUE_TYPE.INT64, 100));
			// PreselectorBandMode
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"PreselectorBandMode", "", DIGXML_VALUE_TYPE.STRING, 1));
			// ReferenceLevel
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"ReferenceLevel", (long)0, DIGXML_VALUE_TYPE.INT64, 100));
			// AttenuatorLevel
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"AttenuatorLevel", (long)0, DIGXML_VALUE_TYPE.INT64, 1));
			// InternalGain
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"InternalGain", (long)0, DIGXML_VALUE_TYPE.INT64, 10));
			// PreAmp
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"PreAmp", (long)0, DIGXML_VALUE_TYPE.INT64, 10));
			// IQReverse
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"IQReverse", "Normal", DIGXML_VALUE_TYPE.STRING, 1));
			// TriggerSwitch
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerSwitch", "FreeRun", DIGXML_VALUE_TYPE.STRING, 1));
			// TriggerSource
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerSource", "", DIGXML_VALUE_TYPE.STRING, 1));
			// TriggerLevel
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerLevel", (long)0, DIGXML_VALUE_TYPE.INT64, 10));
			// TriggerDelay
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerDelay", (long)0, DIGXML_VALUE_TYPE.INT64, 1000000000));
			// IQReference0dBm
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"IQReference0dBm", (double)0, DIGXML_VALUE_TYPE.DOUBLE, 1));
			// ExtrenalReferenceDisp
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"ExtrenalReferenceDisp", "", DIGXML_VALUE_TYPE.STRING, 1));
			// CorrectionFactor
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"CorrectionFactor", (long)0, DIGXML_VALUE_TYPE.INT64, 1000));
			// Terminal
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"Terminal", "RF", DIGXML_VALUE_TYPE.STRING, 1));
			// ReferencePosition
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"ReferencePosition", (long)0, DIGXML_VALUE_TYPE.INT64, 100));
			// TriggerSlope
			m_arParamElementList.Add(new BaseDigitizeElementInfo(
				"TriggerSlope", "Rise", DIGXML_VALUE_TYPE.STRING, 1));
		}

		/// <summary>
		/// DigitizeдШзЗвн╛╣╧ду╞▒Ъг
		/// </summary>
		/// <param name="strFileName">хьгбюРмЙ</param>
		/// <param name="stResultInfo">ёычП╚х</param>
		/// <returns>ц╡жоой, AppBase.RETURN_FAILED:ц╡жояА≥вщ╚С</returns>
		public virtual ReturnStatus OnSetDigitizeXmlValue(
			string strFileName, RESULT_DIGITIZING_INFOMATION stResultInfo)
		{
			// Builds every entry from the current instrument state before writing. Only the
			// success return is reached; exceptions thrown by the parameter or controller calls
			// propagate to the caller. stResultInfo matters only for CaptureSample and
			// TriggerPosition when bReSample is set.
			BaseDigitizeElementInfo info = null;
			
			// ег╟ЧпхвН
			// FileVersion
			info = GetHeaderElementInfo("FileVersion");
			if (info != null)
			{
				// The constant must match IsFileVersion's four-group pattern, otherwise the file
				// this produces fails its own FileVersion check on reload.
				info.m_objValue = BaseAppDefine.FILE_DIGITIZE_VERSION;
			}

			// вшюЧвнфЧиц║РТьцвнет
			DateTime dtNow = DateTime.Now;
			// CaptureDate
			info = GetParamElementInfo("CaptureDate");
			if (info != null)
			{
				// Written as two-digit day, two-digit month and four-digit year joined by "/".
				info.m_objValue = 
				 	(dtNow.Day).ToString("00") + "/" +
				 	(dtNow.Month).ToString("00") + "/" +
				 	(dtNow.Year).ToString("0000");
			}
			// CaptureTime
			info = GetParamElementInfo("CaptureTime");
			if (info != null)
			{
				// Hour uses the 24-hour DateTime.Hour, and the three parts are also joined by "/",
				// so the time reads like the date format.
				info.m_objValue = 
				 	(dtNow.Hour).ToString("00") + "/" +
				 	(dtNow.Minute).ToString("00") + "/" +
				 	(dtNow.Second).ToString("00");
			}
			// FileName
			info = GetParamElementInfo("FileName");
			if (info != null)
			{
				// The stored name is the given name with ".dgz" appended, so callers pass it
				// without extension.
				info.m_objValue = strFileName + ".dgz";
			}
			// Format
			info = GetParamElementInfo("Format");
			info.m_objValue = "Float";
			// CaptureSample
			info = GetParamElementInfo("CaptureSample");
			if (info != null)
			{
				long nCaptureSample = 0;
				// A resampled result supplies its own data point count; otherwise the display
				// point parameter is taken as the sample count.
				if (stResultInfo.bReSample)
				{
					nCaptureSample = stResultInfo.lDataPoint;
				}
				else
				{
					nCaptureSample = m_ParamCtrl.GetParamValue((long)MEASOBJECT_PARAM_ITEM.DISPLAY_POINT);
				}
				
				info.m_objValue = nCaptureSample;
			}
			// Condition
			string strCondition = "";
			// Tests the OVERLOAD bit of the result status mask; any other bits set alongside it do
			// not change the outcome.
			if (((long)m_AppDoc.MeasCtrl.ResultStatus & (long)RESULT_STATUS.OVERLOAD) ==
			    (long)RESULT_STATUS.OVERLOAD)
			{
				strCondition = "OverLoad";
			}
			else
			{
				strCondition = "Normal";
			}
			info = GetParamElementInfo("Condition");
			if (info != null)
			{
				info.m_objValue = strCondition;
			}
			// TriggerPosition
			info = GetParamElementInfo("TriggerPosition");
			if(info != null)
			{
				// Resampled data expresses the trigger position in the resampled grid: the
				// reference position minus the trigger delay converted to points and scaled by the
				// clock ratio.
				if (stResultInfo.bReSample)
				{
					long lTriggerDelay = 0;		// вн╛╣╧дуЦгнетохеяыЙй╩й
					// The delay counts only when triggering is on; in free run it stays 0 and the
					// position equals the reference position.
					if (m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS)
						== (long)TRIG_STATUS_PARAM_ITEM.TRIGGER)
					{
						lTriggerDelay = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX);
					}
					// Converts the delay time to a sampling point count through the measurement
					// controller.
					long lTriggerDelayPoint = m_AppDoc.MeasCtrl.ConvertTimeToSamplingPoint(lTriggerDelay);

					long lSpanFreq = m_ParamCtrl.GetParamValue((long)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY);

					// The span parameter's value is an index into its list; the list entry text is
					// parsed to the span in Hz that keys the conversion table.
					long lFreqConvertIndex = System.Convert.ToInt64(
						((ParamBase)m_ParamCtrl.ParamArray[(int)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY]).GetList()[lSpanFreq]);

					FreqConvertInfo freqConvertInfo = Instance().GetFreqConvertInfo(lFreqConvertIndex);

					// dTimeInter is sampling clock divided by the table rate for the span, the
					// factor that maps native delay points into resampled points.
					double dConnectSampFreq = freqConvertInfo.m_nSamplingRate;
					double dSamplingClock = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.SAMPLING_CLOCK);
					double dTimeInter = dSamplingClock / dConnectSampFreq;

					// Example: reference position 500, delay 100 points, clock 2000000, table rate
					// 1000000 gives ratio 2, so 500 − 100 × 2 = 300.
					long TrigPos = System.Convert.ToInt64(stResultInfo.lReferencePosition - lTriggerDelayPoint * dTimeInter);

					// Scaled by the entry's resolution of 100, so 300 is stored as 30000 and
					// written as "300.00".
					info.m_objValue = System.Convert.ToInt64(TrigPos * info.m_nResolution);
				}
				else
				{
					// Without resampling the position comes from the trigger delay mode instead of
					// the result data.
					long lTriggerDelay = 0;	// вн╛╣╧дуЦгнетохеяыЙй╩й
					if (m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS)
						== (long)TRIG_STATUS_PARAM_ITEM.TRIGGER)
					{
						lTriggerDelay = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX);
					}

					// цсЬьвн▓н╞Яы╔
					long lPeriodTime = 0;
					// FIX mode measures from the fixed reference position; the other mode measures
					// backward from the minimum time and delay.
					if (m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_MODE)
						== (long)TRIGGER_DELAY_MODE_PARAM_ITEM.FIX)
					{
						long lFixTime = m_AppDoc.MeasCtrl.ConvertSamplingPointToTime(
							m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.REFERENCE_POSITION_FS));
						// Period is the reference position's time minus the delay, so a delay
						// longer than the reference time gives a negative position.
						lPeriodTime = lFixTime - lTriggerDelay;
					}
					else
					{
						long lVariTime = m_AppDoc.MeasCtrl.ConvertSamplingPointToTime(
							m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.MIN_TIME_FS));
						// In the other mode both the delay and the minimum time push the position
						// before zero, hence the negated sum.
						lPeriodTime = -1 * (lTriggerDelay + lVariTime);
					}
					
					// цсЬьвн▓н╞Яы╔│╧ыЙыг
					long lPeriodLightSpeed = m_AppDoc.MeasCtrl.ConvertTimeToSamplingPoint(lPeriodTime);

					// ифеъ┼ирСфтрности╝
					info.m_objValue = System.Convert.ToInt64(lPeriodLightSpeed * info.m_nResolution);
				}
			}

			// CenterFrequency
			info = GetParamElementInfo("CenterFrequency");
			if (info != null)
			{
				// The center frequency parameter is stored unscaled, matching the entry's
				// resolution of 1.
				info.m_objValue = m_ParamCtrl.GetParamValue((long)WINCOND_PARAM_ITEM.CENTER);
			}
			// SpanFrequency
			decimal decTemp = 0;
			string strDisp = "";
			// The resample decision here comes from the measurement controller, not from
			// stResultInfo, so the two flags are read independently.
			bool bReSample = m_AppDoc.MeasCtrl.IsReSample();

			// Resampled span is half the sampling clock with the integer halving done first, then
			// divided by 100; clock 2000000 gives 1000000 / 100 = "10000.00".
			if (bReSample)
			{
				// йЭдСфтрпс╥й╟╪ё╬йт
				decTemp = System.Convert.ToDecimal(m_ParamCtrl.GetParamValue(
					(long)TIMING_PARAM_ITEM.SAMPLING_CLOCK) / 2) / 100M;
				strDisp = decTemp.ToString("0.00");
			}
			else
			{
				// Without resampling the first query string of the span parameter is parsed as a
				// whole number and re-formatted, so "1000000" becomes "1000000.00"; text that is
				// not a whole number makes Convert.ToInt64 throw.
				strDisp = ((ParamBase)m_ParamCtrl.ParamArray[(int)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY]).GetQryString()[0];
				long lSpan = System.Convert.ToInt64(strDisp);
				strDisp = lSpan.ToString("0.00");
			}
			
			info = GetParamElementInfo("SpanFrequency");
			if (info != null)
			{
				info.m_objValue = strDisp;
			}

			// SamplingClock
			info = GetParamElementInfo("SamplingClock");
			if (info != null)
			{
				// Stored at resolution 100, so clock 2000000 is held as 200000000 and written
				// "2000000.00".
				long lSampleClock = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.SAMPLING_CLOCK);
				info.m_objValue = lSampleClock * info.m_nResolution;
			}
			// PreselectorBandMode
			info = GetParamElementInfo("PreselectorBandMode");
			if (info != null)
			{
				info.m_objValue = "Normal";
			}

			// ReferenceLevel
			info = GetParamElementInfo("ReferenceLevel");
			if (info != null)
			{
				// The peak factor is added here, and OnGetDigitizeXmlValue subtracts it again when
				// loading, so a round trip keeps the reference level.
				info.m_objValue = 
					m_ParamCtrl.GetParamValue((long)REFLEVEL_PARAM_ITEM.REF_LEVEL) + BaseMeasDefine.APP_PEAK_FACTOR;
			}
			// AttenuatorLevel
			info = GetParamElementInfo("AttenuatorLevel");
			if (info != null)
			{
				// The attenuator value comes from the measurement controller rather than from a
				// parameter item.
				info.m_objValue = m_AppDoc.MeasCtrl.GetAttenuatorValue();
			}
			// PreAmp
			info = GetParamElementInfo("PreAmp");
			if (info != null)
			{
				long lPreAmp = m_ParamCtrl.GetParamValue((long)REFLEVEL_PARAM_ITEM.PREAMP_SELECT);
				// PREAMP_SELECT 0 is written as 30 at resolution 10, that is 300 shown "30.0"; any
				// other selection writes 0. Loading maps a positive value back to select 0.
				long lPreAmpValue = (lPreAmp == 0) ? (30L * info.m_nResolution) : 0;

				info.m_objValue = lPreAmpValue;
			}
			// IQReverse
			info = GetParamElementInfo("IQReverse");
			if (info != null)
			{
				info.m_objValue = "Normal";
			}
			// TriggerSwitch
			info = GetParamElementInfo("TriggerSwitch");
			if (info != null)
			{
				long lTriggerSwitch = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS); 
				// Status 0 is written "Triggered"; loading maps any text other than "FreeRun" back
				// to status 0, so the pair round-trips.
				if (lTriggerSwitch == 0)
				{
					info.m_objValue = "Triggered";					
				}
				else
				{
					info.m_objValue = "FreeRun";		
				}
			}
			// TriggerSource
			info = GetParamElementInfo("TriggerSource");
			if (info != null)
			{
				long lTriggerSource = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_SOURCE); 
				// A source not listed here leaves the entry's earlier value, which is the ""
				// default or text from an earlier load or save, since entries persist between
				// calls.
				switch (lTriggerSource)
				{
					case (long)TRIGGER_SOURCE_PARAM_ITEM.VIDEO:
						info.m_objValue = "Video";
						break;
					case (long)TRIGGER_SOURCE_PARAM_ITEM.WIDEIF:
						info.m_objValue = "WideIF";
						break;
					case (long)TRIGGER_SOURCE_PARAM_ITEM.EXTERNAL:
						info.m_objValue = "External";
						break;
					case (long)TRIGGER_SOURCE_PARAM_ITEM.SG_MARKER:
						info.m_objValue = "SGMarker";
						break;
				}
			}
			// TriggerLevel
			info = GetParamElementInfo("TriggerLevel");
			if (info != null)
			{
				long lTriggerSource = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_SOURCE);

				// WideIF has its own level parameter; every other source, External included,
				// writes the video trigger level scaled by 10.
				if (lTriggerSource == (long)TRIGGER_SOURCE_PARAM_ITEM.WIDEIF)
				{
					info.m_objValue = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_LEVEL_WIDEIF) * info.m_nResolution;
				}
				else
				{
					info.m_objValue = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_LEVEL_VIDEO) * info.m_nResolution;
				}
			}
			// TriggerDelay
			info = GetParamElementInfo("TriggerDelay");
			if (info != null)
			{
				long lTriggerDelayMode = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_MODE); 

				long lTrigStatus = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS); 
				long lTriggerDelay = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX); 

				long lTriggerDelayPoint = 0;
				// In free run the delay is forced to 0 before either mode branch uses it.
				if (lTrigStatus == (long)TRIG_STATUS_PARAM_ITEM.FREERUN)
				{
					lTriggerDelay = 0;
				}

				// FIX mode measures the delay relative to the rising trigger position: the delay
				// in points minus that position, converted back to time.
				if (lTriggerDelayMode == (long)TRIGGER_DELAY_MODE_PARAM_ITEM.FIX)
				{
					long ExPoint = 0;
					long ChanPoint = 0;

					ExPoint = m_AppDoc.MeasCtrl.ConvertTimeToSamplingPoint(lTriggerDelay);
					ChanPoint = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.RISING_TRIG_POSITION);
					// The time is divided by the delay parameter's own resolution to get plain
					// units, then multiplied by this entry's resolution of 1000000000.
					long lDelayResolution = ((DocParamNum)m_ParamCtrl.ParamArray[(int)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX]).Resolution;

					decimal decTmp = 
						(decimal)m_AppDoc.MeasCtrl.ConvertSamplingPointToTime(ExPoint - ChanPoint)
						/ lDelayResolution;

					// Convert.ToInt64 on a decimal rounds to the nearest whole number, with halves
					// going to the even neighbour.
					lTriggerDelayPoint  = System.Convert.ToInt64(decTmp * info.m_nResolution);
				}
				else
				{
					// In the other mode the reference position's time is subtracted from the
					// delay, giving a delay measured from that position.
					long lTmp = m_AppDoc.MeasCtrl.ConvertSamplingPointToTime(
						m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.REFERENCE_POSITION_FS)) * -1L;
					long lDelayResolution = ((DocParamNum)m_ParamCtrl.ParamArray[(int)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX]).Resolution;

					decimal decTmp = ((decimal)(lTriggerDelay + lTmp) / lDelayResolution);
					lTriggerDelayPoint = System.Convert.ToInt64(decTmp * info.m_nResolution);
				}

				info.m_objValue = lTriggerDelayPoint;
			}
			// IQReference0dBm
			info = GetParamElementInfo("IQReference0dBm");
			if (info != null)
			{
				// Always written as 1, independent of IQReference0dBm; the loaded value only
				// reaches that property.
				info.m_objValue = (double)1;
			}
			// ExtrenalReferenceDisp
			info = GetParamElementInfo("ExtrenalReferenceDisp");
			if (info != null)
			{
				string strExDis = String.Empty;
				// An unlisted source, like NONE, writes an empty string. Load accepts that string
				// and maps it to NONE.
				switch (m_ParamCtrl.GetParamValue((long)SYSTEM_PARAM_ITEM.REF_SRC))
				{
					case (long)REF_SRC_PARAM_ITEM.NONE:
						strExDis = String.Empty;
						break;
					case (long)REF_SRC_PARAM_ITEM.INT:
						strExDis = "Ref.Int";
						break;
					case (long)REF_SRC_PARAM_ITEM.EXT:
						strExDis = "Ref.Ext";
						break;
					case (long)REF_SRC_PARAM_ITEM.INT_UNLOCK:
						strExDis = "Ref.Int Unlock";
						break;
					case (long)REF_SRC_PARAM_ITEM.EXT_UNLOCK:
						strExDis = "Ref.Ext Unlock";
						break;
				}
				info.m_objValue = strExDis;
			}
			// CorrectionFactor
			info = GetParamElementInfo("CorrectionFactor");
			if (info != null)
			{
				long lCorrVal = 0;
				// The delay mode decides which correction is saved: FIX uses the frequency
				// characteristic value, otherwise the user correction.
				long lMode = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_MODE);

				// лЗх╛лЗеъ┼ирСдШ├▀
				if (lMode == (long)TRIGGER_DELAY_MODE_PARAM_ITEM.FIX)
				{
					lCorrVal = m_ParamCtrl.GetParamValue((long)OPTION_PARAM_ITEM.FREQ_CHAR_VAL);
				}
				else
				{
					long lCorrOnOff = m_ParamCtrl.GetParamValue((long)FACTOR_PARAM_ITEM.USER_FACTOR_ONOFF);
					// ON/OFFдсOFF
					if (lCorrOnOff == 0)
					{
						// User correction applies only when its on/off parameter is 0; the
						// controller's value is truncated to a whole number by the cast.
						lCorrVal = (long)(m_AppDoc.MeasCtrl.GetCurrentUserCorrection());
					}
					else
					{
						lCorrVal = 0;
					}
				}

				// CorrectionFactor has resolution 1000, so 2500 is written "2.500".
				info.m_objValue = lCorrVal;
			}

			// Terminal
			info = GetParamElementInfo("Terminal");
			if (info != null)
			{
				info.m_objValue = "RF";
			}

			// ReferencePosition
			info = GetParamElementInfo("ReferencePosition");
			if (info != null)
			{
				// Stored at resolution 100; OnGetDigitizeXmlValue divides by 100 when loading to
				// restore the parameter.
				long lTmp = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.REFERENCE_POSITION_FS);

				info.m_objValue = lTmp * info.m_nResolution;
						
			}

			// TriggerSlope
			info = GetParamElementInfo("TriggerSlope");
			if (info != null)
			{
				// ехеяЫЙй╩ёы╔
				string strSlope = "Rise";
				// Falling slope is written only when triggering is on; free run always writes
				// "Rise".
				long lTrigSw = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS);
				if (lTrigSw == (long)TRIG_STATUS_PARAM_ITEM.TRIGGER)
				{
					long lTrigSlope = m_ParamCtrl.GetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_SLOPE);
					if (lTrigSlope == (long)TRIG_SLOPE_PARAM_ITEM.FALL)
					{
						strSlope = "Fall";
					}
				}
				info.m_objValue = strSlope;
			}

			// Missing entries are skipped silently, so a derived table without some names still
			// produces success.
			return ReturnStatus.RETURN_SUCCESS;
		}

		/// <summary>
		/// DigitizeдШзЗвн╛╣╧дуд╟цы  -> XMLАы╔4╔█╞Ь
		/// </summary>
		/// <param name="strFullPath">хь│╔цы</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		public virtual ReturnStatus OnWriteDigitizeXml(string strFullPath)
		{
			// Writes both tables to strFullPath, creating or overwriting the file, and reports
			// success or failure only as a status.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;
			uint oldCode;
			// The error mode is switched for the duration of file access and restored on both
			// paths, because the catch below swallows every exception.
			oldCode = FileControl.SetErrorMode((uint)SetErrorFlag.CRITICALERROR);

			try
			{
				// The writer encodes UTF-8 and owns the file until Close; an exception leaves
				// control to the catch.
				XmlTextWriter writer = new XmlTextWriter(strFullPath, Encoding.UTF8);

				writer.Formatting = Formatting.Indented;
				// Nested elements are indented one tab per level.
				writer.Indentation = 1;
				writer.IndentChar = '\t';
			
				writer.WriteStartDocument();
				// A fixed comment precedes the root element in every file written here.
				writer.WriteComment("Boot Loader Service XML Parameter");

				// The status is that of OnWriteAppName, whose own status comes from the parameter
				// section as the last step.
				nReturn = OnWriteAppName(writer);

				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			}
			catch
			{
				// Any exception, from opening the file to closing it, maps to RETURN_FAILED with
				// no error message set here.
				nReturn = ReturnStatus.RETURN_FAILED;
			}

			// Restores the error mode captured before the write, whatever the outcome.
			FileControl.SetErrorMode(oldCode);
			return nReturn;
		}

		/// <summary>
		/// e70-XmlAppNameц║ПРояйЗ╞Ь
		/// </summary>
		/// <param name="writer">Xml╞Ьуэ╔В</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		protected virtual ReturnStatus OnWriteAppName(XmlTextWriter writer)
		{
			// Opens the root element named by m_strAppName, then writes the header section
			// followed by the parameter section.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;

			try
			{
				// AppName
				writer.WriteStartElement(m_strAppName);
				// AppName - Element
				nReturn = OnWriteHeader(writer);
				// AppName - Params
				nReturn = OnWriteParameter(writer);
				// /AppName
				writer.WriteEndElement();
			}
			catch
			{
				// An exception here also aborts the remaining sections; the partial document is
				// still ended by the caller.
				nReturn = ReturnStatus.RETURN_FAILED;
			}

			return nReturn;
		}

		/// <summary>
		/// Digitizeццег╟ЧпхвНэ╝╔В╞Ь
		/// </summary>
		/// <param name="writer">Xml╞Ьуэ╔В</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		protected virtual ReturnStatus OnWriteHeader(XmlTextWriter writer)
		{
			// The header table is written inside a ProjectDefine element, which the reader
			// recognises at depth 1.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;

			try
			{
				// ProjectDefine
				writer.WriteStartElement("ProjectDefine");
				// Entries are written in table order from OnCreateElement.
				nReturn = OnWriteElement(writer, m_arHeaderElementList);
				// /ProjectDefine
				writer.WriteEndElement();
			}
			catch
			{
				nReturn = ReturnStatus.RETURN_FAILED;
			}

			return nReturn;
		}

		/// <summary>
		/// Digitizeццтаюзэ╝╔В╞Ь
		/// </summary>
		/// <param name="writer">Xml╞Ьуэ╔В</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		protected virtual ReturnStatus OnWriteParameter(XmlTextWriter writer)
		{
			// The parameter table is written inside a Params element, the second section name the
			// reader accepts at depth 1.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;

			try
			{
				// Params
				writer.WriteStartElement("Params");
				nReturn = OnWriteElement(writer, m_arParamElementList);
				// /Params
				writer.WriteEndElement();
			}
			catch
			{
				nReturn = ReturnStatus.RETURN_FAILED;
			}

			return nReturn;
		}

		/// <summary>
		/// Xmlтаюзэ╝╔В╞Ь
		/// </summary>
		/// <param name="writer">Xmlуэ╔В</param>
		/// <param name="arTable">цсу╞ц║ПР</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		protected virtual ReturnStatus OnWriteElement(XmlTextWriter writer, ArrayList arTable)
		{
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;

			try
			{
				// лЗех
				for (int i = 0; i < arTable.Count; i++)
				{
					// Every table entry must be a BaseDigitizeElementInfo; any other object makes
					// the cast throw and the loop stop with RETURN_FAILED.
					BaseDigitizeElementInfo info = (BaseDigitizeElementInfo)arTable[i];

					// О═цсуё╦╞ещюРмЙ
					string strValue = GetValueString(info);

					// Attribute
					writer.WriteStartElement("Attribute");
					// Each entry becomes an empty element with Name first and Value second, e.g.
					// Name="ReferenceLevel" Value="-10.00"; the reader relies on that attribute
					// order and on the element being self-closing.
					writer.WriteAttributeString("Name", info.m_strName);
					writer.WriteAttributeString("Value", strValue);
					writer.WriteEndElement();
				}
			}
			catch
			{
				nReturn = ReturnStatus.RETURN_FAILED;
			}

			return nReturn;
		}

		/// <summary>
		/// Xmlтаюзэ╝╔В╞Ь
		/// </summary>
		/// <param name="info">цсу╞ц║ПР</param>
		/// <returns>О═цеъҐ</returns>
		protected virtual string GetValueString(BaseDigitizeElementInfo info)
		{
			// Turns an entry's stored value into its file text, undoing the resolution scaling for
			// INT64 entries.
			string strValue = "";

			// т╬▓ц └ЯЖ
			switch (info.m_eValueType)
			{
				// STRING entries are written as stored; ToString on a null value would throw, so
				// entries keep non-null values.
				case DIGXML_VALUE_TYPE.STRING:
					// юРмЙ
					strValue = info.m_objValue.ToString();
					break;
				// The format string comes from 1/resolution with every "1" turned to "0":
				// resolution 100 gives "0.01" → "0.00", so 1234 prints "12.34"; resolution 1 gives
				// "0", a whole number; resolution 1000000000 gives nine decimals.
				case DIGXML_VALUE_TYPE.INT64:
					// int64
					string strTmp = ((decimal)(1) / info.m_nResolution).ToString().Replace("1", "0");
					
					strValue = (System.Convert.ToDecimal(info.m_objValue) / 
								System.Convert.ToDecimal(info.m_nResolution)).ToString(strTmp);
					break;
				// DOUBLE entries use the default ToString, so the text follows the current
				// culture's number formatting.
				case DIGXML_VALUE_TYPE.DOUBLE:
					// double
					strValue = info.m_objValue.ToString();
					break;
			}

			return strValue;
		}

		/// <summary>
		/// ег╟ЧпхвНгЙжндЗю
		/// </summary>
		public virtual BaseDigitizeElementInfo GetHeaderElementInfo(string strName)
		{
			// Searches only the header table; parameter names are not found here.
			return GetElementInfo(m_arHeaderElementList, strName);
		}

		/// <summary>
		/// вшюЧгЙжпхвннёффы╔дШзЗвншжнгЙжности
		/// </summary>
		/// <returns>ё╝еъ╚св╝гЙжндЗюefNULL</returns>
		public virtual BaseDigitizeElementInfo GetParamElementInfo(string strName)
		{
			// Returns null for a name not in the parameter table; callers in the check methods
			// treat null as nothing to check.
			return GetElementInfo(m_arParamElementList, strName);
		}

		/// <summary>
		/// Table y╟Чгцё╝еъцсу╞угЙжпхв
		/// </summary>
		/// <param name="arTable">гЙжпхвгЙжп┬ж</param>
		/// <param name="strName">цсу╞ееюРмЙ</param>
		/// <returns>цсу╞угЙжп</returns>
		protected virtual BaseDigitizeElementInfo GetElementInfo(ArrayList arTable, string strName)
		{
			// Linear search returning the first entry whose name compares equal with CompareTo,
			// which is case-sensitive; no match returns null.
			for (int i = 0; i < arTable.Count; i++)
			{
				BaseDigitizeElementInfo info = (BaseDigitizeElementInfo)arTable[i];
				if (strName.CompareTo(info.m_strName) == 0)
				{
					return info;
				}
			}
			return null;
		}

		/// <summary>
		/// Digitizeдшзэ╝╔д╟цы -> XMLАы╔4╔█╞Ь
		/// </summary>
		/// <param name="strFullPath">хь│╔цы</param>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		public virtual ReturnStatus OnReadDigitizeXml(string strFullPath)
		{
			// Resets both tables to defaults first, so entries absent from the file keep defaults
			// and remain unread; then requires an XML declaration as the first node before
			// parsing.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;
			// Формат-зЯщох
			OnCreateElement();
			// д╟цы┴ь
			XmlTextReader reader = null;

			try
			{
				// Opening the file happens here; if it fails, reader stays null and the catch
				// reports a read error instead of a format error.
				reader = 
					new XmlTextReader(new StreamReader(strFullPath));
				// Prohibiting DTDs makes a file with a DOCTYPE throw, which the catch reports as
				// message 38.
				reader.DtdProcessing = DtdProcessing.Prohibit;

				reader.Read();
				// Files without a leading declaration are refused even if the rest is well formed.
				if (reader.NodeType == XmlNodeType.XmlDeclaration)
				{
					// Moving onto the declaration's first attribute leaves the reader positioned
					// so the next Read continues with the following node.
					reader.MoveToFirstAttribute();
					nReturn = OnReadDigitizeXmlStart(reader);
				}
				else
				{
					// XmlDeclaration╔√│Н╞ешС
					BaseMessageControl.SetLastErrorMessage(38);
					// Message 38 is the format error used throughout loading and checking.
					nReturn = ReturnStatus.RETURN_FAILED;
				}
	
			}
			catch
			{
				// ё╝еъ
				if (reader == null)
				{
					// Reader null means the file could not be opened; any later exception,
					// including malformed XML, gives message 38.
					ErrorControlCommon.SetLastErrorMessage(
						ErrorCode.SaveRecall_ReadError);
				}
				else
				{
					BaseMessageControl.SetLastErrorMessage(38);
				}
				// д╟цыёчйЗ
				nReturn = ReturnStatus.RETURN_FAILED;
			}
			finally
			{
				if (reader != null)
				{
					// The reader is closed on every path, including after a format failure.
					reader.Close();
				}
			}

			return nReturn;
		}

		/// <summary>
		/// Xmlц┬╣▄д╟цы -> Digitizeдп
		/// </summary>
		/// <returns>ц╡жояА≥вщ╚С (>0:ё╝еъх)</returns>
		protected virtual ReturnStatus OnReadDigitizeXmlStart(XmlTextReader reader)
		{
			// Walks the document once, keeping in strSelect the current section name and handing
			// each element at depth 2 to that section's reader.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;
			string strSelect = string.Empty;

			// жчбЗшМц║РТ
			while (reader.Read())
			{
				// i╫д╟цы
				if (nReturn != ReturnStatus.RETURN_SUCCESS)
				{
					// The status is tested at the top of the next pass, so parsing stops right
					// after the first entry that fails to convert.
					break;
				}

				// жчбЗшМ
				switch (reader.NodeType)
				{
					// ф╫┬╗╣▄
					case XmlNodeType.Element:
						// ецсяс╝
						switch (reader.Depth)
						{
							// Root
							case 0:
								// The root element's name is not compared with m_strAppName, so a
								// file with any root name is read.
								break;
							// Root-Level3
							case 1:
								// Section names are compared case-sensitively; an unknown section
								// leaves strSelect as it was.
								if (string.Compare(reader.Name, "ProjectDefine") == 0 ||
									string.Compare(reader.Name, "Params") == 0)
								{
									strSelect = reader.Name;
								}
								break;
							// Root-Level3-Level2
							case 2:
								// Any element at depth 2 is treated as an entry, whatever its
								// name; only its first two attributes matter.
								if (string.Compare(strSelect, "ProjectDefine") == 0)
								{
									// ег╟ЧпхвнэЭн
									nReturn = OnReadElementProjectDefine(reader);
								}
								else if (string.Compare(strSelect, "Params") == 0)
								{
									// вшюЧвнэЭн
									nReturn = OnReadElementParams(reader);
								}
								break;
						}
						break;
					// ы╔ёш╣▄
					case XmlNodeType.EndElement:
						// Self-closing Attribute elements produce no EndElement, so the section
						// stays selected until its closing tag; an entry written with an explicit
						// end tag would clear the selection and the rest of that section would be
						// ignored.
						strSelect = string.Empty;
						break;
					default:
						break;
				}
			}

			return nReturn;
		}

		/// <summary>
		/// ег╟ЧпхвнэЭн*
		/// </summary>
		protected virtual ReturnStatus OnReadElementProjectDefine(XmlTextReader reader)
		{
			// Header entries are matched only against the header table.
			return OnReadElement(reader, m_arHeaderElementList);
		}

		/// <summary>
		/// вшюЧвнэЭн*
		/// </summary>
		protected virtual ReturnStatus OnReadElementParams(XmlTextReader reader)
		{
			// Parameter entries are matched only against the parameter table.
			return OnReadElement(reader, m_arParamElementList);
		}

		/// <summary>
		/// XmlтаюзэЭн
		/// </summary>
		protected virtual ReturnStatus OnReadElement(XmlTextReader reader, ArrayList arTable)
		{
			// Reads one entry by position: first attribute as the name, second as the value,
			// regardless of the attribute names.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;
			string strName = "";
			string strValue = "";

			// юРмЙеъ имеъ
			reader.MoveToFirstAttribute();
			// An element without attributes leaves the reader on the element, whose Value is
			// empty, so the name is "" and the entry is ignored.
			strName = reader.Value;

			// юРмЙО═ имеъ
			reader.MoveToNextAttribute();
			// With only one attribute the reader stays on it, so the value equals the name text.
			strValue = reader.Value;
			
			// цсу╞угЙжпхв
			BaseDigitizeElementInfo info = GetElementInfo(arTable, strName);
			// ехеэя ееюРмЙтсцсуё╦ц║ПР
			if (info == null)
			{
				// Names not in the table are accepted and skipped, so extra entries in a file do
				// not fail a load.
				return ReturnStatus.RETURN_SUCCESS;
			}
			// 	цсуО═юРмЙш╣Пэт
			nReturn = OnSetElementValue(info, strValue);
			if (nReturn == ReturnStatus.RETURN_SUCCESS)
			{
				// The read flag is set only after a successful conversion; the checks reject
				// entries without it.
				info.m_bRead = true;
			}

			return nReturn;
		}

		/// <summary>
		/// ехеэя ецсуgЙжпхвэсО═юРмЙю▓Їды
		/// </summary>
		/// <param name="info">гЙжпхв</param>
		/// <param name="strValue">О═юРмЙ</param>
		/// <returns>RETURN_FAILED:ц╡жояА≥вщю╡ЪыРС</returns>
		protected virtual ReturnStatus OnSetElementValue(BaseDigitizeElementInfo info, string strValue)
		{
			// Converts the file text into the entry's stored type; a conversion error sets message
			// 38 and fails, which stops parsing.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;

			try
			{
				// юРмЙ
				switch (info.m_eValueType)
				{
					// Strings are kept as written, case included; the checks compare most of them
					// case-insensitively.
					case DIGXML_VALUE_TYPE.STRING:
						// юРмЙ
						info.m_objValue = strValue;
						break;
					// Text is parsed as a decimal in the current culture and multiplied by the
					// resolution: "-10.50" at 100 becomes -1050; the result is rounded to nearest
					// with halves to even, so "0.005" at 100 becomes 0.
					case DIGXML_VALUE_TYPE.INT64:
						// int64
						info.m_objValue = System.Convert.ToInt64(System.Convert.ToDecimal(strValue) * info.m_nResolution);
						break;
					// Doubles are parsed with the current culture; the check later casts the value
					// to float.
					case DIGXML_VALUE_TYPE.DOUBLE:
						// double
						info.m_objValue = System.Convert.ToDouble(strValue);
						break;
				}
			}
			// ц║РТцслЗ╟Щнл▓╗ВржьЮё
			catch
			{
				// The entry keeps its earlier value and stays unread, and the failed status ends
				// the parse loop.
				BaseMessageControl.SetLastErrorMessage(38);
				return ReturnStatus.RETURN_FAILED;
			}

			return nReturn;
		}
		#endregion

		#region PublicMethod-Digitize Function
		/// <summary>
		/// д╟цы:еюефёы╔дп
		/// </summary>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:Uь геЁх╚Ф╢Ф</returns>
		public virtual ReturnStatus OnGetDigitizeXmlValue()
		{
			// дШзЗвнюдефё
			BaseDigitizeElementInfo infoCenterFrequency = GetParamElementInfo("CenterFrequency");
			// Every name looked up here is created by OnCreateElement, so each lookup finds an
			// entry; values not present in the file are the table defaults. Run this after
			// OnCheckDigitizeXmlInfo, whose checks put defaults into some entries left unread.
			BaseDigitizeElementInfo infoReferenceLevel = GetParamElementInfo("ReferenceLevel");
			BaseDigitizeElementInfo infoCorrectionFactor = GetParamElementInfo("CorrectionFactor");
			BaseDigitizeElementInfo infoPreAmp = GetParamElementInfo("PreAmp");
			BaseDigitizeElementInfo infoCaptureSample = GetParamElementInfo("CaptureSample");
			BaseDigitizeElementInfo infoCondition = GetParamElementInfo("Condition");
			BaseDigitizeElementInfo infoCorrectionFator = GetParamElementInfo("CorrectionFactor");
			BaseDigitizeElementInfo infoTriggerSwitch = GetParamElementInfo("TriggerSwitch");
			BaseDigitizeElementInfo infoTriggerSource = GetParamElementInfo("TriggerSource");
			BaseDigitizeElementInfo infoTriggerSlope = GetParamElementInfo("TriggerSlope");
			BaseDigitizeElementInfo infoTriggerDelay = GetParamElementInfo("TriggerDelay");
			BaseDigitizeElementInfo infoRefPos = GetParamElementInfo("ReferencePosition");
			BaseDigitizeElementInfo infoSampClk = GetParamElementInfo("SamplingClock");
			BaseDigitizeElementInfo infoTrigLevel = GetParamElementInfo("TriggerLevel");
			BaseDigitizeElementInfo infoExRef = GetParamElementInfo("ExtrenalReferenceDisp");
			BaseDigitizeElementInfo infoFormat = GetParamElementInfo("Format");
			BaseDigitizeElementInfo infoInterGain = GetParamElementInfo("InternalGain");
			// After these lookups, CENTER takes the file value as is, and REF_LEVEL_SETTING takes
			// ReferenceLevel minus CorrectionFactor/10 minus the saved peak factor; dividing by 10
			// moves the factor from its 1000 scale to the level's 100 scale, so "2.500" (2500)
			// becomes 250, that is 2.50.
			BaseDigitizeElementInfo infoIQRef = GetParamElementInfo("IQReference0dBm");

			// йрнд|г╟╩╧ифц║РТьцввбц║РТцс
			// Digitizeддц║РТтьцв
			m_ParamCtrl.SetParamValue((long)WINCOND_PARAM_ITEM.CENTER, (long)infoCenterFrequency.m_objValue);
			// ддGддц╬йрнд|Замц║РТцебхв
			m_ParamCtrl.SetParamValue((long)REFLEVEL_PARAM_ITEM.REF_LEVEL_SETTING,
				(long)infoReferenceLevel.m_objValue - 
				(long)infoCorrectionFactor.m_objValue / 10L - BaseMeasDefine.APP_PEAK_FACTOR);

			// Digitizeддхвн╚╟Preampц╬йрнжнелфЙ
			long lValue = 1;
			// A positive PreAmp value means the pre-amp was on, which is select 0; zero or
			// negative gives select 1, mirroring the save mapping.
			if (((long)infoPreAmp.m_objValue) > 0)
			{
				lValue = 0;
			}
			m_ParamCtrl.SetParamValue((long)REFLEVEL_PARAM_ITEM.PREAMP_SELECT, (long)lValue);

			// Digitizeддгойцэю  ->  g╟ЩфДреефмЩ╛╣╧нет
			long lCaptureSample = (long)infoCaptureSample.m_objValue;

			// The display point count is the capture sample count multiplied by a unit chosen from
			// the Format text; Int16 uses sizeof(short), which is 2, and formats with no branch
			// keep 1.
			long lUnit = 1;
			if (string.Compare((string)infoFormat.m_objValue, 
				"Int16", true) == 0)
			{
				lUnit = sizeof(short);
			}
			else if (string.Compare((string)infoFormat.m_objValue, 
				"Int8", true) == 0)
			{
				lUnit = 4;
			}
			m_ParamCtrl.SetParamValue((long)MEASOBJECT_PARAM_ITEM.DISPLAY_POINT, lCaptureSample * lUnit);

			// ехеяёфтжйХгЖце╞Яцс╧и╝ццефЙ╪тш╝1МсёфтжйХГЖу╠ццйРйЮстш╝Д║еъёчеъ
			long lExPoint = (long)m_ParamCtrl.ParamArray[(int)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_POINTS].ObjMax;
			// These timing parameters bound the trigger delay point count derived next from the
			// capture size and the reference position.
			long lPreTrigPos = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.REFERENCE_POSITION_FS);
			long lPostTrigPos = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.MIN_TIME_FS);
			long lPreTrigPosPoint = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.MIN_TIME);
			long lPostTrigPosPoint = m_ParamCtrl.GetParamValue((long)TIMING_PARAM_ITEM.MAX_TIME_FS);

			// The count adds whole steps of MIN_TIME in the pre-trigger span and in what remains
			// of the capture after the reference position and maximum time, each truncated toward
			// zero.
			long lPri = System.Convert.ToInt64(ToRoundDown((lPreTrigPos - lPostTrigPos) / lPreTrigPosPoint,0)
				+ ToRoundDown((lCaptureSample - lPreTrigPos - lPostTrigPosPoint) / lPreTrigPosPoint,0));
			// Capped at the delay points maximum plus one, so the value written after subtracting
			// one never exceeds that maximum.
			if (lPri > lExPoint + 1)
			{
				lPri = lExPoint + 1;
			}
			
			// -1 бнйэые▓х2╞Ь╫┐Яы╔цсрнёсеста╬х╝
			unchecked
			{
				// The unchecked block only disables overflow checking for lPri − 1; a count of 0
				// writes −1.
				m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_POINTS, lPri - 1);
			}	

			// Digitizeддхвн╚╤Юь
			long lCorrectionUser = 1;
			// A positive correction factor turns the user correction flag to 0, and the scaled
			// factor itself goes to FREQ_CHAR_VAL unchanged.
			if (((long)infoCorrectionFator.m_objValue) > 0)
			{
				lCorrectionUser = 0;
			}
			m_ParamCtrl.SetParamValue((long)FACTOR_PARAM_ITEM.USER_FACTOR_ONOFF, lCorrectionUser);
			m_ParamCtrl.SetParamValue((long)OPTION_PARAM_ITEM.FREQ_CHAR_VAL, (long)infoCorrectionFator.m_objValue);

			// чцё╦BOOT╟╦ОNo.8 Detect╟эю╛▓мопющр
			long lTrig = 1;
			// The comparison is case-sensitive, so "freerun" counts as triggered and sets status
			// 0.
			if (string.Compare((string)infoTriggerSwitch.m_objValue, "FreeRun") != 0)
			{
				lTrig = 0;
			}
			
			// The trigger-specific settings below are applied only when the new status equals the
			// TRIGGER item.
			m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_STATUS, lTrig);

			// TriggeredдБ╛┐вн╛╣╧ду
			if (lTrig == (long)TRIG_STATUS_PARAM_ITEM.TRIGGER)
			{
				// TriggerSourceц║РТ
				long lTriggerSource = (long)((ParamBase)m_ParamCtrl.ParamArray[(int)TRIGGER_PARAM_ITEM.TRIGGER_SOURCE]).BaseDefault;
				// The source starts at the parameter default; each name is taken only when its bit
				// is set in SETTING_TRIGGER_SOURCE, and the SG marker names also need the hardware
				// option. "Wide IF Video" and "SG Marker" are accepted spellings; unmatched names,
				// such as "BBIF", keep the default.
				string strSource = (string)infoTriggerSource.m_objValue;

				// юРмЙ╚ивЕ
				if (string.Compare(strSource, "Video", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.VIDEO)) != 0
					)
				{
					lTriggerSource = 2;
				}
				else if (string.Compare(strSource, "WideIF", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.WIDEIF)) != 0
					)
				{
					lTriggerSource = 3;
				}
				else if (string.Compare(strSource, "Wide IF Video", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.WIDEIF)) != 0
					)
				{
					lTriggerSource = 3;
				}
				else if (string.Compare(strSource, "External", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.EXTERNAL)) != 0
					)
				{
					lTriggerSource = 0;
				}
				else if (string.Compare(strSource, "SGMarker", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.SG_MARKER)) != 0 &&
					SystemInfo.Instance().GetHardOption(HARD_OPTION.SG_MARKER))
				{
					lTriggerSource = 1;
				}
				else if (string.Compare(strSource, "SG Marker", true) == 0 &&
					(BaseAppDefine.SETTING_TRIGGER_SOURCE & 
					(1 << (int)TRIGGER_SOURCE_PARAM_ITEM.SG_MARKER)) != 0 &&
					SystemInfo.Instance().GetHardOption(HARD_OPTION.SG_MARKER))
				{
					lTriggerSource = 1;
				}
					
				// The chosen source code is written before the slope so the level step below can
				// pick the matching level parameter.
				m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_SOURCE, lTriggerSource);

				// TriggerSlopeш╣Пэ
				long lTrigSlope = (long)((ParamBase)m_ParamCtrl.ParamArray[(int)TRIGGER_PARAM_ITEM.TRIG_SLOPE]).BaseDefault;
				// The slope starts at the parameter default and changes only for "Rise" or "Fall",
				// case-insensitively.
				string strSlope = (string)infoTriggerSlope.m_objValue;

				if (string.Compare(strSlope, "Rise", true) == 0)
				{
					lTrigSlope = (long)TRIG_SLOPE_PARAM_ITEM.RISE;
				}
				else if (string.Compare(strSlope, "Fall", true) == 0)
				{
					lTrigSlope = (long)TRIG_SLOPE_PARAM_ITEM.FALL;
				}

				m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_SLOPE, lTrigSlope);
				
				// ╪еъҐ
				decimal decTrigDelay = (decimal)((long)infoTriggerDelay.m_objValue) / infoTriggerDelay.m_nResolution;
				// Each value is brought back to plain units by its resolution before combining.
				decimal decRefPos = (decimal)((long)infoRefPos.m_objValue) / infoRefPos.m_nResolution;
				decimal decSampClk = (decimal)((long)infoSampClk.m_objValue) / infoSampClk.m_nResolution;
				// Delay plus reference position divided by clock: delay 0.5, position 100, clock
				// 1000 gives 0.5 + 0.1 = 0.6, written as 600000000 after the multiply below; a
				// zero SamplingClock makes the division throw.
				decimal decTriggerDelay = decTrigDelay + decRefPos / decSampClk ;
				// Rounded to the nearest whole number with halves to even, as Convert.ToInt64 does
				// for decimals.
				m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_TIME_FIX, 
					System.Convert.ToInt64(decTriggerDelay * 1000000000));

				// вн╛╣╧дууд
				long lTrigLevel = (long)infoTrigLevel.m_objValue / infoTrigLevel.m_nResolution;
				// The level is divided by its resolution of 10 with integer division and written
				// only to the parameter of the chosen source; other sources write no level.
				if (lTriggerSource == (long)TRIGGER_SOURCE_PARAM_ITEM.VIDEO)
				{
					m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_LEVEL_VIDEO, lTrigLevel);
				}
				else if (lTriggerSource == (long)TRIGGER_SOURCE_PARAM_ITEM.WIDEIF)
				{
					m_ParamCtrl.SetParamValue((long)TRIGGER_PARAM_ITEM.TRIG_LEVEL_WIDEIF, lTrigLevel);
				}
			}
			
			// ExternalReferenceShow = Reference Conditions
			long lExRef = 0;
			// The "Lock" spellings map to the plain internal and external sources; the empty
			// string maps to NONE, and any other text leaves the value 0.
			string strExRef = (string)infoExRef.m_objValue;
			// йрйже╝йтп╜юРмЙфДефеъ
			if (string.Compare(strExRef, "Ref.Int", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.INT;
			}
			else if (string.Compare(strExRef, "Ref.Ext", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.EXT;
			}
			else if (string.Compare(strExRef, "Ref.Int Lock", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.INT;
			}
			else if (string.Compare(strExRef, "Ref.Ext Lock", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.EXT;
			}
			else if (string.Compare(strExRef, "Ref.Int Unlock", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.INT_UNLOCK;
			}
			else if (string.Compare(strExRef, "Ref.Ext Unlock", true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.EXT_UNLOCK;
			}
			else if (string.Compare(strExRef, String.Empty, true) == 0)
			{
				lExRef = (long)REF_SRC_PARAM_ITEM.NONE;
			}
			m_ParamCtrl.SetParamValue((long)SYSTEM_PARAM_ITEM.REF_SRC, lExRef);	

			// ReferencePosition
			long lRefPosTmp = (long)infoRefPos.m_objValue / 100;
			// Dividing by 100 restores the parameter from the entry's resolution, e.g. 50000
			// becomes 500.
			m_ParamCtrl.SetParamValue((long)TIMING_PARAM_ITEM.REFERENCE_POSITION_FS, lRefPosTmp);

			// ExportFormat
			if (infoFormat != null)
			{
				// Unknown format text falls back to the float data type; the comparison ignores
				// case.
				string strFormat = (string)infoFormat.m_objValue;
				long lFormat = (long)DOC_PARAM_ITEM.DATA_TYPE_FLOAT;
				if (string.Compare(strFormat, "Float", true) == 0)
				{
					lFormat = (long)DOC_PARAM_ITEM.DATA_TYPE_FLOAT;
				}
				else if (string.Compare(strFormat, "Int8", true) == 0)
				{
					lFormat = (long)DOC_PARAM_ITEM.DATA_TYPE_INT8;
				}
				else if (string.Compare(strFormat, "Int16", true) == 0)
				{
					lFormat = (long)DOC_PARAM_ITEM.DATA_TYPE_INT16;
				}
				else if (string.Compare(strFormat, "Int32", true) == 0)
				{
					lFormat = (long)DOC_PARAM_ITEM.DATA_TYPE_INT32;
				}
				m_ParamCtrl.SetParamValue((long)SOUND_PARAM_ITEM.DATA_TYPE, lFormat);
			}
			
			// InternalGain
			if (infoInterGain != null)
			{
				// The stored value carries the entry's resolution of 10 and is passed as it is.
				m_ParamCtrl.SetParamValue((long)SOUND_PARAM_ITEM.INTERNAL_GAIN, (long)infoInterGain.m_objValue);
			}
			
			// IQReference0dBm
			if (infoIQRef != null)
			{
				// The only place the loaded IQ reference reaches the class; it is then available
				// through IQReference0dBm.
				m_dIQReference0dBm = (double)infoIQRef.m_objValue;
			}

			// ц╬йрнд|ццефЙ╪тш╝
			if (infoCondition != null)
			{
				// Condition text other than "Normal" or "OverLoad" leaves the overload parameter
				// unchanged.
				string strCondition = (string)infoCondition.m_objValue;
				if (string.Compare(strCondition, "Normal", true) == 0)
				{
					m_ParamCtrl.SetParamValue((long)MEASURING_PARAM_ITEM.OVERLOAD, (long)OVERLOAD_PARAM_ITEM.LOAD_NORMAL);
				}
				else if (string.Compare(strCondition, "OverLoad", true) == 0)
				{
					m_ParamCtrl.SetParamValue((long)MEASURING_PARAM_ITEM.OVERLOAD, (long)OVERLOAD_PARAM_ITEM.LOAD_ERROR);
				}
			}

			// Digitizeддц╬йрнё╦цсР║▓мопющр
			if (infoExRef != null && infoCondition != null)
			{
				// The status is marked uncalibrated when either reference reports unlock or the
				// capture was overloaded; otherwise it is set normal.
				string strExRefe = (string)infoExRef.m_objValue;
				string strCondition = (string)infoCondition.m_objValue;

				if (string.Compare(strExRefe, "Ref.Int Unlock", true) == 0 ||
					string.Compare(strExRefe, "Ref.Ext Unlock", true) == 0 ||
					string.Compare(strCondition, "OverLoad", true) == 0)
				{
					m_ParamCtrl.SetParamValue((long)STATUS_PARAM_ITEM.UNCAL, (long)UNCAL_PARAM_ITEM.UNCAL);
				}
				else
				{
					m_ParamCtrl.SetParamValue((long)STATUS_PARAM_ITEM.UNCAL, (long)UNCAL_PARAM_ITEM.NORMAL);
				}
			}

			// Parameter writes are not checked, so the method reports success whenever it runs to
			// the end.
			return ReturnStatus.RETURN_SUCCESS;
		}
	
		/// <summary>
		/// Digitizeд╞▒е╝хьэф
		/// </summary>
		/// <returns>ц╡жояА≥вщ╚С (RETURN_SUCCESS:ифцВ, RETURN_FAILED:ё╝еъ)</returns>
		public virtual ReturnStatus OnCheckDigitizeXmlInfo()
		{
			// Runs the checks in list order and stops at the first one that fails or throws, so
			// only the first problem's message remains set.
			ReturnStatus nReturn = ReturnStatus.RETURN_SUCCESS;
			// О═лЗГрэю║Появю╡Ъ
			for (int i = 0; i < m_arCheckList.Count; i++)
			{
				try
				{
					// Entries must be DigitizeXmlCheckHandler delegates; any other object makes
					// the cast throw, which is logged like a failing check.
					DigitizeXmlCheckHandler ptrCheck = (DigitizeXmlCheckHandler)m_arCheckList[i];
					// эфю║ивЕ
					if (!ptrCheck())
					{
						// The failing check has already set its own error message, so this only
						// records the status.
						nReturn = ReturnStatus.RETURN_FAILED;
						break;
					}
				}
				catch (System.Exception e)
				{
					// An exception is logged with the check's list index and ends the run as a
					// failure.
					nReturn = ReturnStatus.RETURN_FAILED;
					m_Platform.OutputEventLog(LogWrapperPlatform.EventType.ERROR,
						ToString(), "(OnCheckDigitizeXmlInfo) Check[" + i + "] " + e.Message);
					break;
				}
			}
			return nReturn;
		}
		#endregion

		/// <summary>
		/// Digitize O═ц╬йрнд|геЕх
		/// </summary>
		protected delegate bool DigitizeXmlCheckHandler();

		/// <summary>
		/// 耐ų╗²йрн╛╣╧ду
		/// </summary>
		protected virtual void OnAddCheckDelegate()
		{
			// Clearing lets a derived class rebuild the list; the Add order is the run order, and
			// some checks depend on entries that earlier checks only read, not change.
			m_arCheckList.Clear();
			// ег╟ЧпхвнхэяВ╚t╝Ь
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckProjectDefineType));
			// ег╟ЧпхвННР║╝Ь
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckProjectDefineName));
			// ег╟ЧпхвнФтХбТьцвнет
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckProjectDefineFileVersion));

			// вшюЧвнформат-зЯщоЕЧем┌Ь
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsFormat));
			// вшюЧвнвхВ╚t╝Ь
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsCondition));
			// вшюЧвндэются╝
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsCenterFrequency));
			// вшюЧвнSpan
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsSpanFrequency));
			// вшюЧвнSampleRate
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsSamplingClock));
			// вшюЧвнCaptureSample
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsCaptureSample));
			// вшюЧвнPreselector
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsPreselectorBandMode));
			// вшюЧвнääить╝
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsReferenceLevel));
			// вшюЧвнАФ╟Бц⌠въ
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsAttenuatorLevel));
			// вшюЧвнPre-Amp
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsPreAmp));
			// вшюЧвнIQ Reverse
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsIQReverse));
			// вшюЧвнTrigger╟ЧВ
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerSwitch));
			// вшюЧвнTriggerц║РТ
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerSource));
			// вшюЧвнTrigger Level
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerLevel));
			// вшюЧвнTrigger Delay
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerDelay));
			// вшюЧвнTrigger Slope
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerSlope));
			// вшюЧвнIQ Reference 0dBm
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsIQReference0dBm));
			// вшюЧвнExternal Ref
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsExtrenalReferenceDisp));
			// вшюЧвнCF
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsCorrectionFactor));
			// вшюЧвнTerminal
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTerminal));
			// вшюЧвнReference Position
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsReferencePosition));
			// вшюЧвнInternal Gain
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsInternalGain));
			// вшюЧвнTriggerPosition
			m_arCheckList.Add(new DigitizeXmlCheckHandler(OnCheckParamsTriggerPosition));
		}

		// ег╟ЧпхвнхэяВ╚t╝Ь
		protected virtual bool OnCheckProjectDefineType()
		{
			// An entry absent from the table passes; an entry that was never read from the file
			// fails with message 38, then its value must be "Service" in any case.
			BaseDigitizeElementInfo info = GetHeaderElementInfo("Type");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэяВ о╛
				string[] strList = {"Service"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// ег╟ЧпхвннёЭн
		protected virtual bool OnCheckProjectDefineName()
		{
			// Same pattern as the Type check, requiring "Digitizer" case-insensitively.
			BaseDigitizeElementInfo info = GetHeaderElementInfo("Name");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// нёЭц╬
				string[] strList = {"Digitizer"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// ег╟ЧпхвнФтХбТьцвнет
		protected virtual bool OnCheckProjectDefineFileVersion()
		{
			// The version must have been read and must have four dot-separated number groups;
			// GetFileVersion relies on the same rule.
			BaseDigitizeElementInfo info = GetHeaderElementInfo("FileVersion");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				if (IsFileVersion((string)info.m_objValue) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнЦгХгэ╝╓насы╔
		protected virtual bool OnCheckParamsFormat()
		{
			// Accepts the four data formats case-insensitively; OnGetDigitizeXmlValue maps the
			// same names to data types.
			BaseDigitizeElementInfo info = GetParamElementInfo("Format");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Float", "Int8", "Int16", "Int32"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнвхВ╚t╝Ь
		protected virtual bool OnCheckParamsCondition()
		{
			// Only "Normal" and "OverLoad" pass, matching the two texts written on save.
			BaseDigitizeElementInfo info = GetParamElementInfo("Condition");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Normal", "OverLoad"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвндэются╝
		protected virtual bool OnCheckParamsCenterFrequency()
		{
			// Range 0 to 26500000000 inclusive; the entry's resolution is 1, so the bounds are in
			// stored units.
			BaseDigitizeElementInfo info = GetParamElementInfo("CenterFrequency");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					0L, 26500000000L) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнSpan
		protected virtual bool OnCheckParamsSpanFrequency()
		{
			// The span must be numeric, and its whole-number part must be one of the span
			// parameter's list entries, with two clock-specific exceptions.
			BaseDigitizeElementInfo info = GetParamElementInfo("SpanFrequency");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}

				// хэя
				if (IsNumber((string)info.m_objValue) == false)
				{
					return false;
				}
				// Only the part before the first dot is compared, so "1000000.00" is checked as
				// "1000000".
				string strValue = (string)info.m_objValue;
				strValue = strValue.Split('.')[0];
				string[] strList = ((ParamBase)m_ParamCtrl.ParamArray[(int)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY]).GetList();
				if (IsStringAgree(strValue, strList) == false)
				{
					// A span absent from the list still passes for two fixed pairs: clock 20000000
					// with span 18600000, and clock 25000000 with span 20000000.
					BaseDigitizeElementInfo infoSamp = GetParamElementInfo("SamplingClock");
					long lSampValue = (long)infoSamp.m_objValue;
					if (lSampValue == 20000000L * infoSamp.m_nResolution && string.Compare(strValue, "18600000") == 0)
					{
						return true;
					}
					if (lSampValue == 25000000L * infoSamp.m_nResolution && string.Compare(strValue, "20000000") == 0)
					{
						return true;
					}
					// Message 52 replaces the 38 that IsStringAgree set on its failed match.
					BaseMessageControl.SetLastErrorMessage(52);
					return false;
				}
			}
			return true;
		}

		// вшюЧвнSampleRate
		protected virtual bool OnCheckParamsSamplingClock()
		{
			// Needs both entries; the sampling clock must equal the table rate for the file's
			// span, with the same two fixed exceptions as the span check.
			BaseDigitizeElementInfo info = GetParamElementInfo("SamplingClock");
			BaseDigitizeElementInfo infoSpan = GetParamElementInfo("SpanFrequency");
			
			if (info != null && infoSpan != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}

				// хэя
				if (IsNumber((string)infoSpan.m_objValue) == false)
				{
					return false;
				}
				long lValue = (long)info.m_objValue;
				// The span text is parsed as a decimal and rounded to a whole number, so
				// "1000000.00" becomes 1000000.
				long lSpanFre = System.Convert.ToInt64(System.Convert.ToDecimal((string)infoSpan.m_objValue));
				
				FreqConvertInfo pSampFreq = GetFreqConvertInfo(lSpanFre);
				// A span not in the table gives null and falls through to the fixed pairs; the
				// clock is compared after removing its resolution of 100.
				if (pSampFreq != null && pSampFreq.m_nSamplingRate == (long)lValue / info.m_nResolution)
				{
					return true;
				}
				if (lValue == 20000000 * info.m_nResolution && lSpanFre == 18600000)
				{
					return true;
				}
				if (lValue == 25000000 * info.m_nResolution && lSpanFre == 20000000)
				{
					return true;
				}
				// Message 53 reports a clock that does not fit the span.
				BaseMessageControl.SetLastErrorMessage(53);
				return false;
			}
			return true;
		}

		// вшюЧвнCaptureSample
		protected virtual bool OnCheckParamsCaptureSample()
		{
			// Requires the capture to hold the reference position plus twice the minimum time and
			// the maximum time, with those times converted to points at the file's sampling clock.
			BaseDigitizeElementInfo info = GetParamElementInfo("CaptureSample");
			BaseDigitizeElementInfo infoSamp = GetParamElementInfo("SamplingClock");
			BaseDigitizeElementInfo infoRef = GetParamElementInfo("ReferencePosition");
			
			if (info != null && infoSamp != null && infoRef != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					0L, 549755813888L) == false)
				{
					return false;
				}

				// хэя2
				long lValueRate = (long)infoSamp.m_objValue / infoSamp.m_nResolution;

				// The span used here is the span parameter's default, not the span from the file.
				long lSpanIndex = (long)((ParamBase)m_ParamCtrl.ParamArray[(int)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY]).BaseDefault;
				long lSpanFreq = System.Convert.ToInt64(
					((ParamBase)m_ParamCtrl.ParamArray[(int)MEASCOND_PARAM_ITEM.SPAN_FREQUENCY]).GetList()[lSpanIndex]);
				FreqConvertInfo freqConvertInfo = Instance().GetFreqConvertInfo(lSpanFreq);
				long lSamplingRate = freqConvertInfo.m_nSamplingRate;

				long lMaxTime = (long)((ParamBase)m_ParamCtrl.ParamArray[(int)TIMING_PARAM_ITEM.MAX_TIME_FS]).BaseDefault;
				long lMinTime = (long)((ParamBase)m_ParamCtrl.ParamArray[(int)TIMING_PARAM_ITEM.MIN_TIME]).BaseDefault;

				// RefPoint
				long lRefPos = (long)infoRef.m_objValue / infoRef.m_nResolution;

				// Times are scaled by file clock over table rate: maximum 1000, minimum 100, clock
				// 2000000, rate 1000000 gives 2000 and 200 points.
				long lMaxTimePoint = lMaxTime * lValueRate / lSamplingRate;
				long lMinTimePoint = lMinTime * lValueRate / lSamplingRate;

				// With reference position 500 that example needs at least 500 + 200 × 2 + 2000 =
				// 2900 samples, else message 56.
				if ((long)info.m_objValue < lRefPos + lMinTimePoint * 2L + lMaxTimePoint)
				{
					BaseMessageControl.SetLastErrorMessage(56);
					return false;
				}
			}
			return true;
		}

		// вшюЧвнPreselector
		protected virtual bool OnCheckParamsPreselectorBandMode()
		{
			// The three band mode names pass; saving always writes "Normal".
			BaseDigitizeElementInfo info = GetParamElementInfo("PreselectorBandMode");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Normal", "Spurious", "Through"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}
		// вшюЧвнääить╝
		protected virtual bool OnCheckParamsReferenceLevel()
		{
			// Stored at resolution 100, so the bounds become −12000 and 5000 and "-120.00" passes.
			BaseDigitizeElementInfo info = GetParamElementInfo("ReferenceLevel");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				// -120.0 <= value <= +50.0
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					-120 * info.m_nResolution, 50 * info.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}
		// вшюЧвнАФ╟Бц⌠въ
		protected virtual bool OnCheckParamsAttenuatorLevel()
		{
			// Resolution 1, so the bounds are 0 and 60 in stored units.
			BaseDigitizeElementInfo info = GetParamElementInfo("AttenuatorLevel");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				// 0.0 <= value <= 60.0
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					0 * info.m_nResolution, 60 * info.m_nResolution) == false)
				{
					return false;
				}
			}
			return true;
		}
		// вшюЧвнPre-Amp
		protected virtual bool OnCheckParamsPreAmp()
		{
			// Resolution 10, so 300 ("30.0", the value written for pre-amp on) is the upper bound.
			BaseDigitizeElementInfo info = GetParamElementInfo("PreAmp");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					0 * info.m_nResolution, 30 * info.m_nResolution) == false)
				{
					return false;
				}
			}
			return true;
		}
		// вшюЧвнIQ Reverse
		protected virtual bool OnCheckParamsIQReverse()
		{
			// Both values are recognised, but only "Normal" is accepted; "Reverse" fails with
			// message 54.
			BaseDigitizeElementInfo info = GetParamElementInfo("IQReverse");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Normal", "Reverse"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
				// лнЧх
				if (string.Compare((string)info.m_objValue, "Normal", true) != 0)
				{
					BaseMessageControl.SetLastErrorMessage(54);
					return false;
				}
			}
			return true;
		}
		// вшюЧвнTrigger╟ЧВ
		protected virtual bool OnCheckParamsTriggerSwitch()
		{
			// Only the two texts written on save pass, case-insensitively.
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerSwitch");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"FreeRun", "Triggered"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнTriggerц║РТ
		protected virtual bool OnCheckParamsTriggerSource()
		{
			// In free run the source is not required; a triggered file must have a readable source
			// from the list, which also accepts "BBIF" and two spaced spellings.
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerSwitch");
			BaseDigitizeElementInfo infoSource = GetParamElementInfo("TriggerSource");

			if (info != null && infoSource != null)
			{
				// FreeRun
				if (string.Compare((string)info.m_objValue, "FreeRun") == 0)
				{
					return true;
				}
				// д╟цхэя
				if (IsReadElement(infoSource) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Video", "WideIF", "External", 
									   "SGMarker",
									   "BBIF", "Wide IF Video", "SG Marker"};
				if (IsStringAgree((string)infoSource.m_objValue, strList) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнTrigger Level
		protected virtual bool OnCheckParamsTriggerLevel()
		{
			// The level is checked only when triggered and the source is exactly "Video" or
			// "WideIF", case-sensitive; the range −170 to 50 is scaled by 10.
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerSwitch");
			BaseDigitizeElementInfo infoSource = GetParamElementInfo("TriggerSource");
			BaseDigitizeElementInfo infoLevel = GetParamElementInfo("TriggerLevel");

			if (info != null && infoSource != null && infoSource != null)
			{
				// FreeRun
				if (string.Compare((string)info.m_objValue, "FreeRun") == 0)
				{
					return true;
				}
				// a ╫╫зусц║РТттSourceц║РТя ╞х╝
				if ((string.Compare((string)infoSource.m_objValue, "Video") != 0) &&
					(string.Compare((string)infoSource.m_objValue, "WideIF") != 0))
				{
					return true;
				}
				// д╟цхэя
				if (IsReadElement(infoLevel) == false)
				{
					return false;
				}
				// хэя
				// -170 <= value <= +50
				if (IsNumberInRange(infoLevel.m_strName, (long)infoLevel.m_objValue,
					-170 * infoLevel.m_nResolution, 50 * infoLevel.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнTrigger Delay
		protected virtual bool OnCheckParamsTriggerDelay()
		{
			// Free run skips the check; otherwise the delay must lie within ±64000 units, that is
			// ±64000000000000 stored at resolution 1000000000.
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerSwitch");
			BaseDigitizeElementInfo infoDelay = GetParamElementInfo("TriggerDelay");

			if (info != null && infoDelay != null)
			{
				// FreeRun
				if (string.Compare((string)info.m_objValue, "FreeRun") == 0)
				{
					return true;
				}
				// д╟цхэя
				if (IsReadElement(infoDelay) == false)
				{
					return false;
				}
				// хэя
				if (IsNumberInRange(infoDelay.m_strName, (long)infoDelay.m_objValue,
					-64000 * infoDelay.m_nResolution, 64000 * infoDelay.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнTrigger Slope
		protected virtual bool OnCheckParamsTriggerSlope()
		{
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerSwitch");
			BaseDigitizeElementInfo infoSlope = GetParamElementInfo("TriggerSlope");

			if (info != null && infoSlope != null)
			{
				// FreeRun
				if (string.Compare((string)info.m_objValue, "FreeRun") == 0)
				{
					return true;
				}
				// TriggerSlopeюс╫╓Смц║РТ
				long lFileVersion;
				if (IsReadElement(infoSlope) == false)
				{
					lFileVersion = GetFileVersion();
					if (lFileVersion >= 1300)
					{
						return false;
					}

					infoSlope.m_objValue = "Rise";
					return true;
				}
				// хэя
				string[] strList = {"Rise", "Fall"};
				if (IsStringAgree((string)infoSlope.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнIQ Reference 0dBm
		protected virtual bool OnCheckParamsIQReference0dBm()
		{
			// The double is cast to float before the range test, so values beyond float range
			// become infinity and fail.
			BaseDigitizeElementInfo info = GetParamElementInfo("IQReference0dBm");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				float fValue = (float)(double)info.m_objValue;
				float fMin = float.MinValue;
				float fMax = float.MaxValue;
				if (IsNumberInRange(info.m_strName, fValue, fMin, fMax) == false)
				{
					return false;
				}
			}
			return true;
		}
		// вшюЧвнExternal Ref
		protected virtual bool OnCheckParamsExtrenalReferenceDisp()
		{
			// The list includes the "Lock" spellings and the empty string written when the
			// reference source is NONE.
			BaseDigitizeElementInfo info = GetParamElementInfo("ExtrenalReferenceDisp");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				string[] strList = {"Ref.Int", "Ref.Ext", "Ref.Int Lock", 
									   "Ref.Ext Lock", "Ref.Int Unlock", "Ref.Ext Unlock", String.Empty};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
			}
			return true;
		}

		// вшюЧвнCF
		protected virtual bool OnCheckParamsCorrectionFactor()
		{
			// A file without a correction factor passes only below version 1200 and then gets 0;
			// the range ±100 is scaled by 1000.
			BaseDigitizeElementInfo info = GetParamElementInfo("CorrectionFactor");
			if (info != null)
			{
				// д╟цхэя
				long lFileVersion;
				if (IsReadElement(info) == false)
				{
					lFileVersion = GetFileVersion();
					if (lFileVersion >= 1200)
					{
						return false;
					}

					info.m_objValue = (long)0;
					return true;
				}
				// хэя
				// -100.0 <= value <= +100.0
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					-100  * info.m_nResolution, 100 * info.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнTerminal
		protected virtual bool OnCheckParamsTerminal()
		{
			// Absent below version 1200 means "RF"; the other two terminal names are recognised
			// but rejected with message 55.
			BaseDigitizeElementInfo info = GetParamElementInfo("Terminal");
			if (info != null)
			{
				// д╟цхэя
				long lFileVersion;
				if (IsReadElement(info) == false)
				{
					lFileVersion = GetFileVersion();
					if (lFileVersion >= 1200)
					{
						return false;
					}

					info.m_objValue = "RF";
					return true;
				}
				// хэя
				string[] strList = {"RF","Analog IQ","DigRF 3G"};
				if (IsStringAgree((string)info.m_objValue, strList) == false)
				{
					return false;
				}
				// лнЧх
				if (string.Compare((string)info.m_objValue, "RF", true) != 0)
				{
					BaseMessageControl.SetLastErrorMessage(55);
					return false;
				}
			}
			return true;
		}

		// вшюЧвнReference Position
		protected virtual bool OnCheckParamsReferencePosition()
		{
			// Absent below version 1300 means the current MIN_TIME_FS parameter scaled by 100;
			// present values must fit within ±549755813888 before scaling.
			BaseDigitizeElementInfo info = GetParamElementInfo("ReferencePosition");
			if (info != null)
			{
				// д╟цхэя
				long lFileVersion;
				if (IsReadElement(info) == false)
				{
					lFileVersion = GetFileVersion();
					if (lFileVersion >= 1300)
					{
						return false;
					}

					info.m_objValue = 
						m_ParamCtrl.GetParamValue(
						(long)TIMING_PARAM_ITEM.MIN_TIME_FS) * info.m_nResolution;
					return true;
				}
				// хэя
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					-549755813888 * info.m_nResolution, 
					549755813888 * info.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнInternalGain
		protected virtual bool OnCheckParamsInternalGain()
		{
			// Resolution 10, so the bounds are −100 and 100 in stored units.
			BaseDigitizeElementInfo info = GetParamElementInfo("InternalGain");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				// -10.0 <= value <= +10.0
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					-10 * info.m_nResolution, 10 * info.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		// вшюЧвнTriggerPosition
		protected virtual bool OnCheckParamsTriggerPosition()
		{
			// Unlike ReferencePosition, an absent TriggerPosition fails for any file version.
			BaseDigitizeElementInfo info = GetParamElementInfo("TriggerPosition");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return false;
				}
				// хэя
				if (IsNumberInRange(info.m_strName, (long)info.m_objValue,
					-549755813888 * info.m_nResolution, 
					549755813888 * info.m_nResolution) == false)
				{
					return false;
				}
			}

			return true;
		}

		#region TestFunction
		/// <summary>
		/// дтрн╛╣╧ч╗╤O═y╟Ч
		/// </summary>
		/// <param name="info">дтрн╛╣╧ч╗╤</param>
		/// <returns>ц╡жояА≥вщ╚С (true:ц║РТь  false:$mål║тв)</returns>
		protected virtual bool IsReadElement(BaseDigitizeElementInfo info)
		{
			// A null entry counts as unread; both cases set message 38.
			if (info == null || info.m_bRead == false)
			{
				// л╙¤╝еъю╒┼щ╣╧т╧ЖцитезС
				BaseMessageControl.SetLastErrorMessage(38);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 0-9╞В═y╟Ч
		/// </summary>
		/// <param name="strValue">О═юРмЙ</param>
		/// <returns>ц╡жояА≥вщ╚С (true:0-9 false:$mål║тв)</returns>
		protected virtual bool IsNumber(string strValue)
		{
			// Needs at least two digits with at most one dot between them and no sign: "12", "1.5"
			// and "1000000.00" pass, "5" and "-1" fail.
			Regex gRegex = new Regex("^[0-9]+[.]?[0-9]+$");
			Match gMatch =  gRegex.Match(strValue);
			// хэяюбифгиацс─╟
			if (gMatch.Success == false)
			{
				// л╙¤╝еъю╒┼щ╣╧т╧ЖцитезС
				BaseMessageControl.SetLastErrorMessage(38);

				return false;
			}
			return true;
		}

		/// <summary>
		/// йрнд|геЕх 
		/// </summary>
		/// <param name="nValue">О═lЗГце</param>
		/// <param name="nMin">О═mёых</param>
		/// <param name="nMax">О═aСефы</param>
		/// <returns>ц╡жояА≥вщ╚С (true:цв]╦Цбеч0-8 false:ц╬йрнд|ехеэя)</returns>
		protected virtual bool IsNumberInRange(string strName, long nValue, long nMin, long nMax)
		{
			// ц╬йрнд|йтефТuбеЗискои═УръciёыННСМфАФ╟Бц║РТ
			// хэяэ имеъю╒цв]╦аефСцсу╞ееюРмЙ
			if (nValue < nMin || nValue > nMax)
			{
				// Bounds are inclusive; the message names the failing entry after the out-of-range
				// text.
				string strMessage 
					= ErrorControlCommon.GetErrorMessage(
					ErrorCode.Out_of_Range) 
					+ " [" + strName + "]";
				BaseMessageControl.SetLastErrorMessageOutofRange(strMessage);
				return false;
			}
			return true;
		}

		/// <summary>
		/// йрнд|геЕх (float)
		/// </summary>
		/// <param name="nValue">О═lЗГфч║Е</param>
		/// <param name="nMin">О═лЗГэ╗Ш</param>
		/// <param name="nMax">О═One═ц╣╩</param>
		/// <returns>ц╡жояА≥вщ╚С (true:ц╬йрнд| false:$mещфбйАФ╟Б0</returns>
		protected virtual bool IsNumberInRange(string strName, float nValue, float nMin, float nMax)
		{
			// ц╬йрнд|йтефТuбеЗискои═УръciёыННСМфАФ╟Бц║РТ
			// хэяэ имеъю╒цв]╦аефСцсу╞ееюРмЙ
			if (nValue < nMin || nValue > nMax)
			{
				// Same inclusive test for floats; infinity lies outside the float bounds and
				// fails.
				string strMessage 
					= ErrorControlCommon.GetErrorMessage(
					ErrorCode.Out_of_Range) 
					+ " [" + strName + "]";
				BaseMessageControl.SetLastErrorMessageOutofRange(strMessage);
				return false;
			}
			return true;
		}

		/// <summary>
		/// юРмЙО═геЕх
		/// </summary>
		/// <param name="strValue">йРйД</param>
		/// <param name="astrList">об©╗юмефюРмЙц┴[й╬╞Ь</param>
		/// <returns>true:ц╬йрнд| false:н╝йрнд|</returns>
		protected virtual bool IsStringAgree(string strValue, string[] astrList)
		{
			// ц╬йрнд|йтефСцсу╞юмефюРмЙц┴[й╬╞Ь
			// хэяэ имеъю╒цв]╦аефюРмЙц┴[й╬╞Ь
			for (int i = 0; i < astrList.Length; i++)
			{
				// Case-insensitive match; an empty value matches only when the list contains the
				// empty string.
				if (string.Compare(strValue, astrList[i], true) == 0)
				{
					return true;
				}
			}

			// Sets 38 on a miss; callers that need another message overwrite it afterwards, as the
			// span check does with 52.
			BaseMessageControl.SetLastErrorMessage(38);
			return false;
		}

		/// <summary>
		/// FileVersionюрмЙО═геЕх
		/// </summary>
		/// <param name="strValue">FileVersion О═юРмЙ</param>
		/// <returns>ц╡жояА≥вщ╚С (true:ц╬йрнд| false:н╝йрнд|)</returns>
		protected virtual bool IsFileVersion(string strValue)
		{
			// Four groups of digits, each separated by one or more dots.
			Regex gRegex = new Regex("^[0-9]+[.]+[0-9]+[.]+[0-9]+[.]+[0-9]+$");
			Match gMatch =  gRegex.Match(strValue);
			// хэяюбифгиацс─╟
			if (gMatch.Success == false)
			{
				// FileVersion╔Ё═y╟ЧпИыРЙэ╢х
				BaseMessageControl.SetLastErrorMessage(38);

				return false;
			}
			return true;
		}

		/// <summary>
		/// д╟цйRжЯ      
		/// </summary>
		/// <returns>д╟цйRжЯбц║РТefжЯ|xьюРмЙь (>0:д╟цйRжЯ)</returns>
		protected virtual long GetFileVersion()
		{
			long lVersion = 0;
			BaseDigitizeElementInfo info = GetHeaderElementInfo("FileVersion");
			if (info != null)
			{
				// д╟цхэя
				if (IsReadElement(info) == false)
				{
					return lVersion;
				}
				// хэя
				if (IsFileVersion((string)info.m_objValue) == false)
				{
					return lVersion;
				}
				lVersion = System.Convert.ToInt64(((string)info.m_objValue).Replace(".", ""));

			}
			return lVersion;
		}
		#endregion
		/// <summary>
		/// ънлЗцоты
		/// </summary>
		/// <param name="dValue">ънлЗцо╬йрнё╦ц║РТ</param>
		/// <param name="nDigits">ънлЗцо╬йрнё╦цсд╟цы╠</param>
		/// <returns>"ънлЗцо╬йрнё╦ц║РТ</returns>
		public double ToRoundDown(double dValue, int nDigits)
		{
			// Truncates toward zero at nDigits decimals: 3.456 with 1 gives 3.4, −3.456 with 1
			// gives −3.4, and 0 returns 0.
			double dCoef = System.Math.Pow(10, nDigits);

			if (dValue > 0)
			{
				return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef : System.Math.Ceiling(dValue * dCoef) / dCoef;
			}
			else
			{
				return System.Math.Ceiling(dValue * dCoef) / dCoef;
			}
		}
		#region ▓е╝звнйфЬжвнё

		/// <summary>
		/// ц║ПРцсу╞
		/// </summary>
		protected virtual void OnCreateFraqRateConvertTable()
		{
			// Rebuilds the span table; the first argument is the span key matched by
			// GetFreqConvertInfo, and every key is distinct, so each lookup has at most one hit.
			m_arFreqRateConvertTable.Clear();
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(1000, 2000, 1000, 2000, 2000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(2500, 5000, 2000, 5000, 5000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(5000, 10000, 5000, 10000, 10000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(10000, 20000, 10000, 20000, 20000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(25000, 50000, 20000, 50000, 50000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(50000, 100000, 50000, 100000, 100000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(100000, 200000, 100000, 200000, 200000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(250000, 500000, 200000, 500000, 500000, 1));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(500000, 1000000, 500000, 1000000, 1000000, 10));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(1000000, 2000000, 1000000, 2000000, 2000000, 10));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(2500000, 5000000, 2000000, 5000000, 5000000, 10));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(5000000, 10000000, 5000000, 10000000, 10000000, 100));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(10000000, 20000000, 10000000, 20000000, 20000000, 100));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(25000000, 50000000, 20000000, 50000000, 50000000, 100));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(31250000, 50000000, 20000000, 50000000, 50000000, 100));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(50000000, 100000000, 50000000, 100000000, 100000000, 1000));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(100000000, 200000000, 100000000, 200000000, 200000000, 1000));
			m_arFreqRateConvertTable.Add(new FreqConvertInfo(125000000, 200000000, 100000000, 200000000, 200000000, 1000));
		}

		/// <summary>
		/// ц║ПРп╗│Я
		/// </summary>
		/// <param name="nFreqSpan">hьэ╝тйн</param>
		/// <returns>ц║ПРй╚е: FreqConvertInfo, ё╝еъ: NULL</returns>
		public virtual FreqConvertInfo GetFreqConvertInfo(long nFreqSpan)
		{
			// Exact equality on the span; a span not in the table returns null, which
			// OnCheckParamsSamplingClock treats as no match.
			for(int nIndex = 0; nIndex < m_arFreqRateConvertTable.Count; nIndex++)
			{
				FreqConvertInfo freqConvertInfo = (FreqConvertInfo)m_arFreqRateConvertTable[nIndex];
				if (nFreqSpan == freqConvertInfo.m_nFreqSpan)
				{
					return freqConvertInfo;
				}
			}
			return null;
		}

		#endregion
	}
}
