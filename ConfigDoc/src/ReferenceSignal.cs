/*
 * Watches one numeric document parameter and, after each change, copies its value into common
 * parameter slot 0 when that value is 0 or 1.
 */
using System;
using Parts = AppMainPlatform;
using ConfigLib;

namespace ConfigDoc
{
    public class ReferenceSignal
    {
        private Parts.DocParamNum m_Param = null;
        private Parts.Platform m_Platform = null;
        public ReferenceSignal(Parts.Platform platform, Parts.DocParamNum param)
        {
            m_Platform = platform;
            m_Param = param;
            m_Param.AddAfterNotification(OnParamChanged);
        }
        
        private void OnParamChanged(long ID, object val)
        {
            uint value = System.Convert.ToUInt32(m_Param.Value);
            // Other values are ignored, so the stored common parameter keeps its earlier value.
            if (value == 1 || value == 0)
            {   // Auto / Ext
                // Store Freqref param
                m_Platform.DataLib.PropertyCommonParameter.Set_Common_Param(0, value);
            }
        }
    }
}
