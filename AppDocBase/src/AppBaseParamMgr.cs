/*
 * Holds the application's measurement parameters as one lazily created shared object. It fills the
 * parameter array with typed list, numeric and string entries and gives each its labels, default
 * and limits. It then attaches pre-change checks that can refuse a value and after-change
 * reactions. Most reactions read and write other parameters through the shared DocParamControl, so
 * one edit cascades: input level feeds real input level and reference level, and capture time mode
 * resets capture length, which then limits storage count. Many reactions act only while the
 * document's ProcStatus is Stop, and many checks act only when the notified id equals the
 * document's ParentID. Reference clock updates arrive through MessageHandler into ExtRefStatus,
 * which recomputes the reference clock display, the warm-up message and, through them, the SCPI
 * status conditions.
 */
using System;
using System.Collections;
using AppLibBase;
using AppMainPlatform;


namespace AppDocBase
{
	/// <summary>
	/// Summary description for AppBaseParam.
	/// </summary>
	public class AppBaseParamMgr : BaseParamMgr
	{
		//--------------------------------
		// static member variable
		//--------------------------------
		private static AppBaseParamMgr m_Instance = null;
		/// <summary>
		/// Factory that Instance() uses on its first call. Assign a different delegate before that
		/// call to have a derived manager built; after that call the cached instance is returned
		/// and the delegate is no longer consulted.
		/// </summary>
		public static AppBaseParamMgr.FactoryDelegate m_Factory = DefaultFactory;
		/// <summary>
		/// Signature shared by DefaultFactory and any replacement. Instance() passes the
		/// application document, its SaPlatform and BaseAppDefine.LOOP_MAX.
		/// </summary>
		public delegate AppBaseParamMgr FactoryDelegate
			(BaseDocument basedoc,  Platform platform, int loopMax);

		/// <summary>
		/// Lower carrier frequency limit in Hz. GetFreqMin returns it, and SetCommonParameter uses
		/// it as the FREQUENCY minimum.
		/// </summary>
		public static long FREQ_MIN		= 100000000;
		/// <summary>
		/// Upper carrier frequency limits in Hz, one per machine type; GetFreqMax picks one from
		/// the type SystemInfo reports.
		/// </summary>
		public static long MS2690A_FREQ_MAX = 6000000000 ;
		public static long MS2691A_FREQ_MAX = 13500000000 ;
		public static long MS2692A_FREQ_MAX = 26500000000 ;
		public static long OFFSET_FREQ  = 1600000;
		/// <summary>
		/// Real input level limits without the pre-amp. SetCommonParameter uses them for both input
		/// level entries, and OnPreAmpOnOffChanged restores them when the pre-amp is Off.
		/// </summary>
		public static long INPUT_LEVEL_MIN = -6000;
		public static long INPUT_LEVEL_MAX =  3000;
		/// <summary>
		/// Narrower real input level limits that OnPreAmpOnOffChanged applies while the pre-amp is
		/// On; the reference level limits are then rebuilt from them plus APP_PEAK_FACTOR.
		/// </summary>
		public static long INPUT_LEVEL_MIN_WITH_PREAMP = -8000;
		public static long INPUT_LEVEL_MAX_WITH_PREAMP =  1000;
		/// <summary>
		/// Default for both input level entries; the reference level default is this value plus
		/// BaseMeasDefine.APP_PEAK_FACTOR.
		/// </summary>
		public static long INPUT_LEVEL_INIT_VALUE = -1000;

		//--------------------------------
		// static member methods
		//--------------------------------
		private static AppBaseParamMgr DefaultFactory
			(BaseDocument basedoc,  Platform platform, int loopMax)
		{
			// Builds the plain base manager. The constructor is protected, so outside the class
			// hierarchy instances come only through Instance().
			return new AppBaseParamMgr(basedoc, platform, loopMax);
		}

		public static AppBaseParamMgr Instance()
		{
			if (m_Instance == null)
			{
				AppBaseDocument doc = AppBaseDocument.Instance();
				// m_Instance is assigned only after the factory returns, so a factory that throws
				// leaves it null and the next call tries again.
				m_Instance = m_Factory(doc, doc.SaPlatform,
					                   BaseAppDefine.LOOP_MAX);
			}
			return m_Instance;
		}

		/// <summary>
		/// Confirm external reference state
		/// </summary>
		[Flags]
		public enum REF_CLOCK_DISP
		{
			/// <summary>
			/// Values run 0 to 4 from NO_DISP to REF_EXT_UNLOCK and match the five labels of the
			/// REFERENCE_CLOCK list, where index 0 is an empty label. SetExternalReference writes
			/// one of these values as the list value.
			/// </summary>
			NO_DISP = 0,
			REF_INT,
			REF_EXT,
			REF_INT_UNLOCK,
			REF_EXT_UNLOCK,
			/// <summary>
			/// TERM is one past the last display state and has no label in the REFERENCE_CLOCK
			/// list.
			/// </summary>
			TERM,
		}

		// External reference information
		[Flags]
		public enum EXT_REF_INFO
		{
			/// <summary>
			/// Sequential values 0 to 2, with TERM following the two named states.
			/// </summary>
			INT = 0,
			AUTO,
			TERM,
		}

		//--------------------------------
		// Member variable
		//--------------------------------
		protected AppBaseDocument m_AppDoc;
		/// <summary>
		/// Last reference state received. It starts as Int and is read by SetExternalReference,
		/// GetExtRefDispNoExtRefAuto and EraseWarmUpLabel.
		/// </summary>
		protected MEAS_REFERENCE_INFO m_Stat = MEAS_REFERENCE_INFO.Int;
		public MEAS_REFERENCE_INFO ExtRefStatus
		{
			get {return m_Stat;}
			set {
				// Assigning an equal value does nothing. A different value is stored first, so
				// OnChangeStat computes the display and warm-up message from the new state.
				if (m_Stat != value)
				{
					m_Stat = value;
					OnChangeStat(0, null);
				}
			}
		}
		/// <summary>
		/// DocParamControl singleton. Callbacks use it to read and write values by DocParam.ID and
		/// to reach parameter objects by TagID index.
		/// </summary>
		protected DocParamControl m_ParamCtrl;
		/// <summary>
		/// True only while OnCaptureTimeChanged writes the default capture time length;
		/// OnCaptureTimeLengthChanged checks it to tell that write apart from a user edit.
		/// </summary>
		private bool m_ResettingCaptureTimeLength = false;

		//--------------------------------
		// Constructor
		//--------------------------------
		protected AppBaseParamMgr(BaseDocument basedoc,  Platform platform, int loopMax) :
			base(basedoc, platform, loopMax)
		{
			// The cast throws InvalidCastException unless the document is an AppBaseDocument.
			// m_AppDoc supplies ParentID, ProcStatus, MeasCtrl and MeasCtrlInfo to the callbacks.
			m_AppDoc = (AppBaseDocument)basedoc;

			m_ParamCtrl = DocParamControl.Instance();
			// Only caches the array here; no callbacks are attached until Initialize runs.
			SaParamArray = GetParamArray();
		}

		//-------------------------------
		// Method called from AppBaseDocumment
		//-------------------------------
		public override void Initialize()
		{
			// The base step runs before any hook of this class is attached, so nothing it does can
			// trigger them.
			base.Initialize();
			// set delegate
			SetParameterDelegate(SaParamArray);
			//append create digitize application
			CreatDigitizeApplicationNameTable();
		}

		//-------------------------------
		// Parameter initialize
		//-------------------------------
		public override void CreateParams(ParamBaseDoc[] paramArray)
		{
			// Base entries are created first, then each assignment below fills its own TagID slot
			// and replaces whatever was there. The object type chosen for a slot decides which
			// call SetCommonParameter must make for it: lists and device entries take
			// ParameterSetList, numbers ParameterSetNumVal, strings ParameterSetString. Warm-up
			// message and reference clock are stored at IniLevel.SYSTEM_INI; every other entry
			// here uses SaveModule.
			base.CreateParams(paramArray);
			
			// 101
			paramArray[(int)TagID.MEAS_STATUS] = new DocParamList((long)TagID.MEAS_STATUS, "Meas Status", false, false, IniLevel.SaveModule);

			// 102
			paramArray[(int)TagID.MEAS_MODE] = new DocParamList((long)TagID.MEAS_MODE, "Meas Mode", true, true, IniLevel.SaveModule);

			// 103
			paramArray[(int)TagID.WARM_UP_MESSAGE] = new DocParamNum((long)TagID.WARM_UP_MESSAGE, "Warm-Up Message", false, false, IniLevel.SYSTEM_INI);

			// 104
			paramArray[(int)TagID.REFERENCE_CLOCK] = new DocParamList((long)TagID.REFERENCE_CLOCK, "Reference Clock", false, false, IniLevel.SYSTEM_INI);

			// 105
			paramArray[(int)TagID.ACLR_TARGET] = new DocParamList((long)TagID.ACLR_TARGET, "ACP Target", true, true, IniLevel.SaveModule);

			// 106
			paramArray[(int)TagID.OBW_TARGET] = new DocParamList((long)TagID.OBW_TARGET, "OBW Target", true, true, IniLevel.SaveModule);

			// 107
			paramArray[(int)TagID.FREQUENCY] = new DocParamNum((long)TagID.FREQUENCY, "Carrier Frequency", true, true, IniLevel.SaveModule);

			// 108
			paramArray[(int)TagID.REAL_INPUT_LEVEL] = new DocParamNum((long)TagID.REAL_INPUT_LEVEL, "Real Input Level", false, false, IniLevel.SaveModule);

			// 109
			paramArray[(int)TagID.INPUT_LEVEL] = new DocParamNum((long)TagID.INPUT_LEVEL, "Input Level", true, true, IniLevel.SaveModule);

			// 111
			paramArray[(int)TagID.INPUT_LEVEL_OFFSET_ONOFF] = new DocParamList((long)TagID.INPUT_LEVEL_OFFSET_ONOFF, "Input Level Offset OnOff", true, true, IniLevel.SaveModule);

			// 112
			paramArray[(int)TagID.INPUT_LEVEL_OFFSET] = new DocParamNum((long)TagID.INPUT_LEVEL_OFFSET, "Offset Value", true, true, IniLevel.SaveModule);

			// 110
			paramArray[(int)TagID.PREAMP_ONOFF] = new DocParamList((long)TagID.PREAMP_ONOFF, "Pre-Amp OnOff", true, true, IniLevel.SaveModule);

			//120
			paramArray[(int)TagID.REFERENCE_LEVEL] = new DocParamNum((long)TagID.REFERENCE_LEVEL, "Reference Level", false, false, IniLevel.SaveModule);

			// 113
			paramArray[(int)TagID.STORAGE_MODE] = new DocParamList((long)TagID.STORAGE_MODE, "Storage Mode(Modulation)", true, true, IniLevel.SaveModule);

			// 114
			paramArray[(int)TagID.STORAGE_COUNT] = new DocParamNum((long)TagID.STORAGE_COUNT, "Storage Count(Modulation)", true, true, IniLevel.SaveModule);

			// 115
			paramArray[(int)TagID.MARKER] = new DocParamList((long)TagID.MARKER, "Marker", true, true, IniLevel.SaveModule);

			// 116
			paramArray[(int)TagID.TRIGGER_SWITCH] = new DocParamList((long)TagID.TRIGGER_SWITCH, "Trigger Switch", true, true, IniLevel.SaveModule);

			// 117
			paramArray[(int)TagID.TRIGGER_SOURCE] = new DocParamList((long)TagID.TRIGGER_SOURCE, "Trigger Source", true, true, IniLevel.SaveModule);

			// 118
			paramArray[(int)TagID.TRIGGER_SLOPE] = new DocParamList((long)TagID.TRIGGER_SLOPE, "Trigger Slope", true, true, IniLevel.SaveModule);

			// 119
			paramArray[(int)TagID.TRIGGER_DELAY] = new DocParamNum((long)TagID.TRIGGER_DELAY, "Trigger Delay", true, true, IniLevel.SaveModule);

			// 122
			paramArray[(int)TagID.TRIGGER_LEVEL_VIDEO] = new DocParamNum((long)TagID.TRIGGER_LEVEL_VIDEO, "Video Trigger Level", true, true, IniLevel.SaveModule);

			// 123
			paramArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO] = new DocParamNum((long)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO, "Wide IF Video Trigger Level", true, true, IniLevel.SaveModule);

			// 124
			paramArray[(int)TagID.CAPTURE_TIME_MODE] = new DocParamList((long)TagID.CAPTURE_TIME_MODE, "Capture Time", true, true, IniLevel.SaveModule);

			// 125
			paramArray[(int)TagID.CAPTURE_TIME_LENGTH] = new DocParamNum((long)TagID.CAPTURE_TIME_LENGTH, "Capture Time Length", true, true, IniLevel.SaveModule);

			// 126
			paramArray[(int)TagID.DIGITIZE_DEVICE] = new AppDocParamDevice((long)TagID.DIGITIZE_DEVICE, "Digitize Device", false, false, IniLevel.SaveModule);

			// 127
			paramArray[(int)TagID.DIGITIZE_FILE_NAME] = new DocParamString((long)TagID.DIGITIZE_FILE_NAME, "Digitize File Name", false, false, IniLevel.SaveModule);

			// 128
			paramArray[(int)TagID.OUTPUT_RATE] = new DocParamNum((long)TagID.OUTPUT_RATE, "Output Rate", true, true, IniLevel.SaveModule);

			// 129
			paramArray[(int)TagID.DIGITIZE_PROGLESS] = new DocParamNum((long)TagID.DIGITIZE_PROGLESS, "Digitize Progress", false, false, IniLevel.SaveModule);

			//130
			paramArray[(int)TagID.REPAY_STATUS] = new DocParamList((long)TagID.REPAY_STATUS, "Replay Status", false, false, IniLevel.SaveModule);

			//131
			paramArray[(int)TagID.REPLAY_ERROR_INFO] = new DocParamList((long)TagID.REPLAY_ERROR_INFO, "Replay Error Info", false, false, IniLevel.SaveModule); 

			//132
			paramArray[(int)TagID.REPLAY_CONDITION] = new DocParamList((long)TagID.REPLAY_CONDITION, "Replay Condition", false, false, IniLevel.SaveModule); 

			//133
			paramArray[(int)TagID.REPLAY_DEVICE] = new AppDocParamDevice((long)TagID.REPLAY_DEVICE, "Replay Device", true, true, IniLevel.SaveModule);

			//134
			paramArray[(int)TagID.REPLAY_APPLICATION] = new DocParamString((long)TagID.REPLAY_APPLICATION, "Replay Application", true, true, IniLevel.SaveModule);

			//135
			paramArray[(int)TagID.REPLAY_FILE_NAME] = new DocParamString((long)TagID.REPLAY_FILE_NAME, "Replay File Name", true, true, IniLevel.SaveModule); 

			//136
			paramArray[(int)TagID.REPLAY_DEVICE2] = new AppDocParamDevice((long)TagID.REPLAY_DEVICE2, "Replay Device(Processing)", true, true, IniLevel.SaveModule);

			//137
			paramArray[(int)TagID.REPLAY_APPLICATION2] = new DocParamString((long)TagID.REPLAY_APPLICATION2, "Replay Application(Processing)", true, true, IniLevel.SaveModule);

			//138
			paramArray[(int)TagID.REPLAY_CORRECTION] = new DocParamNum((long)TagID.REPLAY_CORRECTION, "Correction(Processing)", false, false, IniLevel.SaveModule);

			// 121
			paramArray[(int)TagID.SAVE_TYPE] = new DocParamList((long)TagID.SAVE_TYPE, "Save as Type", true, true, IniLevel.SaveModule);
			 
			// 140
			paramArray[(int)TagID.REFERENCE_POSITION] = new DocParamNum((long)TagID.REFERENCE_POSITION, "Reference Position", false, false, IniLevel.SaveModule);
			 
			// 141
			paramArray[(int)TagID.PRE_SAMPLING_POINT] = new DocParamNum((long)TagID.PRE_SAMPLING_POINT, "Pre Sampling Point", false, false, IniLevel.SaveModule);

			// 142
			paramArray[(int)TagID.POST_SAMPLING_POINT] = new DocParamNum((long)TagID.POST_SAMPLING_POINT, "Post Sampling Point", false, false, IniLevel.SaveModule);
			 
			// 143
			paramArray[(int)TagID.APP_FRAME] = new DocParamNum((long)TagID.APP_FRAME, "App Frame", false, false, IniLevel.SaveModule);

			// 144
			paramArray[(int)TagID.CAPTURE_SAMPLE_POINT] = new DocParamNum((long)TagID.CAPTURE_SAMPLE_POINT, "Capture Sample", false, false, IniLevel.SaveModule);

			// 145
			paramArray[(int)TagID.CAPTURE_SAMPLE_POINT2] = new DocParamNum((long)TagID.CAPTURE_SAMPLE_POINT2, "Converted Capture Sample", false, false, IniLevel.SaveModule);

			// 146
			paramArray[(int)TagID.REFERENCE_POSITION2] = new DocParamNum((long)TagID.REFERENCE_POSITION2, "Converted Reference Position", false, false, IniLevel.SaveModule);
 
			// 147
			paramArray[(int)TagID.PRE_SAMPLING_POINT2] = new DocParamNum((long)TagID.PRE_SAMPLING_POINT2, "Converted Pre Sampling Point", false, false, IniLevel.SaveModule);

			// 148
			paramArray[(int)TagID.POST_SAMPLING_POINT2] = new DocParamNum((long)TagID.POST_SAMPLING_POINT2, "Converted Post Sampling Point", false, false, IniLevel.SaveModule);

			// 149
			paramArray[(int)TagID.REPLAY_FORMAT] = new DocParamList((long)TagID.REPLAY_FORMAT, "Replay Format", false, false, IniLevel.SaveModule);

			// 150
			paramArray[(int)TagID.REPLAY_INTERNAL_GAIN] = new DocParamNum((long)TagID.REPLAY_INTERNAL_GAIN, "Replay Internal Gain", false, false, IniLevel.SaveModule);

			// 139
			paramArray[(int)TagID.SWEEP_TIME] = new DocParamList((long)TagID.SWEEP_TIME, "Frequency Span", false, false, IniLevel.SaveModule);

		}

		// Set common parameter
		public override void SetCommonParameter(ParamBase[] paramArray)
		{
			// Does nothing for a null array or one longer than BaseAppDefine.PARAM_MAX. Otherwise
			// it builds the label tables, then gives every parameter its label, default and
			// limits.
			if (paramArray != null && paramArray.Length <= BaseAppDefine.PARAM_MAX)
			{
				// Sized by the number of OnOffEnum values and filled by enum value, so each
				// label's index matches the value stored for On or Off.
				string[] int1 = new string[Enum.GetValues(typeof(OnOffEnum)).Length];
					int1[(int) OnOffEnum.On  ] = "On";
					int1[(int) OnOffEnum.Off ] = "Off";

				string[] int2 = new String[2];
					int2[0] = "Idle";
					int2[1] = "Measuring";

				// MEAS_MODE's default of 1 below selects Continuous from this table.
				string[] int3 = new String[2];
					int3[0] = "Single";
					int3[1] = "Continuous";

				// Index order follows REF_CLOCK_DISP, so NO_DISP shows nothing and each value
				// written by SetExternalReference selects its matching text.
				string[] int4 = new String[5];
					int4[0] = "";
					int4[1] = "Ref.Int";
					int4[2] = "Ref.Ext";
					int4[3] = "Ref.Int Unlock";
					int4[4] = "Ref.Ext Unlock";

				// Shared by the ACP and OBW target lists, both of which default to index 1.
				string[] int5 = new String[2];
					int5[0] = "FFT";
					int5[1] = "SWEP";
			
				// Storage mode labels; STORAGE_MODE below defaults to index 0.
				string[] int6 = new String[3];
					int6[0] = "Off";
					int6[1] = "Average";
					int6[2] = "Average & Max";

				// Arrays sized by an enum's TERM and filled through its values keep each label at
				// the value that callbacks compare against, such as TriggerSourceEnum.Video set by
				// PreChangeTriggerLevelVideo.
				string[] int7 = new String[(int)DocParamDevice.TriggerSourceEnum.TERM];
					int7[(int)DocParamDevice.TriggerSourceEnum.External] = "External";
					int7[(int)DocParamDevice.TriggerSourceEnum.SGMarker] = "SG Marker";
					int7[(int)DocParamDevice.TriggerSourceEnum.Video] = "Video";
					int7[(int)DocParamDevice.TriggerSourceEnum.WideIfVideo] = "Wide IF Video";

				string[] int8 = new String[(int)DocParamDevice.TriggerSlopeEnum.TERM];
					int8[(int)DocParamDevice.TriggerSlopeEnum.Positive] = "Rise";
					int8[(int)DocParamDevice.TriggerSlopeEnum.Negative] = "Fall";

				string[] int9 = new String[(int)DocParamDevice.CaptureTimeModeEnum.TERM];
					int9[(int)DocParamDevice.CaptureTimeModeEnum.AUTO] = "Auto";
					int9[(int)DocParamDevice.CaptureTimeModeEnum.MANUAL] = "Manual";

				// Drive names come from FileControl. The digitize device and both replay device
				// lists share them, and each defaults to FileControl.DefaultDriveIndex.
				string[] int10 = FileControl.DriveNameAll;

				string[] int11 = new String[2];
					int11[0] = "Normal";
					int11[1] = "Abnormal";

				string[] int12 = new String[2];
					int12[0] = "Normal";
					int12[1] = "Level Over";
			
				// File type labels for SAVE_TYPE, which defaults to index 0.
				string[] int13 = new String[2];
					int13[0] = "xml";
					int13[1] = "csv";

				// These numeric strings become the SWEEP_TIME list. OnFreqSpanChanged parses the
				// selected entry with Convert.ToInt64, so each entry must stay plain integer text.
				string[] int14 = new String[(int)DocParamDevice.OutputRateEnum.TERM];
					int14[(int)DocParamDevice.OutputRateEnum.Output1000]		= "1000";
					int14[(int)DocParamDevice.OutputRateEnum.Output2500]		= "2500";
					int14[(int)DocParamDevice.OutputRateEnum.Output5000]		= "5000";
					int14[(int)DocParamDevice.OutputRateEnum.Output10000]		= "10000";
					int14[(int)DocParamDevice.OutputRateEnum.Output25000]		= "25000";
					int14[(int)DocParamDevice.OutputRateEnum.Output50000]		= "50000";
					int14[(int)DocParamDevice.OutputRateEnum.Output100000]		= "100000";
					int14[(int)DocParamDevice.OutputRateEnum.Output250000]		= "250000";
					int14[(int)DocParamDevice.OutputRateEnum.Output500000]		= "500000";
					int14[(int)DocParamDevice.OutputRateEnum.Output1000000]		= "1000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output2500000]		= "2500000";
					int14[(int)DocParamDevice.OutputRateEnum.Output5000000]		= "5000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output10000000]	= "10000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output25000000]	= "25000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output31250000]	= "31250000";
					int14[(int)DocParamDevice.OutputRateEnum.Output50000000]	= "50000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output100000000]	= "100000000";
					int14[(int)DocParamDevice.OutputRateEnum.Output125000000]	= "125000000";

				string[] int15 = new String[(int)DocParamDevice.ReplayFormatEnum.TERM];
					int15[(int)DocParamDevice.ReplayFormatEnum.Float] = "Float";
					int15[(int)DocParamDevice.ReplayFormatEnum.Int8] = "Int8";
					int15[(int)DocParamDevice.ReplayFormatEnum.Int16] = "Int16";
					int15[(int)DocParamDevice.ReplayFormatEnum.Int32] = "Int32";

				// Replay status labels. PreChangeReplayStatus acts on Replaying and Off and lets
				// Stopping through with no call.
				string[] int16 = new String[(int)DocParamDevice.ReplayStatusEnum.TERM];
					int16[(int)DocParamDevice.ReplayStatusEnum.Off] = "Off";
					int16[(int)DocParamDevice.ReplayStatusEnum.Replaying] = "Replaying";
					int16[(int)DocParamDevice.ReplayStatusEnum.Stopping] = "Stopping";


				// ParameterSetList takes a label, a flag, the default index, minimum 0, maximum
				// index of length minus 1, then the label table, so the limits always cover
				// exactly the table.
				paramArray[(int) TagID.MEAS_STATUS      ].ParameterSetList   ("Meas Status", true,     0,   0, int2.Length - 1,   int2);
				paramArray[(int) TagID.MEAS_MODE        ].ParameterSetList   ("Meas Mode", true,     1,   0, int3.Length - 1,   int3);
				// ParameterSetNumVal takes a label, a flag, the default, minimum, maximum, one
				// further number and a unit. WARM_UP_MESSAGE runs from 0 to 1, and
				// EraseWarmUpLabel later writes it.
				paramArray[(int) TagID.WARM_UP_MESSAGE  ].ParameterSetNumVal ("Warm-Up Message", true,     1,   0,                   1,    1, "");
				paramArray[(int) TagID.REFERENCE_CLOCK  ].ParameterSetList   ("Reference Clock", false,    0,   0, int4.Length - 1,   int4);
				paramArray[(int) TagID.ACLR_TARGET      ].ParameterSetList   ("ACP Target", false,    1,   0, int5.Length - 1,   int5);
				paramArray[(int) TagID.OBW_TARGET       ].ParameterSetList   ("OBW Target", false,    1,   0, int5.Length - 1,   int5);
				// The limits are computed once, here, from GetFreqMin and GetFreqMax. GetFreqMax
				// returns 0 for an unrecognized machine type, which puts the maximum below
				// FREQ_MIN.
				paramArray[(int) TagID.FREQUENCY        ].ParameterSetNumVal ("Carrier Frequency", false,    2010000000, GetFreqMin(), GetFreqMax(), 1, "Hz");
				// REAL_INPUT_LEVEL and INPUT_LEVEL start equal; they differ by the offset only
				// while INPUT_LEVEL_OFFSET_ONOFF is On.
				paramArray[(int) TagID.REAL_INPUT_LEVEL ].ParameterSetNumVal ("Input Level", false,    INPUT_LEVEL_INIT_VALUE, INPUT_LEVEL_MIN, INPUT_LEVEL_MAX, 100, "dBm");
				paramArray[(int) TagID.INPUT_LEVEL      ].ParameterSetNumVal ("Input Level", false,    INPUT_LEVEL_INIT_VALUE, INPUT_LEVEL_MIN, INPUT_LEVEL_MAX, 100, "dBm");
				paramArray[(int) TagID.INPUT_LEVEL_OFFSET_ONOFF].ParameterSetList("Offset", false,    1,   0, int1.Length - 1,   int1);
				paramArray[(int) TagID.INPUT_LEVEL_OFFSET ].ParameterSetNumVal("Offset Value", true,     0, -9999,   9999,  100, "dB");
				paramArray[(int) TagID.PREAMP_ONOFF     ].ParameterSetList    ("Pre-Amp", false,    1,   0, int1.Length - 1,   int1);
				// Default and limits are the input level ones shifted by APP_PEAK_FACTOR.
				// OnInputLevelChanged, OnReferenceLevelChanged and OnPreAmpOnOffChanged keep that
				// same relation later.
				paramArray[(int) TagID.REFERENCE_LEVEL  ].ParameterSetNumVal ("Reference Level", false,    INPUT_LEVEL_INIT_VALUE + BaseMeasDefine.APP_PEAK_FACTOR,
					INPUT_LEVEL_MIN + BaseMeasDefine.APP_PEAK_FACTOR, INPUT_LEVEL_MAX + BaseMeasDefine.APP_PEAK_FACTOR, 100, "dBm");
				paramArray[(int) TagID.STORAGE_MODE     ].ParameterSetList   ("Storage Mode", false,    0,   0, int6.Length - 1,   int6);
				// OnSetStorage overwrites these storage count limits whenever the capture time
				// settings change.
				paramArray[(int) TagID.STORAGE_COUNT    ].ParameterSetNumVal ("Storage Count", false,   10,   2,        9999,    1, "");
				paramArray[(int) TagID.MARKER           ].ParameterSetList   ("Marker", false,    0,   0, int1.Length - 1,   int1);
				paramArray[(int) TagID.TRIGGER_SWITCH   ].ParameterSetList   ("Trigger Switch", false,    1,   0, int1.Length - 1,   int1);
				paramArray[(int) TagID.TRIGGER_SOURCE   ].ParameterSetList   ("Trigger Source", false,    0,   0, int7.Length - 1,   int7);
				paramArray[(int) TagID.TRIGGER_SLOPE    ].ParameterSetList   ("Trigger Slope", false,    0,   0, int8.Length - 1,   int8);
				paramArray[(int) TagID.TRIGGER_DELAY    ].ParameterSetNumVal ("Trigger Delay", false,    0,  -500000000, 500000000, 1000000000, "s");
				// These video trigger limits shift together with the wide IF ones in
				// OnSetTriggerLevelOffset when the input level offset changes.
				paramArray[(int) TagID.TRIGGER_LEVEL_VIDEO].ParameterSetNumVal("Video Trigger Level", false, -40,  -150,          50,    1, "dBm");
				paramArray[(int) TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].ParameterSetNumVal("Wide IF Video Trigger Level", false, -20,  -60,          50,    1, "dBm");
				paramArray[(int) TagID.CAPTURE_TIME_MODE].ParameterSetList   ("Capture Time", false,    0,   0, int9.Length - 1,   int9);
				// Capture time length runs from 1 to 200. MANUAL mode with length 1 makes
				// OnSetStorage force storage Off.
				paramArray[(int) TagID.CAPTURE_TIME_LENGTH].ParameterSetNumVal("Capture Time Length", true,     1,   1,             200,    1, "Frame");
				paramArray[(int) TagID.DIGITIZE_DEVICE  ].ParameterSetList   ("Device", false,    FileControl.DefaultDriveIndex,     0, int10.Length - 1,  int10);
				// File name and application strings all receive the same last argument. File names
				// take 0 and 32 as their numeric bounds and application names take 0 and 128.
				paramArray[(int) TagID.DIGITIZE_FILE_NAME].ParameterSetString("File Name", false, "", 0, 32, "\\/:*?<>|\"");
				paramArray[(int) TagID.OUTPUT_RATE      ].ParameterSetNumVal ("Output Rate", false, 50000000, 20000000, 50000000, 1, "Hz");
				// The minimum of -1 lies below the 0 to 100 percent span, and the parameter starts
				// there.
				paramArray[(int) TagID.DIGITIZE_PROGLESS].ParameterSetNumVal ("Digitize Progress", false,    -1, -1, 100, 1, "%");
				paramArray[(int) TagID.REPAY_STATUS     ].ParameterSetList   ("Replay Status", false,    0,   0, int16.Length - 1,   int16);
				paramArray[(int) TagID.REPLAY_ERROR_INFO].ParameterSetList   ("Replay Error Info", false,    0,   0, int11.Length - 1,   int11); 
				paramArray[(int) TagID.REPLAY_CONDITION ].ParameterSetList   ("Replay Condition", false,    0,   0, int12.Length - 1,   int12); 
				paramArray[(int) TagID.REPLAY_DEVICE    ].ParameterSetList   ("Device", true,    FileControl.DefaultDriveIndex,     0, int10.Length - 1,  int10);
				// The first replay application defaults to a non-empty name, while
				// REPLAY_APPLICATION2 below defaults to an empty string.
				paramArray[(int) TagID.REPLAY_APPLICATION].ParameterSetString("Replay Application", true,    "Signal Analyzer", 0, 128, "\\/:*?<>|\"");
				paramArray[(int) TagID.REPLAY_FILE_NAME ].ParameterSetString ("File Name", true,  "", 0, 32, "\\/:*?<>|\""); 
				paramArray[(int) TagID.REPLAY_DEVICE2   ].ParameterSetList   ("Device", true,    FileControl.DefaultDriveIndex,     0, int10.Length - 1,  int10);
				paramArray[(int) TagID.REPLAY_APPLICATION2].ParameterSetString("Replay Application", true,    "", 0, 128, "\\/:*?<>|\"");
				// Several numeric entries below take the whole long range as their limits.
				paramArray[(int) TagID.REPLAY_CORRECTION].ParameterSetNumVal ("Correction", false, 0, long.MinValue, long.MaxValue, 1000,  "dB");
				paramArray[(int) TagID.SAVE_TYPE        ].ParameterSetList   ("Save as Type", false, 0, 0, int13.Length - 1, int13);
				// Sample-count defaults for the capture window. OnSetCaptureSample combines
				// APP_FRAME, PRE_SAMPLING_POINT and POST_SAMPLING_POINT with the capture length,
				// and OnFreqSpanChanged rescales all three from their stored defaults.
				paramArray[(int) TagID.REFERENCE_POSITION].ParameterSetNumVal("Reference Position", false, 50000, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.PRE_SAMPLING_POINT].ParameterSetNumVal("Pre Sampling Point", false, 50000, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.POST_SAMPLING_POINT].ParameterSetNumVal("Post Sampling Point", false, 50000, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.APP_FRAME        ].ParameterSetNumVal("App Frame", false, 500000, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.CAPTURE_SAMPLE_POINT].ParameterSetNumVal("Capture Sample", false, 0, long.MinValue, long.MaxValue, 1, "Sample");
				// The converted counterparts start at 0, except POST_SAMPLING_POINT2; no callback
				// in this class writes them.
				paramArray[(int) TagID.CAPTURE_SAMPLE_POINT2].ParameterSetNumVal("Converted Capture Sample", false, 0, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.REFERENCE_POSITION2].ParameterSetNumVal("Converted Reference Position", false, 0, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.PRE_SAMPLING_POINT2].ParameterSetNumVal("Converted Pre Sampling Point", false, 0, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.POST_SAMPLING_POINT2].ParameterSetNumVal("Converted Post Sampling Point", false, 1000000, long.MinValue, long.MaxValue, 1, "Sample");
				paramArray[(int) TagID.REPLAY_FORMAT    ].ParameterSetList   ("Replay Format", false, (int)DocParamDevice.ReplayFormatEnum.Float, 0, int15.Length - 1, int15);
				paramArray[(int) TagID.REPLAY_INTERNAL_GAIN].ParameterSetNumVal("Replay Internal Gain", false, 0, long.MinValue, long.MaxValue, 10, "");
				// The default index is SweepTimeEnum.SpanAuto, into the int14 strings.
				// OnFreqSpanChanged takes the entry at SWEEP_TIME's BaseDefault as the reference
				// span for rescaling.
				paramArray[(int) TagID.SWEEP_TIME       ].ParameterSetList   ("Frequency Span", false, (int)DocParamDevice.SweepTimeEnum.SpanAuto, 0, int14.Length - 1, int14);
			}
		}

		public override ReturnStatus MessageHandler(DocMsg msg)
		{
			// The base handler runs first and its status is returned unchanged; this override only
			// adds a reaction to reference clock data.
			ReturnStatus rv = base.MessageHandler (msg);

			DocMsgKind kind = msg.SaDocMsgKind;
			switch(kind) 
			{
				case DocMsgKind.DATA:
				{
					switch (msg.Type)
					{ 
						// A null payload is ignored. Otherwise the payload is cast to
						// MEAS_REFERENCE_INFO, and ExtRefStatus reacts only if the state actually
						// changed.
						case DocMsgType.DATA_REFCLOCK_UPDATE:
							if (msg.Obj != null) 
							{
								ExtRefStatus = (MEAS_REFERENCE_INFO)msg.Obj;
							}
							break;
					}
					break;
				}
			}
			return rv;
		}


		#region Parameter delegate method
		//---------------------------------
		// Setting the parameter delegate 
		//---------------------------------
		//Common
		protected virtual void SetParameterDelegate(ParamBase[] paramArray)
		{
			// All hooks are attached to SaParamArray entries. Before-notifications return a bool,
			// and the handlers return false to refuse a value, usually recording a last error
			// message as well.
			SaParamArray[(int)TagID.FREQUENCY].AddBeforeNotification(PreChangeCarrierFreq);
			SaParamArray[(int)TagID.PREAMP_ONOFF].AddBeforeNotification(PreChangePreAmpOnOff);
			SaParamArray[(int)TagID.TRIGGER_SOURCE].AddBeforeNotification(PreChangeTriggerSource);
			SaParamArray[(int)TagID.TRIGGER_SLOPE].AddBeforeNotification(PreChangeTriggerSlope);
			SaParamArray[(int)TagID.TRIGGER_DELAY].AddBeforeNotification(PreChangeTriggerDelay);
			SaParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].AddBeforeNotification(PreChangeTriggerLevelVideo);
			SaParamArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].AddBeforeNotification(PreChangeTriggerLevelWideIfVideo);
			SaParamArray[(int)TagID.STORAGE_MODE].AddBeforeNotification(PreChangeStorageMode);
			SaParamArray[(int)TagID.STORAGE_COUNT].AddBeforeNotification(PreChangeStorageCount);
			SaParamArray[(int)TagID.REPAY_STATUS].AddBeforeNotification(PreChangeReplayStatus);

			// After-notifications react to accepted values. Some parameters carry several, such as
			// FREQUENCY and REPAY_STATUS, which also have before-notifications.
			// PARAM_ID_REFERENCE_CLOCK runs OnChangeStat, the same path the ExtRefStatus setter
			// uses.
			SaParamArray[(int)TagID.PARAM_ID_REFERENCE_CLOCK].AddAfterNotification(OnChangeStat);
			SaParamArray[(int)TagID.MEAS_STATUS].AddAfterNotification(OnMeasStatusChanged);
			SaParamArray[(int)TagID.WARM_UP_MESSAGE].AddAfterNotification(OnWarmUpDispChanged);
			SaParamArray[(int)TagID.REFERENCE_CLOCK].AddAfterNotification(OnRefClockDispChanged);
			SaParamArray[(int)TagID.FREQUENCY].AddAfterNotification(OnCarrierFreqChanged);
			SaParamArray[(int)TagID.INPUT_LEVEL].AddAfterNotification(OnInputLevelChanged);
			SaParamArray[(int)TagID.INPUT_LEVEL_OFFSET_ONOFF].AddAfterNotification(OnInputLevelOffsetOnOffChanged);
			SaParamArray[(int)TagID.INPUT_LEVEL_OFFSET].AddAfterNotification(OnInputLevelOffsetChanged);
			SaParamArray[(int)TagID.PREAMP_ONOFF].AddAfterNotification(OnPreAmpOnOffChanged);
			SaParamArray[(int)TagID.REFERENCE_LEVEL].AddAfterNotification(OnReferenceLevelChanged);
			SaParamArray[(int)TagID.CAPTURE_TIME_MODE].AddAfterNotification(OnCaptureTimeChanged);
			SaParamArray[(int)TagID.CAPTURE_TIME_LENGTH].AddAfterNotification(OnCaptureTimeLengthChanged);
			SaParamArray[(int)TagID.REPAY_STATUS].AddAfterNotification(OnReplayStatusChanged);
			SaParamArray[(int)TagID.SWEEP_TIME].AddAfterNotification(OnFreqSpanChanged);
			SaParamArray[(int)TagID.APP_FRAME].AddAfterNotification(OnAppFrameChanged);
			SaParamArray[(int)TagID.PRE_SAMPLING_POINT].AddAfterNotification(OnPreSamplingPointChanged);
			SaParamArray[(int)TagID.POST_SAMPLING_POINT].AddAfterNotification(OnPostSamplingPointChanged);

			// Each parameter listed here also reports its id to the measurement control info,
			// which marks that info enabled again.
			SaParamArray[(int)TagID.MEAS_MODE].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.FREQUENCY].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.REAL_INPUT_LEVEL].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.INPUT_LEVEL_OFFSET_ONOFF].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.INPUT_LEVEL_OFFSET].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.PREAMP_ONOFF].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.STORAGE_MODE].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.STORAGE_COUNT].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.MARKER].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.TRIGGER_SWITCH].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.TRIGGER_SOURCE].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.TRIGGER_SLOPE].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.TRIGGER_DELAY].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.CAPTURE_TIME_MODE].AddAfterNotification(SetMeasureControlInfo);
			SaParamArray[(int)TagID.CAPTURE_TIME_LENGTH].AddAfterNotification(SetMeasureControlInfo);
		}
		//---------------------------------
		// Frequency
		//---------------------------------
		protected virtual bool PreChangeCarrierFreq(long id, object newvalue)
		{
			// Always returns true: the ParentID test changes nothing, so this check never refuses
			// a frequency.
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			return rv;
		}

		// Pre-AMP ON/OFF
		protected virtual bool PreChangePreAmpOnOff(long id, object newvalue)
		{
			// A change notified with an id other than the document's ParentID passes unchecked;
			// most pre-change handlers below follow the same pattern.
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			// Without the Preamp hardware option, every pre-amp change is refused, including one
			// to Off, and the preamp-disabled message is recorded.
			if (!SystemInfo.Instance().GetHardOption(HARD_OPTION.Preamp))
			{
				rv = false;
				BaseMessageControl.SetLastErrorMessage((int)BaseMessageID.MSG_PREAMP_DISABLE);
			}
			return rv;
		}

		// Trigger Source
		protected virtual bool PreChangeTriggerSource(long id, object newvalue)
		{
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			// Only SGMarker depends on the WIDE_IF option, and newvalue must be a boxed long for
			// this cast. Any accepted source also turns the trigger switch on through
			// SetTriggerSwitch.
			if (!SystemInfo.Instance().GetHardOption(HARD_OPTION.WIDE_IF)
				&& (long)newvalue == (int)DocParamDevice.TriggerSourceEnum.SGMarker)
			{
				rv = false;
				BaseMessageControl.SetLastErrorMessage((int)BaseMessageID.MSG_SG_MARKER_DISABLE);
			}
			else
			{
				SetTriggerSwitch();
			}

			return rv;
		}

		// Trigger Slope
		protected virtual bool PreChangeTriggerSlope(long id, object newvalue)
		{
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			// The slope value itself is not checked; any accepted change turns the switch on while
			// stopped.
			SetTriggerSwitch();

			return rv;
		}

		// Trigger Delay
		protected virtual bool PreChangeTriggerDelay(long id, object newvalue)
		{
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			SetTriggerSwitch();

			return rv;
		}

		// Trigger Level Video
		protected virtual bool PreChangeTriggerLevelVideo(long id, object newvalue)
		{
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			// While not stopped, the level change is accepted without any side effect.
			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return rv;

			// Editing the video level while stopped also selects Video as the trigger source, then
			// switches triggering on.
			m_ParamCtrl.SetParamValue(DocParam.ID.TRIGGER_SOURCE,
				(long)DocParamDevice.TriggerSourceEnum.Video);

			SetTriggerSwitch();

			return rv;
		}

		// Trigger Level Wide IF Video
		protected virtual bool PreChangeTriggerLevelWideIfVideo(long id, object newvalue)
		{
			bool rv = true;
			if (m_AppDoc.ParentID != id)
				return rv;

			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return rv;

			// Likewise, editing the wide IF video level while stopped selects WideIfVideo as the
			// source.
			m_ParamCtrl.SetParamValue(DocParam.ID.TRIGGER_SOURCE,
				(long)DocParamDevice.TriggerSourceEnum.WideIfVideo);

			SetTriggerSwitch();

			return rv;
		}

		// Storage Mode
		protected virtual bool PreChangeStorageMode(long id, object newvalue)
		{
			if (m_AppDoc.ParentID != id)
				return true;

			// While not stopped, storage edits are always accepted; while stopped, IsEnableStorage
			// decides.
			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return true;

			return IsEnableStorage();
		}
		
		// Storage Count
		protected virtual bool PreChangeStorageCount(long id, object newvalue)
		{
			if (m_AppDoc.ParentID != id)
				return true;

			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return true;

			return IsEnableStorage();
		}
		
		/// <summary>
		/// Refuses only MANUAL capture mode with a length of exactly 1, recording the matching
		/// error; OnSetStorage forces storage Off in that same case. For example, MANUAL with
		/// length 3 returns true.
		/// </summary>
		protected virtual bool IsEnableStorage()
		{
			// Capture Time == MANUAL && Capture Time Length == 1
			long time_mode = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_MODE);
			long time_len  = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_LENGTH);
			if (time_mode == (long)DocParamDevice.CaptureTimeModeEnum.MANUAL 
				&& time_len == (long) 1)
			{
				BaseMessageControl.SetLastErrorMessage((int)BaseMessageID.MSG_CAPTURETIME_MANUAL_STORAGE);
				return false;
			}

			return true;
		}
		#endregion

		#region Parameter callback method

		//-------------------------------
		// Carrier Frequency 
		//-------------------------------
		protected virtual void OnCarrierFreqChanged(long id, object newvalue)
		{}

		// Input Level
		protected virtual void OnInputLevelChanged(long id, object newvalue)
		{
			// Derives the real level from the displayed one. With the offset On, INPUT_LEVEL -1000
			// and offset 500 give REAL_INPUT_LEVEL -1500 and a reference level of -1500 plus
			// APP_PEAK_FACTOR. With the offset Off, both follow INPUT_LEVEL directly.
			long inputLevel  = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL);
			long offsetOn    = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF);
			long offsetValue = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET);
			// Consider offset value
			if (offsetOn == (long) OnOffEnum.On)
			{
				// The reference level is then written with SetParamValueWithoutDoDelegate. If that
				// write ran REFERENCE_LEVEL's after-notifications, OnReferenceLevelChanged would
				// write INPUT_LEVEL back and the two handlers would trigger each other.
				inputLevel -= offsetValue;
			}
			// Set Real Input Level
			m_ParamCtrl.SetParamValue(DocParam.ID.REAL_INPUT_LEVEL, inputLevel);
			// Set Reference Level
			m_ParamCtrl.SetParamValueWithoutDoDelegate(DocParam.ID.REFERENCE_LEVEL,
				inputLevel + BaseMeasDefine.APP_PEAK_FACTOR);
		}

		// Input Level Offset On/Off
		protected virtual void OnInputLevelOffsetOnOffChanged(long id, object newvalue)
		{
			// The offset stays 0 while Off, so the input level and its limits are copied straight
			// from REAL_INPUT_LEVEL.
			long offsetValue = 0;	// Offset Value [dB]
			long offsetOn    = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF);

			DocParamNum realInputLevel = (DocParamNum)SaParamArray[(int)TagID.REAL_INPUT_LEVEL];
			DocParamNum inputLevel     = (DocParamNum)SaParamArray[(int)TagID.INPUT_LEVEL];

			// Offset On
			if (offsetOn == (long) OnOffEnum.On)
			{
				offsetValue = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET);
			}
			// Set Input Level
			inputLevel.Value  = realInputLevel.Value + offsetValue;
			// Shifting Min and Max along with Value keeps INPUT_LEVEL's range equal to the real
			// range plus the offset. A real range of -6000 to 3000 with offset 500 becomes -5500
			// to 3500.
			inputLevel.Min    = realInputLevel.Min   + offsetValue;
			inputLevel.Max    = realInputLevel.Max   + offsetValue;

			// Trigger level limits are realigned after the input level, for the new offset state.
			OnSetTriggerLevelOffset();

		}

		// Input Level Offset Value
		protected virtual void OnInputLevelOffsetChanged(long id, object newvalue)
		{
			// The offset moves the input level only while stopped; the trigger levels below are
			// realigned in every state.
			if (m_AppDoc.ProcStatus == APP_PROCESS_STATUS.Stop)
			{
				if (m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF)  
					== (long) OnOffEnum.Off)
				{
					// With the switch Off, it is turned On instead. That switch's
					// after-notification, OnInputLevelOffsetOnOffChanged, applies the offset
					// value.
					m_ParamCtrl.SetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF, (long) OnOffEnum.On);
				}
				else
				{
					// With the switch already On, the value and both limits are shifted here
					// directly, with the same arithmetic as OnInputLevelOffsetOnOffChanged.
					long offsetValue = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET);

					// Set Input Level
					DocParamNum realInputLevel = (DocParamNum)SaParamArray[(int)TagID.REAL_INPUT_LEVEL];
					DocParamNum inputLevel     = (DocParamNum)SaParamArray[(int)TagID.INPUT_LEVEL];

					inputLevel.Value  = realInputLevel.Value + offsetValue;
					inputLevel.Min    = realInputLevel.Min   + offsetValue;
					inputLevel.Max    = realInputLevel.Max   + offsetValue;
				}
			}

			OnSetTriggerLevelOffset();
		}

		/// <summary>
		/// Shifts the video and wide IF video trigger levels, with their limits, so that the video
		/// maximum equals VIDEO_TRIGGER_LEVEL_MAX plus the offset divided by 100, or plus 0 when
		/// the offset is Off. The shift is measured from the current maximum, so a repeat call with
		/// unchanged settings shifts by 0. An offset of 1000 moves everything up by 10, and
		/// switching it Off later moves everything back by 10. Both parameters use the difference
		/// taken from the video maximum.
		/// </summary>
		protected virtual void OnSetTriggerLevelOffset()
		{
			long offsetOn    = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF);
			long offsetValue = 0;	// Offset Value [dB]
			// Offset On
			if (offsetOn == (long) OnOffEnum.On)
			{
				// Integer division drops the remainder, so an offset of 150 contributes 1.
				offsetValue = (long) (m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET) / 100);
			}

			long triggerLevelVideoMax = (long) m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].ObjMax;	// Trigger Level (Video) Max [dBm]
			long triggerLevelVideoDef = BaseAppDefine.VIDEO_TRIGGER_LEVEL_MAX + offsetValue;					// Trigger Level (Video) after Setting
			long offsetDifference     = triggerLevelVideoDef - triggerLevelVideoMax;							// The difference between MAX and Default

			// Max, min and value all move by the same difference, so the range width and the
			// value's position within it are kept.
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].ObjMax = (long) m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].ObjMax + offsetDifference;
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].ObjMin = (long) m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_VIDEO].ObjMin + offsetDifference;
			m_ParamCtrl.SetParamValue(DocParam.ID.TRIGGER_LEVEL_VIDEO,
									(long) m_ParamCtrl.GetParamValue(DocParam.ID.TRIGGER_LEVEL_VIDEO) + offsetDifference);

			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].ObjMax = (long) m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].ObjMax + offsetDifference;
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].ObjMin = (long) m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO].ObjMin + offsetDifference;
			m_ParamCtrl.SetParamValue(DocParam.ID.TRIGGER_LEVEL_WIDE_IF_VIDEO,
									(long) m_ParamCtrl.GetParamValue(DocParam.ID.TRIGGER_LEVEL_WIDE_IF_VIDEO) + offsetDifference);
		}

		/// <summary>
		/// Recomputes CAPTURE_SAMPLE_POINT only while replay is Off; in other states the stored
		/// count stays as it is. The count is (CAPTURE_TIME_LENGTH + 1) frames plus the pre and
		/// post points. Length 1, frame 500000, pre 50000 and post 50000 give 2 × 500000 + 100000 =
		/// 1100000.
		/// </summary>
		protected virtual void OnSetCaptureSample()
		{
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);

			// Off
			if(replayStatus == (long)DocParamDevice.ReplayStatusEnum.Off)
			{
				long appFrame   = m_ParamCtrl.GetParamValue(DocParam.ID.APP_FRAME);
				long preSampPnt	= m_ParamCtrl.GetParamValue(DocParam.ID.PRE_SAMPLING_POINT);
				long postSampPnt = m_ParamCtrl.GetParamValue(DocParam.ID.POST_SAMPLING_POINT);
				long frameCnt = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_LENGTH);

				long capSample = (frameCnt+1)*appFrame+preSampPnt+postSampPnt;

				m_ParamCtrl.SetParamValue(DocParam.ID.CAPTURE_SAMPLE_POINT, capSample);
			}
		}

		/// <summary>
		/// While replay is Off, the reference position is set equal to PRE_SAMPLING_POINT;
		/// otherwise it is left unchanged.
		/// </summary>
		protected virtual void OnSetReferencePosition()
		{
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);
			if(replayStatus == (long)DocParamDevice.ReplayStatusEnum.Off)
			{
				long preSampPnt		= m_ParamCtrl.GetParamValue(DocParam.ID.PRE_SAMPLING_POINT);
				// Reference Position
				m_ParamCtrl.SetParamValue(DocParam.ID.REFERENCE_POSITION, preSampPnt);
			}
		}
	
		// Pre-Amp ON/OFF
		protected virtual void OnPreAmpOnOffChanged(long id, object newvalue)
		{
			// pre_amp ON/OFF
			long preAmpOn = m_ParamCtrl.GetParamValue(DocParam.ID.PREAMP_ONOFF);
			// Swaps the real input level limits for the pre-amp set, then rebuilds
			// REFERENCE_LEVEL's limits from them plus APP_PEAK_FACTOR.
			DocParamNum inputLevel = (DocParamNum)SaParamArray[(int)TagID.REAL_INPUT_LEVEL];
			if (preAmpOn == (long) OnOffEnum.On)
			{
				inputLevel.Min = INPUT_LEVEL_MIN_WITH_PREAMP;
				inputLevel.Max = INPUT_LEVEL_MAX_WITH_PREAMP;
			}
			else
			{
				inputLevel.Min = INPUT_LEVEL_MIN;
				inputLevel.Max = INPUT_LEVEL_MAX;
			}
			
			DocParamNum reference = (DocParamNum)SaParamArray[(int)TagID.REFERENCE_LEVEL];
			reference.Min = inputLevel.Min + BaseMeasDefine.APP_PEAK_FACTOR;
			reference.Max = inputLevel.Max + BaseMeasDefine.APP_PEAK_FACTOR;

			// INPUT_LEVEL is then re-derived from the new real range and the offset state, which
			// also realigns the trigger levels.
			OnInputLevelOffsetOnOffChanged(0, null);
		}

		// Capture Time
		protected virtual void OnCaptureTimeChanged(long id, object newvalue)
		{
			// Capture Time
			long captureTimeMode = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_MODE);
			// Only Auto resets the length. In MANUAL the length is kept, and only the storage
			// limits are refreshed.
			if (captureTimeMode == (long)DocParamDevice.CaptureTimeModeEnum.AUTO)
			{
				// Auto mode always resets the length to its default. That reset is not treated
				// as a request of its own, so OnCaptureTimeLengthChanged keeps the mode at Auto.
				m_ResettingCaptureTimeLength = true;
				// The finally block clears the flag even if the write throws, so later length
				// edits are not taken for resets.
				try
				{
					m_ParamCtrl.SetParamValue(DocParam.ID.CAPTURE_TIME_LENGTH,
						                      m_ParamCtrl.ParamArray[(int) TagID.CAPTURE_TIME_LENGTH].BaseDefault);
				}
				finally
				{
					m_ResettingCaptureTimeLength = false;
				}
			}

			OnSetStorage();

		}

		protected virtual void OnCaptureTimeLengthChanged(long id, object newvalue)
		{
			// Capture samples are refreshed first, before any status check, so they follow the
			// length even while measuring.
			OnSetCaptureSample();

			bool isRequestedFromMyself = true;
			// A length change counts as the user's own request only when the notified id is the
			// document's ParentID and the Auto reset in OnCaptureTimeChanged is not in progress.
			if (m_AppDoc.ParentID != id || m_ResettingCaptureTimeLength)
				isRequestedFromMyself = false;
			
			// STOP conditions for receiving messages
			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return;

			// Without the flag check, choosing Auto would reset the length, and this branch would
			// then switch the mode straight back to MANUAL.
			if (isRequestedFromMyself)
			{
				// Capture Time is set to MANUAL
				m_ParamCtrl.SetParamValue(DocParam.ID.CAPTURE_TIME_MODE,
										  (long)DocParamDevice.CaptureTimeModeEnum.MANUAL);
			}

			OnSetStorage();

		}

		// for Capture Time & Capture Time Length
		protected virtual void OnSetStorage()
		{
			// Storage count limits follow capture time. MANUAL with length 5 gives STORAGE_MIN to
			// 5; Auto, or MANUAL with length 1, gives STORAGE_MIN to STORAGE_MAX.
			long captureTimeMode = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_MODE);
			long captureTimeLength = m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_LENGTH);

			long captureTimeLengthMinVal = (long)BaseAppDefine.STORAGE_MIN;
			long captureTimeLengthMaxVal = (long)BaseAppDefine.STORAGE_MAX;

			// Limit Storage Count MAX value
			if (captureTimeMode == (long)DocParamDevice.CaptureTimeModeEnum.MANUAL
				&& captureTimeLength > (long)1)
			{
				captureTimeLengthMaxVal = captureTimeLength;
			}

			// Set Storage Count
			m_ParamCtrl.ParamArray[(int) TagID.STORAGE_COUNT].ObjMin = captureTimeLengthMinVal;
			m_ParamCtrl.ParamArray[(int) TagID.STORAGE_COUNT].ObjMax = captureTimeLengthMaxVal;

			// Set Storage Mode
			if (captureTimeMode == (long)DocParamDevice.CaptureTimeModeEnum.MANUAL 
				&& captureTimeLength == (long)1)
			{
				// MANUAL with length 1 forces storage Off and disables its control, matching the
				// refusal in IsEnableStorage. Any other case re-enables the control without
				// changing its value.
				m_ParamCtrl.SetParamValue(DocParam.ID.STORAGE_MODE,
										(long)DocParamDevice.StorageModeEnum.StorageOff);
				m_ParamCtrl.ParamArray[(int) TagID.STORAGE_MODE].Enabled = false;
			}
			else
			{
				m_ParamCtrl.ParamArray[(int) TagID.STORAGE_MODE].Enabled = true;
			}
		}

		// Replay Status
		protected virtual bool PreChangeReplayStatus(long id, object newvalue)
		{
			// Entering Replaying or Off asks MeasCtrl.SetReplayMode and returns its answer.
			// Stopping, or any other value, is accepted with no call. Unlike most pre-change
			// handlers, there is no ParentID check.
			bool rv = true;
			if ((long)newvalue == (long) DocParamDevice.ReplayStatusEnum.Replaying)
			{
				rv = m_AppDoc.MeasCtrl.SetReplayMode(true);
			}
			else if((long)newvalue == (long) DocParamDevice.ReplayStatusEnum.Off)
			{
				rv = m_AppDoc.MeasCtrl.SetReplayMode(false);
			}
			return rv;
		}

		protected virtual void  OnReplayStatusChanged(long id, object newvalue)
		{
			// Reacts in a fixed order: capture and measure mode, then capture type when Off, then
			// capture samples, enabled states, reference clock, warm-up display and capture time.
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);

			// When Replay Status == Replaying
			if (( m_AppDoc.ProcStatus == APP_PROCESS_STATUS.Stop) && (replayStatus == (long)DocParamDevice.ReplayStatusEnum.Replaying))
			{
				// Capturn Time Mode = Manual
				m_ParamCtrl.SetParamValue(DocParam.ID.CAPTURE_TIME_MODE,
										(long)DocParamDevice.CaptureTimeModeEnum.MANUAL);
			}
	
			// Measure mode is forced to Single whenever replaying, in any process status; capture
			// time MANUAL above is forced only while stopped.
			if (replayStatus == (long)DocParamDevice.ReplayStatusEnum.Replaying)
			{
				long measmode = m_ParamCtrl.GetParamValue(DocParam.ID.MEAS_MODE);
				// Measure Mode != Single
				if (measmode != (long)DocParamDevice.MeasureModeEnum.Single)
				{
					m_ParamCtrl.SetParamValue(DocParam.ID.MEAS_MODE,
						(long)DocParamDevice.MeasureModeEnum.Single);
				}
			}
			// Stop>>
			if (replayStatus == (long)DocParamDevice.ReplayStatusEnum.Off)
			{
				// Monitoring or Measurement or Both
				int capType = (int) CommonParam.COMMON_PARAM_ID.CAPTURE_TYPE;
				// The common CAPTURE_TYPE setting decides the restored capture type: All_INT maps
				// to MON, and anything else maps to WAIT.
				long MonOrWait = SaPlatform.DataLib.PropertyCommonParameter.Get_Common_Param(capType);
				MonOrWait = (MonOrWait == (long)DataManager.ID.All_INT)
					? (long)DataManager.ID.MON 
					: (long)DataManager.ID.WAIT;
				m_ParamCtrl.SetParamValue(DocParam.ID.PARAM_ID_CAPTURE_TYPE,
										MonOrWait);
			}
			// These helpers read REPAY_STATUS themselves; capture samples and the external
			// reference update only when it is Off.
			OnSetCaptureSample();
			// Enable/Disable Parameters
			OnSetReplayParamsEnable();
			// Setting External Reference
			SetExternalReference();
			// The warm-up and capture time handlers rerun with the current values, so the SCPI
			// warm-up condition and the Auto length reset reflect the new replay state.
			OnWarmUpDispChanged((long)TagID.WARM_UP_MESSAGE, m_ParamCtrl.GetParamValue(DocParam.ID.WARM_UP_MESSAGE));
			OnCaptureTimeChanged((long)TagID.CAPTURE_TIME_MODE, m_ParamCtrl.GetParamValue(DocParam.ID.CAPTURE_TIME_MODE));
		}

		protected virtual void OnSetReplayParamsEnable()
		{
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);
			// Only Replaying disables the listed controls; Off and Stopping both re-enable them.
			bool enable = (replayStatus != (long)DocParamDevice.ReplayStatusEnum.Replaying);

			m_ParamCtrl.ParamArray[(int)TagID.MEAS_MODE].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.FREQUENCY].Enabled= enable;
			m_ParamCtrl.ParamArray[(int)TagID.INPUT_LEVEL].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.PREAMP_ONOFF].Enabled = enable;

			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_SWITCH].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_SOURCE].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_SLOPE].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.TRIGGER_DELAY].Enabled = enable;

			m_ParamCtrl.ParamArray[(int)TagID.CAPTURE_TIME_MODE].Enabled = enable;
			m_ParamCtrl.ParamArray[(int)TagID.CAPTURE_TIME_LENGTH].Enabled = enable;

		}
		protected virtual void OnFreqSpanChanged(long id, object newvalue)
		{
			// Rescales only while stopped; a span change during a measurement leaves samples and
			// output rate as they are.
			if (m_AppDoc.ProcStatus != APP_PROCESS_STATUS.Stop)
				return;
			long CrtSweepTimeValue = m_ParamCtrl.GetParamValue(DocParam.ID.SWEEP_TIME);
			// The selected index is turned into its label text and parsed as the span.
			// DigitizeXmlControl then supplies the sampling rate and output-rate limits for that
			// span.
			long CrtSpanValue = Convert.ToInt64(m_ParamCtrl.ParamArray[(int)TagID.SWEEP_TIME].GetList()[CrtSweepTimeValue]);
			FreqConvertInfo crtConvertInfo = DigitizeXmlControl.Instance().GetFreqConvertInfo(CrtSpanValue);
			long CrtSamplingRate = crtConvertInfo.m_nSamplingRate;

			// The reference for rescaling is the span at SWEEP_TIME's BaseDefault, not the
			// previous selection, so repeated changes do not compound.
			long BeforeSweepTimeValue = (long)m_ParamCtrl.ParamArray[(int)TagID.SWEEP_TIME].BaseDefault;
			long BeforeSpanValue = Convert.ToInt64(m_ParamCtrl.ParamArray[(int)TagID.SWEEP_TIME].GetList()[BeforeSweepTimeValue]);
			FreqConvertInfo BeforeConvertInfo = DigitizeXmlControl.Instance().GetFreqConvertInfo(BeforeSpanValue);
			long BeforeSamplingRate = BeforeConvertInfo.m_nSamplingRate;

			long PreSamplingPoint = (long)m_ParamCtrl.ParamArray[(int)TagID.PRE_SAMPLING_POINT].BaseDefault;
			long PostSamplingPoint = (long)m_ParamCtrl.ParamArray[(int)TagID.POST_SAMPLING_POINT].BaseDefault; 
			long AppFrame = (long)m_ParamCtrl.ParamArray[(int)TagID.APP_FRAME].BaseDefault; 

			// Multiplying before dividing truncates only once. A default of 50000 points with a
			// current rate twice the default rate gives 100000, and the same ratio scales the post
			// points and the frame.
			long NewPreSamplingPoint = (PreSamplingPoint * CrtSamplingRate)/BeforeSamplingRate;
			// PRE_SAMPLING_POINT, POST_SAMPLING_POINT and APP_FRAME have after-notifications that
			// refresh CAPTURE_SAMPLE_POINT and REFERENCE_POSITION.
			m_ParamCtrl.SetParamValue(DocParam.ID.PRE_SAMPLING_POINT, NewPreSamplingPoint);
			long NewPostSamplingPoint = (PostSamplingPoint * CrtSamplingRate)/BeforeSamplingRate;
			m_ParamCtrl.SetParamValue(DocParam.ID.POST_SAMPLING_POINT, NewPostSamplingPoint);
			long NewAppFrame = (AppFrame * CrtSamplingRate)/BeforeSamplingRate;
			m_ParamCtrl.SetParamValue(DocParam.ID.APP_FRAME, NewAppFrame);

			//Change the Value of OutputRate
			m_ParamCtrl.ParamArray[(int)TagID.OUTPUT_RATE].ObjMax = (long)crtConvertInfo.m_nOutputRateMax;
			// Output rate limits come from the new span's conversion info, and the value is reset
			// to that info's default rather than kept.
			m_ParamCtrl.ParamArray[(int)TagID.OUTPUT_RATE].ObjMin = (long)crtConvertInfo.m_nOutputRateMin;
			m_ParamCtrl.SetParamValue(DocParam.ID.OUTPUT_RATE, crtConvertInfo.m_nOutputRateDef);
		}
		protected virtual void OnAppFrameChanged(long id, object newvalue)
		{
			OnSetCaptureSample();
		}

		protected virtual void OnPreSamplingPointChanged(long id, object newvalue)
		{
			OnSetCaptureSample();
			// A new pre-sampling count changes both the capture sample total and the reference
			// position, which equals it while replay is Off.
			OnSetReferencePosition();
		}
		protected virtual void OnPostSamplingPointChanged(long id, object newvalue)
		{
			OnSetCaptureSample();
		}
		
		//Reference Level
		protected virtual void OnReferenceLevelChanged(long id, object newvalue)
		{
			// Inverse of OnInputLevelChanged. A reference level R gives a real level of R minus
			// APP_PEAK_FACTOR; with offset 500 On, the input level becomes that value plus 500.
			long inputLevel = (long) newvalue - BaseMeasDefine.APP_PEAK_FACTOR;
			long inputLevelOffset = inputLevel;
			long offsetOn    = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET_ONOFF);
			long offsetValue = m_ParamCtrl.GetParamValue(DocParam.ID.INPUT_LEVEL_OFFSET);
			// Set Real Input Level
			m_ParamCtrl.SetParamValue(DocParam.ID.REAL_INPUT_LEVEL, inputLevel);
			// Set Input Level
			if (offsetOn == (long) OnOffEnum.On)
			{
				inputLevelOffset += offsetValue;
			}
			// If this write ran INPUT_LEVEL's handler, that handler would write REFERENCE_LEVEL
			// again, so it goes through SetParamValueWithoutDoDelegate, as in OnInputLevelChanged.
			m_ParamCtrl.SetParamValueWithoutDoDelegate(DocParam.ID.INPUT_LEVEL,
				inputLevelOffset);
		}

		// Get lower limit of frequentcy
		protected virtual long GetFreqMin()
		{
			// Virtual, so a derived manager can supply another limit; SetCommonParameter reads it
			// when building the FREQUENCY limits.
			return FREQ_MIN;
		}

		// Get upper limit of frequentcy
		protected virtual long GetFreqMax()
		{
			// Stays 0 when the machine type matches none of the cases.
			long freqMax = 0;
			switch(SystemInfo.Instance().GetMachineType())
			{
				case MachineType.Type_MS2690A:
					freqMax = MS2690A_FREQ_MAX;
					break;

				case MachineType.Type_MS2691A:
					freqMax = MS2691A_FREQ_MAX;
					break;

				case MachineType.Type_MS2692A:
					freqMax = MS2692A_FREQ_MAX;
					break;
			}

			return freqMax;
		}

		//-------------------------------
		// Trigger Setting
		//-------------------------------
		protected virtual void SetTriggerSwitch()
		{
			// Only ever turns the switch On, and only while stopped; a switch that is already On
			// is not rewritten.
			if (m_AppDoc.ProcStatus == APP_PROCESS_STATUS.Stop
				&& m_ParamCtrl.GetParamValue(DocParam.ID.TRIGGER_SWITCH) == (long)OnOffEnum.Off)
			{
				m_ParamCtrl.SetParamValue(DocParam.ID.TRIGGER_SWITCH, (long)OnOffEnum.On);
			}
		}

		//-------------------------------
		// Change Monitor Measure while parameter changed
		//-------------------------------

		// Change measmode while parameters is changed
		protected virtual void SetMeasureControlInfo(long Id ,object obj)
		{
			// The changed parameter id is passed on first, then the control info is marked
			// enabled.
			m_AppDoc.MeasCtrlInfo.OnChangeParamValue(Id);
			m_AppDoc.MeasCtrlInfo.Enabled = true;
		}

		#endregion

		#region Parameter changed callback function

		//-------------------------------
		//method
		//-------------------------------
		
		protected virtual void OnChangeStat(long Id, object newvalue)
		{
			// Exceptions from either step are caught and not rethrown, so callers such as the
			// ExtRefStatus setter continue normally.
			try
			{
				SetExternalReference();			
				EraseWarmUpLabel(Id, newvalue);
			}
			catch(Exception Exc)
			{
				string msg = Exc.Message;
			}
		}

		protected virtual void SetExternalReference()
		{
			// Replay Mode
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);
			// The reference clock display is left unchanged during Replaying and Stopping; only
			// Off recomputes it.
			if (replayStatus != (long)DocParamDevice.ReplayStatusEnum.Off)
				return;

			// Reference Clock
			REF_CLOCK_DISP refclk = REF_CLOCK_DISP.NO_DISP;

			// Reference Clock Setting
			long iRefClockSet = SaPlatform.DataLib.PropertyCommonParameter.Get_Common_Param((int)CommonParam.COMMON_PARAM_ID.REFERENCE_CLOCK);
			// The common REFERENCE_CLOCK setting chooses the mapping. Any setting other than
			// INTERNAL or AUTO leaves NO_DISP, whose label is empty.
			DataManager.ID iEnumRef = (DataManager.ID)iRefClockSet;

			// External Reference Acquisition
			switch(iEnumRef)
			{
				case DataManager.ID.INTERNAL:
					// With an internal setting, Int and Auto both show as internal and either
					// unlock state shows as internal unlock; any other state shows nothing.
					switch (m_Stat)
					{
						case MEAS_REFERENCE_INFO.Int:
						case MEAS_REFERENCE_INFO.Auto:
							refclk = REF_CLOCK_DISP.REF_INT;
							break;

						case MEAS_REFERENCE_INFO.Int_Unlock:
						case MEAS_REFERENCE_INFO.Auto_Unlock:
							refclk = REF_CLOCK_DISP.REF_INT_UNLOCK;
							break;
					}
					break;

				case DataManager.ID.AUTO:
					refclk = GetExtRefDispNoExtRefAuto();
					break;
			}
			// REFERENCE_CLOCK's after-notification, OnRefClockDispChanged, raises the SCPI unlock
			// condition only for REF_INT_UNLOCK.
			m_ParamCtrl.SetParamValue(DocParam.ID.REFERENCE_CLOCK, (long) refclk);
		}

		/// <summary>
		/// Maps each state one to one: Int to REF_INT, Auto to REF_EXT, and each unlock state to
		/// its unlock display. Any other state gives NO_DISP.
		/// </summary>
		protected virtual REF_CLOCK_DISP GetExtRefDispNoExtRefAuto()
		{
			// External Reference Acquisition
			REF_CLOCK_DISP refclk = REF_CLOCK_DISP.NO_DISP;
			switch (m_Stat)
			{
				case MEAS_REFERENCE_INFO.Int:
					refclk = REF_CLOCK_DISP.REF_INT;
					break;

				case MEAS_REFERENCE_INFO.Auto:
					refclk = REF_CLOCK_DISP.REF_EXT;
					break;

				case MEAS_REFERENCE_INFO.Int_Unlock:
					refclk = REF_CLOCK_DISP.REF_INT_UNLOCK;
					break;

				case MEAS_REFERENCE_INFO.Auto_Unlock:
					refclk = REF_CLOCK_DISP.REF_EXT_UNLOCK;
					break;
			}
			return refclk;
		}		

		// Warm-Up erase condition
		protected virtual void EraseWarmUpLabel(long id, object newvalue)
		{
			// Parameter array acquisition
			ParamBaseDoc[] paramArray = GetParamArray();

			// WarmUp Message
			long iWarmUpDsp = ((DocParamList)paramArray[(int)TagID.PARAM_ID_REFERENCE_CLOCK]).Value;

			// When PARAM_ID_REFERENCE_CLOCK holds DataManager.ID.AUTO, the message value is 1
			// whatever the hardware and state.
			if (iWarmUpDsp == (long)DataManager.ID.AUTO)
			{
				m_ParamCtrl.SetParamValue(DocParam.ID.WARM_UP_MESSAGE, 1L);
				return;
			}

			iWarmUpDsp = 0;
			// Otherwise the value starts at 0. With the Ref_Clock_Input option it becomes 1 for
			// the Int or Auto states; without it, only when the common setting is EXT and the
			// state is Auto.
			if(SystemInfo.Instance().GetHardOption(HARD_OPTION.Ref_Clock_Input))
			{
				// Reference>Internal
				if (m_Stat == MEAS_REFERENCE_INFO.Int || m_Stat == MEAS_REFERENCE_INFO.Auto)
				{
					iWarmUpDsp = 1;
				}
			}
			else
			{
				// Reference Clock
				long iRefClockSet = SaPlatform.DataLib.PropertyCommonParameter.Get_Common_Param((int)CommonParam.COMMON_PARAM_ID.REFERENCE_CLOCK);
				if (iRefClockSet == (long)DataManager.ID.EXT && m_Stat == MEAS_REFERENCE_INFO.Auto)
				{
					iWarmUpDsp = 1;
				}
			}

			// WARM_UP_MESSAGE's after-notification, OnWarmUpDispChanged, turns this value into the
			// SCPI warm-up condition.
			m_ParamCtrl.SetParamValue(DocParam.ID.WARM_UP_MESSAGE, iWarmUpDsp);
		}

		// Measure status display
		protected virtual void OnMeasStatusChanged(long Id, object newvalue)
		{
			// The SCPI measuring condition is true only for MEAS_START and cleared for any other
			// status; newvalue must be a boxed long.
			if ((long)newvalue == (long)DataManager.ID.MEAS_START)
				ScpiStatusReport.Instance().UpdateCondMeasure(true);
			else
				ScpiStatusReport.Instance().UpdateCondMeasure(false);
		}
		
		// Warming-Up state display
		protected virtual void OnWarmUpDispChanged(long Id, object newvalue)
		{
			// While replaying, the warm-up condition is always cleared; otherwise it is set only
			// when the value equals DataManager.ID.TRUE.
			long replayStatus = m_ParamCtrl.GetParamValue(DocParam.ID.REPAY_STATUS);
			if (replayStatus == 
				(long)DocParamDevice.ReplayStatusEnum.Replaying)
			{
				ScpiStatusReport.Instance().UpdateCondWarmUp(false);
				return;
			}
			if ((long)newvalue == (long)DataManager.ID.TRUE)
				ScpiStatusReport.Instance().UpdateCondWarmUp(true);
			else
				ScpiStatusReport.Instance().UpdateCondWarmUp(false);
		}
		
		// Reference Clock Unlock state display
		protected virtual void OnRefClockDispChanged(long Id, object newvalue)
		{
			// Only the internal unlock display sets the unlock condition; every other display
			// value clears it.
			if((long)newvalue == (long)REF_CLOCK_DISP.REF_INT_UNLOCK)
				ScpiStatusReport.Instance().UpdateCondRefClkUnlock(true);
			else
				ScpiStatusReport.Instance().UpdateCondRefClkUnlock(false);
		}
		#endregion

		#region appending digitize appication name

		//Setting digitize application name
		protected void CreatDigitizeApplicationNameTable()
		{
			// A fresh list is filled by the virtual hook and then replaces the static
			// DigitizeDataFileInfo table as a whole, so each call discards earlier entries.
			ArrayList  arDigitizeApplicationNameTable = new ArrayList();
				
			// Passed by ref, so an override may add or remove entries, or swap in a different
			// list, before it is published.
			OnCreatDigitizeApplicationNameTable(ref arDigitizeApplicationNameTable);
			DigitizeDataFileInfo.m_arDigitizeApplicationNameTable = arDigitizeApplicationNameTable;
		}

		protected virtual void OnCreatDigitizeApplicationNameTable(ref ArrayList arTable)
		{
			// Each entry has two display texts, the first with embedded line breaks where the
			// second has spaces, plus a short identifier; entries keep the order in which they are
			// added here.
			arTable.Add(new DigitizeApplicationInfo("Spectrum Analyzer", "Spectrum Analyzer", "SPECT"));
			arTable.Add(new DigitizeApplicationInfo("Signal Analyzer", "Signal Analyzer", "SIGANA"));
			arTable.Add(new DigitizeApplicationInfo("Signal Generator", "Signal Generator", "SG"));
			arTable.Add(new DigitizeApplicationInfo("Mobile WiMAX", "Mobile WiMAX", "WIMAX"));
			arTable.Add(new DigitizeApplicationInfo("W-CDMA BS \nMeasurement", "W-CDMA BS Measurement", "WCDMA_BS"));
			arTable.Add(new DigitizeApplicationInfo("BER Test", "BER Test", "BER"));
			arTable.Add(new DigitizeApplicationInfo("3GLTE Downlink", "3GLTE Downlink", "3GLTE_DL"));
			arTable.Add(new DigitizeApplicationInfo("3GLTE Uplink", "3GLTE Uplink", "3GLTE_UL"));
			arTable.Add(new DigitizeApplicationInfo("ETC_DSRC", "ETC_DSRC", "ETC_DSRC"));
			arTable.Add(new DigitizeApplicationInfo("TD-SCDMA", "TD-SCDMA", "TDSCDMA"));
			arTable.Add(new DigitizeApplicationInfo("W-CDMA_HSPA \nUplink", "W-CDMA_HSPA Uplink", "WCDMAUL"));
			arTable.Add(new DigitizeApplicationInfo("W-CDMA RNC \nSimulator Control", "W-CDMA RNC Simulator Control", "RNC"));
			arTable.Add(new DigitizeApplicationInfo("Phase Noise", "Phase Noise", "PNOISE"));
			arTable.Add(new DigitizeApplicationInfo("GSM", "GSM", "GSM"));
			arTable.Add(new DigitizeApplicationInfo("W-CDMA_HSPA \nDownlink", "W-CDMA_HSPA Downlink", "WCDMADL"));
			arTable.Add(new DigitizeApplicationInfo("Extended Digitizing", "Extended Digitizing", "EXTDIG"));
			arTable.Add(new DigitizeApplicationInfo("UMTS Measurement", "UMTS Measurement", "UMTS"));
			arTable.Add(new DigitizeApplicationInfo("Baseband Interface", "Baseband Interface", "BBIF"));
			arTable.Add(new DigitizeApplicationInfo("RFDVT", "RFDVT", "RFDVT"));
		}

		#endregion

	}
}
