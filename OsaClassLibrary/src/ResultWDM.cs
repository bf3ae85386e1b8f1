/*
 * Holds a WDM result: scalar values plus up to MeasConstant.WDM_MAX_CHANNEL per-channel entries.
 * Which of the two arrays holds those entries depends on the detail struct type passed in. Each
 * SetStructToData overload copies the summary struct, creates a fresh detail object for every
 * slot, and loads only the first nPeakCount slots from the passed array. The constructor calls
 * ClearDatas, which resets the scalars to MinValue markers and replaces both arrays with new ones
 * whose slots are null.
 */
using System;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary
{    
    public class ResultWDM : MeasureResultBase
    {
        private int m_nSliceLevel = 0;
        private int m_nPeakCount = 0;
        private int m_nGainVal = 0;

        private double m_dSliceLevel = 0.0;
        private double m_dGainVal = 0.0;

        private ResultWDMDetail[] m_Detail;
        private bool m_bValid = false;
        private bool m_bIsInvalidMask = false;

        private ResultWDMFLTDetail[] m_FltDetail;

        private int m_nTotalPower = 0;
        private double m_dTotalPower = 0.0;

        public int SliceLevel { get { return m_nSliceLevel; } }
        public int PeakCount { get { return m_nPeakCount; } }
        public int GainVal { get { return m_nGainVal; } }

        public double DoubleSliceLevel { get { return m_dSliceLevel; } }
        public double DoubleGainVal { get { return m_dGainVal; } }

        public ResultWDMDetail[] Detail
        {
            get { return m_Detail; }
        }
        public bool bValid
        {
            get { return m_bValid; }

            set { m_bValid = value; }
        }

        public bool IsInvalidMask
        {
            get { return m_bIsInvalidMask; }
        }

        public ResultWDMFLTDetail[] FltDetail
        {
            get { return m_FltDetail; }
        }

        public int TotalPower { get { return m_nTotalPower; } }
        public double DblTotalPower { get { return m_dTotalPower; } }

        public ResultWDM()
        {
            ClearDatas();
        }

        public void ClearDatas()
        {
            m_nSliceLevel = Int32.MinValue;
            m_nPeakCount = Int32.MinValue;
            m_nGainVal = Int32.MinValue;

            m_dSliceLevel = Double.MinValue;
            m_dGainVal = Double.MinValue;
            
            // Slots are null after this; reading Detail before any SetStructToData call gives null
            // entries.
            m_Detail = new ResultWDMDetail[MeasConstant.WDM_MAX_CHANNEL];
            m_bValid = false;
            m_bIsInvalidMask = false;

            m_FltDetail = new ResultWDMFLTDetail[MeasConstant.WDM_MAX_CHANNEL];

            m_nTotalPower = Int32.MinValue;
            m_dTotalPower = Double.MinValue;
        }

        public ResultWDMDetail[] GetWDMDetailArray()
        {
            return m_Detail;
        }

        public ResultWDMFLTDetail[] GetWDMFLTDetailArray()
        {
            return m_FltDetail;
        }

        /// <summary>
        /// Fills the plain-detail form: slice level, peak count, gain, the mask flag and Detail.
        /// TotalPower and FltDetail are left unchanged. Slice level and gain both use LEV_SCALE.
        /// </summary>
        public void SetStructToData(ref OSA_WDM_RESULT result, ref OSA_WDM_DETAIL_RESULT[] detail)
        {
            m_nSliceLevel = result.nSliceLevel;
            m_nPeakCount = result.nPeakCount;
            m_nGainVal = result.nGainVal;

            m_dSliceLevel = (double)result.nSliceLevel / MeasConstant.LEV_SCALE;
            m_dGainVal = (double)result.nGainVal / MeasConstant.LEV_SCALE;
            
            // Every slot gets a new object. Slots at or past nPeakCount keep cleared MinValue
            // fields with bValid false, while loaded slots end with bValid true. With nPeakCount
            // 3, slots 0 to 2 are loaded; zero or a negative count loads none. detail must have an
            // entry for every slot that is loaded.
            for (int i = 0; i < MeasConstant.WDM_MAX_CHANNEL; i++)
            {
                m_Detail[i] = new ResultWDMDetail();
                if (i < result.nPeakCount)
                {
                    m_Detail[i].SetStructToData(ref detail[i]);
                }
            }

            m_bIsInvalidMask = false;
            // The struct carries the flag as a number: any positive value counts as set, and zero
            // or a negative value counts as clear.
            if (result.bIsInvalidMask > 0)
            {
                m_bIsInvalidMask = true;
            }
        }

        /// <summary>
        /// Fills the filter-detail form: slice level, peak count, total power and FltDetail. Gain,
        /// the mask flag and Detail keep their previous values.
        /// </summary>
        public void SetStructToData(ref OSA_WDM_RESULT result, ref OSA_WDM_FLT_DETAIL_RESULT[] detail)
        {
            m_nSliceLevel = result.nSliceLevel;
            m_nPeakCount = result.nPeakCount;

            m_dSliceLevel = (double)result.nSliceLevel / MeasConstant.LEV_SCALE;

            m_nTotalPower = result.nTotalPower;
            m_dTotalPower = (double)result.nTotalPower / MeasConstant.PWR_LEV_SCALE;

            // Same slot rule as the other overload: a new object for every slot, but data only for
            // the first nPeakCount.
            for (int i = 0; i < MeasConstant.WDM_MAX_CHANNEL; i++)
            {
                m_FltDetail[i] = new ResultWDMFLTDetail();
                if (i < result.nPeakCount)
                {
                    m_FltDetail[i].SetStructToData(ref detail[i]);
                }
            }
        }
    }
}
