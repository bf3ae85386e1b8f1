/*
 * Declares a key-down delegate shaped like KeyEventHandler and an error-kind enumeration starting
 * at NONE = 0.
 */
using System.Windows.Forms;

namespace MessageDialog
{
    /// <summary>
    /// キー押下イベントハンドラ
    /// </summary>
    public delegate void KeyDownEventHandler(object sender, KeyEventArgs e);

    /// <summary>
    /// エラー種類
    /// </summary>
    public enum eErrType
    {
        /// <summary>
        /// ERROR and EXCEPTION follow implicitly as 1 and 2.
        /// </summary>
        NONE = 0,
        ERROR,
        EXCEPTION,
    }

}
