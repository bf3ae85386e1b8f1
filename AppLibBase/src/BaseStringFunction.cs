/*
 * Formats replay values for display and checks file names. While the replay status is OFF, each
 * view helper swaps the real value for a fixed placeholder, and for any other status it passes the
 * value through. OnCheckFileName reports whether a name avoids a fixed set of forbidden
 * characters.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using AppMainPlatform;

namespace AppLibBase
{
    public class BaseStringFunction
    {
        public BaseStringFunction()
        {
        }

        /// <summary>
        /// Get Parameter
        /// </summary>
        public static string GetViewStringReplayInfo(string strInfo, APP_REPLAY_STATUS eReplayMode, bool bRemote)
        {
            string strOutInfo = strInfo;
            // Only OFF triggers the placeholder; REPLAYING and STOPPING show the real text.
            if (eReplayMode == APP_REPLAY_STATUS.OFF)
            {
                if (bRemote)
                {
                    strOutInfo = "***";
                }
                else
                {
                    strOutInfo = string.Empty;
                }
            }

            return strOutInfo;
        }

        /// <summary>
        /// GetViewStringFrameLength
        /// </summary>
        public static string GetViewStringFrameLength(Int64 nFrameLength, APP_REPLAY_STATUS eReplayMode, bool bRemote)
        {
            string strOutInfo = nFrameLength.ToString();
            // This placeholder is the same whether or not bRemote is set.
            if (eReplayMode == APP_REPLAY_STATUS.OFF)
            {
                strOutInfo = ("-999999999999");
            }

            return strOutInfo;
        }

        /// <summary>
        /// Get Parameter
        /// </summary>
        public static string GetViewStringNumber(string strValue, APP_REPLAY_STATUS eReplayMode, bool bRemote)
        {
            // The value is read before the status check, so a null strValue throws
            // NullReferenceException even when a placeholder would be returned.
            string strOutInfo = strValue.ToString();
            if (eReplayMode == APP_REPLAY_STATUS.OFF)
            {
                if (bRemote)
                {
                    strOutInfo = ("-999.0");
                }
                else
                {
                    strOutInfo = ("-999.9");
                }
            }

            return strOutInfo;
        }

        /// <summary>
        /// Get Parameter
        /// </summary>
        public static string GetViewStringDrive(Int64 nDriveIndex, APP_REPLAY_STATUS eReplayMode, bool bRemote)
        {
            string[] pszDriveName = FileControl.DriveNameAll;
            // The index is applied before the status check, so an index outside DriveNameAll
            // throws in every mode. Only the first character of the drive name is kept.
            string strOutInfo = pszDriveName[nDriveIndex].Substring(0, 1);
            if (eReplayMode == APP_REPLAY_STATUS.OFF)
            {
                if (bRemote)
                {
                    strOutInfo = ("***");
                }
                else
                {
                    strOutInfo = ("");
                }
            }

            return strOutInfo;
        }

        //************************************************************
        //
        /// <summary>
        /// 正規表現式によるファイル名のチェック
        /// </summary>
        /// <param name="strFileName">File name</param>
        /// <returns>bool(true:if does not contain invalid characters)</returns>
        //************************************************************
        public static bool OnCheckFileName(string strFileName)
        {
            //正規表現式のローカル化
            Regex regex = new Regex(@"[\\/:*?<>|\""']");
            // The character class covers backslash, slash, colon, asterisk, question mark, both
            // angle brackets, pipe, and double and single quotes. "data:1" returns false, an empty
            // name returns true, and null throws ArgumentNullException.
            return !regex.IsMatch(strFileName);
        }

    }
}
