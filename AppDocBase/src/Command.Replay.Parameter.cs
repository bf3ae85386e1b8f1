/*
 * Holds the settings for one replay request: the file to select, the drive index and application
 * folder used to build its path, and two flags that decide whether parameters are saved and
 * measurement conditions restored before replay.
 */
namespace AppDocBase
{
	public class CommandReplayParameter
	{
		protected string m_strSelectFile = string.Empty;
		protected long m_nDriveIndex = 0;
		protected string m_strApplication = string.Empty;
		protected bool m_bExecPreset = true;
		protected bool m_bExecParamSave = true;

		public string SelectFile
		{
			get { return m_strSelectFile; }
			set { m_strSelectFile = value; }
		}

		public long DriveIndex
		{
			get { return m_nDriveIndex; }
			set { m_nDriveIndex = value; }
		}

		public string Application
		{
			get { return m_strApplication; }
			set { m_strApplication = value; }
		}

		public bool ExecPreset
		{
			get { return m_bExecPreset; }
			set { m_bExecPreset = value; }
		}

		public bool ExecParamSave
		{
			get { return m_bExecParamSave; }
			set { m_bExecParamSave = value; }
		}
	}
}
