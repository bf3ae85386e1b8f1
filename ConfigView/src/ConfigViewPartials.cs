namespace ConfigView
{
    using System.Collections;
    using System.Windows.Forms;
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;
    using ConfigLib;

    public partial class ConfigInstallation
    {
        /// <summary>
        /// Licence install thread (ExeInstall_LoopRun): installs every checked row of the upper
        /// list, then reports the rows that failed or asks for the restart.
        /// </summary>
        private void ExeInstall_Loop()
        {
            ListViewItem[] items = null;
            Invoke((MethodInvoker)delegate
            {
                items = new ListViewItem[listView1.CheckedItems.Count];
                listView1.CheckedItems.CopyTo(items, 0);
            });
            SaPlatform.RaiseAppEnableChangeEvent(false);
            foreach (ListViewItem item in items)
            {
                if (m_InstallTypeId == InstallTypeId.SoftLicense)
                {
                    ExeInstall_SoftwareLicense(item);
                }
                else
                {
                    ExeInstall_SgSoftwareLicense(item);
                }
            }
            Invoke((MethodInvoker)delegate
            {
                if (m_ErrorInstallList.Count > 0)
                {
                    string names = "";
                    foreach (ListViewItem item in m_ErrorInstallList)
                    {
                        names += m_ErrorListSeparateString + item.Text;
                    }
                    ErrorMessageShow.Instance().ErrorShow(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.InstallFail) + names);
                }
                else
                {
                    if (m_InstallTypeId == InstallTypeId.SoftLicense)
                    {
                        RenewLowerListForSoftLicense();
                    }
                    SetConfirmMsgBox_Reboot();
                }
                SetListViewFocuse();
            });
            ExeInstall_Loop_Close();
        }

        /// <summary>True once the installed configuration (Config_SaSetup.xml) is listed.</summary>
        private bool m_InstalledListed;

        /// <summary>
        /// The document's answers to the requests of InitializeDialog and AddDataAfterDeviceSelect:
        /// the product information, the SaSetup applications (first the installed configuration
        /// into the lower list, then the package on the drive into the upper list with its basic
        /// data) and the installed SG waveform licences.
        /// </summary>
        protected override void UpdateImpl(ViewMsg msg)
        {
            base.UpdateImpl(msg);
            switch ((int)msg.ID)
            {
                case (int)ViewCommand.ProductInfoGet_Success:
                    DCNTL.Library.DCNT_PRODUCT_INFO_ITEM productInfo = (DCNTL.Library.DCNT_PRODUCT_INFO_ITEM)msg.Obj;
                    label6.Text = ": " + productInfo.strNameOfArticle;
                    label7.Text = ": " + productInfo.strModelName;
                    label8.Text = ": " + productInfo.strSerialNum;
                    break;
                case (int)ViewCommand.AppInstallFileInfo_Transmit_Success:
                    ArrayList apps = (ArrayList)msg.Obj;
                    ListView list = m_InstalledListed ? listView1 : listView2;
                    if (m_InstalledListed)
                    {
                        m_stBaseicData = (XML_INSTALL_BASIC_DATA)apps[0];
                    }
                    m_InstalledListed = true;
                    list.Items.Clear();
                    for (int i = 1; i < apps.Count; i++)
                    {
                        XML_INSTALL_APPLICATION_ITEM app = (XML_INSTALL_APPLICATION_ITEM)apps[i];
                        list.Items.Add(new ListViewItem(new[] { app.strName, app.strVersion }));
                    }
                    break;
                case (int)ViewCommand.SoftLicenseInfo_UnInstall_Success:
                    listView2.Items.Clear();
                    foreach (DCNTL.Library.DCNT_LICENSE_SG_INFO sg in (ArrayList)msg.Obj)
                    {
                        listView2.Items.Add(new ListViewItem(new[] { sg.strLicenseModelName, sg.strLicenseSerialNum, sg.strLicenseName, sg.strSGWaveVer }));
                    }
                    break;
            }
        }

        /// <summary>The menu keys hidden while the dialog was open come back when it closes.</summary>
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            SaPlatform.MenuButtonVisible(true);
        }
    }

    public partial class ConfigAppSwitchReg
    {
        /// <summary>
        /// Load: puts the application selected in the lower list on the first free slot (page
        /// and function key), writes it to the application switch list and has AppMgr load it.
        /// </summary>
        private void SelectedAppLoad()
        {
            if (listView_lower.SelectedItems.Count == 0)
            {
                return;
            }
            int slot = 0;
            while (slot < listView_upper.Items.Count && listView_upper.Items[slot].SubItems[4].Text != flagUnUsed)
            {
                slot++;
            }
            int index = FindApplication(listView_lower.SelectedItems[0].SubItems[1].Text);
            if (slot == listView_upper.Items.Count || index < 0)
            {
                ErrorMessageShow.Instance().WarningShow(ErrorControlConfig.GetErrorMessage(index < 0 ? ErrorCodeId_Config.APP_INFO_GET_ERROR : ErrorCodeId_Config.NO_APPLICATION_SLOY));
                return;
            }
            listView_lower.BeginUpdate();
            listView_lower.SelectedItems[0].BackColor = System.Drawing.Color.DarkBlue;
            listView_lower.SelectedItems[0].ForeColor = System.Drawing.Color.White;
            m_Platform.RaiseAppEnableChangeEvent(false);

            XML_APPLICATION_INFO_ITEM item = (XML_APPLICATION_INFO_ITEM)apInfoAllClone[index];
            item.strMenuPosition = "P" + (slot / DEF_Func_Max + 1).ToString() + "F" + (slot % DEF_Func_Max + 1).ToString();
            item.strProgramStatus = ConfigCommonXmlString.Xml_Application_Loaded;
            if (SendToDoc(DocMsgEditType.UpdateSw_ApplicationOptionItem, item)
                && SendToDoc(DocMsgEditType.UpdateSw_ApplicationMenuXml, null)
                && SendToDoc((DocMsgEditType)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDLOAD_MGR, item.strInternalName))
            {
                apInfoAllClone[index] = item;
                ListViewItem row = listView_upper.Items[slot];
                row.SubItems[0].Text = item.strType;
                row.SubItems[1].Text = item.strName;
                row.SubItems[2].Text = item.strVersion;
                row.SubItems[4].Text = flagUsed;
                listView_lower.SelectedItems[0].Remove();
                SelectedAppLoadAfterActual();
            }
            else
            {
                SelectedAppLoad_Fail_AfterActual();
            }
        }

        /// <summary>Answer of the unload confirmation: unloads the application of the marked slot.</summary>
        private void OnUnloadSelectChangeStatus(bool LeftSelect)
        {
            ListViewItem row = listView_upper.Items[m_Upper_Selected_Index];
            row.BackColor = System.Drawing.Color.White;
            row.ForeColor = System.Drawing.Color.Black;
            int index = FindApplication(row.SubItems[1].Text);
            if (!LeftSelect || index < 0)
            {
                return;
            }
            XML_APPLICATION_INFO_ITEM item = (XML_APPLICATION_INFO_ITEM)apInfoAllClone[index];
            item.strProgramStatus = ConfigCommonXmlString.Xml_Application_Unload;
            item.strMenuPosition = ConfigCommonXmlString.Xml_License_NoPosition;
            if (SendToDoc(DocMsgEditType.UpdateSw_ApplicationOptionItem, item)
                && SendToDoc((DocMsgEditType)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDUNLOAD_MGR, item.strInternalName))
            {
                apInfoAllClone[index] = item;
                ListViewItem unloaded = new ListViewItem(item.strType);
                unloaded.SubItems.Add(item.strName);
                unloaded.SubItems.Add(item.strVersion);
                listView_lower.Items.Add(unloaded);
                row.SubItems[0].Text = "-";
                row.SubItems[1].Text = "-";
                row.SubItems[2].Text = "-";
                row.SubItems[4].Text = flagUnUsed;
            }
            m_Platform.RaiseAppEnableChangeEvent(true);
        }

        private int FindApplication(string name)
        {
            for (int i = 0; i < apInfoAllClone.Count; i++)
            {
                if (((XML_APPLICATION_INFO_ITEM)apInfoAllClone[i]).strName == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>A configuration command (DcntId) to the document, synchronously.</summary>
        private bool SendToDoc(DocMsgEditType id, object obj)
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.CONTROL;
            msg.Type = DocMsgType.CTRL_APP_CMD;
            msg.ID = (long)id;
            msg.Obj = obj;
            msg.Sync = true;
            msg.Sender = SenderName.View;
            return SaPlatform.SendToDocument(msg) == ReturnStatus.SUCCESS;
        }
    }
}
