/*
 * View-side counterpart of a parameter: it keeps the menu it belongs to and a list of ButtonInfo
 * objects to refresh. Title and enabled changes, and value changes through
 * OnParameterValueChanged, call UpdateButton to refresh every registered button. Value changes
 * also redraw the display unless EnableUpdateDisplayValue is off. CopyPropertyFromDoc pulls the
 * shared properties from a ParamBaseDoc, so each copied setter triggers its own refresh.
 */
using System;
using System.Collections;

namespace AppMainPlatform
{
    public class ParamBaseView : ParamBase
    {
        /// <summary>
        /// Flags enum whose members are negative menu ID values.
        /// </summary>
        [Flags]
        public enum InvalidMenu : int
        {
            INVALID_MENUID = -1,
            ARRAY_MENUID = -2
        }

        #region メンバ変数

        private ParamType m_Paramtype;
        private long m_MenuId;
        private MenuInfo m_Menu;

        /// <summary>
        /// Holds ButtonInfo objects only, since UpdateButton casts each entry back to ButtonInfo.
        /// </summary>
        private ArrayList m_ButtonHandleArray = new ArrayList(0);
        private bool m_EnableUpdateDisplayValue = true;

        #endregion

        #region パブリックプロパティ

        public ParamType ParameterType
        {
            get { return this.m_Paramtype; }
            set { this.m_Paramtype = value; }
        }

        public override string strTitle
        {
            get { return base.strTitle; }
            set
            {
                base.strTitle = value;
                this.UpdateButton();
            }
        }

        public override object BaseValue
        {
            get { return base.BaseValue; }
            set { base.BaseValue = value; }
        }

        public override bool Enabled
        {
            // Only the setter is overridden, so the getter is inherited from the base.
            set
            {
                base.Enabled = value;
                this.UpdateButton();
            }
        }

        public long MenuId
        {
            get { return this.m_MenuId; }
            set { this.m_MenuId = value; }
        }

        public virtual MenuInfo paramMenu
        {
            get { return this.m_Menu; }
            set { this.m_Menu = value; }
        }

        public bool EnableUpdateDisplayValue
        {
            get { return m_EnableUpdateDisplayValue; }
            set { m_EnableUpdateDisplayValue = value; }
        }

        public virtual ViewParamList Param
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        #endregion

        public ParamBaseView(long Id, long menu)
            : base(Id)
        {
            this.m_MenuId = menu;
        }

        public void UpdateDisplayValue()
        {
            // When the flag is off, the display refresh is skipped.
            if (this.m_EnableUpdateDisplayValue)
                this.UpdateDisplayValueImpl();
        }

        protected virtual void UpdateDisplayValueImpl()
        {
        }

        public virtual string GetDisplayValue()
        {
            return null;
        }

        public void AddToButton(ButtonInfo button)
        {
            this.m_ButtonHandleArray.Add(button);
        }

        public void RemoveFromButton(ButtonInfo button)
        {
            // Removes only the first entry equal to button, and does nothing if none matches.
            for (int i = 0; i < this.m_ButtonHandleArray.Count; i++)
            {
                if (this.m_ButtonHandleArray[i].Equals(button))
                {
                    this.m_ButtonHandleArray.RemoveAt(i);
                    return;
                }
            }
        }

        public void UpdateButton()
        {
            for (int i = 0; i < this.m_ButtonHandleArray.Count; i++)
            {
                ((ButtonInfo)this.m_ButtonHandleArray[i]).UpdateButtonInfo();
            }
        }

        protected override void OnParameterValueChanged(object value)
        {
            this.UpdateDisplayValue();
            this.UpdateButton();
        }

        public virtual void CopyPropertyFromDoc(ParamBaseDoc docParam)
        {
            // Each assignment goes through the property setters, so the Enabled and strTitle
            // assignments each refresh the buttons.
            this.BaseDefault = docParam.BaseDefault;
            this.Enabled = docParam.Enabled;
            this.SameSet = docParam.SameSet;
            this.strTitle = docParam.strTitle;
        }
    }
}
