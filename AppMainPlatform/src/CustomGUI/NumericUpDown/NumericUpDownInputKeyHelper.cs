using System;

namespace AppMainPlatform.CustomGUI.NumericUpDown
{
    /// <summary>
    /// 制御キーの追加領域の設定
    /// </summary>
    [Flags]
    public enum ControlAddArea
    {
        /// <summary>
        ///MainForm
        /// </summary>
        MAINFORM,

        /// <summary>
        /// ダイアログ（ワン・エントリー）
        /// </summary>
        DIALOG_ONEENTRY,

        /// <summary>
        /// ダイアログ（マニュー・エントリー）
        /// </summary>
        DIALOG_MANYENTRY,
    }

    /// <summary>
    /// 現在制御キーの状態
    /// </summary>
    [Flags]
    public enum ControlCurrentStatus
    {
        /// <summary>
        ///選択状態
        /// </summary>
        SELECTMODE,

        /// <summary>
        /// 非直接入力状態
        /// </summary>
        NORMALINPUTMODE,

        /// <summary>
        /// 直接入力状態
        /// </summary>
        DIRECTINPUTMODE,
    }
}
