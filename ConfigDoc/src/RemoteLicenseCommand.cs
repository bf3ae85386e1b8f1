/*
 * Answers remote requests about software and signal-generator license keys held in flash, and
 * deletes such keys by license model name. Each method unpacks its argument from an ArrayList and
 * calls the data library inside try/catch, so a thrown exception is handled like a false return.
 * On failure it sends a remote error and returns RETURN_NG. On success a query writes its reply
 * into m_Platform.Remote.LastQueryResult, and every method returns RETURN_OK. A delete works in
 * two steps, first removing the key from the library's data and then writing the flash package. A
 * name query reads the key count before it reads the entry.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using DCNTL.Library;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;

using ConfigLib;

namespace ConfigDoc
{
    /// <summary>
    /// Handles remote license queries and deletions for software and signal-generator keys kept in
    /// flash.
    /// </summary>
    public partial class RemoteLicenseCommand
    {
        /// <summary>
        /// Built in the constructor from the same platform and parameter array as this command
        /// object.
        /// </summary>
        private CommonClass m_Common;

        private ParamBaseDoc[] m_Param;
        private Platform m_Platform;
        /// <summary>
        /// The data library taken from the platform in the constructor; every license read, delete
        /// and flash write here goes through it, so the platform's DataLib must be set before this
        /// object is built.
        /// </summary>
        private CDCntlLib m_cDataInfo = null;
        
        [ DllImport( "Encrypt.dll" )]
        private static extern void Encrypt( int mode, System.Text.StringBuilder strConvert, string strSource, string strModel, string strSerial, long key);
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        public RemoteLicenseCommand(Platform platform, ParamBaseDoc[] param)
        {
            m_Param = param;
            m_Platform = platform;
            // The library reference is copied once here, so later calls keep using the instance
            // the platform held at construction time.
            m_cDataInfo = m_Platform.DataLib;
            m_Common = new CommonClass(m_Platform, m_Param);
        }

        
        /// <summary>
        /// ライセンスモデル名指定プログラムオプションキー情報削除
        /// </summary>
        /// <param name="Obj">ライセンスモデル名</param>
        public ReturnStatus SoftwareLicenseDeleteCommand(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;

            string strLicenseModelName;

            // Al[0] must be a string holding the license model name; a non-string throws
            // InvalidCastException, which this method does not catch, and the name is passed on
            // without trimming or case change.
            string strSWKeyDLName = (string)Al[0];

            strLicenseModelName = strSWKeyDLName;
            bool bRet = true;
            try
            {
                // Deleting changes only the library's data; the flash write below makes it
                // persist, so a failed write leaves flash unchanged while memory has already
                // changed.
                bRet = m_cDataInfo.PropertyLicenseInfo.DeleteSoftLicenseInfo(strLicenseModelName);
            }
            catch
            {
                bRet = false;
            }

            // A false return and an exception both land here; the flash write is skipped, and the
            // error text carries the model name, for example "SWKEYDEL:NAME".
            if (bRet == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR, "SWKEYDEL:" + strLicenseModelName);
                return ReturnStatus.RETURN_NG;
            }

            try
            {
                // Writes the whole data package to flash, not just the license section.
                bRet = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            }
            catch
            {
                bRet = false;
            }

            // Reaching this branch means the delete succeeded in the library but was not stored,
            // so the two no longer match until a later write succeeds.
            if (!bRet)
            {
                // データ書き込み失敗
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_WRITEFLASHROM_DATA, "Write [SWKEYDEL]");
                return ReturnStatus.RETURN_NG;
            }

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスキー番号指定プログラムオプションキー情報モデル名読み出し
        /// </summary>
        /// <param name="Obj">キー番号</param>
        public ReturnStatus SoftwareLicenseNameQuery(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;

            // Al[0] must be a boxed long; a boxed int throws InvalidCastException on unboxing.
            long lSWKeyDLNameQueryNum = (long)Al[0];

            // Stays 0 if the count read fails, but that path returns before the range check uses
            // it.
            UInt16 uiLicenseNum = 0;
            bool bRetLicense = true;
            try
            {
                bRetLicense = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount(ref uiLicenseNum);
            }
            catch
            {
                bRetLicense = false;
            }

            // The count must be read first because the range check below is bounded by it.
            if (bRetLicense == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Soft License Count Error");
                return ReturnStatus.RETURN_NG;
            }

            // Key numbers are 1-based and valid from 1 up to the stored count, capped at 100; with
            // no keys stored, "no option data" is reported instead of a range error.
            if ((lSWKeyDLNameQueryNum > uiLicenseNum) || (lSWKeyDLNameQueryNum > 100) || (lSWKeyDLNameQueryNum < 1))
            {
                // Worked cases: with 3 keys stored, number 5 or 0 is out of range and reports "Max
                // limit = 3" and "Min limit = 1"; with 0 keys stored, every number fails the check
                // and only the no-data error is sent.
                if (uiLicenseNum == 0)
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_UCAPI_OPTION_DATA_NONE, "");
                else
                {
                    string strMessage = "\nMax limit = " + uiLicenseNum + "\nMin limit = 1";
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTFIG_PARAM_OUT_OF_RANGE, strMessage, "");
                }
                return ReturnStatus.RETURN_NG;
            }

            DCNT_LICENSE_SOFT_INFO tLicenseInfo;
            // A fresh struct is passed by ref so the library can fill it in.
            tLicenseInfo = new DCNT_LICENSE_SOFT_INFO();

            try
            {
                // The range check above keeps the value within UInt16, so the cast cannot wrap.
                bRetLicense = m_cDataInfo.PropertyLicenseInfo.GetSoftLicense((UInt16)lSWKeyDLNameQueryNum, ref tLicenseInfo);
            }
            catch
            {
                bRetLicense = false;
            }

            if (bRetLicense == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Soft License Error");
                return ReturnStatus.RETURN_NG;
            }

            // The model name is sent exactly as the library returns it, with no upper-casing,
            // unlike the SG version query.
            m_Platform.Remote.LastQueryResult = tLicenseInfo.strLicenseModelName;

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスキー取得数取得
        /// </summary>
        /// <param name="Obj">未使用</param>
        public ReturnStatus NumberOfSoftwareLicenseKeysQuery(object Obj)
        {
            // Reply is the raw count with no range cap, so a count above 100 is reported even
            // though name queries stop at 100.
            UInt16 uiLicenseNum;
            uiLicenseNum = 0;

            bool bRetLicense = true;
            try
            {
                bRetLicense = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount(ref uiLicenseNum);
            }
            catch
            {
                bRetLicense = false;
            }

            // Unlike SoftwareLicenseNameQuery, a count failure here is sent with the
            // internal-error code rather than the flash-read code.
            if (bRetLicense == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR, "Read Soft License Count Error");
                return ReturnStatus.RETURN_NG;
            }

            // Sent as decimal text, for example "0" when no software keys are stored.
            m_Platform.Remote.LastQueryResult = uiLicenseNum.ToString();

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスモデル名指定信号発生器オプションキー情報削除
        /// </summary>
        /// <param name="Obj">ライセンスモデル名</param>
        public ReturnStatus SGWaveLicenseDeleteCommand(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;

            // Al[0] must be a string; a non-string throws InvalidCastException, which is not
            // caught here.
            string strSGWKeyDLName = (string)Al[0];

            string strLicenseModelName = strSGWKeyDLName;
            
            bool bRet = true;
            try
            {
                // Deletion is by license model name; a failure is reported as a license write
                // error.
                bRet = m_cDataInfo.PropertyLicenseInfo.DeleteSGWaveLicenseInfo(strLicenseModelName);
            }
            catch
            {
                bRet = false;
            }

            if (bRet == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_WRITE_SGWAVE_LICENSE_ERROR, "Write SGWave License Error");
                return ReturnStatus.RETURN_NG;
            }

            try
            {
                // As with software keys, the deletion persists only when this flash write
                // succeeds.
                bRet = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            }
            catch
            {
                bRet = false;
            }

            // As with software keys, the library data has already changed when this write fails.
            if (!bRet)
            {
                // データ書き込み失敗
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_WRITEFLASHROM_DATA, "Write [WVKEYDEL]");
                return ReturnStatus.RETURN_NG;
            }

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスキー番号指定信号発生器オプションキー情報モデル名読み出し
        /// </summary>
        /// <param name="Obj">キー番号</param>
        public ReturnStatus SGWaveLicenseNameQuery(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;

            // Al[0] must be a boxed long, as in SoftwareLicenseNameQuery; any other boxed type
            // throws on unboxing.
            long lSWKeyNo = (long)Al[0];

            UInt16 uiLicenseNum = 0;
            bool bRetOptSGWave = true;
            try
            {
                bRetOptSGWave = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount(ref uiLicenseNum);
            }
            catch
            {
                bRetOptSGWave = false;
            }

            // The SG key count comes from its own library call, separate from the software key
            // count.
            if (bRetOptSGWave == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read SGWave License Count");
                return ReturnStatus.RETURN_NG;
            }

            // Same 1-based range rule as the software key query.
            if ((lSWKeyNo > uiLicenseNum) || (lSWKeyNo > 100) || (lSWKeyNo < 1))
            {
                if (uiLicenseNum == 0)
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_UCAPI_OPTION_DATA_NONE, "");
                else
                {
                    // For example, with 2 SG keys stored a request for key 4 sends "Max limit = 2"
                    // and "Min limit = 1".
                    string strMessage = "\nMax limit = " + uiLicenseNum + "\nMin limit = 1";
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTFIG_PARAM_OUT_OF_RANGE, strMessage, "");
                }
                return ReturnStatus.RETURN_NG;
            }

            DCNT_LICENSE_SG_INFO stLicSG;
            stLicSG = new DCNT_LICENSE_SG_INFO();
            // Reset before the entry read so the result reflects only GetSGWaveLicense.
            bRetOptSGWave = true;
            try
            {
                // The range check above keeps the number between 1 and 100, so the UInt16 cast
                // cannot wrap.
                bRetOptSGWave = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicense((UInt16)lSWKeyNo, ref stLicSG);
            }
            catch
            {
                bRetOptSGWave = false;
            }

            if (bRetOptSGWave == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read SGWave License Error");
                return ReturnStatus.RETURN_NG;
            }

            // Sent as returned, without upper-casing.
            m_Platform.Remote.LastQueryResult = stLicSG.strLicenseModelName;

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスキー取得数取得
        /// </summary>
        /// <param name="Obj">未使用</param>
        public ReturnStatus NumberOfSGWaveLicenseKeysQuery(object Obj)
        {
            UInt16 uiLicenseNum=0;
            bool bRetOptSGWave = true;
            try
            {
                bRetOptSGWave = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount(ref uiLicenseNum);
            }
            catch
            {
                bRetOptSGWave = false;
            }

            if (bRetOptSGWave == false)
            {
                // This count failure uses the flash-read code but the text says license error,
                // whereas the name query uses the text "Read SGWave License Count".
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read SGWave License Error");
                return ReturnStatus.RETURN_NG;
            }

            // Decimal text of the SG key count, with no cap applied.
            m_Platform.Remote.LastQueryResult = uiLicenseNum.ToString();

            return ReturnStatus.RETURN_OK;
        }

        /// <summary>
        /// ライセンスキーバージョンを読み出す
        /// </summary>
        /// <param name="Obj">[ライセンスキー文字列]</param>
        public ReturnStatus SGWaveLicenseKeysVersionQuery(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;

            // Al[0] must be a string naming the license model; a non-string throws
            // InvalidCastException, which is not caught here.
            string strLicenseModelName = (string)Al[0];

            string strSGWKeyDLName = strLicenseModelName;

            DCNT_LICENSE_SG_INFO stLicSGInfo;
            stLicSGInfo = new DCNT_LICENSE_SG_INFO();

            bool bRetOptSGWave = true;
            try
            {
                // The key is found by license model name, not by number.
                bRetOptSGWave = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseInfo(strSGWKeyDLName, ref stLicSGInfo);
            }
            catch
            {
                bRetOptSGWave = false;
            }

            // A false return or an exception is sent with the internal-error code, not the
            // flash-read code used by the number-based queries.
            if (bRetOptSGWave == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR, "Read SGWave License Error");
                return ReturnStatus.RETURN_NG;
            }

            // The version is upper-cased in the reply.
            m_Platform.Remote.LastQueryResult = stLicSGInfo.strSGWaveVer.ToUpper();

            // No result is set on the failure path, so LastQueryResult keeps its earlier value
            // there.
            return ReturnStatus.RETURN_OK;
        }
    }
}
