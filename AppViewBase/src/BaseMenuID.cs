namespace AppViewBase
{
	/// <summary>
	/// ベースメニューID
	/// </summary>
	public enum BaseMenuID : long
	{
		/// トップ
		MENU_TOP				= 13,
		/// 周波数
		MENU_FREQUENCY			= 14,
		/// 振幅
		MENU_AMPLITUDE			= 15,
		/// 共通設定
		MENU_COMMON_SETTING		= 16,
		/// 測定
		MENU_MEASURE			= 17,
		/// 周波数軸
		MENU_MEASURE2			= 18,
		/// マーカ
		MENU_MARKER				= 19,
		/// トリガ / ゲート
		MENU_TRIGGER			= 20,
		/// アクセサリ
		MENU_ACCESSORY			= 21,
		/// トリガソース
		MENU_TRIGGER_SOURCE		= 22,
		/// 変調解析
		MENU_MOD_ANALYS			= 23,
		/// 変調解析２
		MENU_MOD_ANALYS2		= 24,
		/// 時間解析
		MENU_ANALYS_TIME		= 25,
		/// トレース
		MENU_TRACE				= 26,
		/// トレースモード
		MENU_TRACE_MODE			= 27,
		/// 目盛
		MENU_SCALE				= 28,
		/// ストレージ
		MENU_STORAGE			= 29,
		/// 周波数単位
		MENU_FREQ_UNIT			= 30,
		/// 対数単位
		MENU_LOGSCALE_UNIT		= 31,
		/// dB単位
		MENU_DB_UNIT			= 32,
		/// トリガ / ゲート遅延時間単位
		MENU_TRIGGER_DELAY		= 33,
		/// 数値入力
		MENU_NUMERIC_UNIT		= 34,
		/// フレーム単位
		MENU_FRAME_UNIT			= 35,
		/// NTNオプションWin Cap版 キャプチャメニュー
		MENU_CAPTURE			= 36,
		/// NTNオプションWin Cap版 キャプチャデータ保存
		MENU_SAVE_CAPTURED_DATA	= 37,
		/// デジタイズファイル名選択
		MENU_DIGITIZE_FILENAME	= 38,
		/// デジタイズ実行
		MENU_EXEC_DIGITIZE		= 39,
		/// リプレイ
		MENU_REPLAY				= 40,
		/// リプレイファイル選択
		MENU_REPLAY_FILESELECT	= 41,
		/// ID_TERM
		MENU_ID_TERM			= 42,

		/// ID_MAX
		MENU_ID_MAX				= 62
		}
}
