using System;
using System.Collections;
using System.IO;

namespace AppMgr
{
	/// <summary>
	/// Save and recall of the parameters, panel key lock and the short SendCmdExt forms.
	/// </summary>
	public partial class AppMgrCtrl
	{
		// Manager parameters before a recall, to go back to on a cancel
		private static readonly string m_RcPrmBackupPath =
			m_ParamPath.Substring(0, m_ParamPath.LastIndexOf('\\') + 1) + "RecallBackup" + m_XmlFileExtension;

		// Set by OnCancelRcPrm; the running recall stops at its next step
		private bool m_bCancelRcPrm = false;

		#region SendCmdExt
		public int SendCmdExt(string sender, string receiver, string cmd)
		{
			return SendCmdExt(sender, receiver, cmd, null, false);
		}

		public int SendCmdExt(string sender, string receiver, string cmd, ArrayList param)
		{
			return SendCmdExt(sender, receiver, cmd, param, false);
		}

		public int SendCmdExt(string sender, string receiver, string cmd, ArrayList param, bool sync)
		{
			return SendCmdExt(sender, receiver, cmd, param, sync, 0, false);
		}
		#endregion

		#region Panel key lock
		/// <summary>
		/// Locks (or unlocks) the panel keys: AppMgr ignores them, and the applications and the
		/// Config are told with LOCKPANELKEY/UNLOCKPANELKEY.
		/// </summary>
		private void LockPanelKey(bool bLock)
		{
			m_Main.Doc.LockPanelKey = bLock;
			if (m_Main.Doc.Apps.Count > 0)
			{
				SendCmdExt(m_MgrName, m_TargetAll, bLock ? m_LockPanelKey : m_UnlockPanelKey);
			}
			if (bLock)
			{
				m_ConfigInterface.LockPanelKey(m_MgrName, m_ConfigName);
			}
			else
			{
				m_ConfigInterface.UnlockPanelKey(m_MgrName, m_ConfigName);
			}
		}

		/// <summary>
		/// An application asks AppMgr to ignore ("ON") or take again ("OFF") the panel keys.
		/// </summary>
		public int OnCmdLockPanelKey(string sender, string receiver, string param)
		{
			if (param != "ON" && param != "OFF")
			{
				return 1;
			}
			m_Main.Doc.LockPanelKey = (param == "ON");
			return 0;
		}
		#endregion

		#region Save
		/// <summary>
		/// SVXML / :MMEMory:STORe:SETTing / *SAV: fname is the quoted file name, drive "D:\".
		/// </summary>
		public int OnCmdSvPrm(string sender, string receiver, string fname, string drive)
		{
			if (fname == null || Unquote(fname).Length == 0)
			{
				m_Main.ShowError(new AppMgrException(eAppMgrCmd.MSG_SAVE_FILE_NAME_INPUT).Message);
				return 1;
			}
			return OnCmdSvPrm(sender, receiver, drive + m_Main.Doc.SaveDir + "\\" + Unquote(fname));
		}

		/// <summary>
		/// The manager writes the file with its application list, then the Config and the
		/// applications add their parameters to it.
		/// </summary>
		private int SvPrm(string sender, string receiver, string path)
		{
			int ret = m_Main.Doc.SvPrm(path, ePARAMTYPE.SVPARAM);
			if (ret == 0)
			{
				ret = m_ConfigInterface.SendSvPrm(m_MgrName, m_ConfigName, path);
			}
			if (ret == 0 && m_Main.Doc.Apps.Count > 0)
			{
				ArrayList param = new ArrayList();
				param.Add(path);
				ret = SendCmdExt(m_MgrName, m_TargetAll, m_SaveCmd, param, true);
			}
			return ret;
		}

		/// <summary>
		/// A plain name goes into the save directory of drive D; the extension is .xml.
		/// </summary>
		private string CreateSvPath(string fname)
		{
			string path = Unquote(fname);
			if (path.IndexOf(':') < 0 && !path.StartsWith("\\") && !path.StartsWith("/"))
			{
				path = "D:\\" + m_Main.Doc.SaveDir + "\\" + path;
			}
			if (!path.EndsWith(m_XmlFileExtension, StringComparison.OrdinalIgnoreCase))
			{
				path += m_XmlFileExtension;
			}
			return path;
		}

		private static string Unquote(string name)
		{
			if (name.Length >= 2 && (name[0] == '"' || name[0] == '\'') && name[name.Length - 1] == name[0])
			{
				return name.Substring(1, name.Length - 2);
			}
			return name;
		}
		#endregion

		#region Recall
		/// <summary>
		/// RCXML / :MMEMory:LOAD:SETTing: fname is the quoted file name, drive "D:\", target "ALL".
		/// </summary>
		public int OnCmdRcPrm(string sender, string receiver, string fname, string drive, string target)
		{
			return RcPrm(sender, receiver, drive + m_Main.Doc.SaveDir + "\\" + Unquote(fname), target);
		}

		/// <summary>
		/// Recall request of an application or the Config: all parameters of the file.
		/// </summary>
		public int OnCmdRcPrm(string sender, string receiver, string path)
		{
			return RcPrm(sender, receiver, path, m_TargetAll);
		}

		/// <summary>
		/// Recalls a saved parameter file: the manager's application list, the Config's and the
		/// applications' parameters (RCPRM path,target). Each finished step is kept in
		/// m_RcPrmProgress, so a cancel or a failure can undo the manager's part.
		/// </summary>
		private int RcPrm(string sender, string receiver, string path, string target)
		{
			int ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.RCPRM);
			if (ret != 0)
			{
				return ret;
			}
			m_bCancelRcPrm = false;
			m_RcPrmProgress = eRCPRM_PROGRESS.START;
			Hashtable menuPos = new Hashtable();
			try
			{
				LockPanelKey(true);
				ShowSplashMenuOnRcPrm();
				path = CreateSvPath(path);
				if (!File.Exists(path))
				{
					throw new AppMgrException(eAppMgrCmd.MSG_SPECIFY_FILE_NOTFOUND);
				}
				if (m_ConfigInterface.SendCheckRcPrmFile(m_MgrName, m_ConfigName, path) != 0)
				{
					throw new AppMgrException(eAppMgrCmd.MSG_READ_FILE_FAILED);
				}
				RcPrmStep(eRCPRM_PROGRESS.SAVE_MGR_PARAM, m_Main.Doc.SvPrm(m_RcPrmBackupPath, ePARAMTYPE.SVPARAM));

				// the applications give back their tokens while the parameters change
				foreach (string app in m_Main.Doc.Apps.GetAppsList())
				{
					if (m_Main.Doc.Apps[app].token.Count > 0 && m_Main.Doc.HasToken(app))
					{
						SendCmdExt(m_MgrName, app, m_ReleaseCmd, null, true);
						m_Main.Doc.ReleaseToken(app);
					}
				}
				RcPrmStep(eRCPRM_PROGRESS.RELEASE_TOKEN, 0);

				RcPrmStep(eRCPRM_PROGRESS.ADD_APPS_LIST, m_Main.Doc.InsertAppFromNewParam(path));
				RcPrmStep(eRCPRM_PROGRESS.CONFIG_RCPRM, m_ConfigInterface.SendRcPrm(m_MgrName, m_ConfigName, path));

				foreach (AppInfo ai in m_Main.Doc.Apps)
				{
					menuPos[ai.name] = new PairOfMenuPos(ai.menuname, ai.IconImage, ai.menupage, ai.menuno);
				}
				m_Main.Doc.ChangeNewAppsList();
				RcPrmStep(eRCPRM_PROGRESS.NEW_MGR_PARAM, 0);

				ret = 0;
				if (m_Main.Doc.Apps.Count > 0)
				{
					ArrayList param = new ArrayList();
					param.Add(path);
					param.Add(target);
					ret = SendCmdExt(m_MgrName, m_TargetAll, m_RecallCmd, param, true);
				}
				RcPrmStep(eRCPRM_PROGRESS.APP_RCPRM, ret);

				RcPrmStep(eRCPRM_PROGRESS.GIVE_TOKEN, GiveAppsToken());

				UpdateLauncherButtons(menuPos);
				if (m_Main.Doc.Apps.Count > 0)
				{
					SendWndStatToApp(0, eWNDSTAT.ACT);
				}
				RcPrmStep(eRCPRM_PROGRESS.WND_ORDER, 0);
			}
			catch (Exception e)
			{
				ret = (ret == 0) ? 1 : ret;
				UndoRcPrm(menuPos);
				if (!m_bCancelRcPrm)
				{
					m_Main.ShowError("File read error", e.Message);
				}
			}
			finally
			{
				m_Main.Invoke((VoidHandler)delegate { m_Main.SplashMenu.Visible = false; });
				LockPanelKey(false);
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.RCPRM);
			}
			return ret;
		}

		private void RcPrmStep(eRCPRM_PROGRESS step, int ret)
		{
			if (ret != 0)
			{
				throw new AppMgrException(eAppMgrCmd.MSG_READ_FILE_FAILED);
			}
			if (m_bCancelRcPrm)
			{
				throw new OperationCanceledException();
			}
			m_RcPrmProgress |= step;
		}

		/// <summary>
		/// Stops a running recall: the Config's or the applications' recall in progress is
		/// interrupted, and the recall thread undoes the manager's part.
		/// </summary>
		public void OnCancelRcPrm(int iCancelType)
		{
			m_bCancelRcPrm = true;
			if ((m_RcPrmProgress & eRCPRM_PROGRESS.CONFIG_RCPRM) == 0)
			{
				m_ConfigInterface.InterruptRcPrm();
			}
			else if ((m_RcPrmProgress & eRCPRM_PROGRESS.APP_RCPRM) == 0 && m_Main.Doc.Apps.Count > 0)
			{
				SendCmdExt(m_MgrName, m_TargetAll, m_CancelGeneral);
			}
		}

		private void UndoRcPrm(Hashtable menuPos)
		{
			try
			{
				if ((m_RcPrmProgress & eRCPRM_PROGRESS.NEW_MGR_PARAM) != 0)
				{
					// the running applications keep their process and commands in the old list
					m_Main.Doc.BackupAppsResourceList();
					m_Main.Doc.LoadPrm(m_RcPrmBackupPath);
					m_Main.Doc.ChangeNewAppsList2();
					UpdateLauncherButtons(menuPos);
				}
				if ((m_RcPrmProgress & eRCPRM_PROGRESS.RELEASE_TOKEN) != 0 && (m_RcPrmProgress & eRCPRM_PROGRESS.GIVE_TOKEN) == 0)
				{
					GiveAppsToken();
				}
			}
			catch (Exception e)
			{
				m_Main.ShowError("System error", "Recall cancel failed. " + e.Message);
			}
		}

		/// <summary>
		/// Moves the launcher buttons from the positions in menuPos to the applications' current ones.
		/// </summary>
		private void UpdateLauncherButtons(Hashtable menuPos)
		{
			foreach (DictionaryEntry dic in menuPos)
			{
				PairOfMenuPos pair = (PairOfMenuPos)dic.Value;
				m_Main.LauncherMenu.SetMenuButtonData(pair.oldPos.menupage, pair.oldPos.menuno, pair.menuname, true, false, pair.image);
			}
			foreach (AppInfo ai in m_Main.Doc.Apps)
			{
				m_Main.LauncherMenu.SetMenuButtonData(ai.menupage, ai.menuno, ai.menuname, false, true, ai.IconImage);
			}
		}
		#endregion
	}
}
