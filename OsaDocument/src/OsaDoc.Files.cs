using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using AppMainPlatform;
using OsaClassLibrary;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaDocument
{
    /// <summary>
    /// Trace files: CSV of the active trace or of all traces, and the XML "all trace data" file,
    /// which is the parameter file (BaseDocument's Save/LoadParameter) with the traces added in the
    /// OSA's own ApplicationRoot.
    /// </summary>
    public partial class OsaDoc
    {
        private const string TRACE_NAMES = "ABCDEFGHIJ";
        private string m_RecallFile;

        private ReturnStatus SaveFile(OSADocCtrlMsg_ID id, string path)
        {
            switch (id)
            {
                case OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE:
                case OSADocCtrlMsg_ID.CSV_ALL_TRACE:
                    return SaveCsv(path, id == OSADocCtrlMsg_ID.CSV_ALL_TRACE);
                case OSADocCtrlMsg_ID.ALL_TRACE:
                case OSADocCtrlMsg_ID.PARAMETER:
                    DocMsg save = new DocMsg();
                    save.SaDocMsgKind = DocMsgKind.SYSTEM;
                    save.Type = DocMsgType.SYS_SAVE_PARAM;
                    save.Obj = path;
                    return SaveParameter(save);
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>CSV: トレースごとに "Trace,X" の行と 波長(nm),レベル(dBm) の行</summary>
        private ReturnStatus SaveCsv(string path, bool all)
        {
            StringBuilder csv = new StringBuilder();
            for (int t = 0; t < TRACES; t++)
            {
                if ((all || t == ActiveTrace) && m_Traces[t] != null && TraceType(t) != TraceTypeList.Blank)
                {
                    csv.Append("Trace,").Append(TRACE_NAMES[t]).Append("\r\nWavelength(nm),Level(dBm)\r\n");
                    for (int i = 0; i < m_Traces[t].Length; i++)
                    {
                        csv.Append(Wavelength(t, i).ToString("F4", CultureInfo.InvariantCulture)).Append(',')
                           .Append(m_Traces[t][i].ToString("F3", CultureInfo.InvariantCulture)).Append("\r\n");
                    }
                }
            }
            if (csv.Length == 0)
            {
                return Refuse(OSA_ErrorCode.Error_0217);
            }
            if (!OSACommonDef.WriteFileCheck(path))
            {
                return ReturnStatus.FAILURE;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, csv.ToString());
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaveCsv -> " + e.Message);
                return Refuse(OSA_ErrorCode.Error_0309);
            }
            ErrorControl.SendMessage(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_1001), path);
            return ReturnStatus.SUCCESS;
        }

        private static string XmlPath(string path)
        {
            return path.EndsWith(FileControl.DefaultFileExt, StringComparison.OrdinalIgnoreCase) ? path : path + FileControl.DefaultFileExt;
        }

        private XmlNode OwnRoot(XmlDocument doc)
        {
            foreach (XmlElement root in doc.SelectNodes("/*/ApplicationRoot"))
            {
                if (root.GetAttribute("Name") == SaPlatform.AppInfo.FullName) return root;
            }
            return null;
        }

        /// <summary>パラメータファイルにトレースを加える</summary>
        protected override ReturnStatus SaveParameter(DocMsg msg)
        {
            ReturnStatus ret = base.SaveParameter(msg);
            if (ret != ReturnStatus.SUCCESS || !(msg.Obj is string))
            {
                return ret;
            }
            try
            {
                string file = XmlPath((string)msg.Obj);
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement traces = doc.CreateElement("TraceData");
                for (int t = 0; t < TRACES; t++)
                {
                    if (m_Traces[t] == null) continue;
                    XmlElement trace = doc.CreateElement("Trace");
                    trace.SetAttribute("No", t.ToString());
                    string[] levels = Array.ConvertAll(m_Traces[t], v => v.ToString("G17", CultureInfo.InvariantCulture));
                    trace.InnerText = string.Join(",", levels);
                    traces.AppendChild(trace);
                }
                OwnRoot(doc).AppendChild(traces);
                doc.Save(file);
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaveParameter(traces) -> " + e.Message);
                return Refuse(OSA_ErrorCode.Error_0309);
            }
            return ret;
        }

        protected override ReturnStatus LoadParameter(DocMsg msg)
        {
            m_RecallFile = msg.Obj as string;
            return base.LoadParameter(msg);
        }

        /// <summary>リコールしたファイルのトレースを計測エンジンと画面へ</summary>
        private void RecallTraces()
        {
            string file = m_RecallFile;
            m_RecallFile = null;
            if (file == null) return;
            XmlNode root = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(XmlPath(file));
                root = OwnRoot(doc);
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RecallTraces -> " + e.Message);
            }
            if (root == null) return;
            ClearTraces(new bool[] { true, true, true, true, true, true, true, true, true, true });
            IFTraceCollection col = new IFTraceCollection();
            foreach (XmlElement trace in root.SelectNodes("TraceData/Trace"))
            {
                int t = int.Parse(trace.GetAttribute("No"));
                double[] level = Array.ConvertAll(trace.InnerText.Split(','), v => double.Parse(v, CultureInfo.InvariantCulture));
                OSA_TRACE_DATA[] data = new OSA_TRACE_DATA[level.Length];
                for (int i = 0; i < level.Length; i++)
                {
                    data[i].dTraceData = level[i];
                    data[i].bTraceDataValid = true;
                }
                m_Meas.SetTrace(t, ref data);
                m_Traces[t] = level;
                col.SetDatas(t, 0, level.Length, false, Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, t) == 0, level);
            }
            SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_TRACE, col);
        }
    }
}
