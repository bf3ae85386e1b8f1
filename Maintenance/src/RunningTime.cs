namespace Maintenance
{
    /// <summary>
    /// 　運転時間のクラスデータを扱う
    /// </summary>
    public class RunningTime
    {
        /// <summary>
        /// The main, optical and SLD counters are in minutes, and the SLD emission time is in
        /// seconds, as the formatters below show.
        /// </summary>
        private long m_Main; // 本体運転時間
        private long m_Optical ; // 光ユニット運転時間
        private long m_SLD; // SLD運転時間
        private long m_SLDEmittingTime;	// SLD発光時間
        private OnOSADatas m_OnOSADatas;

        #region プロパティ 本体運転時間

        /// <summary>
        /// 本体運転時間
        /// </summary>
        public string Main
        {
            get
            {
                // Example: 1505 minutes is shown as "25:05". Hours are not wrapped at 24 and can
                // have more than two digits.
                return this.MinutesTimeToString(this.m_Main);
            }
        }

        #endregion プロパティ 本体運転時間

        #region プロパティ 光ユニット運転時間

        /// <summary>
        /// 光ユニット運転時間
        /// </summary>
        public string Optical
        {
            get
            {
                return this.MinutesTimeToString(this.m_Optical);
            }
        }
        #endregion プロパティ 光ユニット運転時間

        #region プロパティ SLD運転時間

        /// <summary>
        /// SLD運転時間
        /// </summary>
        public string SLD
        {
            get
            {
                return this.MinutesTimeToString(this.m_SLD);
            }
        }
        #endregion プロパティ SLD運転時間

        #region プロパティ SLD発光時間

        /// <summary>
        /// SLD発光時間
        /// </summary>
        public string SLDEmittingTime
        {
            get
            {
                // Example: 3725 seconds is shown as "01:02:05".
                return this.SecondTimeToString(this.m_SLDEmittingTime);
            }
        }
        #endregion プロパティ SLD発光時間

        /// <summary>
        /// 本体時間リセット
        /// </summary>
        public void ResetMain()
        {
            // The reset only changes this in-memory copy. SaveRunningTime or UpdateData(true) must
            // be called to store it.
            m_Main = 0;
        }

        /// <summary>
        /// 光ユニット時間リセット
        /// </summary>
        public void ResetOptical()
        {
            m_Optical = 0;
        }

        /// <summary>
        /// SLD時間リセット
        /// </summary>
        public void ResetSLD()
        {
            m_SLD = 0;
        }

        /// <summary>
        /// SLD発光時間リセット
        /// </summary>
        public void ResetSLDEmittingTime()
        {
            m_SLDEmittingTime = 0;
        }

        #region 運転時間読みだし、運転時間保存(part)
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="OSADatas"></param>
        public RunningTime(ref OnOSADatas OSADatas)
        {
            m_Main = 0;
            m_Optical = 0;
            m_SLD = 0;
            m_SLDEmittingTime = 0;
            // The reference is shared with the caller, so the unit objects reached through it are
            // the same ones other code uses.
            m_OnOSADatas = OSADatas;
        }

        /// <summary>
        /// 部位ごとに運転時間を保存
        /// </summary>
        /// <returns>保存できたらtrue</returns>
        public bool SaveRunningTime( int nID )
        {
            // 1 is the main unit, 2 the optical unit and 3 the SLD unit. Any other ID does nothing
            // and returns true.
            switch (nID)
            {
                case 1: //本体
                    // The whole image is re-read before the counter is patched, so the write puts
                    // back current data with a fresh checksum.
                    if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData())
                    {
                        return false;
                    }

                    m_OnOSADatas.GetMainUnitDataFRAMInstance().RunningTime = m_Main;

                    if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().WriteMainUnitData())
                    {
                        return false;
                    }
                    break;
                case 2:
                    if (!m_OnOSADatas.GetOpticalDataFRAMInstance().ReadOpticalUnitData())
                    {
                        return false;
                    }

                    m_OnOSADatas.GetOpticalDataFRAMInstance().RunningTime = m_Optical;

                    if (!m_OnOSADatas.GetOpticalDataFRAMInstance().WriteOpticalUnitData())
                    {
                        return false;
                    }
                    break;
                case 3:
                    if (!m_OnOSADatas.GetSLDDataFRAMInstance().ReadSLDUnitData())
                    {
                        return false;
                    }

                    m_OnOSADatas.GetSLDDataFRAMInstance().RunningTime = m_SLD;
                    // The SLD unit stores both its running time and its emission time, so both are
                    // written in one save.
                    m_OnOSADatas.GetSLDDataFRAMInstance().OutputTime = m_SLDEmittingTime;

                    if (!m_OnOSADatas.GetSLDDataFRAMInstance().WriteSLDUnitData())
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
        #endregion 運転時間読みだし、運転時間保存

        #region 運転時間読みだし、運転時間保存
        /// <summary>
        /// 運転時間データ読みだし、書き込み
        /// </summary>
        /// <returns>読みだし、読み書きできたらtrue</returns>
        public bool UpdateData( bool bSave)
        {
            // All three images are read in both modes. For a save, this gives the counters a
            // current image to be patched into.
            if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadMainUnitData())
            {
                return false;
            }

            if (!m_OnOSADatas.GetOpticalDataFRAMInstance().ReadOpticalUnitData())
            {
                return false;
            }

            if (!m_OnOSADatas.GetSLDDataFRAMInstance().ReadSLDUnitData())
            {
                return false;
            }

            // The false mode loads the counters from the units, and the true mode writes the held
            // counters back to them.
            if (!bSave)
            {
                m_Main = m_OnOSADatas.GetMainUnitDataFRAMInstance().RunningTime;
                m_Optical = m_OnOSADatas.GetOpticalDataFRAMInstance().RunningTime;
                m_SLD = m_OnOSADatas.GetSLDDataFRAMInstance().RunningTime;
                m_SLDEmittingTime = m_OnOSADatas.GetSLDDataFRAMInstance().OutputTime;
                //前処理; マイナス値だったら、ゼロにしておく
                if (m_Main < 0)
                {
                    m_Main = 0;
                }
                if (m_Optical < 0)
                {
                    m_Optical = 0;
                }
                if (m_SLD < 0)
                {
                    m_SLD = 0;
                }
                if (m_SLDEmittingTime < 0)
                {
                    m_SLDEmittingTime = 0;
                }

            }
            else
            {
                m_OnOSADatas.GetMainUnitDataFRAMInstance().RunningTime = m_Main;
                m_OnOSADatas.GetOpticalDataFRAMInstance().RunningTime = m_Optical;
                m_OnOSADatas.GetSLDDataFRAMInstance().RunningTime = m_SLD;
                m_OnOSADatas.GetSLDDataFRAMInstance().OutputTime = m_SLDEmittingTime;

                // The writes run in order and stop at the first failure. Earlier units stay
                // written, so a partial update is possible.
                if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().WriteMainUnitData())
                {
                    return false;
                }

                if (!m_OnOSADatas.GetOpticalDataFRAMInstance().WriteOpticalUnitData())
                {
                    return false;
                }
                if (!m_OnOSADatas.GetSLDDataFRAMInstance().WriteSLDUnitData())
                {
                    return false;
                }

            }
            return true;
        }

        #endregion 運転時間読みだし、運転時間保存

        #region Long(分)データを (文字列の)時間データに変換

        /// <summary>
        /// Long(分)データを (文字列の)時間データに変換
        /// </summary>
        /// <param name="Minutes">long(分)</param>
        /// <returns>文字列</returns>
        private string MinutesTimeToString(long Minutes)
        {
            long lMinute = 0;
            long lHour = 0;

            lHour = Minutes / 60;
            lMinute = Minutes % 60;

            // Negative input would produce a sign in both parts, but UpdateData clamps negatives
            // to zero before display.
            return lHour.ToString("00") + ":" + lMinute.ToString("00");
        }
        #endregion Long(分)データを (文字列の)時間データに変換

        #region Long(秒分)データを (文字列の)時間データに変換
        /// <summary>
        /// Long(秒)データを (文字列の)時間データに変換
        /// </summary>
        /// <param name="Second">long(秒)</param>
        /// <returns>文字列</returns>
        private string SecondTimeToString(long Second)
        {
            long lMinute = 0;
            long lSecond = 0;
            long lHour = 0;

            lMinute = Second / 60;
            lSecond = Second % 60;
            lHour = lMinute / 60;
            lMinute %= 60;

            return lHour.ToString("00") + ":" + lMinute.ToString("00") + ":" + lSecond.ToString("00");
        }
        #endregion Long(秒)データを (文字列の)時間データに変換

        #region FRAMファイルから運転時間を読み出し
        /// <summary>
        /// FRAMファイルから運転時間を読み出し
        /// </summary>
        /// <returns></returns>
        public bool ReadRunningTimeFromFRAM()
        {
            // Each unit's 4-byte counter is read on its own; the SLD unit also reads its emission
            // time at offset 4.
            if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().ReadRunningTime())
            {
                return false;
            }

            if (!m_OnOSADatas.GetOpticalDataFRAMInstance().ReadRunningTime())
            {
                return false;
            }

            if (!m_OnOSADatas.GetSLDDataFRAMInstance().ReadRunningTime())
            {
                return false;
            }

            if (!m_OnOSADatas.GetSLDDataFRAMInstance().ReadOutputTime())
            {
                return false;
            }

            return true;
        }
        #endregion FRAMファイルから運転時間を読み出し

        #region FRAMファイルに運転時間をダウンロードする
        /// <summary>
        /// PC-FRAMの運転時間をダウンロードする
        /// </summary>
        /// <returns></returns>
        public bool WriteRunningTimeFromTo()
        {
            // Only the counters are written; image checksums are not recomputed on this path.
            if (!m_OnOSADatas.GetMainUnitDataFRAMInstance().WriteRunningTime())
            {
                return false;
            }

            if (!m_OnOSADatas.GetOpticalDataFRAMInstance().WriteRunningTime())
            {
                return false;
            }

            if (!m_OnOSADatas.GetSLDDataFRAMInstance().WriteRunningTime())
            {
                return false;
            }
            if (!m_OnOSADatas.GetSLDDataFRAMInstance().WriteOutputTime())
            {
                return false;
            }
            return true;
        }
        #endregion FRAMファイルに運転時間をダウンロードする
    }
}
