/*
 * Exposes Band0 and Band1 calibration records as pairs of Set_ and Get_ methods. Each method
 * forwards one record and a calibration version number to the matching DCNTL_ call, along with the
 * DCntlInstanceInfo held by the base class. Set methods pass the record and version by value and
 * return the call's bool as it is. Get methods take both by ref, so the version can travel back to
 * the caller. Every method shares one failure path: a bare catch fetches a name for the current
 * exception through RethrowException and Marshal.GetExceptionPointers, stores it in ErrorMessage,
 * throws a NewException built from it when it is non-empty, and otherwise returns false.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public partial class Cal_SaBase : CalCommon
    { 
        /// <summary>
        /// Hands the instance info to CalCommon. Every method below reads it back as
        /// this.DCntlInstanceInfo, so each call targets whatever instance info the base holds,
        /// starting with the value given here.
        /// </summary>
        public Cal_SaBase(DCNT_INSTANCE_INFO pDCntlInstanceInfo) : base(pDCntlInstanceInfo)
        {

        }

        /// <summary>
        /// Sends a BAND0L_FREQ_RESINFO record and lSaCalVersion to
        /// DCNTL_Set_CalSaBase_Band0LFreqResInfo for this object's instance. The result is that
        /// call's bool unchanged. False is also returned when the call throws and the exception
        /// name read in the catch is empty.
        /// </summary>
        public bool Set_CalSaBase_Band0LFreqResInfo(BAND0L_FREQ_RESINFO xBand0LFreqResInfo, int lSaCalVersion)
        {
            // Holds the call's result. On every path that reaches the final return, the DCNTL_
            // call has already overwritten this starting value.
            bool bRet = false;

            /* user control */
            try
            {
                // Arguments go in a fixed order: instance info first, then the record, then the
                // version. Every DCNTL_ call in this file is invoked the same way.
                bRet = DCNTL_Set_CalSaBase_Band0LFreqResInfo(
                        this.DCntlInstanceInfo,
                        xBand0LFreqResInfo,
                        lSaCalVersion
                        );
            }
            catch
            {
                // Marshal.GetExceptionPointers describes the exception currently being handled, so
                // this line only works inside the catch. GetExceptionString turns that description
                // into a pointer to a name string.
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // Reads the pointer as a null-terminated ANSI string into ErrorMessage, where it
                // stays after the method returns. Only a failure assigns it, so a later successful
                // call leaves the old text in place.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                // Chooses between throwing and a quiet false. A name of, say, 12 characters gives
                // Length 12 and an exception; a zero-length name falls through to return false.
                if (this.ErrorMessage.Length > 0)
                {
                    // The thrown exception is built by NewException from the message text alone.
                    // The caught exception itself is not passed on, because the bare catch has no
                    // variable for it.
                    throw NewException(this.ErrorMessage);
                }

                // Reached only when the name is empty. The exception is swallowed and the caller
                // sees false, the same value a call that returned false by itself produces.
                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND0L_FREQ_RESINFO pair. The record goes to
        /// DCNTL_Get_CalSaBase_Band0LFreqResInfo without ref, while lSaCalVersion goes by ref, so
        /// whatever the call writes into it reaches the caller's variable. The caller's incoming
        /// version is also visible to the call.
        /// </summary>
        public bool Get_CalSaBase_Band0LFreqResInfo(ref BAND0L_FREQ_RESINFO xBand0LFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                // Only the version argument carries ref here. It is the one value this call is
                // shown passing back through its parameters.
                bRet = DCNTL_Get_CalSaBase_Band0LFreqResInfo(
                            this.DCntlInstanceInfo,
                            xBand0LFreqResInfo,
                            ref lSaCalVersion
                            );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // A caller must handle both outcomes of a failure: an exception when a name
                    // was found, and false when it was empty.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND0L_PAMP_FREQ_RES_INFO record with its version through
        /// DCNTL_Set_CalSaBase_Band0LPAmpFreqResInfo. Its error handling matches the first Set
        /// method line for line, so a change to that pattern has to be repeated in every method
        /// here to keep callers' behavior uniform.
        /// </summary>
        public bool Set_CalSaBase_Band0LPAmpFreqResInfo(BAND0L_PAMP_FREQ_RES_INFO xBand0LPAmpFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band0LPAmpFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0LPAmpFreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Throwing here leaves the method without a return value, so code that only
                    // checks the bool result will not see this failure unless it also catches.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND0L_PAMP_FREQ_RES_INFO pair. lSaCalVersion is both read and written
        /// through ref, so C# requires the caller to pass a variable that is already assigned.
        /// </summary>
        public bool Get_CalSaBase_Band0LPAmpFreqResInfo(ref BAND0L_PAMP_FREQ_RES_INFO xBand0LPAmpFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band0LPAmpFreqResInfo(
                            this.DCntlInstanceInfo,
                            xBand0LPAmpFreqResInfo,
                            ref lSaCalVersion
                            );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // ErrorMessage is overwritten on each failure, so it describes only the most
                // recent caught exception, never earlier ones.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Passes a BAND0L_HPF_FREQ_RES_INFO record and its version to
        /// DCNTL_Set_CalSaBase_Band0LHpfFreqResInfo. A true or false from that call returns
        /// directly; only a thrown exception reaches the catch.
        /// </summary>
        public bool Set_CalSaBase_Band0LHpfFreqResInfo(BAND0L_HPF_FREQ_RES_INFO xBand0LHpfFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band0LHpfFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0LHpfFreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                // The catch names no exception type, so it handles any thrown object. The
                // exception name therefore comes from the pointer lookup, not from a caught
                // variable.
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Reads through DCNTL_Get_CalSaBase_Band0LHpfFreqResInfo for the BAND0L_HPF_FREQ_RES_INFO
        /// record. When the result is false without an exception, lSaCalVersion holds whatever the
        /// call left in it, and this method does not inspect it.
        /// </summary>
        public bool Get_CalSaBase_Band0LHpfFreqResInfo(ref BAND0L_HPF_FREQ_RES_INFO xBand0LHpfFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band0LHpfFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0LHpfFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                // The version written before the exception, if any, is not reset here; the
                // caller's variable keeps its last value.
                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// One of two CAL_-prefixed record types in this file, the other being
        /// CAL_BAND0_REF_FREQ_RES_INFO. It goes to DCNTL_Set_CalSaBase_CalBand0LRefFreqResInfo with
        /// lSaCalVersion by value, so the call cannot change the caller's version.
        /// </summary>
        public bool Set_CalSaBase_CalBand0LRefFreqResInfo(CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_CalBand0LRefFreqResInfo(
                                this.DCntlInstanceInfo,
                                xCalBand0LRefFreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // The message text becomes the new exception's content. A caller that reads
                    // ErrorMessage afterwards sees the same text.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the CAL_BAND0L_REF_FREQ_RES_INFO pair. It follows the same ref-version path
        /// as the other Get methods and returns DCNTL_Get_CalSaBase_CalBand0LRefFreqResInfo's bool
        /// unchanged.
        /// </summary>
        public bool Get_CalSaBase_CalBand0LRefFreqResInfo(ref CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_CalBand0LRefFreqResInfo(
                                this.DCntlInstanceInfo,
                                xCalBand0LRefFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                // GetExceptionString returns an IntPtr, not a string, which is why the next line
                // converts it before any length test.
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a CAL_BAND0_REF_FREQ_RES_INFO record, the non-L counterpart of the record above,
        /// to DCNTL_Set_CalSaBase_CalBand0RefFreqResInfo. Keep the two types apart, since each Set
        /// method accepts only its own record type.
        /// </summary>
        public bool Set_CalSaBase_CalBand0RefFreqResInfo(CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_CalBand0RefFreqResInfo(
                                this.DCntlInstanceInfo,
                                xCalBand0RefFreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // The method exits by throwing here, so ErrorMessage is already set before the
                    // caller's handler runs.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the CAL_BAND0_REF_FREQ_RES_INFO pair, through
        /// DCNTL_Get_CalSaBase_CalBand0RefFreqResInfo. If it throws with a non-empty name, no value
        /// is returned, and the caller's version variable holds only what was written before the
        /// failure, if anything.
        /// </summary>
        public bool Get_CalSaBase_CalBand0RefFreqResInfo(ref CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_CalBand0RefFreqResInfo(
                                this.DCntlInstanceInfo,
                                xCalBand0RefFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                // Swallowing the exception here means the only trace of the failure is the false
                // result and ErrorMessage's empty text.
                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND0_FREQ_RESINFO record through DCNTL_Set_CalSaBase_Band0FreqResInfo. This
        /// type name has no underscore between RES and INFO, like BAND0L_FREQ_RESINFO but unlike
        /// most types in this file, so it must be spelled that way at call sites.
        /// </summary>
        public bool Set_CalSaBase_Band0FreqResInfo(BAND0_FREQ_RESINFO xBand0FreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band0FreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0FreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // Conversion uses ANSI, so the name is read as single-byte characters up to the
                // first zero byte.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND0_FREQ_RESINFO pair. The record goes to
        /// DCNTL_Get_CalSaBase_Band0FreqResInfo without ref; the version comes back through ref.
        /// </summary>
        public bool Get_CalSaBase_Band0FreqResInfo(ref BAND0_FREQ_RESINFO xBand0FreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band0FreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0FreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // As in every catch here, this assignment happens before the length test, so
                // ErrorMessage is updated even when the method then returns false.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND0_PAMP_FREQ_RES_INFO record and its version to
        /// DCNTL_Set_CalSaBase_Band0PampFreqResInfo. The method name spells it Pamp, while the
        /// Band0L and Band1 methods use PAmp, which matters for callers looking the method up by
        /// name.
        /// </summary>
        public bool Set_CalSaBase_Band0PampFreqResInfo(BAND0_PAMP_FREQ_RES_INFO xBand0PampFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band0PampFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand0PampFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // A nonempty name always produces a throw here; no name is too short to
                    // trigger it, since the test is only Length greater than zero.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND0_PAMP_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band0PampFreqResInfo. The return value reports the call's own
        /// result, not whether lSaCalVersion changed.
        /// </summary>
        public bool Get_CalSaBase_Band0PampFreqResInfo(ref BAND0_PAMP_FREQ_RES_INFO xBand0PampFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band0PampFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0PampFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND0_HPF_FREQ_RES_INFO record through DCNTL_Set_CalSaBase_Band0HPFFreqResInfo.
        /// HPF is upper case here but Hpf in the Band0L method, so the two names differ by more
        /// than the L.
        /// </summary>
        public bool Set_CalSaBase_Band0HPFFreqResInfo(BAND0_HPF_FREQ_RES_INFO xBand0HPFFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band0HPFFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand0HPFFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // The text read here comes from the failure of this method's own call, since
                // GetExceptionPointers reflects the exception being handled in this catch.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND0_HPF_FREQ_RES_INFO pair. It ends the Band0 group; the methods below
        /// handle Band1 records with the same shape.
        /// </summary>
        public bool Get_CalSaBase_Band0HPFFreqResInfo(ref BAND0_HPF_FREQ_RES_INFO xBand0HPFFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band0HPFFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand0HPFFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Starts the Band1 group with a BAND1L_FREQ_RES_INFO record sent to
        /// DCNTL_Set_CalSaBase_Band1LFreqResInfo. From here on, each record family comes in plain,
        /// TH, preamp and preamp-TH variants, each with its own Set and Get.
        /// </summary>
        public bool Set_CalSaBase_Band1LFreqResInfo(BAND1L_FREQ_RES_INFO xBand1LFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1LFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1LFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Throwing from inside the catch replaces the caught exception. Its stack
                    // trace is not carried into the new one through this code.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1L_FREQ_RES_INFO pair through DCNTL_Get_CalSaBase_Band1LFreqResInfo.
        /// Version in, version out through ref; result passed through unchanged.
        /// </summary>
        public bool Get_CalSaBase_Band1LFreqResInfo(ref BAND1L_FREQ_RES_INFO xBand1LFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1LFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1LFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND1L_TH_FREQ_RES_INFO record, the TH variant of the Band1L record, to
        /// DCNTL_Set_CalSaBase_Band1LTHFreqResInfo along with lSaCalVersion by value.
        /// </summary>
        public bool Set_CalSaBase_Band1LTHFreqResInfo(BAND1L_TH_FREQ_RES_INFO xBand1LTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1LTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1LTHFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Each method builds its own exception here, so two failing calls in a row
                    // produce two separate exception objects with possibly different messages.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1L_TH_FREQ_RES_INFO pair. The same instance info is used as for the
        /// Set side, so both touch the instance this object was built for.
        /// </summary>
        public bool Get_CalSaBase_Band1LTHFreqResInfo(ref BAND1L_TH_FREQ_RES_INFO xBand1LTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1LTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1LTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND1L_PREAMP_FREQ_RES_INFO record through
        /// DCNTL_Set_CalSaBase_Band1LPAmpFreqResInfo. The type says PREAMP while the method says
        /// PAmp, so search by type name when tracing callers.
        /// </summary>
        public bool Set_CalSaBase_Band1LPAmpFreqResInfo(BAND1L_PREAMP_FREQ_RES_INFO xBand1LPAmpFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1LPAmpFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1LPAmpFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                // False from this line and false from a normal call look the same to the caller;
                // only a thrown exception is distinguishable.
                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1L_PREAMP_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band1LPAmpFreqResInfo, with the version returned through ref.
        /// </summary>
        public bool Get_CalSaBase_Band1LPAmpFreqResInfo(ref BAND1L_PREAMP_FREQ_RES_INFO xBand1LPAmpFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1LPAmpFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1LPAmpFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND1L_PREAMP_TH_FREQ_RES_INFO record, combining the preamp and TH variants for
        /// Band1L, to DCNTL_Set_CalSaBase_Band1LPAmpTHFreqResInfo.
        /// </summary>
        public bool Set_CalSaBase_Band1LPAmpTHFreqResInfo(BAND1L_PREAMP_TH_FREQ_RES_INFO xBand1LPAmpTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1LPAmpTHFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1LPAmpTHFreqResInfo,
                                lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // The previous ErrorMessage text, if any, is lost at this assignment.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1L_PREAMP_TH_FREQ_RES_INFO pair. It closes the Band1L family before
        /// the Minus family begins.
        /// </summary>
        public bool Get_CalSaBase_Band1LPAmpTHFreqResInfo(ref BAND1L_PREAMP_TH_FREQ_RES_INFO xBand1LPAmpTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1LPAmpTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1LPAmpTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Starts the Band1 Minus family. The record type is BAND1_FREQ_RES_INFO without a Minus
        /// marker, while the method and DCNTL_Set_CalSaBase_Band1MinusFreqResInfo carry it, so type
        /// and method names do not match one to one here.
        /// </summary>
        public bool Set_CalSaBase_Band1MinusFreqResInfo(BAND1_FREQ_RES_INFO xBand1MinusFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1MinusFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Reached after the name has been read and stored; nothing else in the catch
                    // runs after this throw.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band1MinusFreqResInfo. The version parameter works exactly as in the
        /// other Get methods.
        /// </summary>
        public bool Get_CalSaBase_Band1MinusFreqResInfo(ref BAND1_FREQ_RES_INFO xBand1MinusFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1MinusFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1MinusFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND1_TH_FREQ_RES_INFO record through
        /// DCNTL_Set_CalSaBase_Band1MinusTHFreqResInfo. The TH variant of the Minus family again
        /// uses a type name without Minus.
        /// </summary>
        public bool Set_CalSaBase_Band1MinusTHFreqResInfo(BAND1_TH_FREQ_RES_INFO xBand1MinusTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1MinusTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusTHFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Callers that catch here get a message-only exception; any details the caught
                    // exception carried beyond its name are not included.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1_TH_FREQ_RES_INFO pair. lSaCalVersion must be assigned before the
        /// call because of ref.
        /// </summary>
        public bool Get_CalSaBase_Band1MinusTHFreqResInfo(ref BAND1_TH_FREQ_RES_INFO xBand1MinusTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1MinusTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND1_PREAMP_FREQ_RES_INFO record to
        /// DCNTL_Set_CalSaBase_Band1MinusPAmpFreqResInfo, with the version by value.
        /// </summary>
        public bool Set_CalSaBase_Band1MinusPAmpFreqResInfo(BAND1_PREAMP_FREQ_RES_INFO xBand1MinusPAmpFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1MinusPAmpFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusPAmpFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Like each throw in this file, this depends on ErrorMessage having just been
                    // assigned in the same catch.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1_PREAMP_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band1MinusPAmpFreqResInfo; it returns that call's bool.
        /// </summary>
        public bool Get_CalSaBase_Band1MinusPAmpFreqResInfo(ref BAND1_PREAMP_FREQ_RES_INFO xBand1MinusPAmpFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1MinusPAmpFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1MinusPAmpFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND1_PREAMP_TH_FREQ_RES_INFO record through
        /// DCNTL_Set_CalSaBase_Band1MinusPAmpTHFreqResInfo, the last Set method of the Minus
        /// family.
        /// </summary>
        public bool Set_CalSaBase_Band1MinusPAmpTHFreqResInfo(BAND1_PREAMP_TH_FREQ_RES_INFO xBand1MinusPAmpTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1MinusPAmpTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusPAmpTHFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                // An empty name ends here with false, and ErrorMessage holds zero characters until
                // the next failure changes it.
                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1_PREAMP_TH_FREQ_RES_INFO pair. It closes the Minus family; the Plus
        /// family below uses BAND1P_ type names.
        /// </summary>
        public bool Get_CalSaBase_Band1MinusPAmpTHFreqResInfo(ref BAND1_PREAMP_TH_FREQ_RES_INFO xBand1MinusPAmpTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1MinusPAmpTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1MinusPAmpTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Starts the Band1 Plus family. A BAND1P_FREQ_RES_INFO record goes to
        /// DCNTL_Set_CalSaBase_Band1PlusFreqResInfo; the P in the type matches Plus in the method
        /// name.
        /// </summary>
        public bool Set_CalSaBase_Band1PlusFreqResInfo(BAND1P_FREQ_RES_INFO xBand1PlusFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1PlusFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Throws to the caller instead of returning, so the final return below is
                    // skipped on this path.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1P_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band1PlusFreqResInfo, with the version coming back through ref.
        /// </summary>
        public bool Get_CalSaBase_Band1PlusFreqResInfo(ref BAND1P_FREQ_RES_INFO xBand1PlusFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1PlusFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1PlusFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND1P_TH_FREQ_RES_INFO record, the TH variant of the Plus family, to
        /// DCNTL_Set_CalSaBase_Band1PlusTHFreqResInfo.
        /// </summary>
        public bool Set_CalSaBase_Band1PlusTHFreqResInfo(BAND1P_TH_FREQ_RES_INFO xBand1PlusTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1PlusTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusTHFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                // The name is stored as text so the instance keeps it after the pointer from
                // GetExceptionString is no longer used.
                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1P_TH_FREQ_RES_INFO pair. On an exception with a non-empty name, the
        /// caller receives an exception instead of a bool.
        /// </summary>
        public bool Get_CalSaBase_Band1PlusTHFreqResInfo(ref BAND1P_TH_FREQ_RES_INFO xBand1PlusTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1PlusTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Writes a BAND1P_PREAMP_FREQ_RES_INFO record through
        /// DCNTL_Set_CalSaBase_Band1PlusPAmpFreqResInfo, with the version by value.
        /// </summary>
        public bool Set_CalSaBase_Band1PlusPAmpFreqResInfo(BAND1P_PREAMP_FREQ_RES_INFO xBand1PlusPAmpFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1PlusPAmpFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusPAmpFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // Message text alone drives the thrown exception, so two different failures
                    // with the same name look identical to the caller.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1P_PREAMP_FREQ_RES_INFO pair through
        /// DCNTL_Get_CalSaBase_Band1PlusPAmpFreqResInfo.
        /// </summary>
        public bool Get_CalSaBase_Band1PlusPAmpFreqResInfo(ref BAND1P_PREAMP_FREQ_RES_INFO xBand1PlusPAmpFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1PlusPAmpFreqResInfo(
                                this.DCntlInstanceInfo,
                                xBand1PlusPAmpFreqResInfo,
                                ref lSaCalVersion
                                );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Sends a BAND1P_PREAMP_TH_FREQ_RES_INFO record to
        /// DCNTL_Set_CalSaBase_Band1PlusPAmpTHFreqResInfo, the last Set method in this file.
        /// </summary>
        public bool Set_CalSaBase_Band1PlusPAmpTHFreqResInfo(BAND1P_PREAMP_TH_FREQ_RES_INFO xBand1PlusPAmpTHFreqResInfo, int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Set_CalSaBase_Band1PlusPAmpTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusPAmpTHFreqResInfo,
                               lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    // The last throw site in the file, identical in effect to every earlier one.
                    throw NewException(this.ErrorMessage);
                }

                return false;
            }
            /* user control */

            return bRet;
        }

        /// <summary>
        /// Get side of the BAND1P_PREAMP_TH_FREQ_RES_INFO pair and the last method here. Like every
        /// Get method, it returns the call's bool and passes the version back through ref.
        /// </summary>
        public bool Get_CalSaBase_Band1PlusPAmpTHFreqResInfo(ref BAND1P_PREAMP_TH_FREQ_RES_INFO xBand1PlusPAmpTHFreqResInfo, ref int lSaCalVersion)
        {
            bool bRet = false;

            /* user control */
            try
            {
                bRet = DCNTL_Get_CalSaBase_Band1PlusPAmpTHFreqResInfo(
                               this.DCntlInstanceInfo,
                               xBand1PlusPAmpTHFreqResInfo,
                               ref lSaCalVersion
                               );
            }
            catch
            {
                IntPtr ExceptionClassName = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());

                this.ErrorMessage = Marshal.PtrToStringAnsi(ExceptionClassName);

                if (this.ErrorMessage.Length > 0)
                {
                    throw NewException(this.ErrorMessage);
                }

                // Ends the shared failure path: an empty exception name becomes a false result,
                // matching every method above.
                return false;
            }
            /* user control */

            return bRet;
        }
    }
}
