/*
 * Wraps a native calibration library loaded from CAL.dll behind an instance that owns one native
 * handle. The constructor creates the handle and stores a progress callback. Cal_Open, Cal_Start,
 * Cal_Stop, Cal_Close and the correction, bias, attenuation and reference-clock setters forward
 * that handle to the matching export, and each returns false without a native call when the handle
 * is zero. Cal_Start runs a calibration either synchronously or asynchronously; the asynchronous
 * path hands the stored callback to native code, which reports progress through CALProgress.
 * Dispose deletes the native instance, and two private methods imitate an asynchronous run by
 * feeding the callback scripted progress on a worker thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace AppMgr
{
    public class CALWrapper
    {
        #region ENUMERATION
        /// <summary>
        /// Outcome codes carried in CALProgress.eStatus, numbered 0 to 3 in declaration order.
        /// </summary>
        public enum CALStats : int
        {
            CAL_STATUS_SUCCESS,
            CAL_STATUS_FAILURE,
            CAL_STATUS_CANCEL,
            CAL_STATUS_TERM,
        }

        /// <summary>
        /// Calibration kinds passed to Cal_Start, valued 0 to 11 in factory and non-factory pairs,
        /// SA types first and the SG pair last, so CAL_TYPE_SG_BASE_CAL is 11.
        /// </summary>
        public enum CALMode : int
        {
            CAL_TYPE_SA_ALL_CAL_FACTORY = 0,    //	ALL CAL工場調整(SA)
            CAL_TYPE_SA_ALL_CAL,                //	ALL CAL調整(SA)
            CAL_TYPE_SA_LEVEL_CAL_FACTORY,        //	LEVEL CAL工場調整(SA)
            CAL_TYPE_SA_LEVEL_CAL,                //	LEVEL CAL調整(SA)
            CAL_TYPE_SA_ZEROBEAT_CAL_FACTORY,    //	ｾﾞﾛﾋﾞｰﾄCAL工場調整(SA)
            CAL_TYPE_SA_ZEROBEAT_CAL,            //	ｾﾞﾛﾋﾞｰﾄCAL調整(SA)
            CAL_TYPE_SA_BAND_CAL_FACTORY,        //	BAND CAL工場調整(SA)
            CAL_TYPE_SA_BAND_CAL,                //	BAND CAL調整(SA)
            CAL_TYPE_SA_NOISE_CAL_FACTORY,        //	NOISE CAL工場調整(SA)
            CAL_TYPE_SA_NOISE_CAL,                //	NOISE CAL調整(SA)
            CAL_TYPE_SG_BASE_CAL_FACTORY,        //	BASE CAL工場調整(SG)
            CAL_TYPE_SG_BASE_CAL,                //	BASE CAL調整(SG)

            /// <summary>
            /// End marker after the last real mode, valued 12.
            /// </summary>
            CAL_TYPE_TERM,                        //	終端(Max)
        }

        /// <summary>
        /// The members are consecutive integers rather than single bits, so each value names one
        /// correction by number.
        /// </summary>
        [Flags]
        public enum E_CORRECTION_ID : int
        {
            /// <summary>
            /// Values 0 to 2 are the aggregate IDs whose names cover all, static and dynamic
            /// corrections.
            /// </summary>
            CORRECTION_ID_ALL,
            CORRECTION_ID_STATIC_ALL,
            CORRECTION_ID_DYNAMIC_ALL,

            /// <summary>
            /// Numbering restarts at 10: the band IDs run 10 to 32, SATT_FREQRES is 33 and
            /// MIXER_BIAS is 36.
            /// </summary>
            CORRECTION_ID_STATIC_BAND0_FREQRES = 10,
            CORRECTION_ID_STATIC_BAND0_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND0_HPF_FREQRES,
            CORRECTION_ID_STATIC_BAND1L_FREQRES,
            CORRECTION_ID_STATIC_BAND1L_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND1L_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND1L_PAMP_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND1MINUS_FREQRES,
            CORRECTION_ID_STATIC_BAND1MINUS_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND1MINUS_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND1MINUS_PAMP_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND1PLUS_FREQRES,
            CORRECTION_ID_STATIC_BAND1PLUS_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND1PLUS_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND1PLUS_PAMP_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND2MINUS_FREQRES,
            CORRECTION_ID_STATIC_BAND2MINUS_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND2MINUS_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND2MINUS_PAMP_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND2PLUS_FREQRES,
            CORRECTION_ID_STATIC_BAND2PLUS_TH_FREQRES,
            CORRECTION_ID_STATIC_BAND2PLUS_PAMP_FREQRES,
            CORRECTION_ID_STATIC_BAND2PLUS_PAMP_TH_FREQRES,

            CORRECTION_ID_STATIC_SATT_FREQRES,

            CORRECTION_ID_STATIC_1STLOCAL_GAIN,
            CORRECTION_ID_STATIC_VATT_VALUE,
            CORRECTION_ID_STATIC_MIXER_BIAS,

            /// <summary>
            /// The second static block restarts at 50 and ends with REFCLOCK_ADJSUT at 62.
            /// </summary>
            CORRECTION_ID_STATIC_IFAMP_STEP_ERROR = 50,
            CORRECTION_ID_STATIC_PREFILTER_SW_DIVIATION,
            CORRECTION_ID_STATIC_CAL_NORMAL_FREQ_RES,
            CORRECTION_ID_STATIC_CAL_PREAMP_FREQ_RES,
            CORRECTION_ID_STATIC_ZERO_BEAT_CANCEL,
            CORRECTION_ID_STATIC_IF_BAND_FREQRES,
            CORRECTION_ID_STATIC_WIDE_BAND_FREQRES,
            CORRECTION_ID_STATIC_NOISE_CAL_NORMAL,
            CORRECTION_ID_STATIC_NOISE_CAL_PREAMP,
            CORRECTION_ID_STATIC_NOISE_CAL_TH,
            CORRECTION_ID_STATIC_NOISE_CAL_PAMP_TH,

            CORRECTION_ID_STATIC_YTF_PRESELECTOR,

            CORRECTION_ID_STATIC_REFCLOCK_ADJSUT,

            /// <summary>
            /// The dynamic block repeats the 50-based static names shifted by 20, so
            /// DYNAMIC_ZERO_BEAT_CANCEL is 74 against static 54.
            /// </summary>
            CORRECTION_ID_DYNAMIC_IFAMP_STEP_ERROR = 70,
            CORRECTION_ID_DYNAMIC_PREFILTER_SW_DIVIATION,
            CORRECTION_ID_DYNAMIC_CAL_NORMAL_FREQ_RES,
            CORRECTION_ID_DYNAMIC_CAL_PREAMP_FREQ_RES,
            CORRECTION_ID_DYNAMIC_ZERO_BEAT_CANCEL,
            CORRECTION_ID_DYNAMIC_IF_BAND_FREQRES,
            CORRECTION_ID_DYNAMIC_WIDE_BAND_FREQRES,
            CORRECTION_ID_DYNAMIC_NOISE_CAL_NORMAL,
            CORRECTION_ID_DYNAMIC_NOISE_CAL_PREAMP,
            CORRECTION_ID_DYNAMIC_NOISE_CAL_TH,
            CORRECTION_ID_DYNAMIC_NOISE_CAL_PAMP_TH,

            CORRECTION_ID_DYNAMIC_YTF_PRESELECTOR,

            CORRECTION_ID_DYNAMIC_REFCLOCK_ADJSUT,

            /// <summary>
            /// KFACTOR is 90, and TERM follows at 91 as the end marker.
            /// </summary>
            CORRECTION_ID_KFACTOR = 90,

            CORRECTION_ID_TERM,
        }

        /// <summary>
        /// Event codes numbered 0 to 5; like the correction IDs they are sequential values, not
        /// bits.
        /// </summary>
        [Flags]
        public enum CAL_EVENT : int
        {
            INTERNAL_CORRECTION_EVENT = 0,
            LO_AMP_BIAS_CHG_EVENT = 1,
            VATT_CHG_EVENT = 2,
            REFCLOCK_ADJ_CHG_EVENT = 3,
            CAL_EVENT = 4,
            CAL_WRT_EVENT = 5,
        }

        #endregion

        #region STRUCT
        /// <summary>
        /// Passed by value to the callback. With default marshaling each bool becomes a 4-byte
        /// BOOL, so all four fields are 4 bytes and the struct is 16 bytes with no padding under
        /// Pack = 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CALProgress
        {
            public bool bCompleted;
            public CALStats eStatus;
            /// <summary>
            /// nCurrentProgress counts toward nMaxProgress; the simulated run counts from 0 to 100.
            /// </summary>
            public int nCurrentProgress;
            public int nMaxProgress;
        }
        #endregion

        #region DELEGATE
        /// <summary>
        /// Native code calls this on the asynchronous path with each progress report. The int
        /// result goes back to the caller of the delegate; the simulated run ignores it.
        /// </summary>
        public delegate int CALCallbackProcDelegate(CALProgress progress);
        #endregion

        #region Native IF
        /// <summary>
        /// All imports use stdcall, and their bool results marshal as 4-byte BOOL by default.
        /// CAL_CreateInstance writes the new handle through its ref argument.
        /// </summary>
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_CreateInstance(ref IntPtr hCAL);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_DeleteInstance(IntPtr hCAL);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_Open(IntPtr hCAL);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_Close(IntPtr hCAL);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_CalibrationStartSync(IntPtr hCAL, CALMode mode);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_CalibrationStartAsync(IntPtr hCAL, CALMode mode, CALCallbackProcDelegate callback);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool CAL_CalibrationStop(IntPtr hCAL);
        /// <summary>
        /// These five imports are public, so callers can invoke them directly with a raw handle and
        /// bypass the zero-handle checks in the instance methods.
        /// </summary>
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_SetSAHCSHandle(IntPtr hCAL, IntPtr hSAHCS);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_GetInternalCorrection(IntPtr hCAL, E_CORRECTION_ID CorrectionId, ref bool bEnabled);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_SetInternalCorrection(IntPtr hCAL, E_CORRECTION_ID CorrectionId, bool bEnabled);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_SetLoAmpBias(IntPtr hCAL, int l3gValue, int l6gValue);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_SetVAtt(IntPtr hCAL, int lVAttValue);
        [DllImport("CAL.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CAL_SetRefClockAdj(IntPtr hCAL, int lRefVTuneValue);

        #endregion

        /// <summary>
        /// Native instance handle. Every public instance method except Cal_SetSAHCSHandle tests it
        /// for zero before calling native code.
        /// </summary>
        IntPtr m_hCAL = IntPtr.Zero;

        /// <summary>
        /// The same callback is reused for every asynchronous start. Holding it in a field keeps
        /// the delegate reachable while the wrapper is, since native code may still call it after
        /// Cal_Start returns.
        /// </summary>
        private CALCallbackProcDelegate m_calCallbackProc;
        /// <summary>
        /// Stop flag that the simulated run polls between steps; each simulated run resets it at
        /// its start.
        /// </summary>
        private bool m_bCancel = false;

        public CALWrapper(CALCallbackProcDelegate callback)
        {
            // The bool result is not checked. If creation leaves m_hCAL at zero, the per-method
            // checks turn later calls into false returns.
            CAL_CreateInstance(ref m_hCAL);
            m_calCallbackProc = callback;
        }

        public void Dispose()
        {
            // Skips the native delete when no instance was created.
            if (m_hCAL != IntPtr.Zero)
            {
                CAL_DeleteInstance(m_hCAL);
            }
        }

        public bool Cal_Open()
        {
            return (m_hCAL != IntPtr.Zero) ? CAL_Open(m_hCAL) : false;
        }
        public bool Cal_Close()
        {
            return (m_hCAL != IntPtr.Zero) ? CAL_Close(m_hCAL) : false;
        }

        public bool Cal_Start(bool sync, CALMode mode)
        {
            bool retVal = false;

            if (m_hCAL != IntPtr.Zero)
            {
                // Synchronous path: the result is the native start's return value, and no callback
                // is passed.
                if (sync) // 同期処理
                {
                    retVal = CAL_CalibrationStartSync(m_hCAL, mode);
                }
                else    // 非同期処理
                {
                    // Asynchronous path: progress arrives through the stored callback as
                    // CALProgress reports.
                    retVal = CAL_CalibrationStartAsync(m_hCAL, mode, m_calCallbackProc);
                }
            }

            return retVal;

        }

        /// <summary>
        /// (For test purpose only)
        /// </summary>
        private bool CAL_CalibrationStart(IntPtr hCAL, CALMode mode)
        {
            // Ignores hCAL and mode. It starts a worker running CAL_ThreadStart and returns true
            // at once, so the callback fires on that worker rather than on the caller's thread.
            Thread th = new Thread(new ThreadStart(CAL_ThreadStart));
            th.Start();
            // Yields the rest of the time slice so the worker may start first; it does not wait
            // for the worker.
            Thread.Sleep(0);

            return true;
        }

        /// <summary>
        /// (For test purpose only)
        /// </summary>
        private void CAL_ThreadStart()
        {
            m_bCancel = false;
            // The first report gives progress 0 of a maximum of 100.
            CALProgress prog = new CALProgress();
            prog.bCompleted = true;
            prog.eStatus = CALStats.CAL_STATUS_SUCCESS;
            prog.nCurrentProgress = 0;
            prog.nMaxProgress = 100;
            m_calCallbackProc(prog);

            // Steps 1 to 99 come one every 200 ms, so an uncancelled run takes about 20 seconds
            // including the final pause. Setting m_bCancel ends the loop before the next step.
            for (int i = 1; (i < 100) && (m_bCancel == false); i++)
            {
                Thread.Sleep(200);
                prog.nCurrentProgress = i;
                m_calCallbackProc(prog);
            }

            // On cancel, the last report keeps the step reached, and only the status changes to
            // CAL_STATUS_CANCEL.
            if (m_bCancel)
            {
                prog.eStatus = CALStats.CAL_STATUS_CANCEL;
            }
            else
            {
                // Otherwise, after one more pause, progress is set to 100, the maximum.
                Thread.Sleep(200);
                prog.bCompleted = false;
                prog.nCurrentProgress = 100;
            }

            // One closing report is sent in either case.
            m_calCallbackProc(prog);
        }

        public bool Cal_Stop()
        {
            // Returns false without a native call when no instance exists.
            return (m_hCAL != IntPtr.Zero) ? CAL_CalibrationStop(m_hCAL) : false;
        }

        public bool Cal_SetSAHCSHandle(IntPtr hSAHCS)
        {
            // Passes m_hCAL as it stands, even when it is zero.
            return CAL_SetSAHCSHandle(m_hCAL, hSAHCS);
        }

        public bool Cal_GetInternalCorrection(E_CORRECTION_ID CorrectionId, ref bool bEnabled)
        {
            // bEnabled is written only by the native call. With a zero handle it keeps the
            // caller's value and the method returns false.
            return (m_hCAL != IntPtr.Zero) ? CAL_GetInternalCorrection(m_hCAL, CorrectionId, ref bEnabled) : false;
        }

        public bool Cal_SetInternalCorrection(E_CORRECTION_ID CorrectionId, bool bEnabled)
        {
            return (m_hCAL != IntPtr.Zero) ? CAL_SetInternalCorrection(m_hCAL, CorrectionId, bEnabled) : false;
        }

        public bool Cal_SetLoAmpBias(int l3gValue, int l6gValue)
        {
            // Both values pass through unchanged; no range is enforced on this side.
            return (m_hCAL != IntPtr.Zero) ? CAL_SetLoAmpBias(m_hCAL, l3gValue, l6gValue) : false;
        }

        public bool Cal_SetVAtt(int lVAttValue)
        {
            return (m_hCAL != IntPtr.Zero) ? CAL_SetVAtt(m_hCAL, lVAttValue) : false;
        }

        public bool Cal_SetRefClockAdj(int lRefVTuneValue)
        {
            // The tuning value passes through unchanged, with the same zero-handle check as the
            // other setters.
            return (m_hCAL != IntPtr.Zero) ? CAL_SetRefClockAdj(m_hCAL, lRefVTuneValue) : false;
        }
    }
}
