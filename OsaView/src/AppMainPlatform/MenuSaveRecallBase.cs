/*
 * Runs the Recall menu's Set and Cancel buttons over a file list shown in a dialog. SetParameter
 * supplies the dialog and the recall target, and it must be called before button 7 is pressed,
 * because OnFunctionButton7 reads both fields. Button 7 builds an .xml path from the chosen drive
 * and the selected item, then checks that the file can be recalled. A current recall runs on a
 * background thread and receives its path through a field. A recall of all applications goes out
 * as a request. In every case the dialog then closes and the top menu is reloaded.
 */
using System;
namespace AppMainPlatform
{

    public partial class MenuOSARecall2 : MenuRecall2
{
	private delegate void DisplayMessageHandler(MessageBase msgdlg);
	public enum RecallTarget
	{
		CURRENT_APPLICATION,
		ALL_APPLICATION
	}

	private const string XMLFolder = "\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\All Trace Data\\";

	private RecallFileDialog m_FileListDialog;

	private RecallTarget m_RecallTarget;

	private string m_FolderPath;

	private EventCollection m_Events;

	/// <summary>
	/// Carries the path to the RecallCurrent thread, because a parameterless thread start cannot
	/// take an argument, so it is set just before Start.
	/// </summary>
	private string m_CurrentRecallParam;

	private ParamBaseView[] m_array = new ParamBaseView[1];

	public MenuOSARecall2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
		: base(platform, paramArray, events)
	{
		m_Events = events;
		menuTitle = "Recall";
		PageNo = 1;
		PageMax = 1;
		TreeTopMenuID = 7L;
		NextMenu = null;
	}

	public override void Initialize(MenuInfo[] menuArray)
	{
		base.Initialize(menuArray);
		// Button7 and Button8 are assigned only when a menu array is passed in.
		if (menuArray != null)
		{
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}
	}

	public override void OnFunctionButton7()
	{
		int activeIndex = m_FileListDialog.GetActiveIndex();
		// A negative index means nothing is selected, so the error is reported and the dialog
		// stays open.
		if (activeIndex < 0)
		{
			ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoItemSelected);
			return;
		}
		ParamBaseView[] paramArray = GetParamArray();
		// The drive comes from the parameter at index 5, and only the first returned name is used;
		// the path is that name, the fixed folder, the item text and ".xml".
		string[] driveName = FileControl.GetDriveName((Int64)paramArray[5].BaseValue);
		m_FolderPath = driveName[0] + "\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\All Trace Data\\";
		string text = m_FileListDialog.listView.Items[activeIndex].Text;
		FileControl.ErrorCodeId errorCodeId = FileControl.IsRecallableStatus(m_FolderPath + text + ".xml");
		// Any status other than Normal skips the recall but still closes the dialog and reloads
		// the top menu below.
		if (errorCodeId == FileControl.ErrorCodeId.Normal)
		{
			RecallTarget recallTarget = m_RecallTarget;
			if (recallTarget != RecallTarget.CURRENT_APPLICATION)
			{
				if (recallTarget == RecallTarget.ALL_APPLICATION)
				{
					OnRecallAll(m_FolderPath + text + ".xml");
				}
			}
			else
			{
				m_CurrentRecallParam = m_FolderPath + text + ".xml";
				new System.Threading.Thread(RecallCurrent)
				{
					Priority = System.Threading.ThreadPriority.Normal,
					IsBackground = true,
					Name = "RecallCurrent"
				}.Start();
			}
		}
		if (m_FileListDialog != null)
		{
			m_FileListDialog.Close();
		}
		base.SaPlatform.LoadMenu(base.SaPlatform.TopMenu);
		// Only these two statuses produce an error message; other failed statuses end silently.
		switch (errorCodeId)
		{
		case FileControl.ErrorCodeId.OutOfDriveError:
			ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
			break;
		case FileControl.ErrorCodeId.DirectoryNotExistError:
			ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
			break;
		}
	}

	public void SetParameter(RecallFileDialog dialog, RecallTarget target)
	{
		m_FileListDialog = dialog;
		m_RecallTarget = target;
	}

	protected virtual bool OnRecallAll(string filePath)
	{
		// A nonzero manager status refuses the request without sending anything.
		if (base.SaPlatform.AppMgrStat != 0)
		{
			return false;
		}
		// The CONFIG application routes its request through the manager interface instead of the
		// application command channel.
		if (base.SaPlatform.AppInfo.ShortName != "CONFIG")
		{
			base.SaPlatform.AppSend.SendCmdRcPrm("ALL", filePath);
		}
		else
		{
			base.SaPlatform.AppMgrInterface.SendReqRcPrm("CONFIG", "MGR", filePath);
		}
		return true;
	}

	protected void RecallCurrent()
	{
		// Application.CurrentCulture sets the calling thread's culture, so code run by
		// OnRecallCurrent on this thread uses en-US formatting.
		System.Windows.Forms.Application.CurrentCulture = new System.Globalization.CultureInfo("en-US");
		OnRecallCurrent(m_CurrentRecallParam);
		// The thread aborts itself only when it is the thread named "RecallCurrent"; on any other
		// thread the method simply returns.
		if (System.Threading.Thread.CurrentThread.Name.CompareTo("RecallCurrent") == 0)
		{
			System.Threading.Thread.CurrentThread.Abort();
		}
	}
}
}
