/*
 * Builds the base application's table of view parameters and hands out one shared builder object.
 * Instance() creates that object lazily through the replaceable m_Factory delegate, so assigning a
 * different factory before the first call lets a subclass override CreateViewParameter.
 * AppBaseView.InitializeParameter passes a fresh array to CreateViewParameter, which fills fixed
 * slots with parameter objects, each with a parent menu ID and a tab ID. AppBaseView.Initialize
 * later reads those menu IDs to link each parameter to its menu. Slots this method does not assign
 * stay null.
 */
using AppMainPlatform;

namespace AppViewBase
{
	/// <summary> ベースアプリ用パラメータ定義クラス </summary> 
	public class BaseParamDef
	{
		/// <summary> インスタンス取得 </summary> 
		public delegate BaseParamDef FactoryDelegate();
		/// <summary> デフォルトファクトリ </summary> 
		private static BaseParamDef DefaultFactory() { return new BaseParamDef(); }
		/// <summary> ファクトリ（差し替え可能） </summary> 
		public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);
		/// <summary> インスタンス取得 </summary> 
		public static BaseParamDef Instance()
		{
			// The factory runs only while no object is stored, so changing m_Factory after the
			// first successful call has no effect.
			if(m_Instance == null) {
				// Whatever the factory returns is stored unchecked; if it returns null, the next
				// call runs the factory again.
				m_Instance = m_Factory();
			}
			else {
			}
			// Every later call returns this same object.
			return m_Instance;
		}
		/// <summary> コンストラクタ </summary> 
		protected BaseParamDef() { }

		/// <summary> パラメータ作成 </summary> 
		public virtual void CreateViewParameter(AppMainPlatform.ParamBaseView[] array)
		{
			// Each index must match the ID passed to its constructor. MULTI parents get their
			// menus from MenuIDArray in AppBaseView.Initialize, NONE parents get no menu, and
			// others attach to a single menu ID.
			array[101] = new ViewParamList( 101, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			// The array must reach index 150, the highest slot written here, or this method throws
			// IndexOutOfRangeException partway through and leaves earlier slots filled.
			array[102] = new ViewParamList( 102, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[103] = new ViewParamNum( 103, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[104] = new ViewParamList( 104, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[105] = new ViewParamList( 105, (long)BaseDefine.ID_PARAM_PARENT_MENU_NONE , (long)BaseDefine.TABID_NONE);
			array[106] = new ViewParamList( 106, (long)BaseDefine.ID_PARAM_PARENT_MENU_NONE , (long)BaseDefine.TABID_NONE);
			// The trailing numbers are passed to the ViewParamEntry constructor unchanged; their
			// meaning is set by that type and not shown here.
			array[107] = new ViewParamEntry(107, (long)BaseDefine.MENU_FREQUENCY, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 4, 1000000L, 1000L, 1000000L);
			// Slots 108 and 109 get identical arguments and the same amplitude parent, but only
			// 109 has EnableDialogStep turned on at the end of this method.
			array[108] = new ViewParamEntry(108, (long)BaseDefine.MENU_AMPLITUDE, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 3, 1000L, 100L, 1000L);
			array[109] = new ViewParamEntry(109, (long)BaseDefine.MENU_AMPLITUDE, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 3, 1000L, 100L, 1000L);
			array[111] = new ViewParamList( 111, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[112] = new ViewParamEntry(112, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 3, 1000L, 100L, 1000L);
			// Slots are not assigned in numeric order (110 after 112, 120 after 113, 121 after
			// 138, 139 last); each slot is set on its own, so the order has no effect on the
			// result.
			array[110] = new ViewParamList( 110, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[120] = new ViewParamEntry(120, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 3, 1000L, 100L, 1000L);		/// リミットラインデルタ
			array[113] = new ViewParamList( 113, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);				/// リミットラインデルタ
			array[114] = new ViewParamEntry(114, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 10L, 1L, 10L);
			array[115] = new ViewParamList( 115, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[116] = new ViewParamList( 116, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[117] = new ViewParamList( 117, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			array[118] = new ViewParamList( 118, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);	/// 表示ターム
			// Slot 119 is the only parameter attached to the scale menu, and it is one of the six
			// that get EnableDialogStep below.
			array[119] = new ViewParamEntry(119, (long)BaseDefine.MENU_SCALE		  , (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 8, 500L, 50L, 500L);
			array[122] = new ViewParamEntry(122, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 10L, 1L, 10L);		/// RBW
			// Single-menu parents such as this one are linked in AppBaseView.Initialize only when
			// the ID is below MENU_MAX; otherwise the parameter keeps no menu.
			array[123] = new ViewParamEntry(123, (long)BaseDefine.MENU_FREQ_UNIT      , (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 10L, 1L, 10L);	/// 周波数単位用パラメータ
			array[124] = new ViewParamList( 124, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// 測定ポイント
			array[125] = new ViewParamEntry(125, (long)BaseDefine.MENU_FRAME_UNIT	  , (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 10L, 1L, 10L);		/// 測定回数
			// AppViewParamDevice is given MULTI, so AppBaseView.Initialize casts it to
			// ViewParamUnitConvert; the same cast applies to every MULTI parameter.
			array[126] = new AppViewParamDevice(126, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);
			// ViewParamString takes no tab argument, unlike the other types.
			array[127] = new ViewParamString(127, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI);				/// 測定（ファイル名）
			// Slots 128 and 129 share the same parent menu, with 128 as a numeric entry that later
			// gets EnableDialogStep and 129 as an integer parameter.
			array[128] = new ViewParamEntry(128, (long)BaseDefine.MENU_DIGITIZE_FILENAME, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 6, 10000L, 100L, 10000L);	/// デジタイズ回数 
			array[129] = new ViewParamInteger(129, (long)BaseDefine.MENU_DIGITIZE_FILENAME, (long)BaseDefine.TABID_NONE);					/// 表示項目
			array[130] = new ViewParamList( 130, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// デジタイズ実行状態
			array[131] = new ViewParamList( 131, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// デジタイズ対象ファイル
			array[132] = new ViewParamList( 132, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// デジタイズ保存先設定
			// Slots 126, 133 and 136 use AppViewParamDevice, and all three have MULTI parents.
			array[133] = new AppViewParamDevice(133, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// デジタイズ保存先（ドライブ）
			// Slots 127, 134, 135 and 137 are string parameters, each built with a MULTI parent
			// and no tab argument.
			array[134] = new ViewParamString(134, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI);			/// デジタイズ保存先（ディレクトリ名）
			array[135] = new ViewParamString(135, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI);			/// デジタイズファイル名
			array[136] = new AppViewParamDevice(136, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// リプレイ対象ドライブ
			array[137] = new ViewParamString(137, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI);			/// リプレイ対象ディレクトリ名
			// Slot 138 takes the same trailing values (1, 1, 1, 1) as slots 140 to 148, but it is
			// attached to one menu instead of MULTI.
			array[138] = new ViewParamEntry(138, (long)BaseDefine.MENU_REPLAY_FILESELECT, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);	/// リプレイファイル選択
			array[121] = new ViewParamList( 121, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);			/// 周波数軸					
			// Slots 140 through 148 are built with identical arguments and differ only in their
			// IDs.
			array[140] = new ViewParamEntry(140, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[141] = new ViewParamEntry(141, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[142] = new ViewParamEntry(142, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[143] = new ViewParamEntry(143, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[144] = new ViewParamEntry(144, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[145] = new ViewParamEntry(145, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[146] = new ViewParamEntry(146, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[147] = new ViewParamEntry(147, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[148] = new ViewParamEntry(148, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);
			array[149] = new ViewParamList( 149, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);	/// サブデバイスメニュー                  
			array[150] = new ViewParamEntry(150, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE, PrefixDef.FLOATING, 1, 1L, 1L, 1L);		/// アプリケーションリセット
			// Slot 139 is the last assignment, so all slots must be filled before the
			// EnableDialogStep lines that follow read slots 107, 109, 114, 119, 125 and 128 with
			// as-casts.
			array[139] = new ViewParamList( 139, (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI, (long)BaseDefine.TABID_NONE);	/// サブデバイスインターフェイス選択                  
			
			(array[107] as ViewParamNum).EnableDialogStep = true;
			(array[109] as ViewParamNum).EnableDialogStep = true;
			(array[119] as ViewParamNum).EnableDialogStep = true;
			(array[114] as ViewParamNum).EnableDialogStep = true;
			(array[125] as ViewParamNum).EnableDialogStep = true;
			(array[128] as ViewParamNum).EnableDialogStep = true;
		}


		/****************************/
		private static BaseParamDef m_Instance = null; 
	}
}
