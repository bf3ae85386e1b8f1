using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace AppMainPlatform
{
    /// <summary>
    /// Saves an application's document parameters to a parameter file and recalls them. The file
    /// is the shared save file of the instrument (root SignalAnalyzerProject): BasicData holds
    /// the product type, HardOptionData the hardware options, and each application keeps its
    /// parameters in its own ApplicationRoot (Name = full application name), written by the
    /// parameters themselves as Attribute Name/Value elements. Saving replaces only this
    /// application's ApplicationRoot and keeps the rest of an existing file.
    /// </summary>
    public class SaveRecall
    {
        /// <summary>Result of the last save or recall (the values of ConfigXml.ReturnCodeSaveRecall).</summary>
        public enum ReturnCode
        {
            SUCCESS = 0,
            WRITE_ERR = 1,
            WRITE_ERR_LENGTH = 2,
            READ_ERR = 3,
            OPTION_MISMATCH = 4,
            MODEL_ERR = 5,
            NON_PROCESSING = 6,
        }

        private const string RootName = "SignalAnalyzerProject";
        private const int MaxPathLength = 259;

        protected Platform m_Platform;
        protected ParamBaseDoc[] m_Param;
        protected BaseAppInfo m_AppInfo;
        private ReturnCode m_LastResult = ReturnCode.NON_PROCESSING;
        private RecallTarget m_RecallTarget = RecallTarget.CURRENT;

        public SaveRecall(ParamBaseDoc[] Param, BaseAppInfo AppInfo)
            : this(null, Param, AppInfo)
        {
        }

        public SaveRecall(Platform platform, ParamBaseDoc[] Param, BaseAppInfo AppInfo)
        {
            m_Platform = platform;
            m_Param = Param;
            m_AppInfo = AppInfo;
        }

        public ReturnCode LastResult { get { return m_LastResult; } }
        public RecallTarget RecallTarget { get { return m_RecallTarget; } set { m_RecallTarget = value; } }

        /// <summary>Extension of the parameter file.</summary>
        protected virtual string FileExtension { get { return FileControl.DefaultFileExt; } }

        protected string GetFilePath(string dir, string name)
        {
            // dir may be a Windows path ("D:\...") or a local one.
            if (dir == null || dir.Length == 0)
                return name + FileExtension;
            return dir + (dir.IndexOf('\\') >= 0 ? "\\" : Path.DirectorySeparatorChar.ToString()) + name + FileExtension;
        }

        /// <summary>
        /// Writes the parameters to dir\name: saveType true is a user save, false a last-parameter
        /// (power-down) save; each parameter decides whether it is kept for that kind.
        /// </summary>
        public bool SaveParameter(string dir, bool saveType, string name)
        {
            string path = GetFilePath(dir, name);
            if (path.Length > MaxPathLength)
                return Result(ReturnCode.WRITE_ERR_LENGTH);
            try
            {
                XmlDocument existing = null;
                if (File.Exists(path))
                {
                    existing = new XmlDocument();
                    try { existing.Load(path); } catch (XmlException) { existing = null; }
                }
                int folderEnd = path.LastIndexOfAny(new char[] { '\\', '/' });
                if (folderEnd > 0)
                    Directory.CreateDirectory(path.Substring(0, folderEnd));
                using (XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8))
                {
                    WriteFile(writer, saveType, existing);
                }
                return Result(ReturnCode.SUCCESS);
            }
            catch (Exception e)
            {
                Log("SaveParameter -> " + e.Message);
                return Result(ReturnCode.WRITE_ERR);
            }
        }

        /// <summary>Reads the parameters of this application back from dir\name.</summary>
        public bool RecallParameter(string dir, string name)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(GetFilePath(dir, name));
            }
            catch (Exception e)
            {
                Log("RecallParameter -> " + e.Message);
                return Result(ReturnCode.READ_ERR);
            }
            return Recall(doc);
        }

        protected void WriteFile(XmlTextWriter writer, bool saveType, XmlDocument existing)
        {
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement(RootName);
            XmlNode basic = existing != null && existing.DocumentElement != null ? existing.DocumentElement["BasicData"] : null;
            if (basic != null)
                basic.WriteTo(writer);         // the configuration writes the instrument's own
            else
            {
                writer.WriteStartElement("BasicData");
                writer.WriteStartElement("Attribute");
                writer.WriteAttributeString("Name", "ProductType");
                writer.WriteAttributeString("Value", m_AppInfo.ModelName);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            if (existing != null && existing.DocumentElement != null)
            {
                // Everything but the basic data and this application's parameters is kept.
                foreach (XmlNode node in existing.DocumentElement.ChildNodes)
                {
                    if (node.Name != "BasicData" && !IsOwnRoot(node))
                        node.WriteTo(writer);
                }
            }
            writer.WriteStartElement("ApplicationRoot");
            writer.WriteAttributeString("Name", m_AppInfo.FullName);
            writer.WriteStartElement("Parameters");
            foreach (ParamBaseDoc param in m_Param)
            {
                if (param != null)
                    param.SavePrameter(writer, saveType);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>The instrument's model name (the product type the configuration saves and checks).</summary>
        private string InstrumentModel()
        {
            string name = null;
            if (m_Platform != null && m_Platform.DataLib != null)
                m_Platform.DataLib.PropertyProductInfo.GetProductModelName(ref name);
            return name;
        }

        private bool IsOwnRoot(XmlNode node)
        {
            return node.Name == "ApplicationRoot" && node.Attributes["Name"] != null && node.Attributes["Name"].Value == m_AppInfo.FullName;
        }

        protected bool Recall(XmlDocument doc)
        {
            XmlNode model = doc.SelectSingleNode("/" + RootName + "/BasicData/Attribute[@Name='ProductType']/@Value");
            if (model != null && model.Value != m_AppInfo.ModelName && model.Value != InstrumentModel())
                return Result(ReturnCode.MODEL_ERR);

            ArrayList hardOptions = new ArrayList();
            foreach (XmlElement option in doc.SelectNodes("/" + RootName + "/HardOptionData/Attribute"))
                hardOptions.Add(new HardOptionData(option.GetAttribute("Name"), option.GetAttribute("Value")));
            if (!OnCheckHardOptionData(hardOptions))
                return Result(ReturnCode.OPTION_MISMATCH);

            XmlNode root = null;
            foreach (XmlNode node in doc.SelectNodes("/" + RootName + "/ApplicationRoot"))
            {
                if (IsOwnRoot(node))
                    root = node;
            }
            if (root == null)
                return Result(ReturnCode.READ_ERR);

            // Several parameters share a title (one per trace); they are written in array order,
            // so the search goes on from the parameter after the last one recalled.
            int next = 0;
            foreach (XmlElement attribute in root.SelectNodes("Parameters/Attribute"))
            {
                string name = attribute.GetAttribute("Name");
                for (int i = 0; i < m_Param.Length; i++)
                {
                    ParamBaseDoc param = m_Param[(next + i) % m_Param.Length];
                    if (param != null && param.strSaveTitle == name)
                    {
                        param.RecallParameter(name, attribute.GetAttribute("Value"));
                        next = (next + i + 1) % m_Param.Length;
                        break;
                    }
                }
            }
            return Result(ReturnCode.SUCCESS);
        }

        /// <summary>Whether the hardware options stored in the file fit this instrument.</summary>
        protected virtual bool OnCheckHardOptionData(ArrayList HardOptData)
        {
            return true;
        }

        protected bool Result(ReturnCode code)
        {
            m_LastResult = code;
            return code == ReturnCode.SUCCESS;
        }

        protected void Log(string text)
        {
            LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), text);
        }
    }

    /// <summary>
    /// The last-parameter save of an application: to a file with the given extension, or, for
    /// application sync (SaveRecallKind.APPSYNC), to a memory buffer.
    /// </summary>
    public class SaveRecallLastParam : SaveRecall
    {
        private string m_Extension = FileControl.DefaultFileExt;
        private SaveRecallKind m_Kind = SaveRecallKind.NORMAL;

        public SaveRecallLastParam(ParamBaseDoc[] Param, BaseAppInfo AppInfo)
            : base(Param, AppInfo)
        {
        }

        public SaveRecallLastParam(Platform platform, ParamBaseDoc[] Param, BaseAppInfo AppInfo)
            : base(platform, Param, AppInfo)
        {
        }

        public string Extension { get { return m_Extension; } set { m_Extension = value; } }
        public SaveRecallKind SaveRecallKind { get { return m_Kind; } set { m_Kind = value; } }

        protected override string FileExtension { get { return m_Extension; } }

        public bool SaveParameter(StringBuilder buffer, bool saveType)
        {
            try
            {
                StringBuilder text = new StringBuilder();
                using (XmlTextWriter writer = new XmlTextWriter(new StringWriter(text)))
                {
                    WriteFile(writer, saveType, null);
                }
                if (text.Length > buffer.MaxCapacity)
                    return Result(ReturnCode.WRITE_ERR_LENGTH);
                buffer.Length = 0;
                buffer.Append(text.ToString());
                return Result(ReturnCode.SUCCESS);
            }
            catch (Exception e)
            {
                Log("SaveParameter -> " + e.Message);
                return Result(ReturnCode.WRITE_ERR);
            }
        }

        public bool RecallParameter(StringBuilder buffer)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(buffer.ToString());
            }
            catch (Exception e)
            {
                Log("RecallParameter -> " + e.Message);
                return Result(ReturnCode.READ_ERR);
            }
            return Recall(doc);
        }
    }

    /// <summary>A hardware option stored in a parameter file: its number and switch value.</summary>
    public class HardOptionData
    {
        private readonly string m_Name;
        private readonly string m_Value;

        public HardOptionData(string name, string value)
        {
            m_Name = name;
            m_Value = value;
        }

        public string Name { get { return m_Name; } }
        public string Value { get { return m_Value; } }

        /// <summary>The option switch value as a number (0 when it is not one).</summary>
        public int GetValueIndex()
        {
            int index;
            return int.TryParse(m_Value, out index) ? index : 0;
        }
    }
}
