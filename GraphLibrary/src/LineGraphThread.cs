using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace GraphLibrary
{
    /// <summary>
    /// Summary description for LineGraphThread.
    /// </summary>
    public class LineGraphThread : LineGraph
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components;


        /// <summary>
        /// Auto-reset: several Set calls made before the thread wakes collapse into a single
        /// redraw.
        /// </summary>
        private AutoResetEvent m_Event = new AutoResetEvent(false);
        private Thread m_DrawingThread;
        private bool m_bFinalize;
        private bool m_NoThreadflg = true;

        public bool NoThreadFlg
        {
            get { return this.m_NoThreadflg; }
            set { this.m_NoThreadflg = value; }
        }

        public LineGraphThread()
        {
            // The thread starts before any image buffer exists. It blocks until the first
            // RedrawDatas.
            m_DrawingThread = new Thread(DrawThread);
            m_DrawingThread.Priority = ThreadPriority.Normal; // スレッド優先度
            m_DrawingThread.IsBackground = true; // バックグラウンド指定(Application.Exit()に対応)
            m_DrawingThread.Start(); // スレッド開始
        }
        ~LineGraphThread()
        {
            // 物理クラスの IDisposable.Dispose() を呼び出す
            Dispose(false);
        }

        /// <summary>
        /// アプリケーション終了
        /// </summary>
        public override void Terminate()
        {
            Dispose(true);
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is set before the event. The woken thread draws once more, sees the flag
            // and leaves the loop; the graph is released only after that last drawing.
            m_bFinalize = true; // それ以上スレッドを進めないように指定
            m_Event.Set(); // ブロックを解除して、Disposeを確実に呼び出し
            if (Thread.CurrentThread != m_DrawingThread)
                m_DrawingThread.Join();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public void DrawDataSet(int No, int start, int stop, double[] Ydata, double[] Xdata)
        {
            this.SetDatas(No, start, stop, Ydata, Xdata);
        }

        /// <summary>
        /// Instead of drawing on the caller's thread, this marks a redraw and wakes DrawThread,
        /// which runs DisplayGraph.
        /// </summary>
        public override void RedrawDatas()
        {
            this.DrawFlg = true;
            m_Event.Set(); // ブロックを解除
        }
        private void DrawThread()
        {
            // Each wake-up does one full redraw. A signal that arrives during drawing causes
            // exactly one more.
            do
            {
                m_Event.WaitOne(); // ブロック
                //ここから再開

                //GDI描画(GDI描画関数)
                DisplayGraph();

            } while (!m_bFinalize); // Disposeで m_bFinalize = true の時は抜ける
        }
    }
}
