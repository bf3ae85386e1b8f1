namespace ConfigDoc
{
    using System;
    using System.Collections;
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;
    using ConfigLib;
    using DCNTL.Library;

    /// <summary>
    /// :SYSTem:APPLication:LICence:INSTall "file",drive and the SG waveform licence install:
    /// the licence XML in the licence folder of the drive is read and checked by
    /// CommonClass.Xml_LicenseCertificationInfoGet_Sub (every entry must decrypt, for this
    /// product's model and serial, to its plain name; otherwise the file is refused and nothing
    /// is stored), then its entries are stored in the DCNTL licence table and flash.
    /// </summary>
    public partial class RemoteLicenseCommand
    {
        public ReturnStatus SoftwareLicenseInstallCommand(object Obj)
        {
            XML_LICENSE_CRETIFICATION_INFORMATION lic = new XML_LICENSE_CRETIFICATION_INFORMATION();
            if (!ReadLicenseFile((ArrayList)Obj, ref lic) || lic.ArrSoftLicense.Count == 0)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.LicenseCertificationInfoGet_Error, "SWKEYINST");
                return ReturnStatus.RETURN_NG;
            }
            foreach (XML_LICENSE_SOFTWARE_LICENSE item in lic.ArrSoftLicense)
            {
                DCNT_LICENSE_SOFT_INFO info = new DCNT_LICENSE_SOFT_INFO();
                info.strLicenseModelName = item.strSoftWareName;
                info.strLicenseSerialNum = item.strSoftwareSerialNumber;
                info.strLicenseName = item.strLicenseName;
                if (m_Common.Dcl_SoftwareLicenseSet(info) != ReturnStatus.SUCCESS)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR, "SWKEYINST:" + info.strLicenseModelName);
                    return ReturnStatus.RETURN_NG;
                }
            }
            return WriteFlash("Write [SWKEYINST]");
        }

        public ReturnStatus SGWaveLicenseInstallCommand(object Obj)
        {
            XML_LICENSE_CRETIFICATION_INFORMATION lic = new XML_LICENSE_CRETIFICATION_INFORMATION();
            if (!ReadLicenseFile((ArrayList)Obj, ref lic) || lic.ArrSgWaveLicense.Count == 0)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.LicenseCertificationInfoGet_Error, "WVKEYINST");
                return ReturnStatus.RETURN_NG;
            }
            foreach (XML_LICENSE_SG_WAVE_LICENSE item in lic.ArrSgWaveLicense)
            {
                DCNT_LICENSE_SG_INFO info = new DCNT_LICENSE_SG_INFO();
                info.strLicenseModelName = item.strName;
                info.strLicenseSerialNum = item.strSerialNumber;
                info.strLicenseName = item.strNote;
                info.strSGWaveVer = item.strMaxPermitVersion;
                if (m_Common.Dcl_SgWaveLicenseSet(info) != ReturnStatus.SUCCESS)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_WRITE_SGWAVE_LICENSE_ERROR, "WVKEYINST:" + info.strLicenseModelName);
                    return ReturnStatus.RETURN_NG;
                }
            }
            return WriteFlash("Write [WVKEYINST]");
        }

        /// <summary>Reads and checks the licence file "name" (arg[0]) of the drive arg[1].</summary>
        private bool ReadLicenseFile(ArrayList arg, ref XML_LICENSE_CRETIFICATION_INFORMATION lic)
        {
            string name = arg[0].ToString();
            m_Platform.Remote.CheckParamUncertaintyString(ref name, name.Length);
            string drive = (arg.Count > 1) ? arg[1].ToString() : FoConf.defaultDevice;
            string path = drive.Substring(0, 1) + ":" + InstConf.DirPath_License + "\\" + name;
            try
            {
                return m_Common.Xml_LicenseCertificationInfoGet_Sub(path, ref lic) == ReturnStatus.SUCCESS;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private ReturnStatus WriteFlash(string what)
        {
            bool bRet;
            try
            {
                bRet = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            }
            catch
            {
                bRet = false;
            }
            if (!bRet)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_WRITEFLASHROM_DATA, what);
                return ReturnStatus.RETURN_NG;
            }
            return ReturnStatus.RETURN_OK;
        }
    }

    public partial class RemoteInformationCommand
    {
        /// <summary>SystInfQuery for the SysInfCmdType items (uint).</summary>
        public ReturnStatus SystInfQuery(UInt32 Operation)
        {
            return SystInfQuery((int)Operation);
        }
    }
}
