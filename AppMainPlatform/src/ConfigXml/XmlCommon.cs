/*
 * Plain data holders for XML configuration: application and resource definitions, interface and
 * copy settings, file locations, software, board, FPGA and driver versions, product data, options,
 * licenses, install definitions and calibration status. Every struct here is a mutable value type
 * with public fields, mostly strings, and a Crear method that resets its strings to empty. No
 * parsing, validation or conversion happens here, so numbers, dates, ports and switches stay as
 * raw text for the reader or writer code. A few structs also hold ArrayList references, and copies
 * of such a struct share the same list object.
 */
using System.Collections;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// アプリケーション情報(リソース)
    /// </summary>
    public struct XML_APPLICATION_INFO_ITEM
    {
        /// <summary>
        /// A new or default instance holds null in every string field, not the empty string, until
        /// Crear runs or the fields are assigned.
        /// </summary>
        public string strName;
        public string strPath;
        public string strVersion;
        public string strType;
        public string strShortName;
        public string strUserName;
        public string strInternalName;
        /// <summary>
        /// Despite its str prefix this is a list reference. It is null in a default instance, and
        /// copying the struct copies only the reference, so both copies see the same list.
        /// </summary>
        public ArrayList strResourceType;
        public string strResourceStatus;
        public string strMenuPosition;
        public string strProgramStatus;
        public string strPortNo;
        public string strWindowDepth;

        /// <summary>
        /// Blanks each string and empties strResourceType in place rather than giving it a new
        /// list. strResourceType must already refer to a list, or Clear throws
        /// NullReferenceException. Because the list is shared, any copy taken earlier also sees it
        /// emptied. Called on a copy, such as an item unboxed from an ArrayList, it resets only
        /// that copy.
        /// </summary>
        public void Crear()
        {
            strName = "";
            strPath = "";
            strVersion = "";
            strType = "";
            strShortName = "";
            strUserName = "";
            strInternalName = "";
            strResourceType.Clear();
            strResourceStatus = "";
            strMenuPosition = "";
            strProgramStatus = "";
            strPortNo = "";
            strWindowDepth = "";
        }
    }

    /// <summary>
    /// リソース情報
    /// </summary>
    public struct XML_RESOURCE_INFO_ITEM
    {
        public string strName;
        public string strInternalName;
        /// <summary>
        /// The count is kept as text, so any numeric check or parse happens in the calling code.
        /// </summary>
        public string strCount;

        public void Crear()
        {
            strName = "";
            strInternalName = "";
            strCount = "";
        }
    }

    // 共通情報
    /// <summary>
    /// インターフェース情報
    /// </summary>
    public struct XML_INTERFACE_ITEM
    {
        /// <summary>
        /// All six interface settings are raw strings. After Crear each is the empty string, which
        /// callers can compare or concatenate without hitting null.
        /// </summary>
        public string strGpibAddressValue;
        public string strGpibDevContValue;
        public string strEthernetPortValue;
        public string strUsbInterfaceValue;
        public string strTerminatorValue;
        public string strRmtLangModeValue;

        public void Crear()
        {
            strGpibAddressValue = "";
            strGpibDevContValue = "";
            strEthernetPortValue = "";
            strUsbInterfaceValue = "";
            strTerminatorValue = "";
            strRmtLangModeValue = "";
        }
    }

    /// <summary>
    /// コピー設定情報
    /// </summary>
    public struct XML_COPYSETUP_ITEM
    {
        public string strFileTypeValue;
        public string strColorValue;
        public string strFileNameValue;
        /// <summary>
        /// Holds text exactly as stored. Nothing here checks that it forms a valid path.
        /// </summary>
        public string strStragePlaceValue;
        public string strSystemInfoValue;
        public string strFileMaxValue;

        public void Crear()
        {
            strFileTypeValue = "";
            strColorValue = "";
            strFileNameValue = "";
            strStragePlaceValue = "";
            strSystemInfoValue = "";
            strFileMaxValue = "";
        }
    }

    /// <summary>
    /// ファイル格納場所情報
    /// </summary>
    public struct XML_FILEPLACE_ITEM
    {
        public string strInstallValue;
        public string strSaveValue;
        public string strCopyValue;
        public string strTraceValue;
        /// <summary>
        /// As with the other location fields, Crear sets this to the empty string, which differs
        /// from the null it holds in a default instance.
        /// </summary>
        public string strDegitizerValue;
        public string strSGWaveValue;
        public string strCorrectionValue;

        public void Crear()
        {
            strInstallValue = "";
            strSaveValue = "";
            strCopyValue = "";
            strTraceValue = "";
            strDegitizerValue = "";
            strSGWaveValue = "";
            strCorrectionValue = "";
        }
    }

    /// <summary>
    /// ファイル情報
    /// </summary>
    public struct XML_FILE_INFO
    {
        public string strName;
        public string strVersion;
        /// <summary>
        /// The date stays a string with no format enforced here, so ordering or comparing dates
        /// needs parsing by the caller.
        /// </summary>
        public string strDate;

        public void Crear()
        {
            strName = "";
            strVersion = "";
            strDate = "";
        }
    }

    /// <summary>
    /// ソフトネームバージョン情報
    /// </summary>
    public struct XML_SOFT_VERSION_ITEM
    {
        public string strName;
        public string strType;
        public string strVersion;
        public string strPath;
        /// <summary>
        /// A list reference left null in a default instance. Crear does not touch it, so after
        /// Crear the item still carries whatever file list it held before.
        /// </summary>
        public ArrayList ArrFileInfo;

        /// <summary>
        /// Resets only the four strings and leaves ArrFileInfo as it was.
        /// </summary>
        public void Crear()
        {
            strName = "";
            strType = "";
            strVersion = "";
            strPath = "";
        }
    }

    /// <summary>
    /// ボード修正情報
    /// </summary>
    public struct XML_BOARD_REVISION_INFO
    {
        public string strCpuBoardRevision;
        public string strMeasureBoardRevision;
        public string strWidebandAnalysisHardwareRevision;
        public string strInterfaceBoardRevision;
        public string strIFLocalBoardRevision;
        public string strRFMicroBoardRevision;
        public string strSGRfBoardRevision;
        public string strBBIFBoardRevision;

        /// <summary>
        /// Resets all eight revision strings, in an order different from the declarations. The
        /// order has no effect, since the assignments are independent.
        /// </summary>
        public void Crear()
        {
            strCpuBoardRevision = "";
            strMeasureBoardRevision = "";
            strInterfaceBoardRevision = "";
            strIFLocalBoardRevision = "";
            strRFMicroBoardRevision = "";
            strSGRfBoardRevision = "";
            strWidebandAnalysisHardwareRevision = "";
            strBBIFBoardRevision = "";
        }
    }

    /// <summary>
    /// ファームウェアバージョン情報
    /// </summary>
    public struct XML_FPGA_INFO
    {
        public string strName;
        public string strVersion;

        public void Crear()
        {
            strName = "";
            strVersion = "";
        }
    }

    /// <summary>
    /// ファームウェアバージョン情報(装置毎)
    /// </summary>
    public struct XML_FPGA_VARSION_INFO
    {
        public string strFPGAVersionName;
        /// <summary>
        /// Crear leaves this list reference unchanged, so it must be assigned or replaced
        /// separately.
        /// </summary>
        public ArrayList ArrFPGAInfo;

        public void Crear()
        {
            strFPGAVersionName = "";
        }
    }

    /// <summary>
    /// ドライバーバーションファイル情報
    /// </summary>
    public struct XML_DRIVER_VERSION_INFO
    {
        public string strName;
        public string strVersion;
        public string strDate;

        public void Crear()
        {
            strName = "";
            strVersion = "";
            strDate = "";
        }
    }

    /// <summary>
    /// 基本データ情報
    /// </summary>
    public struct XML_BASIC_DATA_ITEM
    {
        public string strCompany;
        public string strProductType;
        public string strSerialNumber;
        public string strVersion;
        public string strDateTime;
        /// <summary>
        /// Running time is kept as text. No unit or format is imposed here.
        /// </summary>
        public string strRunnigTime;

        public void Crear()
        {
            strCompany = "";
            strProductType = "";
            strSerialNumber = "";
            strVersion = "";
            strDateTime = "";
            strRunnigTime = "";
        }
    }

    /// <summary>
    /// ハードオプション情報
    /// </summary>
    public struct XML_HARD_OPTION_DATA_ITEM
    {
        public string strName;
        public string strValue;

        public void Crear()
        {
            strName = "";
            strValue = "";
        }
    }

    /// <summary>
    /// ライセンス情報
    /// </summary>
    public struct XML_LICENSE_INFORMATION_ITEM
    {
        public string strLicenseName;
        public string strValue;

        public void Crear()
        {
            strLicenseName = "";
            strValue = "";
        }
    }

    /// <summary>
    /// 入力系通算情報スイッチ情報
    /// </summary>
    public struct XML_ACCUMU_INFO_SWITCH_ITEM
    {
        public string strSwitchName;
        public string strCounterValue;
        public string strExchangeValue;

        public void Crear()
        {
            strSwitchName = "";
            strCounterValue = "";
            strExchangeValue = "";
        }
    }

    /// <summary>
    /// ソフトオプション情報
    /// </summary>
    public struct XML_SOFT_OPTION_DATA_ITEM
    {
        public string strName;
        public string strValue;

        public void Crear()
        {
            strName = "";
            strValue = "";
        }
    }

    //// インストールファイル情報

    /// <summary>
    /// 装置情報
    /// </summary>
    public struct XML_APPLICATION_DEFINE_ITEM
    {
        /// <summary>
        /// Has the same three fields as XML_INSTALL_PROJECT_DEFINE and XML_LICENSE_PROJECT_DEFINE,
        /// but they are distinct types. Moving data between them means copying field by field.
        /// </summary>
        public string strType;
        public string strName;
        public string strFileVersion;

        public void Crear()
        {
            strType = "";
            strName = "";
            strFileVersion = "";
        }

    }

    /// <summary>
    /// Same layout as XML_APPLICATION_DEFINE_ITEM. Crear likewise blanks all three strings.
    /// </summary>
    public struct XML_INSTALL_PROJECT_DEFINE
    {
        public string strType;
        public string strName;
        public string strFileVersion;

        public void Crear()
        {
            strType = "";
            strName = "";
            strFileVersion = "";
        }

    }

    /// <summary>
    /// 基本情報
    /// </summary>
    public struct XML_INSTALL_BASIC_DATA
    {
        public string strCompany;
        public string strProductType;
        public string strVersion;
        public string strInstallType;

        public void Crear()
        {
            strCompany = "";
            strProductType = "";
            strVersion = "";
            strInstallType = "";
        }
    }

    /// <summary>
    /// システム構成アプリケーション情報
    /// </summary>
    public struct XML_INSTALL_SYSTEM_APPLICATION_ITEM
    {
        public string strName;
        public string strType;
        public string strPath;
        public string strVersion;

        public void Crear()
        {
            strName = "";
            strType = "";
            strPath = "";
            strVersion = "";
        }
    }

    /// <summary>
    /// アプリケーション情報
    /// </summary>
    public struct XML_INSTALL_APPLICATION_ITEM
    {
        public string strName;
        public string strShortName;
        public string strType;
        public string strPath;
        public string strVersion;
        public string strInstallName;
        public string strUserName;
        public string strPortNo;
        /// <summary>
        /// A list reference like the three license lists below it. All four are null in a default
        /// instance, and copies of the struct share them.
        /// </summary>
        public ArrayList strResource;
        public ArrayList ArrHardLicense;
        public ArrayList ArrSoftLicense;
        public ArrayList ArrLessLicense;

        /// <summary>
        /// Blanks the eight strings and empties strResource in place, which needs strResource to be
        /// non-null. ArrHardLicense, ArrSoftLicense and ArrLessLicense keep their contents, so a
        /// reused item still lists its earlier licenses.
        /// </summary>
        public void Crear()
        {
            strName = "";
            strShortName = "";
            strType = "";
            strPath = "";
            strVersion = "";
            strInstallName = "";
            strUserName = "";
            strPortNo = "";
            strResource.Clear();
        }
    }

    //// ライセンスファイル情報
    
        ////ライセンス情報//

        /// <summary>
        /// 装置情報
        /// </summary>
    public struct XML_LICENSE_PROJECT_DEFINE
    {
        public string strType;
        public string strName;
        public string strFileVersion;

        public void Crear()
        {
            strType = "";
            strName = "";
            strFileVersion = "";
        }

    }

    /// <summary>
    /// 基本情報
    /// </summary>
    public struct XML_LICENSE_BASIC_DATA
    {
        /// <summary>
        /// Two strings only. Crear returns both to empty.
        /// </summary>
        public string strProductName;
        public string strProductType;

        public void Crear()
        {
            strProductName = "";
            strProductType = "";
        }
    }

    /// <summary>
    /// ソフトウェアライセンス情報
    /// </summary>
    public struct XML_LICENSE_SOFTWARE_LICENSE
    {
        public string strName;
        public string strLicenseName;
        public string strSoftWareName;
        /// <summary>
        /// Serial numbers are plain strings, so leading zeros or letters survive unchanged.
        /// </summary>
        public string strSoftwareSerialNumber;

        public void Crear()
        {
            strName = "";
            strLicenseName = "";
            strSoftWareName = "";
            strSoftwareSerialNumber = "";
        }
    }

    /// <summary>
    /// SGWaveLicense情報
    /// </summary>
    public struct XML_LICENSE_SG_WAVE_LICENSE
    {
        public string strName;
        public string strNote;
        public string strMainFrameSN;
        public string strSerialNumber;
        public string strMaxPermitVersion;
        /// <summary>
        /// The enciphered fields are opaque strings. Nothing here decodes them or compares them
        /// with the plain name, serial number and maximum permitted version.
        /// </summary>
        public string strEncipheredLicenseName;
        public string strEncipheredSerialNumber;
        public string strEncipheredMaxPermitVersion;

        public void Crear()
        {
            strName = "";
            strNote = "";
            strMainFrameSN = "";
            strSerialNumber = "";
            // Crear blanks the plain and enciphered fields together, so a cleared item never keeps
            // half of a pair.
            strMaxPermitVersion = "";
            strEncipheredLicenseName = "";
            strEncipheredSerialNumber = "";
            strEncipheredMaxPermitVersion = "";
        }
    }
    /// <summary>
    /// ハード系オプションライセンス情報
    /// </summary>
    public struct XML_LICENSE_OPTION_LICENSE
    {
        public string strName;
        public string strLicenseName;
        /// <summary>
        /// Option number and switch are text, and no range or on/off value is enforced here.
        /// </summary>
        public string strOptionNo;
        public string strOptionName;
        public string strOptionSwitch;

        public void Crear()
        {
            strName = "";
            strLicenseName = "";
            strOptionNo = "";
            strOptionName = "";
            strOptionSwitch = "";
        }
    }

    /// <summary>
    /// ソフト系オプションライセンス情報
    /// </summary>
    public struct XML_LICENSE_SOFTWARE_OPTIN_LICENSE
    {
        /// <summary>
        /// Same five fields as XML_LICENSE_OPTION_LICENSE but a separate type, so the two kinds of
        /// option license cannot be mixed in typed code.
        /// </summary>
        public string strName;
        public string strLicenseName;
        public string strOptionNo;
        public string strOptionName;
        public string strOptionSwitch;

        public void Crear()
        {
            strName = "";
            strLicenseName = "";
            strOptionNo = "";
            strOptionName = "";
            strOptionSwitch = "";
        }
    }

    public struct XML_CALIBRATION_INFORMATION
    {
        /// <summary>
        /// Calibration type and status are raw strings with no set of allowed values checked here.
        /// </summary>
        public string strCaribuType;
        public string strStatus;

        public void Crear()
        {
            strCaribuType = "";
            strStatus = "";
        }
    }

    public struct XML_FINAL_CALIBRATION_INFORMATION
    {
        /// <summary>
        /// Holds the temperature and time of day as text. Any numeric or time parsing is left to
        /// the caller, and Crear blanks both.
        /// </summary>
        public string strFinalTimeTemp;
        public string strFinalTimeOfDay;

        public void Crear()
        {
            strFinalTimeTemp = "";
            strFinalTimeOfDay = "";
        }
    }
}
