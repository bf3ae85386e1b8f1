using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// File name dialog of a parameter save: the name is entered as in StringDialog (the end code
	/// of the palette is "Set"); Set checks the file in the save folder of the selected device,
	/// asks before overwriting, and has the parameters saved there.
	/// </summary>
	public class SaveDialog : StringDialog
	{
		/// <summary>The characters a file name may hold.</summary>
		protected static readonly char[] InputCharTable =
			"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!#$%&'()-=^~@_ ".ToCharArray();

		private ViewParamList m_DeviceParam;
		private string m_SavePath;

		public SaveDialog(EventCollection events, Platform platform, MenuInfo menu, ViewParamString param, ViewParamList deviceParam)
			: base(events, platform, menu, param, "Set")
		{
			m_DeviceParam = deviceParam;
			NoInputMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_SaveFileNameEmpty);
		}

		public string Title { get { return m_lblTitle.Text; } set { m_lblTitle.Text = value; } }
		public CharacterPallet EditPanel { get { return EditPallet; } }
		public ViewParamList DeviceList { get { return m_DeviceParam; } }

		public string GetInputText()
		{
			return InputString;
		}

		/// <summary>Keys outside InputCharTable (and the edit keys) are not typed.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (IsKeyFilter(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected virtual bool IsKeyFilter(char keycode)
		{
			return Array.IndexOf(InputCharTable, keycode) < 0 && keycode != (char)Keys.Back && keycode != (char)Keys.Escape;
		}

		protected void SelectSet()
		{
			OnDialogFunctionButton7_Down();
		}

		public override void OnDialogFunctionButton7_Down()
		{
			if (GetInputText().Length == 0)
			{
				ErrorControlCommon.SendError(ErrorCode.SaveRecall_SaveFileNameEmpty);
				return;
			}
			m_SavePath = FileControl.GetFolderPath((long)m_DeviceParam.BaseValue) + GetInputText() + FileControl.DefaultFileExt;
			if (OnCheckFilePath(m_SavePath))
				SaveFile();
			Close();
		}

		protected bool OnCheckFilePath(string szFilePath)
		{
			return OnCheckFilePath(szFilePath, true);
		}

		/// <summary>
		/// Whether the file can be saved; an existing file is overwritten only after the user
		/// confirms it (when bFileExistsCheck is set), through OnOverwriteFile.
		/// </summary>
		protected virtual bool OnCheckFilePath(string szFilePath, bool bFileExistsCheck)
		{
			switch (FileControl.IsWritableStatus(szFilePath))
			{
				case FileControl.ErrorCodeId.Ok:
				case FileControl.ErrorCodeId.FileFindError:
					return true;
				case FileControl.ErrorCodeId.FileExists:
					if (!bFileExistsCheck)
						return true;
					MsgConfirm confirm = new MsgConfirm(SaPlatform, SaEvents);
					confirm.SetMessage(new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_FileExists)),
						new ConfirmMsgDelegate(OnOverwriteFile), "Yes", "No", false);
					SaPlatform.DisplayMessage(confirm);
					return false;
				case FileControl.ErrorCodeId.NoDisk:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
					return false;
				case FileControl.ErrorCodeId.EmptyCapacity:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_EmptyCapacity);
					return false;
				case FileControl.ErrorCodeId.ReadOnly:
				case FileControl.ErrorCodeId.FileExistsReadOnly:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
					return false;
				default:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
					return false;
			}
		}

		protected virtual void OnOverwriteFile(bool LeftSelect)
		{
			if (LeftSelect)
				SaveFile();
		}

		/// <summary>
		/// Keeps the name in the file name parameter and has the parameters saved: the
		/// application manager saves all applications (the configuration asks it directly).
		/// </summary>
		protected virtual void SaveFile()
		{
			if (DialogParameter != null)
				SaPlatform.SendToDocumentObj(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, DialogParameter.ID, GetInputText());
			if (SaPlatform.AppMgrStat == 0)
			{
				if (SaPlatform.AppInfo.ShortName != "CONFIG")
					SaPlatform.AppSend.SendCmdSvPrm("ALL", m_SavePath);
				else
					SaPlatform.AppMgrInterface.SendReqSvPrm("CONFIG", "MGR", m_SavePath);
			}
		}
	}
}
