/*
 * Extends NumericUpDown so each up or down step is bracketed by two events: PrevUpDown before the
 * value changes and UpDown after it. A PrevUpDown handler can cancel the step by setting Handled.
 * Both argument types carry the direction as a bool, true for up. The double-click handling is
 * replaced by an empty override.
 */
namespace AppMainPlatform.CustomGUI.NumericUpDown;

using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Arguments for the event raised after a step; the Handled value set here is not read by this
/// control.
/// </summary>
public class UpDownEventArgs : EventArgs
{
    private readonly bool up = false;
    private bool handled = false;

    public UpDownEventArgs(bool up)
    {
        this.up = up;
    }

    public bool Handled
    {
        get => handled;
        set => handled = value;
    }

    public bool Up => up;
}

/// <summary>
/// Arguments for the event raised before a step; a handler that sets Handled to true stops the base
/// step.
/// </summary>
public class PrevUpDownEventArgs : EventArgs
{
    private readonly bool up = false;
    private bool handled = false;

    public PrevUpDownEventArgs(bool up)
    {
        this.up = up;
    }

    public bool Handled
    {
        get => handled;

        set => handled = value;
    }

    public bool Up => up;
}

/// <summary>
///     [概要] NumericUpDown を継承し、機能を拡張します。
/// [備考]
/// </summary>
public class EnhancedNumericUpDown : NumericUpDown
{
    private Container components;

    public EnhancedNumericUpDown() : base()
    {
        //This call is required by the Windows.Forms Designer.
        InitializeComponent();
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

    #region "EVENTS"

    public delegate void UpDownEventHandler(object sender, UpDownEventArgs e);

    public event UpDownEventHandler UpDown;

    public delegate void PrevUpDownEventHandler(object sender, PrevUpDownEventArgs e);

    public event PrevUpDownEventHandler PrevUpDown;

    public virtual void OnUpDown(UpDownEventArgs e)
    {
        UpDown(this, e);
    }

    public virtual void OnPrevUpDown(PrevUpDownEventArgs e)
    {
        PrevUpDown(this, e);
    }

    #endregion

    public override void DownButton()
    {
        var PrevE = new PrevUpDownEventArgs(false);
        var CurE = new UpDownEventArgs(false);
        // The pre-event is raised only when someone subscribes; otherwise Handled stays false and
        // the base decrement runs.
        if (PrevUpDown != null)
            OnPrevUpDown(PrevE);
        if (!PrevE.Handled)
            base.DownButton();
        // UpDown fires even when the step was cancelled, so in that case its handlers see the
        // value unchanged.
        if (UpDown != null)
            OnUpDown(CurE);
    }

    public override void UpButton()
    {
        var PrevE = new PrevUpDownEventArgs(true);
        var CurE = new UpDownEventArgs(true);
        if (PrevUpDown != null)
            OnPrevUpDown(PrevE);
        if (!PrevE.Handled)
            base.UpButton();
        if (UpDown != null)
            OnUpDown(CurE);
    }

    /// <summary>
    /// Because the empty body never calls the base method, DoubleClick subscribers are not
    /// notified.
    /// </summary>
    protected override void OnDoubleClick(EventArgs e)
    {
    }
}
