/*
 * Makes a display label blink while its bound parameter equals the label's own value.
 * ChangeVisible compares ValueProp with the ViewParamList value. On a match it shows the label and
 * starts a 500 ms timer whose Elapsed handler toggles visibility; otherwise it hides the label and
 * stops the timer. SetVisible marshals timer-thread calls through Invoke.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
	public class BlinkLabel : DisplayLabel
	{
		private delegate void SetTextDelegate(string textValue);
		private delegate void SetVisibleDelegate(bool visibleValue,bool iscallDelegate);
		System.Timers.Timer m_BlinkTimer;
		ArrayList m_timerEventParam = new ArrayList();
		double m_BlinkTime = 500;
		public BlinkLabel()
		{
			// Reading Handle creates the window handle up front, so InvokeRequired and Invoke work
			// when the timer thread calls SetVisible.
			int Hwnd = Handle.ToInt32();

			BlinkTimerInit();
		}

		protected override void ChangeVisible(long id, object newvalue)
		{
			try
			{
				if(ValueProp == ((ViewParamList)DispParamProp).Value)
				{
					SetVisible(true);
					BlinkTimerStart();
				}
				else
				{
					SetVisible(false);
					BlinkTimerStop();
				}
			}
			catch(Exception e)
			{
				LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Other, ToString(), "ChangeVisible -> " + e.Message);
			}
		}
		public virtual void SetVisible(bool visibleValue)
		{
			SetVisible(visibleValue,false);
		}
		public virtual void SetVisible(bool visibleValue,bool iscallDelegate)
		{
			// Only marshaled calls carry true, so if the timer is stopped by the time one runs,
			// the toggle is dropped and a late tick cannot change visibility.
			if(!m_BlinkTimer.Enabled&&iscallDelegate)
				return;

			if(InvokeRequired)
			{
				SetVisibleDelegate del = new SetVisibleDelegate(SetVisible);
				this.Invoke(del, new object[]{visibleValue,true});
			}
			else
				this.Visible = visibleValue;
		}

		public virtual void SetText(string text)
		{
			if(InvokeRequired)
			{
				SetTextDelegate del = new SetTextDelegate(SetText);
				this.Invoke(del, new object[]{text});
			}
			else
				this.Text = text;
		}
		protected void BlinkTimerInit()
		{
			m_BlinkTimer = null;
			m_BlinkTimer = new System.Timers.Timer();
			BlinkTimerSet();
			m_BlinkTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnBlinkTimer);
			m_BlinkTimer.AutoReset = true;
			m_BlinkTimer.Enabled = false;

		}
		protected void OnBlinkTimer(object sender,System.Timers.ElapsedEventArgs eArg)
		{ 
			// System.Timers.Timer can raise Elapsed on several pool threads at once, so the lock
			// keeps each read-and-toggle of Visible whole.
			lock(m_timerEventParam)
			{

				if(Visible)
				{
					SetVisible(false);
				}
				else
				{
					SetVisible(true);
				}
			}
		}
		protected void BlinkTimerStart()
		{
			if(m_BlinkTimer == null)
			{
				BlinkTimerInit();
			}
			m_BlinkTimer.Enabled = true;
			m_BlinkTimer.Start();
		}
		public void BlinkTimerStop()
		{
			if(m_BlinkTimer.Enabled)
			{
				m_BlinkTimer.Stop();
				m_BlinkTimer.Enabled = false;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && m_BlinkTimer != null)
			{
				m_BlinkTimer.Stop();
				m_BlinkTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnBlinkTimer);
				m_BlinkTimer.Dispose();
			}
			base.Dispose(disposing);
		}
		private void BlinkTimerSet()
		{
			// Non-positive times leave the interval unchanged; at 500 ms the label flips every
			// half second, one on/off cycle per second.
			if(m_BlinkTime > 0)
			{
				m_BlinkTimer.Interval = m_BlinkTime;
			}
		}
	}
}
