/*
 * Declares the shared enumerations and one delegate used across the library: analysis and
 * measurement result codes, application and analysis kinds, measurement settings, calibration and
 * status-event codes, menu positions and message IDs. Where a member has no explicit value, it is
 * one more than the member before it, so inserting a member mid-list shifts every later value.
 * Result codes put errors below zero, and several event-code groups share numbering patterns
 * across their hundreds.
 */
using System;

namespace OsaClassLibrary
{
	#region 列挙型

	#region 解析ステータス

	/// <summary>
	/// Only ANALYSIS_DONE is zero and every other member is negative, so a test of status &lt; 0
	/// separates every error from success.
	/// </summary>
	[Flags]public enum ANALYSIS_STATUS
	{
		ANALYSIS_DONE              = 0,			// 正常終了

		//----- エラー系はマイナスを付けていく -----
		ANALYSIS_ERROR            = -1,			// エラー
		/// <summary>
		/// Detection failures occupy -2 to -7, while -10 and -20 stand apart from that run.
		/// </summary>
		ANALYSIS_PEAK_ERROR       = -2,			// ピーク検出エラー
		ANALYSIS_NOTCUT_ERROR     = -3,			// 21dB幅未検出
		ANALYSIS_2NDPEAK_ERROR    = -4,			// 2nd-Peak検出エラー
		ANALYSIS_PEAKOVER_ERROR   = -5,			// 最大ピークレベルオーバー
		ANALYSIS_PKDENS_ERROR     = -6,			// 最大ピークパワー密度オーバー
		ANALYSIS_ONECUT_ERROR     = -7,			// 1裾のみ検出
		//--- 以下はViewへ伝えるのみ ---
		ANALYSIS_PARAMETER_ERROR  = -10,		// パラメータ不正
		//--- 以下はアプリ条件による ---
		ANALYSIS_MASKEDSPAN_ERROR = -20			// マスク時表示エリア外
	}

	#endregion

	#region 測定ステータス

	[Flags]public enum MEAS_STATUS
	{
		MEAS_DONE                 = 0,			// 正常終了
		MEAS_STATUS_ERROR         = -1,			// エラー
		MEAS_DUPLICATE_ERROR      = -2,
		MEAS_CALLBACK_ERROR       = -3,
		/// <summary>
		/// MEAS_DONE_WITH_CALCMEAS is the only positive code, so a non-negative value covers both
		/// kinds of success.
		/// </summary>
		MEAS_DONE_WITH_CALCMEAS   = 1
	}

	#endregion

	#region アプリステータス

	[Flags]public enum AppTypeList
	{
		Off = 0,			// 汎用(通常測定)
		/// <summary>
		/// Implicit numbering gives DFB_LD_Test 1 through WDM_Flt_Test 9.
		/// </summary>
		DFB_LD_Test,		// DFB-LD
		FP_LD_Test,			// FP-LD
		LED_Test,			// LED
		PMD_Test,			// PMD
		Opt_Amp_Test,		// OSA
		WDM_Test,			// WDM
		LD_Test,			// LD測定
		OptAmp_Multi_Test,
		WDM_Flt_Test		// WDM Filter
	}
	#endregion

	#region スケール

	[Flags]public enum LevelScaleKind
	{
		Absolute = 0,	// 絶対値スケール
		Relative,		// 相対値スケール
		Normalize		// 正規化スケール
	}

	#endregion

	#region 解析種別

	[Flags]public enum AnalTypeList
	{
		Off = 0,			// Off
		/// <summary>
		/// Threshold through Spectrum_Power take 1 to 7 in declaration order.
		/// </summary>
		Threshold,			// 基準レベルしきい値
		ndB_Loss,			// ndB幅
		SMSR,				// SMSR
		Envelope,			// 包絡線法測定
		RMS,				// RMSスペクトラム幅
		RMS_All,			// RMSスペクトラム(全体)
		Spectrum_Power		// Spectrum Power
	}

	#endregion
	
	#region オペレーション同意種別
	/////////////////////////////////////////////////////////////////////////
	// オペレーション同意種別
	/////////////////////////////////////////////////////////////////////////
	[Flags]public enum IsCondList
	{
		/// <summary>
		/// Agree is 0, so a default IsCondList value means agree.
		/// </summary>
		Agree = 0,	//	同意する
		Disagree = 1		//	同意しない
	}
	#endregion

	/// <summary>
	/// 周回数定義
	/// </summary>
	[Flags]public enum AseFitList
	{
		Gauss_Fit = 0,	// Gaussian Fit法
		Mean,			// 周回平均法
	}

	/// <summary>
	/// 補間ピーク検出定義
	/// </summary>
	[Flags]public enum FittingType
	{
		/// <summary>
		/// Linear through _5thPoly take 0 to 4; the leading underscore only makes the polynomial
		/// names valid identifiers.
		/// </summary>
		Linear = 0,				// 線形フィットを行う
		Gauss,					// ガウスフィットを行う
		_3rdPoly,				// 3次多項式近似を行う
		_4thPoly,				// 4次多項式近似を行う
		_5thPoly				// 5次多項式近似を行う
	};

	#region 測定設定

	/// <summary>
	/// 波長(空気中/真空中)
	/// </summary>
	[Flags]public enum AirVacList
	{
		Air = 0,
		Vacuum = 1
	}

	[Flags]public enum AutManList
	{
		PMD_Auto = 0,
		PMD_Manual = 1
	}

	[Flags]public enum FPLDList
	{
		Peak_Point = 0,
		All_Point = 1
	}

	[Flags]public enum NFSeleList
	{
		S_ASE = 0,
		Total = 1
	}

	[Flags]public enum NoisePointList
	{
		Higher = 0,
		Left = 1,
		Right = 2,
		L_R = 3
	}

	[Flags]public enum NoiseType
	{
		Point = 0,
		Area = 1
	}

	[Flags]public enum AreaType
	{
		ChNoise = 0,
		UserSpecify = 1
	}

	[Flags]public enum NormHighList
	{
		Normal = 0,
		High = 1
	}

	[Flags]public enum MeasureTypeList
	{
		Measure = 0,
		Calibration = 1,
		AutoAlign = 2
	}

	#endregion

	#region オプティカルアンプ(マルチ)

	[Flags]public enum AmpMultiDetectType
	{
		Point = 0,
		Area = 1
	}

	[Flags]public enum AmpMultiDispTypList
	{
		Trace_Table = 0,
		Table = 1
	}

	[Flags]public enum AmpMultiFitSpanMode
	{
		Center = 0,
		Manual = 1
	}

	[Flags]public enum AmpMultiMethList
	{
		IEC = 0,
		Advanced = 1,
		Off = 2
	}

	[Flags]public enum AmpMultiPointMode
	{
		Center = 0,
		Res = 1,
		Manual = 2
	}

	[Flags]public enum AmpMultiWritetoList
	{
		Pin = 0,
		Pout = 1
	}

	#endregion

	#region キャリブレーション

	[Flags]public enum AutoAlignStat
	{
		Done = 0,
		Exec = 1,
		Level_Error = 2,
		Error = 3,
		/// <summary>
		/// Ack sits at 100, apart from the 0 to 3 run used by the other members.
		/// </summary>
		Ack = 100
	}

	[Flags]public enum CalTypeList
	{
		/// <summary>
		/// Values run 0 to 10 without gaps, in declaration order.
		/// </summary>
		ExtWl = 0,
		IntWl = 1,
		ExtWlWl = 2,
		InitWl = 3,
		AutoAlign = 4,
		InitAutoAlign = 5,
		Rescal = 6,
		InitResCal = 7,
		AutoCal = 8,
		ZeroCal = 9,
		RefeshweepCal = 10
	}

	#endregion

	#region メニュー

	[Flags]public enum CardMenuList
	{
		/// <summary>
		/// Members fill 0 to 15 with no gaps, dummy1 and dummy2 taking 7 and 15.
		/// </summary>
		Wave_nlength = 0,
		Level_nScale = 1,
		RES_VBW_AVG = 2,
		Peak_Dip_Search = 3,
		Analysis = 4,
		Trace = 5,
		Appli_cation = 6,
		dummy1 = 7,
		Measure_Mode = 8,
		Cal = 9,
		Marker = 10,
		Zone_Marker = 11,
		others = 12,
		Config = 13,
		Save_Recall = 14,
		dummy2 = 15
	}

	#endregion

	#region 完了ステータス

	[Flags]public enum CompleteStatList
	{
		/// <summary>
		/// Numbering starts at 1, so default(CompleteStatList), which is 0, matches no named
		/// member.
		/// </summary>
		None = 1,
		Sweep = 2,
		ReSweep = 3,
		Strage = 4,
		Stop = 5,
		AutoMeasure = 6,
		PowerMinitor = 7,
		Alignment = 8,
		Calibration = 9,
		Resolution = 10,
		Calculate = 11
	}

	#endregion

	#region 描画

	/// <summary>
	/// 描画完了通知
	/// </summary>
	public delegate void DrawFinishedEventHandler();

	#endregion

	#region ステータスイベント

	[Flags]public enum OPT_STATUS_EVENT
	{
		/// <summary>
		/// Codes 1 to 8 and 10 to 12 are used, 9 has no member, and SERVICE_ERR stands at 20.
		/// </summary>
		STATUS_EVENT_ERR = 1,
		STATUS_EVENT_INI_END = 2,
		STATUS_EVENT_ALG_END = 3,
		STATUS_EVENT_CAL_END = 4,
		STATUS_EVENT_OFF_END = 5,
		STATUS_EVENT_TMP_END = 6,
		STATUS_EVENT_AUTO_CAL = 7,
		STATUS_EVENT_RES_CAL = 8,
		STATUS_EVENT_RES_POS = 10,
		STATUS_EVENT_ZERO_CAL = 11,
		STATUS_EVENT_REFRESH_CAL = 12,
		STATUS_EVENT_SERVICE_ERR = 20
	}

	[Flags]public enum OPT_STATUS_EVENT_QALGN
	{
		STATUS_EVENT_QALGN_DONE = 0,
		STATUS_EVENT_QALGN_ERR0 = 1,
		STATUS_EVENT_QALGN_ERR1 = 2,
		STATUS_EVENT_QALGN_SETACK = 3
	}

	[Flags]public enum OPT_STATUS_EVENT_QCERR
	{
		STATUS_EVENT_QCERR_NONE = 0,
		/// <summary>
		/// Each code here is 200 plus the same two-digit suffix that QOERR adds to 100, so RAM is
		/// 201 here and 101 there, and OTHER is 214 and 114.
		/// </summary>
		STATUS_EVENT_QCERR_RAM = 201,
		STATUS_EVENT_QCERR_SLIT1 = 202,
		STATUS_EVENT_QCERR_SLIT2 = 203,
		STATUS_EVENT_QCERR_ALGN = 204,
		STATUS_EVENT_QCERR_ATT = 205,
		STATUS_EVENT_QCERR_CHOP = 206,
		STATUS_EVENT_QCERR_LIGHT = 207,
		STATUS_EVENT_QCERR_GRT = 208,
		STATUS_EVENT_QCERR_OFSET = 209,
		STATUS_EVENT_QCERR_OVER = 210,
		STATUS_EVENT_QCERR_PROG = 211,
		STATUS_EVENT_QCERR_DATA = 212,
		STATUS_EVENT_QCERR_FPGA = 213,
		STATUS_EVENT_QCERR_OTHER = 214
	}

	[Flags]public enum OPT_STATUS_EVENT_QOCAL
	{
		STATUS_EVENT_QOCAL_DONE = 0,
		STATUS_EVENT_QOCAL_ERR0 = 1,
		STATUS_EVENT_QOCAL_ERR1 = 2,
		STATUS_EVENT_QOCAL_SETACK = 3
	}

	[Flags]public enum OPT_STATUS_EVENT_QOERR
	{
		STATUS_EVENT_QOERR_NONE = 0,
		STATUS_EVENT_QOERR_RAM = 101,
		STATUS_EVENT_QOERR_SLIT1 = 102,
		STATUS_EVENT_QOERR_SLIT2 = 103,
		STATUS_EVENT_QOERR_ALGN = 104,
		STATUS_EVENT_QOERR_ATT = 105,
		STATUS_EVENT_QOERR_CHOP = 106,
		STATUS_EVENT_QOERR_LIGHT = 107,
		STATUS_EVENT_QOERR_GRT = 108,
		STATUS_EVENT_QOERR_OFSET = 109,
		STATUS_EVENT_QOERR_OVER = 110,
		STATUS_EVENT_QOERR_PROG = 111,
		STATUS_EVENT_QOERR_DATA = 112,
		STATUS_EVENT_QOERR_FPGA = 113,
		STATUS_EVENT_QOERR_OTHER = 114
	}

	[Flags]public enum OPT_STATUS_EVENT_QORESCAL
	{
		STATUS_EVENT_QORESCAL_DONE_DONE = 0,
		STATUS_EVENT_QORESCAL_ERR0 = 1,
		STATUS_EVENT_QORESCAL_SETACK = 2
	}

	[Flags]public enum OPT_STATUS_EVENT_QZCAL
	{
		STATUS_EVENT_QZCAL_DONE = 0,
		STATUS_EVENT_QZCAL_ERR0 = 1,
		STATUS_EVENT_QZCAL_CANCEL = 2,
		/// <summary>
		/// EXEC and NONE use separate bits 0x10 and 0x20, above the 0 to 2 range of the other
		/// members, so they never equal those values.
		/// </summary>
		STATUS_EVENT_QZCAL_EXEC = 0x10,
		STATUS_EVENT_QZCAL_NONE = 0x20
	}

	[Flags]public enum OPT_STATUS_EVENT_REFRESH
	{
		STATUS_EVENT_REFRESH_DONE = 0,
		STATUS_EVENT_REFRESH_ERR0 = 1,
		STATUS_EVENT_REFRESH_CANCEL = 2
	}

	public enum OPT_STATUS_EVENT_SERVICE_ERR
	{
		STATUS_EVENT_SERVICE_ERR_NONE = 0,
		/// <summary>
		/// 301 continues the hundreds pattern of the QOERR and QCERR codes.
		/// </summary>
		STATUS_EVENT_SERVICE_ERR_FPGA = 301
	}

	#endregion

	#region ドキュメントメッセージ

	public enum OSADocCtrlMsg_ID
	{
		/// <summary>
		/// Implicit numbering runs from PEAK_CENTER 0 to REFRESH_CAL 37; adding a member anywhere
		/// but the end renumbers every member after it.
		/// </summary>
		PEAK_CENTER = 0,
		PEAK_LEVEL,
		PEAK_SEARCH,
		DIP_SEARCH,
		NEXT_SEARCH,
		LAST_SEARCH,
		LEFT_SEARCH,
		RIGHT_SEARCH,
		HARD_COPY,
		PARAMETER,
		CSV_ACTIVE_TRACE,
		CSV_ALL_TRACE,
		ACTIVE_TRACE,
		ALL_TRACE,
		TRACE,
		FIRST_PEAK,
		LAST_PEAK,
		CENTER_WL,
		WL_EXT_CAL,
		WL_INT_CAL,
		WL_INT_CAL_WL,
		WL_INIT_CAL,
		AUTO_ALIGN,
		AUTO_ALIGN_INIT,
		CANCEL_CAL,
		CANCEL_ALIGN,
		RES_CAL,
		RES_INIT_CAL,
		CANCEL_RES_CAL,
		ZERO_CAL,
		CANCEL_ZERO_CAL,
		SET_ARDBG_FRAM,
		SET_QCNT,
		PEAK_CENTER_COMPLETE,
		PEAK_CENTER_ERROR,
		PEAK_LEVEL_COMPLETE,
		PEAK_LEVEL_ERROR,
		REFRESH_CAL
	}

	[Flags]public enum OSADocMsgAppCtrl_Type
	{
		/// <summary>
		/// Values 46 to 66 are contiguous, and CTRL_TYPE_MAX is 67, one past the last control type.
		/// </summary>
		OSA_CTRL_PEAK = 46,
		OSA_CTRL_SEARCH = 47,
		OSA_CTRL_SAVE = 48,
		OSA_CTRL_RECALL = 49,
		OSA_CTRL_TMKR_TO = 50,
		OSA_CTRL_POWERMONITOR = 51,
		OSA_CTRL_CAL = 52,
		OSA_MKR_ERASE = 53,
		OSA_CTRL_LAMBDA_MKR_REF = 54,
		OSA_ZONE_SPAN = 55,
		OSA_ZONE_ERASE = 56,
		OSA_INIT_COND = 57,
		OSA_START_AUTOMEASURE = 58,
		GRAPH_Y_DOT_COUNT = 59,
		OSA_CTRL_VOFS = 60,
		OSA_CTRL_ARDBG_FRAM = 61,
		OSA_CTRL_QCNT = 62,
		OSA_CTRL_FORMULA = 63,
		OSA_CTRL_PEAK_SEARCH_OFF = 64,
		OSA_CTRL_AUTO_CAL_END_SWEEP = 65,
		OSA_CTRL_ERASE_OVERLAP = 66,
		CTRL_TYPE_MAX = 67
	}

	[Flags]public enum OSADocMsgDataMsg_ID
	{
		/// <summary>
		/// IDs run 0 to 9 without gaps.
		/// </summary>
		DATA_MEASURE_SEARCH = 0,
		DATA_MEASURE_ANALYSIS = 1,
		DATA_MEASURE_APPLICATION = 2,
		DATA_MEASURE_AUTOMEAS = 3,
		DATA_MEASURE_CAL = 4,
		DATA_MEASURE_POWMONI = 5,
		DATA_MEASURE_ALL_PEAK = 6,
		DATA_MEASURE_PP = 7,
		DATA_AUTO_MEASURE_SERACH_ERROR = 8,
		DATA_CALC_ERROR = 9
	}

	#endregion

	#endregion

	#region スパン・ポイントMAX値堺判別クラス
	/// <summary>
	/// 最下位桁の埋め込み方を指定する
	/// </summary>
	[Flags]public enum LastDigit
	{
		/// <summary>
		/// Drop, Round and Raise take 0, 1 and 2 by order.
		/// </summary>
		Drop = 0,		// 切り捨て
		Round,			// 四捨五入
		Raise,			// 切り上げ

		RefLevelDigit = 3,	// 基準レベルスケール幅の最下位桁の位置
		SpanEncDigit = 2,	// スパンエンコーダ設定時、スパンの最下位桁の位置
	}
	#endregion
}
