/*
 * Makes a numeric parameter keep the value its last accepted change overwrote, readable as
 * PreBaseValue or as a long through PreValue. Setting BaseValue skips equal values unless SameSet
 * is on, and asks the before-delegates for approval when delegates are enabled. It then writes the
 * base value with delegates and notification switched off, and afterwards fires
 * OnParameterValueChanged and DoAfterDelegates at most once each. The two constructors differ only
 * in whether an IniLevel is passed to the base.
 */
using System;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Number parameter class controling 2 parameter value (Base and Pre value)
    /// </summary>
    public sealed class AppDocParamNum : DocParamNum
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
                // A null current value always passes. Otherwise an unchanged value passes only
                // with SameSet; for example, 10 set over 10 is ignored when SameSet is false.
                if (this.BaseValue == null || (this.BaseValue.Equals(value) == false || (this.BaseValue.Equals(value) == true && this.SameSet == true)))
                {
                    // With delegates enabled, a false return from DoBeforeDelegates drops the set
                    // entirely, including the notification below.
                    if ((this.EnableDelegate == false) || (this.EnableDelegate == true && this.DoBeforeDelegates(value) == true))
                    {
                        if (this.EnableValueChange == true)
                        {
                            // The old value is saved first, so that after the write PreBaseValue
                            // holds the value just replaced.
                            m_PreBaseValue = this.BaseValue;
                            bool bBackupDelegate = this.EnableDelegate;
                            // Muting stops the base setter from raising its own callbacks. The
                            // saved flags are put back immediately after the write.
                            this.EnableDelegate = false;
                            bool bBackupNotify = this.EnableNotifyChanged;
                            this.EnableNotifyChanged = false;
                            base.BaseValue = value;
                            this.EnableDelegate = bBackupDelegate;
                            this.EnableNotifyChanged = bBackupNotify;
                        }
                        // This is reached even when EnableValueChange is false, in which case the
                        // notification reports a value that was not stored.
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
                // Before any change has been recorded, PreValue returns 0.
                if (this.PreBaseValue == null)
                {
                    return 0;
                }
                else
                {
                    // Only a boxed long unboxes here; any other boxed type throws
                    // InvalidCastException.
                    return (long)m_PreBaseValue;
                }
            }
            set
            {
                // The value is boxed as a long, so the getter's cast succeeds.
                m_PreBaseValue = value;
            }
        }
        /// <summary>
        /// ÉRÉìÉXÉgÉâÉNÉ^
        /// </summary>
        public AppDocParamNum(long Id, string savetitle, bool save, bool powerdownsave)
            : base(Id, savetitle, save, powerdownsave)
        {
        }
        /// <summary>
        /// Same as the constructor above, but it also forwards the IniLevel to the base.
        /// </summary>
        public AppDocParamNum(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
            : base(Id, savetitle, save, powerdownsave, inilevel)
        {
        }
    }
}
