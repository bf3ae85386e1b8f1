/*
 * Lists the digitize captures in one folder. A capture counts when a .xml parameter file and a
 * .dgz data file share the same base name and that name is no longer than
 * BaseAppDefine.FILENAME_LENGTH. A constructor calls Initialize, which stores the folder and
 * rebuilds m_DataFileList from the disk. The existence checks read only that list, so they reflect
 * the folder as of the last Initialize. Static members hold the two extensions, the save path
 * relative to a drive root, and a shared table of DigitizeApplicationInfo rows that
 * GetDigitizeApplicationName uses to translate between view, folder and remote names.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Digitize data file information class
    /// </summary>
    public class DigitizeDataFileInfo
    {
        /// <summary>
        /// data file extention
        /// </summary>
        protected static string m_DigitizeDataFileExtension = ".dgz";
        /// <summary>
        /// mask file extention
        /// </summary>
        protected static string m_DigitizeParamFileEntension = ".xml";

        /// <summary>
        /// save file path
        /// </summary>
        protected static string m_DigitizeDataSavePath = "\\Rendalor Corporation\\Signal Analyzer\\User Data\\DIGITIZED DATA\\";

        /// <summary>
        /// Digitize application name
        /// </summary>
        public static ArrayList m_arDigitizeApplicationNameTable = new ArrayList();
        
        /// <summary>
        /// Get digitize data file extension
        /// </summary>
        public static string DigitizeDataFileExtension
        {
            get
            {
                return (m_DigitizeDataFileExtension);
            }
        }
        /// <summary>
        /// Get digitize param file extension
        /// </summary>
        public static string DigitizeParamFileEntension
        {
            get
            {
                return (m_DigitizeParamFileEntension);
            }
        }
        /// <summary>
        /// Get digitize data save path in removable media
        /// </summary>
        public static string DigitizeDataSavePath
        {
            get
            {
                return (m_DigitizeDataSavePath);
            }
        }

        /// <summary>
        /// Get data file list
        /// </summary>
        public string[] DataFileList
        {
            get
            {
                return (m_DataFileList);
            }
        }
        /// <summary>
        /// Get/Set data file folder path
        /// </summary>
        public string DataFolderPath
        {
            get
            {
                return (m_DataFileFolderPath);
            }
            set
            {
                m_DataFileFolderPath = value;
            }
        }

        /// <summary>
        /// data file list
        /// </summary>
        protected string[] m_DataFileList;
        /// <summary>
        /// data file folder path
        /// </summary>
        protected string m_DataFileFolderPath;

        /// <summary>
        /// Constructor
        /// </summary>
        public DigitizeDataFileInfo(string DataFileFolderPath)
        {
            Initialize(DataFileFolderPath);
        }
        public DigitizeDataFileInfo(char DriveLetter)
        {
            // For drive letter 'E' this gives "E:" followed by the save path. Because that path
            // starts with a backslash, it is rooted at the top of the drive.
            Initialize(DriveLetter + ":" + m_DigitizeDataSavePath);
        }

        /// <summary>
        /// Initialize data file info
        /// </summary>
        public virtual void Initialize(string DataFileFolderPath)
        {
            m_DataFileFolderPath = DataFileFolderPath;
            // The file list is built here only; it is not refreshed again unless Initialize is
            // called again.
            ReNewDataFileList();
        }

        /// <summary>
        /// Check data file is exist by only digitize data file
        /// </summary>
        public virtual bool IsCaptureDataExist(string CaptureDataFileName)
        {
            bool IsExist = false;
            // A null list means the folder did not exist when the list was last built.
            if (m_DataFileList == null)
            {
                return (IsExist);
            }
            int n;
            for (n = 0; n < m_DataFileList.Length; n++)
            {
                // The comparison is exact and case-sensitive, against the name without its
                // extension. For a list holding "A.xml", "A" matches and "a" does not.
                if (Path.GetFileNameWithoutExtension(m_DataFileList[n]) == CaptureDataFileName)
                {
                    IsExist = true;
                    break;
                }
            }
            return (IsExist);
        }
        /// <summary>
        /// Check data file is exist by only digitize data file
        /// (use Regex [case inconscent])
        /// </summary>
        public virtual bool IsCaptureDataExistRegex(string CaptureDataFileName)
        {
            bool IsExist = false;

            // The argument is treated as a regular expression, lowercased, and matched anywhere in
            // the name. For example, "cap" matches "MyCapture1". A malformed pattern makes the
            // Regex constructor throw ArgumentException.
            Regex re = new Regex(CaptureDataFileName.ToLower());

            // check
            if (m_DataFileList != null && m_DataFileList.Length > 0)
            {
                foreach (string fileName in m_DataFileList)
                {
                    string strFileNameJudge = Path.GetFileNameWithoutExtension(fileName);

                    // An empty match counts as no match, so a pattern that can match empty text,
                    // such as "x*", reports false for a name without an "x".
                    if (re.Match(strFileNameJudge.ToLower()).ToString() != "")
                    {
                        IsExist = true;
                        break;
                    }
                }
            }

            return (IsExist);
        }
        /// <summary>
        /// Get data file list
        /// </summary>
        public static FileInfo[] GetDataFileList(string DirectoryPath, string[] SearchPatternList)
        {
            FileInfo[] InfoFiles = null;
            FileInfo[] Temp = null;
            FileInfo[] Array1 = null;
            FileInfo[] Array2 = null;

            // The result is the files of the first pattern whose base name also appears under
            // every later pattern.
            DirectoryInfo DirInfo = new DirectoryInfo(DirectoryPath);
            // A missing directory returns null rather than an empty array.
            if (DirInfo.Exists == true)
            {
                foreach (string Pattern in SearchPatternList)
                {
                    Array2 = DirInfo.GetFiles(Pattern);

                    // The first pattern's files seed the result unfiltered. With a single pattern,
                    // the name-length check never applies.
                    if (InfoFiles == null)
                    {
                        InfoFiles = Array2;
                    }
                    else
                    {
                        Array1 = InfoFiles;
                        // Temp is sized to the longer of the two arrays, and each match fills the
                        // next slot.
                        int nLength = (Array2.Length > Array1.Length) ? Array2.Length : Array1.Length;
                        Temp = new FileInfo[nLength];

                        int nNewLength = 0;
                        foreach ( FileInfo childFileInfo in Array2)
                        {
                            foreach ( FileInfo baseFileInfo in Array1)
                            {
                                // The entry from the earlier result is kept, so the final files
                                // all carry the first pattern's extension. For example, A.xml and
                                // A.dgz keep A.xml, while B.xml with no B.dgz is dropped.
                                if (Path.GetFileNameWithoutExtension(baseFileInfo.Name) == Path.GetFileNameWithoutExtension(childFileInfo.Name)
                                    && Path.GetFileNameWithoutExtension(baseFileInfo.Name).Length <= BaseAppDefine.FILENAME_LENGTH)
                                {
                                    Temp[nNewLength] = baseFileInfo;
                                    nNewLength++;
                                }

                            }
                        } // scan end

                        // Temp is trimmed to the number of matches found; it is used as is when
                        // every slot was filled.
                        if (nNewLength < Temp.Length)
                        {
                            InfoFiles = new FileInfo[nNewLength];
                            for (int i = 0; i < nNewLength; i++)
                            {
                                InfoFiles[i] = Temp[i];
                            }
                        }
                        else
                        {
                            InfoFiles = Temp;
                        }
                    }
                }
            }

            return (InfoFiles);
        }

        /// <summary>
        /// Get Application name by Input parameter
        /// </summary>
        public static string GetDigitizeApplicationName(APP_DIGITIZE_APP_NAME_TYPE eSearchType, APP_DIGITIZE_APP_NAME_TYPE eGetType, string strKey)
        {
            // A null key returns an empty string without searching.
            if(strKey == null)
            {
                return "";
            }

            DigitizeApplicationInfo digitizeInfo = null;
            for (int i = 0; i < m_arDigitizeApplicationNameTable.Count; i++)
            {
                DigitizeApplicationInfo info = (DigitizeApplicationInfo)m_arDigitizeApplicationNameTable[i];
                string strValue = "";
                // eSearchType picks which of the three names in each row is compared with the key.
                switch (eSearchType)
                {
                    case APP_DIGITIZE_APP_NAME_TYPE.VIEW:
                        strValue = info.m_strViewName;
                        break;
                    case APP_DIGITIZE_APP_NAME_TYPE.FOLDER:
                        strValue = info.m_strFolderName;
                        break;
                    case APP_DIGITIZE_APP_NAME_TYPE.REMOTE:
                        strValue = info.m_strRemoteName;
                        break;
                }

                // The comparison ignores case and the first matching row wins. For example, key
                // "IQ" finds a row whose folder name is "iq".
                if (string.Compare(strKey, strValue, true) == 0)
                {
                    digitizeInfo = info;
                    break;
                }
            }


            string strName = string.Empty;
            if (digitizeInfo != null)
            {
                // eGetType picks which name of the found row to return. For example, searching
                // FOLDER for "iq" and getting VIEW returns that row's view name.
                switch (eGetType)
                {
                    case APP_DIGITIZE_APP_NAME_TYPE.VIEW:
                        strName = digitizeInfo.m_strViewName;
                        break;
                    case APP_DIGITIZE_APP_NAME_TYPE.FOLDER:
                        strName = digitizeInfo.m_strFolderName;
                        break;
                    case APP_DIGITIZE_APP_NAME_TYPE.REMOTE:
                        strName = digitizeInfo.m_strRemoteName;
                        break;
                }
            }

            // When no row matched, the result is an empty string.
            return strName;
        }
        
        /// <summary>
        /// Reget data file list
        /// </summary>
        protected virtual void ReNewDataFileList()
        {
            // param file expantion
            string[] FileExpantion = new string[2];
            // The parameter pattern comes first, so the list holds the .xml names of captures that
            // also have a .dgz file.
            FileExpantion[0] = "*" + DigitizeParamFileEntension;
            FileExpantion[1] = "*" + DigitizeDataFileExtension;

            FileInfo[] FileInfos = null;
            FileInfos = GetDataFileList(m_DataFileFolderPath, FileExpantion);

            if (FileInfos != null)
            {
                // Only the bare file names are kept, not full paths.
                m_DataFileList = new string[FileInfos.Length];

                int cnt = 0;
                foreach (FileInfo FileInfo in FileInfos)
                {
                    m_DataFileList[cnt] = FileInfo.Name;
                    cnt++;
                }
            }
            else
            {
                // When the folder is missing, the list becomes null, which the existence checks
                // treat as having no captures.
                m_DataFileList = null;
            }
        }
    }

    /// <summary>
    /// A row of the static application name table that ties together one application's view name,
    /// folder name and remote command name. GetDigitizeApplicationName reads these public fields
    /// directly.
    /// </summary>
    public class DigitizeApplicationInfo
    {
        /// <summary>
        /// view name
        /// </summary>
        public string m_strViewName;
        /// <summary>
        /// folder name
        /// </summary>
        public string m_strFolderName;
        /// <summary>
        /// remote command name
        /// </summary>
        public string m_strRemoteName;

        /// <summary>
        /// Constractor
        /// </summary>
        public DigitizeApplicationInfo(string strViewName, string strFolderName, string strRemoteName)
        {
            m_strViewName = strViewName;
            m_strFolderName = strFolderName;
            m_strRemoteName = strRemoteName;
        }
    }
}
