/*
 * Declares further enumerations: display and axis choices, amplifier methods, marker states,
 * measurement phases, lock IDs, bit masks for status registers, and the command ID table with its
 * start and end bounds. The register enums use single-bit values that combine with | and are
 * tested with &, while the command table uses explicit, consecutive numbers grouped by function.
 * Members without explicit values number upward from the one before.
 */
using System;

namespace OsaClassLibrary
{
	//周波数軸定義
	[Flags]public enum LogLinList
	{							
		/// <summary>
		/// Log is 0, so an unset LogLinList defaults to the log axis.
		/// </summary>
		Log = 0,			//log軸		
		Linear = 1	
	};

	[Flags]public enum NormalizeList
	{							
		/// <summary>
		/// Normalize is 0 and Normal follows as 1, so default(NormalizeList) is Normalize.
		/// </summary>
		Normalize = 0,		//正規化		
		Normal			
	};

	/// <summary>トレースデータ種別管理クラス</summary>
	/// <remarks>
	/// <para>[備考]</para>
	/// <para>列挙対象は、OSAAPPLIAPP_AMP とは整合性がとられていなければならないため。</para>
	/// </remarks>
	[Flags]public enum AmpMethList
	{
		/// <summary>
		/// Values 0 to 4 are explicit, so reordering the members does not shift any value.
		/// </summary>
		Spect_Div_Off = 0,
		Spect_Div_On = 1,
		Polarization_Nulling = 2,
		Pulse_Method = 3,
		WDM_Measure = 4
	};

	//Orig/Noise表示定義
	[Flags]public enum OriNoiList
	{							
		Orig = 0,			//非表示
		Noise				//表示	
	};

	//パラメータ表示定義
	[Flags]public enum TracList
	{							
		Trace = 0,			//トレース表示
		Table			//バー表示	 
	};

	/// <summary>
	/// マーカステータス定義
	/// </summary>
	[Flags]public enum MkrStatList
	{	
		/// <summary>潜在マーカOn</summary>
		On = 0,					
		/// <summary>潜在マーカOff</summary>
		Off,	
		/// <summary>Analysisマーカ ON</summary>
		Analysis
	};

	#region ZeroSpanFitting
	[Flags]public enum ZSpanFitting
	{
		/// <summary>
		/// On is 0 and Off is 1, so the default value is On.
		/// </summary>
		On=0,	//測定実行
		Off		//測定未実行
	}
	#endregion
	#region OSAAppliApp

	#region	測定フェーズ
	/// <summary>
	/// 測定フェーズ
	/// </summary>
	[Flags]public enum MeasPhaseList
	{
		/// <summary>
		/// Inserting a phase anywhere but the end shifts each later value by one, out of step with
		/// the numbers in the trailing comments.
		/// </summary>
		Startup = 0,					// 0
		Stop_Measure,					// 1
		Single_Measure,					// 2
		Repeat_Measure,					// 3
		Interval,						// 4
		Auto_Measure,					// 5
		Calibration,					// 6
		Power_Monitor_Measurement,		// 7
		Auto_Calibration,				// 8
		Stop_Measure_ForEndProc			// 9
	};
	#endregion
	
	#region 測定状態
	/// <summary>
	/// 測定状態
	/// </summary>
	[Flags]public enum AutoMeasStatList
	{
		/// <summary>
		/// Sweeping is 0, so a new AutoMeasStatList value starts at Sweeping.
		/// </summary>
		Sweeping = 0,		//	掃引中
		Measuring			//	測定中
	}
	#endregion

	#region Zeroキャリブステータス
	/// <summary>
	/// Zeroキャリブステータス
	/// </summary>
	[Flags]public enum YCalStatList
	{
		YCalStat_ZERO_CAL = 0,				// Zeroキャリブ
		YCalStat_Refresh_CAL		   		// 波長ドリフト起因誤差補正
	}
	#endregion

	#region 共同リソースアクセス状況
	/// <summary>
	/// 共同リソースアクセス状況
	/// </summary>
	[Flags]public enum LockDef
	{
		/// <summary>
		/// IDL_END_LOCK comes out as 2, the count of lock IDs before it.
		/// </summary>
		IDL_DOING_AUTO_MEAS = 0,	//	自動測定中ロックID
		IDL_DOING_CALIB_ADJUST,		//	Ampキャリブ調整中ロックID
		IDL_END_LOCK				//	ロックID終了
	}
	#endregion
	
	#region STB/ESR定義
	/////////////////////////////////////////////////////////////////////////
	// STB/ESR定義
	/////////////////////////////////////////////////////////////////////////
	[Flags]public enum EsrStatList {						// ESRのビット名称定義
		/// <summary>
		/// Each member is one bit of an eight-bit register, 0x01 through 0x80 with none missing, so
		/// OPC | EXE is 0x11 and (value &amp; EsrStatList.CME) != 0 tests a single bit.
		/// </summary>
		OPC	= 0x01,			//	オペレーションコンプリート要求ビットオン
		RQE = 0x02,
		QYE	= 0x04,			//	クエリーエラー状態ビットオン
		DDE	= 0x08,			//	デバイス依存エラー状態ビットオン
		EXE	= 0x10,			//	実行エラー状態ビットオン
		CME	= 0x20,			//	コマンドエラー状態ビットオン
		URQ	= 0x40,			//	ユーザ要求状態ビットオン
		ON	= 0x80			//	電源ON状態ビットオン
	};
	[Flags]public enum StbStatList {						// STBのビット名称定義
		/// <summary>
		/// Only bits 0x02, 0x04, 0x08, 0x40 and 0x80 are named; 0x01, 0x10 and 0x20 have no member.
		/// </summary>
		OktX = 0x02,		//	OKT Event Return Ready
		BMT	= 0x04,			//	BIOS - main - target
		MTB	= 0x08,			//	main - target - BIOS
		OktI = 0x40,		//	OKT INTERRUPT
		ESB	= 0x80			//	ESRイベントレジスタにビットがオン
	};
	[Flags]public enum Esr2StatList {						// ESR2 イベントレジスタ用ビット名称定義
		/// <summary>
		/// None is 0, so it means no bits set rather than a bit of its own.
		/// </summary>
		None = 0x0000,
		Calculate=0x0001,	//	Calculate phase END
		Sweep=0x0002,		//	Sweep phase END
		Transmit=0x0004,	//	Transmit phase END
		PwrMoni=0x0008,		//	Power Monitor phase END
		Average=10,			//	Average Count
		/// <summary>
		/// Execute is bit 0x10, the next bit after PwrMoni's 0x08.
		/// </summary>
		Execute=0x0010		//	実行完了
	}
	[Flags]public enum Esr3StatList {						// ESR3 イベントレジスタ用ビット名称定義
		None = 0x0000,
		/// <summary>
		/// ResUncal, PeakDip and MeasCond are the three low bits 0x01, 0x02 and 0x04.
		/// </summary>
		ResUncal = 0x0001,	//	Resolution Calのstatus
		PeakDip = 0x02,		//	peak/dip
		MeasCond = 0x04
	}
	#endregion

	#region OSA コマンド定義列挙
	/// <summary>
	/// OSA コマンド定義列挙
	/// </summary>
	[Flags]public enum CommandIDDef
	{
		/// <summary>
		/// ID_START shares 101 with OSA_CMD_AP_DFB, and ID_END, 265, is one past the last command
		/// at 264, so the command IDs satisfy START &lt;= id &lt; END, 164 in all.
		/// </summary>
		OSA_CMD_ID_START	=	101,
		OSA_CMD_AP_DFB		=	101,
		OSA_CMD_AP_FP		=	102,
		OSA_CMD_AP_LED		=	103,
		OSA_CMD_AP_PMD		=	104,
		OSA_CMD_AP_AMP_MSL	=	105,
		OSA_CMD_AP_AMP_CAL	=	106,
		OSA_CMD_AP_AMP_PRM	=	107,
		OSA_CMD_AP_AMP_PIN	=	108,
		OSA_CMD_AP_AMP_POUT	=	109,
		OSA_CMD_AP_AMP_PASE	=	110,
		OSA_CMD_AP_WDM_SLV	=	111,
		OSA_CMD_AP_WDM_MPK	=	112,
		OSA_CMD_AP_WDM_SNR	=	113,
		OSA_CMD_AP_WDM_REL	=	114,
		OSA_CMD_AP_WDM_TBL	=	115,
		OSA_CMD_AP_WDM_PKT	=	116,
		OSA_CMD_AP_WDM_TCL	=	117,
		OSA_CMD_AP_WDM_STHR	=	118,
		OSA_CMD_AP_LD_K		=	119,
		OSA_CMD_AP_LD_THR	=	120,
		OSA_CMD_AP_LD_SMSR	=	121,
		OSA_CMD_AP_LD_NT	=	122,
		OSA_CMD_AP_LD_NP	=	123,
		OSA_CMD_AP_TYPE		=	124,
		OSA_CMD_AP_FML		=	125,
		OSA_CMD_ZMK_WL		=	126,
		OSA_CMD_ZMK_SPN		=	127,
		OSA_CMD_ZMK_ZOOM	=	128,
		OSA_CMD_ANA_THR		=	129,
		OSA_CMD_ANA_NDB		=	130,
		OSA_CMD_ANA_SMSR	=	131,
		OSA_CMD_ANA_ENV		=	132,
		OSA_CMD_ANA_RMS		=	133,
		OSA_CMD_ANA_PWR		=	134,
		OSA_CMD_PWR			=	135,
		OSA_CMD_LLV			=	136,
		OSA_CMD_LOG			=	137,
		OSA_CMD_MKA			=	138,
		OSA_CMD_MKB			=	139,
		OSA_CMD_MKC			=	140,
		OSA_CMD_MKD			=	141,
		OSA_CMD_TMK			=	142,
		OSA_CMD_DMK			=	143,
		OSA_CMD_AP_DFB_SRES =	144,
		OSA_CMD_AP_DFB_NDBWIDTH=145,
		
		/////	WDM	/////
		OSA_CMD_AP_WDM_DISP =	146,
		OSA_CMD_AP_WDM_SIGNAL_WL =147,
		OSA_CMD_AP_WDM_SIGNAL_LV =148,
		OSA_CMD_AP_WDM_NOISE_POINT =149,
		OSA_CMD_AP_WDM_NOISE_AREA_CH =150,
		OSA_CMD_AP_WDM_NOISE_AREA_USER =151,
		OSA_CMD_AP_WDM_NOISE_AREA_FUNC =152,
		OSA_CMD_AP_WDM_NOISEUNIT =153,

		/////	LD	/////
		OSA_CMD_AP_LD_SIGNAL_WL =154,
		OSA_CMD_AP_LD_SIGNAL_LV =155,
		OSA_CMD_AP_LD_NOISE_POINT =156,
		OSA_CMD_AP_LD_NOISE_AREA_CH =157,
		OSA_CMD_AP_LD_NOISE_AREA_USER =158,
		OSA_CMD_AP_LD_NOISE_AREA_FUNC =159,
		OSA_CMD_AP_LD_NOISEUNIT =160,
		OSA_CMD_AP_LD_SRES	=	161,
		OSA_CMD_AP_LD_NDBWIDTH	=	162,
		OSA_CMD_AP_LD_INCNOISE	=	163,

		/////	オプティカルアンプ自動測定	/////
		OSA_CMD_AP_AMP_MLT_MSL	=	164,
		OSA_CMD_AP_AMP_MLT_PRM	=	165,
		OSA_CMD_AP_AMP_MLT_PIN	=	166,
		OSA_CMD_AP_AMP_MLT_POUT	=	167,
		OSA_CMD_AP_AMP_MLT_ASE	=	168,
		OSA_CMD_AP_AMP_MLT_ASE_POINT	=	169,
		OSA_CMD_AP_AMP_MLT_ASE_AREA	=	170,
		OSA_CMD_AP_AMP_MLT_WL	=	171,
		OSA_CMD_AP_AMP_MLT_SLV	=	172,
		OSA_CMD_AP_AMP_MLT_STHR	=	173,
		OSA_CMD_AP_AMP_MLT_OBPF	=	174,

		/// <summary>
		/// EOV takes 175, keeping the sequence continuous between the amplifier block and the WDM
		/// filter block.
		/// </summary>
		OSA_CMD_EOV			=	175,

		//WDMフィルタ
		OSA_CMD_AP_WFIL_DISP	=	176,
		OSA_CMD_AP_WFIL_UNT		=	177,
		OSA_CMD_AP_WFIL_SLV		=	178,
		OSA_CMD_AP_WFIL_STHR	=	179,
		OSA_CMD_AP_WFIL_CHDT	=	180,
		OSA_CMD_AP_WFIL_TCL		=	181,
		OSA_CMD_AP_WFIL_BWCL	=	182,
		OSA_CMD_AP_WFIL_LVL		=	183,
		OSA_CMD_AP_WFIL_RPS		=	184,

		//	SCPI	/////
		OSA_CMD_SCPI_CALCULATE_SOURCE_DATA			=	185,
		/// <summary>
		/// Within each seven-member CALCULATE group, a numbered member sits n above the unnumbered
		/// one, so CALCULATE3_SOURCE_DATA is 185 + 3 = 188; the MATH_STATE, MAXIMUM_STATE,
		/// MINIMUM_STATE, AVERAGE_STATE and AVERAGE_COUNT groups start at 192, 199, 206, 213 and
		/// 220.
		/// </summary>
		OSA_CMD_SCPI_CALCULATE1_SOURCE_DATA			=	186,
		OSA_CMD_SCPI_CALCULATE2_SOURCE_DATA			=	187,
		OSA_CMD_SCPI_CALCULATE3_SOURCE_DATA			=	188,
		OSA_CMD_SCPI_CALCULATE4_SOURCE_DATA			=	189,
		OSA_CMD_SCPI_CALCULATE5_SOURCE_DATA			=	190,
		OSA_CMD_SCPI_CALCULATE6_SOURCE_DATA			=	191,

		OSA_CMD_SCPI_CALCULATE_MATH_STATE				=	192,
		OSA_CMD_SCPI_CALCULATE1_MATH_STATE				=	193,
		OSA_CMD_SCPI_CALCULATE2_MATH_STATE				=	194,
		OSA_CMD_SCPI_CALCULATE3_MATH_STATE				=	195,
		OSA_CMD_SCPI_CALCULATE4_MATH_STATE				=	196,
		OSA_CMD_SCPI_CALCULATE5_MATH_STATE				=	197,
		OSA_CMD_SCPI_CALCULATE6_MATH_STATE				=	198,

		OSA_CMD_SCPI_CALCULATE_MAXIMUM_STATE			=	199,
		OSA_CMD_SCPI_CALCULATE1_MAXIMUM_STATE			=	200,
		OSA_CMD_SCPI_CALCULATE2_MAXIMUM_STATE			=	201,
		OSA_CMD_SCPI_CALCULATE3_MAXIMUM_STATE			=	202,
		OSA_CMD_SCPI_CALCULATE4_MAXIMUM_STATE			=	203,
		OSA_CMD_SCPI_CALCULATE5_MAXIMUM_STATE			=	204,
		OSA_CMD_SCPI_CALCULATE6_MAXIMUM_STATE			=	205,

		OSA_CMD_SCPI_CALCULATE_MINIMUM_STATE			=	206,
		OSA_CMD_SCPI_CALCULATE1_MINIMUM_STATE			=	207,
		OSA_CMD_SCPI_CALCULATE2_MINIMUM_STATE			=	208,
		OSA_CMD_SCPI_CALCULATE3_MINIMUM_STATE			=	209,
		OSA_CMD_SCPI_CALCULATE4_MINIMUM_STATE			=	210,
		OSA_CMD_SCPI_CALCULATE5_MINIMUM_STATE			=	211,
		OSA_CMD_SCPI_CALCULATE6_MINIMUM_STATE			=	212,

		OSA_CMD_SCPI_CALCULATE_AVERAGE_STATE			=	213,
		OSA_CMD_SCPI_CALCULATE1_AVERAGE_STATE			=	214,
		OSA_CMD_SCPI_CALCULATE2_AVERAGE_STATE			=	215,
		OSA_CMD_SCPI_CALCULATE3_AVERAGE_STATE			=	216,
		OSA_CMD_SCPI_CALCULATE4_AVERAGE_STATE			=	217,
		OSA_CMD_SCPI_CALCULATE5_AVERAGE_STATE			=	218,
		OSA_CMD_SCPI_CALCULATE6_AVERAGE_STATE			=	219,

		OSA_CMD_SCPI_CALCULATE_AVERAGE_COUNT			=	220,
		OSA_CMD_SCPI_CALCULATE1_AVERAGE_COUNT			=	221,
		OSA_CMD_SCPI_CALCULATE2_AVERAGE_COUNT			=	222,
		OSA_CMD_SCPI_CALCULATE3_AVERAGE_COUNT			=	223,
		OSA_CMD_SCPI_CALCULATE4_AVERAGE_COUNT			=	224,
		OSA_CMD_SCPI_CALCULATE5_AVERAGE_COUNT			=	225,
		OSA_CMD_SCPI_CALCULATE6_AVERAGE_COUNT			=	226,

		/// <summary>
		/// Each TRACE group has eleven members, the TRA_TRJ_A_J member first and then TRA_A to
		/// TRJ_J, so TRE_E is 227 + 5 = 232; the RAVG and STATE groups start at 238 and 249.
		/// </summary>
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRA_TRJ_A_J		=	227,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRA_A				=	228,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRB_B				=	229,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRC_C				=	230,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRD_D				=	231,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRE_E				=	232,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRF_F				=	233,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRG_G				=	234,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRH_H				=	235,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRI_I				=	236,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_TRJ_J				=	237,

		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRA_TRJ_A_J	=	238,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRA_A			=	239,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRB_B			=	240,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRC_C			=	241,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRD_D			=	242,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRE_E			=	243,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRF_F			=	244,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRG_G			=	245,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRH_H			=	246,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRI_I			=	247,
		OSA_CMD_SCPI_TRACE_ATTRIBUTE_RAVG_TRJ_J			=	248,

		OSA_CMD_SCPI_TRACE_STATE_TRA_TRJ_A_J			=	249,
		OSA_CMD_SCPI_TRACE_STATE_TRA_A					=	250,
		OSA_CMD_SCPI_TRACE_STATE_TRB_B					=	251,
		OSA_CMD_SCPI_TRACE_STATE_TRC_C					=	252,
		OSA_CMD_SCPI_TRACE_STATE_TRD_D					=	253,
		OSA_CMD_SCPI_TRACE_STATE_TRE_E					=	254,
		OSA_CMD_SCPI_TRACE_STATE_TRF_F					=	255,
		OSA_CMD_SCPI_TRACE_STATE_TRG_G					=	256,
		OSA_CMD_SCPI_TRACE_STATE_TRH_H					=	257,
		OSA_CMD_SCPI_TRACE_STATE_TRI_I					=	258,
		OSA_CMD_SCPI_TRACE_STATE_TRJ_J					=	259,

		/// <summary>
		/// FEED_CONTROL and the members after it continue from 260 up to 264.
		/// </summary>
		OSA_CMD_SCPI_TRACE_FEED_CONTROL					=	260,
		OSA_CMD_SCPI_MMEMORY_STORE_TRACE				=	261,

		OSA_CMD_CALC_AP_STATE_SCPI					=	262,
		OSA_CMD_CALC_ANA_STATE_SCPI					=	263,

		OSA_CMD_INIT_IMM_SEQ_SCPI					=	264,

		/// <summary>
		/// A command added after 264 would take 265, the value ID_END holds now.
		/// </summary>
		OSA_CMD_ID_END		=	265
	};
	#endregion

	#region 測定コマンド
	/// <summary>
	/// 測定コマンド
	/// </summary>
	public enum SYSCMD
	{
		/// <summary>
		/// The only member, EOF, is 0, which is also default(SYSCMD).
		/// </summary>
		EOF		= 0		//	界末
	}
	#endregion

	#endregion //#region OSAAppliApp
}
