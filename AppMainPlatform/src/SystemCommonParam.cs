/*
 * Defines numeric codes for system-wide settings: the reference signal source (internal 0, auto
 * 1), the external reference clock (10 MHz 0, 13 MHz 1), and setting numbers from 0 to 5.
 */
namespace AppMainPlatform
{
    public class SystemCommonParam
    {
        #region public enum

        public enum ARG_REF_SIGNAL
        {
            AUTO = 1,
            INTERNAL = 0
        }


        public enum ARG_EXT_REF_FREQ
        {
            EXT_REFCLOCK_SWITCH_10MHZ = 0,
            EXT_REFCLOCK_SWITCH_13MHZ = 1
        }

        public enum ParamDef
        {
            REF_SIGNAL = 0,
            EXT_REF_FREQ,
            CORRECTION_SW,
            RESERVED1,
            RESERVED2,
            RESERVED3
        }

        #endregion

        public SystemCommonParam()
        {
        }

    }

}
