using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Status messages of the main screen: shows or hides the status labels (Res Uncal, Opt. Att
    /// On, offsets, MM mode, auto offset, interval, changed condition, invalid masked span) by
    /// their parameters, shows the execution message while a calibration or auto measure runs, and
    /// places the labels for the standard or the WDM table layout.
    /// </summary>
    public class DispMessageCtrl
    {
        /// <summary>Message the view asks the document to show (UPDATE_MESSAGE).</summary>
        public enum MessageType
        {
            NONE_MESSAGE = 0,
            INVALID_MASKED_SPAN = 1,
        }

        private const int RIGHT_POS = 680;
        private ViewParamLib m_ParamLib;
        private ExecMsgLabel m_lblExec;
        private Label m_lblUncal, m_lblWlOffset, m_lblLvlOffset, m_lblNormalize;
        private DisplayLabel m_lblAttOn, m_lblCondition, m_lblMMM, m_lblAutoOffset, m_lblMaskedSpan;
        private MeasuringLabel m_lblMeasuring;
        private Label[] m_RowLabels;
        private bool m_TableMode;
        private int m_Top;

        public void SetLabels(ExecMsgLabel lblExec, Label lblUncal, DisplayLabel lblAttOn, Label lblWlOffset,
            Label lblLvlOffset, MeasuringLabel lblMeasuring, DisplayLabel lblCondition, Label lblNormalize,
            DisplayLabel lblMMM, DisplayLabel lblAutoOffset, DisplayLabel lblMaskedSpan)
        {
            m_ParamLib = ViewParamLib.GetInstance();
            m_lblExec = lblExec;
            m_lblUncal = lblUncal;
            m_lblAttOn = lblAttOn;
            m_lblWlOffset = lblWlOffset;
            m_lblLvlOffset = lblLvlOffset;
            m_lblMeasuring = lblMeasuring;
            m_lblCondition = lblCondition;
            m_lblNormalize = lblNormalize;
            m_lblMMM = lblMMM;
            m_lblAutoOffset = lblAutoOffset;
            m_lblMaskedSpan = lblMaskedSpan;
            m_RowLabels = new Label[] { lblMeasuring, lblUncal, lblAttOn, lblMMM, lblAutoOffset, lblWlOffset, lblLvlOffset };

            // Labels bound to an On/Off list are shown while it is On; the others follow Update.
            lblAttOn.ParameterSet(LabelType.Visible, (long)OnOffSwitch.SwOn, Param(ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER));
            lblMMM.ParameterSet(LabelType.Visible, (long)OnOffSwitch.SwOn, Param(ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE));
            lblAutoOffset.ParameterSet(LabelType.Visible, (long)OnOffSwitch.SwOff, Param(ParamDef.IDP_LIST_CAL_AUTO_OFFSET_SWITCH));
            lblCondition.ParameterSet(LabelType.Visible, (long)IsCondList.Disagree, Param(ParamDef.IDP_LIST_COND_PARAM_CHANGED));
            lblMaskedSpan.ParameterSet(LabelType.Visible, (long)OnOffSwitch.SwOn, Param(ParamDef.IDP_LIST_DISP_INVALID_MASKED_SPAN));
            lblMeasuring.ParameterSet(LabelType.Visible, (long)MeasPhaseList.Interval, Param(ParamDef.IDP_LIST_MEAS_PHASE));

            ParamDef[] watched = { ParamDef.IDP_LIST_UNCAL_STAT, ParamDef.IDP_NUM_CAL_WL_OFFSET, ParamDef.IDP_NUM_CAL_LEVEL_OFFSET,
                ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE, ParamDef.IDP_LIST_MEAS_PHASE, ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER,
                ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE, ParamDef.IDP_LIST_CAL_AUTO_OFFSET_SWITCH };
            foreach (ParamDef id in watched)
            {
                m_ParamLib.GetParameter(id).AddAfterNotification(new AfterFuncDelegate(OnParamChanged));
            }
            OnParamChanged(0, null);
        }

        /// <summary>Refreshes the messages (DISP_MESSAGE and result close control messages).</summary>
        public bool DoControlMsg(long id)
        {
            OnParamChanged(id, null);
            return true;
        }

        public void SetStanderdModePosition()
        {
            m_TableMode = false;
        }

        public void SetWDMTableModePosition()
        {
            m_TableMode = true;
        }

        /// <summary>Places the labels below the panels that end at top (standard layout).</summary>
        public void ChangeDispLocation(int top)
        {
            m_Top = top;
            OnParamChanged(0, null);
        }

        /// <summary>Places the labels below the table that ends at top (WDM table layout).</summary>
        public void WDMTableModeChangeDispLocation(int top)
        {
            m_Top = top;
            OnParamChanged(0, null);
        }

        private ParamBaseView Param(ParamDef id)
        {
            return (ParamBaseView)m_ParamLib.GetParameter(id);
        }

        private void OnParamChanged(long id, object newvalue)
        {
            if (m_ParamLib == null)
            {
                return;
            }
            Control owner = m_lblExec.Parent != null ? m_lblExec.Parent : m_lblExec;
            MethodInvoker update = new MethodInvoker(Update);
            if (owner.InvokeRequired)
            {
                owner.BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        private void Update()
        {
            m_lblUncal.Visible = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_UNCAL_STAT) == (long)OnOffSwitch.SwOn;
            m_lblWlOffset.Visible = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_CAL_WL_OFFSET) != 0;
            m_lblLvlOffset.Visible = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_CAL_LEVEL_OFFSET) != 0;
            if (!m_TableMode)
            {
                m_lblNormalize.Visible = m_ParamLib.IsNormalize();
            }

            // The execution message is shown while a calibration or auto measure runs.
            long phase = m_ParamLib.GetMeasurementPhase();
            string exec = "";
            if (phase == (long)MeasPhaseList.Calibration || phase == (long)MeasPhaseList.Auto_Calibration)
            {
                exec = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_1101);
            }
            else if (phase == (long)MeasPhaseList.Auto_Measure)
            {
                exec = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_1104);
            }
            m_lblExec.Text = exec;
            m_lblExec.Visible = exec.Length > 0;

            // Visible status labels in a row from the right edge.
            int x = RIGHT_POS;
            int y = m_TableMode ? m_Top : m_Top + 2;
            foreach (Label label in m_RowLabels)
            {
                if (label.Visible)
                {
                    x -= label.Width + 4;
                    label.Location = new Point(x, y);
                }
            }
            m_lblMaskedSpan.Top = y + 18;
            m_lblCondition.Top = y + 18;
        }
    }
}
