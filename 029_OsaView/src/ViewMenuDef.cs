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
		/// The private constructor leaves CreateMenu as the only entry point; the class is never
		/// instantiated.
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
			// The array is sized by MENU_MAX and each slot is filled by its enum value, so the
			// order of the lines below does not matter. A slot whose enum value has no line stays
			// null, and an enum value at or beyond MENU_MAX would throw an index exception.
			array = new MenuInfo[(int)OSA_Menu.MENU_MAX];

			array[(int)OSA_Menu.MENU_WAVELENGTH]		= new MenuWavelength(platform, paramArray);
			array[(int)OSA_Menu.MENU_SPAN1]				= new MenuSpan1(platform, paramArray);
			array[(int)OSA_Menu.MENU_SPAN2]				= new MenuSpan2(platform, paramArray);
			array[(int)OSA_Menu.MENU_LEVELSCALE]		= new MenuLevelScale(platform, paramArray);
			array[(int)OSA_Menu.MENU_LOGDIV]			= new MenuLogDiv(platform, paramArray);
			array[(int)OSA_Menu.MENU_LINEAR1]			= new MenuLinear1(platform, paramArray);
			array[(int)OSA_Menu.MENU_LINEAR2]			= new MenuLinear2(platform, paramArray);
			array[(int)OSA_Menu.MENU_RESVBW_AVG]		= new MenuResVbwAvg(platform, paramArray);
			array[(int)OSA_Menu.MENU_RES]				= new MenuRes(platform, paramArray);
			array[(int)OSA_Menu.MENU_VBW]				= new MenuVbw(platform, paramArray);
			array[(int)OSA_Menu.MENU_VBW2]				= new MenuVbw2(platform, paramArray);
			array[(int)OSA_Menu.MENU_AVGOFF]			= new MenuAvgOff(platform, paramArray);
			array[(int)OSA_Menu.MENU_SMOOTH]			= new MenuSmooth(platform, paramArray);
			// Menus handed EventCollection can raise events of their own; the rest get only the
			// platform and the parameter array.
			array[(int)OSA_Menu.MENU_POINTS1]			= new MenuPoints1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_POINTS2]			= new MenuPoints2(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_PEAKDIP]			= new MenuPeakdip(platform, paramArray);
			array[(int)OSA_Menu.MENU_PEAKDIP2]			= new MenuPeakdip2(platform, paramArray);
			array[(int)OSA_Menu.MENU_ANALYSIS]			= new MenuAnalysis(platform, paramArray);
			// One menu class serves several slots and is told apart by the parameter it edits,
			// here the cut level for DFB-LD, LED and LD module 2 analysis.
			array[(int)OSA_Menu.MENU_CUT_LEVEL_DFBLD]	= new MenuCutLevel(platform, paramArray, ParamDef.OSA_ANALYSIS_DFBLD_CUT_LEVEL);
			array[(int)OSA_Menu.MENU_CUT_LEVEL_LED]		= new MenuCutLevel(platform, paramArray, ParamDef.OSA_ANALYSIS_LED_CUT_LEVEL);
			array[(int)OSA_Menu.MENU_SIGMA_DFBLD]		= new MenuSigmaS(platform, paramArray);
			// The trailing menu ID given to MenuSideMode, MenuDBCutLevel, MenuSigma and MenuOnOff
			// differs per slot, so entries of the same class are tied to different parent menus.
			array[(int)OSA_Menu.MENU_SIDEMODE]			= new MenuSideMode(platform, paramArray, ParamDef.OSA_ANALYSIS_SIDE_MODE, OSA_Menu.MENU_ANALYSIS);
			array[(int)OSA_Menu.MENU_CUT_LEVEL_LD_MD]	= new MenuCutLevel(platform, paramArray, ParamDef.OSA_ANALYSIS_LD_MODULE2_CUT_LEVEL);
			array[(int)OSA_Menu.MENU_TRACE]				= new MenuTrace(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_SEL_TRACE1]		= new MenuSelectTrace1(platform, paramArray, ParamDef.OSA_TRACE_REFERENCE);
			array[(int)OSA_Menu.MENU_SEL_TRACE2]		= new MenuSelectTrace2(platform, paramArray, ParamDef.OSA_TRACE_REFERENCE);
			array[(int)OSA_Menu.MENU_TRACE_TYPE]		= new MenuTraceType(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_STORE_MODE]		= new MenuStorageMode(platform, paramArray);
			array[(int)OSA_Menu.MENU_GRAPH]				= new MenuGraph(platform, paramArray, ParamDef.OSA_DISPLAY_GRAPH_GLATICULE);
			// Both graph slots are built with the same graticule parameter and differ only in
			// their slot.
			array[(int)OSA_Menu.MENU_GRAPH2]			= new MenuGraph(platform, paramArray, ParamDef.OSA_DISPLAY_GRAPH_GLATICULE);
			array[(int)OSA_Menu.MENU_OSA_SETUP_SAVE]	= new MenuOSASave(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_OSA_SETUP_SAVE2]	= new MenuOSASave2(platform, paramArray);
			array[(int)OSA_Menu.MENU_OSA_SETUP_RECALL]	= new MenuOSARecall(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_APPLICATION]		= new MenuApplication(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_APPLICATION2]		= new MenuApplication2(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_DFB_LD]			= new MenuDfbLd(platform, paramArray);
			array[(int)OSA_Menu.MENU_SIDE_MODE_SCALE]	= new MenuSideMode(platform, paramArray, ParamDef.OSA_ANALYSIS_LD_MODULE_MODE, OSA_Menu.MENU_DFB_LD);
			array[(int)OSA_Menu.MENU_CUT_LEVEL]			= new MenuDBCutLevel(platform, paramArray, ParamDef.OSA_ANALYSIS_LD_MODULE_CUT_LEVEL, OSA_Menu.MENU_DFB_LD);
			array[(int)OSA_Menu.MENU_SIGMA]				= new MenuSigma(platform, paramArray, ParamDef.OSA_ANALYSIS_DFB_SIGMA, OSA_Menu.MENU_DFB_LD);
			array[(int)OSA_Menu.MENU_FP_LD]				= new MenuFpLd(platform, paramArray);
			array[(int)OSA_Menu.MENU_LED]				= new MenuLed(platform, paramArray);
			array[(int)OSA_Menu.MENU_SIGMA2]			= new MenuSigma(platform, paramArray, ParamDef.OSA_ANALYSIS_LED_SIGMA, OSA_Menu.MENU_LED);
			array[(int)OSA_Menu.MENU_PMD]				= new MenuPmd(platform, paramArray);
			array[(int)OSA_Menu.MENU_OPTAMP1]			= new MenuOptamp1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_OPTAMP2]			= new MenuOptamp2(platform, paramArray);
			// Each trace-select pair names the opposite menu of its pair: pin 1 points at pin 2
			// and pin 2 at pin 1. Changing one entry means changing its partner too.
			array[(int)OSA_Menu.MENU_SEL_TRACE_PIN1_2]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_PIN, OSA_Menu.MENU_SEL_TRACE_PIN2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PIN2_2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_PIN, OSA_Menu.MENU_SEL_TRACE_PIN1);
			array[(int)OSA_Menu.MENU_SEL_TRACE_POUT1_2]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_POUT, OSA_Menu.MENU_SEL_TRACE_POUT2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_POUT2_2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_POUT, OSA_Menu.MENU_SEL_TRACE_POUT1);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PASE1_2]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_PASE, OSA_Menu.MENU_SEL_TRACE_PASE2);
			array[(int)OSA_Menu.MENU_SEL_TRACE_PASE2_2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_PASE, OSA_Menu.MENU_SEL_TRACE_PASE1);
			// The resolution calibration class is built twice, once under optical amp 1 and once
			// under calibration 2, so each copy keeps its own context.
			array[(int)OSA_Menu.MENU_RESCAL]			= new MenuResCal(platform, paramArray, OSA_Menu.MENU_OPTAMP1);
			array[(int)OSA_Menu.MENU_SEARCHITEM]		= new MenuOptampMethod(platform, paramArray);
			array[(int)OSA_Menu.MENU_OUTPUT]			= new MenuOptampWrite(platform, paramArray);
			array[(int)OSA_Menu.MENU_WDM]				= new MenuWdm(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_WDM_DISPLAY]		= new MenuWdmDisplay(platform, paramArray);
			array[(int)OSA_Menu.MENU_WDM_ONOFF]			= new MenuOnOff(platform, paramArray, ParamDef.OSA_ANALYSIS_WDM_MLT_ONOFF, OSA_Menu.MENU_WDM);
			// The offset-unit menus use the same on/off parameter as the matching on/off menu, WDM
			// here and PDL for the LD module below.
			array[(int)OSA_Menu.MENU_WDM_OFFNM]			= new MenuUnitOffnm(platform, paramArray, ParamDef.OSA_ANALYSIS_WDM_MLT_ONOFF);
			array[(int)OSA_Menu.MENU_WDM_FLT]			= new MenuWdmFlt(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_WDM_FLT_DISPLAY]	= new MenuWdmFltDisplay(platform, paramArray);
			array[(int)OSA_Menu.MENU_LD_MODULE]			= new MenuLDModule(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_LD_MODULE2]		= new MenuLDModule2(platform, paramArray);
			array[(int)OSA_Menu.MENU_LD_MODULE2_MODE]	= new MenuSideMode(platform, paramArray, ParamDef.OSA_ANALYSIS_DIS_TYPE, OSA_Menu.MENU_LD_MODULE2);
			array[(int)OSA_Menu.MENU_OPAMP_MULTIPLE]	= new MenuOptampMLT1(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_OAMP_MLT2]			= new MenuOptampMLT2(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_METHOD]	= new MenuOptampMLTMethod(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_WRITE]	= new MenuOptampMLTWrite(platform, paramArray);
			array[(int)OSA_Menu.MENU_OAMP_MLT_DISPLAY]	= new MenuOptampMLTDisplay(platform, paramArray);
			// The multiple optical amp trace-select entries add a final argument, MENU_OAMP_MLT2,
			// on top of the partner menu; the single-amp pairs above do not pass it.
			array[(int)OSA_Menu.MENU_OAMP_MLT_PIN1_2]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_MLT_PIN, OSA_Menu.MENU_OAMP_MLT_PIN2, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_PIN2_2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_MLT_PIN, OSA_Menu.MENU_OAMP_MLT_PIN1, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_POUT1_2]	= new MenuUniqSelectTrace1(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_MLT_POUT, OSA_Menu.MENU_OAMP_MLT_POUT2, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_OAMP_MLT_POUT2_2]	= new MenuUniqSelectTrace2(platform, paramArray, ParamDef.OSA_ANALYSIS_OPTAMP_MLT_POUT, OSA_Menu.MENU_OAMP_MLT_POUT1, OSA_Menu.MENU_OAMP_MLT2);
			array[(int)OSA_Menu.MENU_CUT_LEVEL2]		= new MenuDBCutLevel(platform, paramArray, ParamDef.OSA_ANALYSIS_MLT_CUT_LEVEL, OSA_Menu.MENU_LD_MODULE2);
			array[(int)OSA_Menu.MENU_LD_MODULE_ONOFF]	= new MenuOnOff(platform, paramArray, ParamDef.OSA_ANALYSIS_PDL_MLT_ONOFF, OSA_Menu.MENU_LD_MODULE);
			array[(int)OSA_Menu.MENU_LD_MODULE_OFFNM]	= new MenuUnitOffnm(platform, paramArray, ParamDef.OSA_ANALYSIS_PDL_MLT_ONOFF);
			array[(int)OSA_Menu.MENU_LD_MODULE_TYPE]	= new MenuNoiseType(platform, paramArray);
			array[(int)OSA_Menu.MENU_SIGMA_LDMD]		= new MenuSigma(platform, paramArray, ParamDef.OSA_ANALYSIS_MLT_SIGMA, OSA_Menu.MENU_LD_MODULE2);
			array[(int)OSA_Menu.MENU_MEAS_MODE]			= new MenuMeasureMode(platform, paramArray);
			array[(int)OSA_Menu.MENU_EXT_TRIGGER]		= new MenuExtTriggerOff(platform, paramArray);
			array[(int)OSA_Menu.MENU_POW_MONI]			= new MenuPowMoni(platform, paramArray);
			array[(int)OSA_Menu.MENU_WAVE_LENGTH]		= new MenuWaveLen(platform, paramArray);
			array[(int)OSA_Menu.MENU_OTHER]				= new MenuOther(platform, paramArray, EventCollection);
			array[(int)OSA_Menu.MENU_CAL1]				= new MenuCal1(platform, paramArray);
			array[(int)OSA_Menu.MENU_CAL2]				= new MenuCal2(platform, paramArray);
			// Wavelength and power execute/cancel menus share one class and differ only in the
			// document command they issue.
			array[(int)OSA_Menu.MENU_WAVE_EXEC_CANCEL]	= new MenuExecCancel(platform, paramArray, OSADocCtrlMsg_ID.OSA_EXEC_WAVELENGTH_CAL);
			array[(int)OSA_Menu.MENU_POWER_EXEC_CANCEL]	= new MenuExecCancel(platform, paramArray, OSADocCtrlMsg_ID.OSA_EXEC_POWER_CAL);
			array[(int)OSA_Menu.MENU_CAL_EXECUTE]		= new MenuCalExecute(platform, paramArray);
			array[(int)OSA_Menu.MENU_AUTOALIGN_EXEC]	= new MenuAutoAlign(platform, paramArray, OSADocCtrlMsg_ID.OSA_EXEC_AUTO_ALIGN);
			array[(int)OSA_Menu.MENU_RESCAL_CAL2]		= new MenuResCal(platform, paramArray, OSA_Menu.MENU_CAL2);
			// The zero measure slot uses MenuExecCancel2 with the zero calibration command, while
			// the zero cal slot issues the wait-for-zero command.
			array[(int)OSA_Menu.MENU_ZEROMEASURE_EXEC]	= new MenuExecCancel2(platform, paramArray, OSADocCtrlMsg_ID.OSA_EXEC_ZERO_CAL);
			array[(int)OSA_Menu.MENU_ZEROCAL_EXEC]		= new MenuZeroCal(platform, paramArray, OSADocCtrlMsg_ID.OSA_EXEC_WAIT_ZERO );
			array[(int)OSA_Menu.MENU_MARKER]			= new MenuMarker(platform, paramArray);
			array[(int)OSA_Menu.MENU_ZONEMARKER]		= new MenuZoneMarker(platform, paramArray);
			array[(int)OSA_Menu.MENU_ZONEWIDTH]			= new MenuZoneWidth(platform, paramArray);
			array[(int)OSA_Menu.MENU_OSAPRESET]			= new MenuOSAPreset(platform, paramArray);
			array[(int)OSA_Menu.MENU_MENUCLOSE]			= new MenuMenuClose(platform, paramArray);
			array[(int)OSA_Menu.MENU_MENUBACK]			= new MenuMenuBack(platform, paramArray);
			array[(int)OSA_Menu.MENU_MOREBACK]			= new MenuMoreBack(platform, paramArray);
			array[(int)OSA_Menu.MENU_NUMSET]			= new MenuNumSet(platform, paramArray);
			array[(int)OSA_Menu.MENU_LISTSET]			= new MenuListSet(platform, paramArray);
			array[(int)OSA_Menu.MENU_PARAMSET]			= new MenuParamSet(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITUMNM]			= new MenuUnitumnm(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITNM]			= new MenuUnitnm(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITDB]			= new MenuUnitdB(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITDBM]			= new MenuUnitdBm(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITW]				= new MenuUnitW(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITPER]			= new MenuUnitPer(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITSEC]			= new MenuUnitSec(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITMIN]			= new MenuUnitMin(platform, paramArray);
			array[(int)OSA_Menu.MENU_UNITTGHZ]			= new MenuUnitTGHz(platform, paramArray);
			array[(int)OSA_Menu.MENU_TEST]				= new MenuTest(platform, paramArray);
			array[(int)OSA_Menu.MENU_MEASPHASE]			= new MenuMeasPhase(platform, paramArray);
		}
	}
}
