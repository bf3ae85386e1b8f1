/*
 * A dialog for entering a double value: it takes its setup from numDialogEntry and, on
 * confirmation, writes the entered value to the document before closing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform.DialogGUI
{
	public class DoubleDialogEntry : numDialogEntry
	{
		public DoubleDialogEntry()
		{
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			
			// 
			// DoubleDialogEntry
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(400, 146);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "DoubleDialogEntry";
			this.ResumeLayout(false);
		}

		#region Constructor
		/// <summary>
		/// All four arguments go unchanged to the base constructor, which handles them.
		/// </summary>
		public DoubleDialogEntry(
            EventCollection events,
            Platform platform,
            ParamBaseView param,
            MenuInfo menu)
            : base(events, platform, param, menu)
		{
		}
        #endregion

        #region InputControl events

        protected override void OnControlSetCancel(SettingStatEnum Status)
        {
            if (Status == SettingStatEnum.SETTING_OK)
            {
				// Set double value to document
                var ret = NumInputControl.SetParameterDoubleToDocument();
				
				// The dialog closes whether or not the write returns ERROR_NONE.
				if (ret == ConstantManager.ERROR_CODE.ERROR_NONE)
				{
					//正常終了
					Close();
				}
				else
				{
					Close();
				}
            }
            else
            {
                // Cancel button click or cross button
                Close();
            }

		}
        #endregion

    }
}
