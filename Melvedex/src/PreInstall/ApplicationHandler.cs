/*
 * Asks the processes listed in BootLoaderDocument to stop and blocks until they are gone.
 * StopApplication reads their names from ExecFiles and writes a stop request through
 * BootLoaderXml. It then starts MonitoringThread and waits on m_Event. The thread polls CheckAlive
 * every 300 ms and sets the event once none of the names is running, which lets Main return.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using BootLoaderService;
namespace PreInstall
{
	/// <summary>
	/// CheckProcess 에 대한 요약 설명입니다.
	/// </summary>
	public class CheckProcess
	{
		public CheckProcess()
		{
		}
		/// <summary>
		/// Returns true if any name equals a running process's ProcessName exactly
		/// (case-sensitive), and false if none match or the list is empty. A failed enumeration is
		/// retried up to 5 times, 100 ms apart. After the fifth failure it falls through and
		/// returns true, so the monitor keeps waiting.
		/// </summary>
		public static bool CheckAlive(ArrayList process)
		{
			int i;
			for(i=0;i<5;i++)
			{
				try
				{
					System.Diagnostics.Process[] mProcess = System.Diagnostics.Process.GetProcesses();
					foreach(String str in process)
					{
						foreach(System.Diagnostics.Process mPro in mProcess)
						{
							if(str == mPro.ProcessName)
								return true;	
						}
					}
					return false;
				}
				catch(Exception e)
				{
					if(i==4)
					{
						Console.WriteLine(e.Message);
						Application.Exit();
					}
					Thread.Sleep(100);
				}
			}
			return true;
		}
	}
	/// <summary>
	/// PreInstall에 대한 요약 설명입니다.
	/// </summary>
	public class PreInstall
	{
		[STAThread]
		static void Main(string[] args)
		{
			ApplicationHandler appHandler = new ApplicationHandler();
			appHandler.StopApplication();
		}
	}
	public class ApplicationHandler
	{
		private AutoResetEvent m_Event = new AutoResetEvent(false);
		private ArrayList m_Process = new ArrayList();
		public ApplicationHandler()
		{
		}
		public void StopApplication()
		{
			BootLoaderDocument mBootLoaderDocument = new BootLoaderDocument();
			mBootLoaderDocument.Open();
			mBootLoaderDocument.Create();
			
			m_Process = mBootLoaderDocument.ExecFiles;
			AppConfig.BootLoaderXml.BootLoaderXml mBootLoaderXml = new AppConfig.BootLoaderXml.BootLoaderXml();
			mBootLoaderXml.SetStopRequest("True");
			Thread t = new Thread(new ThreadStart(MonitoringThread));
			t.Start();
			m_Event.WaitOne();
		}
		private void MonitoringThread()
		{
			while(true)
			{
				bool ret = CheckProcess.CheckAlive(m_Process);
				if(ret==false)						
					break;
				Thread.Sleep(300);
			}
			m_Event.Set();
		}
	}
}
