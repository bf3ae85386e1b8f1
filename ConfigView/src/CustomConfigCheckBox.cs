/*
 * Check box that restyles itself from the shared ConfigViewCommon fonts and colours as its checked
 * state and focus change. A checked box, or an unchecked one that has focus, gets the selected
 * font and fore colour. Enter also sets the selected back colour. Leave returns the back colour to
 * unselected and picks font and fore colour from Checked alone. The handlers are wired in
 * InitializeComponent, which the constructor must call.
 */
#region Using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
#endregion

namespace ConfigView
{
    /// <summary>
    /// Summary description for CustomConfigCheckBox.
    /// </summary>
    public class CustomConfigCheckBox : CustomCheckBox
    {
        private System.ComponentModel.Container components = null;

        public CustomConfigCheckBox()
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
            this.CheckStateChanged += new System.EventHandler(this.CustomConfigCheckBox_CheckStateChanged);
            this.Enter += new System.EventHandler(this.CustomConfigCheckBox_Enter);
            this.Leave += new System.EventHandler(this.CustomConfigCheckBox_Leave);
            this.CheckedChanged += new System.EventHandler(this.CustomConfigCheckBox_CheckedChanged);

        }
        #endregion

        /// <summary>
        /// BackColor is left alone here, so the back colour set by Enter or Leave remains after a
        /// check change.
        /// </summary>
        private void CustomConfigCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.Checked)
            {
                this.Font = ConfigViewCommon.Font_Selected;
                this.ForeColor = ConfigViewCommon.Color_Fore_Selected;
            }
            else
            {
                this.Font = ConfigViewCommon.Font_UnSelected;
                this.ForeColor = ConfigViewCommon.Color_Fore_UnSelected;
                // A focused box keeps the selected look even when unchecked, matching what Enter
                // set; Leave later applies the unselected look.
                if (this.Focused)
                {
                    this.Font = ConfigViewCommon.Font_Selected;
                    this.ForeColor = ConfigViewCommon.Color_Fore_Selected;
                }
            }
        }

        private void CustomConfigCheckBox_CheckStateChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Applies all three selected values regardless of Checked, so a focused box always looks
        /// selected.
        /// </summary>
        private void CustomConfigCheckBox_Enter(object sender, System.EventArgs e)
        {
            this.Font = ConfigViewCommon.Font_Selected;
            this.ForeColor = ConfigViewCommon.Color_Fore_Selected;
            this.BackColor = ConfigViewCommon.Color_Back_Selected;
        }

        /// <summary>
        /// Unlike the check handler, this ignores focus because focus is being lost; the back
        /// colour returns to unselected in both cases.
        /// </summary>
        private void CustomConfigCheckBox_Leave(object sender, System.EventArgs e)
        {
            if (this.Checked)
            {
                this.Font = ConfigViewCommon.Font_Selected;
                this.ForeColor = ConfigViewCommon.Color_Fore_Selected;
            }
            else
            {
                this.Font = ConfigViewCommon.Font_UnSelected;
                this.ForeColor = ConfigViewCommon.Color_Fore_UnSelected;
            }
            this.BackColor = ConfigViewCommon.Color_Back_UnSelected;
        }
    }
}
