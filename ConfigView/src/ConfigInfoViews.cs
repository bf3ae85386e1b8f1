namespace ConfigView
{
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;
    using ConfigLib;
    using DCNTL.Library;

    /// <summary>
    /// Layout of the configuration's information views (as ConfigSgLicenseView): a heading, one
    /// list and a Close button.
    /// </summary>
    public class ConfigListViewDialog : SaBaseDialog
    {
        protected Label labelTitle = new Label();
        protected CustomListView listView = new CustomListView();
        private FocusOut buttonClose = new FocusOut();

        public ConfigListViewDialog(EventCollection events, Platform platform, MenuInfo menu, Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
            labelTitle.Font = new Font("MS UI Gothic", 21.75F);
            labelTitle.ForeColor = Color.White;
            labelTitle.SetBounds(16, 40, 700, 32);
            listView.SetBounds(16, 88, 826, 616);
            listView.Font = new Font("MS UI Gothic", 12F);
            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.MultiSelect = false;
            listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView.View = View.Details;
            buttonClose.SetBounds(742, 722, 100, 30);
            buttonClose.BackColor = SystemColors.Control;
            buttonClose.Text = "Close";
            buttonClose.Click += delegate { Close(); };
            ClientSize = new Size(858, 768);
            // Over the configuration window (MainDisp, 0,0), left of the soft keys.
            StartPosition = FormStartPosition.Manual;
            Location = Point.Empty;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(buttonClose);
            Controls.Add(listView);
            Controls.Add(labelTitle);
            Controls.SetChildIndex(m_lblIcon, 0);
            Controls.SetChildIndex(labelTitle, 0);
            Controls.SetChildIndex(listView, 0);
            Controls.SetChildIndex(buttonClose, 0);
        }

        /// <summary>Shows the title, the columns (name, width) and the rows.</summary>
        protected void ShowList(string title, object[] columns, ArrayList rows)
        {
            TitleString = title;
            Text = title;
            labelTitle.Text = title;
            listView.BeginUpdate();
            listView.Columns.Clear();
            for (int i = 0; i < columns.Length; i += 2)
            {
                listView.Columns.Add((string)columns[i], (int)columns[i + 1], HorizontalAlignment.Left);
            }
            listView.Items.Clear();
            foreach (string[] row in rows)
            {
                listView.Items.Add(new ListViewItem(row));
            }
            listView.EndUpdate();
            if (listView.Items.Count > 0)
            {
                listView.Items[0].Selected = true;
                listView.Items[0].Focused = true;
            }
        }
    }

    /// <summary>Option Information: the hardware and software options stored in DCNTL.</summary>
    public class ConfigOptionInfoView : ConfigListViewDialog
    {
        public ConfigOptionInfoView(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
        }

        public bool InitializeDialog()
        {
            ArrayList hard = new ArrayList();
            ArrayList soft = new ArrayList();
            bool ret;
            try
            {
                ret = SaPlatform.DataLib.PropertyOptionInfo.GetArrayHardOption(ref hard)
                    && SaPlatform.DataLib.PropertyOptionInfo.GetArraySoftOption(ref soft);
            }
            catch
            {
                ret = false;
            }
            if (!ret)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_60);
                return false;
            }
            ArrayList rows = new ArrayList();
            AddOptions(rows, hard, "Hardware");
            AddOptions(rows, soft, "Software");
            ShowList("Option Information", new object[] { "Type", 150, "Option No.", 120, "Name", 356, "Status", 180 }, rows);
            return true;
        }

        private static void AddOptions(ArrayList rows, ArrayList options, string type)
        {
            foreach (DCNT_OPTION_INFO_ITEM item in options)
            {
                rows.Add(new string[] { type, string.Format("{0:000}", item.uiOptionNum), item.strOptionName, item.uiOptionSwitch == 0 ? "OFF" : "ON" });
            }
        }
    }

    /// <summary>Software License: the software licences stored in DCNTL.</summary>
    public class ConfigSoftLicenseView : ConfigListViewDialog
    {
        public ConfigSoftLicenseView(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
        }

        public bool InitializeDialog()
        {
            ArrayList licenses = new ArrayList();
            bool ret;
            try
            {
                ret = SaPlatform.DataLib.PropertyLicenseInfo.GetArraySoftLicenseInfo(ref licenses);
            }
            catch
            {
                ret = false;
            }
            if (!ret)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.SoftLicenseViewReadError);
                return false;
            }
            ArrayList rows = new ArrayList();
            foreach (DCNT_LICENSE_SOFT_INFO item in licenses)
            {
                rows.Add(new string[] { item.strLicenseModelName, item.strLicenseSerialNum, item.strLicenseName });
            }
            ShowList("Software License", new object[] { "License Name", 200, "License SerialNo.", 180, "Note", 426 }, rows);
            return true;
        }
    }

    /// <summary>Software version details: the files of the software chosen in System Information.</summary>
    public class ConfigSoftVersionView2 : ConfigListViewDialog
    {
        /// <summary>Index of the software in AppList.</summary>
        public int DataOrder { get; set; }

        /// <summary>The software entries (XML_SOFT_VERSION_ITEM) of the System Information list.</summary>
        public ArrayList AppList { get; set; }

        public ConfigSoftVersionView2(EventCollection events, Platform platform, MenuInfo menu, Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
        }

        public bool InitializeDialog()
        {
            if (AppList == null || DataOrder < 0 || DataOrder >= AppList.Count)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_63);
                return false;
            }
            XML_SOFT_VERSION_ITEM soft = (XML_SOFT_VERSION_ITEM)AppList[DataOrder];
            ArrayList rows = new ArrayList();
            if (soft.ArrFileInfo != null)
            {
                foreach (XML_FILE_INFO file in soft.ArrFileInfo)
                {
                    rows.Add(new string[] { file.strName, file.strVersion, file.strDate });
                }
            }
            ShowList(soft.strName + "  " + soft.strVersion, new object[] { "File", 426, "Version", 200, "Date", 180 }, rows);
            return true;
        }
    }
}
