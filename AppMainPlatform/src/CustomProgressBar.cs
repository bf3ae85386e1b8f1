using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// Progress bar drawn from bitmaps: the track (left end, stretched middle, right end) and over
    /// it the bar, as long as the bound parameter's value is a share of its maximum.
    /// </summary>
    public class CustomProgressBar : Control
    {
        private Bitmap m_LeftBar, m_MiddleBar, m_RightBar, m_LeftTrack, m_MiddleTrack, m_RightTrack;
        private Point m_BarOffset, m_TrackOffset;
        private EventCollection m_Events;
        private Platform m_Platform;
        private ViewParamNum m_Param;

        public CustomProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Bitmap LeftBar { get { return m_LeftBar; } set { m_LeftBar = value; Invalidate(); } }
        public Bitmap MiddleBar { get { return m_MiddleBar; } set { m_MiddleBar = value; Invalidate(); } }
        public Bitmap RightBar { get { return m_RightBar; } set { m_RightBar = value; Invalidate(); } }
        public Bitmap LeftTrack { get { return m_LeftTrack; } set { m_LeftTrack = value; Invalidate(); } }
        public Bitmap MiddleTrack { get { return m_MiddleTrack; } set { m_MiddleTrack = value; Invalidate(); } }
        public Bitmap RightTrack { get { return m_RightTrack; } set { m_RightTrack = value; Invalidate(); } }
        public Point BarOffset { get { return m_BarOffset; } set { m_BarOffset = value; Invalidate(); } }
        public Point TrackOffset { get { return m_TrackOffset; } set { m_TrackOffset = value; Invalidate(); } }
        public EventCollection EventsCol { get { return m_Events; } set { m_Events = value; } }

        /// <summary>Binds the bar to param: it redraws whenever the value changes.</summary>
        public void SetParameter(Platform platform, ViewParamNum param)
        {
            m_Platform = platform;
            if (m_Param != null)
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(OnValueChanged));
            m_Param = param;
            if (m_Param != null)
                m_Param.AddAfterNotification(new AfterFuncDelegate(OnValueChanged));
            Invalidate();
        }

        private void OnValueChanged(long id, object value)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawPieces(e.Graphics, m_LeftTrack, m_MiddleTrack, m_RightTrack, m_TrackOffset, Width);
            if (m_Param != null && m_Param.Max > m_Param.Min)
            {
                double share = (double)(m_Param.Value - m_Param.Min) / (m_Param.Max - m_Param.Min);
                int width = (int)(Width * Math.Max(0.0, Math.Min(1.0, share)));
                if (width > 0)
                    DrawPieces(e.Graphics, m_LeftBar, m_MiddleBar, m_RightBar, m_BarOffset, width);
            }
        }

        private void DrawPieces(Graphics g, Bitmap left, Bitmap middle, Bitmap right, Point offset, int width)
        {
            int leftWidth = left != null ? Math.Min(left.Width, width) : 0;
            int rightWidth = right != null ? Math.Min(right.Width, width - leftWidth) : 0;
            if (left != null)
                g.DrawImage(left, offset.X, offset.Y, leftWidth, Height);
            if (middle != null && width - leftWidth - rightWidth > 0)
                g.DrawImage(middle, offset.X + leftWidth, offset.Y, width - leftWidth - rightWidth, Height);
            if (right != null && rightWidth > 0)
                g.DrawImage(right, offset.X + width - rightWidth, offset.Y, rightWidth, Height);
        }
    }
}
