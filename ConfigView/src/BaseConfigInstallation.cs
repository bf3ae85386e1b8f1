/*
 * A dialog base that builds list-view rows for the applications that can be uninstalled.
 * GetUnInstallListView reads the application entries from the setup XML, drops the first entry,
 * and keeps only applications that have a Setup.exe in their folder under the uninstall path. Each
 * row holds the name, the version and two empty columns. A failed XML read reports an error and
 * returns RETURN_NG, leaving the caller's array unchanged.
 */
using System.Collections;
using System.Windows.Forms;
using ConfigLib;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using System.IO;

namespace ConfigView
{
	public class BaseConfigInstallation : SaBaseDialog
	{
		public BaseConfigInstallation(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, System.Windows.Forms.Form ParentDialog)
			:base(events, platform, menu, ParentDialog)
		{
		}

		/************************************************************************/
		/* ｱﾝｲﾝｽﾄｰﾙ可能アプリケーションリストの取得                              */
		/************************************************************************/
		protected ReturnStatus GetUnInstallListView(ref ListViewItem[] ListView)
		{
			string	s_FileName = ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml;

			SaSetupXml xml = new SaSetupXml(s_FileName);
			ArrayList list_Apps = new ArrayList();
			if (!xml.GetApplication(ref list_Apps))
			{
				// XMLファイル読み込みエラー
                string[] p = { s_FileName };
                ErrorControlConfig.SendError(ErrorCodeId_Config.ERROR_CODE_ID_CONFIG_ERROR_LOADXML, p[0]);
                return ReturnStatus.RETURN_NG;
			}

			ArrayList temp_list_apps  = list_Apps;
			// temp_list_apps is the same ArrayList as list_Apps, so this also shortens list_Apps.
			// An empty list would throw ArgumentOutOfRangeException here.
			temp_list_apps.RemoveAt(0);	// 0番目はﾌｧｲﾙの情報なので消す

			// With no remaining entries this zero-length array is what gets returned, so a
			// successful call never yields null.
			ListViewItem[] list_App = new ListViewItem[temp_list_apps.Count];
			int count = 0;

			// Two passes are made: the first counts matches to size the array exactly, the second
			// fills it. Example: three entries, two with Setup.exe, gives an array of length 2.
			if (temp_list_apps.Count > 0)
			{
				// ｱﾝｲﾝｽﾄｰﾙ可能アプリケーションリスト作成
				for (int index = 0; index < temp_list_apps.Count; index++)
				{
					XML_INSTALL_APPLICATION_ITEM strAppInfo = (XML_INSTALL_APPLICATION_ITEM)temp_list_apps[index];
					if (CheckUnInstallFile(strAppInfo))
					{
						count++;
					}
				}

				list_App = new ListViewItem[count];
				count = 0;
				for (int index = 0; index < temp_list_apps.Count; index++)
				{
					XML_INSTALL_APPLICATION_ITEM strAppInfo = (XML_INSTALL_APPLICATION_ITEM)temp_list_apps[index];
					if (CheckUnInstallFile(strAppInfo))
					{

						list_App[count]							= new ListViewItem(strAppInfo.strName);
						list_App[count].SubItems.Add(strAppInfo.strVersion);
						// The two empty subitems fill the list view's remaining columns.
						list_App[count].SubItems.Add("");
						list_App[count].SubItems.Add("");
						count++;
					}
				}
			}

			ListView = list_App;
            return ReturnStatus.RETURN_OK;
		}

		protected bool CheckUnInstallFile(XML_INSTALL_APPLICATION_ITEM strAppInfo)
		{
			// For an application named App, this checks for FilePath_Uninstall\App\Setup.exe.
			string	uninstfilename = InstConf.FilePath_Uninstall + "\\" + strAppInfo.strName + "\\Setup.exe";
			if (!System.IO.File.Exists(uninstfilename))
			{
				return (false);
			}
			return (true);
		}
	}
}
