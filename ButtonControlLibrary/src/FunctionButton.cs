/*
 * Image function key: the background bitmap is picked by press state (normal, selected, disabled)
 * and by button kind. Up to four lines of Text, plus an optional row of item strings, are drawn
 * centred on a copy of that bitmap at paint time. Mouse and Space-key presses show the selected
 * image until release, which restores the prior state and raises Click. A 100 ms timer watches the
 * pointer during a press and cancels it if the pointer leaves. Subclasses supply other images by
 * overriding SetButtonImage, which the constructor calls through Initialize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ButtonControlLibrary
{
    public class FunctionButton : NoFocusButton
    {
        #region Enum
        /// <summary>
        /// Values index the image arrays built in SetButtonImage, so they must stay within 0 to 2;
        /// the alias names share those values.
        /// </summary>
        [FlagsAttribute()]
        public enum ButtonTypeEnum
        {
            None                    = 0,
            Param                   = 1,
            Menu                    = 2,
            // Names the button controls use (032 card/function keys, 004).
            NORMAL = None, NONE = None, TypeNormal = None, ICONLYTYPE = None,
            ITEM = Menu, MENU = Menu, POPUP = Param, DIALOG = Param,
        };

        /// <summary>
        /// TypeNone draws only the title lines; any other value adds an item row under them, and
        /// TypeToggle also underlines the item at SelectIndex.
        /// </summary>
        [FlagsAttribute()]
        public enum StringTypeEnum
        {
            TypeNone                = 0,
            TypeSingle              = 1,
            TypeToggle              = 2,        
            ONE_LINE = TypeNone, NONE = TypeNone, Title = TypeNone, StringType1 = TypeNone,
            SLIDE = TypeSingle, COMMON = TypeSingle, MULTI_LINE = TypeToggle, TOGGLE = TypeToggle,
        }

        /// <summary>
        /// DisableSelected (3) is the press state of a disabled button; both disabled values draw
        /// the disable image.
        /// </summary>
        [FlagsAttribute()]
        public enum ButtonStatus
        {
            Normal                  = 0,
            Selected                = 1,
            Disable                 = 2,
            DisableSelected         = 3,
            StatusNormal = Normal, ButtonNORMAL = Normal, ENABLE = Normal, BtnSts_NORMAL = Normal,
            StatusPress = Selected, ButtonSELECT = Selected,
            StatusUnEnable = Disable, ButtonDISABLE = Disable, DISABLE = Disable, BtnSts_DISABLE = Disable,
        };

        [FlagsAttribute()]
        public enum Constants
        {
            /// <summary>
            /// Maximum number of title lines taken from Text; later lines are dropped.
            /// </summary>
            MAXLINECNT              = 4,        
        };
        #endregion Enum

        #region Local Variable
        private const int                                   WM_MOUSEACTIVATE    = 0x0021;
        private const int                                   WM_LBUTTONDOWN      = 0x0201;
        private System.ComponentModel.IContainer            components;
        /// <summary>
        /// When false, painting shows only the background image, without text or the added image.
        /// </summary>
        private bool                                        m_RedrawFlag        = true;
        Bitmap[]                                            m_NormalImage       = null;
        Bitmap[]                                            m_SelectedImage     = null;  
        Bitmap[]                                            m_DisableImage      = null;  
        ButtonStatus                                        m_ButtonStatus      = ButtonStatus.Normal;
        StringTypeEnum                                      m_StringType        = StringTypeEnum.TypeNone;
        /// <summary>
        /// Index into m_ItemString of the item drawn underlined in toggle mode; reset to 0 when the
        /// button type changes.
        /// </summary>
        int                                                 m_SelectIndex       = 0;
        string[]                                            m_ItemString        = null;
        Color                                               m_StringColor;
        Image                                               m_AddImage          = null;
        Rectangle                                           m_AddImageRect      = Rectangle.Empty;
        ButtonTypeEnum                                      m_ButtonType        = ButtonTypeEnum.None;
        /// <summary>
        /// Set while a press is in progress. It is cleared when the pointer leaves, so the later
        /// release does not raise Click.
        /// </summary>
        bool                                                m_bMouseDrag        = false;
        /// <summary>
        /// State before the press, restored on release or when the pointer leaves.
        /// </summary>
        ButtonStatus                                        m_PrevStatus        = ButtonStatus.Normal;
        /// <summary>
        /// Polls the pointer position while a press is held; OnMouseDown also checks it to ignore a
        /// second press while one is active.
        /// </summary>
        System.Windows.Forms.Timer                          m_BtnDownTimer      = new System.Windows.Forms.Timer();
        #endregion

        #region Generate
        public FunctionButton()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// 破棄
        /// </summary>
        ~FunctionButton()
        {

        }

        private void InitializeComponent()
        {
            this.BackColor      = Color.White;
            this.Font           = new System.Drawing.Font("MS UI Gothic", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
        }

        private void Initialize()
        {
            // Images come from the FuncMenuWindow resources of this assembly; the control takes
            // its size from the normal image of the None type.
            ResourceManager rm      = new ResourceManager("ButtonControlLibrary.FuncMenuWindow", typeof(FunctionButton).Assembly);
            Color color;

            this.SetButtonImage(rm, out m_NormalImage, out m_SelectedImage, out m_DisableImage, out color);
            Width                   = m_NormalImage[0].Width;
            Height                  = m_NormalImage[0].Height;
            // The font colour returned by SetButtonImage becomes ForeColor, which DrawString uses
            // for text and underline.
            this.ForeColor          = color;
            m_BtnDownTimer.Tick    += new EventHandler(BtnDownTimerMain);
            m_BtnDownTimer.Interval = 100; // 100msec
        }

        /// <summary>
        /// Each array has one entry per ButtonTypeEnum value, indexed 0 None, 1 Param, 2 Menu,
        /// matching the lookups in CreateBackgroundImage.
        /// </summary>
        protected virtual void SetButtonImage(ResourceManager rm, out Bitmap[] NormalImage, out Bitmap[] SelectedImage, out Bitmap[] DisableImage, out Color FontColor)
        {
            NormalImage         = new Bitmap[(int)ButtonTypeEnum.Menu + 1];
            NormalImage[0]      = (Bitmap)rm.GetObject("ImgFKeyRegNormal");
            NormalImage[1]      = (Bitmap)rm.GetObject("ImgFKeyParaNormal");
            NormalImage[2]      = (Bitmap)rm.GetObject("ImgFKeyNextNormal");

            SelectedImage       = new Bitmap[(int)ButtonTypeEnum.Menu + 1];
            SelectedImage[0]    = (Bitmap)rm.GetObject("ImgFKeyRegSelected");
            SelectedImage[1]    = (Bitmap)rm.GetObject("ImgFKeyParaSelected");
            SelectedImage[2]    = (Bitmap)rm.GetObject("ImgFKeyNextSelected");

            DisableImage        = new Bitmap[(int)ButtonTypeEnum.Menu + 1];
            DisableImage[0]     = (Bitmap)rm.GetObject("ImgFKeyRegDisable");
            DisableImage[1]     = (Bitmap)rm.GetObject("ImgFKeyParaDisable");
            DisableImage[2]     = (Bitmap)rm.GetObject("ImgFKeyNextDisable");

            FontColor           = Color.Black;
        }
        #endregion Generate

        #region Destroy
		public void Close(){
			this.Dispose();
		}

        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion Destroy

        #region Method
        public string[] GetList()
        {
            return m_ItemString;
        }

        /// <summary>
        /// Stores the array reference as given. Only a created, visible button repaints at once;
        /// others pick up the list on their next paint.
        /// </summary>
        public void SetList(string[] list)
        {
            m_ItemString    = list;

            if(this.IsHandleCreated && this.Visible == true) {
                this.Invalidate();
            }
        }

        public ButtonStatus btnStatus {
            get {
                return m_ButtonStatus;
            }
            // Setting any status, including Disable, leaves Enabled true, so the disabled look
            // comes from the image only and the control still receives mouse input.
            set {
                m_ButtonStatus          = value;
                this.Enabled            = true;

                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }
        }

        public StringTypeEnum DispStringType {
            get {
                return m_StringType;
            }
            set {
                m_StringType            = value;
                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }
        }

        public int SelectIndex {
            get {
                return m_SelectIndex;
            }
            set {
                m_SelectIndex           = value;
                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }
        }

        public ButtonTypeEnum IcnButtonType {
            get {
                return m_ButtonType;
            }
            // Changing the type also resets SelectIndex to 0.
            set {
                m_ButtonType            = value;
                m_SelectIndex           = 0;
                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }      
        }

        public Color StringColor {
            get { 
                return m_StringColor; 
            }
            set { 
                m_StringColor           = value; 
                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Setting AddImage or AddImageRect does not repaint. The rectangle is in bitmap
        /// coordinates, and the image is drawn only when Text is non-empty and RedrawFlag is true.
        /// </summary>
        public Image AddImage {
            get { return m_AddImage;  }
            set { m_AddImage = value; }
        }
        public Rectangle AddImageRect {
            get { return m_AddImageRect; }
            set { m_AddImageRect = value; }
        }

        public bool RedrawFlag {
            get { return m_RedrawFlag; }
            set {
                m_RedrawFlag = value;
                if(this.IsHandleCreated && this.Visible == true) {
                    this.Invalidate();
                }
            }
        }
        #endregion Method

        #region PaintHandler
        protected override void OnPaint( PaintEventArgs eventarg )
        {
            base.OnPaint(eventarg);

            Graphics g      = eventarg.Graphics;
            Bitmap Bmp      = null;
            this.CreateImage(out Bmp);
            // Each paint resizes the control to the chosen background bitmap.
            this.Width      = Bmp.Width;
            this.Height     = Bmp.Height;
            Rectangle rect  = this.ClientRectangle;
            g.DrawImage(Bmp, rect);
            // Releases the copy made in CreateBackgroundImage; the cached resource bitmaps stay
            // untouched.
            Bmp.Dispose();
        }

        protected virtual void CreateImage(out Bitmap Bmp)
        {
            CreateBackgroundImage(out Bmp);

            if(m_RedrawFlag == true) {
                // An empty Text skips both the added image and all strings, so only the background
                // shows.
                if(Bmp != null && !this.Text.Equals("")) {
                    Graphics                g   = Graphics.FromImage(Bmp);
                    Rectangle               pr  = new Rectangle(0, 0, Bmp.Width, Bmp.Height);

                    this.DrawAddImage(g, pr);
                    this.DrawStringImage(g, pr);

                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// Selects the image array by status and the entry by button type, then copies it so
        /// drawing text does not change the cached bitmap. A status outside the four listed values
        /// yields no bitmap.
        /// </summary>
        protected virtual void CreateBackgroundImage(out Bitmap Bmp)
        {
            Bitmap Img          = null;
            switch(m_ButtonStatus)
            {
            case ButtonStatus.Disable:
                Img             = m_DisableImage[(int)this.m_ButtonType];
                break;
            case ButtonStatus.DisableSelected:
                Img             = m_DisableImage[(int)this.m_ButtonType];
                break;
            case ButtonStatus.Normal:
                Img             = m_NormalImage[(int)this.m_ButtonType];
                break;
            case ButtonStatus.Selected:
                Img             = m_SelectedImage[(int)this.m_ButtonType];
                break;
            default:
                Img             = null;
                break;
            }
            if(Img != null) {
                Bmp = new Bitmap(Img);
            } else {
                Bmp = null;
            }
        }

        protected virtual void DrawAddImage(Graphics grapharea, Rectangle ParentRect)
        {
            if(m_AddImage == null) return;

            grapharea.DrawImage(m_AddImage, m_AddImageRect);
        }

        protected virtual void DrawStringImage(Graphics grapharea, Rectangle ParentRect)
        {
            string[]        title;
            int             devCnt;

            // 8-pixel margin on each side: a 120x60 image gives a 104x44 text area at (8,8).
            ParentRect.Inflate(-8, -8);
            devCnt = this.GetLineCnt(out title);
            this.DrawTitleLine(grapharea, ParentRect, devCnt, title);
            if(m_StringType != StringTypeEnum.TypeNone) {
                this.DrawNextLine(grapharea, ParentRect, devCnt);
            }
        }

        /// <summary>
        /// Splits Text on newlines into at most four entries and returns the line count. For text
        /// A, newline, B it fills A and B, blanks entries 2 and 3, and returns 2. With four or more
        /// newlines the loop stops after four lines and returns 4, and a trailing newline counts as
        /// an extra empty line.
        /// </summary>
        private int GetLineCnt(out string[] title)
        {
	        int cnt             = 0;
	        int head            = 0;
            title               = new string[(int)Constants.MAXLINECNT];

	        while(cnt < 4){

		        int tail        = Text.IndexOf( "\n",  head, Text.Length - head);

		        if( tail == -1){
			        title[cnt]  = Text.Substring(head, Text.Length - head); 
			        break;
		        }
		        title[cnt]      = Text.Substring(head, tail - head); 
		        cnt             ++;
		        head            = tail + 1;
	        }

	        for(int i = (int)Constants.MAXLINECNT - 1 ; i > cnt ; i--){
		        title[i]        = "";
	        }

            return Math.Min(cnt + 1, (int)Constants.MAXLINECNT);
        }

        private void DrawTitleLine(Graphics grapharea, Rectangle ParentRect, int devCnt, string[] title)
        {
            Rectangle       CalcRect;
            int             lineHeight;

            // Lines share the height evenly, with one extra slot reserved for the item row when it
            // is drawn. For example, 44 pixels and two lines give 22 each, or 14 (44/3) with an
            // item row.
            if(m_StringType == StringTypeEnum.TypeNone) lineHeight = ParentRect.Height / devCnt;
            else                                        lineHeight = ParentRect.Height / (devCnt + 1);

            for(int i = 0; i < devCnt; i++) {
                CalcRect        = new Rectangle(ParentRect.X, ParentRect.Y + i * lineHeight, ParentRect.Width, lineHeight);
                DrawString(grapharea, title[i], Font, CalcRect, false); 
            }
        }

        private void DrawNextLine(Graphics grapharea, Rectangle ParentRect, int devCnt)
        {
            Rectangle       CalcRect;
            int             charWidth;
            // Uses the same slot height as DrawTitleLine, so the item row lands in the slot below
            // the last title line.
            int             lineHeight      = ParentRect.Height / (devCnt + 1);

            if(m_ItemString != null) {
                // Items split the width evenly: 104 pixels and 4 items give 26-pixel cells left to
                // right.
                charWidth   = ParentRect.Width / m_ItemString.Length;
                for(int i = 0; i < m_ItemString.Length; i++) {
                    CalcRect        = new Rectangle(ParentRect.X + charWidth * i, ParentRect.Y + lineHeight * devCnt, charWidth, lineHeight);
                    if(i == m_SelectIndex) {
                        if(m_StringType == StringTypeEnum.TypeToggle) 
                        {
                            DrawString(grapharea, m_ItemString[i], Font, CalcRect, true); 
                        }
                        else {
                            DrawString(grapharea, m_ItemString[i], Font, CalcRect, false); 
                        }
                    }
                    else {
                        DrawString(grapharea, m_ItemString[i], Font, CalcRect, false); 
                    }
                }
            }
        }

        /// <summary>
        /// Centres Str in StringRect, using the size measured with StringFont, and draws it with
        /// the control's Font. An empty measurement falls back to a box half the font height wide
        /// and one font height tall.
        /// </summary>
        protected virtual void DrawString(Graphics grapharea, string Str, Font StringFont, Rectangle StringRect, bool UnderLine)
        {
            Pen selPen          = new Pen(this.ForeColor, 2.0f);
            Brush StrBrush      = new SolidBrush(this.ForeColor);
            SizeF strSize       = grapharea.MeasureString(Str, StringFont);

            if(strSize.IsEmpty == true)     strSize = new SizeF(StringFont.GetHeight() / 2, StringFont.GetHeight());

            PointF strPt        = new PointF(StringRect.X + (StringRect.Width - strSize.Width) / 2, 
                                             StringRect.Y + (StringRect.Height - strSize.Height) / 2);
            grapharea.DrawString(Str, this.Font, StrBrush, strPt);
            if(UnderLine == true) {
                // The underline sits 2 pixels below the text box and spans its measured width, 2
                // pixels thick in ForeColor.
                PointF LPt      = new PointF(StringRect.X + (StringRect.Width - strSize.Width) / 2, strPt.Y + strSize.Height + 2);
                PointF RPt      = new PointF(StringRect.X + (StringRect.Width + strSize.Width) / 2 - 1, strPt.Y + strSize.Height + 2);
                grapharea.DrawLine(selPen, LPt, RPt);
            }
        }
        #endregion PaintHandler

        #region MouseHandler
        protected override void WndProc(ref Message m)
        {
	        int msg;
	        msg = m.Msg;

            if (msg == WM_MOUSEACTIVATE) {
		        // WM_MOUSEACTIVATE carries the triggering mouse message in the high word of
		        // LParam. For a left-button press, a press at the button's centre, computed from
		        // Left and Top, is raised here as the window is activated.
		        if ((int)((((uint)(int)m.LParam) >> 0x10) & 0xffff) == WM_LBUTTONDOWN) {
                    int HorzPos    = this.Left + (this.Width  / 2);
                    int VertPos    = this.Top  + (this.Height / 2);
                    this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, HorzPos, VertPos, 0));
                }
	        }

	        base.WndProc( ref m );
	        return;//EXIT

        }

        protected override void OnMouseDown(MouseEventArgs eventarg) 
        {
            if(eventarg.Button == MouseButtons.Left) {
                // A press already being tracked by the timer is ignored, which keeps the real
                // press that follows one raised from WndProc from being handled twice.
                if(m_BtnDownTimer.Enabled == true) return;
                m_PrevStatus = this.btnStatus;
                m_bMouseDrag = true;

                if(this.btnStatus != ButtonStatus.Disable    &&
                   this.btnStatus != ButtonStatus.DisableSelected) {
                    // Goes through the btnStatus setter, which repaints and forces Enabled to
                    // true.
                    btnStatus    = ButtonStatus.Selected;
                }
                else {
                    btnStatus    = ButtonStatus.DisableSelected;
                }
                this.Invalidate();

                m_BtnDownTimer.Start();

                // 他のコントロールへneKeyイベントを伝えるため
                this.Capture  = false;
            }
        }

        protected override void OnMouseUp(MouseEventArgs eventarg)
        {
            // A left release restores the pre-press state, and Click fires only if the press was
            // not cancelled by the pointer leaving. Other mouse buttons raise Click directly
            // without changing state.
            if(eventarg.Button == MouseButtons.Left) {
                m_BtnDownTimer.Stop();
                btnStatus = m_PrevStatus;
                this.Invalidate();
                if(m_bMouseDrag == true) {
                    this.OnClick(eventarg);
                }
                m_bMouseDrag    = false;
            } else {
                this.OnClick(eventarg);
            }
        }
 
        protected override void OnMouseLeave(EventArgs eventarg)
        {
            m_BtnDownTimer.Stop();

            // Cancels an active press: the prior state returns, and clearing m_bMouseDrag makes
            // the following release skip Click.
            if(m_bMouseDrag == true) {
                btnStatus       = m_PrevStatus;
                this.Invalidate();
                m_bMouseDrag    = false;

                // 他のコントロールへのKeyイベントを停止させるため
                this.Capture    = true;
            }
        }
        #endregion MouseHandler

        #region KeyEvent
        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool bkeyProc   = true;

            switch(e.KeyCode) 
            {
            case Keys.Space:
                // Key auto-repeat sends repeated key-downs; the prior state is saved only on the
                // first, so it is not overwritten with Selected.
                if(m_bMouseDrag == false) m_PrevStatus = this.btnStatus;
                m_bMouseDrag    = true;

                if(this.btnStatus != ButtonStatus.Disable    &&
                   this.btnStatus != ButtonStatus.DisableSelected) {
                    btnStatus    = ButtonStatus.Selected;
                }
                else {
                    btnStatus    = ButtonStatus.DisableSelected;
                }
                this.Invalidate();
                // Space is handled here and not passed to the base button.
                bkeyProc        = false;
                break;

            default:
                bkeyProc        = true;
                break;
            }
            if(bkeyProc) {
                base.OnKeyDown(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            bool bkeyProc           = true;

            switch(e.KeyCode) 
            {
            case Keys.Space:
                int HorzPos    = this.Left + (this.Width  / 2);
                int VertPos    = this.Top  + (this.Height / 2);
                // Releasing Space goes through the mouse-up path, restoring the state and raising
                // Click as a left release would.
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, HorzPos, VertPos, 0));

                bkeyProc    = false;
                break;

            default:
                bkeyProc    = true;
                break;
            }
            if(bkeyProc) {
                base.OnKeyUp(e);
            }
        }
        #endregion KeyEvent
        
        private void BtnDownTimerMain(object sender, EventArgs e)
        {
            // Runs every 100 ms during a press. Once the pointer is outside the client area, the
            // press is cancelled through OnMouseLeave, which also stops this timer.
            System.Drawing.Point localPoint = this.PointToClient(MousePosition);
            if(this.ClientRectangle.Contains(localPoint) == false) {
                this.OnMouseLeave(null);
            }
        }
    }
}
