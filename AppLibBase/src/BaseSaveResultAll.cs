using System.Text;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Base result saver. It checks the media, then the path length, then calls Write, which
    /// subclasses supply.
    /// </summary>
    public class BaseSaveResultAll
    {
        /// <summary>
        /// FileLimit 
        /// </summary>
        protected const int FILENAME_LIMIT = 255;

        /// <summary>
        /// instance of Platform class
        /// </summary>
        protected Platform m_Platform = null;

        /// <summary>
        /// Calc result data
        /// </summary>
        protected System.Collections.ArrayList m_arData = null;

        /// <summary>
        /// application short name
        /// </summary>
        protected string m_strAppName = "";

        /// <summary>
        /// grouping name
        /// </summary>
        protected string m_strGroupName = "";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform">Platform class instance</param>
        /// <param name="arXmlData">Calc result data</param>
        /// <param name="strAppName">application short name</param>
        /// <param name="strGroupName">grouping name</param>
        public BaseSaveResultAll(Platform platform, System.Collections.ArrayList arXmlData, string strAppName, string strGroupName)
        {
            m_Platform = platform;
            m_arData = arXmlData;
            m_strAppName = strAppName;
            m_strGroupName = strGroupName;
        }

        /// <summary>
        /// Save to 'strFullPath'
        /// </summary>
        /// <param name="strFullPath">file path</param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        public virtual bool Save(string strFullPath)
        {
            // Order matters: a failed media check stops the save before the path length is checked
            // or anything is written.
            if(!CreateFolder(strFullPath))
            {
                return false;
            }

            if (!CheckFilePath(strFullPath))
            {
                return false;
            }

            if (!Write(strFullPath))
            {
                return false;
            }

            return true;
        }

        protected virtual bool CreateFolder(string strFullPath)
        {
            FileControl.ErrorCodeId error;
            error = FileControl.IsWritableStatus(strFullPath);

            // Normal, CurProtect and PathNoName pass. Every other code fails the save.
            switch (error)
            {
                // Normal
                case FileControl.ErrorCodeId.Normal:

                // can't writable media
                case FileControl.ErrorCodeId.CurProtect:
                // All characters are spaces

                case FileControl.ErrorCodeId.PathNoName:
                    return true;

                // Wrong media type
                case FileControl.ErrorCodeId.NoMedia:
                // Media not found
                case FileControl.ErrorCodeId.OutofDrive:
                // Wrong file path
                case FileControl.ErrorCodeId.Detect:
                case FileControl.ErrorCodeId.Undefined:
                default:
                    return false;
            }
        }
        
        protected virtual bool CheckFilePath(string strFullPath)
        {
            bool bRet = true;


            // Length is counted in Shift_JIS bytes, so a double-byte character counts as 2. Over
            // 255 bytes is rejected.
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");
            int byteLength = sjisEnc.GetByteCount(strFullPath);

            if (byteLength > FILENAME_LIMIT)
            {
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Execunt write.
        /// </summary>
        /// <param name="strFullPath">file path</param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        protected virtual bool Write(string strFullPath)
        {
            // The base class writes nothing and reports success.
            return true;
        }
    }
}
