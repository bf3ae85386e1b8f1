/*
 * Radio button that takes its font and colours from ConfigViewCommon according to Checked, with
 * different colours while it has focus. The TabIndexChanged handler holds the shared restyle. The
 * CheckedChanged, Enter and Leave handlers call it directly with null arguments before applying
 * their own colours. Because Enter and Leave run the restyle first, their colour assignments
 * always replace the checked-state colours.
 */
#region Using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibrary;
using AppMainPlatform;
#endregion

namespace ConfigView
{
    /// <summary>
    /// Summary description for CustomConfigRadioButton.
    /// </summary>
    public class CustomConfigRadioButton : CustomRadioButton
    {
        private System.ComponentModel.Container components = null;

        public CustomConfigRadioButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabIndexChanged += new System.EventHandler(this.CustomConfigRadioButton_TabIndexChanged);
            this.Enter += new System.EventHandler(this.CustomConfigRadioButton_Enter);
            this.Leave += new System.EventHandler(this.CustomConfigRadioButton_Leave);
            this.CheckedChanged += new System.EventHandler(this.CustomConfigRadioButton_CheckedChanged);
        }
        #endregion

        /// <summary>
        /// Reuses the restyle so a change of Checked updates font, fore and back colours together.
        /// </summary>
        private void CustomConfigRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.CustomConfigRadioButton_TabIndexChanged(null, null);
        }

        /// <summary>
        /// Ignores its arguments, which lets the other handlers call it with null; font, fore and
        /// back colour all follow Checked.
        /// </summary>
        private void CustomConfigRadioButton_TabIndexChanged(object sender, System.EventArgs e)
        {
            if (this.Checked)
            {
                this.Font = ConfigViewCommon.Font_Selected;
                this.ForeColor = ConfigViewCommon.Color_Fore_Selected;
                this.BackColor = ConfigViewCommon.Color_Back_Selected;
            }
            else
            {
                this.Font = ConfigViewCommon.Font_UnSelected;
                this.ForeColor = ConfigViewCommon.Color_Fore_UnSelected;
                this.BackColor = ConfigViewCommon.Color_Back_UnSelected;
            }
        }

        /// <summary>
        /// Font still follows Checked, but while focused the colours become white on the system
        /// highlight colour.
        /// </summary>
        private void CustomConfigRadioButton_Enter(object sender, System.EventArgs e)
        {
            this.CustomConfigRadioButton_TabIndexChanged(null, null);
            this.ForeColor = Color.White;
            this.BackColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Font follows Checked, while the fore colour becomes the system text colour and the back
        /// colour Color_Back_Selected whatever the checked state.
        /// </summary>
        private void CustomConfigRadioButton_Leave(object sender, System.EventArgs e)
        {
            this.CustomConfigRadioButton_TabIndexChanged(null, null);
            this.ForeColor = SystemColors.ControlText;
            this.BackColor = ConfigViewCommon.Color_Back_Selected;
        }
    }
}
