/*
 * Extends TextBox with cancellable pre-key events: PrevKeyDown and PrevKeyPress are raised before
 * the base key handling. A handler that sets Handled skips the base handler and, through
 * e.Handled, suppresses the key as well. At the window-message level, paste messages are dropped
 * and IME character messages go straight to the default window procedure. An empty context menu
 * replaces the standard one.
 */
namespace AppMainPlatform.CustomGUI.NumericUpDown;

using System;
using System.ComponentModel;
using System.Windows.Forms;

public class PrevKeyDownEventArgs : EventArgs
{
    private readonly Keys keyCode;
    private bool handled = false;

    public PrevKeyDownEventArgs(Keys key)
    {
        keyCode = key;
    }

    public bool Handled
    {
        get => handled;
        set => handled = value;
    }

    public Keys KeyCode => keyCode;
}

public class PrevKeyPressEventArgs : EventArgs
{
    private readonly char keyChar;
    private bool handled = false;

    public PrevKeyPressEventArgs(char key)
    {
        keyChar = key;
    }

    public bool Handled
    {
        get => handled;
        set => handled = value;
    }

    public char KeyChar => keyChar;
}

/// <summary>
///     [概要] TextBox を継承し、機能を拡張します。
/// [備考]
/// </summary>
public class EnhancedTextBox : TextBox
{
    private int maximumStringsLength = -1;
    private Container components;

    public EnhancedTextBox() : base()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();
        // An empty ContextMenu means a right-click shows no items, so the standard cut, copy and
        // paste menu is not offered.
        ContextMenu = new ContextMenu();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     デザイナ サポートに必要なメソッドであり、このメソッド内容。
    ///     コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
    }

    /// <summary>
    ///     [プロパティ] テキストボックスに入力可能な文字数を取得または設定します
    /// </summary>
    /// <value>テキストボックスに入力可能な文字数</value>
    public int MaximumStringsLength { get => maximumStringsLength; set => maximumStringsLength = value; }

    #region "EVENT"

    public delegate void PrevKeyDownEventHandler(object sender, PrevKeyDownEventArgs e);

    public event PrevKeyDownEventHandler PrevKeyDown;

    public delegate void PrevKeyPressEventHandler(object sender, PrevKeyPressEventArgs e);

    public event PrevKeyPressEventHandler PrevKeyPress;

    public virtual void OnPrevKeyDown(PrevKeyDownEventArgs e)
    {
        PrevKeyDown(this, e);
    }

    public virtual void OnPrevKeyPress(PrevKeyPressEventArgs e)
    {
        PrevKeyPress(this, e);
    }

    #endregion

    /// <summary> メッセージを処理</summary>
    /// <param name="m">メッセージ</param>
    protected override void WndProc(ref Message m)
    {
        const int WM_IME_CHAR = 0x286;
        const int WM_PASTE = 0x302;
        switch (m.Msg)
        {
            // IME文字入力は既定のウィンドウプロシージャへ転送
            case WM_IME_CHAR:
                {
                    // IME characters are sent to DefWndProc instead of base.WndProc, which skips
                    // the TextBox's own handling of that message.
                    DefWndProc(ref m);
                    break;
                }

            // Breaking without forwarding discards the message, so pasting through WM_PASTE
            // inserts nothing.
            case WM_PASTE:
                {
                    // 貼り付けは無視
                    break;
                }

            default:
                {
                    base.WndProc(ref m);
                    break;
                }
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        var PrevE = new PrevKeyDownEventArgs(e.KeyCode);
        if (PrevKeyDown != null)
            OnPrevKeyDown(PrevE);
        // Copying Handled into e lets a cancelling handler also mark the key as handled for any
        // later processing.
        e.Handled = PrevE.Handled;
        // base.OnKeyDown raises the ordinary KeyDown event, so KeyDown subscribers are skipped
        // when the pre-event handled the key.
        if (!PrevE.Handled)
            base.OnKeyDown(e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        var PrevE = new PrevKeyPressEventArgs(e.KeyChar);
        if (PrevKeyPress != null)
            OnPrevKeyPress(PrevE);
        e.Handled = PrevE.Handled;
        // When Handled is true, the ordinary KeyPress event is not raised and, with e.Handled set,
        // the character is not inserted into the text.
        if (!PrevE.Handled)
            base.OnKeyPress(e);
    }
}
