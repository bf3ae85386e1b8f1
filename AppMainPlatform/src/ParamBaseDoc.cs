/*
 * Base for document-side parameters. One DocumentParamIF callback, installed by AddToDocument,
 * receives each change as the parameter ID, a TargetProperty tag and the new object. The title,
 * enabled, same-set and default setters call it after updating the base, and value changes arrive
 * through OnParameterValueChanged tagged VALUE. Save and recall map the value to an XML Attribute
 * element, with Save and PowerDownSave choosing which kinds of save include it. Range checks
 * accept everything here and the range strings are rebuilt on each read, which subclasses
 * override.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace AppMainPlatform
{
    public class ParamBaseDoc : ParamBase
    {
        /// <summary>
        /// Callback signature for the owning document: parameter ID, which property changed, and
        /// its new value.
        /// </summary>
        public delegate void DocumentParamIF(long ID, TargetProperty target, object obj);
        private DocumentParamIF m_DocIF;
        private string m_SaveTitle;
        /// <summary>
        /// These defaults are overwritten by the constructor arguments.
        /// </summary>
        private bool m_Save = true;
        private bool m_PowerDownSave = true;
        /// <summary>
        /// Holds the value seen just before the last RecallParameter.
        /// </summary>
        private object m_PreSave;
        private IniLevel m_IniLevel;
        private bool m_NoRangeCheck;
        private string m_RangeMaxString;
        private string m_RangeMinString;

        #region Peoperty
        public string strSaveTitle
        {
            get { return this.m_SaveTitle; }
            set { this.m_SaveTitle = value; }
        }

        public bool Save
        {
            get { return this.m_Save; }
            set { this.m_Save = value; }
        }

        public bool PowerDownSave
        {
            get { return this.m_PowerDownSave; }
            set { this.m_PowerDownSave = value; }
        }

        public IniLevel SaIniLevel
        {
            get { return this.m_IniLevel; }
            set { this.m_IniLevel = value; }
        }

        public object PreSave
        {
            get { return this.m_PreSave; }
            set { this.m_PreSave = value; }
        }

        public override object BaseValue
        {
            get { return base.BaseValue; }
            set { base.BaseValue = value; }
        }

        public override string strTitle
        {
            get { return base.strTitle; }
            set
            {
                base.strTitle = value;
                // Fires after the base has stored the title, so the document sees the new value.
                this.UpdateDocumentParam(TargetProperty.TITLE, value);
            }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                this.UpdateDocumentParam(TargetProperty.ENABLED, value);
            }
        }

        public override bool SameSet
        {
            get { return base.SameSet; }
            set
            {
                base.SameSet = value;
                this.UpdateDocumentParam(TargetProperty.SAMESET, value);
            }
        }

        public override object BaseDefault
        {
            get { return base.BaseDefault; }
            set
            {
                base.BaseDefault = value;
                this.UpdateDocumentParam(TargetProperty.DEFAULT, value);
            }
        }

        public virtual object ObjMax
        {
            // Defaults to the full long range, and the setter discards its value, so subclasses
            // must override this to hold real limits.
            get { return Int64.MaxValue; }
            set
            {
            }
        }

        public virtual object ObjMin
        {
            get { return Int64.MinValue; }
            set
            {
            }
        }

        public bool NoRangeCheck
        {
            get { return this.m_NoRangeCheck; }
            set { this.m_NoRangeCheck = value; }
        }

        public virtual DocParamList Param
        {
            // Null by default; DocParamWUnitConvert's range check reports NoObject while this is
            // null.
            get { return null; }
            set
            {
            }
        }

        public virtual string RangeMaxString
        {
            // Each read first recomputes both strings via UpdateRangeMaxMinString, so a value
            // assigned through the setter lasts only until the next read.
            get { this.UpdateRangeMaxMinString(); return this.m_RangeMaxString; }
            set { this.m_RangeMaxString = value; }
        }

        public virtual string RangeMinString
        {
            get { this.UpdateRangeMaxMinString(); return this.m_RangeMinString; }
            set { this.m_RangeMinString = value; }
        }
        #endregion

        public ParamBaseDoc(long Id, string savetitle, bool save, bool powerdownsave) : base(Id)
        {
            this.m_SaveTitle = savetitle;
            this.m_Save = save;
            this.m_PowerDownSave = powerdownsave;
        }

        /// <summary>
        /// Only one callback is held, and a second call replaces the first.
        /// </summary>
        public void AddToDocument(DocumentParamIF func)
        {
            this.m_DocIF = func;
        }

        public void RemoveFromDocument(DocumentParamIF func)
        {
            // Clears the callback whatever func is passed.
            this.m_DocIF = null;
        }

        public void UpdateDocumentParam(TargetProperty target, object obj)
        {
            // With no document attached, changes are not reported.
            if (this.m_DocIF != null)
            {
                try
                {
                    this.m_DocIF(this.ID, target, obj);
                }
                catch (Exception ex)
                {
                    // A throwing callback is logged and swallowed, so the setter that triggered it
                    // still completes.
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "UpdateDocumentParam -> " + ex.Message);
                }
            }
        }

        /// <summary>
        /// SaveType true is a preset save gated by Save, and false is a download save gated by
        /// PowerDownSave; a skipped save returns true. Otherwise the value's ToString goes into one
        /// Attribute element named by the save title. A null value writes nothing and returns
        /// false.
        /// </summary>
        public virtual bool SavePrameter(XmlTextWriter writer, bool SaveType)
        {
            bool ret = false;

            if (SaveType == true && this.Save != true) // called by PresetSave / 保存
            {
                return true;
            }
            if (SaveType == false && this.PowerDownSave != true) // called by DownloadSave / ダウンロード保存
            {
                return true;
            }

            if (this.BaseValue != null)
            {
                writer.WriteStartElement("Attribute");
                writer.WriteAttributeString("Name", m_SaveTitle);
                writer.WriteAttributeString("Value", this.BaseValue.ToString());
                writer.WriteEndElement();
                ret = true;
            }
            return ret;
        }

        public virtual bool RecallParameter(string Name, string Val)
        {
            //帳尻合わせ
            this.PreSave = this.BaseValue;
            // The raw string is assigned as the value without parsing, and the method always
            // returns true.
            this.BaseValue = Val;
            return true;
        }

        public virtual bool PresetInitialize()
        {
            // Resets to the default only when the level is at or above HIGH_INITIAL, and returns
            // true either way. The four-argument constructor leaves the level at its default enum
            // value.
            if (this.SaIniLevel >= IniLevel.HIGH_INITIAL)
            {
                this.BaseValue = this.BaseDefault;
            }
            return true;
        }

        protected override void OnParameterValueChanged(object value)
        {
            // Value changes go to the document tagged VALUE.
            this.UpdateDocumentParam(TargetProperty.VALUE, value);
        }

        public virtual RangeErrCode RangeCheck(long id, object obj)
        {
            // Accepts any value unless overridden.
            return RangeErrCode.Ok;
        }

        public virtual RangeErrCode RangeCheck(long id, ref object obj)
        {
            return RangeErrCode.Ok;
        }

        #region オーバーロード

        /// <summary>
        /// These overloads only forward to ParamBase.
        /// </summary>
        public override void ParameterSetList(string title, bool sameset, long defval, long min, long max, string[] list)
        {
            base.ParameterSetList(title, sameset, defval, min, max, list);
        }

        public override void ParameterSetNumDisp(string title, bool sameset, long defval, long reso, string unit)
        {
            base.ParameterSetNumDisp(title, sameset, defval, reso, unit);
        }

        public override void ParameterSetNumVal(string title, bool sameset, long defval, long min, long max, long reso, string unit)
        {
            base.ParameterSetNumVal(title, sameset, defval, min, max, reso, unit);
        }

        public override void ParameterSetString(string title, bool sameset, string defval, long minlength, long maxlength, string disableletters)
        {
            base.ParameterSetString(title, sameset, defval, minlength, maxlength, disableletters);
        }

        public override void ParameterSetUnitDisp(string title, bool sameset, long defval, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            base.ParameterSetUnitDisp(title, sameset, defval, reso, unit, param, inpedance);
        }

        public override void ParameterSetUnitVal(string title, bool sameset, long defval, long min, long max, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            base.ParameterSetUnitVal(title, sameset, defval, min, max, reso, unit, param, inpedance);
        }

        protected virtual void UpdateRangeMaxMinString()
        {
            // The default range text is the plain ToString of the limits, which is the long
            // extremes when ObjMax and ObjMin are not overridden.
            this.m_RangeMaxString = this.ObjMax.ToString();
            this.m_RangeMinString = this.ObjMin.ToString();
        }
        #endregion
    }
}
