namespace ConfigView
{
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using AppMainPlatform;
    using ConfigLib;

    /// <summary>
    /// Interface / Copy / System settings of the configuration (MenuTop1 buttons 1-3, menu
    /// MenuComDataSetting): shows the document parameters (view parameter slots = ParamDef) and
    /// sets them all at once through the document's data setting command (DcntId
    /// CONFIG_DATA_SETTING, the 21 values CommonClass.ConfigDataSetting takes). The System tab
    /// also opens the application switch registration.
    /// </summary>
    public class ConfigComDataSetDialog : SaBaseDialog
    {
        public TabControl tabControl = new TabControl();
        private ParamBaseView[] m_ParamArray;
        private NumericUpDown numGpib = new NumericUpDown();
        private NumericUpDown numPort = new NumericUpDown();
        private RadioButton[] rbUsb, rbTerminator, rbLanguage, rbFormat, rbColor, rbNaming, rbStorage, rbSound, rbReference, rbPulse;
        private CheckBox cbSystemInfo = new CustomConfigCheckBox();

        public ConfigComDataSetDialog(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
            m_ParamArray = paramArray;
            TabPage pageIf = new TabPage("Interface Settings");
            TabPage pageCopy = new TabPage("Copy Settings");
            TabPage pageSystem = new TabPage("System Settings");
            tabControl.TabPages.AddRange(new TabPage[] { pageIf, pageCopy, pageSystem });
            tabControl.SetBounds(16, 40, 826, 664);
            tabControl.Font = new Font("MS UI Gothic", 12F);

            AddNumber(pageIf, "GPIB Address", 16, numGpib, 0, 30);
            AddNumber(pageIf, "Ethernet Port No.", 64, numPort, 49152, 65535);
            rbUsb = AddGroup(pageIf, "USB (B) Port", 112, "Remote Control", "Storage");
            rbTerminator = AddGroup(pageIf, "Terminator", 200, "CR/LF", "LF", "None (EOI Only)");
            rbLanguage = AddGroup(pageIf, "Remote Language", 288, "Native", "SCPI");
            rbFormat = AddGroup(pageCopy, "Screen Copy Format", 16, "BMP", "PNG");
            rbColor = AddGroup(pageCopy, "Screen Copy Color", 104, "Normal", "Reverse");
            rbNaming = AddGroup(pageCopy, "File Naming", 192, "Arbitrary", "Number");
            rbStorage = AddGroup(pageCopy, "Storage", 280, "Internal (HDD)", "USB Memory");
            cbSystemInfo.Text = "Add System Information";
            cbSystemInfo.SetBounds(16, 376, 400, 32);
            pageCopy.Controls.Add(cbSystemInfo);
            rbSound = AddGroup(pageSystem, "Buzzer", 16, "On", "Off");
            rbReference = AddGroup(pageSystem, "Reference Signal", 104, "Available", "Not Used");
            rbPulse = AddGroup(pageSystem, "External Frequency Pulse Out", 192, "On", "Off");
            Button buttonAppSwitch = new FocusOut();
            buttonAppSwitch.Text = "Application Switch Registration";
            buttonAppSwitch.SetBounds(16, 288, 400, 40);
            buttonAppSwitch.Click += delegate { OpenAppSwitchRegistration(); };
            pageSystem.Controls.Add(buttonAppSwitch);

            ClientSize = new Size(858, 768);
            // Over the configuration window (MainDisp, 0,0), left of the soft keys.
            StartPosition = FormStartPosition.Manual;
            Location = Point.Empty;
            Controls.Add(tabControl);
            Controls.SetChildIndex(tabControl, 0);
        }

        public bool InitializeDialog()
        {
            TitleString = "Configuration";
            numGpib.Value = Value(ParamDef.IDP_NUM_INTEGER_GPIBADDRESS);
            numPort.Value = Value(ParamDef.IDP_NUM_INTEGER_PORTNUMBER);
            Select(rbUsb, IsOn(ParamDef.IDP_NUM_INTEGER_USB_REMOTE) ? 0 : 1);
            Select(rbTerminator, (int)Value(ParamDef.IDP_LIST_TERMINATOR));
            Select(rbLanguage, (int)Value(ParamDef.IDP_LIST_RMT_LANG_MODE));
            Select(rbFormat, IsOn(ParamDef.IDP_NUM_INTEGER_FILETYPE_PNG) ? 1 : 0);
            Select(rbColor, IsOn(ParamDef.IDP_NUM_INTEGER_COLOR_REVERS) ? 1 : 0);
            Select(rbNaming, IsOn(ParamDef.IDP_NUM_INTEGER_FILENAME_DATE) ? 1 : 0);
            Select(rbStorage, IsOn(ParamDef.IDP_NUM_INTEGER_COPYSETUP_USB) ? 1 : 0);
            cbSystemInfo.Checked = IsOn(ParamDef.IDP_NUM_INTEGER_ADD_SYSTEM);
            Select(rbSound, IsOn(ParamDef.IDP_NUM_INTEGER_SOUND_OFF) ? 1 : 0);
            Select(rbReference, IsOn(ParamDef.IDP_NUM_REFERENCE_SIGNAL_INT) ? 1 : 0);
            Select(rbPulse, IsOn(ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_13MHz) ? 1 : 0);
            return true;
        }

        /// <summary>The entered numbers are in range (the boxes keep them within their limits).</summary>
        public bool customNumUpDown_InputAccept()
        {
            return numGpib.Value >= numGpib.Minimum && numGpib.Value <= numGpib.Maximum
                && numPort.Value >= numPort.Minimum && numPort.Value <= numPort.Maximum;
        }

        /// <summary>Sends the settings to the document (CommonClass.ConfigDataSetting order).</summary>
        public void ConfigParameterSet()
        {
            ArrayList values = new ArrayList();
            values.Add((long)numGpib.Value);
            values.Add((long)numPort.Value);
            AddPair(values, rbUsb);
            values.Add((long)Selected(rbTerminator));
            values.Add((long)Selected(rbLanguage));
            AddPair(values, rbFormat);
            AddPair(values, rbColor);
            AddPair(values, rbNaming);
            values.Add(rbStorage[0].Checked ? 1L : 0L);
            values.Add(rbStorage[1].Checked ? 1L : 0L);
            values.Add(cbSystemInfo.Checked ? 1L : 0L);
            AddPair(values, rbSound);
            AddPair(values, rbReference);
            AddPair(values, rbPulse);
            SaPlatform.SendToDocumentObj(DocMsgKind.CONTROL, DocMsgType.CTRL_APP_CMD, (long)DcntId.APP_CMD_ID_CONFIG_DATA_SETTING, values, true, SenderName.View);
            // The document then writes them into the records (DCntl) that the applications read.
            SaPlatform.SendToDocumentObj(DocMsgKind.CONTROL, DocMsgType.CTRL_APP_CMD, (long)DcntId.APP_CMD_ID_LASTPARAMCONFIG_SET_DATALIB, null, true, SenderName.View);
        }

        /// <summary>Opens the application switch registration with its menu.</summary>
        private void OpenAppSwitchRegistration()
        {
            MenuInfo[] menus = SaPlatform.Active.pView is ConfigurationView ? ((ConfigurationView)SaPlatform.Active.pView).GetMenuArray() : null;
            if (menus == null)
            {
                return;
            }
            Close();
            MenuInfo menu = menus[(int)ConfigMenu.MENU_APPSWITCHSETTING1];
            ConfigAppSwitchReg dlg = new ConfigAppSwitchReg(SaEvents, SaPlatform, m_ParamArray, menu, SaPlatform.SaMainForm);
            // In this dialog's place, so the soft keys of its menu stay free.
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Location = Location;
            if (dlg.InitializeDialog())
            {
                SaPlatform.OpenDialog(dlg);
                SaPlatform.LoadMenu(menu);
            }
        }

        private long Value(ParamDef id)
        {
            ParamBaseView param = m_ParamArray[(int)id];
            return (param == null || param.BaseValue == null) ? 0 : System.Convert.ToInt64(param.BaseValue);
        }

        private bool IsOn(ParamDef id)
        {
            return Value(id) == (long)Index.True;
        }

        private static void AddNumber(TabPage page, string title, int y, NumericUpDown box, int min, int max)
        {
            Label label = new Label();
            label.Text = title;
            label.SetBounds(16, y, 240, 32);
            box.Minimum = min;
            box.Maximum = max;
            box.SetBounds(264, y, 160, 32);
            page.Controls.Add(label);
            page.Controls.Add(box);
        }

        private static RadioButton[] AddGroup(TabPage page, string title, int y, params string[] items)
        {
            GroupBox group = new GroupBox();
            group.Text = title;
            group.SetBounds(16, y, 780, 80);
            RadioButton[] buttons = new RadioButton[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                buttons[i] = new CustomConfigRadioButton();
                buttons[i].Text = items[i];
                buttons[i].SetBounds(16 + i * 250, 32, 240, 32);
                group.Controls.Add(buttons[i]);
            }
            page.Controls.Add(group);
            return buttons;
        }

        private static void Select(RadioButton[] buttons, int index)
        {
            buttons[(index >= 0 && index < buttons.Length) ? index : 0].Checked = true;
        }

        private static int Selected(RadioButton[] buttons)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                if (buttons[i].Checked)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>The two on/off flags of a two-way choice (first, second).</summary>
        private static void AddPair(ArrayList values, RadioButton[] buttons)
        {
            values.Add(buttons[0].Checked ? 1L : 0L);
            values.Add(buttons[1].Checked ? 1L : 0L);
        }
    }
}
