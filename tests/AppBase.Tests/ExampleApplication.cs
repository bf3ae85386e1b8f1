using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AppDocBase;
using AppLibBase;
using AppMainPlatform;

namespace AppBase.Tests
{
    // The README's example: the smallest measurement application on the three base libraries.
    // The platform (Host) hands document messages to the document thread, as the application
    // platform does, and records what goes to the view and to the screen.

    /// <summary>Measurement wrapper: a sweep makes a Gaussian line and reports its completion.</summary>
    public class ExampleWrapper : BaseMeasWrapper
    {
        public double[] Trace = new double[0];
        public double Center = 50, Peak = -10;

        public override int Create() { return 0; }
        public override void Dispose() { }
        public override int SuspendMeasure() { return 0; }
        public override int ResumeMeasure() { return 0; }
        public override int StopMeasureSweep() { return 0; }

        public override int StartMeasureSweep(MEAS_ANALYSIS_TYPE eAnalysisType)
        {
            var trace = new double[101];
            for (int i = 0; i < trace.Length; i++)
                trace[i] = -60 + (Peak + 60) * Math.Exp(-(i - Center) * (i - Center) / 50.0);
            Trace = trace;
            new Thread(() => { OnMeasNotify((int)MEAS_CALLBACK_TYPE.ANALYSIS_COMPLETE, 0); OnMeasNotify((int)MEAS_CALLBACK_TYPE.MEAS_STATUS, (int)MEAS_MEASURE_STATUS.COMPLETE); }).Start();
            return 0;
        }
    }

    /// <summary>Measurement: reads the wrapper's trace and its peak.</summary>
    public class ExampleMeasure : BaseMeasure
    {
        public ExampleMeasure(AppBaseDocument doc) : base(doc) { }
        public ExampleWrapper Wrapper { get { return (ExampleWrapper)m_MeasureWrapper; } }
        public override bool SetParamsToMeasure(MEAS_SETPARAM_INFO stSetParamInfo) { return true; }

        public override bool ReadResultData(ref object ResultObject, MEAS_READ_PROC_TYPE eReadProcType)
        {
            double[] trace = Wrapper.Trace;
            int peak = 0;
            for (int i = 1; i < trace.Length; i++)
                if (trace[i] > trace[peak]) peak = i;
            ResultObject = new double[] { peak, trace[peak] };
            return true;
        }
    }

    /// <summary>Save-all-results command: the peak of the last sweep.</summary>
    public class ExampleResultAll : CommandResultAll
    {
        public ExampleResultAll(long id) : base(id) { }
        protected override ReturnStatus CreateSaveData(ref ArrayList arSaveData)
        {
            object result = null;
            m_AppDoc.MeasCtrl.ReadResultData(ref result);
            double[] peak = (double[])result;
            arSaveData.Add(new BaseResultAttributeItem("Peak", 1, "Position", peak[0].ToString()));
            arSaveData.Add(new BaseResultAttributeItem("Peak", 1, "Level", peak[1].ToString("0.00")));
            return ReturnStatus.OK;
        }
    }

    public class ExampleCommands : BaseCommandManager
    {
        protected override void CreateTable()
        {
            base.CreateTable();
            m_CommandTable[(long)BaseCommandID.CMD_RESULT_ALL] = new ExampleResultAll((long)BaseCommandID.CMD_RESULT_ALL);
        }
    }

    /// <summary>An application without companion applications: no app-sync thread.</summary>
    public class ExampleSync : AppBaseSyncThread
    {
        public override void Start() { }
    }

    public class ExampleDoc : AppBaseDocument
    {
        static ExampleDoc()
        {
            BaseMeasWrapper.m_Factory = () => new ExampleWrapper();
            BaseMeasure.m_Factory = doc => new ExampleMeasure(doc);
            BaseCommandManager.m_Factory = () => new ExampleCommands();
            AppBaseSyncThread.m_Factory = () => new ExampleSync();
        }

        // The instrument's install list (Config_SaSetup.xml) does not hold this example: it adds its own entry.
        protected override bool GetApplicationTableFromConfigSaSetupXml()
        {
            base.GetApplicationTableFromConfigSaSetupXml();
            SaSetupInfoTable["EXAMPLE APPLICATION"] = new AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM { strName = "Example Application", strInstallName = "EXAMPLE" };
            return true;
        }
    }

    /// <summary>A document message queue that gives the document thread a second to handle a
    /// remote message before Enqueue returns to its sender (the wait releases the sender's lock).</summary>
    public class YieldingQueue : Queue
    {
        private readonly BaseDocument m_Doc;
        public YieldingQueue(BaseDocument doc) { m_Doc = doc; }

        public override void Enqueue(object obj)
        {
            base.Enqueue(obj);
            if (((DocMsg)obj).Sender != SenderName.Remote)
                return;
            m_Doc.MsgQueueEvent.Set();
            Monitor.Wait(this, 1000);
        }
    }

    /// <summary>The application platform as the document and view see it.</summary>
    public class Host : Platform
    {
        public readonly List<ViewMsg> ToView = new List<ViewMsg>();
        public readonly List<DocMsg> ToDoc = new List<DocMsg>();
        public BaseDocument Doc;
        public Form Screen, Dialog;

        public Host() : base("", "", new BaseAppInfo("MS2690A", "Example Application", "EXAMPLE", "1.0", ""))
        {
            DataLib = new DCNTL.Library.CDCntlLib();
        }

        public override bool SendToView(ViewMsg msg)
        {
            lock (ToView) { ToView.Add(msg); Monitor.PulseAll(ToView); }
            return true;
        }

        public override ReturnStatus SendToDocument(DocMsg msg)
        {
            lock (ToDoc) ToDoc.Add(msg);
            return Doc == null ? ReturnStatus.SUCCESS : Doc.SendMessageToDocument(msg);
        }

        public override ReturnStatus SendToDocumentVal(DocMsgKind kind, DocMsgType type, long id, long value, bool sync, SenderName sender)
        {
            return SendToDocument(new DocMsg { SaDocMsgKind = kind, Type = type, ID = id, Obj = value, Sync = sync, Sender = sender });
        }

        public override void OpenDialogOnButton(Form dialog, FKeyID buttonID)
        {
            Dialog = dialog;
            dialog.Show(Screen);
        }

        /// <summary>The first view message of this type, waiting up to 10 s.</summary>
        public ViewMsg Wait(ViewMsgType type)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            lock (ToView)
            {
                for (;;)
                {
                    ViewMsg found = ToView.Find(m => m.SaViewMsgType == type);
                    if (found != null || !Monitor.Wait(ToView, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
                        return found;
                }
            }
        }
    }
}
