/*
 * Clock label: a thread-pool timer fires once a second, formats the current date and time, and
 * hands the string to the UI thread, which sets Text. Dispose stops and releases the timer, so
 * Close or Dispose must be called to end the updates.
 */
using System;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    public class DateLabel : Label
    {
        System.Timers.Timer     m_Timer;
        bool                    updating;
        delegate void           SetTimeStrDelegate(string strValue);

        public DateLabel()
        {
            m_Timer                     = new System.Timers.Timer(1000);
            m_Timer.Elapsed            += new System.Timers.ElapsedEventHandler(OnTimer);
            m_Timer.Enabled             = true;
        }

        ~DateLabel()
        {
        }

        private void OnTimer(Object source, System.Timers.ElapsedEventArgs eventarg)
        {
            string TimeStr      = String.Empty;
            System.DateTime Now = System.DateTime.Now;
            // Date in the culture's short format, a line break, three spaces, then zero-padded
            // time; for example, 9:05:03 gives 09:05:03.
            TimeStr             = Now.ToShortDateString()  + "\n" + 
                                  "   " +
                                  Now.Hour.ToString("00")   + ":" +
                                  Now.Minute.ToString("00") + ":" + 
                                  Now.Second.ToString("00");

            // Skips a tick while the previous update is still being marshalled, so ticks do not
            // pile up behind a busy UI thread.
            if(!updating) {
                updating        = true;
                this.SetTimeStr(TimeStr);
                updating        = false;
            }
        }

		public void Close(){
			this.Dispose();
		}

        protected override void Dispose( bool disposing )
        {
            if(disposing) {
                m_Timer.Stop();
                m_Timer.Dispose();
            }
            base.Dispose( disposing );
        }

        private void SetTimeStr(string time)
        {
            if(this.InvokeRequired) {
                SetTimeStrDelegate SetTimeStrCode    = new SetTimeStrDelegate(SetTimeStr);
                this.Invoke(SetTimeStrCode, new object[] { time });
            }
            else {
                this.Text   = time;
            }
        }
    }
}
