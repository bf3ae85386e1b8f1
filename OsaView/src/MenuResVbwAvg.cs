/*
 * Top menu for resolution, VBW, averaging, smoothing and sampling points. Keys 1, 2, 5 and 6 open
 * submenus, key 3 opens MENU_AVG_OFF with point average as the entry, key 4 enters sweep average,
 * and key 7 is a toggle. Key 3's label follows the point-average count and area through
 * after-notifications, and an area of 0 turns the switch on. Sweep average is registered for
 * Close, so key 8 becomes an enabled Close while sweep average is the entry.
 */
using System;
using OsaClassLibrary;

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理
using OSAParam;				// OSAのパラメータ

namespace OsaView
{
	/// <summary>
	/// 「Res.VBW.AVG」メニュー処理クラス.
	///	created : 2008/3/26
	/// </summary>
	public class MenuResVbwAvg : MenuMenuClose
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">照会先</param>
		/// <param name="paramArray">パラメータ</param>
        public MenuResVbwAvg(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			// メニューの名称
			menuTitle = "Res/VBW/Avg";
			// このメニューのページ数
			// 大カテゴリ→小カテゴリ→小カテゴリ.....→小カテゴリ
			//     →小カテゴリ->大カテゴリ という順番で
			// ページ数を振ります。
			// 例えば、「大カテゴリ」→「小カテゴリ」→「More」→「小カテゴリ」
			//           →「小カテゴリ」→「Return」 という流れのメニューであれば
			//   大カテゴリはPageNo＝１,
			//   小カテゴリはPageNo＝２、４、５。
			PageNo = 1;
			// メニューの総ページ数
			// 今、実際に表示しているページ数ではなく、
			// このメニューを含めたそのメインキーが表示するメニューのページ数です。
			// 上の説明で言ったら、１から５なので
			//   PageMax＝５です。
			PageMax = 1;
		}

		// 初期化
		// メニューが作られた時に呼ばれる
		public override void Initialize(MenuInfo[] menuArray)
		{
			// Base initialization creates the Close button, which SetErrorString later reaches as
			// Button8.
			base.Initialize(menuArray);

			ParamBaseView[] paramArray = GetParamArray();
			if (menuArray != null && paramArray != null)
			{
				// ここで、ファンクションキーが選択されたときに実行される
				// COMMANDを作成して
				// ファンクションキーの名称と設定する値とCOMMANDを設定し
				// プラットフォームに渡します。
				// RESOLUTION_RBW
				Button1 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_RESOLUTION], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_RES]);
				Button2 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_VBW]);

				// POINT_AVERAGE
				Button3 = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_COND_POINT_AVERAGE], ButtonType.BUTTON_TYPE_NON);
				// Replaced shortly after by ChangePointAverageButtonText; each newline starts a
				// new label line.
				Button3.ButtonText = "Point\nAverage";

				// SWEEP_AVERAGE (Low Noise)
				Button4 = new ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_COND_SWEEP_AVERAGE], ButtonType.BUTTON_TYPE_ENTRY);
				Button4.ButtonText = "Sweep\nAverage";

				// 次のメニューオブジェクト保存
				m_PointAvswMenu = menuArray[(int)OSA_Menu.MENU_AVG_OFF];

				// TRACE_SMOOTHING
				Button5 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_SMOOTH], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_SMOOTH]);
				// LOW_NOISE_MODE_OFF
				Button6 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_SAMPLING_POINTS], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_POINTS_1]);

				Button7 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_COND_ACTUAL_RESOLUTION_SWITCH], ButtonType.BUTTON_TYPE_TOGGLE);

				m_PointAvg = paramArray[(int)ParamDef.IDP_NUM_COND_POINT_AVERAGE];

				// An area value of 0 sets the switch on, so the label shows the count; any other
				// value shows Off, the same rule as OnChangePointAverageSwitch.
				if ((Int64)paramArray[(int)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA].BaseValue == 0)
				{
					m_bPointAvgSwitch = true;
				}
				else
				{
					m_bPointAvgSwitch = false;
				}

				// 平均化を行うスイッチボタンの表示を変更
				ChangePointAverageButtonText();

				// ボタン表示名称を変更
				paramArray[(int)ParamDef.IDP_NUM_COND_POINT_AVERAGE].AddAfterNotification(new AfterFuncDelegate(OnChangePointAverage));
				// 設定パラメータを変更
				paramArray[(int)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA].AddAfterNotification(new AfterFuncDelegate(OnChangePointAverageSwitch));

				// 現在設定ON/OFFボタンを押したときにメニューを閉じる登録
				CloseNeedParamDic.Add(
					(Int64)ParamDef.IDP_NUM_COND_SWEEP_AVERAGE,
					(Int64)ParamDef.IDP_NUM_COND_SWEEP_AVERAGE);
			}
		}

		// メニューに入るときの処理
		public override void BeforeLoadMenu()
		{
			// The base step first swaps key 8 to Close; SetErrorString then sets its enabled state
			// and error text again.
			base.BeforeLoadMenu();

			SetErrorString();
		}

        public override void OnFunctionButton3()
        {
            // The base handler is not called, so this press does not update Close. The entry is
            // set after LoadMenu, so it is the entry in effect once MENU_AVG_OFF is shown.
            if (Button3.Enabled)
            {
                // POINT_AVERAGE
                SaPlatform.LoadMenu(m_PointAvswMenu);
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_PointAvg);
            }
        }

		/// <summary>
		/// base.OnFunctionButton7_Down is not called, so pressing key 7 only clears an active entry
		/// here.
		/// </summary>
		public override void OnFunctionButton7_Down()
		{
			// SoftkeyResetと押されたらエントリーパラメータなしにする
			if (Button7.Enabled && SaPlatform.SaEntryInfo.entryParam != null)
			{
				SaPlatform.SaEntryInfo.SetCurrentParameter( null );
			}
		}

		//--------------------------------------------------------
		// ファンクションキー下段表示処理
		/// <summary>
		/// 下段ファンクションキー下段表示処理
		/// </summary>
		private void SetErrorString()
		{
			// When SetAllButtonEnabled returns true, nothing is refreshed. Otherwise Close is
			// enabled from the entry as in SetCloseButton, and key 5 gets error text when any
			// trace holds max or min.
			if (!SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
			{
				Button8.Enabled = IsEntryParamNeedClose();
				Button8.ErrorMessage = "";

				if (HasMaxMinTrace())
				{
					Button5.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0251);
				}
			}
		}
        #region PointAverage
        private void OnChangePointAverageSwitch(Int64 Id, Object newvalue)
        {
            // Example: an area value of 0 gives a label of Point Average plus the count, while 1
            // gives Point Average Off.
            if ((Int64)newvalue == 0)
            {
                m_bPointAvgSwitch = true;
            }
            else
            {
                m_bPointAvgSwitch = false;
            }

            // 平均化を行うスイッチボタンの表示を変更
            ChangePointAverageButtonText();
        }

        /// <summary>
        /// newvalue is not used; the label reads m_PointAvg.BaseValue, so the value stored in the
        /// parameter is what appears.
        /// </summary>
        private void OnChangePointAverage(Int64 Id, Object newvalue)
        {
            // 平均化を行うスイッチボタンの表示を変更
            ChangePointAverageButtonText();
        }

        private void ChangePointAverageButtonText()
        {
            if (m_bPointAvgSwitch)
            {
                // Example: with the switch on and a count of 10, the label reads Point, Average
                // and 10 on three lines.
                Button3.ButtonText = "Point\nAverage\n" + m_PointAvg.BaseValue.ToString();
            }
            else
            {
                Button3.ButtonText = "Point\nAverage\nOff";
            }
        }
        private Boolean HasMaxMinTrace()
        {
            // Checks traces A to J in order and stops at the first match.
            return (
                  this.HasMaxMinTrace(TraceIndex.A)
                ||this.HasMaxMinTrace(TraceIndex.B)
                ||this.HasMaxMinTrace(TraceIndex.C)
                ||this.HasMaxMinTrace(TraceIndex.D)
                ||this.HasMaxMinTrace(TraceIndex.E)
                ||this.HasMaxMinTrace(TraceIndex.F)
                ||this.HasMaxMinTrace(TraceIndex.G)
                ||this.HasMaxMinTrace(TraceIndex.H)
                ||this.HasMaxMinTrace(TraceIndex.I)
                ||this.HasMaxMinTrace(TraceIndex.J)
            );
        }
		private Boolean HasMaxMinTrace( TraceIndex Index )
		{
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
			// Only a trace of type Write counts, and only with storage mode Max_Hold or Min_Hold;
			// any other type returns false without reading the mode.
			if( (Int64)viewParamLib.GetValueTraceType(Index) == (Int64)TraceTypeList.Write )
			{
				Int64 Mode = viewParamLib.GetValueTraceStrageMode(Index);
				if(  Mode == (Int64)TraceStrageList.Max_Hold
				   ||Mode == (Int64)TraceStrageList.Min_Hold )
				{
					return true;
				}
			}
			return false;
		}

		#endregion PointAverage
		/// <summary>
		/// Menu opened by key 3, set in Initialize.
		/// </summary>
		private MenuInfo m_PointAvswMenu   = null;

		private ParamBaseView m_PointAvg   = null;

		/// <summary>
		/// True when the area parameter is 0; decides whether key 3 shows the count or Off.
		/// </summary>
		private Boolean m_bPointAvgSwitch = false;
	}
}
