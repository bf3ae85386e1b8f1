/*
 * Reads one RBW calibration table from DCntlLibrary.dll into an OPT_CAL_RBW_INFO. GetCalRbw lends
 * the native call an unmanaged buffer of 54 Int16 values, then unpacks it into 3 wave bands, each
 * with 2 stMinMax entries of 9 codes. The buffer is freed in finally. Errors become text for
 * GetLastError, as in the other wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public sealed class OpticalCalInfo
    {
        private DCNT_INSTANCE_INFO   m_DCntlInstanceInfo;
        private String               m_strErrorMsg;


        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetCalRbw(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, IntPtr stRbw);
 


        public OpticalCalInfo(DCNT_INSTANCE_INFO  pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        public bool GetCalRbw(ref OPT_CAL_RBW_INFO stRbw)
        {
            IntPtr poCS_ERROR_INFO;
            // Int16 is 2 bytes, so the buffer below is 2*3*2*9 = 108 bytes.
            int nStructSize = Marshal.SizeOf(typeof(Int16));
            IntPtr poDCNT_RUN_INFO = IntPtr.Zero;
            int nStructOffset = 0;

            try
            {
                poDCNT_RUN_INFO = Marshal.AllocHGlobal(nStructSize * 3 * 2 * 9);
                bool bRet = DCNTL_GetCalRbw(m_DCntlInstanceInfo, poDCNT_RUN_INFO);

                // stRbw is changed only when the result is true. On false, the caller's structure
                // keeps its old contents.
                if (bRet == true)
                {
                    // WaveBand
                    stRbw.stWaveBand = new OPT_CAL_RBW_WAVEBAND[3];
                    for (int intCnt = 0; intCnt < 3; intCnt++)
                    {
                        //  MinMax
                        stRbw.stWaveBand[intCnt].stMinMax = new OPT_CAL_RBW_MINMAX[2];
                        for (int intCnt2 = 0; intCnt2 < 2; intCnt2++)
                        {
                            stRbw.stWaveBand[intCnt].stMinMax[intCnt2].stResoCode = new Int16[9];
                            for (int intCnt3 = 0; intCnt3 < 9; intCnt3++)
                            {
                                // Values are read in band, entry, code order, so the flat index is
                                // band*18 + entry*9 + code. For example, band 1, entry 0, code 4
                                // is index 22, at byte 44. The last value, index 53, ends exactly
                                // at byte 108.
                                stRbw.stWaveBand[intCnt].stMinMax[intCnt2].stResoCode[intCnt3] = Marshal.ReadInt16(poDCNT_RUN_INFO, nStructSize * nStructOffset);
                                nStructOffset++;
                            }
                        }
                    }
                }

                return bRet;
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }

            finally
            {
                // Runs on every path, including a thrown exception. The zero check skips freeing
                // when AllocHGlobal itself failed.
                if (poDCNT_RUN_INFO != IntPtr.Zero)
                    Marshal.FreeHGlobal(poDCNT_RUN_INFO);
            }
        }

        public String GetLastError()
        {
            return m_strErrorMsg;
        }

        private Exception NewException(String strMsg)
        {
            return new Exception(strMsg);
        }
    }
}
