using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using AppMgr;
using AppMainPlatform.ConfigXml;
using AppMainPlatform.Scpi;

namespace AppMgrLib
{
	/// <summary>
	/// Result codes of the manager. OK is 0; the others stay clear of the codes the applications
	/// and ConfigInterface return (1 failure, 5 time-out, 6 cancelled).
	/// </summary>
	public enum MgrRet
	{
		OK = 0,
		CME = 101,
		EXE = 102,
		DDE = 103,
		QYE = 104,
		EXEC_CANCEL = 110,
		EXEC_ERROR = 111,
		EXEC_NACT = 112,
		INVALID_COMMANDER = 120,
		INVALID_PARAMETER = 121,
		INVALID_RECEIVER = 122
	}

	/// <summary>
	/// Manager parameters (ParameterAppMgr.xml): command time-out [ms], the save directory of the
	/// parameter files and whether the Config window is shown.
	/// </summary>
	public class ComInfo
	{
		public int timeout;
		public string savedir;
		public bool config;

		public ComInfo(int timeout, string savedir, bool config)
		{
			this.timeout = timeout;
			this.savedir = savedir;
			this.config = config;
		}
	}

	/// <summary>
	/// Reads and writes the manager's parameter files:
	/// INSTALLPARAM/INSTALLPARAM2 the application list (ApplicationSwitch.xml layout, root
	/// /SignalAnalyzerProject), SVPARAM the manager part of a saved parameter file (same layout under
	/// ApplicationRoot Name='ApplicationManager'), MGRPARAM ParameterAppMgr.xml; and an application's
	/// command file, Cal.xml and the remoting configuration of each application.
	/// </summary>
	public class AppMgrParam
	{
		private const string ROOT = "/SignalAnalyzerProject";
		private const string MGR_ROOT = "/SignalAnalyzerProject/ApplicationRoot[@Name='ApplicationManager']";
		private const string MgrPort = "64001";

		/// <summary>
		/// ApplicationSwitch.xml reader/writer on any file and root.
		/// </summary>
		private class AppListXml : ApplicationSwitchBase
		{
			public AppListXml(string path, string root)
			{
				SetXmlFileNameBase(path);
				SetBasicPathBase(root + "/ApplicationRoots");
				SetParametersPathBase(root);
			}
		}

		// ---- application list ----
		public eStat LoadParamFile(string path, Hashtable hardOpt, IDictionary resList, AppsList apps,
			ref ComInfo cominfo, ref AppMgrInterface.RemoteAddr addr, ePARAMTYPE type)
		{
			if (path == null || !File.Exists(path))
			{
				return eStat.PARAM_NOTFOUND;
			}
			AppListXml xml = new AppListXml(path, (type == ePARAMTYPE.SVPARAM) ? MGR_ROOT : ROOT);
			ArrayList resources = new ArrayList();
			ArrayList applications = new ArrayList();
			if (!xml.GetResources(ref resources) || !xml.GetApplications(ref applications))
			{
				return eStat.PARAM_SYNTAXERR;
			}
			try
			{
				foreach (XML_RESOURCE_INFO_ITEM res in resources)
				{
					resList[res.strName] = new ResInfo(res.strName, res.strInternalName, int.Parse(res.strCount));
				}
				foreach (XML_APPLICATION_INFO_ITEM item in applications)
				{
					ArrayList tokens = new ArrayList();
					foreach (string token in item.strResourceType)
					{
						tokens.Add(new TokenInfo(token, item.strResourceStatus == "Catch"));
					}
					int page, no;
					ParseMenuPosition(item.strMenuPosition, out page, out no);
					apps.Add(new AppInfo(item.strInternalName, item.strType, item.strPath, item.strName, item.strShortName,
						item.strVersion, item.strUserName, tokens, ToAppStat(item.strProgramStatus), eWNDSTAT.ACT,
						item.strPortNo, page, no, int.Parse(item.strWindowDepth)));
				}
			}
			catch (Exception)
			{
				return eStat.PARAM_SYNTAXERR;
			}
			apps.RefreshZOrder();
			return eStat.SUCCESS;
		}

		public eStat SaveParamFile(string path, Hashtable hardOpt, IDictionary resList, AppsList apps,
			ComInfo cominfo, AppMgrInterface.RemoteAddr addr, ePARAMTYPE type)
		{
			try
			{
				if (type == ePARAMTYPE.MGRPARAM)
				{
					return SaveMgrParam(path, cominfo);
				}
				if (type == ePARAMTYPE.SVPARAM)
				{
					return SaveAppsList(path, resList, apps);
				}
				// install list: the launcher position and load state of each application
				AppListXml xml = new AppListXml(path, ROOT);
				foreach (AppInfo app in AppsOf(apps))
				{
					string stat = FromAppStat(app.stat);
					if (stat == null)
					{
						continue;
					}
					if (!xml.UpdateAppMenuPosition(app.typename, MenuPosition(app)) || !xml.UpdateAppProgramStatus(app.typename, stat))
					{
						return eStat.PARAM_FILEERR;
					}
				}
			}
			catch (Exception)
			{
				return eStat.PARAM_FILEERR;
			}
			return eStat.SUCCESS;
		}

		private eStat SaveAppsList(string path, IDictionary resList, AppsList apps)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("SignalAnalyzerProject");
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
			doc.AppendChild(root);
			// the instrument's data, which the Config fills in (SaveRecallXml.SaveBaseHardOption)
			XmlElement basic = AddElement(root, "BasicData", null);
			foreach (string name in new string[] { "Company", "ProductType", "SerialNumber", "Version" })
			{
				AddAttribute(basic, name, null);
			}
			XmlElement mgr = AddElement(root, "ApplicationRoot", "ApplicationManager");
			XmlElement prm = AddElement(mgr, "Parameters", null);
			XmlElement ress = AddElement(prm, "Resources", null);
			foreach (ResInfo res in resList.Values)
			{
				XmlElement e = AddElement(ress, "Resource", res.name);
				AddAttribute(e, "Internal Name", res.type);
				AddAttribute(e, "Count", res.count.ToString());
			}
			XmlElement appl = AddElement(prm, "Applications", null);
			foreach (AppInfo app in AppsOf(apps))
			{
				XmlElement e = AddElement(appl, "Application", app.typename);
				AddAttribute(e, "Path", app.path);
				AddAttribute(e, "Version", app.version);
				AddAttribute(e, "Type", app.type);
				AddAttribute(e, "Short Name", app.menuname);
				AddAttribute(e, "User Name", app.username);
				AddAttribute(e, "Internal Name", app.name);
				bool hold = false;
				foreach (TokenInfo token in app.token)
				{
					AddAttribute(e, "Resource Type", token.name);
					hold |= token.hold;
				}
				AddAttribute(e, "Resource Status", hold ? "Catch" : "Release");
				AddAttribute(e, "Menu Position", MenuPosition(app));
				AddAttribute(e, "Program Status", FromAppStat(app.stat) ?? "Unloaded");
				AddAttribute(e, "Port No", app.portno);
				AddAttribute(e, "Window Depth", app.zorder.ToString());
			}
			Save(doc, path);
			return eStat.SUCCESS;
		}

		// ---- ParameterAppMgr.xml ----
		public eStat LoadParamFile(string path, ref ComInfo cominfo)
		{
			if (!File.Exists(path))
			{
				return eStat.PARAM_NOTFOUND;
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				string prm = MGR_ROOT + "/Parameters/Attribute[@Name='{0}']/@Value";
				cominfo = new ComInfo(int.Parse(doc.SelectSingleNode(string.Format(prm, "Timeout")).Value),
					doc.SelectSingleNode(string.Format(prm, "Save Directory")).Value,
					doc.SelectSingleNode(string.Format(prm, "Config Window")).Value == "ON");
			}
			catch (Exception)
			{
				return eStat.PARAM_SYNTAXERR;
			}
			return eStat.SUCCESS;
		}

		private eStat SaveMgrParam(string path, ComInfo cominfo)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("SignalAnalyzerProject");
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
			doc.AppendChild(root);
			XmlElement prm = AddElement(AddElement(root, "ApplicationRoot", "ApplicationManager"), "Parameters", null);
			AddAttribute(prm, "Timeout", cominfo.timeout.ToString());
			AddAttribute(prm, "Save Directory", cominfo.savedir);
			AddAttribute(prm, "Config Window", cominfo.config ? "ON" : "OFF");
			Save(doc, path);
			return eStat.SUCCESS;
		}

		// ---- remoting configuration of the applications ----
		/// <summary>
		/// Writes &lt;exe dir&gt;\&lt;ProcessName&gt;Remoting.xml for each application with a port: the
		/// application's TCP channel on its port, its StdAppRecv service under its name, and the
		/// manager's StdMgrRecv for it at tcp://localhost:64001/&lt;name&gt; (StdAppSend reads it).
		/// </summary>
		public void WriteRemotingParameter(AppsList apps)
		{
			foreach (string name in apps.GetAllApps())
			{
				AppInfo app = apps[name];
				if (app.path == null || app.portno == null || app.portno.Length == 0)
				{
					continue;
				}
				int sep = app.path.LastIndexOfAny(new char[] { '\\', '/' });
				string exe = Path.GetFileNameWithoutExtension(app.path.Substring(sep + 1));
				string file = app.path.Substring(0, sep + 1) + exe + "Remoting.xml";
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
				sb.AppendLine("<configuration><system.runtime.remoting><application>");
				sb.AppendLine("  <channels><channel ref=\"tcp\" port=\"" + app.portno + "\" rejectRemoteRequests=\"true\" /></channels>");
				sb.AppendLine("  <service><wellknown mode=\"Singleton\" type=\"AppMgrRemote.StdAppRecv, AppMgrRemote\" objectUri=\"" + app.name + "\" /></service>");
				sb.AppendLine("  <client><wellknown type=\"AppMgrRemote.StdMgrRecv, AppMgrRemote\" url=\"tcp://localhost:" + MgrPort + "/" + app.name + "\" /></client>");
				sb.AppendLine("</application></system.runtime.remoting></configuration>");
				try
				{
					File.WriteAllText(file, sb.ToString());
				}
				catch (Exception)
				{
					// the application then starts without manager connection
				}
			}
		}

		// ---- command file of an application ----
		/// <summary>
		/// One command a line: "&lt;header&gt; &lt;time-out [s]&gt;"; '#' starts a comment. Headers that
		/// begin with ':' go into the SCPI tree, the others into the command list.
		/// </summary>
		public eStat LoadCmdFile(string path, IDictionary cmdlist, TreeMgr scpiTree)
		{
			if (!File.Exists(path))
			{
				return eStat.PARAM_NOTFOUND;
			}
			try
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string text = line.Trim();
					if (text.Length == 0 || text[0] == '#')
					{
						continue;
					}
					string[] part = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					int timeout = int.Parse(part[1]);
					if (part[0][0] == ':')
					{
						scpiTree.AddCommand(part[0], timeout);
					}
					else
					{
						cmdlist[part[0].ToUpper()] = timeout;
					}
				}
			}
			catch (Exception)
			{
				return eStat.PARAM_SYNTAXERR;
			}
			return eStat.SUCCESS;
		}

		// ---- <app>Cal.xml ----
		/// <summary>
		/// /SignalAnalyzerProject/Calibrations/Calibration[@Name] with the attributes User Name, Title,
		/// Menu Position (PnFm), Meas Func No, Write Func No and Resource Type (repeated; only the
		/// resources of the list are kept).
		/// </summary>
		public void GetCalParam(string path, IDictionary resList, ref CalInfoList calInfos)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				CalInfoList list = new CalInfoList();
				foreach (XmlElement cal in doc.SelectNodes(ROOT + "/Calibrations/Calibration"))
				{
					ArrayList tokens = new ArrayList();
					foreach (XmlElement res in cal.SelectNodes("Attribute[@Name='Resource Type']"))
					{
						if (resList.Contains(res.GetAttribute("Value")))
						{
							tokens.Add(res.GetAttribute("Value"));
						}
					}
					int page, no;
					ParseMenuPosition(Value(cal, "Menu Position"), out page, out no);
					list.Add(new CalInfo(cal.GetAttribute("Name"), Value(cal, "User Name"), Value(cal, "Title"), page, no,
						int.Parse(Value(cal, "Meas Func No")), int.Parse(Value(cal, "Write Func No")), tokens));
				}
				calInfos = list;
			}
			catch (Exception)
			{
				calInfos = null;
			}
		}

		// ---- helpers ----
		private static ArrayList AppsOf(AppsList apps)
		{
			ArrayList list = new ArrayList();
			foreach (string name in apps.GetAllApps())
			{
				list.Add(apps[name]);
			}
			return list;
		}

		private static void ParseMenuPosition(string pos, out int page, out int no)
		{
			// "P1F3": page 1, the third key (key 2; the launcher's keys are 0 to 6, Close is 7)
			int f = pos.IndexOf('F');
			page = int.Parse(pos.Substring(1, f - 1));
			no = int.Parse(pos.Substring(f + 1)) - 1;
		}

		private static string MenuPosition(AppInfo app)
		{
			return "P" + app.menupage + "F" + (app.menuno + 1);
		}

		private static eAPPSTAT ToAppStat(string stat)
		{
			switch (stat)
			{
				case "Loaded": return eAPPSTAT.LOAD;
				case "Add-In": return eAPPSTAT.ADDIN;
				case "NoLicense": return eAPPSTAT.NOLICENSE;
				default: return eAPPSTAT.UNLOAD;
			}
		}

		private static string FromAppStat(eAPPSTAT stat)
		{
			switch (stat)
			{
				case eAPPSTAT.LOAD: return "Loaded";
				case eAPPSTAT.UNLOAD: return "Unloaded";
				case eAPPSTAT.ADDIN: return "Add-In";
				case eAPPSTAT.NOLICENSE: return "NoLicense";
				default: return null;
			}
		}

		private static string Value(XmlElement e, string name)
		{
			return ((XmlElement)e.SelectSingleNode("Attribute[@Name='" + name + "']")).GetAttribute("Value");
		}

		private static XmlElement AddElement(XmlElement parent, string tag, string name)
		{
			XmlElement e = parent.OwnerDocument.CreateElement(tag);
			if (name != null)
			{
				e.SetAttribute("Name", name);
			}
			parent.AppendChild(e);
			return e;
		}

		private static void AddAttribute(XmlElement parent, string name, string value)
		{
			AddElement(parent, "Attribute", name).SetAttribute("Value", value ?? "");
		}

		private static void Save(XmlDocument doc, string path)
		{
			int sep = path.LastIndexOfAny(new char[] { '\\', '/' });
			if (sep > 0)
			{
				Directory.CreateDirectory(path.Substring(0, sep));
			}
			doc.Save(path);
		}
	}
}
