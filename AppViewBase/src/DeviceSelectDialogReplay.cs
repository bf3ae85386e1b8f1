/*
 * After a device change, checks which applications have data folders under the device's save path.
 * It keeps document parameter 134 pointing at one of them. A name already on the list is left
 * alone; otherwise the parameter is set to the first application found, or to an empty string when
 * none are found or the folder is missing.
 */
using System;
using AppMainPlatform;
using AppLibBase;
using AppDocBase;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace AppViewBase
{
    public class DeviceSelectDialogReplay:DeviceSelectDialog
    {
        public DeviceSelectDialogReplay(
            Platform platform,
            ParamBaseView[] ParamArray,
            MenuInfo DialogMenu,
            MenuInfo ParentMenu,
            EventCollection events,
            AppViewParamDevice DeviceParameter)
            : base(platform, ParamArray, DialogMenu,ParentMenu, events, DeviceParameter)
        {
        }

        protected override void SetRelationParameter()
        {
            DocParamControl docparam = DocParamControl.Instance();
            ArrayList appList = new ArrayList();

            // アプリのリストを取得する
            String srPath;

            // The save path is appended directly to the drive letter, and this string is also the
            // prefix removed from each subfolder path below.
            srPath = m_DeviceParameter.DriveLetter + DigitizeDataFileInfo.DigitizeDataSavePath;
            DirectoryInfo dirInfo = new DirectoryInfo(srPath);
            // A missing save folder clears the parameter instead of leaving it unchanged.
            if (dirInfo.Exists == true)
            {
                String[] srFolderPaths = Directory.GetDirectories(srPath);
                for (int i = 0; i < srFolderPaths.Length; i++)
                {
                    // Removes the base path prefix, e.g. "E:\Data\AppA" with base "E:\Data\"
                    // becomes "AppA".
                    srFolderPaths[i] = srFolderPaths[i].Substring(srPath.Length, srFolderPaths[i].Length - srPath.Length);
                    String viewAppName = DigitizeDataFileInfo.GetDigitizeApplicationName(
                        APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_NUMERICAL,
                        APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_NUMERICAL,
                        srFolderPaths[i]);
                    // Folder names that map to an empty string are not added to the list.
                    if (viewAppName.CompareTo(String.Empty) != 0)
                    {
                        appList.Add(viewAppName);
                    }
                }

                // 再生対象アプリが、保存されているリストに含まれているか確認する
                String targetAppName = (String)((ParamBase)docparam.ParamArray[134]).BaseValue;
                for (int i = 0; i < appList.Count; i++)
                {
                    // The comparison ignores case; a match returns and leaves the parameter as it
                    // is.
                    if (String.Compare(appList[i].ToString(), targetAppName, true) == 0)
                    {
                        return;
                    }
                }

                // 含まれていない → リスト先頭にある再生データをセットする
                String setAppName = String.Empty;
                // The first entry follows the order returned by GetDirectories; with no entries
                // the parameter becomes empty.
                if (appList.Count > 0)
                {
                    setAppName = appList[0].ToString();
                }
                docparam.SetParamValue(134, setAppName);
            }
            else
            {
                // アプリフォルダがない
                // 再生データ未設定とする
                docparam.SetParamValue(134, String.Empty);
            }
        }
    }
}
