using System;
using System.Collections;
using System.IO;
using System.Threading;
using Melvedex.Service.Common;

namespace BootLoaderService
{
	/// <summary>
	/// Start of the boot loader service: opens BootLoader.xml, starts its ExecFile programs in
	/// ascending Priority, each with its start and stop event names, and when a change of the file
	/// sets StopProcess/StopRequest to True, stops them in reverse order, waiting up to
	/// StopProcess/StopTimeOut seconds for each.
	/// </summary>
	public class BootLoaderMain : BootLoaderDocument
	{
		protected ArrayList _execFileElements = new ArrayList();
		protected AutoResetEvent _fileChangedEvent = new AutoResetEvent(false);

		[STAThread]
		static void Main(string[] args)
		{
			BootLoaderMain bootLoader = new BootLoaderMain();
			bootLoader.Open();
			bootLoader.Run();
		}

		protected override void Attach()
		{
			base.Attach();

			_execFileElements.Clear();
			Element execFilesElement = new Element();
			execFilesElement.Attach(_params.GetXmlElement(), "ExecFiles");
			for (int index = 0; ; index++)
			{
				ExecFileElement execFileElement = new ExecFileElement();
				if (!execFileElement.Attach(execFilesElement.GetXmlElement(), index))
				{
					break;
				}
				_execFileElements.Add(execFileElement);
			}

			Element stopProcessElement = new Element();
			stopProcessElement.Attach(_params.GetXmlElement(), "StopProcess");
			_stopProcessRequest.Attach(stopProcessElement.GetXmlElement(), "StopRequest");
			IntegerAttributeElement stopTimeOut = new IntegerAttributeElement();
			stopTimeOut.Attach(stopProcessElement.GetXmlElement(), "StopTimeOut");
			_stopProcessTimeOut = stopTimeOut.GetIntegerValue();
		}

		public void Run()
		{
			// Watched from before the first start, so a stop request set while they start is seen.
			_fileSystemWatcher.Path = _documentFilePath.Substring(0, _documentFilePath.LastIndexOf('\\'));
			_fileSystemWatcher.Filter = "BootLoader.xml";
			_fileSystemWatcher.Changed += new FileSystemEventHandler(fileSystemWatcher_Changed);
			_fileSystemWatcher.EnableRaisingEvents = true;

			// The programs started here are the ones stopped later; a reload builds new elements.
			ArrayList execFiles = new ArrayList(_execFileElements);
			execFiles.Sort();
			foreach (ExecFileElement execFileElement in execFiles)
			{
				execFileElement.StartProcess();
			}

			do
			{
				_fileChangedEvent.WaitOne();
				try
				{
					Destroy();
					Open();
				}
				catch (Exception)
				{
					// A file caught in the middle of a save is read again at its next change.
					continue;
				}
			} while (!_stopProcessRequest.GetBooleanValue());
			_fileSystemWatcher.EnableRaisingEvents = false;

			for (int i = execFiles.Count - 1; i >= 0; i--)
			{
				((ExecFileElement)execFiles[i]).StopProcess(_stopProcessTimeOut);
			}
		}

		protected void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			_fileChangedEvent.Set();
		}
	}
}
