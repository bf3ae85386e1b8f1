/*
 * Shows one parameter as a row of four labels: a title, a ':' separator, a value and a unit, drawn
 * white on black at fixed positions inside a user control. Both constructors run PanelLabelInit,
 * which builds the labels, hooks each one's TextChanged to a repaint, and creates the delegate
 * that ParamObject later registers. Assigning ParamObject copies the parameter's title, display
 * value and unit into the labels through the strXxxText setters, and every later notification from
 * that parameter copies all three again. The TitleLabel-style setters can swap a caller's Label
 * into one slot of the row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppMainPlatform
{
    public class ParamLabel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pixel layout of the row. Each left position is the previous label's left plus its width
        /// plus Offset: 0+100+1 gives 101, 101+10+1 gives 112, and 112+100+1 gives 213, so the row
        /// ends at 213+40 = 253.
        /// </summary>
        public enum DefaultValue
        {
            TitleWidt = 100,
            PartitionWidt = 10,
            ValueWidt = 100,
            UnitWidt = 40,

            Offset = 1,

            TitleLeftPosition = 0,
            PartitionLeftPosition = 101,
            ValueLeftPosition = 112,
            UnitLeftPosition = 213,
        };

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Slot indexes into m_ParamLabelTbl; ParamLabelNumber is not a slot but the count (4) that
        /// sizes the table and bounds both countdown loops.
        /// </summary>
        private enum LabelInfo
        {
            Title,
            Partition,
            Value,
            Unit,
            ParamLabelNumber,
        };

        /// <summary>
        /// The labels actually displayed, indexed by LabelInfo; PanelLabelInit fills them and
        /// ChangeLabelObj can replace them.
        /// </summary>
        private System.Windows.Forms.Label[] m_ParamLabelTbl = new System.Windows.Forms.Label[(int)LabelInfo.ParamLabelNumber];
        private System.Windows.Forms.Label m_TitleLabel;
        private System.Windows.Forms.Label m_PartitionLabel;
        private System.Windows.Forms.Label m_ValueLabel;
        private System.Windows.Forms.Label m_UnitLabel;

        /// <summary>
        /// Cached texts returned by the strXxxText getters; each is written only when its setter
        /// changes the label, so it stays null until then, including the partition, whose ':' is
        /// set straight on the label.
        /// </summary>
        private string m_TitleString;
        private string m_PartitionString;
        private string m_ValueString;
        private string m_UnitString;

        private ViewParamNum m_Param = null;
        private AfterFuncDelegate m_AfterFuncDelegate;

        public ParamLabel(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            PanelLabelInit();
        }

        public ParamLabel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            PanelLabelInit();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entry i of aLeft, aWidth and aAlign all describe LabelInfo slot i, so the three arrays
        /// must stay in the same order as LabelInfo.
        /// </summary>
        private void PanelLabelInit()
        {
            int idx = (int)LabelInfo.ParamLabelNumber;

            int[] aLeft = { (int)DefaultValue.TitleLeftPosition,
                            (int)DefaultValue.PartitionLeftPosition,
                            (int)DefaultValue.ValueLeftPosition,
                            (int)DefaultValue.UnitLeftPosition };

            int[] aWidth = { (int)DefaultValue.TitleWidt, 
                            (int)DefaultValue.PartitionWidt, 
                            (int)DefaultValue.ValueWidt, 
                            (int)DefaultValue.UnitWidt };

            ContentAlignment[] aAlign = { ContentAlignment.MiddleLeft, 
                                          ContentAlignment.MiddleCenter, 
                                          ContentAlignment.MiddleRight, 
                                          ContentAlignment.MiddleRight };
            // Init property
            this.BackColor = System.Drawing.Color.Black;

            // idx starts at 4 and is decremented before each pass, so the body runs for 3, 2, 1
            // and 0 and the loop leaves idx at -1; each label copies the black BackColor set just
            // above.
            while (idx-- > 0)
            {
                m_ParamLabelTbl[idx] = new System.Windows.Forms.Label();
                m_ParamLabelTbl[idx].BackColor = this.BackColor;
                m_ParamLabelTbl[idx].ForeColor = System.Drawing.Color.White;
                m_ParamLabelTbl[idx].Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
                m_ParamLabelTbl[idx].TextAlign = aAlign[idx];
                m_ParamLabelTbl[idx].Left = aLeft[idx];
                m_ParamLabelTbl[idx].Width = aWidth[idx];
                // From here on, any text change to this label repaints it through OnTextChanged.
                SetLabelEventHandler(m_ParamLabelTbl[idx]);
                Controls.Add(m_ParamLabelTbl[idx]);
            }
            m_ParamLabelTbl[(int)LabelInfo.Partition].Text = ":";
            m_AfterFuncDelegate = new AfterFuncDelegate(ChangeParamValue);
        }

        private void SetLabelEventHandler(System.Windows.Forms.Label LabelObj)
        {
            LabelObj.TextChanged += new System.EventHandler(this.OnTextChanged);
        }

        private void InitializeComponent()
        {
            // 
            // ParamLabel
            // 
            this.Name = "ParamLabel";
        }

        /// <summary>
        /// Refresh repaints the changed label at once instead of waiting for the next paint cycle.
        /// </summary>
        private void OnTextChanged(System.Object sender, System.EventArgs e)
        {
            int idx = GetLabelArrayIndex(sender);
            m_ParamLabelTbl[idx].Refresh();
        }

        /// <summary>
        /// Notification callback registered by ParamObject; it ignores both arguments and re-reads
        /// all three texts from m_Param.
        /// </summary>
        private void ChangeParamValue(long index, Object newvalue)
        {
            strTitleText = m_Param.strTitle;
            strValueText = m_Param.DisplayValue;
            strUnitText = m_Param.DisplayUnit;
        }

        /// <summary>
        /// LABEL index
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private int GetLabelArrayIndex(object sender)
        {
            // Linear search by reference from the last slot down; returns the matching index, or
            // -1 when sender is absent, because the failing test 0 > 0 still decrements.
            int index = (int)LabelInfo.ParamLabelNumber;

            while (index-- > 0)
            {
                if (sender == m_ParamLabelTbl[index])
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// The old label is hidden, stays in Controls, and is detached from OnTextChanged; a new
        /// delegate to the same method compares equal, so -= removes the existing one. The new
        /// label keeps its own position, size and font. A null label leaves the slot unchanged.
        /// </summary>
        private void ChangeLabelObj(int Index, System.Windows.Forms.Label label)
        {
            if (label != null)
            {
                m_ParamLabelTbl[Index].Hide();
                m_ParamLabelTbl[Index].TextChanged -= new System.EventHandler(this.OnTextChanged);
                m_ParamLabelTbl[Index] = label;
                Controls.Add(m_ParamLabelTbl[Index]);
                m_ParamLabelTbl[Index].Show();
                SetLabelEventHandler(m_ParamLabelTbl[Index]);
            }
        }

        /// <summary>
        /// The getter returns only what was last assigned here, not the built-in label, and it
        /// returns null after null is assigned even though the slot keeps its label.
        /// </summary>
        public System.Windows.Forms.Label TitleLabel
        {
            set
            {
                ChangeLabelObj((int)LabelInfo.Title, value);
                m_TitleLabel = value;
            }
            get { return m_TitleLabel; }
        }

        public System.Windows.Forms.Label PartitionLabel
        {
            set
            {
                ChangeLabelObj((int)LabelInfo.Partition, value);
                m_PartitionLabel = value;
            }
            get { return m_PartitionLabel; }
        }

        public System.Windows.Forms.Label ValueLabel
        {
            set
            {
                ChangeLabelObj((int)LabelInfo.Value, value);
                m_ValueLabel = value;
            }
            get { return m_ValueLabel; }
        }

        public System.Windows.Forms.Label UnitLabel
        {
            set
            {
                ChangeLabelObj((int)LabelInfo.Unit, value);
                m_UnitLabel = value;
            }
            get { return m_UnitLabel; }
        }

        /// <summary>
        /// Null is ignored and the previous parameter is kept; the texts are filled before
        /// subscribing, so the row is right before the first notification.
        /// </summary>
        public ViewParamNum ParamObject
        {
            set
            {
                if (value != null)
                {
                    m_Param = value;
                    strTitleText = m_Param.strTitle;
                    strValueText = m_Param.DisplayValue;
                    strUnitText = m_Param.DisplayUnit;
                    m_Param.AddAfterNotification(m_AfterFuncDelegate);
                }
            }
            get { return m_Param; }
        }

        /// <summary>
        /// m_ParamLabelTbl[LabelInfo.Title]
        /// </summary>
        /// <value></value>
        public string strTitleText
        {
            // Writes only on a real change, so a repeated value raises no TextChanged or repaint;
            // the getter returns the cached copy, not the label's Text.
            set
            {
                if (m_ParamLabelTbl[(int)LabelInfo.Title].Text != value)
                {
                    m_ParamLabelTbl[(int)LabelInfo.Title].Text = value;
                    m_TitleString = value;
                }
            }
            get { return m_TitleString; }
        }

        /// <summary>
        /// m_ParamLabelTbl[LabelInfo.Partition]
        /// </summary>
        /// <value></value>
        public string strPartition
        {
            set
            {
                if (m_ParamLabelTbl[(int)LabelInfo.Partition].Text != value)
                {
                    m_ParamLabelTbl[(int)LabelInfo.Partition].Text = value;
                    m_PartitionString = value;
                }
            }
            get { return m_PartitionString; }
        }

        /// <summary>
        /// m_ParamLabelTbl[LabelInfo.Value]
        /// </summary>
        /// <value></value>
        public string strValueText
        {
            set
            {
                if (m_ParamLabelTbl[(int)LabelInfo.Value].Text != value)
                {
                    m_ParamLabelTbl[(int)LabelInfo.Value].Text = value;
                    m_ValueString = value;
                }
            }
            get { return m_ValueString; }
        }

        /// <summary>
        /// m_ParamLabelTbl[LabelInfo.Unit]
        /// </summary>
        /// <value></value>
        public string strUnitText
        {
            set
            {
                if (m_ParamLabelTbl[(int)LabelInfo.Unit].Text != value)
                {
                    m_ParamLabelTbl[(int)LabelInfo.Unit].Text = value;
                    m_UnitString = value;
                }
            }
            get { return m_UnitString; }
        }
    }
}
