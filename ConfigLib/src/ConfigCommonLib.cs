/*
 * Builds numbered CSV save-file names, prepares save folders and maps save error codes to
 * ErrorCode values, and separately decides whether an installable application is licensed.
 * GetNextFileNameForSave calls GetNextFileNo, which counts the folder's CSV files and asks
 * GetNextIndexFromFileName for the lowest free two-digit slot. That method uses IsFormatWithSave
 * and GetNumberOnlyForDateFormat to parse each existing name's trailing date, separator and
 * number. IsLicenseExist runs four checks in a fixed order, each reading the shared CDataLib
 * instance, and logs and stops at the first failure.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;

namespace ConfigLib
{
	/// <summary>
	///	 Ϻ݂[LiO[Xi@\j
	/// </summary>
	public class ConfigCommonLib
	{
		/// <summary>
		/// FileM[Wŗy臒
		/// </summary>
		private static int FileMax = 100;

		#region # t@C

		/// <summary>
		/// ŐVt@C
		/// </summary>
		/// <returns></returns>

		public static bool GetNextFileNameForSave(string szHeader, string szFolder, out string szNewFileName)
		{
			// Returns false when the folder already holds FileMax or more CSV files of any header,
			// but szNewFileName is still built, so callers must check the result before saving.
			bool bResult = true;

			int nNewFileNo = 0;
			// bNbv
			if (GetNextFileNo(szHeader, szFolder, ref nNewFileNo) >= FileMax)
			{
				bResult = false;
			}
			// Slot numbers are padded to two digits, e.g. 3 becomes "03", so the name keeps the
			// fixed tail length that IsFormatWithSave expects.
			string szNewFileNo = string.Format("{0:00}", nNewFileNo);

			// ݓt̎擾
			DateTime dt = DateTime.Now;
			// The year is written as four digits so the date part is yyyyMMdd, the 8 characters of
			// LengthDate that are parsed back later.
			string syear = dt.Year.ToString("###0");
			string smonth = dt.Month.ToString("00");
			string sday = dt.Day.ToString("00");

			// Vt@CIߕ
			szNewFileName = szHeader + syear + smonth + sday + Separator + szNewFileNo;

			return bResult;
		}
        /// <summary>
        /// ŐVt@Cԍi擾
        /// </summary>
        /// <param name="szHeader"></param>
        /// <param name="szFolder"></param>
        /// <param name="nNewNumber"></param>
        /// <returns></returns>
        public static int GetNextFileNo(string szHeader, string szFolder, ref int nNewNumber)
        {
            // nMax counts all CSV files in szFolder, not just those starting with szHeader, and
            // that count, not the slot number, is what this method returns.
            int nMax = 0;

            try
            {
                DirectoryInfo fileInfo = new DirectoryInfo(szFolder);

                // Ճt@CݒعFCSVꗗ擾
                nMax = fileInfo.GetFiles("*" + ".CSV").Length;

                // GhbctH_ȉ̃t@CꗗMw肵hbct@CݏꗗẊm
                FileInfo[] fileInfoArr = fileInfo.GetFiles(szHeader + "*" + ".CSV");

                // ŐVݔԍցiŏIԍ{P)
                nNewNumber = GetNextIndexFromFileName(fileInfoArr);
            }
            catch
            {
                // A folder that cannot be read, or an exception from the slot search, lands here;
                // nNewNumber keeps the caller's value and the count found so far is returned,
                // which is 0 when GetFiles itself failed.
                return nMax;
            }

            return nMax;
        }
        /// <summary>
        /// tH_gbcݔt@Cŏo
        /// @@bڂƂȊÕm݂
        /// </summary>
        /// <param name="fileArr"></param>
        /// <returns></returns>
        private static int GetNextIndexFromFileName(FileInfo[] fileArr)
        {
            int nNewNumber = 0;
            int nNo = 0;

            // ݂Ċm̔z
            bool[] bFileArrExist = new bool[FileMax];
            // Each valid name marks its slot, and the first unmarked index wins; e.g. names ending
            // "_00", "_01" and "_03" mark slots 0, 1 and 3, so 2 is returned. Slots are shared
            // across dates because only the number is recorded.
            foreach (FileInfo fi in fileArr)
            {
                string fileName = Path.GetFileNameWithoutExtension(fi.FullName);

                if (IsFormatWithSave(ref fileName, ref nNo))
                {
                    bFileArrExist[nNo] = true;
                }
            }

            // g͂̔Ԑݒ
            for (int i = 0; i < FileMax; i++)
            {
                if (!bFileArrExist[i])
                {
                    nNewNumber = i;
                    break;
                }
            }

            // If all 100 slots are taken, the loop finds none and 0 is returned.
            return nNewNumber;
        }
        /// <summary>
        /// StbtH[}bgmF̓́L܂܂݈̂
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="nNo"></param>
        /// <returns></returns>
        private static bool IsFormatWithSave(ref string fileName, ref int nNo)
        {
            bool bRet = true;
            // The name must hold at least the fixed tail of 8 date digits, the 1-character
            // separator and 2 number digits, 11 characters in all; shorter names are rejected
            // before any Substring call.
            int nLen = LengthDate + Separator.Length + LengthNumber;

            if (fileName.Length < nLen)
            {
                return false;
            }

            // gq݂̔͐̂
            fileName = GetNumberOnlyForDateFormat(fileName);

            // tH[}bg_
            try
            {
                // Only the last 11 characters remain, so any header before the date is ignored;
                // e.g. a tail of the form yyyyMMdd_07 splits into the date part, "_" and "07".
                string strTime = fileName.Substring(0, LengthDate);
                string strSeparetor = fileName.Substring(LengthDate, Separator.Length);
                string strNumber = fileName.Substring(LengthDate + Separator.Length);

                // YmadF
                string dformat = "yyyyMMdd";
                // ParseExact throws on anything that is not a real yyyyMMdd date, which the catch
                // turns into false; the parsed value itself is not used.
                DateTime d = DateTime.ParseExact(strTime, dformat, null);

                // Zp[^m
                if (strSeparetor.CompareTo(Separator) != 0)
                {
                    // A wrong separator sets false but parsing continues, so nNo may still be
                    // updated even though the name is rejected.
                    bRet = false;
                }

                // Ԍm
                nNo = short.Parse(strNumber);
            }
            catch
            {
                // Non-numeric or out-of-range number text, or an invalid date, ends here as false.
                return false;
            }

            return bRet;
        }
        /// <summary>
        /// o݂̐l𒊏oДԂ
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetNumberOnlyForDateFormat(string fileName)
        {
            int n = fileName.Length;
            int q = LengthDate + Separator.Length + LengthNumber;

            // Keeps the rightmost 11 characters; the caller must check the length first, since a
            // shorter string would make n - q negative and Substring throw.
            return fileName.Substring(n - q);
        }
        /// <summary>
        /// Xei[t@CݒءAXۑTCX݂t@C̗ET
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="szFolderPath"></param>
        /// <param name="szFileName"></param>
        /// <returns></returns>
        public static string MakeSaveDirectory(Platform platform, string szFolderPath, string szFileName)
		{
			DirectoryInfo d = new DirectoryInfo(szFolderPath);
			// The folder is created only when it is missing; an existing folder is used as is.
			if (!d.Exists)
			{
				try
				{
					d.Create();
				}
				catch
				{
					// A creation failure is reported to the platform as NoMediaError and signalled
					// by an empty return string, which callers must test before using the path.
					MessageInfo msg = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.NoMediaError));
					platform.SetLastError(msg, true);
					return "";
				}
			}
			// The result is the folder plus the name plus ".CSV", the same extension that
			// GetNextFileNo searches for.
			return Path.Combine(szFolderPath, szFileName + SaveExt);
		}

		/// <summary>
		/// tH_t@CɓݏݒIɌĂяo
		/// </summary>
		/// <param name="szFileName"></param>
		/// <returns></returns>
		public static bool WriteFileCheck(string szFileName)
		{
			// Only a read-only existing file blocks writing; a file that does not exist yet
			// passes.
			if (FileProtectedCheck(szFileName)) return false;

			// AhgDg݂Ȃ Empty
			return true;
		}

		/// <summary>
		/// ݂t@CpX[h݂ۖ̃`FbN
        /// G[FKFł
		/// </summary>
		/// <param name="szFileName"></param>
		/// <returns>true:ۖ,false:ۖȂ</returns>
		private static bool FileProtectedCheck(string szFileName)
		{
			bool bRet = false;
			// The existence check comes first so GetAttributes is not called on a missing path;
			// the SaveRecall_ReadOnly error is sent as a side effect before true is returned.
			if (File.Exists(szFileName) && (File.GetAttributes(szFileName) & FileAttributes.ReadOnly) != 0)
			{
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
				bRet = true;
			}
			return bRet;
		}

		/// <summary>
		/// @EBh[@\
		/// </summary>
		/// <param name="nErrCode"></param>
		/// <returns></returns>
        public static ErrorCode GetFileSaveErrorMessageCode(int nErrCode)
        {
            ErrorCode nMsgCode;

            switch (nErrCode)
            {
                case 0x02:	// FILE_NOT_FOUND
                case 0x03: // PATH_NOT_FOUND
                case 0x0F:	// TOO_MANY_OPEN_FILES
                    nMsgCode = ErrorCode.SaveRecall_NoFolder;
                    break;
                case 0x70:	// 70 DISK_FULL
                    nMsgCode = ErrorCode.SaveRecall_EmptyCapacity;
                    break;
                // Any unlisted code, zero included, falls back to NoDisk.
                default:
                    nMsgCode = ErrorCode.SaveRecall_NoDisk;
                    break;
            }

            return nMsgCode;
        }
        #endregion

        /// <summary>
		/// AvP[V CZXȂׂĂ邩͔f
		/// </summary>
		/// <param name="AppInfo"></param>
		/// <returns></returns>
		public static bool IsLicenseExist(ref XML_INSTALL_APPLICATION_ITEM AppInfo)
        {
            // IvVȂ݂[`F
            if (!IsDataLibLicense(AppInfo.strType) &&
                !IsbeingSoftwareOptionSample(ref AppInfo))
            {
                ((LogWrapper.LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("AppConfig", "IsLicenseExist.cs", 116, "Software NoLicense Error::" + AppInfo.strType);
                // Reached only when the name lookup fails and IsbeingSoftwareOptionSample is
                // false; a null ArrSoftLicense makes the latter true, so that alone lets the type
                // pass this step.
                return false;
            }

            // [hErrbZ[WpIv
            if (!IsbeingHardwareOption(ref AppInfo))
            {
                ((LogWrapper.LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("AppConfig", "IsLicenseExist.cs", 116, "Hardware Option NoLicense Error::" + AppInfo.strType);
                return false;
            }

            // SptgGGVΕwErrȂꍇʋ
            if (!IsbeingSoftwareOption(ref AppInfo))
            {
                ((LogWrapper.LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("AppConfig", "IsLicenseExist.cs", 116, "Software Option NoLicense Error::" + AppInfo.strType);
                return false;
            }

            // Unlike the earlier checks, this one denies the license when it returns true, i.e.
            // when any listed less-option is present.
            if (IsbeingLessOption(ref AppInfo))
            {
                ((LogWrapper.LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("AppConfig", "IsLicenseExist.cs", 116, "Less Option NoLicense Error::" + AppInfo.strType);
                return false;
            }

            // True only after all four checks agree.
            return true;
        }
        /// <summary>
        /// table̗LicenseInfo񂩂tgType݂
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        private static bool IsDataLibLicense(string strType)
        {
            bool bRet = true;

            // Any exception from the data library, including a null Obj after a failed CDataLib
            // construction, is treated as not licensed.
            try
            {
                // [gwFC^[tFCXÃI
                if (!CDataLib.Instance().Obj.PropertyLicenseInfo.IsSoftLicenseName(strType))
                {
                    bRet = false;
                }
            }
            catch
            {
                return false;
            }

            return bRet;
        }
        /// <summary>
        /// IvVpdĂ邩̔f
        /// </summary>
        /// <param name="AppInfo"></param>
        /// <returns></returns>
        private static bool IsbeingHardwareOption(ref XML_INSTALL_APPLICATION_ITEM AppInfo)
        {
            bool bRet = true;
            ArrayList arrOption = AppInfo.ArrHardLicense;

            // A null or empty hardware list means there is no hardware requirement, so the check
            // passes; otherwise every listed option must be present.
            if (arrOption == null)
            {
                return true;
            }

            if (arrOption.Count == 0)
            {
                return bRet;
            }

            // Entries are converted with ToString and must parse as unsigned numbers; one
            // non-numeric or missing option fails the whole list.
            for (int i = 0; i < arrOption.Count; i++)
            {
                // _AAv̗C^[tFCXHdlCXgXi
                // _AAvɂŗLȃIvVݒ肵ꂽꍇ͌ł̊mɗpɂƂ
                if (!IsHardwareOption(arrOption[i].ToString()))
                {
                    return false;
                }
            }

            return bRet;
        }

        /// <summary>
        /// tdOIvVml[
        /// </summary>
        /// <param name="strHardOptionName"></param>
        /// <returns></returns>
        private static bool IsHardwareOption(string strHardOptionName)
        {
            bool bRet = true;

            //  l傫Waȉ̂containsF
            // U͗LȃIvV[hτiHgdl
            uint hOptNum = 0;

            // l𐔒lɕϊ
            if (!toUInt(strHardOptionName, ref hOptNum))
            {
                // Names that are not plain unsigned decimal numbers are rejected without querying
                // the option table.
                return false;
            }

            // Option Çݍ
            try
            {
                // An exception during the lookup counts as the option being absent.
                if (!CDataLib.Instance().Obj.PropertyOptionInfo.IsHardOptionNum(hOptNum))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// tgpdOIvVml[
        /// </summary>
        /// <param name="AppInfo"></param>
        /// <returns></returns>
        private static bool IsbeingSoftwareOption(ref XML_INSTALL_APPLICATION_ITEM AppInfo)
        {
            bool bRet = true;
            ArrayList arrOption = AppInfo.ArrSoftLicense;

            if (arrOption == null)
            {
                return true;
            }

            if (arrOption.Count == 0)
            {
                return bRet;
            }

            for (int i = 0; i < arrOption.Count; i++)
            {
                // Each option is tried against the bare type and then against the type plus "-"
                // plus the option; e.g. type "T1" and option "5" query number 5 with "T1", then
                // with "T1-5". The option passes if either matches, and one failing entry fails
                // the list.
                string szOptionName = AppInfo.strType + "-" + arrOption[i].ToString();
                // {AXgAv̗C^[tFCXHdlCXgXi
                // {AXgAvɂŗLȃIvVݒ肵ꂽꍇ͌ł̊mɗpɂƂ
                if (!IsSoftwareOption(arrOption[i].ToString(), AppInfo.strType) &&
                    !IsSoftwareOption(arrOption[i].ToString(), szOptionName))
                {
                    return false;
                }
            }

            return bRet;
        }
        
        /// <summary>
        /// @@tgLesOIvVml[
        /// </summary>
        /// <param name="AppInfo"></param>
        /// <returns></returns>
        private static bool IsbeingLessOption(ref XML_INSTALL_APPLICATION_ITEM AppInfo)
        {
            bool bRet = false;
            ArrayList arrOption = AppInfo.ArrLessLicense;

            // This is the inverse of IsbeingSoftwareOption: null or empty lists give false (no
            // denial), and the first option found under either type string returns true.
            if (arrOption == null)
            {
                return false;
            }

            if (arrOption.Count == 0)
            {
                return bRet;
            }

            for (int i = 0; i < arrOption.Count; i++)
            {
                string szOptionName = AppInfo.strType + "-" + arrOption[i].ToString();
                // {AXgAv̗C^[tFCXHdlCXgXi
                // {AXgAvɂŗLȃIvVݒ肵ꂽꍇԂ
                if (IsSoftwareOption(arrOption[i].ToString(), AppInfo.strType) ||
                    IsSoftwareOption(arrOption[i].ToString(), szOptionName))
                {
                    return true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// tgOption
        /// </summary>
        /// <param name="strSoftOptionName"></param>
        /// <returns></returns>
        private static bool IsSoftwareOption(string strSoftOptionName, string strType)
        {
            bool bRet = true;

            //  l傫Waȉ̂containsF
            // U͗LȃIvV[hτiHgdl
            uint sOptNum = 0;

            // l𐔒lɕϊ
            if (!toUInt(strSoftOptionName, ref sOptNum))
            {
                return false;
            }

            // Option Çݍ
            try
            {
                if (!CDataLib.Instance().Obj.PropertyOptionInfo.IsSoftOptionNum(sOptNum, strType))
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        //@  tgpclOIvVɃT vIvVm[
        /// </summary>
        /// <param name="AppInfo"></param>
        /// <returns>trueŃT vIvV</returns>
        public static bool IsbeingSoftwareOptionSample(ref XML_INSTALL_APPLICATION_ITEM AppInfo)
        {
            bool bRet = false;
            ArrayList arrOption = AppInfo.ArrSoftLicense;

            // A null list counts as the sample case and returns true, while an empty list returns
            // false; otherwise true needs an entry equal to Xml_Option_Soft_SampleSoftware.
            if (arrOption == null)
            {
                return true;
            }

            for (int i = 0; i < arrOption.Count; i++)
            {
                // ClLXݒṠ
                if (ConfigCommonXmlString.Xml_Option_Soft_SampleSoftware.CompareTo(arrOption[i]) == 0)
                {
                    return true;
                }
            }

            return bRet;
        }
        /// <summary>
        /// ̃p[^%CNgCɕϊA
        /// </summary>
        /// <param name="str"></param>
        /// <param name="nInt"></param>
        /// <returns></returns>
        private static bool toUInt(string str, ref uint nInt)
        {
            bool bRet = true;

            //  l클Wman̂contsFl
            // l𐔒lɕϊ
            try
            {
                // uint.Parse throws on null, empty, non-digit, negative or overflowing text; any
                // such failure returns false and leaves nInt unchanged.
                nInt = uint.Parse(str);
            }
            catch
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// These constants fix the save-name tail parsed by IsFormatWithSave: LengthDate digits,
        /// then Separator, then LengthNumber digits. Changing LengthNumber also requires the
        /// "{0:00}" format and FileMax to agree.
        /// </summary>
        private const int LengthDate = 8;
        private const int LengthNumber = 2;
        private const string Separator = "_";
        public const string SaveExt = ".CSV";
        
    }
}
