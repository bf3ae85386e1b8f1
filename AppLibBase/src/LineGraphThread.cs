/*
 * Moves graph display onto a background thread. RedrawDatas only sets DrawFlg and signals an
 * AutoResetEvent; a worker thread started in the constructor waits on that event and calls
 * DisplayGraph. Several signals that arrive before the worker wakes produce a single display.
 * Dispose raises a stop flag and signals the event so the waiting worker wakes and exits.
 */
using System.Threading;
namespace AppLibBase
{
    /// <summary>
    /// 2D描画コントロールです
    /// スレッドを使用し表示させる
    /// </summary>
    public class LineGraphThread : LineGraph
    {
        bool m_NoThreadflg = true;
        public bool NoThreadFlg {
            get
            {
                return m_NoThreadflg;
            }
            set
            {
                m_NoThreadflg = value;
            }
        }
        Thread m_DrawingThread = null;
        AutoResetEvent m_Event = new AutoResetEvent(false);
        /// <summary>
        /// Declared volatile so the worker sees the value Dispose writes from another thread.
        /// </summary>
        volatile bool m_StopThread = false;
        public LineGraphThread()
            : base()
        {
            // The thread starts during construction and, as a background thread, does not keep the
            // process alive.
            m_DrawingThread = new Thread(new ThreadStart(this.DrawThread));

            m_DrawingThread.Priority = ThreadPriority.Normal;
            m_DrawingThread.IsBackground = true;
            m_DrawingThread.Start();
        }
        
        //データセットを行う。
        public void DrawDataSet(int No, int start, int stop, double[] Ydata, double[] Xdata)
        {
            SetDatas(No, start, stop, Ydata, Xdata);
        }
        /// <summary>
        /// 再描画通知
        /// </summary>
        public override void RedrawDatas()
        {
            // Sets DrawFlg before signalling; the worker's DisplayGraph clears it again.
            DrawFlg = true;
            m_Event.Set();
        }

        /// <summary>
        /// 描画スレッドを終了させてから破棄する
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_StopThread = true;
            m_Event.Set();
            base.Dispose(disposing);
        }

        /// <summary>
        /// グラフ描画スレッド
        /// </summary>
        private void DrawThread()
        {
            // Runs until the control is disposed.
            while (!m_StopThread)
            {
                m_Event.WaitOne();
                // Checked after waking because Dispose signals the event to end the loop, not to
                // request a display.
                if (m_StopThread)
                {
                    break;
                }
                DisplayGraph();

            }

        }
    }
}
