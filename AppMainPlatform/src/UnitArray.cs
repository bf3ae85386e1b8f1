/*
 * Plain carrier passed between a parameter and its document: which property the bundle targets,
 * the long values array and the W value. Array stores the reference it is given, so sender and
 * receiver share the same array.
 */
using System;

namespace AppMainPlatform
{
    public class UnitArray
    {
        #region メンバ変数

        private TargetProperty m_Property;
        private long[] m_Array;
        private double m_WValue;

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// パラメータ変更対象項目識別番号
        /// </summary>
        public TargetProperty ParamProperty
        {
            get { return this.m_Property; }
            set { this.m_Property = value; }
        }

        /// <summary>
        /// パラメータ配列
        /// </summary>
        public long[] Array
        {
            get { return this.m_Array; }
            set { this.m_Array = value; }
        }

        /// <summary>
        /// W値
        /// </summary>
        public double W_Value
        {
            get { return this.m_WValue; }
            set { this.m_WValue = value; }
        }

        #endregion

    }
}
