/*
 * Loads the boot loader XML document from a fixed path. After the base class has read the project
 * header and bound Params, it collects the process name of each ExecFile entry under
 * Params/ExecFiles into ExecFiles.
 */
using System.Collections;
using System.IO;
using Melvedex.Service.Common;

namespace BootLoaderService
{
	public class BootLoaderDocument : Document
	{
		public ArrayList ExecFiles
		{
			get
			{
				return _execFileArray;
			}
		}

		protected ArrayList _execFileArray;

		protected bool _stopProcessMonitor;
		protected int _stopProcessTimeOut;
		protected BooleanAttributeElement _stopProcessRequest;
		protected AttributeElement _stopProcessCommandLine;

		protected FileSystemWatcher _fileSystemWatcher;

		protected ProcessStopedHandler _processStoped;
		public delegate void ProcessStopedHandler(object sender, ExecFileElement execFileElement);

		protected FileChangedHandler _fileChanged;
		public delegate void FileChangedHandler(object sender);

		public BootLoaderDocument()
		{
			_documentFilePath = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications\BootLoader.xml";
			_execFileArray = new ArrayList();

			_stopProcessMonitor = false;
			_stopProcessTimeOut = 0;
			_stopProcessRequest = new BooleanAttributeElement();
			_stopProcessCommandLine = new AttributeElement();

			_fileSystemWatcher = new FileSystemWatcher();

			_processStoped = null;
			_fileChanged = null;
		}

		protected override void Attach()
		{
			base.Attach();

			// Cleared so that reopening the file does not append a second copy of the names.
			_execFileArray.Clear();

			Element execFilesElement = new Element();
			execFilesElement.Attach(_params.GetXmlElement(), "ExecFiles");

			// Walks the ExecFile entries by index until Attach fails. If there is no ExecFiles
			// block, the parent is null, the first Attach fails and the list stays empty.
			int index = 0;
			while (true)
			{
				ExecFileElement execFileElement = new ExecFileElement();
				if (!execFileElement.Attach(execFilesElement.GetXmlElement(), index))
				{
					break;
				}
				// A CommandLine of Tool\Viewer.exe gives Viewer.exe from GetProcessName, and
				// Viewer is stored.
				_execFileArray.Add(Path.GetFileNameWithoutExtension(execFileElement.GetProcessName()));
				index++;
			}
		}
	}
}
