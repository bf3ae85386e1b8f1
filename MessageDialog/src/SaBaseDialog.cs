/*
 * A borderless WinForms dialog base draws its own title strip, close button and three-pixel
 * bevelled frame out of Label controls. SizeChanged re-lays those labels from the form's Width and
 * Height. Activated and Deactivate repaint the title strip and the outer frame lines. A press and
 * release on the title label moves the form by the mouse's travel, applied once on release. The
 * constructor runs InitializeComponent and then the virtual initialize, which centres the form.
 * Subclasses hook in through initialize, KeyEvents, MouseRightDown and MessageClose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MessageDialog
{
    /// <summary>
    /// BaseForm の概要の説明です。
    /// </summary>
    public class SaBaseDialog : System.Windows.Forms.Form
    {
        // width / height
        protected enum WindowSize
        {
            /// <summary>
            /// Same 1024 × 768 area that initialize centres the dialog in, though initialize writes
            /// the numbers as literals.
            /// </summary>
            WINDOW_WIDTH = 1024,
            WINDOW_HEIGHT = 768,
        }
        // end of width / height

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.Windows.Forms.Label m_lblTitlColor;
        /// <summary>
        /// Shows the title text and is also the drag handle; its MouseDown and MouseUp handlers
        /// move the form.
        /// </summary>
        private System.Windows.Forms.Label m_lblTitlBar;
        // base
        private System.Windows.Forms.Button m_btnClose;
        /// <summary>
        /// One-pixel separator under the title strip at y = 25.
        /// </summary>
        private System.Windows.Forms.Label m_lblBorder;
        /// <summary>
        /// Frame labels come in threes per side, outer line first: 1–3 left, 4–6 top, 7–9 right,
        /// 10–12 bottom.
        /// </summary>
        private System.Windows.Forms.Label m_lblBorder2;
        private System.Windows.Forms.Label m_lblBorder3;
        private System.Windows.Forms.Label m_lblBorder4;
        private System.Windows.Forms.Label m_lblBorder5;
        private System.Windows.Forms.Label m_lblBorder6;
        private System.Windows.Forms.Label m_lblBorder7;
        private System.Windows.Forms.Label m_lblBorder8;
        private System.Windows.Forms.Label m_lblBorder9;
        private System.Windows.Forms.Label m_lblBorder10;
        private System.Windows.Forms.Label m_lblBorder11;
        private System.Windows.Forms.Label m_lblBorder12;
        protected System.Windows.Forms.Label m_lblIcon;
        private System.Windows.Forms.Label m_lblBorder1;
        private string m_TitleString;
        /// <summary>
        /// Starts as the default Color and is read only by the Activated handler.
        /// </summary>
        private System.Drawing.Color m_TitleColor;

        /// <summary>
        /// タイトル文字列
        /// </summary>
        public string TitleString
        {
            set
            {
                m_TitleString = value;
                // The label's Text is what the user sees, so the field and the label are kept in
                // step here.
                m_lblTitlBar.Text = value;
            }
            get
            {
                return (m_TitleString);
            }
        }

        /// <summary>
        /// タイトル色
        /// </summary>
        public Color TitleColor
        {
            set
            {
                // Nothing is repainted here; the colour shows on the next activation, or at once
                // through SetTitleColor.
                m_TitleColor = value;
            }
            get
            {
                return (m_TitleColor);
            }
        }

        /// <summary>
        /// クローズボタン
        /// </summary>
        public Button BtnClose
        {
            set
            {
                // Only the field is replaced: the new button is not added to Controls or wired to
                // the close handler, yet OnSize will reposition it.
                m_btnClose = value;
            }

            get
            {
                return (m_btnClose);
            }
        }

        /// <summary>
        /// ボーダーライン
        /// </summary>
        public Label BorderLine
        {
            set
            {
                // Like the other border setters, this swaps the field only, and later resize and
                // activation code works on whatever label it holds.
                m_lblBorder = value;
            }

            get
            {
                return (m_lblBorder);
            }
        }

        /// <summary>
        /// ボーダーライン1
        /// </summary>
        public Label BorderLine1
        {
            set
            {
                m_lblBorder1 = value;
            }

            get
            {
                return (m_lblBorder1);
            }
        }

        /// <summary>
        /// ボーダーライン2
        /// </summary>
        public Label BorderLine2
        {
            set
            {
                m_lblBorder2 = value;
            }

            get
            {
                return (m_lblBorder2);
            }
        }

        /// <summary>
        /// ボーダーライン3
        /// </summary>
        public Label BorderLine3
        {
            set
            {
                m_lblBorder3 = value;
            }
            get
            {
                return (m_lblBorder3);
            }
        }

        /// <summary>
        /// ボーダーライン4
        /// </summary>
        public Label BorderLine4
        {
            set
            {
                m_lblBorder4 = value;
            }
            get
            {
                return (m_lblBorder4);
            }
        }

        /// <summary>
        /// ボーダーライン5
        /// </summary>
        public Label BorderLine5
        {
            set
            {
                m_lblBorder5 = value;
            }
            get
            {
                return (m_lblBorder5);
            }
        }

        /// <summary>
        /// ボーダーライン6
        /// </summary>
        public Label BorderLine6
        {
            set
            {
                m_lblBorder6 = value;
            }

            get
            {
                return (m_lblBorder6);
            }
        }

        /// <summary>
        /// ボーダーライン7
        /// </summary>
        public Label BorderLine7
        {
            set
            {
                m_lblBorder7 = value;
            }
            get
            {
                return (m_lblBorder7);
            }
        }

        /// <summary>
        /// ボーダーライン8
        /// </summary>
        public Label BorderLine8
        {
            set
            {
                m_lblBorder8 = value;
            }

            get
            {
                return (m_lblBorder8);
            }
        }

        /// <summary>
        /// ボーダーライン9
        /// </summary>
        public Label BorderLine9
        {
            set
            {
                m_lblBorder9 = value;
            }
            get
            {
                return (m_lblBorder9);
            }
        }

        /// <summary>
        /// ボーダーライン10
        /// </summary>
        public Label BorderLine10
        {
            set
            {
                m_lblBorder10 = value;
            }
            get
            {
                return (m_lblBorder10);
            }
        }

        /// <summary>
        /// ボーダーライン11
        /// </summary>
        public Label BorderLine11
        {
            set
            {
                m_lblBorder11 = value;
            }
            get
            {
                return (m_lblBorder11);
            }
        }

        /// <summary>
        /// ボーダーライン12
        /// </summary>
        public Label BorderLine12
        {
            set
            {
                m_lblBorder12 = value;
            }

            get
            {
                return (m_lblBorder12);
            }
        }

        /// <summary>
        /// Replacing the label does not carry over the drag handlers attached in
        /// InitializeComponent.
        /// </summary>
        public Label SaBaseTitleBar
        {
            set
            {
                m_lblTitlBar = value;
            }
            get
            {
                return (m_lblTitlBar);
            }
        }

        /// <summary>
        /// WindowMessage
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage(IntPtr hwnd, int message, int wParam, IntPtr lParam);

        /// <summary>
        /// Pointer position within the title label at mouse-down; m_X of -1 means no press is
        /// pending.
        /// </summary>
        private int m_X;
        private int m_Y;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Windowクローズメッセージ
        /// </summary>
        private const int WM_CLOSE = 0x0010;    // Windowクローズメッセージ

        /// <summary>
        /// base dialog box の作成（constructor ）
        /// </summary>
        public SaBaseDialog()
        {
            // デザイナ サポートに必要です。
            InitializeComponent();

            // Marks no press recorded, so a MouseUp that arrives without a MouseDown on the label
            // is ignored.
            m_X = -1;

            // Initialize
            initialize();
        }

        /// <summary>
        /// フォームを終了させる
        /// </summary>
        public void Terminate()
        {
            // Disposes the form directly instead of going through Close.
            this.Dispose();
        }

        /// <summary>
        /// アプリケーションによって使用されているリソースを
        /// 個々にクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// base dialog box の作成（destructor）
        /// </summary>
        ~SaBaseDialog()
        {
        }

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容はコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTitlBar = new System.Windows.Forms.Label();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_lblIcon = new System.Windows.Forms.Label();
            this.m_lblBorder = new System.Windows.Forms.Label();
            this.m_lblBorder1 = new System.Windows.Forms.Label();
            this.m_lblBorder2 = new System.Windows.Forms.Label();
            this.m_lblBorder3 = new System.Windows.Forms.Label();
            this.m_lblBorder4 = new System.Windows.Forms.Label();
            this.m_lblBorder5 = new System.Windows.Forms.Label();
            this.m_lblBorder6 = new System.Windows.Forms.Label();
            this.m_lblBorder7 = new System.Windows.Forms.Label();
            this.m_lblBorder8 = new System.Windows.Forms.Label();
            this.m_lblBorder9 = new System.Windows.Forms.Label();
            this.m_lblBorder10 = new System.Windows.Forms.Label();
            this.m_lblBorder11 = new System.Windows.Forms.Label();
            this.m_lblBorder12 = new System.Windows.Forms.Label();
            this.m_lblTitlColor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblTitlBar
            // 
            this.m_lblTitlBar.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitlBar.ForeColor = System.Drawing.Color.White;
            this.m_lblTitlBar.Location = new System.Drawing.Point(23, 6);
            this.m_lblTitlBar.Name = "m_lblTitlBar";
            this.m_lblTitlBar.Size = new System.Drawing.Size(259, 16);
            this.m_lblTitlBar.TabIndex = 1;
            this.m_lblTitlBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblTitlBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_lblTitlBar_MouseUp);
            this.m_lblTitlBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_lblTitlBar_MouseDown);
            // 
            // m_btnClose
            // 
            this.m_btnClose.BackColor = System.Drawing.Color.Gainsboro;
            this.m_btnClose.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnClose.Location = new System.Drawing.Point(266, 6);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(16, 16);
            this.m_btnClose.TabIndex = 4;
            this.m_btnClose.TabStop = false;
            this.m_btnClose.Text = "×";
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.BackColor = System.Drawing.Color.Purple;
            this.m_lblIcon.Location = new System.Drawing.Point(6, 6);
            this.m_lblIcon.Name = "m_lblIcon";
            this.m_lblIcon.Size = new System.Drawing.Size(16, 16);
            this.m_lblIcon.TabIndex = 5;
            // 
            // m_lblBorder
            // 
            this.m_lblBorder.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder.Location = new System.Drawing.Point(2, 25);
            this.m_lblBorder.Name = "m_lblBorder";
            this.m_lblBorder.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder.TabIndex = 6;
            // 
            // m_lblBorder1
            // 
            this.m_lblBorder1.Location = new System.Drawing.Point(0, 0);
            this.m_lblBorder1.Name = "m_lblBorder1";
            this.m_lblBorder1.Size = new System.Drawing.Size(1, 273);
            this.m_lblBorder1.TabIndex = 7;
            // 
            // m_lblBorder2
            // 
            this.m_lblBorder2.BackColor = System.Drawing.Color.White;
            this.m_lblBorder2.Location = new System.Drawing.Point(1, 1);
            this.m_lblBorder2.Name = "m_lblBorder2";
            this.m_lblBorder2.Size = new System.Drawing.Size(1, 271);
            this.m_lblBorder2.TabIndex = 8;
            // 
            // m_lblBorder3
            // 
            this.m_lblBorder3.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder3.Location = new System.Drawing.Point(2, 2);
            this.m_lblBorder3.Name = "m_lblBorder3";
            this.m_lblBorder3.Size = new System.Drawing.Size(1, 269);
            this.m_lblBorder3.TabIndex = 9;
            // 
            // m_lblBorder4
            // 
            this.m_lblBorder4.Location = new System.Drawing.Point(0, 0);
            this.m_lblBorder4.Name = "m_lblBorder4";
            this.m_lblBorder4.Size = new System.Drawing.Size(288, 1);
            this.m_lblBorder4.TabIndex = 10;
            this.m_lblBorder4.Text = "label4";
            // 
            // m_lblBorder5
            // 
            this.m_lblBorder5.BackColor = System.Drawing.Color.White;
            this.m_lblBorder5.Location = new System.Drawing.Point(1, 1);
            this.m_lblBorder5.Name = "m_lblBorder5";
            this.m_lblBorder5.Size = new System.Drawing.Size(286, 1);
            this.m_lblBorder5.TabIndex = 11;
            // 
            // m_lblBorder6
            // 
            this.m_lblBorder6.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder6.Location = new System.Drawing.Point(2, 2);
            this.m_lblBorder6.Name = "m_lblBorder6";
            this.m_lblBorder6.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder6.TabIndex = 12;
            // 
            // m_lblBorder7
            // 
            this.m_lblBorder7.Location = new System.Drawing.Point(287, 0);
            this.m_lblBorder7.Name = "m_lblBorder7";
            this.m_lblBorder7.Size = new System.Drawing.Size(1, 273);
            this.m_lblBorder7.TabIndex = 13;
            // 
            // m_lblBorder8
            // 
            this.m_lblBorder8.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblBorder8.Location = new System.Drawing.Point(286, 2);
            this.m_lblBorder8.Name = "m_lblBorder8";
            this.m_lblBorder8.Size = new System.Drawing.Size(1, 270);
            this.m_lblBorder8.TabIndex = 14;
            // 
            // m_lblBorder9
            // 
            this.m_lblBorder9.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder9.Location = new System.Drawing.Point(285, 2);
            this.m_lblBorder9.Name = "m_lblBorder9";
            this.m_lblBorder9.Size = new System.Drawing.Size(1, 269);
            this.m_lblBorder9.TabIndex = 15;
            // 
            // m_lblBorder10
            // 
            this.m_lblBorder10.Location = new System.Drawing.Point(0, 272);
            this.m_lblBorder10.Name = "m_lblBorder10";
            this.m_lblBorder10.Size = new System.Drawing.Size(288, 1);
            this.m_lblBorder10.TabIndex = 16;
            // 
            // m_lblBorder11
            // 
            this.m_lblBorder11.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblBorder11.Location = new System.Drawing.Point(2, 271);
            this.m_lblBorder11.Name = "m_lblBorder11";
            this.m_lblBorder11.Size = new System.Drawing.Size(285, 1);
            this.m_lblBorder11.TabIndex = 17;
            // 
            // m_lblBorder12
            // 
            this.m_lblBorder12.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder12.Location = new System.Drawing.Point(2, 270);
            this.m_lblBorder12.Name = "m_lblBorder12";
            this.m_lblBorder12.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder12.TabIndex = 18;
            // 
            // m_lblTitlColor
            // 
            this.m_lblTitlColor.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitlColor.ForeColor = System.Drawing.Color.White;
            this.m_lblTitlColor.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitlColor.Name = "m_lblTitlColor";
            this.m_lblTitlColor.Size = new System.Drawing.Size(282, 22);
            this.m_lblTitlColor.TabIndex = 19;
            this.m_lblTitlColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SaBaseDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(288, 273);
            this.ControlBox = false;
            this.Controls.Add(this.m_lblBorder12);
            this.Controls.Add(this.m_lblBorder11);
            this.Controls.Add(this.m_lblBorder10);
            this.Controls.Add(this.m_lblBorder9);
            this.Controls.Add(this.m_lblBorder8);
            this.Controls.Add(this.m_lblBorder7);
            this.Controls.Add(this.m_lblBorder6);
            this.Controls.Add(this.m_lblBorder5);
            this.Controls.Add(this.m_lblBorder4);
            this.Controls.Add(this.m_lblBorder3);
            this.Controls.Add(this.m_lblBorder2);
            this.Controls.Add(this.m_lblBorder1);
            this.Controls.Add(this.m_lblBorder);
            this.Controls.Add(this.m_lblIcon);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_lblTitlBar);
            this.Controls.Add(this.m_lblTitlColor);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SaBaseDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "base";
            this.SizeChanged += new System.EventHandler(this.OnSize);
            this.Activated += new System.EventHandler(this.SaBaseDialog_Activated);
            this.Deactivate += new System.EventHandler(this.SaBaseDialog_Deactivate);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// キー押下イベント
        /// </summary>
        public virtual void KeyEvents(Keys key)
        {
        }

        /// <summary>
        /// フォームサイズ変更
        /// </summary>
        private void OnSize(object sender, EventArgs eventarg)
        {
            // At the designer width of 288 this gives 282, 259, 266 and 284, the same values
            // InitializeComponent sets, so the strip, text, close button and separator keep their
            // right-hand gaps.
            m_lblTitlColor.Width = Width - 6;
            m_lblTitlBar.Width = Width - 29;

            m_btnClose.Left = Width - 22;
            m_lblBorder.Width = Width - 4;

            OnSizeBorderLeft();
            OnSizeBorderTop();
            OnSizeBorderRight();
            OnSizeBorderBottom();
        }

        /// <summary>
        /// 左枠線
        /// </summary>
        private void OnSizeBorderLeft()
        {
            // At height 273 this gives 273, 271 and 269, each line two pixels shorter as it steps
            // in by one pixel from x = 0.
            m_lblBorder1.Height = Height;
            m_lblBorder2.Height = Height - 2;
            m_lblBorder3.Height = Height - 4;
        }

        /// <summary>
        /// Top枠線
        /// </summary>
        private void OnSizeBorderTop()
        {
            // At width 288 this gives 288, 286 and 284.
            m_lblBorder4.Width = Width;
            m_lblBorder5.Width = Width - 2;
            m_lblBorder6.Width = Width - 4;
        }

        /// <summary>
        /// 右枠線
        /// </summary>
        private void OnSizeBorderRight()
        {
            // At width 288 the lines sit at x = 287, 286 and 285, and at height 273 they are 273,
            // 270 and 269 tall.
            m_lblBorder7.Left = Width - 1;
            m_lblBorder8.Left = Width - 2;
            m_lblBorder9.Left = Width - 3;

            m_lblBorder7.Height = Height;
            m_lblBorder8.Height = Height - 3;
            m_lblBorder9.Height = Height - 4;
        }

        /// <summary>
        /// Bottom枠線
        /// </summary>
        private void OnSizeBorderBottom()
        {
            // At 288 × 273 the widths are 288, 285 and 284, and the tops are 272, 271 and 270.
            m_lblBorder10.Width = Width;
            m_lblBorder11.Width = Width - 3;
            m_lblBorder12.Width = Width - 4;

            m_lblBorder10.Top = Height - 1;
            m_lblBorder11.Top = Height - 2;
            m_lblBorder12.Top = Height - 3;
        }

        /// <summary>
        /// base form initialize
        /// </summary>
        public virtual void initialize()
        {
            // Uses integer division. A 288 × 273 form lands at Left 368 and Top 247 whatever the
            // real screen size is, and StartPosition is Manual, so these values hold.
            Left = (1024 - Width) / 2;
            Top = (768 - Height) / 2;
        }

        /// <summary>
        /// マウスダウン
        /// </summary>
        private void m_lblTitlBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X and e.Y are relative to the title label, which stays put until release, so their
            // change up to MouseUp equals the pointer's travel.
            m_X = e.X;
            m_Y = e.Y;

            // A right press still records the start point, so releasing it moves the form too.
            if (e.Button == MouseButtons.Right)
            {
                MouseRightDown(e);
            }
        }

        /// <summary>
        /// マウスアップ
        /// </summary>
        private void m_lblTitlBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_X < 0)
            {
                return;
            }

            // Example: pressed at (40, 8) and released at (140, 58) gives m_X = -100 and m_Y =
            // -50, so the form moves 100 right and 50 down.
            m_X -= e.X;
            m_Y -= e.Y;

            Left -= m_X;
            Top -= m_Y;

            // Only m_X serves as the pending flag, so m_Y is left as it is.
            m_X = -1;
        }

        /// <summary>
        /// マウス右ボタンダウン
        /// </summary>
        protected virtual void MouseRightDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// ウィンドウクローズ
        /// </summary>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // The form is hidden before Close runs.
            Hide();
            Close();
        }

        /// <summary>
        /// フォームactivate
        /// </summary>
        private void SaBaseDialog_Activated(object sender, EventArgs e)
        {
            // Restores the caller's TitleColor. If it was never set, the default Color is passed.
            SetTitleColor(m_TitleColor);
            m_lblTitlBar.ForeColor = Color.White;
            // The active look paints outer lines black, left/top middles white, right/bottom
            // middles dark grey and inner lines light grey, giving a raised bevel.
            m_lblBorder.BackColor = Color.LightGray;
            m_lblBorder1.BackColor = Color.Black;
            m_lblBorder2.BackColor = Color.White;
            m_lblBorder3.BackColor = Color.LightGray;
            m_lblBorder4.BackColor = Color.Black;
            m_lblBorder5.BackColor = Color.White;
            m_lblBorder6.BackColor = Color.LightGray;
            m_lblBorder7.BackColor = Color.Black;
            m_lblBorder8.BackColor = Color.DarkGray;
            m_lblBorder9.BackColor = Color.LightGray;
            m_lblBorder10.BackColor = Color.Black;
            m_lblBorder11.BackColor = Color.DarkGray;
            m_lblBorder12.BackColor = Color.LightGray;
        }

        /// <summary>
        /// フォームDeactivate
        /// </summary>
        private void SaBaseDialog_Deactivate(object sender, EventArgs e)
        {
            // The inactive look greys the title strip and turns the four outer lines light grey;
            // the middle and inner lines keep their active colours.
            SetTitleColor(Color.Gray);
            m_lblTitlBar.ForeColor = Color.LightGray;
            m_lblBorder.BackColor = Color.LightGray;
            m_lblBorder1.BackColor = Color.LightGray;
            m_lblBorder2.BackColor = Color.White;
            m_lblBorder3.BackColor = Color.LightGray;
            m_lblBorder4.BackColor = Color.LightGray;
            m_lblBorder5.BackColor = Color.White;
            m_lblBorder6.BackColor = Color.LightGray;
            m_lblBorder7.BackColor = Color.LightGray;
            m_lblBorder8.BackColor = Color.DarkGray;
            m_lblBorder9.BackColor = Color.LightGray;
            m_lblBorder10.BackColor = Color.LightGray;
            m_lblBorder11.BackColor = Color.DarkGray;
            m_lblBorder12.BackColor = Color.LightGray;
        }

        /// <summary>
        /// タイトル色設定
        /// </summary>
        /// <param name="color">色</param>
        public void SetTitleColor(Color color)
        {
            // The backdrop label at (3, 3), the title label and the icon share one colour, so the
            // strip reads as a single bar.
            m_lblTitlColor.BackColor = color;
            m_lblTitlBar.BackColor = color;
            m_lblIcon.BackColor = color;
        }

        /// <summary>
        /// ＡＢＣバナー名変更時イベント
        /// </summary>
        /// <param name="newValue">設定値</param>
        private void OnAppliTitleChangeEvent(string newValue)
        {
            // Form.Text is not visible because the form has no system caption, so TitleString also
            // updates the label that is drawn.
            Text = newValue;
            TitleString = newValue;
        }

        #region window 操作

        /// <summary>
        /// ウィンドウクローズ
        /// </summary>
        public virtual void MessageClose()
        {
            // PostMessage only queues WM_CLOSE, so the form closes later on its message loop and
            // this call returns first. Its return value is ignored.
            PostMessage( Handle, WM_CLOSE, 0, IntPtr.Zero);
        }

        #endregion

    }
}
