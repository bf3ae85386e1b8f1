using System.Windows.Forms;


namespace AppMgr {
	#region イベントハンドラの定義
	/// <summary>
	/// 全てのアプリケーションを終了するメッセージハンドラー
	/// </summary>
	public delegate void AbortAppEventHandler( string appname );

	/// <summary>
	///  実行中コマンドと待ちコマンドの関係を判定するメソッドを表します。
	/// </summary>
	public delegate eCmdOpe CmdCheckDelegate( CmdEntry execmd, CmdEntry waicmd );

	/// <summary>
	///  KeyDown イベントを処理するメソッドを表します。
	/// </summary>
	public delegate void KeyDownEventHandler( object sender, KeyEventArgs e );

	/// <summary>
	///  機能キーボタンのランチャーのCallBack関数を設定
	/// </summary>
	public delegate void LaunchCallbackDelegate( int PageNo, long val );

	/// <summary>
	///  機能キーボタンのランチャーのサブページのCallBack関数を設定
	/// </summary>
	public delegate void LaunchSubCallbackDelegate( int PageNo, long val );
	#endregion
}
