/*
 * Forwards every change of one numeric document parameter to the platform's external reference
 * clock switch. The constructor registers OnParamChanged as an after-notification on that
 * parameter. The handler maps the new value to an on/off switch state and writes it through the
 * platform data library.
 */
using AppMainPlatform;
using ClassLibrary;
using ClassLibrary.LogInformation;
using static ConfigLib.SAHCS;

namespace ConfigDoc
{
    public class ExternalReferenceFrequency
    {
        private DocParamNum m_Param = null;
        private Platform m_Platform = null;

        public ExternalReferenceFrequency(Platform platform, DocParamNum param)
        {
            m_Platform = platform;
            m_Param = param;
            m_Param.AddAfterNotification(new AfterFuncDelegate(OnParamChanged));
        }

        private void OnParamChanged(long ID, object val)
        {
            SAHCS_EXT_REFCLOCK_SWITCH on_off;
            // Any value other than FUNCTION_OFF turns the switch on. val must be a boxed long, or
            // the cast throws.
            if ((long)val != DataLibConst.FUNCTION_OFF)
            {
                on_off = SAHCS_EXT_REFCLOCK_SWITCH.ON;
            }
            else
            {
                on_off = SAHCS_EXT_REFCLOCK_SWITCH.OFF;
            }
            m_Platform.DataLib.PropertyCommonParameter.Set_ExternalReferenceFrequency((long)on_off);
        }
    }
}
