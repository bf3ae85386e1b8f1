/*
 * Collects the version and last-write time of the .dll and .exe files in one directory as
 * DRIVER_FILE_VERSION values in an ArrayList, with "---" replacing an empty version;
 * GetDriverFileInfo runs the scan into a new list.
 */
namespace AppConfig
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.IO;

    public struct DRIVER_FILE_VERSION
    {
        public string strFileName;
        public string strVersion;
        public string strDate;
        /// <summary>
        /// Resets all three fields to empty strings; it is called before each file so no value
        /// carries over from the previous one.
        /// </summary>
        public void Crear()
        {
            this.strFileName = "";
            this.strVersion = "";
            this.strDate = "";
        }
    }

    public class DriverVersionInfo
    {
        private const string DEF_strVerValue = "---";
        private const string DEF_strDateValue = "---";

        public DriverVersionInfo()
        {
        }

        public void AddDriverFileInfo(ref ArrayList ArrDriFileVerInfo, string strDirName)
        {
            // One struct is reused across files; because it is a value type, each Add boxes a
            // separate copy.
            DRIVER_FILE_VERSION item = new DRIVER_FILE_VERSION();
            try
            {
                foreach (FileInfo info in new DirectoryInfo(strDirName).GetFiles())
                {
                    item.Crear();
                    string name = info.Name;
                    string extension = info.Extension;
                    // Exact, case-sensitive comparison, so upper-case extensions such as .DLL are
                    // not listed.
                    if (extension.Equals(".dll") || extension.Equals(".exe"))
                    {
                        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(info.FullName);
                        item.strFileName = name;
                        // Minor and build parts are padded to two digits: file version 3.5.12
                        // gives "3.05.12".
                        string strMinor = string.Format("{0:00}", versionInfo.FileMinorPart);
                        string strBuild = string.Format("{0:00}", versionInfo.FileBuildPart);
                        item.strVersion = versionInfo.FileMajorPart + "." + strMinor + "." + strBuild;
                        // An empty FileVersion string replaces the numeric text with "---"; a null
                        // one keeps the numeric text.
                        if (versionInfo.FileVersion != null && versionInfo.FileVersion.Length == 0)
                        {
                            item.strVersion = "---";
                        }
                        // Date and time use the current culture's short date and long time
                        // formats.
                        item.strDate = info.LastWriteTime.ToShortDateString() + " " + info.LastWriteTime.ToLongTimeString();
                        if (item.strDate.Length == 0)
                        {
                            item.strDate = "---";
                        }
                        ArrDriFileVerInfo.Add(item);
                    }
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
                // Any exception, such as a missing directory, empties the whole list passed in,
                // including entries the caller added before this call.
                ArrDriFileVerInfo.Clear();
            }
        }

        public ArrayList GetDriverFileInfo(string strDirName)
        {
            ArrayList ArrDriFileVerInfo = new ArrayList();
            this.AddDriverFileInfo(ref ArrDriFileVerInfo, strDirName);
            return ArrDriFileVerInfo;
        }
    }
}
