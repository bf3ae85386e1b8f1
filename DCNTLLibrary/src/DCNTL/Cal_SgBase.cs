/*
 * Moves five kinds of SG base calibration compensation tables (amp balance, orthogonal, carrier
 * leak, step attenuation and ALC attenuation) between managed arrays and the native
 * DCntlLibrary.dll, each with a calibration version number. Every Set or Get pair follows one
 * sequence: create a marshal object, call CreateStructBody, fill it with SetStruct or let the
 * native call fill it, read it back with GetStruct, then call DeleteStructBody. The native
 * instance comes from the DCntlInstanceInfo held by the CalCommon base. All methods share one
 * catch pattern that reads the native exception's ANSI message into ErrorMessage and rethrows it
 * as a managed exception.
 */
using System;
using System.Runtime.InteropServices;      // DllImport

namespace DCNTL
{
    namespace Library
    {
        /// <summary>
        /// Holds no state of its own: every method uses DCntlInstanceInfo, ErrorMessage and
        /// NewException from CalCommon, so one object is bound to the one native instance given to
        /// the constructor.
        /// </summary>
        public class Cal_SgBase : CalCommon
        {
            /// <summary>
            /// The Set imports take the marshal object with default marshaling and the version by
            /// value, while each Get import marks its marshal objects [In, Out] as LPStruct and
            /// takes the version by ref, so the native side can hand back both the table contents
            /// and the version.
            /// </summary>
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_CalSgBase_CompAmpBalance(DCNT_INSTANCE_INFO stDCntlInstanceInfo, COMP_AMP_BALANCE_MARSHAL xCompAmpBalance, int lSgCalVersion);
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Get_CalSgBase_CompAmpBalance(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_AMP_BALANCE_MARSHAL xCompAmpBalance, ref int lSgCalVersion);

            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_CalSgBase_CompOrthogonal(DCNT_INSTANCE_INFO stDCntlInstanceInfo, COMP_ORTHOGONAL_MARSHAL xCompOrthogonal, int lSgCalVersion);
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Get_CalSgBase_CompOrthogonal(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_ORTHOGONAL_MARSHAL xCompOrthogonal, ref int lSgCalVersion);

            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_CalSgBase_CompCarrierLeak(DCNT_INSTANCE_INFO stDCntlInstanceInfo, COMP_CARRIER_LEAK_MARSHAL xCompCarrierLeak, int lSgCalVersion);
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Get_CalSgBase_CompCarrierLeak(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_CARRIER_LEAK_MARSHAL xCompCarrierLeak, ref int lSgCalVersion);

            /// <summary>
            /// Step and ALC attenuation take two marshal objects, with the Down table first and the
            /// Up table second, and the public wrappers must keep that argument order.
            /// </summary>
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_CalSgBase_CompStepAtt(DCNT_INSTANCE_INFO stDCntlInstanceInfo, COMP_STEP_ATT_MARSHAL1 xCompStepAtt1, COMP_STEP_ATT_MARSHAL2 xCompStepAtt2, int lSgCalVersion);
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Get_CalSgBase_CompStepAtt(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_STEP_ATT_MARSHAL1 xCompStepAtt1, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_STEP_ATT_MARSHAL2 xCompStepAtt2, ref int lSgCalVersion);

            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_CalSgBase_CompAlcAtt(DCNT_INSTANCE_INFO stDCntlInstanceInfo, COMP_ALC_ATT_MARSHAL1 xCompAlcAtt1, COMP_ALC_ATT_MARSHAL2 xCompAlcAtt2, int lSgCalVersion);
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Get_CalSgBase_CompAlcAtt(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_ALC_ATT_MARSHAL1 xCompAlcAtt1, [In, Out, MarshalAs(UnmanagedType.LPStruct)] COMP_ALC_ATT_MARSHAL2 xCompAlcAtt2, ref int lSgCalVersion);

            // Constructor
            public Cal_SgBase(DCNT_INSTANCE_INFO pDCntlInstanceInfo) : base(pDCntlInstanceInfo)
            {
            }

#region "SG Compensation Amp Balance"
            /// <summary>
            /// Packs seven amp-balance arrays into one marshal object and writes them with
            /// lSgCalVersion. Returns the native success flag, or false when the native call throws
            /// without a message.
            /// </summary>
            public bool Set_CalSgBase_CompAmpBalance(  COMP_AMP_BALANCE[] xCompAmpBalance1
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance2
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance3
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance4
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance5
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance6
                                                     , COMP_AMP_BALANCE[] xCompAmpBalance7
                                                     , int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    // A new marshal object is built on each call, so no table data carries over
                    // from one call to the next.
                    COMP_AMP_BALANCE_MARSHAL xCompAmpBalance = new COMP_AMP_BALANCE_MARSHAL();

                    // CreateStructBody has to come before SetStruct and the native call, because
                    // both of them work on the body it sets up.
                    xCompAmpBalance.CreateStructBody();

                    // The argument order decides which array goes into which slot:
                    // xCompAmpBalance1 goes first and xCompAmpBalance7 last, the same order in
                    // which the Get method hands them back.
                    xCompAmpBalance.SetStruct(xCompAmpBalance1, xCompAmpBalance2, xCompAmpBalance3, xCompAmpBalance4, xCompAmpBalance5, xCompAmpBalance6, xCompAmpBalance7);

                    // The native flag is kept in blRet without being checked, so DeleteStructBody
                    // still runs when the native side reports false.
                    blRet = DCNTL_Set_CalSgBase_CompAmpBalance(DCntlInstanceInfo, xCompAmpBalance, lSgCalVersion);

                    xCompAmpBalance.DeleteStructBody();
                }
                catch
                {
                    // GetExceptionPointers reads the exception currently being handled, and the
                    // RethrowException helper turns it into a pointer to an ANSI message string.
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    // The text is kept in the inherited ErrorMessage, so it can still be read
                    // after the call has returned.
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        // A non-empty message is rethrown as the exception built by NewException,
                        // so callers see the native text rather than a false return.
                        throw NewException(ErrorMessage);
                    }
                    // The false return is reached only when the native failure carries an empty
                    // message.
                    return false;
                }

                return blRet;
            }

            /// <summary>
            /// Reads the seven amp-balance arrays and the stored version back from the native side.
            /// The arrays passed in are never read: each ref parameter goes to GetStruct as out, so
            /// it is replaced by whatever GetStruct produces.
            /// </summary>
            public bool Get_CalSgBase_CompAmpBalance(ref COMP_AMP_BALANCE[] xCompAmpBalance1
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance2
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance3
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance4
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance5
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance6
                                                     , ref COMP_AMP_BALANCE[] xCompAmpBalance7
                                                     , ref int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_AMP_BALANCE_MARSHAL xCompAmpBalance = new COMP_AMP_BALANCE_MARSHAL();

                    xCompAmpBalance.CreateStructBody();

                    // The native call writes the stored version into lSgCalVersion through ref,
                    // and fills the marshal object through its [In, Out] marshaling.
                    blRet = DCNTL_Get_CalSgBase_CompAmpBalance(DCntlInstanceInfo, xCompAmpBalance, ref lSgCalVersion);

                    // GetStruct runs whether blRet is true or false, so after a native failure the
                    // outputs still receive whatever the marshal object holds. Callers should
                    // check the return value before they trust the arrays.
                    xCompAmpBalance.GetStruct(out xCompAmpBalance1, out xCompAmpBalance2, out xCompAmpBalance3, out xCompAmpBalance4, out xCompAmpBalance5, out xCompAmpBalance6, out xCompAmpBalance7);

                    // DeleteStructBody comes last because GetStruct must first copy the data out
                    // of the marshal object.
                    xCompAmpBalance.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }
#endregion

#region "SG Compensation Orthogonal"
            /// <summary>
            /// Follows the same sequence as the amp-balance setter, with seven orthogonal arrays
            /// going into slots 1 to 7 in argument order.
            /// </summary>
            public bool Set_CalSgBase_CompOrthogonal(  COMP_ORTHOGONAL[] xCompOrthogonal1
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal2
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal3
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal4
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal5
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal6
                                                     , COMP_ORTHOGONAL[] xCompOrthogonal7
                                                     , int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_ORTHOGONAL_MARSHAL xCompOrthogonal = new COMP_ORTHOGONAL_MARSHAL();

                    xCompOrthogonal.CreateStructBody();

                    xCompOrthogonal.SetStruct(xCompOrthogonal1, xCompOrthogonal2, xCompOrthogonal3, xCompOrthogonal4, xCompOrthogonal5, xCompOrthogonal6, xCompOrthogonal7);

                    // Returns the native flag unchanged; the body is released afterwards whatever
                    // the result.
                    blRet = DCNTL_Set_CalSgBase_CompOrthogonal(DCntlInstanceInfo, xCompOrthogonal, lSgCalVersion);

                    xCompOrthogonal.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }

            /// <summary>
            /// The reading counterpart of the orthogonal setter. As with amp balance, the incoming
            /// arrays are replaced rather than filled, and the version comes back through ref.
            /// </summary>
            public bool Get_CalSgBase_CompOrthogonal(  ref COMP_ORTHOGONAL[] xCompOrthogonal1
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal2
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal3
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal4
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal5
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal6
                                                     , ref COMP_ORTHOGONAL[] xCompOrthogonal7
                                                     , ref int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_ORTHOGONAL_MARSHAL xCompOrthogonal = new COMP_ORTHOGONAL_MARSHAL();

                    xCompOrthogonal.CreateStructBody();

                    blRet = DCNTL_Get_CalSgBase_CompOrthogonal(DCntlInstanceInfo, xCompOrthogonal, ref lSgCalVersion);

                    // Slots 1 to 7 come back in the same order as the setter packs them, so an
                    // array round-trips through a set followed by a get.
                    xCompOrthogonal.GetStruct(out xCompOrthogonal1, out xCompOrthogonal2, out xCompOrthogonal3, out xCompOrthogonal4, out xCompOrthogonal5, out xCompOrthogonal6, out xCompOrthogonal7);

                    xCompOrthogonal.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }
#endregion

#region "SG Compensation Carrier Leak"
            /// <summary>
            /// Takes only two arrays, Down and Up, which SetStruct packs into one marshal object.
            /// Swapping the arguments swaps the directions stored on the native side.
            /// </summary>
            public bool Set_CalSgBase_CompCarrierLeak(  COMP_CARRIER_LEAK[] xCompCarrierLeakDown
                                                      , COMP_CARRIER_LEAK[] xCompCarrierLeakUp
                                                      , int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_CARRIER_LEAK_MARSHAL xCompCarrierLeak = new COMP_CARRIER_LEAK_MARSHAL();

                    xCompCarrierLeak.CreateStructBody();

                    // Down is the first argument to SetStruct and Up the second, matching the
                    // GetStruct order in the getter.
                    xCompCarrierLeak.SetStruct(xCompCarrierLeakDown, xCompCarrierLeakUp);

                    blRet = DCNTL_Set_CalSgBase_CompCarrierLeak(DCntlInstanceInfo, xCompCarrierLeak, lSgCalVersion);

                    xCompCarrierLeak.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }

            /// <summary>
            /// Reads the Down and Up carrier-leak arrays and the version. Both ref arrays are
            /// replaced through out, even when the native call returns false.
            /// </summary>
            public bool Get_CalSgBase_CompCarrierLeak(  ref COMP_CARRIER_LEAK[] xCompCarrierLeakDown
                                                      , ref COMP_CARRIER_LEAK[] xCompCarrierLeakUp
                                                      , ref int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_CARRIER_LEAK_MARSHAL xCompCarrierLeak = new COMP_CARRIER_LEAK_MARSHAL();

                    xCompCarrierLeak.CreateStructBody();

                    blRet = DCNTL_Get_CalSgBase_CompCarrierLeak(DCntlInstanceInfo, xCompCarrierLeak, ref lSgCalVersion);

                    xCompCarrierLeak.GetStruct(out xCompCarrierLeakDown, out xCompCarrierLeakUp);

                    xCompCarrierLeak.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }
#endregion

#region "SG Compensation StepAtt"
            /// <summary>
            /// Unlike the one-dimensional tables, the two two-dimensional arrays go into two
            /// separate marshal objects: MARSHAL1 takes Down and MARSHAL2 takes Up.
            /// </summary>
            public bool Set_CalSgBase_CompStepAtt(  COMP_STEP_ATT[,] xCompStepAttDown
                                                  , COMP_STEP_ATT[,] xCompStepAttUp
                                                  , int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    // Each object is created and filled before the next one is started, and both
                    // must be ready before the single native call that takes them together.
                    COMP_STEP_ATT_MARSHAL1 xCompStepAtt1 = new COMP_STEP_ATT_MARSHAL1();
                    xCompStepAtt1.CreateStructBody();
                    xCompStepAtt1.SetStruct(xCompStepAttDown);
                    COMP_STEP_ATT_MARSHAL2 xCompStepAtt2 = new COMP_STEP_ATT_MARSHAL2();
                    xCompStepAtt2.CreateStructBody();
                    xCompStepAtt2.SetStruct(xCompStepAttUp);

                    // One native call writes both directions and the version, so Down and Up are
                    // stored together rather than one at a time.
                    blRet = DCNTL_Set_CalSgBase_CompStepAtt(DCntlInstanceInfo, xCompStepAtt1, xCompStepAtt2, lSgCalVersion);
                    // Both bodies are released only after the native call has used them.
                    xCompStepAtt1.DeleteStructBody();
                    xCompStepAtt2.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

   
                return blRet;
            }

            /// <summary>
            /// Reads both step-attenuation tables in one native call, with the version returned
            /// through ref. The ref arrays are replaced, not filled in place.
            /// </summary>
            public bool Get_CalSgBase_CompStepAtt(  ref COMP_STEP_ATT[,] xCompStepAttDown
                                                  , ref COMP_STEP_ATT[,] xCompStepAttUp
                                                  , ref int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_STEP_ATT_MARSHAL1 xCompStepAtt1 = new COMP_STEP_ATT_MARSHAL1();
                    xCompStepAtt1.CreateStructBody();

                    COMP_STEP_ATT_MARSHAL2 xCompStepAtt2 = new COMP_STEP_ATT_MARSHAL2();
                    xCompStepAtt2.CreateStructBody();

                    blRet = DCNTL_Get_CalSgBase_CompStepAtt(DCntlInstanceInfo, xCompStepAtt1, xCompStepAtt2, ref lSgCalVersion);
                    // Down is read from the first object and Up from the second, mirroring the
                    // setter. Both reads happen before either body is deleted.
                    xCompStepAtt1.GetStruct(out xCompStepAttDown);
                    xCompStepAtt2.GetStruct(out xCompStepAttUp);
                    xCompStepAtt1.DeleteStructBody();
                    xCompStepAtt2.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }
#endregion

#region "SG Compensation AlcAtt"
            /// <summary>
            /// The public name says ComAlcAtt while the native export says CompAlcAtt. The flow
            /// matches step attenuation: Down goes into MARSHAL1 and Up into MARSHAL2, and both are
            /// passed together with the version.
            /// </summary>
            public bool Set_CalSgBase_ComAlcAtt(  COMP_ALC_ATT[,] xComAlcAttDown
                                                , COMP_ALC_ATT[,] xComAlcAttUp
                                                , int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_ALC_ATT_MARSHAL1 xCompAlcAtt1 = new COMP_ALC_ATT_MARSHAL1();
                    xCompAlcAtt1.CreateStructBody();
                    xCompAlcAtt1.SetStruct(xComAlcAttDown);
                    COMP_ALC_ATT_MARSHAL2 xCompAlcAtt2 = new COMP_ALC_ATT_MARSHAL2();
                    xCompAlcAtt2.CreateStructBody();
                    xCompAlcAtt2.SetStruct(xComAlcAttUp);

                    // Returns the native flag, and both bodies are then released regardless of its
                    // value.
                    blRet = DCNTL_Set_CalSgBase_CompAlcAtt(DCntlInstanceInfo, xCompAlcAtt1, xCompAlcAtt2, lSgCalVersion);
                    xCompAlcAtt1.DeleteStructBody();
                    xCompAlcAtt2.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }
 
                return blRet;
            }

            /// <summary>
            /// Reads the two ALC attenuation tables and the version, with Down and Up returned in
            /// the same slots the setter uses.
            /// </summary>
            public bool Get_CalSgBase_ComAlcAtt(  ref COMP_ALC_ATT[,] xComAlcAttDown
                                                , ref COMP_ALC_ATT[,] xComAlcAttUp
                                                , ref int lSgCalVersion)
            {
                bool blRet = false;

                try
                {
                    COMP_ALC_ATT_MARSHAL1 xCompAlcAtt1 = new COMP_ALC_ATT_MARSHAL1();
                    xCompAlcAtt1.CreateStructBody();
                    COMP_ALC_ATT_MARSHAL2 xCompAlcAtt2 = new COMP_ALC_ATT_MARSHAL2();
                    xCompAlcAtt2.CreateStructBody();

                    // Both marshal objects must already have their bodies created before the
                    // native call fills them.
                    blRet = DCNTL_Get_CalSgBase_CompAlcAtt(DCntlInstanceInfo, xCompAlcAtt1, xCompAlcAtt2, ref lSgCalVersion);

                    // The output arrays are assigned even when blRet is false, so the return value
                    // must be checked first.
                    xCompAlcAtt1.GetStruct(out xComAlcAttDown);
                    xCompAlcAtt2.GetStruct(out xComAlcAttUp);
                    xCompAlcAtt1.DeleteStructBody();
                    xCompAlcAtt2.DeleteStructBody();
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    ErrorMessage = Marshal.PtrToStringAnsi(intptr);
                    if (ErrorMessage.Length > 0)
                    {
                        throw NewException(ErrorMessage);
                    }
                    return false;
                }

                return blRet;
            }
#endregion

        }
    }
}
