namespace GraphLibrary
{
	#region Delegates

	/// <summary>
	/// グラフ表示クラスの目盛り表示切り替わり通知用イベントデリゲート
	/// </summary>
	/// <param name="sender">呼出しコントロール</param>
	/// <param name="e">引数格納用変数</param>
	public delegate void ScaleEnableChangedEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// グラフの目盛りを描画するデリゲート
    /// </summary>
    public delegate void DrawUnderScaleDelegate();
    #endregion
}
