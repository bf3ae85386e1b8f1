/*
 * Builds the view's menu table, an array indexed by OSA_Menu values whose length is the value of
 * OSA_Menu.MENU_END. Every slot gets a menu object built with the same platform and parameter
 * array, and some also get the event collection. Several classes fill more than one slot, told
 * apart by the parameter ID, document control ID or related OSA_Menu indexes they are given. The
 * caller gets the array through the out parameter. Any index below MENU_END that is not assigned
 * here stays null.
 */
using AppMainPlatform;
using OsaClassLibrary;
using DianaControl;

namespace OsaView
{
	/// <summary>
	/// メニュー定義クラス
	/// </summary>
	public sealed class ViewMenuDef
	{
		/// <summary>
		/// The class is sealed and its constructor private, so it cannot be created or derived from
		/// and is used only through CreateMenu.
		/// </summary>
		private ViewMenuDef()
		{
		}

		/// <summary>
		/// メニューの定義
		/// </summary>
		/// <param name="array">メニュー配列</param>
		/// <param name="platform">プラットホーム</param>
		/// <param name="paramArray">パラメータ配列</param>
		/// <param name="EventCollection">イベント配列</param>
		public static void CreateMenu(out MenuInfo[] array, Platform platform, ParamBaseView[] paramArray, EventCollection EventCollection)
		{
			// The length comes from the numeric value of MENU_END, so every index below must be
			// smaller than it or the assignment throws IndexOutOfRangeException. Each statement
			// writes its own slot, so the order of the assignments does not matter unless two
			// OSA_Menu members share a value, in which case the later write wins.
			array = new MenuInfo[(int)OSA_Menu.MENU_END];

			// Each constructor gets the same platform and paramArray references, so all menus work
			// on one shared parameter set.
			array[(int)OSA_Menu.MENU_WAVELENGTH]		= new MenuWavelength(platform, paramArray);
			array[(int)OSA_Menu.MENU_SPAN_1]				= new MenuSpan1(platform, paramArray);
			array[(int)OSA_Menu.MENU_SPAN_2]				= new MenuSpan2(platform, paramArray);
			array[(int)OSA_Menu.MENU_LEVELSCALE]		= new MenuLevelScale(platform, paramArray);
			array[(int)OSA_Menu.MENU_LOGDIV]			= new MenuLogDiv(platform, paramArray);
			array[(int)OSA_Menu.MENU_LINEAR_1]			= new MenuLinear1(platform, paramArray);
			array[(int)OSA_Menu.MENU_LINEAR_2]			= new MenuLinear2(platform, paramArray);
			array[(int)OSA_Menu.MENU_RESVBWAVG]		= new MenuResVbwAvg(platform, paramArray);
			array[(int)OSA_Menu.MENU_RES]				= new MenuRes(platform, paramArray);
			array[(int)OSA_Menu.MENU_VBW]				= new MenuVbw(platform, paramArray);
			array[(int)OSA_Menu.MENU_VBW2]				= new MenuVbw2(platform, paramArray);
			array[(int)OSA_Menu.MENU_AVG_OFF]			= new MenuAvgOff(platform, paramArray);
			array[(int)OSA_Menu.MENU_SMOOTH]			= new MenuSmooth(platform, paramArray);
			// The two points menus, like the trace, save, recall, application and other menus
			// further down, also get the event collection.
			array[(int)OSA_Menu.MENU_POINTS_1]			= new MenuPoints1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_POINTS_2]			= new MenuPoints2(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_PEAKDIP]			= new MenuPeakdip(platform, paramArray);
			array[(int)OSA_Menu.MENU_PEAKDIP2]			= new MenuPeakdip2(platform, paramArray);
			array[(int)OSA_Menu.MENU_ANALYSIS]			= new MenuAnalysis(platform, paramArray);
			// MenuCutLevel fills three slots, here and below, and the parameter ID alone tells the
			// instances apart.
			array[(int)OSA_Menu.MENU_THRESH_CUTLEVEL]	= new MenuCutLevel(platform, paramArray, ParamDef.IDP_NUM_ANAL_THRESHOLD_CUT_LEVEL);
			array[(int)OSA_Menu.MENU_NDB_WIDTH]		= new MenuCutLevel(platform, paramArray, ParamDef.IDP_NUM_ANAL_NDB_LOSS_LEVEL);
			// MenuSigmaS takes no parameter ID or related menu, unlike the MenuSigma instances
			// further down.
			array[(int)OSA_Menu.MENU_SIGMA]		= new MenuSigmaS(platform, paramArray);
			// MenuSideMode takes a list parameter ID and an OSA_Menu index of a related menu. It
			// is reused for the DFB and LD side-mode slots with other IDs and other related menus.
			array[(int)OSA_Menu.MENU_SIDE_MODE]			= new MenuSideMode(platform, paramArray, ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE, OSA_Menu.MENU_ANALYSIS);
			array[(int)OSA_Menu.MENU_ENV_CUTLEVEL]	= new MenuCutLevel(platform, paramArray, ParamDef.IDP_NUM_ANAL_ENVELOPE_CUT_LEVEL);
			array[(int)OSA_Menu.MENU_TRACE]				= new MenuTrace(platform, paramArray, EventCollection);
			// Both selection menus of this pair are bound to the same active-trace list parameter.
			array[(int)OSA_Menu.MENU_ACT_SELTRACE_1]		= new MenuSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_TRACE_ACTIVE);
			array[(int)OSA_Menu.MENU_ACT_SELTRACE_2]		= new MenuSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_TRACE_ACTIVE);
			array[(int)OSA_Menu.MENU_TRACE_TYPE]		= new MenuTraceType(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_STORAGE_MODE]		= new MenuStorageMode(platform, paramArray);
			// The log and linear graph slots hold two separate MenuGraph instances bound to the
			// same normalize parameter.
			array[(int)OSA_Menu.MENU_GRAPH_LOG]				= new MenuGraph(platform, paramArray, ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE);
			array[(int)OSA_Menu.MENU_GRAPH_LIN]			= new MenuGraph(platform, paramArray, ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE);
			array[(int)OSA_Menu.MENU_SAVE]	= new MenuOSASave(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_SAVE2]	= new MenuOSASave2(platform, paramArray);
			array[(int)OSA_Menu.MENU_RECALL]	= new MenuOSARecall(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_APPLICATION]		= new MenuApplication(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_APPLICATION2]		= new MenuApplication2(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_DFB_LD]			= new MenuDfbLd(platform, paramArray);
			array[(int)OSA_Menu.MENU_DFB_SIDEMODE]	= new MenuSideMode(platform, paramArray, ParamDef.IDP_LIST_DFB_LD_SIDE_MODE, OSA_Menu.MENU_DFB_LD);
			// MenuDBCutLevel, MenuSigma and MenuSideMode entries for one analysis all pass the
			// same related menu, here MENU_DFB_LD.
			array[(int)OSA_Menu.MENU_DFB_NDB_WIDTH]			= new MenuDBCutLevel(platform, paramArray, ParamDef.IDP_NUM_DFB_LD_NDB_WIDTH, OSA_Menu.MENU_DFB_LD);
			array[(int)OSA_Menu.MENU_DFB_KSIGMA]				= new MenuSigma(platform, paramArray, ParamDef.IDP_NUM_DFB_LD_K_SIGMA, OSA_Menu.MENU_DFB_LD);
			array[(int)OSA_Menu.MENU_FP_LD]				= new MenuFpLd(platform, paramArray);
			array[(int)OSA_Menu.MENU_LED]				= new MenuLed(platform, paramArray);
			array[(int)OSA_Menu.MENU_LED_KSIGMA]			= new MenuSigma(platform, paramArray, ParamDef.IDP_NUM_LED_K_SIGMA, OSA_Menu.MENU_LED);
			array[(int)OSA_Menu.MENU_PMD]				= new MenuPmd(platform, paramArray);
			array[(int)OSA_Menu.MENU_OPTAMP1]			= new MenuOptamp1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_OPTAMP2]			= new MenuOptamp2(platform, paramArray);
			// The unique-select menus come in pairs, and each slot gets the index of its partner,
			// for example PIN1 gets PIN2 and PIN2 gets PIN1. A new pair needs both slots, each
			// naming the other.
			array[(int)OSA_Menu.MENU_SEL_TRACE_PIN1]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_OAMP_PIN, OSA_Menu.MENU_SEL_TRACE_PIN2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PIN2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_OAMP_PIN, OSA_Menu.MENU_SEL_TRACE_PIN1);
			array[(int)OSA_Menu.MENU_SEL_TRACE_POUT1]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_OAMP_POUT, OSA_Menu.MENU_SEL_TRACE_POUT2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_POUT2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_OAMP_POUT, OSA_Menu.MENU_SEL_TRACE_POUT1);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PASE1]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_OAMP_PASE, OSA_Menu.MENU_SEL_TRACE_PASE2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PASE2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_OAMP_PASE, OSA_Menu.MENU_SEL_TRACE_PASE1);
			// MenuResCal is built twice, here with MENU_OPTAMP1 and again with MENU_CAL2, so the
			// two slots differ only in the related menu index.
			array[(int)OSA_Menu.MENU_OPTAMP_RESCAL]			= new MenuResCal(platform, paramArray, OSA_Menu.MENU_OPTAMP1);
			array[(int)OSA_Menu.MENU_OPTAMP_METHOD]		= new MenuOptampMethod(platform, paramArray);
			array[(int)OSA_Menu.MENU_OPTAMP_WRITE]			= new MenuOptampWrite(platform, paramArray);
			array[(int)OSA_Menu.MENU_WDM]				= new MenuWdm(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_WDM_DISPLAY]		= new MenuWdmDisplay(platform, paramArray);
			// The on/off slot and the value slot after it are bound to the same switch parameter.
			// Only the on/off menu also gets a related menu index, and the noise-distance pair
			// below follows the same pattern.
			array[(int)OSA_Menu.MENU_D_LAMBDA_SW]			= new MenuOnOff(platform, paramArray, ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH, OSA_Menu.MENU_WDM);
			array[(int)OSA_Menu.MENU_D_LAMBDA_VAL]			= new MenuUnitOffnm(platform, paramArray, ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH);
			array[(int)OSA_Menu.MENU_WDM_FLT]			= new MenuWdmFlt(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_WDM_FLT_DISPLAY]	= new MenuWdmFltDisplay(platform, paramArray);
			array[(int)OSA_Menu.MENU_LD_MODULE]			= new MenuLDModule(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_LD_MODULE2]		= new MenuLDModule2(platform, paramArray);
			array[(int)OSA_Menu.MENU_LD_SIDEMODE]	= new MenuSideMode(platform, paramArray, ParamDef.IDP_LIST_LD_SIDE_MODE, OSA_Menu.MENU_LD_MODULE2);
			array[(int)OSA_Menu.MENU_OAMP_MLT1]	= new MenuOptampMLT1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_OAMP_MLT2]			= new MenuOptampMLT2(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_METHOD]	= new MenuOptampMLTMethod(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_WRITE_TO]	= new MenuOptampMLTWrite(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_DISP]	= new MenuOptampMLTDisplay(platform, paramArray);
			// These four calls use the five-argument form: besides the partner index they pass
			// MENU_OAMP_MLT2 as a further related menu.
			array[(int)OSA_Menu.MENU_OAMP_MLT_PIN1]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_OAMP_MULTI_PIN, OSA_Menu.MENU_OAMP_MLT_PIN2, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_PIN2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_OAMP_MULTI_PIN, OSA_Menu.MENU_OAMP_MLT_PIN1, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_POUT1]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.IDP_LIST_OAMP_MULTI_POUT, OSA_Menu.MENU_OAMP_MLT_POUT2, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_POUT2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.IDP_LIST_OAMP_MULTI_POUT, OSA_Menu.MENU_OAMP_MLT_POUT1, OSA_Menu.MENU_OAMP_MLT2);
			// Same related-menu pattern as the DFB entries, with MENU_LD_MODULE2 for the LD slots.
			array[(int)OSA_Menu.MENU_LD_NDB_WIDTH]		= new MenuDBCutLevel(platform, paramArray, ParamDef.IDP_NUM_LD_NDB_WIDTH, OSA_Menu.MENU_LD_MODULE2);
			array[(int)OSA_Menu.MENU_SEL_NOISEDIST]	= new MenuOnOff(platform, paramArray, ParamDef.IDP_LIST_LD_NOISE_DISTANCE_SWITCH, OSA_Menu.MENU_LD_MODULE);
			array[(int)OSA_Menu.MENU_SET_NOISEDIST]	= new MenuUnitOffnm(platform, paramArray, ParamDef.IDP_LIST_LD_NOISE_DISTANCE_SWITCH);
			array[(int)OSA_Menu.MENU_NOISE_TYPE]	= new MenuNoiseType(platform, paramArray);
			array[(int)OSA_Menu.MENU_LD_KSIGMA]		= new MenuSigma(platform, paramArray, ParamDef.IDP_NUM_LD_K_SIGMA, OSA_Menu.MENU_LD_MODULE2);
			// These constructors take only the shared platform and parameter array, so their
			// behaviour depends on the menu class alone.
			array[(int)OSA_Menu.MENU_MEASUREMODE]			= new MenuMeasureMode(platform, paramArray);
			array[(int)OSA_Menu.MENU_EXTTRIG_OFF]		= new MenuExtTriggerOff(platform, paramArray);
			array[(int)OSA_Menu.MENU_POWER_MONI]			= new MenuPowMoni(platform, paramArray);
			array[(int)OSA_Menu.MENU_PWRMON_WL]		= new MenuWaveLen(platform, paramArray);
			array[(int)OSA_Menu.MENU_OTHER]				= new MenuOther(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_CAL1]				= new MenuCal1(platform, paramArray);
			array[(int)OSA_Menu.MENU_CAL2]				= new MenuCal2(platform, paramArray);
			// The two MenuExecCancel instances differ only in the document control message ID they
			// are given.
			array[(int)OSA_Menu.MENU_CAL_WL_EXT]	= new MenuExecCancel(platform, paramArray, OSADocCtrlMsg_ID.WL_EXT_CAL);
			array[(int)OSA_Menu.MENU_CAL_WL_INT]	= new MenuExecCancel(platform, paramArray, OSADocCtrlMsg_ID.WL_INT_CAL);
			array[(int)OSA_Menu.MENU_CAL_WL_INIT]		= new MenuCalExecute(platform, paramArray);
			// The auto-align, adjust and zero calibration menus are also given a document control
			// message ID in their constructor.
			array[(int)OSA_Menu.MENU_CAL_AUTOALIGN_EXEC]	= new MenuAutoAlign(platform, paramArray, OSADocCtrlMsg_ID.AUTO_ALIGN);
			array[(int)OSA_Menu.MENU_RESCAL]		= new MenuResCal(platform, paramArray, OSA_Menu.MENU_CAL2);
			array[(int)OSA_Menu.MENU_CAL_ADJ_WL_EXT]	= new MenuExecCancel2(platform, paramArray, OSADocCtrlMsg_ID.WL_INT_CAL_WL);
			array[(int)OSA_Menu.MENU_ZEROCAL]		= new MenuZeroCal(platform, paramArray, OSADocCtrlMsg_ID.ZERO_CAL );
			array[(int)OSA_Menu.MENU_MARKER]			= new MenuMarker(platform, paramArray);
			array[(int)OSA_Menu.MENU_ZONE_MARKER]		= new MenuZoneMarker(platform, paramArray);
			array[(int)OSA_Menu.MENU_ZONE_WIDTH]			= new MenuZoneWidth(platform, paramArray);
			// Preset, close, back, and the numeric, list and parameter setting menus also get a
			// slot in this array, built the same way as the others.
			array[(int)OSA_Menu.MENU_PRESET]			= new MenuOSAPreset(platform, paramArray);
			array[(int)OSA_Menu.MENU_MENU_CLOSE]			= new MenuMenuClose(platform, paramArray);
			array[(int)OSA_Menu.MENU_BACK]			= new MenuMenuBack(platform, paramArray);
			array[(int)OSA_Menu.MENU_MORE_BACK]			= new MenuMoreBack(platform, paramArray);
			array[(int)OSA_Menu.MENU_NUM_SET]			= new MenuNumSet(platform, paramArray);
			array[(int)OSA_Menu.MENU_LIST_SET]			= new MenuListSet(platform, paramArray);
			array[(int)OSA_Menu.MENU_PARAMS_SET]			= new MenuParamSet(platform, paramArray);
			// Each unit menu has its own class and takes only the shared platform and parameter
			// array.
			array[(int)OSA_Menu.MENU_UNIT_UNM]			= new MenuUnitumnm(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNIT_NM]			= new MenuUnitnm(platform, paramArray);
			array[(int)OSA_Menu.MENU_DB]			= new MenuUnitdB(platform, paramArray);
			array[(int)OSA_Menu.MENU_DBM]			= new MenuUnitdBm(platform, paramArray);
			array[(int)OSA_Menu.MENU_W]				= new MenuUnitW(platform, paramArray);
			array[(int)OSA_Menu.MENU_PERCENT]			= new MenuUnitPer(platform, paramArray);
			array[(int)OSA_Menu.MENU_SEC]			= new MenuUnitSec(platform, paramArray);
			array[(int)OSA_Menu.MENU_SECMIN]			= new MenuUnitMin(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNIT_THZ]			= new MenuUnitTGHz(platform, paramArray);
			// The last two slots are filled the same way, and no slot is written after them.
			array[(int)OSA_Menu.MENU_TEST]				= new MenuTest(platform, paramArray);
			array[(int)OSA_Menu.MENU_MEASURE_PHASE]			= new MenuMeasPhase(platform, paramArray);
		}
	}
}
