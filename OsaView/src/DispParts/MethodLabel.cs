/*
 * A black header control that shows a mode name in bold white text, centred over a thin white
 * horizontal line. SetParameter stores a ViewParamList, passes OnChangeMethod to its
 * AddAfterNotification, then calls the handler once so the current value shows at once. The
 * handler looks the text up in the parameter's list by the new value and recentres it.
 */
namespace OsaView.DispParts
{
    using System.Windows.Forms;

    /// <summary>
    /// 測定モード表示用のヘッダーラベル
    /// 良く使うから、独立して楽に使えるユーザーコントロール化
    /// </summary>
    public class MethodLabel : UserControl
    {
        private Label lblLine;
        private Label lblDispMode;
        /// <summary>
        /// Null until SetParameter runs, so OnChangeMethod must not be called before then.
        /// </summary>
        private AppMainPlatform.ViewParamList m_Param;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodLabel"/> class.
        /// </summary>
        public MethodLabel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The two labels are in Controls, so base.Dispose releases them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLine = new Label();
            this.lblDispMode = new Label();
            this.SuspendLayout();

            // lblLine
            this.lblLine.BackColor = System.Drawing.Color.White;
            this.lblLine.Location = new System.Drawing.Point(0, 8);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(87, 1);
            this.lblLine.TabIndex = 80;
            this.lblLine.Text = "label1";

            // lblDispMode
            this.lblDispMode.AutoSize = true;
            this.lblDispMode.BackColor = System.Drawing.Color.Black;
            this.lblDispMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDispMode.ForeColor = System.Drawing.Color.White;
            this.lblDispMode.Location = new System.Drawing.Point(9, 0);
            this.lblDispMode.Name = "lblDispMode";
            this.lblDispMode.Size = new System.Drawing.Size(69, 18);
            this.lblDispMode.TabIndex = 81;
            this.lblDispMode.Text = "Advanced";
            this.lblDispMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // MethodLabel
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.lblDispMode);
            this.Controls.Add(this.lblLine);
            this.Name = "MethodLabel";
            this.Size = new System.Drawing.Size(87, 16);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set Parameter
        /// </summary>
        /// <param name="param">parameter</param>
        public void SetParameter(AppMainPlatform.ViewParamList param)
        {
            // Assigned before the handler runs, because OnChangeMethod reads the list through this
            // field.
            this.m_Param = param;
            this.m_Param.AddAfterNotification(this.OnChangeMethod);
            this.OnChangeMethod(param.ID, param.Value);
        }

        /// <summary>
        /// Change
        /// </summary>
        /// <param name="id">Parameter ID</param>
        /// <param name="newvalue">New Value</param>
        private void OnChangeMethod(long id, object newvalue)
        {
            // newvalue must be a boxed long, since this cast unboxes it and another boxed type
            // throws InvalidCastException.
            this.lblDispMode.Text = this.m_Param.GetList()[(long)newvalue];
            // AutoSize has already resized the label to the new text. With text 69 pixels wide:
            // (87 - 69) / 2 = 9.
            this.lblDispMode.Left = (this.lblLine.Width - this.lblDispMode.Width) / 2;
        }
    }
}
