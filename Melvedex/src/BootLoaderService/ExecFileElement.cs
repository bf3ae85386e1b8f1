/*
 * Reads one ExecFile entry's CommandLine, Priority and AckTimeOut, then starts and stops that
 * program. It synchronizes with the program through two named events whose names it passes as
 * arguments. Exit notification goes to the handler set by SetProcessStoped, and CompareTo orders
 * entries by Priority.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;
using Melvedex.Service.Common;

namespace BootLoaderService
{
	public class ExecFileElement : Element , IComparable
	{
		protected string _commandLine;
		protected int _priority;
		protected int _ackTimeOut;

		protected string _startEventName;
		protected IntPtr _startEventHandle;

		protected string _stopEventName;
		protected IntPtr _stopEventHandle;

		protected Process _process;

		protected ProcessStopedHandler _processStoped;
		public delegate void ProcessStopedHandler(object sender);

		public ExecFileElement()
		{
			_commandLine = "";
			_priority = 0;
			_ackTimeOut = 0;

			_process = new Process();
			_process.Exited +=new EventHandler(process_Exited);
		}

		/// <summary>
		/// Must run before StartProcess, which resets and waits on the start event created here.
		/// </summary>
		public bool Attach(XmlElement parentXmlElement, int index)
		{
			if (!base.Attach(parentXmlElement, "ExecFile", index))
			{
				return false;
			}

			AttributeElement commandLine = new AttributeElement();
			commandLine.Attach(GetXmlElement(), "CommandLine");
			_commandLine = commandLine.GetStringValue();

			IntegerAttributeElement priority = new IntegerAttributeElement();
			priority.Attach(GetXmlElement(), "Priority");
			_priority = priority.GetIntegerValue();

			IntegerAttributeElement ackTimeOut = new IntegerAttributeElement();
			ackTimeOut.Attach(GetXmlElement(), "AckTimeOut");
			_ackTimeOut = ackTimeOut.GetIntegerValue();

			// Backslashes are replaced because a backslash in a kernel object name separates
			// namespaces; Tool\Viewer.exe gives Tool/Viewer.exeStartEvent.
			_startEventName = _commandLine.Replace('\\', '/') + "StartEvent";
			// The event is auto-reset and starts unsignaled, so one signal from the child releases
			// one wait.
			_startEventHandle = Event.CreateEvent(IntPtr.Zero, false, false, _startEventName);

			_stopEventName = _commandLine.Replace('\\', '/') + "StopEvent";

			return true;
		}

		public override void Detach()
		{
			Event.CloseHandle(_startEventHandle);
			Event.CloseHandle(_stopEventHandle);

			base.Detach();
		}

		/// <summary>
		/// Overrides the base overload so that it fails. The inherited two-argument Attach
		/// dispatches here and therefore also fails, so Attach(parent, index) is the way to bind.
		/// </summary>
		public override bool Attach(XmlElement parentXmlElement, string name, int index)
		{
			return false;
		}

		public string GetProcessName()
		{
			return Path.GetFileName(_commandLine);
		}

		public void SetProcessStoped(ProcessStopedHandler processStoped)
		{
			_processStoped = processStoped;
		}

		public bool StartProcess()
		{
			Event.ResetEvent(_startEventHandle);

			_process.StartInfo.FileName = _commandLine;
			_process.StartInfo.Arguments = "\"" + _startEventName + "\" \"" + _stopEventName + "\"";

			_process.EnableRaisingEvents = true;
			_process.Start();	// 起動に失敗した時は例外がスローされるとおもうので、戻り値判断は必要ない。

			if (_ackTimeOut != 0)
			{
				// AckTimeOut is in seconds, so 5 waits 5000 ms. Only a timeout throws; any other
				// wait result falls through to return true.
				if (Event.WaitResults.WAIT_TIMEOUT == Event.WaitForSingleObject(_startEventHandle, (uint)(_ackTimeOut * 1000)))
				{
					string message = CommonMessage.ERRMSG_PROGRAM_EXECUTE + _commandLine;
					Exception exception = new Exception(message);
					throw exception;
				}
			}

			return true;
		}

		public bool StopProcess(int timeout)
		{
			if (IsStopProcess() == false)
			{
				// The stop event is opened only to send the signal and is closed right after it.
				_stopEventHandle = Event.OpenEvent(Event.EVENT_MODIFY_STATE, false, _stopEventName);

				_process.CloseMainWindow();
				Event.SetEvent(_stopEventHandle);

				Event.CloseHandle(_stopEventHandle);
				_stopEventHandle = IntPtr.Zero;

				// timeout is in seconds; false means the program was still running when the wait
				// ended.
				if (!_process.WaitForExit(timeout * 1000))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// HasExited throws when no process has been started, so call this only after StartProcess.
		/// </summary>
		public bool IsStopProcess()
		{
			return _process.HasExited;
		}

		public int CompareTo(object obj)
		{
			if (obj is ExecFileElement)
			{
				ExecFileElement execFileElement = (ExecFileElement)obj;
				return _priority.CompareTo(execFileElement._priority);
			}

			return 0;
		}

		protected void process_Exited(object sender, EventArgs e)
		{
			if (_processStoped != null)
			{
				_processStoped(this);
			}
		}
	}
}
