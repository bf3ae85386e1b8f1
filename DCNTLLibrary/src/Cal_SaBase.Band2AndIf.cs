/*
 * Forwards calibration structures and a calibration version number between callers and matching
 * DCNTL_ native functions, always passing the shared DCntlInstanceInfo handle. Most set/get pairs
 * pass the caller's structure straight through. The SAtt, IF and wide-IF pairs instead copy fields
 * into a *_MARSHAL structure and convert between multi-dimensional and flat arrays using fixed
 * sizes, and each setter must agree with its getter on those sizes. The first-local-gain pair
 * stages an array in a marshal object whose body is created before use and deleted after the
 * native call. Every method handles failure the same way: the exception text goes into
 * ErrorMessage, is thrown through NewException when non-empty, and otherwise becomes a false
 * return.
 */
using System;
using RethrowException;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public partial class Cal_SaBase : CalCommon
    {
        /// <summary>
        /// Passes the caller's structure and version number to the native setter unchanged and
        /// returns its boolean result. Nothing is copied or reshaped on the managed side, so the
        /// structure's layout is what the native function receives.
        /// </summary>
        public bool Set_CalSaBase_Band2MinusFreqResInfo( BAND2_FREQ_RES_INFO xBand2MinusFreqResInfo, int lSaCalVersion )
        {
            // rtn is overwritten by the native result whenever the call returns normally, so the
            // method returns true only when the native function reports it.
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2MinusFreqResInfo( DCntlInstanceInfo, xBand2MinusFreqResInfo, lSaCalVersion );
            }
            catch
            {
                // A catch with no type also receives exceptions that do not derive from
                // System.Exception. The pointers for the exception being handled go to
                // GetExceptionString, which hands back a pointer that PtrToStringAnsi reads as
                // ANSI text.
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                // ErrorMessage is class state written by every method in this file. It keeps the
                // most recent failure's text until another failure replaces it, because a
                // successful call never clears it.
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                // A non-empty message turns the failure into a new exception built by
                // NewException. The caller sees a plain false only when the text is empty.
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                // Reached only when the failure carried no text, so false here means the call
                // failed without a message.
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Calls the native getter with the caller's structure and lets it write the stored version
        /// number back through lSaCalVersion. The native boolean is returned unchanged.
        /// </summary>
        public bool Get_CalSaBase_Band2MinusFreqResInfo( ref BAND2_FREQ_RES_INFO xBand2MinusFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                // lSaCalVersion is passed by ref so the native side can set the caller's variable.
                // The version parameter in the setter above goes in by value only.
                rtn = DCNTL_Get_CalSaBase_Band2MinusFreqResInfo( DCntlInstanceInfo, xBand2MinusFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Follows the same pass-through pattern as the plain band-2 minus setter, applied to the
        /// TH variant of the structure. The version number is input only.
        /// </summary>
        public bool Set_CalSaBase_Band2MinusTHFreqResInfo( BAND2_TH_FREQ_RES_INFO xBand2MinusTHFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2MinusTHFreqResInfo( DCntlInstanceInfo, xBand2MinusTHFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter counterpart of the TH setter. The only value the native side can hand back
        /// through a ref here is lSaCalVersion, and the boolean result is returned as is.
        /// </summary>
        public bool Get_CalSaBase_Band2MinusTHFreqResInfo( ref BAND2_TH_FREQ_RES_INFO xBand2MinusTHFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2MinusTHFreqResInfo( DCntlInstanceInfo, xBand2MinusTHFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the preamp variant of the band-2 minus structure, with the same
        /// error handling as every other method in the class.
        /// </summary>
        public bool Set_CalSaBase_Band2MinusPAmpFreqResInfo( BAND2_PREAMP_FREQ_RES_INFO xBand2MinusPAmpFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2MinusPAmpFreqResInfo( DCntlInstanceInfo, xBand2MinusPAmpFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Preamp getter for band 2 minus. Like the other simple getters, it does no copying and
        /// returns the native result directly.
        /// </summary>
        public bool Get_CalSaBase_Band2MinusPAmpFreqResInfo( ref BAND2_PREAMP_FREQ_RES_INFO xBand2MinusPAmpFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2MinusPAmpFreqResInfo( DCntlInstanceInfo, xBand2MinusPAmpFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the preamp TH variant of band 2 minus. The structure and version
        /// number are forwarded with the instance handle first, as in every call here.
        /// </summary>
        public bool Set_CalSaBase_Band2MinusPAmpTHFreqResInfo( BAND2_PREAMP_TH_FREQ_RES_INFO xBand2MinusPAmpTHFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2MinusPAmpTHFreqResInfo( DCntlInstanceInfo, xBand2MinusPAmpTHFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the preamp TH variant of band 2 minus. On failure, the version variable keeps
        /// whatever value it held when the native call threw.
        /// </summary>
        public bool Get_CalSaBase_Band2MinusPAmpTHFreqResInfo( ref BAND2_PREAMP_TH_FREQ_RES_INFO xBand2MinusPAmpTHFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2MinusPAmpTHFreqResInfo( DCntlInstanceInfo, xBand2MinusPAmpTHFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Band-2 plus counterpart of the minus setters, using the BAND2P_ structure types. The
        /// wrapper logic is identical to them.
        /// </summary>
        public bool Set_CalSaBase_Band2PlusFreqResInfo( BAND2P_FREQ_RES_INFO xBand2PlusFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2PlusFreqResInfo( DCntlInstanceInfo, xBand2PlusFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Band-2 plus getter. The version number comes back through ref, and an exception with a
        /// non-empty message is rethrown rather than reported as false.
        /// </summary>
        public bool Get_CalSaBase_Band2PlusFreqResInfo( ref BAND2P_FREQ_RES_INFO xBand2PlusFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2PlusFreqResInfo( DCntlInstanceInfo, xBand2PlusFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Forwards the band-2 plus TH structure to its native setter without change.
        /// </summary>
        public bool Set_CalSaBase_Band2PlusTHFreqResInfo( BAND2P_TH_FREQ_RES_INFO xBand2PlusTHFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2PlusTHFreqResInfo( DCntlInstanceInfo, xBand2PlusTHFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the band-2 plus TH structure, with the shared in/out handling of
        /// lSaCalVersion.
        /// </summary>
        public bool Get_CalSaBase_Band2PlusTHFreqResInfo( ref BAND2P_TH_FREQ_RES_INFO xBand2PlusTHFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2PlusTHFreqResInfo( DCntlInstanceInfo, xBand2PlusTHFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Setter for the band-2 plus preamp structure. It takes the same pass-through path as the
        /// other band-2 setters.
        /// </summary>
        public bool Set_CalSaBase_Band2PlusPAmpFreqResInfo( BAND2P_PREAMP_FREQ_RES_INFO xBand2PlusPAmpFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2PlusPAmpFreqResInfo( DCntlInstanceInfo, xBand2PlusPAmpFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the band-2 plus preamp structure. It returns the native boolean unless an
        /// exception is raised.
        /// </summary>
        public bool Get_CalSaBase_Band2PlusPAmpFreqResInfo( ref BAND2P_PREAMP_FREQ_RES_INFO xBand2PlusPAmpFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2PlusPAmpFreqResInfo( DCntlInstanceInfo, xBand2PlusPAmpFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Last of the band-2 setters: forwards the plus preamp TH structure and version number
        /// unchanged.
        /// </summary>
        public bool Set_CalSaBase_Band2PlusPAmpTHFreqResInfo( BAND2P_PREAMP_TH_FREQ_RES_INFO xBand2PlusPAmpTHFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_Band2PlusPAmpTHFreqResInfo( DCntlInstanceInfo, xBand2PlusPAmpTHFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Last of the band-2 getters: the plus preamp TH structure is handed to the native getter
        /// and the version is written back through ref.
        /// </summary>
        public bool Get_CalSaBase_Band2PlusPAmpTHFreqResInfo( ref BAND2P_PREAMP_TH_FREQ_RES_INFO xBand2PlusPAmpTHFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_Band2PlusPAmpTHFreqResInfo( DCntlInstanceInfo, xBand2PlusPAmpTHFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }
        /// <summary>
        /// Unlike the pass-through setters, this copies the scalar fields one by one into a
        /// SATT_FREQ_RES_INFO_MARSHAL and flattens the value grid before the native call. The
        /// caller's structure itself is never passed to the native function.
        /// </summary>
        public bool Set_CalSaBase_SAttFreqResInfo( SATT_FREQ_RES_INFO xSAttFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            // The grid size is fixed at 31 by 5421, giving 31 × 5421 = 168,051 values in the flat
            // array. The getter below uses the same two numbers to allocate and rebuild, so both
            // must change together.
            int _1stDim = 31;
            int _2ndDim = 5421;
            try
            {
                SATT_FREQ_RES_INFO_MARSHAL xSAttFreqResInfo_MARSHAL = new SATT_FREQ_RES_INFO_MARSHAL();
                // Each scalar is copied by name. A field added to both structures has to be copied
                // here and in the getter, or it is lost on the way through.
                xSAttFreqResInfo_MARSHAL.lLowerFreq = xSAttFreqResInfo.lLowerFreq;
                xSAttFreqResInfo_MARSHAL.lPointNumber = xSAttFreqResInfo.lPointNumber;
                xSAttFreqResInfo_MARSHAL.lStepFreq = xSAttFreqResInfo.lStepFreq;
                xSAttFreqResInfo_MARSHAL.lUppertFreq = xSAttFreqResInfo.lUppertFreq;
                // ToOneArray is given both dimension sizes so it can turn the caller's
                // two-dimensional lValue into the single array that the marshal structure carries.
                xSAttFreqResInfo_MARSHAL.lValue = ToOneArray( xSAttFreqResInfo.lValue, _1stDim, _2ndDim );
                rtn = DCNTL_Set_CalSaBase_SAttFreqResInfo( DCntlInstanceInfo, xSAttFreqResInfo_MARSHAL, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Builds a marshal structure, allocates its flat array, lets the native getter work on it,
        /// then copies the scalars back and rebuilds the two-dimensional grid into the caller's
        /// structure, replacing its lValue.
        /// </summary>
        public bool Get_CalSaBase_SAttFreqResInfo( ref SATT_FREQ_RES_INFO xSAttFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            int _1stDim = 31;
            int _2ndDim = 5421;
            try
            {
                SATT_FREQ_RES_INFO_MARSHAL xSAttFreqResInfo_MARSHAL = new SATT_FREQ_RES_INFO_MARSHAL();
                // Allocates all 168,051 ints (31 × 5421) before the native call, so the flat array
                // already has its full length when the native function receives it.
                xSAttFreqResInfo_MARSHAL.lValue = new int[_1stDim * _2ndDim];
                rtn = DCNTL_Get_CalSaBase_SAttFreqResInfo( DCntlInstanceInfo, xSAttFreqResInfo_MARSHAL, ref lSaCalVersion );
                // These copies run only after the native call returns normally. If that call
                // throws, control jumps to the catch and the caller's structure is left as it was.
                xSAttFreqResInfo.lLowerFreq = xSAttFreqResInfo_MARSHAL.lLowerFreq;
                xSAttFreqResInfo.lPointNumber = xSAttFreqResInfo_MARSHAL.lPointNumber;
                xSAttFreqResInfo.lStepFreq = xSAttFreqResInfo_MARSHAL.lStepFreq;
                xSAttFreqResInfo.lUppertFreq = xSAttFreqResInfo_MARSHAL.lUppertFreq;
                // ToTwoArray uses the same 31 and 5421 as the allocation above, so the caller gets
                // back a grid of the shape the setter takes.
                xSAttFreqResInfo.lValue = ToTwoArray( xSAttFreqResInfo_MARSHAL.lValue, _1stDim, _2ndDim );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the IF step amplitude error structure. No array reshaping is
        /// needed for this type here.
        /// </summary>
        public bool Set_CalSaBase_IfStepAmpErrInfo( IF_STEP_AMP_ERR_INFO xIfStepAmpErrInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_IfStepAmpErrInfo( DCntlInstanceInfo, xIfStepAmpErrInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the IF step amplitude error structure, following the simple pattern: one
        /// native call, version written back through ref.
        /// </summary>
        public bool Get_CalSaBase_IfStepAmpErrInfo( ref IF_STEP_AMP_ERR_INFO xIfStepAmpErrInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_IfStepAmpErrInfo( DCntlInstanceInfo, xIfStepAmpErrInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Forwards the pre-filter switch deviation structure and version number directly to its
        /// native setter.
        /// </summary>
        public bool Set_CalSaBase_CalPreFilterSwDeviation( CAL_PRE_FILTER_SW_DEVIATION xCalPreFilterSwDeviation, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_CalPreFilterSwDeviation( DCntlInstanceInfo, xCalPreFilterSwDeviation, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the pre-filter switch deviation structure. It returns the native result, or
        /// false when the failure carries no message.
        /// </summary>
        public bool Get_CalSaBase_CalPreFilterSwDeviation( ref CAL_PRE_FILTER_SW_DEVIATION xCalPreFilterSwDeviation, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_CalPreFilterSwDeviation( DCntlInstanceInfo, xCalPreFilterSwDeviation, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the CAL_PAMP_FREQ_RES_INFO structure, with the same
        /// exception-to-ErrorMessage handling as the rest of the class.
        /// </summary>
        public bool Set_CalSaBase_CalPAmpFreqResInfo( CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_CalPAmpFreqResInfo( DCntlInstanceInfo, xCalPAmpFreqResInfo, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the CAL_PAMP_FREQ_RES_INFO structure. lSaCalVersion is the only value passed
        /// back through ref.
        /// </summary>
        public bool Get_CalSaBase_CalPAmpFreqResInfo( ref CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_CalPAmpFreqResInfo( DCntlInstanceInfo, xCalPAmpFreqResInfo, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Copies three gains and the coefficient count as plain scalars. It then flattens three
        /// separate three-dimensional arrays, one per bandwidth field, before passing the marshal
        /// structure to the native setter.
        /// </summary>
        public bool Set_CalSaBase_IfFreqResInfo( IF_FREQ_RES_INFO xIfFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            // Each array is 11 × 3 × 402 = 13,266 elements once flattened. The getter unpacks with
            // identical sizes, so changing one set of numbers means changing both.
            int _1stDim = 11;
            int _2ndDim = 3;
            int _3rdDim = 402;
            try
            {
                IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo_MARSHAL = new IF_FREQ_RES_INFO_MARSHAL();
                xIfFreqResInfo_MARSHAL.lBW25MHzGain = xIfFreqResInfo.lBW25MHzGain;
                xIfFreqResInfo_MARSHAL.lBW30MHzGain = xIfFreqResInfo.lBW30MHzGain;
                xIfFreqResInfo_MARSHAL.lBW40MHzGain = xIfFreqResInfo.lBW40MHzGain;
                xIfFreqResInfo_MARSHAL.lCoeffNum = xIfFreqResInfo.lCoeffNum;
                // The same three sizes are applied to all three bandwidth arrays, so each caller
                // array is treated as having that shape.
                xIfFreqResInfo_MARSHAL.lBW25MValue = ToOneArray( xIfFreqResInfo.lBW25MValue, _1stDim, _2ndDim, _3rdDim );
                xIfFreqResInfo_MARSHAL.lBW30MValue = ToOneArray( xIfFreqResInfo.lBW30MValue, _1stDim, _2ndDim, _3rdDim );
                xIfFreqResInfo_MARSHAL.lBW40MValue = ToOneArray( xIfFreqResInfo.lBW40MValue, _1stDim, _2ndDim, _3rdDim );
                rtn = DCNTL_Set_CalSaBase_IfFreqResInfo( DCntlInstanceInfo, xIfFreqResInfo_MARSHAL, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Creates a fresh marshal structure and calls the native getter. It then copies the gains
        /// and coefficient count back and rebuilds each flat array into 11 × 3 × 402 form in the
        /// caller's structure.
        /// </summary>
        public bool Get_CalSaBase_IfFreqResInfo( ref IF_FREQ_RES_INFO xIfFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            int _1stDim = 11;
            int _2ndDim = 3;
            int _3rdDim = 402;
            try
            {
                IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo_MARSHAL = new IF_FREQ_RES_INFO_MARSHAL();
                rtn = DCNTL_Get_CalSaBase_IfFreqResInfo( DCntlInstanceInfo, xIfFreqResInfo_MARSHAL, ref lSaCalVersion );
                // Copying begins only once the native call has returned normally. A throw before
                // this point leaves every field of the caller's structure unchanged.
                xIfFreqResInfo.lBW25MHzGain = xIfFreqResInfo_MARSHAL.lBW25MHzGain;
                xIfFreqResInfo.lBW30MHzGain = xIfFreqResInfo_MARSHAL.lBW30MHzGain;
                xIfFreqResInfo.lBW40MHzGain = xIfFreqResInfo_MARSHAL.lBW40MHzGain;
                xIfFreqResInfo.lCoeffNum = xIfFreqResInfo_MARSHAL.lCoeffNum;
                // ToThreeArray receives the same 11, 3 and 402 used by the setter's ToOneArray
                // calls, giving back arrays in the same layout the setter takes.
                xIfFreqResInfo.lBW25MValue = ToThreeArray( xIfFreqResInfo_MARSHAL.lBW25MValue, _1stDim, _2ndDim, _3rdDim );
                xIfFreqResInfo.lBW30MValue = ToThreeArray( xIfFreqResInfo_MARSHAL.lBW30MValue, _1stDim, _2ndDim, _3rdDim );
                xIfFreqResInfo.lBW40MValue = ToThreeArray( xIfFreqResInfo_MARSHAL.lBW40MValue, _1stDim, _2ndDim, _3rdDim );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Float variant of the flattening pattern: one 11 × 512 grid becomes 5,632 floats through
        /// ToOneArrayFloat, alongside the coefficient count and a single gain.
        /// </summary>
        public bool Set_CalSaBase_WideIfFreqResInfo( WIDE_IF_FREQ_RES_INFO xWideIfFreqResInfo, int lSaCalVersion )
        {
            bool rtn = false;
            // 11 × 512 = 5,632. The getter allocates and unpacks with these same two sizes.
            int _1stDim = 11;
            int _2ndDim = 512;
            try
            {
                WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo_MARSHAL = new WIDE_IF_FREQ_RES_INFO_MARSHAL();
                xWideIfFreqResInfo_MARSHAL.lCoeffNum = xWideIfFreqResInfo.lCoeffNum;
                xWideIfFreqResInfo_MARSHAL.lBWGain = xWideIfFreqResInfo.lBWGain;
                xWideIfFreqResInfo_MARSHAL.lValue = ToOneArrayFloat( xWideIfFreqResInfo.lValue, _1stDim, _2ndDim );
                rtn = DCNTL_Set_CalSaBase_WideIfFreqResInfo( DCntlInstanceInfo, xWideIfFreqResInfo_MARSHAL, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Allocates the flat float array, calls the native getter, then copies the coefficient
        /// count and gain back and rebuilds the 11 × 512 grid into the caller's structure.
        /// </summary>
        public bool Get_CalSaBase_WideIfFreqResInfo( ref WIDE_IF_FREQ_RES_INFO xWideIfFreqResInfo, ref int lSaCalVersion )
        {
            bool rtn = false;
            int _1stDim = 11;
            int _2ndDim = 512;
            try
            {
                WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo_MARSHAL = new WIDE_IF_FREQ_RES_INFO_MARSHAL();
                // Creates all 5,632 floats (11 × 512) before the native call, matching the length
                // the setter's ToOneArrayFloat is given sizes for.
                xWideIfFreqResInfo_MARSHAL.lValue = new float[_1stDim * _2ndDim];
                rtn = DCNTL_Get_CalSaBase_WideIfFreqResInfo( DCntlInstanceInfo, xWideIfFreqResInfo_MARSHAL, ref lSaCalVersion );
                xWideIfFreqResInfo.lCoeffNum = xWideIfFreqResInfo_MARSHAL.lCoeffNum;
                xWideIfFreqResInfo.lBWGain = xWideIfFreqResInfo_MARSHAL.lBWGain;
                // ToTwoArrayFloat reverses the flattening with the same sizes, replacing the
                // caller's lValue with a new grid.
                xWideIfFreqResInfo.lValue = ToTwoArrayFloat( xWideIfFreqResInfo_MARSHAL.lValue, _1stDim, _2ndDim );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the zero-beat cancel structure. It forwards the structure and
        /// version with the instance handle.
        /// </summary>
        public bool Set_CalSaBase_ZeroBeatCancel( ZERO_BEAT_CANCEL xZeroBeatCancel, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_ZeroBeatCancel( DCntlInstanceInfo, xZeroBeatCancel, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the zero-beat cancel structure, returning the native boolean and writing the
        /// version back through ref.
        /// </summary>
        public bool Get_CalSaBase_ZeroBeatCancel( ref ZERO_BEAT_CANCEL xZeroBeatCancel, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_ZeroBeatCancel( DCntlInstanceInfo, xZeroBeatCancel, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Takes an array of FIRST_LOCAL_GAIN entries rather than a single structure. The entries
        /// are staged in a FIRST_LOCAL_GAIN_MARSHAL, whose body is created before SetStruct and
        /// deleted once the native call has returned.
        /// </summary>
        public bool Set_CalSaBase_FirstLocalGain( FIRST_LOCAL_GAIN[] x1stLocalGain, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                FIRST_LOCAL_GAIN_MARSHAL x1stLocalGain_MARSHAL = new FIRST_LOCAL_GAIN_MARSHAL();
                // CreateStructBody has to run first, because SetStruct and the native call both
                // work on the body it sets up.
                x1stLocalGain_MARSHAL.CreateStructBody();
                x1stLocalGain_MARSHAL.SetStruct( x1stLocalGain );
                rtn = DCNTL_Set_CalSaBase_FirstLocalGain( DCntlInstanceInfo, x1stLocalGain_MARSHAL, lSaCalVersion );
                // Runs only on the normal path, after the native function has finished with the
                // staged data.
                x1stLocalGain_MARSHAL.DeleteStructBody();
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Creates the marshal body, lets the native getter work on it, and copies the entries out
        /// into a new caller array before deleting the body.
        /// </summary>
        public bool Get_CalSaBase_FirstLocalGain( ref FIRST_LOCAL_GAIN[] x1stLocalGain, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                FIRST_LOCAL_GAIN_MARSHAL x1stLocalGain_MARSHAL = new FIRST_LOCAL_GAIN_MARSHAL();
                x1stLocalGain_MARSHAL.CreateStructBody();
                rtn = DCNTL_Get_CalSaBase_FirstLocalGain( DCntlInstanceInfo, x1stLocalGain_MARSHAL, ref lSaCalVersion );
                // GetStruct assigns the caller's array through out, so any array passed in is
                // replaced. It has to run before DeleteStructBody so the entries are read while
                // the body still exists.
                x1stLocalGain_MARSHAL.GetStruct( out x1stLocalGain );
                x1stLocalGain_MARSHAL.DeleteStructBody();
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Forwards the VATT_VALUE structure and version number to the native setter without
        /// change.
        /// </summary>
        public bool Set_CalSaBase_VAttValue( VATT_VALUE xVAttValue, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_VAttValue( DCntlInstanceInfo, xVAttValue, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for VATT_VALUE, with the shared in/out handling of lSaCalVersion.
        /// </summary>
        public bool Get_CalSaBase_VAttValue( ref VATT_VALUE xVAttValue, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_VAttValue( DCntlInstanceInfo, xVAttValue, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Pass-through setter for the reference clock adjustment structure, handled the same way
        /// as the other simple setters.
        /// </summary>
        public bool Set_CalSaBase_RefClockAdjustValue( REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Set_CalSaBase_RefClockAdjustValue( DCntlInstanceInfo, xRefClockAdjustValue, lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }

        /// <summary>
        /// Getter for the reference clock adjustment structure. As everywhere in this class, a
        /// failure with text is rethrown and a failure without text returns false.
        /// </summary>
        public bool Get_CalSaBase_RefClockAdjustValue( ref REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, ref int lSaCalVersion )
        {
            bool rtn = false;
            try
            {
                rtn = DCNTL_Get_CalSaBase_RefClockAdjustValue( DCntlInstanceInfo, xRefClockAdjustValue, ref lSaCalVersion );
            }
            catch
            {
                IntPtr ptrException = RethrowExceptionClass.GetExceptionString( Marshal.GetExceptionPointers() );
                this.ErrorMessage = Marshal.PtrToStringAnsi( ptrException );
                if( ErrorMessage.Length > 0 )
                {
                    throw NewException( ErrorMessage );
                }
                return false;
            }
            return rtn;
        }
    }
}
