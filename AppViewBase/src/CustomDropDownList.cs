using System;
using System.Windows.Forms;

namespace AppMainPlatform.CustomGUI
{
    /// <summary>
    /// Drop-down list bound to a list view parameter (the platform class CustomAppDropDownList
    /// derives from; only it uses the class). It lists the parameter's entries and sends a chosen
    /// index to the document; DecideParamIndex holds the last index the document accepted.
    /// </summary>
    public class CustomDropDownList : ComboBox
    {
        private Platform m_Platform;
        private ViewParamList m_Param;

        public int DecideParamIndex { get; set; } = -1;

        public CustomDropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public CustomDropDownList(Platform platform, ViewParamList param) : this()
        {
            m_Platform = platform;
            m_Param = param;
            Items.AddRange(param.GetList());
            DecideParamIndex = (int)param.Value;
            SelectedIndex = DecideParamIndex;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (m_Param != null && m_Platform.SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, m_Param.ID, SelectedIndex) == ReturnStatus.SUCCESS)
            {
                DecideParamIndex = SelectedIndex;
            }
            Invalidate();
        }
    }
}
