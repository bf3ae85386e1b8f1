/*
 * Turns a cross-application sync signal into a document command. A worker thread waits on a named
 * event, reads the sender and measure mode from shared memory, and copies the sender's current
 * settings into DocParamControl by querying it through AppSend. It then looks the mode up in
 * m_MessageIDTbl and posts the matching command ID to the document. The query helpers scale each
 * decimal reply to a long and clamp it to the target parameter's Min/Max.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Threading;
using AppMgrRemote;
using AppMainPlatform;
using AppLibBase;

namespace AppDocBase{
  public class AppBaseSyncThread{
    public delegate AppBaseSyncThread FactoryDelegate();
    /// <summary>
    /// Static and replaceable, so a subclass can be built in its place; the constructor is
    /// protected, so instances come from this delegate.
    /// </summary>
    public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

    protected Thread m_Thread = null;
    protected AppBaseDocument m_AppDoc = null;
    protected AppMainPlatform.Platform m_Platform = null;
    protected DocParamControl m_ParamCtrl = null;
    /// <summary>
    /// Maps a "sender,mode" key such as "SA,OBW" to the command ID sent to the document; it is
    /// filled once, by CreateRelationTable in the constructor.
    /// </summary>
    protected Hashtable m_MessageIDTbl = new Hashtable();
    /// <summary>
    /// An optional payload per mode key; when a key has no entry here the posted message carries
    /// null.
    /// </summary>
    protected Hashtable m_MessageObjTbl = new Hashtable();

    private static AppBaseSyncThread DefaultFactory(){ return new AppBaseSyncThread(); }

    protected AppBaseSyncThread()
    {
      // The document and parameter singletons must already exist, since the platform and the
      // relation table are taken from them here.
      m_AppDoc = AppBaseDocument.Instance();
      m_Platform = m_AppDoc.SaPlatform;
      m_ParamCtrl = DocParamControl.Instance();
      CreateRelationTable();
    }
    ~AppBaseSyncThread(){
      End();
      m_Thread = null;
    }

    public virtual void Start()
    {
      // Only one thread is ever created: End leaves m_Thread set, so calling Start after End does
      // not start a new one.
      if(m_Thread == null){
        m_Thread = new Thread(new ThreadStart(OnAppSync));
        m_Thread.Start();
      }
    }
    public virtual void End()
    {
      if(m_Thread != null){
        if(m_Thread.ThreadState != System.Threading.ThreadState.Aborted){
          m_Thread.Abort();
        }
      }
    }
    /// <summary>
    /// Hashtable.Add throws on a duplicate key, so an override that re-adds one of these keys must
    /// remove it first.
    /// </summary>
    protected virtual void CreateRelationTable()
    {
      string szAppName = m_Platform.AppInfo.ShortName;
      m_MessageIDTbl.Add(AppSyncInfo.SA_ACP_STR,     103L);
      m_MessageIDTbl.Add(AppSyncInfo.SA_CHP_STR,     105L);
      m_MessageIDTbl.Add(AppSyncInfo.SA_OBW_STR,     107L);
      m_MessageIDTbl.Add(AppSyncInfo.SA_BAP_STR,     109L);
      m_MessageIDTbl.Add(AppSyncInfo.SA_SEM_STR,     111L);
      m_MessageIDTbl.Add(AppSyncInfo.SPA_ACP_STR,     104L);
      m_MessageIDTbl.Add(AppSyncInfo.SPA_CHP_STR,     106L);
      m_MessageIDTbl.Add(AppSyncInfo.SPA_OBW_STR,     108L);
      m_MessageIDTbl.Add(AppSyncInfo.SPA_BAP_STR,     110L);
      m_MessageIDTbl.Add(AppSyncInfo.SPA_SEM_STR,     112L);
    }
    protected virtual void OnAppSync()
    {
      // Loops for the life of the thread and stops only when End aborts it; any exception in one
      // pass is discarded and the loop waits for the next event.
      for(;;){
        try{
          // Blocks until another application signals; the exec argument is read only after that,
          // so it belongs to this signal.
          m_Platform.AppSyncCtrl.WaitNamedEvent();
          string szMeasureMode = m_Platform.AppSyncSharedMemory.GetExecArgument();

          // Parameters are refreshed before the command is posted, so the document sees the
          // sender's settings when it handles the command.
          SetMeasureRelationParameter();
          if(m_MessageIDTbl.Contains(szMeasureMode)){
            DocMsg dMsg = new DocMsg();
            dMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            dMsg.Type = DocMsgType.CTRL_APP_CMD;
            // Posted asynchronously, so the loop returns to waiting without waiting for the
            // document to handle it.
            dMsg.Sync = false;
            dMsg.ID = (long)m_MessageIDTbl[szMeasureMode];
            dMsg.Obj = m_MessageObjTbl.Contains(szMeasureMode) ? m_MessageObjTbl[szMeasureMode] : null;
            m_Platform.SendToDocument(dMsg);
          }else{
            //  ERROR
            m_Platform.AppSyncCtrl.SendingAppName = "";
          }
        }catch{
        }
      }
    }

    /// <summary>
    /// Reads the sender name, copies its settings when no replay error is flagged, then, for SA or
    /// SPA only, records the sender, publishes its named event and resets MeasCtrlInfo.
    /// </summary>
    protected virtual void SetMeasureRelationParameter()
    {
      string szSenderAppName = m_Platform.AppSyncSharedMemory.GetSenderAppName();

      //  測定パラメータを設定する
      if(CheckReplayParameterError(szSenderAppName)){
        RelationMeasureParameter(szSenderAppName);
      }

      if(szSenderAppName == "SPA" || szSenderAppName == "SA"){
        m_Platform.AppSyncCtrl.SendingAppName = szSenderAppName;
        m_Platform.AppSyncCtrl.PublishNamedEvent(szSenderAppName);
        m_AppDoc.MeasCtrlInfo.Initialize();
      }
    }
    /// <summary>
    /// Returns true when no replay error is flagged. Shared memory is reread only while the flag is
    /// clear, so once an error is set this returns false without rereading.
    /// </summary>
    protected virtual bool CheckReplayParameterError(string SenderAppName)
    {
      AppSyncControl sync = m_Platform.AppSyncCtrl;
      ReplayAppSyncInfo info = sync.ReplayInfo;

      if(info.ErrorInfo.IsError == false){
        sync.GetReplayAppSyncInfoFromSharedMemory();
      }

      if(info.ErrorInfo.IsError == true){
        return false;
      }else{
        return true;
      }
    }
    /// <summary>
    /// Queries SA or SPA one setting at a time and writes each into a numbered parameter; other
    /// sender names leave every parameter unchanged.
    /// </summary>
    protected virtual void RelationMeasureParameter(string SenderAppName)
    {
      if(SenderAppName == "SPA" || SenderAppName == "SA"){
        ArrayList alCommandArgument = new ArrayList();
        object objCmdValue;
        long lParamID = 0;
        long lParamValue = 0;
        if(SystemInfo.Instance().GetHardOption( HARD_OPTION.HARD_OPTION_PREAMPLIFIER_ENABLE )){
          m_Platform.AppSend.SendQryExt(SenderAppName, "PREAMP?", alCommandArgument, out objCmdValue);
          lParamID = 110;
          // An "ON" reply maps to 0 and any other reply, null included, maps to 1.
          lParamValue = ((string)objCmdValue == "ON") ? 0 : 1;
          m_ParamCtrl.SetParamValue(lParamID, lParamValue);
        }

        decimal mResolution    = (decimal)100.0;
        decimal mRevisdValue   = new decimal(0);
        lParamID = 112;
        // With resolution 100, a reply of "-12.345" becomes -1234.5, is truncated to -1234, then
        // clamped to parameter 112's range.
        lParamValue = GetValueFromQueryString(SenderAppName, "ROFFSET-EX?", alCommandArgument, lParamID, mResolution);
        m_ParamCtrl.SetParamValue(lParamID, lParamValue);

        lParamID = 111;
        m_Platform.AppSend.SendQryExt(SenderAppName, "ROFFSETMD?", alCommandArgument, out objCmdValue);
        lParamValue = ((string)objCmdValue == "ON") ? 0 : 1;
        m_ParamCtrl.SetParamValue(lParamID, lParamValue);

        lParamID = 109;
        lParamValue = GetValueFromQueryString(SenderAppName, "RLV-EX?", alCommandArgument
          , lParamID, mResolution, mRevisdValue);
        m_ParamCtrl.SetParamValue(lParamID, lParamValue);

        // CONTS-EX? is queried only when parameter 130 is not 1; otherwise parameter 102 keeps its
        // current value.
        if(m_ParamCtrl.GetParamValue(130) != 1){
          m_Platform.AppSend.SendQryExt(SenderAppName, "CONTS-EX?", alCommandArgument, out objCmdValue);
          lParamID = 102;
          lParamValue = ((string)objCmdValue == "Single") ? 0 : 1;
          m_ParamCtrl.SetParamValue(lParamID, lParamValue);
        }

        lParamID = 107;
        SetParameterFromQueryString(SenderAppName, "CNF?", alCommandArgument, lParamID);

        SetTemplateInfo(SenderAppName);
      }
    }
    /// <summary>
    /// Picks the trigger query set by sender; a name other than SPA or SA does nothing.
    /// </summary>
    protected virtual void SetTriggerParameter(string szAppName)
    {
      if(szAppName == "SPA"){
        SetTriggerParameterFromSPA();
      }else if(szAppName == "SA"){
        SetTriggerParameterFromSA();
      }
    }
    protected virtual void SetTriggerParameterFromSPA()
    {
      string szAppName = "SPA";
      ArrayList alCommandArgument = new ArrayList();
      object    objCmdValue = null;
      long      lParamID = 0;
      long      lParamValue = 0;

      m_Platform.AppSend.SendQryExt(szAppName, "GATESOURCE?", alCommandArgument, out objCmdValue);
      lParamID = 117;
      lParamValue = (string)objCmdValue == "SG" ? 1 : 0;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TRIGGER SLOPE
      m_Platform.AppSend.SendQryExt(szAppName, "GATESLP?", alCommandArgument, out objCmdValue);
      lParamID = 118;
      lParamValue = ((string)objCmdValue == "RISE") ? 0 : 1;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TRIGER DELAY
      decimal mResolution = (decimal)1000.0;
      lParamID = 119;
      // Resolution 1000 turns a reply of "0.012345" into 12; the value is then passed through
      // Round with 50 before it is stored.
      lParamValue = GetValueFromQueryString(szAppName, "GDL?", alCommandArgument, lParamID, mResolution);
      lParamValue = m_ParamCtrl.Round(lParamValue, 50);
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TIGGER ON/OFF
      m_Platform.AppSend.SendQryExt(szAppName, "GATE?", alCommandArgument, out objCmdValue);
      lParamID = 116;
      lParamValue = ((string)objCmdValue == "ON") ? 0 : 1;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);
    }
    protected virtual void SetTriggerParameterFromSA()
    {
      string szAppName = "SA";
      ArrayList alCommandArgument = new ArrayList();
      object    objCmdValue = null;
      long      lParamID = 0;
      long      lParamValue = 0;

      m_Platform.AppSend.SendQryExt(szAppName, "TRGSOURCE?", alCommandArgument, out objCmdValue);
      lParamID = 117;
      lParamValue = (string)objCmdValue == "SG" ? 1 : 0;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TRIGGER SLOPE
      m_Platform.AppSend.SendQryExt(szAppName, "TRGSLP?", alCommandArgument, out objCmdValue);
      lParamID = 118;
      lParamValue = ((string)objCmdValue == "RISE") ? 0 : 1;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TRIGER DELAY
      decimal mResolution = (decimal)1000000.0;
      lParamID = 119;
      // SA uses resolution 1000000 where SPA uses 1000, so the two delay replies land in the same
      // parameter 119.
      lParamValue = GetValueFromQueryString(szAppName, "TDLY?", alCommandArgument, lParamID, mResolution);
      lParamValue = m_ParamCtrl.Round(lParamValue, 50);
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);

      //  TRIGGER ON/OFF
      m_Platform.AppSend.SendQryExt(szAppName, "TRGS?", alCommandArgument, out objCmdValue);
      lParamID = 116;
      // Unlike SPA, the SA on/off state maps "TRGD" to 0 and any other reply to 1.
      lParamValue = ((string)objCmdValue == "TRGD") ? 0 : 1;
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);
    }
    protected virtual void SetTemplateInfo(string szAppName)
    {
      if(szAppName == "SPA"){
        SetTemplateInfoSPA();
      }
    }
    protected virtual void SetTemplateInfoSPA()
    {
      string szAppName = "SPA";
      ArrayList alCommandArgument = new ArrayList();
      object    objCmdValue = null;
      AppSyncInfo sync = AppSyncInfo.Instance();

      // The current measure mode is sent as the query argument, so the reply is for that mode's
      // template.
      alCommandArgument.Add(sync.MeasureMode);
      m_Platform.AppSend.SendQryExt(szAppName, "LOADSTD-EX?", alCommandArgument, out objCmdValue);
      switch(sync.MeasureMode){
      case "SEM":
        // A null reply becomes "", which matches neither prefix and so leaves both template names
        // unchanged.
        string TemplateName = (string)objCmdValue ?? "";
        if(TemplateName.StartsWith("UL")){
          sync.SEMUplinkTemplateName = TemplateName;
        }else if(TemplateName.StartsWith("DL")){
          sync.SEMDownlinkTemplateName = TemplateName;
        }
        break;
      }
    }
    /// <summary>
    /// Defaults the resolution to 1.0, then falls through to the full overload.
    /// </summary>
    protected virtual void SetParameterFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID)
    {
      //  DEFAULTのResolution1.0
      SetParameterFromQueryString(AppName, Cmd, ArgList, lParamID, (decimal)1.0);
    }
    protected virtual void SetParameterFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID
          , decimal mResolution)
    {
      //  DEFAULTの補正値  0.0
      SetParameterFromQueryString(AppName, Cmd, ArgList, lParamID, mResolution, (decimal)0.0);
    }
    /// <summary>
    /// Unlike GetValueFromQueryString, this stores the clamped result directly in lParamID.
    /// </summary>
    protected virtual void SetParameterFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID
          , decimal mResolution, decimal mRevisdValue)
    {
      long lParamValue = GetValueFromQueryString(AppName, Cmd, ArgList, lParamID, mResolution, mRevisdValue);
      m_ParamCtrl.SetParamValue(lParamID, lParamValue);
    }
    protected virtual long GetValueFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID)
    {
      //  DEFAULTのResolution1.0
      return GetValueFromQueryString(AppName, Cmd, ArgList, lParamID, (decimal)1.0);
    }
    protected virtual long GetValueFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID
          , decimal mResolution)
    {
      //  DEFAULTの補正値  0.0
      return GetValueFromQueryString(AppName, Cmd, ArgList, lParamID, mResolution, (decimal)0.0);
    }
    /// <summary>
    /// Sends the query, then scales and offsets the reply: (reply + revised) * resolution,
    /// truncated toward zero. For example, reply "2.5", resolution 10 and revised 0.5 give 30. The
    /// result is clamped to the Min/Max of the DocParamNum at lParamID. If the query, parse or
    /// lookup throws first, 0 is returned.
    /// </summary>
    protected virtual long GetValueFromQueryString(string AppName, string Cmd, ArrayList ArgList, long lParamID
          , decimal mResolution, decimal mRevisedValue)
    {
      long lValue = 0;
      try{
        object objCmdValue = null;
        m_Platform.AppSend.SendQryExt(AppName, Cmd, ArgList, out objCmdValue);
        DocParamNum ParamNum = (DocParamNum)m_AppDoc.GetParamArray()[lParamID];
        decimal mValue = (decimal.Parse((string)objCmdValue) * mResolution) + (mRevisedValue * mResolution);
        lValue = (long)mValue;
        if(lValue < ParamNum.Min){
          lValue = ParamNum.Min;
        }else if(ParamNum.Max < lValue){
          lValue = ParamNum.Max;
        }
      }catch{
      }
      return lValue;
    }
  }
}
