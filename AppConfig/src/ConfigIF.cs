/*
 * Holds one instance per process of shared configuration objects and values, plus thin wrappers
 * that build helper objects around the held data-control library. Callers fetch it with
 * GetInstance and supply the data-control library, manager interface and version info through the
 * Set methods; the wrapper methods then pass the stored library by reference to a new helper on
 * each call. The construction time is kept so EndTimeDataCntlWrite can add the elapsed run time to
 * an accumulated counter, and two calibration methods prune or reload the calibration files a
 * helper lists.
 */
using System.Collections;
using System;
namespace AppConfig
{
    /// <summary>
    /// ConfigIF
    /// ConfigIFのシングルトンクラスの定義
    /// </summary>
    public class ConfigIF
    {
        /// <summary>
        /// ConfigIFインスタンス宣言
        /// </summary>
        private static ConfigIF m_ConfigIF;

        /// <summary>
        /// DataCntlLibクラス宣言
        /// </summary>
        private DCNTL.Library.CDCntlLib m_DataCntlLib;

        /// <summary>
        /// ConfigInterfaceクラス宣言
        /// </summary>
        private AppMgrInterface.ConfigInterface m_MgrInterface;

        /// <summary>
        /// ConfigVersionIFクラス宣言
        /// </summary>
        private ConfigVersionInfo m_CfgVerInfo;

        /// <summary>
        /// ConfigStartDataタイマー
        /// </summary>
        private System.DateTime m_StatTime;

        /// <summary>
        /// Softヴァージョン保存用
        /// </summary>
        private string m_SoftVersion;

        /// <summary>
        /// Company保存用
        /// </summary>
        private string m_Company;

        /// <summary>
        /// ConfigStatus保存用
        /// </summary>
        private ConfigLib.ConfigStatusId m_ConfigStatus;

        /// <summary>
        /// コンストラクタ
        /// 初期化処理
        /// </summary>
        public ConfigIF()
        {
            // Every field starts empty except the start time, which is taken here; through
            // GetInstance this is the time of the first call.
            m_DataCntlLib = null;
            m_MgrInterface = null;
            m_CfgVerInfo = null;
            // This clears the shared static instance. In GetInstance the assignment runs after the
            // constructor, so the new object is kept, but constructing ConfigIF directly anywhere
            // else resets the singleton to null.
            m_ConfigIF = null;
            m_StatTime = DateTime.Now;
            // m_Company is not set here and stays null until SetCompany is called.
            m_SoftVersion = "";
            // The status reports full success until SetConfigStatus changes it.
            m_ConfigStatus = ConfigLib.ConfigStatusId.CONFIGSTATUS_ALL_SUCCESS;
        }

        /// <summary>
        /// GetInstanceメソッド
        /// シングルトンパターンのインスタンスを生成する
        /// </summary>
        public static ConfigIF GetInstance()
        {
            // A named mutex is visible to other processes on the same machine, so the null check
            // and creation are serialized across threads and processes, while the instance itself
            // is still per process.
            System.Threading.Mutex mtx = new System.Threading.Mutex(false, "Config_GetInstance");
            mtx.WaitOne();
            if (m_ConfigIF == null)
            {
                m_ConfigIF = new ConfigIF();
            }
            mtx.ReleaseMutex();
            return m_ConfigIF;

        }

        /// <summary>
        /// SetDataCntlLibInstanceメソッド
        /// DataCntlLibのポインタをセットする
        /// </summary>
        public void SetDataCntlLibInstance(ref DCNTL.Library.CDCntlLib DataCntlLib)
        {
            // The methods below pass m_DataCntlLib straight to helpers, so this must be called
            // before any of them.
            m_DataCntlLib = DataCntlLib;
        }

        /// <summary>
        /// GetDataCntlLibInstance
        /// DataCntlLibのポインタを取得する
        /// </summary>
        public DCNTL.Library.CDCntlLib GetDataCntlLibInstance()
        {
            return m_DataCntlLib;
        }

        /// <summary>
        /// SetConfigIFInstanceメソッド
        /// ConfigIFのポインタをセットする
        /// </summary>
        public void SetConfigIFInstance(ref AppMgrInterface.ConfigInterface ConfigInterFace)
        {
            m_MgrInterface = ConfigInterFace;
        }

        /// <summary>
        /// GetConfigIFInstanceメソッド
        /// ConfigIFのポインタを取得する
        /// </summary>
        public AppMgrInterface.ConfigInterface GetConfigIFInstance()
        {
            return m_MgrInterface;
        }

        /// <summary>
        /// SetConfigVersionInfoInstance
        /// ConfigVersionIFのポインタをセットする
        /// </summary>
        public void SetConfigVersionInfoInstance(ref ConfigVersionInfo CfgVerInfo)
        {
            m_CfgVerInfo = CfgVerInfo;
        }

        /// <summary>
        /// GetConfigVersionInfoInstance
        /// ConfigVersionIFのポインタを取得する
        /// </summary>
        public ConfigVersionInfo GetConfigVersionInfoInstance()
        {
            return m_CfgVerInfo;
        }

        /// <summary>
        /// WriteSysInfo
        /// SystemNameAndSerialNumber.iniを更新する
        /// </summary>
        /// <returns></returns>
        public bool WriteSysInfo()
        {
            // Each call builds a new helper around the stored library; nothing is cached between
            // calls.
            AppMainPlatform.WriteSysInfo clsWriteSysInfo = new AppMainPlatform.WriteSysInfo(ref m_DataCntlLib);
            return clsWriteSysInfo.CreateSystemInfo();
        }

        /// <summary>
        /// WriteSysInfo
        /// strDirnameフォルダにシステム情報ファイルを生成する
        /// </summary>
        /// <returns></returns>
        public bool WriteSysInfo(string strDirname, string strScreenCaptureFile)
        {
            AppMainPlatform.WriteSysInfo clsWriteSysInfo = new AppMainPlatform.WriteSysInfo(ref m_DataCntlLib);
            return clsWriteSysInfo.CreateSystemInfo(strDirname, strScreenCaptureFile);
        }

        /// <summary>
        /// SetLastParamDefault
        /// 起動前のDefaultのSystemINIファイルを作成する
        /// </summary>
        /// <returns></returns>
        public bool SetLastParamDefault()
        {
            LastParamDefault clsDefault = new LastParamDefault(ref m_DataCntlLib);
            return clsDefault.SetLastParamDefault();
        }

        /// <summary>
        /// WriteDataCntlLib
        /// DataCntl情報を設定する
        /// </summary>
        public bool WriteDataCntlLib()
        {
            LastParamDefault clsLastParam = new LastParamDefault(ref m_DataCntlLib);
            return clsLastParam.WriteDataCntlLib();
        }

        /// <summary>
        /// ReadDataCntlLib
        /// DataCntl情報を取得する
        /// </summary>
        public bool ReadDataCntlLib()
        {
            LastParamDefault clsLastParam = new LastParamDefault(ref m_DataCntlLib);
            return clsLastParam.ReadDataCntlLib();
        }

        /// <summary>
        /// ReadDataCntlLibWriteCalibInfoXml
        /// キャリブレーションファイル情報を取得する
        /// </summary>
        public bool ReadDataCntlLibWriteCalibInfoXml()
        {
            bool bRtn = false;

            RedWrtCalibration clsRedWrtCalibration = new RedWrtCalibration(ref m_DataCntlLib);

            // File names are read through the data-control library first; a failure returns false
            // before any deletion.
            bRtn = clsRedWrtCalibration.ReadDataCntl();        //キャリブレーションファイル名を取得する。
            if (bRtn == false)
            {
                return false;
            }

            ArrayList arrlist = clsRedWrtCalibration.GetCalibrationFileInfo();
            // Keeps at most 100 listed files by deleting the first Count minus 100 entries.
            // Example: 103 entries deletes indices 0, 1 and 2 and keeps the last 100.
            if (arrlist.Count > 100)
            {
                for (int i = 0; i < (arrlist.Count - 100); i++)
                {
                    try
                    {
                        // The first failed deletion returns false at once, and later entries in
                        // the range are not deleted.
                        System.IO.File.Delete((string)arrlist[i]);
                    }
                    catch (Exception ex)
                    {
                        string strTmp = ex.ToString();
                        return false;
                    }
                }
            }

            return bRtn;
        }

        /// <summary>
        /// ReadCalibInfoXmlWriteDataCntlLib
        /// キャリブレーションファイル情報を設定する
        /// </summary>
        public bool ReadCalibInfoXmlWriteDataCntlLib()
        {
            bool bRtn = true;

            RedWrtCalibration clsRedWrtCalibration = new RedWrtCalibration(ref m_DataCntlLib);

            ArrayList arrlist = clsRedWrtCalibration.GetCalibrationFileInfo();     //Installキャリブレーションデータ情報ファイルパス取得

            string strFile = "";

            // With an empty list nothing is read and the method returns true.
            if (arrlist.Count > 0)
            {
                // Only the last listed file is loaded.
                strFile = (string)arrlist[arrlist.Count - 1];
                clsRedWrtCalibration.SetXmlFileName(strFile);
                bRtn = clsRedWrtCalibration.ReadXml();
                if (bRtn == false)
                {
                    return false;
                }
            }
            return bRtn;
        }

        /// <summary>
        /// EndTimeDataCntlWrite
        /// 起動時間を更新する
        /// </summary>
        public bool EndTimeDataCntlWrite()
        {
            // Measured from construction, not from the previous call, so each call adds the full
            // run time again.
            TimeSpan TSpan = System.DateTime.Now - m_StatTime;
            // The cast drops fractional minutes. Example: started at 10:00 and called at 12:30:40
            // gives 150.67 minutes, so 150 is added to the stored value.
            UInt32 ulMinute = (UInt32)TSpan.TotalMinutes;
            UInt32 ulHouresWorked = 0;
            bool bRtn = false;
            // The counter is read and written through PropertyAccumuInfoSwitch; a failed read
            // skips the write.
            bRtn = m_DataCntlLib.PropertyAccumuInfoSwitch.GetHouresWorked(ref ulHouresWorked);
            if (!bRtn)
            {
                return false;
            }
            ulHouresWorked = ulHouresWorked + ulMinute;
            bRtn = m_DataCntlLib.PropertyAccumuInfoSwitch.SetHouresWorked(ulHouresWorked);
            if (!bRtn)
            {
                return false;
            }
            return bRtn;
        }

        /// <summary>
        /// GetConfigStartTime
        /// ConfigのStartTime保存用DateTime型
        /// </summary>
        public System.DateTime GetConfigStartTime()
        {
            return m_StatTime;
        }

        /// <summary>
        /// SetSoftVersion
        /// Softvでジョン保存用情報のセッタ
        /// </summary>
        public void SetSoftVersion(ref string SoftVersion)
        {
            m_SoftVersion = SoftVersion;
        }

        /// <summary>
        /// GetSoftVersion
        /// Softhヴージョン保存用情報用ゲッタ
        /// </summary>
        public string GetSoftVersion()
        {
            return m_SoftVersion;
        }

        /// <summary>
        /// SetCompany
        /// Company保存用情報のセッタ
        /// </summary>
        public void SetCompany(ref string Company)
        {
            m_Company = Company;
        }

        /// <summary>
        /// GetCompany
        /// Company保存用情報用ゲッタ
        /// </summary>
        public string GetCompany()
        {
            return m_Company;
        }

        /// <summary>
        /// SetConfigStatus
        /// Configステータス情報用のセッタ
        /// </summary>
        public void SetConfigStatus(ConfigLib.ConfigStatusId ConfigStatus)
        {
            m_ConfigStatus = ConfigStatus;
        }

        /// <summary>
        /// GetConfigStatus
        /// Configステータス情報用ゲッタ
        /// </summary>
        public ConfigLib.ConfigStatusId GetConfigStatus()
        {
            return m_ConfigStatus;
        }
    }
}
