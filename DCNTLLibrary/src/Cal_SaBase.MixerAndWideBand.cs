/*
 * Wraps native DCNTL_* routines that store and read back the spectrum-analyser base calibration
 * tables, most of them as a setter and a matching getter. Every wrapper hands the native routine
 * this object's DCntlInstanceInfo, the table data and an SA cal version number. Setters pass the
 * version in by value, and getters receive it back by ref. Array-of-struct tables travel through a
 * *_MARSHAL helper whose body is created, filled or read, and deleted around the call.
 * Multi-dimensional int tables are flattened with ToOneArray or rebuilt with ToTwoArray, and the
 * remaining tables go to the native routine as they are. Any exception is caught and its text is
 * stored in ErrorMessage; it is then rethrown through NewException when the text is non-empty, or
 * reported as a false return when it is empty.
 */
using System;
using System.Runtime.InteropServices;
using RethrowException;

namespace DCNTL.Library
{
    public partial class Cal_SaBase : CalCommon
    {
        /// <summary>
        /// SA校正情報(スプリアス)に設定を行う
        /// </summary>
        /// <param name="xMixerBiasInfo">  Mixer Bias値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_MixerBiasInfo
            (YTF_MIXER_BIAS_INFO[] xMixerBiasInfo,
             int lSaCalVersion
            )
        {
            // ret receives the native setter's own success flag; the catch block never reads it,
            // because it either throws or returns false by itself.
            bool ret = false;
            // Set only inside the catch block, where it points at the native text describing the
            // exception being handled.
            IntPtr pExceptionMessage;

            try
            {
                // The helper holds the YTF_MIXER_BIAS_INFO array in the form the native setter
                // takes; a fresh one is built per call, so nothing is shared between calls.
                YTF_MIXER_BIAS_INFO_MARSHAL xMixerBiasInfoMarshal = new YTF_MIXER_BIAS_INFO_MARSHAL();
                // The body must exist before SetStruct copies into it, so the order is create,
                // fill, call and then delete.
                xMixerBiasInfoMarshal.CreateStructBody();
                // Copies the caller's entries into the body created above; how a null or wrongly
                // sized array is treated is decided inside SetStruct.
                xMixerBiasInfoMarshal.SetStruct(xMixerBiasInfo);

                // DCntlInstanceInfo is passed to every native routine in this class, so all tables
                // written through one Cal_SaBase object go to the same native instance; the bool
                // returned here becomes the method's result.
                ret = DCNTL_Set_CalSaBase_MixerBiasInfo(this.DCntlInstanceInfo,
                                                        xMixerBiasInfoMarshal,
                                                        lSaCalVersion
                                                       );

                // Releases the helper body once the native setter has returned; it sits inside the
                // try block, so it runs only when the call and the steps before it finished
                // without an exception.
                xMixerBiasInfoMarshal.DeleteStructBody();
            }
            catch
            {
                // Marshal.GetExceptionPointers is called inside the catch so that it refers to the
                // exception currently being handled, and RethrowExceptionClass turns that into a
                // pointer to ANSI text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                // The text is kept in ErrorMessage so the caller can still read it after the
                // method ends; ErrorMessage is written only on this path, so after a successful
                // call it keeps whatever an earlier failure left there.
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // A non-empty message is rethrown and an empty one becomes a false return, so
                // callers must handle both an exception and a false result.
                if (this.ErrorMessage.Length > 0)
                {
                    // The catch block has no exception variable, so only the message text reaches
                    // the new exception built by NewException, not the original exception object.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // With no message there is nothing to rethrow, so the failure looks the same
                    // to the caller as a false result from the native setter.
                    return (false);
                }
            }

            // Returns the native setter's flag unchanged.
            return (ret);

        } // End of 'Set_CalSaBase_MixerBiasInfo' function


        /// <summary>
        /// SA校正情報（スプリアス)を取得する
        /// </summary>
        /// <param name="xMixerBiasInfo">  Mixer Bias値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            取得の成否(成功 -> true、 失敗 -> fale)</returns>
        public bool Get_CalSaBase_MixerBiasInfo
            ( ref YTF_MIXER_BIAS_INFO[] xMixerBiasInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's success flag, which is returned as it is when no exception
            // occurs.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // A fresh helper is built for each read, so data read earlier is never handed to
                // the native getter.
                YTF_MIXER_BIAS_INFO_MARSHAL xMixerBiasInfoMarshal = new YTF_MIXER_BIAS_INFO_MARSHAL();
                // Only the body is created here; no SetStruct is called, so the array the caller
                // passes in is not sent to the native routine, and its reference is simply
                // replaced below.
                xMixerBiasInfoMarshal.CreateStructBody();

                // lSaCalVersion goes by ref so the native getter can report the version number
                // that belongs to the data it returns.
                ret = DCNTL_Get_CalSaBase_MixerBiasInfo(this.DCntlInstanceInfo,
                                                        xMixerBiasInfoMarshal,
                                                        ref lSaCalVersion
                                                       );

                // GetStruct builds a new array from the helper and stores it in the caller's ref
                // variable; it must run after the native call has filled the body and before
                // DeleteStructBody removes it.
                xMixerBiasInfoMarshal.GetStruct(out xMixerBiasInfo);

                // If the native call or GetStruct throws, this line is skipped, and the caller's
                // xMixerBiasInfo keeps the reference it had before the call.
                xMixerBiasInfoMarshal.DeleteStructBody();
            }
            catch
            {
                // The same recovery as in the setters: the pointer to the current exception is
                // turned into native message text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Decides between rethrowing and returning false according to whether any text
                // came back.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message text travels into the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message is reported as a plain false, the same as a failed read
                    // from the native routine.
                    return (false);
                }
            }

            // Returns the native getter's flag; xMixerBiasInfo and lSaCalVersion hold the data
            // read back.
            return (ret);

        } // End of 'Get_CalSaBase_MixerBiasInfo' function


        /// <summary>
        /// SA校正情報(スプリアス)に設定を行う
        /// </summary>
        /// <param name="xPreselectorValue"> Preselector値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_PreselectorValue
            ( YTF_PRESELECTOR_VALUE[] xPreselectorValue,
              int lSaCalVersion
            )
        {
            // The native setter's result is stored here and becomes the method's return value.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The YTF_PRESELECTOR_VALUE array is sent through its own marshal helper, which
                // follows the same create, fill, call and delete sequence as the mixer-bias table.
                YTF_PRESELECTOR_VALUE_MARSHAL xPreselectorValueMarshal = new YTF_PRESELECTOR_VALUE_MARSHAL();
                // Allocates the body that SetStruct fills on the next line; calling SetStruct
                // first would leave it nothing to copy into.
                xPreselectorValueMarshal.CreateStructBody();
                // Copies the caller's preselector entries into the helper body.
                xPreselectorValueMarshal.SetStruct(xPreselectorValue);

                // Writes the preselector table for this instance under the version number given by
                // the caller.
                ret = DCNTL_Set_CalSaBase_PreselectorValue(this.DCntlInstanceInfo,
                                                           xPreselectorValueMarshal,
                                                           lSaCalVersion
                                                          );

                // Discards the helper body after the native call; it is reached only on the normal
                // path through the try block.
                xPreselectorValueMarshal.DeleteStructBody();
            }
            catch
            {
                // Native message text for the exception being handled is fetched here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                // Stored on the object so it stays readable after the throw or the false return.
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Non-empty text means the failure is rethrown; empty text means it is reported as
                // false.
                if (this.ErrorMessage.Length > 0)
                {
                    // The rethrown exception carries the message text only.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // The caller sees the same false as a native refusal.
                    return (false);
                }
            }

            // Passes the native result straight back.
            return (ret);

        } // End of 'Set_CalSaBase_PreselectorValue' function


        /// <summary>
        /// SA校正情報（スプリアス)を取得する
        /// </summary>
        /// <param name="xPreselectorValue"> Preselector値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            取得の成否(成功 -> true、 失敗 -> fale)</returns>
        public bool Get_CalSaBase_PreselectorValue
            ( ref YTF_PRESELECTOR_VALUE[] xPreselectorValue,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's flag for the preselector table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // A new helper per call, so each read starts from an empty body.
                YTF_PRESELECTOR_VALUE_MARSHAL xPreselectorValueMarshal = new YTF_PRESELECTOR_VALUE_MARSHAL();
                // The body gives the native getter storage to write into; the caller's incoming
                // array is not copied in.
                xPreselectorValueMarshal.CreateStructBody();

                // The native getter fills the helper and writes the stored version number into
                // lSaCalVersion.
                ret = DCNTL_Get_CalSaBase_PreselectorValue(this.DCntlInstanceInfo,
                                                           xPreselectorValueMarshal,
                                                           ref lSaCalVersion
                                                          );

                // Replaces the caller's array reference with one built from the filled helper; it
                // must come before DeleteStructBody.
                xPreselectorValueMarshal.GetStruct(out xPreselectorValue);

                // Skipped when an exception occurs, in which case xPreselectorValue keeps the
                // reference the caller passed in.
                xPreselectorValueMarshal.DeleteStructBody();
            }
            catch
            {
                // The exception text is retrieved while the exception is still the current one
                // inside the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Picks between an exception and false by message length.
                if (this.ErrorMessage.Length > 0)
                {
                    // Raises the new exception built from the stored message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // With no text the read is reported as failed by returning false.
                    return (false);
                }
            }

            // The result is true or false as reported by the native getter.
            return (ret);

        } // End of 'Get_CalSaBase_PreselectorValue' function


        /// <summary>
        /// Set_CalSaBase_VAttErrorInfo
        /// </summary>
        /// <param name="xVAttErrorInfo">  VAttenuator誤差情報</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_VAttErrorInfo
            ( VATT_ERROR xVAttErrorInfo,
              int lSaCalVersion
            )
        {
            // ret carries the native setter's success flag for the attenuator error table.
            bool ret = false;
            IntPtr pExceptionMessage;

            // It is changed from int[4,32] -> int[1,128].
            int lNum1st = 4;
            // The managed table is [4,32], and 4 × 32 = 128 is the length of the flat array the
            // native setter takes; these two numbers must match the shape of
            // xVAttErrorInfo.lValue.
            int lNum2nd = 32;

            // ToOneArray runs inside the try, so an exception from flattening is handled the same
            // way as one from the native call.
            try
            {
                // This helper has no CreateStructBody step; its single array field is assigned
                // directly on the next line.
                VATT_ERROR_MARSHAL xVAttErrorInfoMarshal = new VATT_ERROR_MARSHAL();

                // Flattens the 4 × 32 table into one 128-element array; the element order is the
                // one ToOneArray produces, and ToTwoArray in the getter must undo that same order.
                xVAttErrorInfoMarshal.lValue = ToOneArray(xVAttErrorInfo.lValue, lNum1st, lNum2nd);

                // Sends the flattened table and version number; no helper body has to be deleted
                // afterwards.
                ret = DCNTL_Set_CalSaBase_VAttErrorInfo(this.DCntlInstanceInfo,
                                                        xVAttErrorInfoMarshal,
                                                        lSaCalVersion
                                                       );
            }
            catch
            {
                // Same recovery path as the other setters: the native message for the current
                // exception is fetched.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Non-empty text leads to a rethrow, and empty text leads to false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message text is carried into the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message is reported as a plain failure.
                    return (false);
                }
            }

            // Returns what the native setter reported.
            return (ret);
        }


        /// <summary>
        /// Get_CalSaBase_VAttErrorInfo
        /// </summary>
        /// <param name="xVAttErrorInfo">  VAttenuator誤差情報</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_VAttErrorInfo
            ( ref VATT_ERROR xVAttErrorInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the attenuator error table.
            bool ret = false;
            IntPtr pExceptionMessage;

            // It is changed from int[4,32] into int[1,128].
            int lNum1st = 4;
            int lNum2nd = 32;   // lNum1st * lNum2nd is a total array size.

            try
            {
                // A fresh helper per read; its lValue is given storage on the next line.
                VATT_ERROR_MARSHAL xVAttErrorInfoMarshal = new VATT_ERROR_MARSHAL();

                // This line is a same meaning as xxxxxxx.CreateStructBody().
                xVAttErrorInfoMarshal.lValue = new int[lNum1st * lNum2nd];

                // The code reads lValue afterwards, so it relies on the native getter writing its
                // values into the 128-element array allocated above.
                ret = DCNTL_Get_CalSaBase_VAttErrorInfo(this.DCntlInstanceInfo,
                                                        xVAttErrorInfoMarshal,
                                                        ref lSaCalVersion
                                                       );

                // ToTwoArray rebuilds the [4,32] layout from the 128 flat values; because
                // xVAttErrorInfo is passed by ref, the assignment to its lValue field is seen by
                // the caller.
                xVAttErrorInfo.lValue = ToTwoArray(xVAttErrorInfoMarshal.lValue, lNum1st, lNum2nd);
            }
            catch
            {
                // The text for the exception being handled is obtained here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses between a rethrow and false.
                if (this.ErrorMessage.Length > 0)
                {
                    // The original exception object is dropped and only its message travels on.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // On an empty message, xVAttErrorInfo.lValue is left as the caller passed it
                    // if the failure came before the line that rebuilds it.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// SA校正情報(スプリアス)に設定を行う
        /// </summary>
        /// <param name="xMixerBias2Info">  Mixer Bias値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_MixerBias2Info
            (YTF_MIXER_BIAS2_INFO[] xMixerBias2Info,
             int lSaCalVersion
            )
        {
            // Holds the native setter's result for the second mixer-bias table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // YTF_MIXER_BIAS2_INFO has its own marshal helper but follows the same sequence as
                // the first mixer-bias table.
                YTF_MIXER_BIAS2_INFO_MARSHAL xMixerBias2InfoMarshal = new YTF_MIXER_BIAS2_INFO_MARSHAL();
                // Creates the body before SetStruct fills it.
                xMixerBias2InfoMarshal.CreateStructBody();
                // Copies the caller's array of second mixer-bias entries into the helper body.
                xMixerBias2InfoMarshal.SetStruct(xMixerBias2Info);

                // Writes the table under the given version number for this instance.
                ret = DCNTL_Set_CalSaBase_MixerBias2Info(this.DCntlInstanceInfo,
                                                         xMixerBias2InfoMarshal,
                                                         lSaCalVersion
                                                        );

                // Removes the helper body on the normal path only.
                xMixerBias2InfoMarshal.DeleteStructBody();
            }
            catch
            {
                // Native text describing the current exception is fetched here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows when there is text and returns false when there is none.
                if (this.ErrorMessage.Length > 0)
                {
                    // Builds the exception from the message alone.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Returns false when no message came back.
                    return (false);
                }
            }

            // Returns the native setter's flag.
            return (ret);

        } // End of 'Set_CalSaBase_MixerBias2Info' function


        /// <summary>
        /// SA校正情報（スプリアス)を取得する
        /// </summary>
        /// <param name="xMixerBias2Info">  Mixer Bias値</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>            取得の成否(成功 -> true、 失敗 -> fale)</returns>
        public bool Get_CalSaBase_MixerBias2Info
            ( ref YTF_MIXER_BIAS2_INFO[] xMixerBias2Info,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the second mixer-bias table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // A new helper for this read only.
                YTF_MIXER_BIAS2_INFO_MARSHAL xMixerBias2InfoMarshal = new YTF_MIXER_BIAS2_INFO_MARSHAL();
                // Only storage is prepared here; no caller data is copied in.
                xMixerBias2InfoMarshal.CreateStructBody();

                // The native getter fills the helper and the version number.
                ret = DCNTL_Get_CalSaBase_MixerBias2Info(this.DCntlInstanceInfo,
                                                         xMixerBias2InfoMarshal,
                                                         ref lSaCalVersion
                                                        );

                // Must run after the native getter and before the body is deleted; it gives the
                // caller a newly built array through the ref parameter.
                xMixerBias2InfoMarshal.GetStruct(out xMixerBias2Info);

                // Not reached on an exception, so xMixerBias2Info then keeps its previous
                // reference.
                xMixerBias2InfoMarshal.DeleteStructBody();
            }
            catch
            {
                // The exception text is read while still inside the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text present means the exception is rethrown, and no text means false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows using the stored message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Reports the failure as false.
                    return (false);
                }
            }

            // Returns the native getter's result.
            return (ret);

        } // End of 'Get_CalSaBase_MixerBias2Info' function


        /// <summary>
        /// Set_CalSaBase_OptVAttErrorInfo
        /// </summary>
        /// <param name="xOptVAttErrorInfo">  オプション固有のVAttenuator誤差情報</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_OptVAttErrorInfo
            ( OPT_VATT_ERROR xOptVAttErrorInfo,
              int lSaCalVersion
            )
        {
            // From here on, most tables are passed to the native routine directly, without a
            // marshal helper or array reshaping.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The option-specific attenuator error table is passed as it is, together with the
                // version number.
                ret = DCNTL_Set_CalSaBase_OptVAttErrorInfo(this.DCntlInstanceInfo,
                                                           xOptVAttErrorInfo,
                                                           lSaCalVersion
                                                          );
            }
            catch
            {
                // Fetches the native message for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // A rethrow or false, depending on whether any text came back.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message text survives into the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives a plain false.
                    return (false);
                }
            }

            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// Get_CalSaBase_OptVAttErrorInfo
        /// </summary>
        /// <param name="xOptVAttErrorInfo">  オプション固有のVAttenuator誤差情報</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_OptVAttErrorInfo
            ( ref OPT_VATT_ERROR xOptVAttErrorInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the option-specific attenuator table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // xOptVAttErrorInfo is handed to the native routine without ref on this call,
                // while lSaCalVersion goes by ref so the stored version number comes back.
                ret = DCNTL_Get_CalSaBase_OptVAttErrorInfo(this.DCntlInstanceInfo,
                                                           xOptVAttErrorInfo,
                                                           ref lSaCalVersion
                                                          );
            }
            catch
            {
                // The current exception's text is obtained here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow, and no text means false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Throws a new exception carrying the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Returns false when no message is available.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// Set_CalSaBase_WideIfErrorValue
        /// </summary>
        /// <param name="xWideIfErrorValue">  WideIF補正情報（各BW毎に固有な補正情報）</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_WideIfErrorValue
            ( WIDE_IF_ERROR_VALUE xWideIfErrorValue,
              int lSaCalVersion
            )
        {
            // Holds the native setter's result for the wide IF error table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sends the wide IF table directly with the version number, using no helper.
                ret = DCNTL_Set_CalSaBase_WideIfErrorValue(this.DCntlInstanceInfo,
                                                           xWideIfErrorValue,
                                                           lSaCalVersion
                                                          );
            }
            catch
            {
                // Message retrieval for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Selects between rethrowing and returning false.
                if (this.ErrorMessage.Length > 0)
                {
                    // The new exception carries the message text only.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message becomes a false return.
                    return (false);
                }
            }

            // Returns what the native setter reported.
            return (ret);
        }


        /// <summary>
        /// Get_CalSaBase_WideIfErrorValue
        /// </summary>
        /// <param name="xWideIfErrorValue">  WideIF補正情報（各BW毎に固有な補正情報）</param>
        /// <param name="lSaCalVersion">   SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_WideIfErrorValue
            ( ref WIDE_IF_ERROR_VALUE xWideIfErrorValue,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the wide IF table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The table object goes to the native routine as is, and the version number comes
                // back by ref.
                ret = DCNTL_Get_CalSaBase_WideIfErrorValue(this.DCntlInstanceInfo,
                                                           xWideIfErrorValue,
                                                           ref lSaCalVersion
                                                          );
            }
            catch
            {
                // The native message text is read inside the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses a rethrow or false by message length.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message is propagated.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Failure without text is reported as false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0LRefPAmpFreqResInfo">   CAL_BAND0L_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_CalBand0LRefPAmpFreqResInfo
            ( CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the Band0L reference table that uses the
            // CAL_BAND0L_REF_FREQ_RES_INFO type.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sends the table directly under the caller's version number.
                ret = DCNTL_Set_CalSaBase_CalBand0LRefPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                      xCalBand0LRefPAmpFreqResInfo,
                                                                      lSaCalVersion
                                                                     );
            }
            catch
            {
                // Fetches the text for the current exception.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrow or false, as in the other wrappers.
                if (this.ErrorMessage.Length > 0)
                {
                    // The message text becomes the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }

            // Returns the native setter's flag.
            return (ret);
        }


        /// <summary>
        /// Get_CalSaBase_CalBand0LRefPAmpFreqResInfo
        /// </summary>
        /// <param name="xCalBand0LRefPAmpFreqResInfo">   CAL_BAND0L_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_CalBand0LRefPAmpFreqResInfo
            ( ref CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the same Band0L table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The version number is returned by ref next to the table object.
                ret = DCNTL_Get_CalSaBase_CalBand0LRefPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                      xCalBand0LRefPAmpFreqResInfo,
                                                                      ref lSaCalVersion
                                                                     );
            }
            catch
            {
                // The exception text is obtained inside the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows only when text came back.
                if (this.ErrorMessage.Length > 0)
                {
                    // The original exception object is not kept.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Without text the method reports false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0RefPAmpFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_CalBand0RefPampFreqResInfo
            ( CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the CAL_BAND0_REF_FREQ_RES_INFO table; the same type is
            // also used by the CalWideBand0 and CalSaCal Band0 wrappers further down.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The native routine chosen by name decides which stored table receives this data;
                // the type alone does not tell them apart.
                ret = DCNTL_Set_CalSaBase_CalBand0RefPampFreqResInfo(this.DCntlInstanceInfo,
                                                                     xCalBand0RefPAmpFreqResInfo,
                                                                     lSaCalVersion
                                                                    );
            }
            catch
            {
                // Native message retrieval for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow, and none means false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the stored message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives a false return.
                    return (false);
                }
            }

            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// Get_CalSaBase_CalBand0RefPampFreqResInfo
        /// </summary>
        /// <param name="xCalBand0RefPAmpFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_CalBand0RefPampFreqResInfo
            ( ref CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for this Band0 table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads through the routine named for this table; the version number comes back by
                // ref.
                ret = DCNTL_Get_CalSaBase_CalBand0RefPampFreqResInfo(this.DCntlInstanceInfo,
                                                                     xCalBand0RefPAmpFreqResInfo,
                                                                     ref lSaCalVersion
                                                                    );
            }
            catch
            {
                // Fetches the current exception's message.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows or returns false according to whether there is text.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message reaches the caller's handler.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // False when no message exists.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// Wide BandO
        /// </summary>
        /// <param name="xWideBand0FreqResInfo">   BAND0_FREQ_RESINFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_WideBand0FreqResInfo
            ( BAND0_FREQ_RESINFO xWideBand0FreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the native setter's result for the wide Band0 table of type
            // BAND0_FREQ_RESINFO.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The table is passed as it is with the version number.
                ret = DCNTL_Set_CalSaBase_WideBand0FreqResInfo(this.DCntlInstanceInfo,
                                                               xWideBand0FreqResInfo,
                                                               lSaCalVersion
                                                              );
            }
            catch
            {
                // The exception text is retrieved here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // A rethrow when text is present.
                if (this.ErrorMessage.Length > 0)
                {
                    // The message is wrapped in the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Otherwise a false return.
                    return (false);
                }
            }

            // Returns the native result.
            return (ret);
        }


        /// <summary>
        /// Wide BandO
        /// </summary>
        /// <param name="xWideBand0FreqResInfo">   BAND0_FREQ_RESINFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_WideBand0FreqResInfo
            ( ref BAND0_FREQ_RESINFO xWideBand0FreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the wide Band0 table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The stored version number comes back through lSaCalVersion.
                ret = DCNTL_Get_CalSaBase_WideBand0FreqResInfo(this.DCntlInstanceInfo,
                                                               xWideBand0FreqResInfo,
                                                               ref lSaCalVersion
                                                              );
            }
            catch
            {
                // Fetches the message for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses between a rethrow and false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the text is passed on.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Empty text leads to false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// Wide BandO
        /// </summary>
        /// <param name="xWideBand0PampFreqResInfo">  BAND0_PAMP_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_WideBand0PAmpFreqResInfo
            ( BAND0_PAMP_FREQ_RES_INFO xWideBand0PampFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the BAND0_PAMP_FREQ_RES_INFO table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sent directly with the version number, with no reshaping.
                ret = DCNTL_Set_CalSaBase_WideBand0PAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                   xWideBand0PampFreqResInfo,
                                                                   lSaCalVersion
                                                                  );
            }
            catch
            {
                // The exception text is retrieved in the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow.
                if (this.ErrorMessage.Length > 0)
                {
                    // The new exception carries the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // No text means false.
                    return (false);
                }
            }

            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// Wide BandO
        /// </summary>
        /// <param name="xWideBand0PampFreqResInfo">   BAND0_PAMP_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_WideBand0PAmpFreqResInfo
            ( ref BAND0_PAMP_FREQ_RES_INFO xWideBand0PampFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the BAND0_PAMP_FREQ_RES_INFO table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table; the version number comes back by ref.
                ret = DCNTL_Get_CalSaBase_WideBand0PAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                   xWideBand0PampFreqResInfo,
                                                                   ref lSaCalVersion
                                                                  );
            }
            catch
            {
                // Message retrieval for the current exception.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // A rethrow or false, by message length.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the message only.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Returns false without a message.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// Wide BandOLの基準周波数での補正値
        /// </summary>
        /// <param name="xCalWideBand0RefFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_CalWideBand0RefFreqResInfo
            ( CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the wide Band0 reference table, which uses the same
            // CAL_BAND0_REF_FREQ_RES_INFO type as the Band0 wrappers above.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The routine named for the wide table is what keeps this data apart from the
                // Band0 table of the same type.
                ret = DCNTL_Set_CalSaBase_CalWideBand0RefFreqResInfo(this.DCntlInstanceInfo,
                                                                     xCalWideBand0RefFreqResInfo,
                                                                     lSaCalVersion
                                                                    );
            }
            catch
            {
                // Fetches the exception text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows when there is text.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message is carried over.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // False when there is no text.
                    return (false);
                }
            }

            // Returns the native setter's flag.
            return (ret);
        }


        /// <summary>
        /// Wide BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalWideBand0RefFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_CalWideBand0RefFreqResInfo
            ( ref CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the wide Band0 reference table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads through the wide-table routine, with the version number returned by ref.
                ret = DCNTL_Get_CalSaBase_CalWideBand0RefFreqResInfo(this.DCntlInstanceInfo,
                                                                     xCalWideBand0RefFreqResInfo,
                                                                     ref lSaCalVersion
                                                                    );
            }
            catch
            {
                // The exception text is read while still inside the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses a rethrow or false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the stored message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// Wide BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalWideBand0RefPAmpFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_CalWideBand0RefPAmpFreqResInfo
            ( CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the wide Band0 reference table for the PAmp variant,
            // which is again of type CAL_BAND0_REF_FREQ_RES_INFO.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sent through the PAmp-specific wide routine with the version number.
                ret = DCNTL_Set_CalSaBase_CalWideBand0RefPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                         xCalWideBand0RefPAmpFreqResInfo,
                                                                         lSaCalVersion
                                                                        );
            }
            catch
            {
                // Fetches the message for the current exception.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow, and none means false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message reaches the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Reports false without a message.
                    return (false);
                }
            }

            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// Wide BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalWideBand0RefPAmpFreqResInfo">   CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_CalWideBand0RefPAmpFreqResInfo
            ( ref CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the PAmp wide reference table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the PAmp wide table; the version number comes back by ref.
                ret = DCNTL_Get_CalSaBase_CalWideBand0RefPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                                         xCalWideBand0RefPAmpFreqResInfo,
                                                                         ref lSaCalVersion
                                                                        );
            }
            catch
            {
                // The exception text is retrieved here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrow or false by message length.
                if (this.ErrorMessage.Length > 0)
                {
                    // Raises the new exception from the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// ゼロビートキャンセル補正値
        /// </summary>
        /// <param name="xPAmpZeroBeatCancel">    ゼロビートキャンセル補正値（二次）</param>
        /// <param name="lSaCalVersion">          SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaBase_PAmpZeroBeatCancel
            ( ZERO_BEAT_CANCEL xPAmpZeroBeatCancel,
              int lSaCalVersion
            )
        {
            // Holds the native setter's result for the ZERO_BEAT_CANCEL table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The table goes to the native routine directly with the version number.
                ret = DCNTL_Set_CalSaBase_PAmpZeroBeatCancel(this.DCntlInstanceInfo,
                                                             xPAmpZeroBeatCancel,
                                                             lSaCalVersion
                                                            );
            }
            catch
            {
                // Native message retrieval for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the text is passed on.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Otherwise the method returns false.
                    return (false);
                }
            }

            // Returns the native setter's flag.
            return (ret);
        }


        /// <summary>
        /// ゼロビートキャンセル補正値
        /// </summary>
        /// <param name="xPAmpZeroBeatCancel">    ゼロビートキャンセル補正値（二次）</param>
        /// <param name="lSaCalVersion">          SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaBase_PAmpZeroBeatCancel
            ( ref ZERO_BEAT_CANCEL xPAmpZeroBeatCancel,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the zero-beat table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table, with the version number returned through lSaCalVersion.
                ret = DCNTL_Get_CalSaBase_PAmpZeroBeatCancel(this.DCntlInstanceInfo,
                                                             xPAmpZeroBeatCancel,
                                                             ref lSaCalVersion
                                                            );
            }
            catch
            {
                // Fetches the current exception's text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses between a rethrow and false.
                if (this.ErrorMessage.Length > 0)
                {
                    // The message becomes the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // No text means false.
                    return (false);
                }
            }

            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0LRefFreqResInfo">   CAL_BAND0L_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCal_CalBand0LRefFreqResInfo
            ( CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo,
              int lSaCalVersion
            )
        {
            // From here, the wrappers call the DCNTL_*_CalSaCal_* routines, which are distinct
            // from the CalSaBase routines even when the table type is the same.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // CAL_BAND0L_REF_FREQ_RES_INFO is also written by
                // Set_CalSaBase_CalBand0LRefPAmpFreqResInfo; this call goes to a different native
                // routine.
                ret = DCNTL_Set_CalSaCal_CalBand0LRefFreqResInfo(this.DCntlInstanceInfo,
                                                                 xCalBand0LRefFreqResInfo,
                                                                 lSaCalVersion
                                                                );
            }
            catch
            {
                // The exception text is fetched here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows when text is present.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message is carried.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Returns false without text.
                    return (false);
                }
            }


            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0LRefFreqResInfo">   CAL_BAND0L_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaCal_CalBand0LRefFreqResInfo
            ( ref CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the CalSaCal Band0L table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table; the version number comes back by ref.
                ret = DCNTL_Get_CalSaCal_CalBand0LRefFreqResInfo(this.DCntlInstanceInfo,
                                                                 xCalBand0LRefFreqResInfo,
                                                                 ref lSaCalVersion
                                                                );
            }
            catch
            {
                // Fetches the message for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrow or false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }


            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0RefFreqResInfo">    CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCal_CalBand0RefFreqResInfo
            ( CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the CalSaCal Band0 table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sends the table directly with the version number.
                ret = DCNTL_Set_CalSaCal_CalBand0RefFreqResInfo(this.DCntlInstanceInfo,
                                                                xCalBand0RefFreqResInfo,
                                                                lSaCalVersion
                                                               );
            }
            catch
            {
                // Native message retrieval.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow.
                if (this.ErrorMessage.Length > 0)
                {
                    // The message is wrapped in the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // No text means false.
                    return (false);
                }
            }


            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// BandO,BandOL の基準周波数での補正値
        /// </summary>
        /// <param name="xCalBand0RefFreqResInfo">    CAL_BAND0_REF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaCal_CalBand0RefFreqResInfo
            ( ref CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the CalSaCal Band0 table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The version number comes back by ref.
                ret = DCNTL_Get_CalSaCal_CalBand0RefFreqResInfo(this.DCntlInstanceInfo,
                                                                xCalBand0RefFreqResInfo,
                                                                ref lSaCalVersion
                                                               );
            }
            catch
            {
                // Fetches the exception text in the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses a rethrow or false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the text is propagated.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Returns false without a message.
                    return (false);
                }
            }


            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// CAL_PAMP_FREQ_RES_INFO
        /// </summary>
        /// <param name="xCalPAmpFreqResInfo">    CAL_PAMP_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCal_CalPAmpFreqResInfo
            ( CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the CAL_PAMP_FREQ_RES_INFO table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Passed directly with the version number.
                ret = DCNTL_Set_CalSaCal_CalPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                            xCalPAmpFreqResInfo,
                                                            lSaCalVersion
                                                           );
            }
            catch
            {
                // Retrieves the current exception's message.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the message only.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }


            // Returns the native setter's flag.
            return (ret);
        }


        /// <summary>
        /// CAL_PAMP_FREQ_RES_INFO
        /// </summary>
        /// <param name="xCalPAmpFreqResInfo">    CAL_PAMP_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaCal_CalPAmpFreqResInfo
            ( ref CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the CAL_PAMP_FREQ_RES_INFO table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table; the version number returns by ref.
                ret = DCNTL_Get_CalSaCal_CalPAmpFreqResInfo(this.DCntlInstanceInfo,
                                                            xCalPAmpFreqResInfo,
                                                            ref lSaCalVersion
                                                           );
            }
            catch
            {
                // Fetches the exception text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrow or false by message length.
                if (this.ErrorMessage.Length > 0)
                {
                    // The message becomes the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // No text means false.
                    return (false);
                }
            }


            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// IF_STEP_AMP_ERR_INFO
        /// </summary>
        /// <param name="xCalIfStepAmpErrInfo">   IF_STEP_AMP_ERR_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCal_IfStepAmpErrInfo
            ( IF_STEP_AMP_ERR_INFO xCalIfStepAmpErrInfo,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the IF_STEP_AMP_ERR_INFO table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // The table is passed as it is under the given version number.
                ret = DCNTL_Set_CalSaCal_IfStepAmpErrInfo(this.DCntlInstanceInfo,
                                                          xCalIfStepAmpErrInfo,
                                                          lSaCalVersion
                                                         );
            }
            catch
            {
                // Native message retrieval for the current exception.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrows when text is present.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message is carried forward.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // Otherwise false.
                    return (false);
                }
            }


            // Returns the native setter's result.
            return (ret);
        }


        /// <summary>
        /// IF_STEP_AMP_ERR_INFO
        /// </summary>
        /// <param name="xCalIfStepAmpErrInfo">   IF_STEP_AMP_ERR_INFO</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaCal_IfStepAmpErrInfo
            ( ref IF_STEP_AMP_ERR_INFO xCalIfStepAmpErrInfo,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the IF step amp table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table, with the version number returned by ref.
                ret = DCNTL_Get_CalSaCal_IfStepAmpErrInfo(this.DCntlInstanceInfo,
                                                          xCalIfStepAmpErrInfo,
                                                          ref lSaCalVersion
                                                         );
            }
            catch
            {
                // Fetches the message in the catch.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Chooses between a rethrow and false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the stored message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message gives false.
                    return (false);
                }
            }


            // Returns the native getter's flag.
            return (ret);
        }


        /// <summary>
        /// PRE_FILTER_SW_DEVIATION
        /// </summary>
        /// <param name="xPreFilterSwDeviation">  PRE_FILTER_SW_DEVIATION</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCal_PreFilterSwDeviation
            ( PRE_FILTER_SW_DEVIATION xPreFilterSwDeviation,
              int lSaCalVersion
            )
        {
            // Holds the result of writing the PRE_FILTER_SW_DEVIATION table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Sent directly with the version number.
                ret = DCNTL_Set_CalSaCal_PreFilterSwDeviation(this.DCntlInstanceInfo,
                                                              xPreFilterSwDeviation,
                                                              lSaCalVersion
                                                             );
            }
            catch
            {
                // Retrieves the exception text.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow.
                if (this.ErrorMessage.Length > 0)
                {
                    // The new exception carries only the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // No text means false.
                    return (false);
                }
            }


            // Returns the native setter's flag.
            return (ret);
        }


        /// <summary>
        /// PRE_FILTER_SW_DEVIATION
        /// </summary>
        /// <param name="xPreFilterSwDeviation">  PRE_FILTER_SW_DEVIATION</param>
        /// <param name="lSaCalVersion">              SA cal version 番号</param>
        /// <returns>取得の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Get_CalSaCal_PreFilterSwDeviation
            ( ref PRE_FILTER_SW_DEVIATION xPreFilterSwDeviation,
              ref int lSaCalVersion
            )
        {
            // Holds the native getter's result for the pre-filter deviation table.
            bool ret = false;
            IntPtr pExceptionMessage;

            try
            {
                // Reads the table; the version number comes back by ref.
                ret = DCNTL_Get_CalSaCal_PreFilterSwDeviation(this.DCntlInstanceInfo,
                                                              xPreFilterSwDeviation,
                                                              ref lSaCalVersion
                                                             );
            }
            catch
            {
                // Fetches the message for the exception being handled.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Rethrow or false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Rethrows with the message.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // False without a message.
                    return (false);
                }
            }


            // Returns the native getter's flag.
            return (ret);
        }



        /// <summary>
        /// IF_FREQ_RES_INFO
        /// </summary>
        /// <param name="xIfFreqResInfo">    IF_FREQ_RES_INFO</param>
        /// <param name="lSaCalVersion">         SA cal version 番号</param>
        /// <returns>設定の成否(成功 -> true、 失敗 -> false)</returns>
        public bool Set_CalSaCale_IfFreqResInfo
            ( IF_FREQ_RES_INFO xIfFreqResInfo,
              int lSaCalVersion
            )
        {
            // Holds the native setter's result for the IF frequency response table, which is
            // rebuilt into a flat marshal form before the call.
            bool ret = false;
            IntPtr pExceptionMessage;

            // It is changed from int[11, 3, 402] contiguous -> int[1, 13266] contiguous.
            int lNum1st = 11;       //lNum1st * lNum2nd * lNum3rd is a total array size.
            // Each bandwidth's value table is [11,3,402], giving 11 × 3 × 402 = 13266 ints once
            // flattened.
            int lNum2nd = 3;
            // The same three dimensions are used for all three bandwidth arrays below, so each
            // array passed in must have that shape.
            int lNum3rd = 402;

            // The field copies and flattening run inside the try, so an exception while reshaping
            // is reported like a native failure.
            try
            {
                // The marshal form is filled field by field below; there is no CreateStructBody or
                // DeleteStructBody step for it.
                IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfoMarshal = new IF_FREQ_RES_INFO_MARSHAL();

                // The three gain fields and lCoeffNum are copied as they are; only the value
                // tables need reshaping.
                xIfFreqResInfoMarshal.lBW25MHzGain = xIfFreqResInfo.lBW25MHzGain;
                xIfFreqResInfoMarshal.lBW30MHzGain = xIfFreqResInfo.lBW30MHzGain;
                xIfFreqResInfoMarshal.lBW40MHzGain = xIfFreqResInfo.lBW40MHzGain;
                // lCoeffNum is copied unchanged with the gains.
                xIfFreqResInfoMarshal.lCoeffNum = xIfFreqResInfo.lCoeffNum;

                // Flattens the 25 MHz table to 13266 values; ToOneArray decides the element order.
                xIfFreqResInfoMarshal.lBW25MValue = ToOneArray(xIfFreqResInfo.lBW25MValue, lNum1st, lNum2nd, lNum3rd);
                // The 30 MHz table is flattened with the same dimensions.
                xIfFreqResInfoMarshal.lBW30MValue = ToOneArray(xIfFreqResInfo.lBW30MValue, lNum1st, lNum2nd, lNum3rd);
                // The 40 MHz table is flattened as well, so the three flat arrays carry 3 × 13266
                // = 39798 ints in total.
                xIfFreqResInfoMarshal.lBW40MValue = ToOneArray(xIfFreqResInfo.lBW40MValue, lNum1st, lNum2nd, lNum3rd);

                // Sends the reshaped table and version number through the CalSaCal IF frequency
                // response routine.
                ret = DCNTL_Set_CalSaCal_IfFreqResInfo(this.DCntlInstanceInfo,
                                                       xIfFreqResInfoMarshal,
                                                       lSaCalVersion
                                                      );
            }
            catch
            {
                // The exception text for this call is fetched here.
                pExceptionMessage = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                this.ErrorMessage = Marshal.PtrToStringAnsi(pExceptionMessage);
                // Text means a rethrow, and none means false.
                if (this.ErrorMessage.Length > 0)
                {
                    // Only the message reaches the new exception.
                    throw NewException(this.ErrorMessage);
                }
                else
                {
                    // An empty message is reported as false.
                    return (false);
                }
            }


            // Returns the native setter's result.
            return (ret);
        }        



    } // End of 'Cal_SaBase' class
} // End of 'DCNTL.Library' namespace
