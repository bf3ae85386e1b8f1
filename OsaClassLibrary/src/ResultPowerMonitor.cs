/*
 * Holds one power-monitor reading copied from a power-monitor data struct: a trace value scaled
 * down by 1000, a range number and a validity flag taken from the struct. ClearDatas, run by the
 * constructor, resets the values to MinValue sentinels and both flags to false.
 */
using System;
using System.Windows.Forms;

namespace OsaClassLibrary
{
    public class ResultPowerMonitor : MeasureResultBase
    {
        double m_dTraceData;
        int m_nRange;
        bool m_bTraceDataValid;

        bool m_bValid;
        public double TraceData
        {
            get
            {
                return this.m_dTraceData;
            }
        }
        public int Range
        {
            get
            {
                return this.m_nRange;
            }
        }
        public bool TraceDataValid
        {
            get
            {
                return this.m_bTraceDataValid;
            }
        }
        public bool bValid
        {
            set
            {
                this.m_bValid = value;
            }
            get
            {
                return this.m_bValid;

            }
        }
        public ResultPowerMonitor()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            // MinValue stands for "not yet read", distinct from any real reading.
            this.m_dTraceData = double.MinValue;
            this.m_nRange = int.MinValue;
            this.m_bTraceDataValid = false;
            
            this.m_bValid = false;
        }
        /// <summary>
        /// Copies all three struct fields; the separate bValid flag is left as it was.
        /// </summary>
        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_PWRMONI_DATA data)
        {
            // Divides by 1000 in floating point, e.g. 12345 becomes 12.345.
            this.m_dTraceData = (double)(data.dTraceData) / 1000 ;
            this.m_nRange = data.nRange;
            this.m_bTraceDataValid = data.bTraceDataValid;

        }
    }
}
