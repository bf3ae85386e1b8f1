/*
 * Lists the applications whose data folder exists under a base folder and preselects the one that
 * matches the current parameter value. On Set, it sends the chosen application's mapped name to
 * the document as a parameter change. The base constructor already calls the overridden
 * initialize() while the base path is still empty, so that call returns early. The explicit call
 * in this class's constructor, made after the path is stored, fills the list.
 */
using System;
using AppLibBase;
using System.Web.UI.WebControls;
using System.IO;
using AppMainPlatform;


namespace AppViewBase
{
    public class DgtzDataFolderSelectDialog : BaseListDialog 
    {
        public virtual string BaseFolderPath
        {
            get
            {
                return m_BaseFolderPath;
            }
        }

        /// <summary>
        /// Starts as an empty string, which makes initialize() return without doing anything until
        /// the constructor stores a path.
        /// </summary>
        protected String m_BaseFolderPath = "";
        protected ViewParamString m_Parameter = null;

        /// <summary>
        /// With this constructor the path stays empty, so the list is never filled.
        /// </summary>
        public DgtzDataFolderSelectDialog() { }

        public DgtzDataFolderSelectDialog(
            EventCollection events,
            Platform platform,
            MenuInfo menu,
            ViewParamString Parameter,
            String BaseFolderPath)
            : base(events, platform, menu)
        {
            m_Parameter = Parameter;
            m_BaseFolderPath =BaseFolderPath;
            lblTitle.Text = "Application";
            initialize();
        }

        /// <summary>
        /// Binds its own collection and does not call the base initialize().
        /// </summary>
        public override void initialize()
        {
            // An empty path or a missing directory leaves the current list unchanged.
            if (m_BaseFolderPath.Length <= 0)
            {
                return;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(m_BaseFolderPath);
            if (dirInfo.Exists == false)
            {
                return;
            }

            ListItemCollection dgtzAppFolders = new ListItemCollection();

            // アプリのフォルダを取得
            String[] folderPaths = System.IO.Directory.GetDirectories(m_BaseFolderPath);
            for (int i = 0; i < folderPaths.Length; i++)
            {
                // Strips the base path prefix so that only the folder name remains for the
                // comparison below.
                folderPaths[i] = folderPaths[i].Substring(m_BaseFolderPath.Length, folderPaths[i].Length - m_BaseFolderPath.Length);
            }

            // Iterates the application name table, so entries appear in table order rather than
            // disk order; break adds each table entry at most once.
            for (int i = 0; i < DigitizeDataFileInfo.m_arDigitizeApplicationNameTable.Count; i++)
            {
                DigitizeApplicationInfo info = (DigitizeApplicationInfo)DigitizeDataFileInfo.m_arDigitizeApplicationNameTable[i];
                String strFolderName = info.m_strFolderName;
                for (int j = 0; j < folderPaths.Length; j++)
                {
                    // Folder names are compared without regard to case.
                    if (String.Compare(strFolderName,folderPaths[j], true) == 0)
                    {
                        dgtzAppFolders.Add(info.m_strViewName);
                        break;
                    }
                }
            }

            // DigitizeDataFileInfoのテーブルに存在し、記録データのフォルダに
            // 存在するものだけ表示する。一つもなかったらリストは表示されない
            String strCurrleftmost = DigitizeDataFileInfo.GetDigitizeApplicationName(
                APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_NUMERICAL,
                APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_STRING,
                m_Parameter.Value);

            // Stays -1 when no entry matches, which leaves the list with no selection; if entries
            // repeat, the last match wins.
            int selindex = -1;
            for (int i = 0; i < dgtzAppFolders.Count; i++)
            {
                if (dgtzAppFolders[i].ToString() == strCurrleftmost)
                {
                    selindex = i;
                }
            }

            this.listSel.DataSource = dgtzAppFolders;
            this.listSel.SelectedIndex = selindex;
        }

        /// <summary>
        /// The base handler logs and closes the dialog before the parameter is sent.
        /// </summary>
        protected override void m_btnSet_Click(object sender, EventArgs e)
        {
            base.m_btnSet_Click(sender, e);

            SetParameter();
        }

        /// <summary>
        /// Returns SUCCESS without sending anything when the parameter or the platform is null.
        /// </summary>
        protected virtual ReturnStatus SetParameter()
        {
            ReturnStatus retStatus = ReturnStatus.SUCCESS;

            if ((m_Parameter != null) && (SaPlatform != null))
            {
                // Maps the selected text through GetDigitizeApplicationName from the string type
                // to the numerical type before sending it.
                String AppFolderName = DigitizeDataFileInfo.GetDigitizeApplicationName(
                    APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_STRING,
                    APP_DIGITIZE_APP_NAME_TYPE.APPLICATION_TYPE_NUMERICAL,
                    this.listSel.Text);
                retStatus = SaPlatform.SendToDocumentObj(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM,
                    m_Parameter.ID, AppFolderName);
            }

            return retStatus;
        }
    }
}
