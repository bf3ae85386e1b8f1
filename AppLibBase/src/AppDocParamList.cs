/*
 * Makes a list parameter remember the value each accepted change replaced. That value is exposed
 * raw as PreBaseValue and as a long as PreValue. The BaseValue setter first filters out redundant
 * sets, then lets the before-delegates veto the change. It stores through the base setter with
 * delegates and change notification muted, then raises the notification and after-delegates
 * itself, so each runs once per set.
 */
using System;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Parameter list class controling 2 parameter value (Base and Pre value)
    /// </summary>
    public sealed class AppDocParamList : DocParamList
    {
        /// <summary>
        /// Previous Parameter value
        /// </summary>
        private object m_PreBaseValue;

        /// <summary>
        /// ïÑÇÉvÉçÉpÉeÉBÅ[ÇÃê›íËíl
        /// åpè≥êÊÇ≈ Setclass ÇégópÇµÇ»Ç© Ç¡ÇΩÇÊÇ§Ç»ÉvÉçÉpÉeÉBÇéÊìæ/ê›íËÇ∑ÇÈÅB
        /// </summary>
        public override object BaseValue
        {
            get
            {
                return base.BaseValue;
            }
            set
            {
                // The set goes ahead when there is no current value, when the value differs, or
                // when SameSet allows an equal value to be applied again. For example, setting 3
                // over 3 with SameSet false does nothing.
                if (this.BaseValue == null || (this.BaseValue.Equals(value) == false || (this.BaseValue.Equals(value) == true && this.SameSet == true)))
                {
                    // DoBeforeDelegates can reject the new value only while delegates are enabled.
                    if ((this.EnableDelegate == false) || (this.EnableDelegate == true && this.DoBeforeDelegates(value) == true))
                    {
                        if (this.EnableValueChange == true)
                        {
                            // The old value must be captured before base.BaseValue is written, or
                            // PreBaseValue would end up holding the new value.
                            m_PreBaseValue = this.BaseValue;
                            bool bBackupDelegate = this.EnableDelegate;
                            // Both flags are muted so the base setter fires neither delegates nor
                            // notifications, and then restored so the steps below decide whether
                            // they run.
                            this.EnableDelegate = false;
                            bool bBackupNotify = this.EnableNotifyChanged;
                            this.EnableNotifyChanged = false;
                            base.BaseValue = value;
                            this.EnableDelegate = bBackupDelegate;
                            this.EnableNotifyChanged = bBackupNotify;
                        }
                        // This also runs when EnableValueChange is false, so listeners are told
                        // about the requested value even though nothing was stored.
                        if (this.EnableNotifyChanged == true)
                        {
                            this.OnParameterValueChanged(value);
                        }
                        if (this.EnableDelegate == true)
                        {
                            this.DoAfterDelegates();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ÉvÉçÉpÉeÉBÅ[ÇÃëOâÒÇÃê›íËíl
        /// </summary>
        public object PreBaseValue
        {
            get
            {
                return m_PreBaseValue; 
            }
            set
            {
                m_PreBaseValue = value; 
            }
        }
        /// <summary>
        /// ïœä∑å„ÇÃÉvÉçÉpÉeÉBÅ[ÇÃê›íËíl
        /// </summary>
        public long PreValue
        {
            get
            {
                // When nothing has been stored yet, PreValue reads as 0.
                if (this.PreBaseValue == null)
                {
                    return (0);
                }
                else
                {
                    // This is an unboxing cast, so the stored object must be a boxed long or an
                    // InvalidCastException is thrown.
                    return (long)m_PreBaseValue;
                }
            }
            set
            {
                // The long is boxed into m_PreBaseValue, which keeps the cast in the getter valid.
                m_PreBaseValue = value;
            }
        }
        /// <summary>
        /// ÉRÉìÉXÉgÉâÉNÉ^
        /// </summary>
        public AppDocParamList(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
            : base(Id, savetitle, save, powerdownsave, inilevel)
        {
        }
    }
}
