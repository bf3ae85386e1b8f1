/*
 * Keeps, in a lazily created shared instance, the latest WDM filter analysis result and the
 * per-peak channel level and wavelength taken from it. SetDatas either clears everything for an
 * invalid result, or stores the result and fills the log and linear peak arrays for each reported
 * peak, converting levels to linear through the parameter library. GetPeakDatas then hands out one
 * of the two arrays, chosen by the list level unit parameter.
 */
using System;
using OsaClassLibrary;
using AppMainPlatform;
using System.Windows.Forms;

namespace OsaView
{
    //*****
    public class WDMFltResultData
    {
        //******
        // 内部定義
        [Flags]
        private enum FittingCurveType : int
        {
            /// <summary>
            /// Bit flags: Right is 1, Dot is 2 and Left is 4, and the other members are their
            /// combinations, for example LeftRight = Left | Right = 5.
            /// </summary>
            None = 0x0, //0000
            Right = 0x1, //0001
            Dot = 0x2, //0010
            DotRight = 0x3, //0011
            Left = 0x4,  //0100
            LeftRight = 0x5,  //0101
            LeftDot = 0x6, //0110
            All = 0x7  //0111
        }

        /// <summary>
        /// Fixes the length of every per-peak array; a PeakCount above 300 makes SetDatas index
        /// past the end.
        /// </summary>
        private const int DATA_COUNT_MAX = 300; // ピークの検出最大数
        private const double PW_RESO = 1.0E+9; // (パワー転換できる)有効な最小値 : nW

        //********
        private const int FITTING_MAX = 251;  // 曲線近似のデータ数最大値:250+1
  

        private static WDMFltResultData m_Instance = null;
        private ViewParamLib m_ParamLib = null;
        private OsaClassLibrary.ResultWDM m_result = null;

        private long m_PeakCount;
        private bool m_Valid;
        private bool m_invalidMaskedSpan;

        /// <summary>
        /// Both arrays are filled by SetDatas with the same wavelength per peak; the log array
        /// holds the level as received, and the lin array holds it converted to linear.
        /// </summary>
        private PointData[] m_PeaksLog = new PointData[DATA_COUNT_MAX];
        private PointData[] m_PeaksLin = new PointData[DATA_COUNT_MAX];

        private PointData[] m_SignalLin = new PointData[DATA_COUNT_MAX];

        //
        private int[] dataCount = new int[DATA_COUNT_MAX];
        /// <summary>
        /// Per-peak counts read by GetLeftCount, GetRightCount and GetDotCount; the constructor
        /// sets them to zero.
        /// </summary>
        private int[] leftCount = new int[DATA_COUNT_MAX];
        private int[] rightCount = new int[DATA_COUNT_MAX];
        private int[] dotCount = new int[DATA_COUNT_MAX];

        // 唯一のインスタンスを返す
        public static WDMFltResultData GetInstance()
        {
            // Created on the first call; later calls return the same object.
            if (m_Instance == null)
            {
                m_Instance = new WDMFltResultData();
            }

            return m_Instance;
        }

        //**********************
        public WDMFltResultData()
        {
            // The peak entries are created once here and reused; SetDatas and ClearDatas only
            // change their contents.
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                m_PeaksLog[i] = new PointData();
                m_PeaksLin[i] = new PointData();

                dataCount[i] = 0;
                leftCount[i] = 0;
                dotCount[i] = 0;
                rightCount[i] = 0;
            }
            m_result = new OsaClassLibrary.ResultWDM();
        }

        ///*****
        private ViewParamLib ParamLib
        {
            get
            {
                // Fetched on first use rather than in the constructor.
                if (m_ParamLib == null)
                {
                    m_ParamLib = ViewParamLib.GetInstance();
                }
                return m_ParamLib;
            }
        }

        //*****
        public long PeakCount
        {
            set
            {
                m_PeakCount = value;
            }
            get
            {
                return m_PeakCount;
            }
        }
        
        //*****
        public bool Valid
        {
            set
            {
                m_Valid = value;
            }
            get
            {
                return m_Valid;
            }
        }

        public bool InvalidMaskedSpan
        {
            get
            {
                return m_invalidMaskedSpan;
            }
        }

        //**********************
        public void SetDatas(OsaClassLibrary.ResultWDM result)
        {
            ViewParamLib paramLib = ParamLib;
            m_Valid = result.bValid;
            // An invalid result clears the stored data and returns before m_result or the peak
            // arrays are filled from it.
            if (!result.bValid)
            {
                ClearDatas(); //add 20171017
                return;
            }

            m_result = result;
            m_PeakCount = (long)result.PeakCount;

            OsaClassLibrary.ResultWDMFLTDetail[] detail = result.FltDetail;

            // Only the first PeakCount entries are rewritten, and entries past that keep values
            // from an earlier call, so readers must stop at PeakCount.
            for (long i = 0; i < m_PeakCount; i++)
            {
                //************************
                // Log値
                m_PeaksLog[i].Level = detail[i].DblCHLvl;
                m_PeaksLog[i].WaveLength = detail[i].DblCHWl;

                //************************
                // Lin値
                m_PeaksLin[i].Level = paramLib.ConvertLogToLin(detail[i].DblCHLvl);
                m_PeaksLin[i].WaveLength = detail[i].DblCHWl;

            }
        }

        //**********************
        public OsaClassLibrary.ResultWDM GetResultData()
        {
            return m_result;
        }

        //**********************
        public PointData[] GetPeakDatas()
        {
            // A unit setting of 0 selects the log array and any other value selects the linear
            // one; the stored 300-element arrays themselves are returned.
            if (ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                return m_PeaksLog;
            }
            return m_PeaksLin;
        }

        public int GetLeftCount(int index)
        {
            // The index must be within 0 to 299, or the array access throws.
            return leftCount[index];
        }
        public int GetRightCount(int index)
        {
            return rightCount[index];
        }
        public int GetDotCount(int index)
        {
            return dotCount[index];
        }
        //**********************
        public void ClearDatas()
        {
            //**********
            m_result = new OsaClassLibrary.ResultWDM();
            // Clears all 300 entries, not only the ones in use.
            for (int i = 0; i < DATA_COUNT_MAX; i++)
            {
                m_PeaksLog[i].ClearData();
                m_PeaksLin[i].ClearData();
            }

            m_PeakCount = 0;
            // Also resets the flag read through InvalidMaskedSpan.
            m_Valid = false;
            m_invalidMaskedSpan = false;
        }
    }
}
