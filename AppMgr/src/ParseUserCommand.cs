/*
 * Builds three lookup structures once, in the constructor: a Hashtable of native names, a TreeMgr
 * of SCPI headers whose entries are object[] { mode mask, command entry, query entry }, and a
 * table keyed by the native names the tree reports for some headers. Parse decides from the
 * command's syntax which structure to search. It merges any values embedded in a SCPI header into
 * the front of the caller's parameter list. It then walks the chosen entry's PrmEntry slots in
 * order, letting ParseStringPrm, ParseIntPrm or a slot delegate check each value and rewrite it in
 * place. The handlers share document state reached through AppMgrMain: the remote language mode,
 * the remote target and the current CmdString. The trace-store handlers also read the static
 * AppMgrCtrl.m_ScpiParamNum, which the SCPI branch of Parse sets before the slot loop runs.
 */
using System;
using System.Collections;
using System.IO;

using AppMainPlatform;
using AppMainPlatform.Scpi;

namespace AppMgr
{
    /// <summary>
    /// Turns one remote command line into a handler name and a normalised parameter list. Native
    /// names are looked up in a flat table and SCPI headers in a tree. Every rejection records an
    /// SCPI error event code in LastErrEvtCode before a ParseException is thrown.
    /// </summary>
    public class ParseUserCommand
    {
        /// <summary>
        /// Selects the checking path that Parse uses for a slot. STRING goes to ParseStringPrm, INT
        /// goes to ParseIntPrm, and FUNC calls the slot's own delegate.
        /// </summary>
        internal enum eParamType { INT, DOUBLE, STRING, FUNC }
        /// <summary>
        /// Slot handlers take the value by ref so that one call can both check and rewrite it. A
        /// null value means the slot was not supplied. A handler rejects a value by throwing
        /// ParseException, and whatever value is left after the call is written back into the
        /// caller's list.
        /// </summary>
        public delegate void ParamDelegate(ref string param);

        /// <summary>
        /// The entries are matched exactly and case-sensitively against the header after Parse has
        /// given it a leading colon. Set and query forms are listed separately, and so are the
        /// long/short combinations of each node, so a spelling that is not written out here is not
        /// treated as a configuration command.
        /// </summary>
        private string[] scpi_config_command = new string[] {
	":FORMAT:DELIMITER", ":FORMAT:DEL", ":FORM:DELIMITER", ":FORM:DEL",
	":FORMAT:DELIMITER?", ":FORMAT:DEL?", ":FORM:DELIMITER?", ":FORM:DEL?",
	":MMEMORY:CATALOG?", ":MMEMORY:CAT?", ":MMEM:CATALOG?", ":MMEM:CAT?",
	":MMEMORY:COPY:GRAPHICS", ":MMEMORY:COPY:GRAP", ":MMEM:COPY:GRAPHICS", ":MMEM:COPY:GRAP",
	":MMEMORY:COPY:CSV", ":MMEM:COPY:CSV",
	":MMEMORY:COPY:SYSINFO", ":MMEMORY:COPY:SYS",
	":MMEM:COPY:SYS", ":MMEM:COPY:SYSINFO",
	":MMEMORY:COPY:XML", ":MMEM:COPY:XML",
	":MMEMORY:DATA", ":MMEM:DATA",
	":MMEMORY:DELETE", ":MMEMORY:DEL",
	":MMEM:DELETE", ":MMEM:DEL",
	":MMEMORY:DELETE:SYSINFO", ":MMEMORY:DELETE:SYS",
	":MMEMORY:DEL:SYSINFO", ":MMEMORY:DEL:SYS",
	":MMEM:DELETE:SYSINFO", ":MMEM:DELETE:SYS",
	":MMEM:DEL:SYSINFO", ":MMEM:DEL:SYS",
	":MMEMORY:MOVE:CSV", ":MMEM:MOVE:CSV",
	":MMEMORY:MOVE:GRAPHICS", ":MMEMORY:MOVE:GRAP",
	":MMEM:MOVE:GRAPHICS", ":MMEM:MOVE:GRAP",
	":MMEMORY:MOVE:SYSINFO", ":MMEMORY:MOVE:SYS",
	":MMEM:MOVE:SYSINFO", ":MMEM:MOVE:SYS",
	":MMEMORY:MOVE:XML", ":MMEMory:MOVE:XML", ":MMEM:MOVE:XML",
	":MMEMORY:PROTECT:CSV", ":MMEMORY:PROT:CSV",
	":MMEM:PROTECT:CSV", ":MMEM:PROT:CSV",
	":MMEMORY:PROTECT:CSV?", ":MMEMORY:PROT:CSV?",
	":MMEM:PROTECT:CSV?", ":MMEM:PROT:CSV?",
	":MMEMORY:PROTECT:GRAPHICS", ":MMEMORY:PROTECT:GRAP",
	":MMEMORY:PROT:GRAPHICS", ":MMEMORY:PROT:GRAP",
	":MMEM:PROTECT:GRAPHICS", ":MMEM:PROTECT:GRAP",
	":MMEM:PROT:GRAPHICS", ":MMEM:PROT:GRAP",
	":MMEMORY:PROTECT:GRAPHICS?", ":MMEMORY:PROTECT:GRAP?",
	":MMEMORY:PROT:GRAPHICS?", ":MMEMORY:PROT:GRAP?",
	":MMEM:PROTECT:GRAPHICS?", ":MMEM:PROTECT:GRAP?",
	":MMEM:PROT:GRAPHICS?", ":MMEM:PROT:GRAP?",
	":MMEMORY:PROTECT:SYSINFO", ":MMEMORY:PROTECT:SYS",
	":MMEMORY:PROT:SYSINFO", ":MMEMORY:PROT:SYS",
	":MMEM:PROTECT:SYSINFO", ":MMEM:PROTECT:SYS",
	":MMEM:PROT:SYSINFO", ":MMEM:PROT:SYS",
	":MMEMORY:PROTECT:XML", ":MMEMORY:PROT:XML",
	":MMEM:PROTECT:XML", ":MMEM:PROT:XML",
	":MMEMORY:PROTECT:XML?", ":MMEMORY:PROT:XML?",
	":MMEM:PROTECT:XML?", ":MMEM:PROT:XML?",
	":MMEMORY:STORE:COLOR", ":MMEMORY:STORE:COL",
	":MMEMORY:STOR:COLOR", ":MMEMORY:STOR:COL",
	":MMEM:STORE:COLOR", ":MMEM:STORE:COL",
	":MMEM:STOR:COLOR", ":MMEM:STOR:COL",
	":MMEMORY:STORE:COLOR?", ":MMEMORY:STORE:COL?",
	":MMEMORY:STOR:COLOR?", ":MMEMORY:STOR:COL?",
	":MMEM:STORE:COLOR?", ":MMEM:STORE:COL?",
	":MMEM:STOR:COLOR?", ":MMEM:STOR:COL?",
	":SYSTEM:BUZZER", ":SYSTEM:BUZZ", ":SYST:BUZZER", ":SYST:BUZZ", ":SYSTEM:BUZZER?", ":SYSTEM:BUZZ?", ":SYST:BUZZER?", ":SYST:BUZZ?"
        };
        /// <summary>
        /// Describes one dispatch target. m_Func is the handler name handed back to the caller, and
        /// m_ParamList holds the positional slots in the order AddParam was called. A single entry
        /// object can be reachable both from the native table and from the SCPI tree. In that case
        /// both syntaxes share the same slots and the same handler.
        /// </summary>
        public class CmdEntry
        {
            internal string m_Cmd;
            internal bool m_bQry;
            /// <summary>
            /// Handler name copied into Parse's func argument, on success and also when a
            /// configuration command is passed on as EXTCMD.
            /// </summary>
            internal string m_Func;
            /// <summary>
            /// Holds PrmEntry objects. The index of each object is the parameter position. Parse
            /// rejects a call that has more parameters than this list has entries.
            /// </summary>
            internal ArrayList m_ParamList;

            /// <summary>
            /// One positional parameter slot. omit allows the slot to end up null, maxmin turns an
            /// integer plist into an inclusive range, defidx picks the default from plist when the
            /// value is empty (a negative value means no default), and proc is the delegate used
            /// for FUNC slots.
            /// </summary>
            internal class PrmEntry
            {
                internal eParamType type;
                internal bool omit;
                internal bool maxmin;
                internal int defidx;
                internal ArrayList plist;
                internal ParamDelegate proc;

                /// <summary>
                /// String slot. The listed values are copied into plist. When AddParam is called
                /// with no values, plist is an empty list, so ParseStringPrm rejects every
                /// non-empty value. When plist is null, ParseStringPrm accepts any non-empty value.
                /// </summary>
                internal PrmEntry(bool omit, int defidx, params string[] plist)
                {
                    type = eParamType.STRING;
                    this.omit = omit;
                    this.maxmin = false;
                    this.defidx = defidx;
                    this.plist = null;
                    this.proc = null;
                    if (plist != null)
                    {
                        this.plist = new ArrayList();
                        for (int i = 0; i < plist.Length; i++)
                        {
                            this.plist.Add(plist[i]);
                        }
                    }
                }

                /// <summary>
                /// Delegate slot. plist stays null, so any default and all checking belong to proc.
                /// </summary>
                internal PrmEntry(bool omit, ParamDelegate proc)
                {
                    type = eParamType.FUNC;
                    this.omit = omit;
                    this.maxmin = false;
                    this.defidx = defidx;
                    this.plist = null;
                    this.proc = proc;
                }

                /// <summary>
                /// Integer slot. For example, AddParam(false, true, -1, 0, 255) gives a required
                /// slot that accepts 0 through 255 and has no default. Without maxmin, the same
                /// numbers would be the only two values accepted.
                /// </summary>
                internal PrmEntry(bool omit, bool maxmin, int defidx, params int[] plist)
                {
                    type = eParamType.INT;
                    this.omit = omit;
                    this.maxmin = maxmin;
                    this.defidx = defidx;
                    this.plist = null;
                    this.proc = null;
                    if (plist != null)
                    {
                        this.plist = new ArrayList();
                        for (int i = 0; i < plist.Length; i++)
                        {
                            this.plist.Add(plist[i]);
                        }
                    }
                }

                /// <summary>
                /// Parse reads this after the slot handler has run, to decide whether a null value
                /// is an error.
                /// </summary>
                public bool Omit
                {
                    get { return omit; }
                }
            }

            /// <summary>
            /// The slot list starts empty. A command that never calls AddParam therefore accepts no
            /// parameters, and any parameter it receives is rejected with ParameterNotAllowed.
            /// </summary>
            internal CmdEntry(string cmd, bool qry, string func)
            {
                m_Cmd = cmd;
                m_bQry = qry;
                m_Func = func;
                m_ParamList = new ArrayList();
            }

            /// <summary>
            /// Appends a string slot. Slot position follows the order of the AddParam calls.
            /// </summary>
            internal void AddParam(bool omit, int defidx, params string[] plist)
            {
                PrmEntry pent = new PrmEntry(omit, defidx, plist);
                m_ParamList.Add(pent);
            }

            /// <summary>
            /// Appends a delegate slot at the next position.
            /// </summary>
            internal void AddParam(bool omit, ParamDelegate proc)
            {
                PrmEntry pent = new PrmEntry(omit, proc);
                m_ParamList.Add(pent);
            }

            /// <summary>
            /// Appends an integer slot at the next position.
            /// </summary>
            internal void AddParam(bool omit, bool maxmin, int defidx, params int[] plist)
            {
                PrmEntry pent = new PrmEntry(omit, maxmin, defidx, plist);
                m_ParamList.Add(pent);
            }
        }

        /// <summary>
        /// Singleton reached through GetInstance. Its Doc supplies the remote language mode, the
        /// remote target, the application list and the current CmdString, and it also shows errors.
        /// </summary>
        private AppMgrMain m_Main;

        /// <summary>
        /// Native table keyed by the exact command text, including the trailing '?' of queries, for
        /// example "*ESE?". Lookups are case-sensitive.
        /// </summary>
        private IDictionary m_CmdList;

        /// <summary>
        /// SCPI header tree. Each stored value is the three-element object[] built by AddScpiTree.
        /// </summary>
        private TreeMgr m_TreeMgr;
        private ErrorEventCode m_LastErrEvtCode;
        /// <summary>
        /// Filled by SetScpiConvertCommand only for headers registered through the ref overloads of
        /// AddScpiTree. Query forms are stored under the same key with '?' appended.
        /// </summary>
        private IDictionary m_CmdListScpiConvert;
        /// <summary>
        /// Receives autoChangeSystemLanguageMode calls from Parse, so the language mode follows the
        /// syntax of each incoming command.
        /// </summary>
        private UserRemoteCmdThread m_ParseUserCommand;

        /// <summary>
        /// The tables are built before the error code is cleared. If building the tables throws,
        /// for example on a duplicate key, no instance is created.
        /// </summary>
        public ParseUserCommand(UserRemoteCmdThread urct)
        {
            m_Main = AppMgrMain.GetInstance();

            CreateCmdTable();

            m_LastErrEvtCode = ErrorEventCode.NoError;
            m_ParseUserCommand = urct;
        }

        /// <summary>
        /// Native names go into m_CmdList. SCPI headers go into the tree. The ref overload of
        /// AddScpiTree returns the tree's native name, and SetScpiConvertCommand then registers the
        /// command entry, and the query entry under that name plus '?'.
        /// </summary>
        private void CreateCmdTable()
        {
            m_CmdList = new Hashtable();
            m_TreeMgr = new TreeMgr();
            m_CmdListScpiConvert = new Hashtable();

            CmdEntry cmdent, qryent;
            // One variable is shared by every ref registration. Each AddScpiTree call overwrites
            // it, so SetScpiConvertCommand must follow its own AddScpiTree call directly.
            string nativeName = string.Empty;

            cmdent = new CmdEntry("*CLS", true, "OnCmdCls");
            m_CmdList.Add("*CLS", cmdent);

            cmdent = new CmdEntry("*ESE", false, "OnCmdEse");
            // Required integer in 0..255 with no default, so "*ESE 300" gives DataOutOfRange and a
            // bare "*ESE" gives MissingParameter.
            cmdent.AddParam(false, true, -1, 0, 255);
            m_CmdList.Add("*ESE", cmdent);
            qryent = new CmdEntry("*ESE?", true, "OnQryEse");
            m_CmdList.Add("*ESE?", qryent);

            qryent = new CmdEntry("*ESR?", true, "OnQryEsr");
            m_CmdList.Add("*ESR?", qryent);

            qryent = new CmdEntry("*IDN?", true, "OnQryIdn");
            m_CmdList.Add("*IDN?", qryent);

            cmdent = new CmdEntry("*OPC", false, "OnCmdOpc");
            m_CmdList.Add("*OPC", cmdent);
            qryent = new CmdEntry("*OPC?", true, "OnQryOpc");
            m_CmdList.Add("*OPC?", qryent);

            cmdent = new CmdEntry("PMOD", false, "OnCmdPmod");
            // Optional format. defidx 0 makes an empty or missing value become "BMP".
            cmdent.AddParam(true, 0, "BMP", "PNG");
            m_CmdList.Add("PMOD", cmdent);
            qryent = new CmdEntry("PMOD?", true, "OnQryPmod");
            m_CmdList.Add("PMOD?", qryent);

            // A separate entry with no native name carries the same handler and slot for the SCPI
            // header.
            cmdent = new CmdEntry(null, false, "OnCmdPmod");
            cmdent.AddParam(true, 0, "BMP", "PNG");
            // qryent is still the PMOD? entry created just above, so the SCPI query form also
            // reaches OnQryPmod.
            AddScpiTree(":MMEMory:STORe:GRAPhics:TYPE", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry("PRE", false, "OnCmdPre");
            m_CmdList.Add("PRE", cmdent);

            // The same PRE entry object is used by both the native name and the SCPI header.
            AddScpiTree(":SYSTem:PRESet", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry("PRINT", false, "OnCmdPrint");
            // Both slots may be omitted. ParseFileNameString leaves a missing name null, and
            // ParseDrive turns a missing drive into "D:\". Parse then appends both values to the
            // list.
            cmdent.AddParam(true, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(true, new ParamDelegate(ParseDrive));
            m_CmdList.Add("PRINT", cmdent);
            AddScpiTree(":MMEMory:STORe:SCReen", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry("RCXML", false, "OnCmdRcPrm");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            // This slot only accepts being left out. ParseRCXMLDummy fills in "ALL", so the
            // handler receives three values.
            cmdent.AddParam(false, new ParamDelegate(ParseRCXMLDummy));
            m_CmdList.Add("RCXML", cmdent);

            cmdent = new CmdEntry("REBOOT", false, "OnCmdReboot");
            m_CmdList.Add("REBOOT", cmdent);
            AddScpiTree(":SYSTem:REBoot", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry("REMDISP", false, "OnCmdRemDisp");
            // defidx 0 makes an empty value "NORMAL". REMA is listed as its own accepted value, so
            // it passes as it stands.
            cmdent.AddParam(true, 0, "NORMAL", "REMAIN", "REMA", "REMAIN_LAST");
            m_CmdList.Add("REMDISP", cmdent);
            qryent = new CmdEntry("REMDISP?", true, "OnQryRemDisp");
            m_CmdList.Add("REMDISP?", qryent);

            cmdent = new CmdEntry("*RST", false, "OnCmdRst");
            m_CmdList.Add("*RST", cmdent);

            cmdent = new CmdEntry("*SRE", false, "OnCmdSre");
            // Same 0..255 range rule as *ESE.
            cmdent.AddParam(false, true, -1, 0, 255);
            m_CmdList.Add("*SRE", cmdent);
            qryent = new CmdEntry("*SRE?", true, "OnQrySre");
            m_CmdList.Add("*SRE?", qryent);

            qryent = new CmdEntry("*STB?", true, "OnQryStb");
            m_CmdList.Add("*STB?", qryent);

            cmdent = new CmdEntry("SYS", false, "OnCmdSys");
            // The first slot is required and is mapped from an application username to its
            // internal name. The second slot may be omitted and then takes its default from the
            // display mode.
            cmdent.AddParam(false, new ParamDelegate(ParseSysCmd1stArg));
            cmdent.AddParam(true, new ParamDelegate(ParseSysCmd2ndArg));
            m_CmdList.Add("SYS", cmdent);
            qryent = new CmdEntry("SYS?", true, "OnQrySys");
            qryent.AddParam(false, new ParamDelegate(ParseSysQry));
            m_CmdList.Add("SYS?", qryent);

            // The native SYS and SYS? entries are reused for this SCPI header, so both syntaxes
            // share the same checks.
            AddScpiTree(":DISPlay:WINDow:SYSTem", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry("SVXML", false, "OnCmdSvPrm");
            cmdent.AddParam(true, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(true, new ParamDelegate(ParseDrive));
            m_CmdList.Add("SVXML", cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdSvPrm");
            cmdent.AddParam(true, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(true, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:STORe:SETTing", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            qryent = new CmdEntry("*TST?", true, "OnQryTst");
            m_CmdList.Add("*TST?", qryent);

            qryent = new CmdEntry("ERR?", true, "OnQryErr");
            m_CmdList.Add("ERR?", qryent);
            // In SCPI notation the bracketed node is optional. There is no command entry, so only
            // the query form has a handler.
            AddScpiTree(":SYSTem:ERRor[:NEXT]", null, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName + "?", qryent);

            qryent = new CmdEntry("*OPT?", true, "OnQryOpt");
            m_CmdList.Add("*OPT?", qryent);

            cmdent = new CmdEntry("*WAI", false, "OnCmdWai");
            m_CmdList.Add("*WAI", cmdent);

            cmdent = new CmdEntry("ESE1", false, "OnCmdEse1");
            cmdent.AddParam(false, true, -1, 0, 255);
            m_CmdList.Add("ESE1", cmdent);
            qryent = new CmdEntry("ESE1?", true, "OnQryEse1");
            m_CmdList.Add("ESE1?", qryent);

            qryent = new CmdEntry("ESR1?", true, "OnQryEsr1");
            m_CmdList.Add("ESR1?", qryent);

            //*** CALibration ***//

            cmdent = new CmdEntry(null, false, "OnCmdCalAll");
            AddScpiTree(":CALibration:ALL", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdCalLev");
            AddScpiTree(":CALibration:LEVel", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdCalLls");
            AddScpiTree(":CALibration:LOLeak", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdCalBand");
            AddScpiTree(":CALibration:BAND", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            //*** DISPlay ***/
            cmdent = new CmdEntry(null, false, "OnCmdDispErrMode");
            // Required. ParseDispErrModeCmd decides which spellings are accepted.
            cmdent.AddParam(false, new ParamDelegate(ParseDispErrModeCmd));
            qryent = new CmdEntry(null, true, "OnQryDispErrMode");
            AddScpiTree(":DISPlay:ERRor:MODE", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            //*** INSTrument ***//

            cmdent = new CmdEntry(null, false, "OnCmdPre");
            // A distinct entry with no native name. It uses the same handler as the preset
            // command.
            AddScpiTree(":INSTrument:DEFault", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            //*** SYSTem ***//

            cmdent = new CmdEntry(null, false, "OnCmdSystResMode");
            // Required, with no default. Both values are one character long, so the short-form
            // rule in ParseStringPrm never applies and only "A" or "B" pass.
            cmdent.AddParam(false, -1, "A", "B");
            qryent = new CmdEntry(null, true, "OnQrySystResMode");
            AddScpiTree(":SYSTem:RESult:MODE", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            //*** STATus ***//

            qryent = new CmdEntry(null, true, "OnQryStatQuesCond");
            // This overload takes no ref name, so none of the STATus headers go into the
            // conversion table.
            AddScpiTree(":STATus:QUEStionable:CONDition", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesNtr");
            // Required integer in 0..65535 with no default. For example, 65536 gives
            // DataOutOfRange.
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesNtr");
            AddScpiTree(":STATus:QUEStionable:NTRansition", cmdent, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesPtr");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesPtr");
            AddScpiTree(":STATus:QUEStionable:PTRansition", cmdent, qryent);
            qryent = new CmdEntry(null, true, "OnQryStatQuesEven");
            // The bracketed EVENt node is optional in SCPI notation. There is only a query entry
            // here.
            AddScpiTree(":STATus:QUEStionable[:EVENt]", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesEnab");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesEnab");
            AddScpiTree(":STATus:QUEStionable:ENABle", cmdent, qryent);

            qryent = new CmdEntry(null, true, "OnQryStatQuesMeasCond");
            AddScpiTree(":STATus:QUEStionable:MEASure:CONDition", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesMeasNtr");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesMeasNtr");
            AddScpiTree(":STATus:QUEStionable:MEASure:NTRansition", cmdent, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesMeasPtr");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesMeasPtr");
            AddScpiTree(":STATus:QUEStionable:MEASure:PTRansition", cmdent, qryent);
            qryent = new CmdEntry(null, true, "OnQryStatQuesMeasEven");
            AddScpiTree(":STATus:QUEStionable:MEASure[:EVENt]", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatQuesMeasEnab");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatQuesMeasEnab");
            AddScpiTree(":STATus:QUEStionable:MEASure:ENABle", cmdent, qryent);

            qryent = new CmdEntry(null, true, "OnQryStatOperCond");
            AddScpiTree(":STATus:OPERation:CONDition", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatOperNtr");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatOperNtr");
            AddScpiTree(":STATus:OPERation:NTRansition", cmdent, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatOperPtr");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatOperPtr");
            AddScpiTree(":STATus:OPERation:PTRansition", cmdent, qryent);
            qryent = new CmdEntry(null, true, "OnQryStatOperEven");
            AddScpiTree(":STATus:OPERation[:EVENt]", null, qryent);
            cmdent = new CmdEntry(null, false, "OnCmdStatOperEnab");
            cmdent.AddParam(false, true, -1, 0, 65535);
            qryent = new CmdEntry(null, true, "OnQryStatOperEnab");
            AddScpiTree(":STATus:OPERation:ENABle", cmdent, qryent);

            //*** SYSTem ***//

            qryent = new CmdEntry(null, true, "OnQrySystVers");
            AddScpiTree(":SYSTem:VERSion", null, qryent);

            qryent = new CmdEntry(null, true, "OnQrySystErrAll");
            AddScpiTree(":SYSTem:ERRor:ALL", null, qryent);

            qryent = new CmdEntry(null, true, "OnQrySystErrCodeNext");
            AddScpiTree(":SYSTem:ERRor:CODE[:NEXT]", null, qryent);

            qryent = new CmdEntry(null, true, "OnQrySystErrCodeAll");
            AddScpiTree(":SYSTem:ERRor:CODE:ALL", null, qryent);

            qryent = new CmdEntry(null, true, "OnQrySystErrCoun");
            AddScpiTree(":SYSTem:ERRor:COUNt", null, qryent);

            // No slots are added, so any parameter sent with this header is rejected with
            // ParameterNotAllowed.
            cmdent = new CmdEntry(null, false, "OnCmdSystErrEnabList");
            AddScpiTree(":SYSTem:ERRor:ENABle[:LIST]", cmdent, null);

            cmdent = new CmdEntry(null, false, "OnCmdSystErrEnabAdd");
            // ParseSystErrEnabCmd only checks that a value is present. The list itself is passed
            // on unchanged.
            cmdent.AddParam(false, new ParamDelegate(ParseSystErrEnabCmd));
            AddScpiTree(":SYSTem:ERRor:ENABle:ADD", cmdent, null);

            cmdent = new CmdEntry(null, false, "OnCmdSystErrEnabDel");
            cmdent.AddParam(false, new ParamDelegate(ParseSystErrEnabCmd));
            AddScpiTree(":SYSTem:ERRor:ENABle:DELete", cmdent, null);

            cmdent = new CmdEntry(null, false, "OnCmdSystLang");
            cmdent.AddParam(false, new ParamDelegate(ParseSystLangCmd));
            qryent = new CmdEntry(null, true, "OnQrySystLang");

            // The native branch of Parse also searches the tree, and the m_Func of this entry is
            // the one that branch looks for.
            AddScpiTree(":SYSTem:LANGuage", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnCmdSvPrm");
            cmdent.AddParam(true, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(true, new ParamDelegate(ParseDrive));
            // This entry exists only under the native key "*SAV" and shares its handler with the
            // setting-store commands.
            m_CmdList.Add("*SAV", cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdMmemoryStoreTrace");
            // The trace name is required. The meaning of the next three slots depends on how many
            // parameters the caller sent.
            cmdent.AddParam(false, new ParamDelegate(ParseTraceNameString));
            // The handlers for slots 2 to 4 read AppMgrCtrl.m_ScpiParamNum, which Parse sets
            // before the slot loop.
            cmdent.AddParam(true, new ParamDelegate(ParseMMEMorySTOReTRACe_2));
            cmdent.AddParam(true, new ParamDelegate(ParseMMEMorySTOReTRACe_3));
            cmdent.AddParam(true, new ParamDelegate(ParseMMEMorySTOReTRACe_4));

            AddScpiTree(":MMEMory:STORe:TRACe", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdRcl");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            // The file name is required. ParseDrive turns an empty drive into "D:\", so the drive
            // slot does not end up null.
            m_CmdList.Add("*RCL", cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdMmemoryLoadTrace");
            cmdent.AddParam(true, new ParamDelegate(ParseTraceNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));

            AddScpiTree(":MMEMory:LOAD:TRACe", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdMmemoryDelete");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));

            AddScpiTree(":MMEMory:DELete", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            qryent = new CmdEntry(null, true, "OnQryMmemoryCatalog");
            // The query takes one drive slot. It becomes "D:\" when omitted.
            qryent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:CATalog", null, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnFormatDelimiter");
            // Required. ParseDelimiter maps the codes 0, 1 and 2 to their names.
            cmdent.AddParam(false, new ParamDelegate(ParseDelimiter));
            qryent = new CmdEntry(null, true, "OnQryFormatDelimiter");
            AddScpiTree(":FORMat:DELimiter", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryStoreColor");
            // Required. ParseColor decides the spellings accepted for each language mode.
            cmdent.AddParam(false, new ParamDelegate(ParseColor));
            qryent = new CmdEntry(null, true, "OnQryMmemoryStoreColor");
            AddScpiTree(":MMEMory:STORe:COLor", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryCopyGraphics");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:COPY:GRAPhics", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryCopyCsv");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:COPY:CSV", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryCopyXml");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:COPY:XML", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryCopySysInfo");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:COPY:SYSinfo", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryDeleteSysInfo");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:DELete:SYSinfo", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryMoveGraphics");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:MOVE:GRAPhics", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryMoveCsv");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:MOVE:CSV", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryMoveXml");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:MOVE:XML", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryMoveSysInfo");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:MOVE:SYSinfo", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryProtectGraphics");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            // In SCPI mode, checkDriveModify returns false for slot 1 of PROT headers, so the
            // ON/OFF handler in this slot is skipped there.
            cmdent.AddParam(false, new ParamDelegate(ParseOnOffScpi));
            // Drive slot for this header. It uses the SCPI drive parser, which accepts named media
            // such as INT and FSH1.
            cmdent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            qryent = new CmdEntry(null, true, "OnQryMmemoryProtectGraphics");
            // The query takes a file name and a drive, but no ON/OFF value.
            qryent.AddParam(false, new ParamDelegate(ParseFileNameString));
            qryent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            AddScpiTree(":MMEMory:PROTect:GRAPhics", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryProtectCsv");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseOnOffScpi));
            cmdent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            qryent = new CmdEntry(null, true, "OnQryMmemoryProtectCsv");
            qryent.AddParam(false, new ParamDelegate(ParseFileNameString));
            qryent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            AddScpiTree(":MMEMory:PROTect:CSV", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryProtectSysInfo");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseOnOffScpi));
            cmdent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            qryent = new CmdEntry(null, true, "OnQryMmemoryProtectSysInfo");
            qryent.AddParam(false, new ParamDelegate(ParseFileNameString));
            qryent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            AddScpiTree(":MMEMory:PROTect:SYSinfo", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryProtectXml");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseOnOffScpi));
            cmdent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            qryent = new CmdEntry(null, true, "OnQryMmemoryProtectXml");
            qryent.AddParam(false, new ParamDelegate(ParseFileNameString));
            qryent.AddParam(false, new ParamDelegate(ParseDriveScpi));
            AddScpiTree(":MMEMory:PROTect:XML", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnSystemBuzzer");
            // Required, with no default. The string slot accepts exactly ON, OFF, 0 or 1. OFF is
            // three characters long, so the short-form rule never applies.
            cmdent.AddParam(false, -1, "ON", "OFF", "0", "1");
            qryent = new CmdEntry(null, true, "OnQrySystemBuzzer");
            AddScpiTree(":SYSTem:BUZZer", cmdent, qryent, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);
            SetScpiConvertCommand(nativeName + "?", qryent);

            cmdent = new CmdEntry(null, false, "OnMmemoryData");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:DATA", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnCmdMmemoryLoadAllTrace");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:LOAD:ATRace", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryLoadSetting");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:LOAD:SETTing", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryStoreATrace");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:STORe:ATRace", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            cmdent = new CmdEntry(null, false, "OnMmemoryStoreGraphics");
            cmdent.AddParam(false, new ParamDelegate(ParseColor));
            // Not optional, but defidx 0 still turns a missing or empty value into "BMP" before
            // the null check in Parse.
            cmdent.AddParam(false, 0, "BMP", "PNG");
            cmdent.AddParam(false, new ParamDelegate(ParseFileNameString));
            cmdent.AddParam(false, new ParamDelegate(ParseDrive));
            AddScpiTree(":MMEMory:STORe:GRAPhics", cmdent, null, ref nativeName);
            SetScpiConvertCommand(nativeName, cmdent);

            // Runs last, so test headers are added only after the built-in tree is complete.
            LoadTestCmdFile();
        }

        /// <summary>
        /// Registers a header with the AllSCPI mode mask and no conversion name.
        /// </summary>
        private void AddScpiTree(string scpiName,
                CmdEntry cmd, CmdEntry qry)
        {
            // Parse reads this layout by position. Slot 0 is the mode mask, slot 1 the command
            // entry and slot 2 the query entry, and either entry may be null.
            object[] ent = new object[] {
	    		RemoteLanguage.Mode.AllSCPI,
		        cmd,
		        qry
	    };
            m_TreeMgr.AddCommand(scpiName, ent);
        }

        /// <summary>
        /// Same as above, and also returns the tree's native name for the header through
        /// nativeName.
        /// </summary>
        private void AddScpiTree(string scpiName,
                CmdEntry cmd, CmdEntry qry, ref string nativeName)
        {
            object[] ent = new object[] {
	    		RemoteLanguage.Mode.AllSCPI,
		        cmd,
		        qry
	    };
            m_TreeMgr.AddCommand(scpiName, ent, ref nativeName);
        }

        /// <summary>
        /// Registers a header with a caller-chosen mode mask. Parse passes the command on when the
        /// mask does not cover the current language mode.
        /// </summary>
        private void AddScpiTree(string scpiName,
                CmdEntry cmd, CmdEntry qry, RemoteLanguage.Mode mode)
        {
            object[] ent = new object[] {
	    		mode,
		        cmd,
		        qry
	    };
            m_TreeMgr.AddCommand(scpiName, ent);
        }

        /// <summary>
        /// Mode-mask variant that also returns the tree's native name.
        /// </summary>
        private void AddScpiTree(string scpiName,
                CmdEntry cmd, CmdEntry qry,
                RemoteLanguage.Mode mode, ref string nativeName)
        {
            object[] ent = new object[] {
	    		mode,
		        cmd,
		        qry
	    };
            m_TreeMgr.AddCommand(scpiName, ent, ref nativeName);
        }

        /// <summary>
        /// Returns APPMGRCMD when this class handles the command, and then func names the handler.
        /// Returns EXTCMD when the command belongs elsewhere, and FAILURE after an error has been
        /// reported. The param list is changed in place: defaults and normalised values replace the
        /// caller's strings, and parameters taken from the SCPI header are inserted at the front.
        /// </summary>
        public eParseCmd Parse(string cmd, ArrayList param, ref string func)
        {
            // Stays APPMGRCMD unless no entry is found, the entry's mode does not match, or a
            // configuration command is passed on. FAILURE is set only in the catch block.
            eParseCmd ret = eParseCmd.APPMGRCMD;

            try
            {
                // This is set before any check so that the error display in the catch block always
                // has a command string to show. It is replaced later, once the SCPI header is
                // resolved.
                m_Main.Doc.CmdString = new CmdString(cmd, param);
                // The quote check runs before any lookup, so a badly quoted parameter is rejected
                // even for a command that would later be passed on.
                for (int j = 0; j < param.Count; j++)
                {
                    string pstr = (string)param[j];

                    // A parameter is rejected when its quotes are unbalanced, meaning only one end
                    // carries a quote. Examples: "abc is rejected, and so is abc". A closing quote
                    // preceded by a backslash is not counted, so abc\" is accepted.
                    if ((pstr != null) &&
                          ((((pstr.StartsWith("\"") == true) && (pstr.EndsWith("\"") == false))) ||
                           (((pstr.StartsWith("\'") == true) && (pstr.EndsWith("\'") == false))) ||
                         ((pstr.StartsWith("\"") == false) && (pstr.EndsWith("\"") == true) && (pstr.EndsWith("\\\"") == false)) ||
                         ((pstr.StartsWith("\'") == false) && (pstr.EndsWith("\'") == true) && (pstr.EndsWith("\\\'") == false))))
                    {
                        // Example: a parameter 'file is rejected because it starts with a single
                        // quote but does not end with one.
                        m_LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.MSG_INVALID_DATA);
                    }
                }

                CmdEntry ent = null;
                // Read once here. It is used both for the tree's mode-mask test and for the
                // SCPI-only rule on delegate slots.
                RemoteLanguage.Mode enableMode = m_Main.Doc.RmtLangMode;

                // Language-switch commands sent without a leading colon get one here. This lets
                // them fall into the SCPI branch below, because they contain ':'.
                if (cmd.IndexOf("SYST:LANG") > -1 || cmd.IndexOf("SYSTEM:LANGUAGE") > -1)
                {
                    string c = ":";
                    if (cmd[0] != ':')
                    {
                        cmd = c + cmd;
                    }
                }

                // A command counts as SCPI if it contains a colon and is not a '*' common command,
                // or if it is one of the bare short headers listed in checkScpiCommandNoColon.
                if (((cmd.IndexOf(':')) > -1 && !cmd.StartsWith("*")) || (checkScpiCommandNoColon(cmd) == true))
                {/* making SCPI Instruments Layer */

                    // Called before any further check, so the language mode switches even if the
                    // command is then passed on or rejected.
                    m_ParseUserCommand.autoChangeSystemLanguageMode("SCPI");

                    // While any of these global flags is raised, SCPI commands are handed on
                    // unparsed. The search flag is cleared here, so it affects only a single
                    // command.
                    if ((AppMgrCtrl.m_SCPICmdToConfig == 1) || (AppMgrCtrl.m_SCPICmdToApllication == 1) || (AppMgrCtrl.m_SCPIAppMgrCmdTblSearch == 1))
                    {
                        AppMgrCtrl.m_SCPIAppMgrCmdTblSearch = 0;
                        return eParseCmd.EXTCMD;
                    }

                    // An '@' prefix is treated as the root colon, so "@SYST:ERR" becomes
                    // ":SYST:ERR".
                    if (cmd.StartsWith("@"))
                    {
                        // The '@' is replaced rather than kept, so "@:SYST" becomes "::SYST".
                        cmd = ":" + cmd.Remove(0, 1);
                    }

                    string colon = ":";
                    // Bare short headers from checkScpiCommandNoColon arrive here without a colon.
                    // For example, "CENT" becomes ":CENT" before the tree search.
                    if (cmd[0] != ':') {
                        cmd = colon + cmd;
                    }
                    // This count is taken before the tree search inserts header parameters. The
                    // ParseMMEMorySTOReTRACe_n handlers read this count to decide how to interpret
                    // their own argument.
                    AppMgrCtrl.m_ScpiParamNum = param.Count;

                    bool ent_useContinueParam;
                    ArrayList params_;

                    // Besides the stored entry, the search reports whether the query slot should
                    // be used and which values were carried inside the header itself.
                    object objc = this.m_TreeMgr.SearchCommand(cmd, out ent_useContinueParam, out params_);
                    if (objc != null)
                    {
                        object[] obja = (object[])objc;
                        // A tree entry is object[] { mode, command entry, query entry }. It is
                        // used only if its mode mask contains every bit of the current remote
                        // language mode. Otherwise the command is passed on.
                        if ((enableMode & (RemoteLanguage.Mode)obja[0]) != enableMode)
                        {
                            ret = eParseCmd.EXTCMD;
                        }
                        else
                        {
                            // When the search reports ent_useContinueParam, the query entry in
                            // slot 2 is used instead of the command entry in slot 1.
                            if (ent_useContinueParam)
                            {
                                ent = (CmdEntry)obja[2];
                            }
                            else
                            {
                                ent = (CmdEntry)obja[1];
                            }
                            // Values embedded in the header go in front of the caller's
                            // parameters, so that they line up with the first PrmEntry slots.
                            for (int i = 0; i < params_.Count; i++)
                            {
                                // Example: with header values ["1"] and caller values ["5"], param
                                // becomes ["1", "5"].
                                param.Insert(i, params_[i]);
                            }
                            // Rebuilt from the normalised header and the merged list, so later
                            // error reports show the text that was actually checked.
                            m_Main.Doc.CmdString = new CmdString(cmd, true, param);
                        }
                    }
                    else
                    {
                        ret = eParseCmd.EXTCMD;
                    }
                }
                else
                {/*making Native Layer*/
                    // As in the SCPI branch, the language mode switches before the command is
                    // checked.
                    m_ParseUserCommand.autoChangeSystemLanguageMode("Native");

                    if (cmd.StartsWith("@"))
                    {
                        // In native syntax the '@' is dropped and no colon is added, so "@PRE" is
                        // looked up as "PRE".
                        cmd = cmd.Remove(0, 1);
                    }

                    bool ent_useContinueParam;
                    ArrayList params_;

                    // Native text is also searched in the tree, because the language command is
                    // registered only there.
                    object objc = this.m_TreeMgr.SearchCommand(cmd, out ent_useContinueParam, out params_);
                    object[] obja = (object[])objc;
                    int tmp = 0;

                    if (objc != null)
                    {
                        object[] obj = (object[])objc;
                        // setEntry is freshly allocated, so setEntry[1] is null and the loop
                        // breaks on its first pass. As the code stands, the tree result is never
                        // used on this path, and native commands fall through to the m_CmdList
                        // lookup below.
                        CmdEntry[] setEntry = new CmdEntry[10];
                        int j = 1;
                        while (objc != null)
                        {
                            if (setEntry[j] == null)
                            {
                                break;
                            }
                            setEntry[j] = (CmdEntry)obja[j];
                            if (setEntry[j].m_Func == "OnCmdSystLang")
                            {
                                tmp = 1;
                                if (ent_useContinueParam)
                                {
                                    ent = (CmdEntry)obja[2];
                                    for (int i = 0; i < params_.Count; i++)
                                    {
                                        param.Insert(i, params_[i]);
                                    }
                                    m_Main.Doc.CmdString = new CmdString(cmd, true, param);
                                }
                                else
                                {
                                    ent = (CmdEntry)obja[1];
                                    for (int i = 0; i < params_.Count; i++)
                                    {
                                        param.Insert(i, params_[i]);
                                    }
                                    m_Main.Doc.CmdString = new CmdString(cmd, true, param);
                                }
                                break;
                            }
                            j++;
                        }
                    }
                    // tmp stays 0 unless the language command was matched above. Native names are
                    // looked up by exact, case-sensitive key.
                    if (tmp != 1)
                    {
                        // Exact key match. For example, "pre" misses "PRE" and the command is
                        // passed on as EXTCMD.
                        if (m_CmdList.Contains(cmd))
                        {
                            /* Command found */
                            ent = (CmdEntry)m_CmdList[cmd];
                        }
                        else
                        {
                            ret = eParseCmd.EXTCMD;
                        }
                    }
                }

                if (ret == eParseCmd.APPMGRCMD)
                {
                    // In SCPI mode, the commands in scpi_config_command are passed on with their
                    // handler name whenever the remote target is not CONFIG. Their parameters are
                    // not checked in that case.
                    if (checkScpiConfigCommand(cmd) == false)
                    {
                        ret = eParseCmd.EXTCMD;
                        // The handler name is still returned, so the caller can forward the
                        // command to its real handler.
                        func = ent.m_Func;
                        return ret;
                    }

                    // Extra parameters are an error. Fewer parameters are allowed here, and each
                    // missing slot is checked against its omit flag below.
                    if (param.Count > ent.m_ParamList.Count)
                    {
                        LastErrEvtCode = ErrorEventCode.ParameterNotAllowed;
                        throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
                    }

                    // Slots past the end of param get a null sprm. After processing, any value a
                    // handler produced (for example a default drive) is appended to param.
                    for (int i = 0; i < ent.m_ParamList.Count; i++)
                    {
                        // A slot beyond the supplied values starts as null. The handlers read null
                        // as "omitted" and may supply a default.
                        string sprm = null;
                        if (i < param.Count)
                        {
                            sprm = (string)param[i];
                        }
                        CmdEntry.PrmEntry pent = (CmdEntry.PrmEntry)ent.m_ParamList[i];
                        if (pent.type == eParamType.STRING)
                        {
                            // A rejection here throws out of the loop. Slots that were already
                            // processed keep their rewritten values in param.
                            ParseStringPrm(pent, ref sprm);
                        }
                        else if (pent.type == eParamType.INT)
                        {
                            ParseIntPrm(pent, ref sprm);
                        }
                        else if (pent.type == eParamType.FUNC)
                        {
                            // In SCPI mode, checkDriveModify skips the handler for slot 1 of
                            // certain commands. Those commands carry a drive or flag in that
                            // position, not a file name.
                            if (enableMode == RemoteLanguage.Mode.SCPI)
                            {
                                if (checkDriveModify(cmd, i) == true)
                                {
                                    // Delegates run with the slot value by ref. Their result
                                    // replaces the caller's string just below.
                                    pent.proc(ref sprm);
                                }
                            }
                            else
                            {
                                pent.proc(ref sprm);
                            }
                        }

                        // Null after processing means no value and no default. This applies to
                        // every type, because handlers may leave an omitted slot null.
                        if (sprm == null && !pent.Omit)
                        {
                            LastErrEvtCode = ErrorEventCode.MissingParameter;
                            throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
                        }

                        // Omitted slots are appended in slot order. Example: a bare PRINT leaves
                        // param as [null, "D:\"] when it reaches OnCmdPrint.
                        if (i >= param.Count)
                        {
                            param.Add(sprm);
                        }
                        else
                        {
                            param[i] = sprm;
                        }
                    }
                    // Handler name for the caller. It is set only when the whole slot loop has
                    // passed.
                    func = ent.m_Func;
                }
            }
            catch (Exception e)
            {
                // Any exception raised anywhere in the try block ends as FAILURE, including errors
                // from null or empty input.
                ret = eParseCmd.FAILURE;
                // The exception is matched by type name, not by type, so any exception class named
                // ParseException takes this path. Every other exception is reported as a general
                // command error.
                if (e.GetType().Name == "ParseException")
                {
                    // The message carried by the exception becomes the text shown to the remote
                    // user, next to the command string that was current when the error happened.
                    m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeParseCmdString(), e.Message);
                }
                else
                {
                    // Failures that are not ParseException overwrite any error code set earlier in
                    // this call.
                    LastErrEvtCode = ErrorEventCode.CommandError;
                    m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeParseCmdString(), "Command error.");
                }
            }

            return ret;
        }

        /// <summary>
        /// For an empty value, the default is taken from plist[defidx] when defidx &gt;= 0.
        /// Otherwise the value stays null, and it is rejected if the slot cannot be omitted. A
        /// given value must match a plist entry exactly. In SCPI parameter mode, the value may also
        /// match the entry's short form, and that short form is then expanded back to the full
        /// entry.
        /// </summary>
        private void ParseStringPrm(CmdEntry.PrmEntry pent, ref string param)
        {
            // An empty string is handled exactly like an omitted value.
            if (param == null || param.Length == 0)
            {
                if (pent.defidx >= 0)
                {
                    // The default is written back through the ref, so Parse stores the default in
                    // param.
                    param = (string)pent.plist[pent.defidx];
                }
                else
                {
                    if (!pent.omit)
                    {
                        LastErrEvtCode = ErrorEventCode.MissingParameter;
                        throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
                    }
                }
            }
            else
            {
                if (pent.plist != null)
                {
                    for (int i = 0; i < pent.plist.Count; i++)
                    {
                        // Candidates are tried in plist order, and the first exact or short-form
                        // match wins.
                        string s = (string)pent.plist[i];
                        // Only entries of the same length as the value are tried. The short-form
                        // comparison happens inside this check, so it only succeeds for entries
                        // whose short form has the same length as the entry.
                        if (param.Length == s.Length)
                        {
                            if (param.CompareTo(s) == 0)
                            {
                                return;
                            }
                            else
                            {
                                if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
                                {
                                    // Entries of four characters or fewer are accepted only in
                                    // their exact form.
                                    if (4 < s.Length)
                                    {
                                        if (param.CompareTo(ScpiString.ToShortForm(s)) == 0)
                                        {
                                            param = s;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached when no entry matches, including when plist is empty. A null plist
                    // skips this block and leaves any value accepted.
                    LastErrEvtCode = ErrorEventCode.CharacterDataError;
                    throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
                }
            }
        }

        /// <summary>
        /// Integer parameters: with maxmin, plist holds {min, max} inclusive (for example 0..255,
        /// so 256 gives DATA_OUT_OF_RANGE). Without maxmin, the value must equal one of the listed
        /// values. A value that does not parse as Int32, including an overflow, gives
        /// EXPRESSION_ERROR.
        /// </summary>
        private void ParseIntPrm(CmdEntry.PrmEntry pent, ref string param)
        {
            // An empty string is handled like an omitted value.
            if (param == null || param.Length == 0)
            {
                if (pent.defidx >= 0)
                {
                    // The format string has no placeholder, so the default written here is the
                    // literal text "0:0", whatever plist holds.
                    param = string.Format("0:0", (int)pent.plist[pent.defidx]);
                }
                else
                {
                    if (!pent.omit)
                    {
                        LastErrEvtCode = ErrorEventCode.MissingParameter;
                        throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
                    }
                }
            }
            else
            {
                if (pent.plist != null)
                {
                    int i;
                    try
                    {
                        // A value such as "12abc", or one beyond the Int32 range, fails here and
                        // is reported as a numeric expression error.
                        i = Int32.Parse(param);
                    }
                    catch
                    {
                        LastErrEvtCode = ErrorEventCode.ExpressionError_Cmd;
                        throw new ParseException(eParseCmd.INVALID_NUMERIC_DATA);
                    }
                    if (pent.maxmin == true)
                    {

                        // Only the first two list items are read as the bounds. Any further items
                        // are ignored on this path.
                        int min = (int)pent.plist[0];
                        int max = (int)pent.plist[1];
                        // Example: with bounds 0 and 255, the value 0 passes and -1 falls through
                        // to DataOutOfRange.
                        if (i >= min && i <= max)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // List mode. The value must equal one of the listed integers. An empty
                        // list rejects every value.
                        for (int j = 0; j < pent.plist.Count; j++)
                        {
                            if (i == (int)pent.plist[j])
                            {
                                return;
                            }
                        }
                    }
                    // Reached after a failed range or list check. A null plist skips all of this
                    // and accepts any value.
                    LastErrEvtCode = ErrorEventCode.DataOutOfRange;
                    throw new ParseException(eParseCmd.OUT_OF_RANGE);
                }
            }
        }

        /// <summary>
        /// "CONFIG" passes through as it is. Any other value must match an application's username,
        /// and it is replaced by that application's internal name. An unknown name gives
        /// UNLOAD_APPLICATION.
        /// </summary>
        private void ParseSysCmd1stArg(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }

            // Exact and case-sensitive. "config" is not treated as CONFIG and is looked up as a
            // username.
            if (param == "CONFIG")
            {
                return;
            }

            string a = null;
            // The first application whose username matches wins. The username comparison is
            // case-sensitive.
            foreach (AppInfo ai in m_Main.Doc.Apps)
            {
                if (ai.username == param)
                {
                    a = ai.name;
                    break;
                }
            }
            if (a == null)
            {
                LastErrEvtCode = ErrorEventCode.CommandError;
                throw new ParseException(eParseCmd.UNLOAD_APPLICATION);
            }
            // The caller's username is replaced, so the handler receives the internal application
            // name.
            param = a;
        }

        /// <summary>
        /// When omitted, this takes "INACT" if the current display mode is INACT and "ACT"
        /// otherwise. SCPI mode also accepts the long forms ACTIVE and MINIMUM and maps them to the
        /// short ones. Native mode accepts only ACT, INACT or MIN.
        /// </summary>
        private void ParseSysCmd2ndArg(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                // Only an exact "INACT" display mode gives "INACT". Any other value, including
                // null, gives "ACT".
                param = (m_Main.Doc.DisplayMode == "INACT") ? "INACT" : "ACT";
            }
            else
            {
                // SCPI parameter mode is read from the current CmdString, which Parse sets before
                // the slot loop.
                if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
                {
                    switch (param)
                    {
                        case "ACTIVE":
                        case "ACT": param = "ACT"; break;
                        case "INACT": param = "INACT"; break;
                        case "MINIMUM":
                        case "MIN": param = "MIN"; break;
                        default:
                            LastErrEvtCode = ErrorEventCode.CommandError;
                            throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                }
                else
                {
                    switch (param)
                    {
                        case "ACT": break;
                        case "INACT": break;
                        case "MIN": break;
                        default:
                            LastErrEvtCode = ErrorEventCode.CommandError;
                            throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as ParseSysCmd1stArg, but the applications are enumerated by key through
        /// GetAllApps.
        /// </summary>
        private void ParseSysQry(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }

            if (param == "CONFIG")
            {
                return;
            }

            string o = null;
            // Each key from GetAllApps is resolved through the indexer before its username is
            // compared.
            foreach (string str in m_Main.Doc.Apps.GetAllApps())
            {
                AppInfo ai = m_Main.Doc.Apps[str];
                if (ai.username == param)
                {
                    o = ai.name;
                    break;
                }
            }
            if (o == null)
            {
                LastErrEvtCode = ErrorEventCode.CommandError;
                throw new ParseException(eParseCmd.UNLOAD_APPLICATION);
            }
            // As with the command form, the handler receives the internal name and not the
            // username.
            param = o;
        }

        private void ParseDisplayCmd(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }

            // Each accepted value maps to itself. Lookup is exact and case-sensitive, so "on" is
            // rejected.
            Hashtable tbl = new Hashtable();
            tbl.Add("OFF", "OFF");
            tbl.Add("ON", "ON");
            if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
            {
                tbl.Add("INACT", "INACT");
            }
            else
            {
                tbl.Add("INACT", "INACT");
            }

            // A match writes the mapped value back, and a miss is a character data error.
            if (tbl.Contains(param))
            {
                param = (string)tbl[param];
            }
            else
            {
                LastErrEvtCode = ErrorEventCode.CharacterDataError;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// The value is checked but never changed. The SCPI short forms NORM and REM are accepted
        /// only in SCPI parameter mode, and they are passed on as short forms.
        /// </summary>
        private void ParseDispErrModeCmd(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }

            switch (param)
            {
                case "NORMAL":
                case "REMAIN": break;
                // LAST is accepted in both language modes, without a short form.
                case "LAST":
                    break;
                default:
                    if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
                    {
                        switch (param)
                        {
                            case "NORM":
                            case "REM": break;
                            default:
                                LastErrEvtCode = ErrorEventCode.CharacterDataError;
                                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                        }
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.CharacterDataError;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                    break;
            }
        }

        /// <summary>
        /// The value is normalised to the name that RemoteLanguage.ModeToName gives. NAT is
        /// accepted only in SCPI parameter mode.
        /// </summary>
        private void ParseSystLangCmd(ref string param)
        {
            if (param == null || param.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }

            RemoteLanguage.Mode m;
            switch (param)
            {
                // The long names match exactly in both modes. For example, "scpi" falls to the
                // default branch.
                case "SCPI": m = RemoteLanguage.Mode.SCPI; break;
                case "NATIVE": m = RemoteLanguage.Mode.Native; break;
                default:
                    if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
                    {
                        switch (param)
                        {
                            case "NAT": m = RemoteLanguage.Mode.Native; break;
                            default:
                                LastErrEvtCode = ErrorEventCode.CharacterDataError;
                                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                        }
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.CharacterDataError;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                    break;
            }
            // Whatever spelling was accepted, the handler receives the single name that ModeToName
            // gives for the mode.
            param = RemoteLanguage.ModeToName(m);
        }

        /// <summary>
        /// Only checks that a value is present. The list itself is not parsed here.
        /// </summary>
        private void ParseSystErrEnabCmd(ref string listParam)
        {
            if (listParam == null || listParam.Length == 0)
            {
                LastErrEvtCode = ErrorEventCode.MissingParameter;
                throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }
        }

        /// <summary>
        /// An empty value passes. Otherwise the value needs at least three characters, wrapped in
        /// matching double or single quotes. A bare "" therefore fails.
        /// </summary>
        public void ParseFreeString(ref string FreeString)
        {
            // Example: "'a'" has length 3 and passes. "'a" has length 2 and is rejected by the
            // else branch below.
            if ((FreeString == null) || (FreeString.Length == 0))
            {
                return;
            }
            else if (FreeString.Length > 2)
            {
                if (((FreeString[0] != '"') || (FreeString[FreeString.Length - 1] != '"')) &&
                    ((FreeString[0] != '\'') || (FreeString[FreeString.Length - 1] != '\'')))
                {
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                }
            }
            else
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Native file names: null means omitted and is left for the default. Otherwise the name
        /// must be quoted, contain only ASCII letters, digits and the listed symbols, and be at
        /// most 32 characters long inside the quotes. The native set has no '.', so extensions are
        /// rejected here but allowed by the SCPI variant. The quotes are kept in the value.
        /// </summary>
        public void ParseFileNameString(ref string FileNameString)
        {
            // SCPI mode uses the variant that also allows '.', so 'data.csv' passes there but
            // fails in native mode.
            if (m_Main.Doc.RmtLangMode == RemoteLanguage.Mode.SCPI)
            {
                ParseFileNameString_Scpi(ref FileNameString);
            }
            else
            {
                if (FileNameString == null)
                {
                    // default setting
                    FileNameString = null;
                }
                else if (FileNameString.Length > 2)
                {
                    // Both ends must carry the same kind of quote. For example, "abc' is rejected.
                    if ((FileNameString[0] == '"') && (FileNameString[FileNameString.Length - 1] == '"') ||
                           (FileNameString[0] == '\'') && (FileNameString[FileNameString.Length - 1] == '\''))
                    {
                        // Symbols allowed inside the quotes in addition to ASCII digits and
                        // letters. The space is included.
                        char[] prmchar = new char[] {
                        '!','#','$','%','&','(',')','+','-','=','_','[',']','^','~',' '
                    };
                        // Only the characters between the quotes are checked. For example, in 'ab'
                        // the indexes 1 and 2 are checked.
                        for (int i = 1; i <= (FileNameString.Length - 2); i++)
                        {
                            if (Array.IndexOf(prmchar, FileNameString[i]) < 0)
                            {
                                // Digits, then uppercase and then lowercase ASCII ranges. A
                                // character outside all of them and outside the symbol list is
                                // rejected, for example '/' or a letter with an accent.
                                if ((FileNameString[i] < '0') || ('9' < FileNameString[i]))
                                {
                                    if ((FileNameString[i] < 'A') || ('Z' < FileNameString[i]))
                                    {
                                        if ((FileNameString[i] < 'a') || ('z' < FileNameString[i]))
                                        {
                                            LastErrEvtCode = ErrorEventCode.InvalidStringData;
                                            throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                                        }
                                    }
                                }
                            }
                        }
                        // Length counts only the characters between the quotes. For example,
                        // "'ab'" has length 4, which gives 2 here, and the limit is 32.
                        if (32 < (FileNameString.Length - 2))
                        {
                            LastErrEvtCode = ErrorEventCode.InvalidStringData;
                            throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                        }
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                }
                else
                {
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                }
            }
        }

        /// <summary>
        /// Same rules as the native file name check, except that '.' is also allowed inside the
        /// quotes.
        /// </summary>
        public void ParseFileNameString_Scpi(ref string FileNameString)
        {
            if (FileNameString == null)
            {
                // default setting
                FileNameString = null;
            }
            else if (FileNameString.Length > 2)
            {
                if ((FileNameString[0] == '"') && (FileNameString[FileNameString.Length - 1] == '"') ||
                       (FileNameString[0] == '\'') && (FileNameString[FileNameString.Length - 1] == '\''))
                {
                    // The trailing '.' is the only difference from the native symbol list.
                    char[] prmchar = new char[] {
                    '!','#','$','%','&','(',')','+','-','=','_','[',']','^','~',' ','.'
                };
                    // Example: 'trace01.csv' has inner characters t..v, all letters, digits or
                    // '.', and a length of 11, so it passes.
                    for (int i = 1; i <= (FileNameString.Length - 2); i++)
                    {
                        if (Array.IndexOf(prmchar, FileNameString[i]) < 0)
                        {
                            if ((FileNameString[i] < '0') || ('9' < FileNameString[i]))
                            {
                                if ((FileNameString[i] < 'A') || ('Z' < FileNameString[i]))
                                {
                                    if ((FileNameString[i] < 'a') || ('z' < FileNameString[i]))
                                    {
                                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                                    }
                                }
                            }
                        }
                    }
                    // Example: a name of 33 characters between the quotes is rejected, and one of
                    // 32 passes.
                    if (32 < (FileNameString.Length - 2))
                    {
                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                }
                else
                {
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                }
            }
            else
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// In SCPI mode, names such as "E:\" or INT are first mapped by modDrives. An omitted drive
        /// defaults to D. A single letter is upper-cased. The result always ends in ":\", for
        /// example "e" becomes "E:\". Anything longer than one character that is left after mapping
        /// is rejected.
        /// </summary>
        public void ParseDrive(ref string drive)
        {
            if (m_Main.Doc.RmtLangMode == RemoteLanguage.Mode.SCPI)
            {
                // modDrives may turn an empty drive into another value or return media names such
                // as "FSH1". A result longer than one character is then rejected below.
                drive = modDrives(drive);
            }

            // A null value also lands here after modDrives, because none of its comparisons or
            // cases match null.
            if ((drive == null) || (drive.Length == 0))
            {
                drive = "D";
            }
            else if (drive.Length > 1)
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
            else
            {
                char c = drive[0];
                if ('a' <= c && c <= 'z')
                {
                    drive = drive.ToUpper();
                }
                else if (c < 'A' || 'Z' < c)
                {
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                }
            }
            // The handler always receives a root such as "D:\", never a bare letter.
            drive +=":\\";

        }

        /// <summary>
        /// The call requires a remote target application other than CONFIG with calibration info
        /// loaded. The value must name one of its calibration functions. The value itself is not
        /// modified.
        /// </summary>
        public void ParseCalOption(ref string param)
        {
            // The check needs an application as the remote target. A null target or CONFIG is
            // rejected before any calibration data is loaded.
            string slot = m_Main.Doc.DecideRemoteTarget();
            if (slot == null || slot == "CONFIG")
            {
                LastErrEvtCode = ErrorEventCode.CommandError;
                throw new ParseException(eParseCmd.NOT_SELECT_TARGET_APP);
            }

            // The target name must also resolve in the application list.
            if (m_Main.Doc.Apps[slot] == null)
            {
                LastErrEvtCode = ErrorEventCode.CommandError;
                throw new ParseException(eParseCmd.NOT_SELECT_TARGET_APP);
            }

            // The calibration list is read from CurCal only when LoadCalFunc reports success.
            if (m_Main.Doc.LoadCalFunc(slot))
            {
                CalInfoList calList = m_Main.Doc.CurCal;
                // A target that loads but has no calibration functions is reported separately from
                // an unknown function name.
                if (calList.Count == 0)
                {
                    LastErrEvtCode = ErrorEventCode.CommandError;
                    throw new ParseException(eParseCmd.NOT_HAVE_CAL_INFO);
                }
                // The value itself must name one of the loaded calibration functions.
                if (calList.HasFunctionName(param) == false)
                {
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                }
            }
            else
            {
                LastErrEvtCode = ErrorEventCode.CommandError;
                throw new ParseException(eParseCmd.NOT_CAL_INFO_FILE);
            }
        }

        /// <summary>
        /// The value must carry a valid Hz unit and convert to a plain number. It must lie in
        /// -100000000 .. 27000000000 Hz inclusive. Any failure inside the try block is reported as
        /// EXPRESSION_ERROR.
        /// </summary>
        public void ParseFreq(ref string freq)
        {
            // The unit checker works on the string. ConvertParam below rewrites freq by ref into
            // the plain number that Decimal.Parse reads.
            HzUnitCheck h = new HzUnitCheck(0);
            try
            {
                if ((freq == null) || (freq.Length == 0))
                {
                    // Thrown only to reach the catch below, so that an empty value is reported as
                    // a numeric expression error.
                    throw new Exception();
                }

                if (h.IsUnitValue(freq) == false)
                {
                    throw new Exception();
                }

                if (h.ConvertParam(ref freq, 0, 0L, "0") == false)
                {
                    throw new Exception();
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.ExpressionError_Cmd;
                throw new ParseException(eParseCmd.INVALID_NUMERIC_DATA);
            }

            // This parse is outside the local try. A failure here reaches the general catch in
            // Parse and is reported as a command error.
            decimal f = Decimal.Parse(freq);
            // Bounds are inclusive. For example, 27000000000 passes and 27000000001 gives
            // DataOutOfRange.
            if ((f < -100000000m) || (27000000000m < f))
            {
                LastErrEvtCode = ErrorEventCode.DataOutOfRange;
                throw new ParseException(eParseCmd.OUT_OF_RANGE);
            }
        }

        /// <summary>
        /// Same as ParseFreq, but for dB levels limited to ±999.999, with the converted value
        /// formatted to three decimals.
        /// </summary>
        public void ParseLevel(ref string level)
        {
            // Same flow as ParseFreq, using the dB unit checker and the "0.000" format.
            DBUnitCheck d = new DBUnitCheck(0);
            try
            {
                if ((level == null) || (level.Length == 0))
                {
                    throw new Exception();
                }

                if (d.IsUnitValue(level) == false)
                {
                    throw new Exception();
                }

                if (d.ConvertParam(ref level, 0, 0L, "0.000") == false)
                {
                    throw new Exception();
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.ExpressionError_Cmd;
                throw new ParseException(eParseCmd.INVALID_NUMERIC_DATA);
            }

            // As in ParseFreq, this parse is outside the local try.
            decimal l = Decimal.Parse(level);
            // Example: 999.999 passes and 1000 gives DataOutOfRange.
            if ((l < -999.999m) || (999.999m < l))
            {
                LastErrEvtCode = ErrorEventCode.DataOutOfRange;
                throw new ParseException(eParseCmd.OUT_OF_RANGE);
            }
        }

        /// <summary>
        /// Builds "CMD p1,p2". When there are no parameters, the result keeps a trailing space.
        /// </summary>
        public string MakeCmdString(string cmd, ArrayList prmlist)
        {
            // Example: "SYS" with ["APP1", "ACT"] gives "SYS APP1,ACT". A null list item adds
            // nothing between the commas.
            string msg = cmd + " ";
            for (int i = 0; i < prmlist.Count; i++)
            {
                if (i > 0)
                {
                    msg += ",";
                }
                msg += prmlist[i];
            }
            return msg;
        }

        /// <summary>
        /// Parse does not clear this on success, so it keeps the last rejection until the next one
        /// overwrites it.
        /// </summary>
        public ErrorEventCode LastErrEvtCode
        {
            get { return m_LastErrEvtCode; }
            set { m_LastErrEvtCode = value; }
        }

        /// <summary>
        /// The key drops the first character of the tree's native name, which is expected to be a
        /// leading colon. A duplicate name throws from Hashtable.Add and aborts building the table.
        /// </summary>
        public void SetScpiConvertCommand(string nativeName, CmdEntry entry)
        {
            // Example: a native name ":ABC" is stored under "ABC". The query registration passes
            // ":ABC?" and is stored under "ABC?".
            m_CmdListScpiConvert.Add(nativeName.Substring(1, nativeName.Length - 1), entry);
        }

        /// <summary>
        /// This slot only accepts omission, and it fills in "ALL". Any value that is supplied is
        /// rejected.
        /// </summary>
        public void ParseRCXMLDummy(ref string type)
        {
            // Empty and null both count as omitted here.
            if ((type == null) || (type.Length == 0))
            {
                type = "ALL";
            }
            else
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// When ScpiTestCmd.txt exists in the working directory, each line that is neither empty
        /// nor starting with '#' is registered as a SCPI header. Each takes up to three unchecked
        /// parameters.
        /// </summary>
        private void LoadTestCmdFile()
        {
            // The relative path is resolved against the process's current directory, so the test
            // headers depend on where the process starts.
            if (File.Exists("ScpiTestCmd.txt"))
            {
                // One command entry and one query entry are shared by all test headers, so they
                // all dispatch to the same two handlers.
                CmdEntry cmd = new CmdEntry(null, false, "OnCmdScpiDebug");
                cmd.AddParam(true, new ParamDelegate(ParseDebugCmd));
                cmd.AddParam(true, new ParamDelegate(ParseDebugCmd));
                cmd.AddParam(true, new ParamDelegate(ParseDebugCmd));
                CmdEntry query = new CmdEntry(null, true, "OnQryScpiDebug");
                query.AddParam(true, new ParamDelegate(ParseDebugCmd));
                query.AddParam(true, new ParamDelegate(ParseDebugCmd));
                query.AddParam(true, new ParamDelegate(ParseDebugCmd));

                StreamReader sr = new StreamReader("ScpiTestCmd.txt");
                string longCmd;
                while ((longCmd = sr.ReadLine()) != null)
                {
                    // Trimming first means indented comment lines are also skipped.
                    string cmdName = longCmd.Trim();
                    if (cmdName.Length != 0 && '#' != cmdName[0])
                    {
                        // The non-ref overload is used, so test headers get the AllSCPI mask and
                        // no conversion-table entry. A header that is already in the tree goes to
                        // TreeMgr.AddCommand like any other.
                        AddScpiTree(cmdName, cmd, query);
                    }
                }
            }
        }
        /// <summary>
        /// Accepts any value unchanged, including null. All three debug slots may be omitted, so up
        /// to three values pass through.
        /// </summary>
        public void ParseDebugCmd(ref string listParam)
        {
        }

        /// <summary>
        /// This only validates the value: TRA..TRJ or a single letter A..J, case-sensitive. A null
        /// value reaches the default branch and is rejected.
        /// </summary>
        public void ParseTraceNameString(ref string TraceNameString)
        {
            try
            {
                // Case-sensitive. For example, "tra" or "a" is rejected.
                switch (TraceNameString)
                {
                    case "TRA":
                    case "TRB":
                    case "TRC":
                    case "TRD":
                    case "TRE":
                    case "TRF":
                    case "TRG":
                    case "TRH":
                    case "TRI":
                    case "TRJ":
                        break;
                    case "A":
                    case "B":
                    case "C":
                    case "D":
                    case "E":
                    case "F":
                    case "G":
                    case "H":
                    case "I":
                    case "J":
                        break;
                    default:
                        throw new Exception();
                }
            }
            catch
            {
                m_LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// An omitted drive defaults to D. Named media (INT, EXT, FLOP, FSHn and their long forms)
        /// are accepted in all upper or all lower case and are upper-cased. Other single characters
        /// are upper-cased only if they are letters. ":\" is always appended, for example "fsh1"
        /// becomes "FSH1:\".
        /// </summary>
        public void ParseDriveScpi(ref string drive)
        {
            try
            {
                // Empty and null both become the D drive before ":\" is appended.
                if ((drive == null) || (drive.Length == 0))
                {
                    drive = "D";
                }
                else if (drive == "INT" || drive == "FLOP" || drive == "FSH1" || drive == "FSH2" ||
                            drive == "FSH3" || drive == "FSH4" || drive == "EXT" || drive == "INTERNAL" ||
                            drive == "EXTERNAL" || drive == "FLOPPY")
                {

                }
                else if (drive == "int" || drive == "flop" || drive == "fsh1" || drive == "fsh2" ||
                            drive == "fsh3" || drive == "fsh4" || drive == "ext" || drive == "internal" ||
                            drive == "external" || drive == "floppy")
                {
                    // Only all-uppercase or all-lowercase spellings match. For example, "Ext" is
                    // neither and falls to the single-character rule below, where it is rejected.
                    drive = drive.ToUpper();
                }
                else
                {
                    // This variant does not call modDrives, so a value such as "E:\" is longer
                    // than one character and is rejected here.
                    if (drive.Length > 1)
                    {
                        throw new Exception();
                    }
                    // A single non-letter is kept as it is. For example, "5" becomes "5:\".
                    char c = drive[0];
                    if ('a' <= c && c <= 'z')
                    {
                        drive = drive.ToUpper();
                    }
                }
                // Named media keep their names. For example, "INT" becomes "INT:\", not a drive
                // letter.
                drive += ":\\";
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Native mode accepts only NORMAL or REVERSE. SCPI mode also maps NORM, COLOR and COL to
        /// NORMAL, and REV and B&amp;W to REVERSE.
        /// </summary>
        public void ParseColor(ref string param)
        {
            try
            {
                // Only Native mode takes the strict branch. Every other mode value uses the SCPI
                // spellings.
                if (m_Main.Doc.RmtLangMode == RemoteLanguage.Mode.Native)
                {
                    switch (param)
                    {
                        case "NORMAL": break;
                        case "REVERSE": break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    // A null value matches no case and is rejected through the catch.
                    switch (param)
                    {
                        case "NORM":
                        case "COLOR":
                        case "COL":
                        case "NORMAL":
                            param = "NORMAL";
                            break;
                        case "REVERSE":
                        case "REV":
                        case "B&W":
                            param = "REVERSE";
                            break;
                        default:
                            throw new Exception();
                    }
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Accepts exactly ALL or OSA and does not change the value. Anything else, including null,
        /// is a string data error.
        /// </summary>
        public void ParseSoftversionForInstruments(ref string param)
        {
            try
            {
                switch (param)
                {
                    case "ALL": break;
                    case "OSA": break;
                    default:
                        throw new Exception();
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Accepts exactly ALL, MODEL, SERIAL or TYPE, case-sensitive, and leaves the value
        /// unchanged.
        /// </summary>
        public void ParseSystemInformation(ref string param)
        {
            try
            {
                switch (param)
                {
                    case "ALL": break;
                    case "MODEL": break;
                    case "SERIAL": break;
                    case "TYPE": break;
                    default:
                        throw new Exception();
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Numeric codes map to names: 0 becomes LF, 1 becomes CRLF, 2 becomes NONE. The names
        /// themselves pass unchanged.
        /// </summary>
        public void ParseDelimiter(ref string param)
        {
            try
            {
                // Example: "1" becomes "CRLF", "CRLF" stays as it is, and "crlf" is rejected.
                switch (param)
                {
                    case "0":
                        param = "LF";
                        break;
                    case "1":
                        param = "CRLF";
                        break;
                    case "2":
                        param = "NONE";
                        break;
                    case "LF":
                    case "CRLF":
                    case "NONE":
                        break;
                    default:
                        throw new Exception();
                }
            }
            catch
            {
                LastErrEvtCode = ErrorEventCode.InvalidStringData;
                throw new ParseException(eParseCmd.INVALID_STRING_DATA);
            }
        }

        /// <summary>
        /// Strips ":\" from drive paths and folds the long media names. INT and INTERNAL then
        /// become D. The external media names scan the logical drives: the first drive whose letter
        /// is E..Z is chosen, and E is the fallback when none is found. FSHn and unknown values
        /// come back unchanged.
        /// </summary>
        public String modDrives(string drive)
        {

            // Drive roots A..Z are compared exactly, uppercase only. For example, "e:\" matches
            // nothing and comes back unchanged.
            if (drive == "A:\\".ToString())
            {
                drive = "A";
            }
            else if (drive == "B:\\".ToString())
            {
                drive = "B";
            }
            else if (drive == "C:\\".ToString())
            {
                drive = "C";
            }
            else if (drive == "D:\\".ToString())
            {
                drive = "D";
            }
            else if (drive == "E:\\".ToString())
            {
                drive = "E";
            }
            else if (drive == "F:\\".ToString())
            {
                drive = "F";
            }
            else if (drive == "G:\\".ToString())
            {
                drive = "G";
            }
            else if (drive == "H:\\".ToString())
            {
                drive = "H";
            }
            else if (drive == "I:\\".ToString())
            {
                drive = "I";
            }
            else if (drive == "J:\\".ToString())
            {
                drive = "J";
            }
            else if (drive == "K:\\".ToString())
            {
                drive = "K";
            }
            else if (drive == "L:\\".ToString())
            {
                drive = "L";
            }
            else if (drive == "M:\\".ToString())
            {
                drive = "M";
            }
            else if (drive == "N:\\".ToString())
            {
                drive = "N";
            }
            else if (drive == "O:\\".ToString())
            {
                drive = "O";
            }
            else if (drive == "P:\\".ToString())
            {
                drive = "P";
            }
            else if (drive == "Q:\\".ToString())
            {
                drive = "Q";
            }
            else if (drive == "R:\\".ToString())
            {
                drive = "R";
            }
            else if (drive == "S:\\".ToString())
            {
                drive = "S";
            }
            else if (drive == "T:\\".ToString())
            {
                drive = "T";
            }
            else if (drive == "U:\\".ToString())
            {
                drive = "U";
            }
            else if (drive == "V:\\".ToString())
            {
                drive = "V";
            }
            else if (drive == "W:\\".ToString())
            {
                drive = "W";
            }
            else if (drive == "X:\\".ToString())
            {
                drive = "X";
            }
            else if (drive == "Y:\\".ToString())
            {
                drive = "Y";
            }
            else if (drive == "Z:\\".ToString())
            {
                drive = "Z";
            }
            else if (drive == "INT:\\".ToString())
            {
                drive = "INT";
            }
            else if (drive == "EXT:\\".ToString())
            {
                drive = "EXT";
            }
            else if (drive == "FLOP:\\".ToString())
            {
                drive = "FLOP";
            }
            else if (drive == "FLOPPY:\\".ToString())
            {
                drive = "FLOP";
            }
            else if (drive == "FSH1:\\".ToString())
            {
                drive = "FSH1";
            }
            else if (drive == "FSH2:\\".ToString())
            {
                drive = "FSH2";
            }
            else if (drive == "FSH3:\\".ToString())
            {
                drive = "FSH3";
            }
            else if (drive == "FSH4:\\".ToString())
            {
                drive = "FSH4";
            }
            else if (drive == "INTernal:\\".ToString())
            {
                drive = "INT";
            }
            else if (drive == "EXTernal:\\".ToString())
            {
                drive = "EXT";
            }

            // Folding happens after the ":\" stripping above, so "INT:\" and "INT" both become
            // "D".
            switch (drive)
            {
                case "INT": drive = "D";
                    break;
                case "INTERNAL": drive = "D";
                    break;
                case "EXT":
                case "EXTERNAL":
                case "FLOP":
                case "FLOPPY":
                    {
                        // Roots are strings such as "C:\" and come in the order the system reports
                        // them.
                        string[] cards = Directory.GetLogicalDrives();
                        // Example: with roots "C:\", "D:\" and "F:\", the first two fail the
                        // letter test and F is chosen. With "C:\", "D:\" and "E:\", E is chosen.
                        for (int i = 0; i < cards.GetLength(0); i++)
                        {
                            // This tests whether a letter appears anywhere in the root string, not
                            // only in the drive position.
                            if (cards[i].IndexOf("E") >= 0 ||
                                    cards[i].IndexOf("F") >= 0 ||
                                    cards[i].IndexOf("G") >= 0 ||
                                    cards[i].IndexOf("H") >= 0 ||
                                    cards[i].IndexOf("I") >= 0 ||
                                    cards[i].IndexOf("J") >= 0 ||
                                    cards[i].IndexOf("K") >= 0 ||
                                    cards[i].IndexOf("L") >= 0 ||
                                    cards[i].IndexOf("M") >= 0 ||
                                    cards[i].IndexOf("N") >= 0 ||
                                    cards[i].IndexOf("O") >= 0 ||
                                    cards[i].IndexOf("P") >= 0 ||
                                    cards[i].IndexOf("Q") >= 0 ||
                                    cards[i].IndexOf("R") >= 0 ||
                                    cards[i].IndexOf("S") >= 0 ||
                                    cards[i].IndexOf("T") >= 0 ||
                                    cards[i].IndexOf("U") >= 0 ||
                                    cards[i].IndexOf("V") >= 0 ||
                                    cards[i].IndexOf("W") >= 0 ||
                                    cards[i].IndexOf("X") >= 0 ||
                                    cards[i].IndexOf("Y") >= 0 ||
                                    cards[i].IndexOf("Z") >= 0)
                            {
                                // The root is mapped to its letter only when it has the plain
                                // "X:\" form. Otherwise drive keeps its previous value.
                                if (cards[i] == "A:\\".ToString())
                                {
                                    drive = "A";
                                }
                                else if (cards[i] == "B:\\".ToString())
                                {
                                    drive = "B";
                                }
                                else if (cards[i] == "C:\\".ToString())
                                {
                                    drive = "C";
                                }
                                else if (cards[i] == "D:\\".ToString())
                                {
                                    drive = "D";
                                }
                                else if (cards[i] == "E:\\".ToString())
                                {
                                    drive = "E";
                                }
                                else if (cards[i] == "F:\\".ToString())
                                {
                                    drive = "F";
                                }
                                else if (cards[i] == "G:\\".ToString())
                                {
                                    drive = "G";
                                }
                                else if (cards[i] == "H:\\".ToString())
                                {
                                    drive = "H";
                                }
                                else if (cards[i] == "I:\\".ToString())
                                {
                                    drive = "I";
                                }
                                else if (cards[i] == "J:\\".ToString())
                                {
                                    drive = "J";
                                }
                                else if (cards[i] == "K:\\".ToString())
                                {
                                    drive = "K";
                                }
                                else if (cards[i] == "L:\\".ToString())
                                {
                                    drive = "L";
                                }
                                else if (cards[i] == "M:\\".ToString())
                                {
                                    drive = "M";
                                }
                                else if (cards[i] == "N:\\".ToString())
                                {
                                    drive = "N";
                                }
                                else if (cards[i] == "O:\\".ToString())
                                {
                                    drive = "O";
                                }
                                else if (cards[i] == "P:\\".ToString())
                                {
                                    drive = "P";
                                }
                                else if (cards[i] == "Q:\\".ToString())
                                {
                                    drive = "Q";
                                }
                                else if (cards[i] == "R:\\".ToString())
                                {
                                    drive = "R";
                                }
                                else if (cards[i] == "S:\\".ToString())
                                {
                                    drive = "S";
                                }
                                else if (cards[i] == "T:\\".ToString())
                                {
                                    drive = "T";
                                }
                                else if (cards[i] == "U:\\".ToString())
                                {
                                    drive = "U";
                                }
                                else if (cards[i] == "V:\\".ToString())
                                {
                                    drive = "V";
                                }
                                else if (cards[i] == "W:\\".ToString())
                                {
                                    drive = "W";
                                }
                                else if (cards[i] == "X:\\".ToString())
                                {
                                    drive = "X";
                                }
                                else if (cards[i] == "Y:\\".ToString())
                                {
                                    drive = "Y";
                                }
                                else if (cards[i] == "Z:\\".ToString())
                                {
                                    drive = "Z";
                                }
                                // The first root that passes the letter test ends the scan.
                                break;
                            }
                            // Every root that fails the test resets the choice to E, so a machine
                            // with only A..D yields E.
                            drive = "E";
                        }

                        break;
                    }
                // FSH1 to FSH3 are listed explicitly. FSH4 has no case but also comes back
                // unchanged.
                case "FSH1": break;
                case "FSH2": break;
                case "FSH3": break;
            }

            return drive;
        }

        /// <summary>
        /// Bare SCPI headers without a colon that still route to the SCPI branch. Matching is exact
        /// and case-sensitive.
        /// </summary>
        public Boolean checkScpiCommandNoColon(string cmd)
        {
            // Short and long spellings are both listed, each with and without '?'. Anything else
            // without a colon goes to the native branch.
            string[] center_cmd = new string[] {
                    "INIT", "BAND", "BWID", "CHOP", "CENT", "SPAN",
                    "STAR", "STOP", "OFFS", "FORM", "TRAC","ABOR",
                    "INIT?", "BAND?", "BWID?", "CHOP?", "CENT?", "SPAN?",
                    "STAR?", "STOP?", "OFFS?", "FORM?", "TRAC?",

                    "INITIATE", "BANDWIDTH", "BWIDTH", "CENTER",
                    "START", "STOP", "OFFSET", "FORMAT", "TRACE","ABORT",
                    "INITIATE?", "BANDWIDTH?", "BWIDTH?", "CENTER?",
                    "START?", "STOP?", "OFFSET?", "FORMAT?", "TRACE?"
                };

            // Linear scan with exact comparison. For example, "CENT?" returns true and "cent?"
            // returns false.
            for (int i = 0; i < center_cmd.Length; i++)
            {
                if (cmd == center_cmd[i])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false, so the slot's handler is skipped, for slot 1 of commands whose text
        /// contains the listed header fragments. The match is by substring, so any command
        /// containing all three fragments is caught.
        /// </summary>
        public Boolean checkDriveModify(string cmd, int i)
        {
            // Example: for ":MMEM:PROT:CSV", slot 1 returns false, so the ON/OFF handler is
            // skipped, and slot 2 returns true. For ":MMEM:COPY:SYS", slot 1 is the drive slot and
            // is left exactly as the caller sent it.
            if (((cmd.IndexOf("SYST") != (-1)) && (cmd.IndexOf(":APPL") != (-1)) && (cmd.IndexOf(":VERS?") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("SYST") != (-1)) && (cmd.IndexOf(":APPL") != (-1)) && (cmd.IndexOf(":VERS") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("SYST") != (-1)) && (cmd.IndexOf(":INF") != (-1)) && (cmd.IndexOf(":CAT?") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("SYST") != (-1)) && (cmd.IndexOf(":INF") != (-1)) && (cmd.IndexOf(":CAT") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":COPY") != (-1)) && (cmd.IndexOf(":SYS") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":DEL") != (-1)) && (cmd.IndexOf(":SYS") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":MOVE") != (-1)) && (cmd.IndexOf(":SYS") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":CSV") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":CSV?") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":SYS") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":SYS?") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":GRAP") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":GRAP?") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":XML") != (-1)) && i == 1) ||
                   ((cmd.IndexOf("MMEM") != (-1)) && (cmd.IndexOf(":PROT") != (-1)) && (cmd.IndexOf(":XML?") != (-1)) && i == 1)
                   )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Accepts any value, including null, and leaves it unchanged.
        /// </summary>
        public void ParseOnOffScpi(ref string val)
        {
        }

        /// <summary>
        /// Its meaning depends on the count of parameters the caller sent. With 2 it is a file
        /// name. With 3 it is either a quoted file name or CSV. With 4 it must be CSV. Any other
        /// count is rejected. This slot follows the trace name. Lengths are not checked before
        /// indexing, so an empty or null value fails through the general error path.
        /// </summary>
        public void ParseMMEMorySTOReTRACe_2(ref string param)
        {
            // The count covers only the caller's values. Header values that Parse inserts later
            // are not counted. Example: "TRA,'f'" gives 2, so this slot is checked as a file name.
            switch (AppMgrCtrl.m_ScpiParamNum)
            {
                case 2:
                    ParseFileNameString_Scpi(ref param);
                    break;
                // Example: "TRA,'f',E" puts a quoted name here, and "TRA,CSV,'f'" puts the CSV
                // keyword here.
                case 3:
                    if ((param[0] == '\'' && param[param.Length - 1] == '\'')
                            || (param[0] == '"' && param[param.Length - 1] == '"'))
                    {
                        ParseFileNameString_Scpi(ref param);
                    }
                    else if (param == "CSV")
                    {
                        // do nothing...
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                    break;
                // Example: "TRA,CSV,'f',E" is the only accepted shape with four values.
                case 4:
                    if (param == "CSV")
                    {
                        // do nothing...
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                    break;
                default:
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }
        }

        /// <summary>
        /// Third slot of the trace store command. With 3 parameters it is a quoted file name or a
        /// drive. With 4 it must be a quoted file name. With 2 it is left as it is.
        /// </summary>
        public void ParseMMEMorySTOReTRACe_3(ref string param)
        {
            // Paired with the count read in ParseMMEMorySTOReTRACe_2. With two values this slot is
            // null and is allowed, because the slot is optional.
            switch (AppMgrCtrl.m_ScpiParamNum)
            {
                case 2:
                    break;
                // Example: in "TRA,'f',E" this slot holds E and becomes "E:\". In "TRA,CSV,'f'" it
                // holds the quoted name.
                case 3:
                    if ((param[0] == '\'' && param[param.Length - 1] == '\'')
                            || (param[0] == '"' && param[param.Length - 1] == '"'))
                    {
                        ParseFileNameString_Scpi(ref param);
                    }
                    else
                    {
                        ParseDriveScpi(ref param);
                    }
                    break;
                // With four values, the name always sits in this third slot, after CSV.
                case 4:
                    if ((param[0] == '\'' && param[param.Length - 1] == '\'')
                            || (param[0] == '"' && param[param.Length - 1] == '"'))
                    {
                        ParseFileNameString_Scpi(ref param);
                    }
                    else
                    {
                        LastErrEvtCode = ErrorEventCode.InvalidStringData;
                        throw new ParseException(eParseCmd.INVALID_STRING_DATA);
                    }
                    break;
                default:
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }
        }

        /// <summary>
        /// The fourth slot is a drive, and it is parsed only when four parameters were sent.
        /// </summary>
        public void ParseMMEMorySTOReTRACe_4(ref string param)
        {
            // With two or three values this slot is null or unused, and it is left as it is.
            switch (AppMgrCtrl.m_ScpiParamNum)
            {
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // Example: in "TRA,CSV,'f',INT" this slot becomes "INT:\".
                    ParseDriveScpi(ref param);
                    break;
                default:
                    LastErrEvtCode = ErrorEventCode.InvalidStringData;
                    throw new ParseException(eParseCmd.INSUFFICIENT_DATA);
            }
        }

        /// <summary>
        /// Only in SCPI mode: returns false for the listed commands unless the remote target is
        /// CONFIG. Matching is exact against the normalised colon-prefixed header.
        /// </summary>
        public Boolean checkScpiConfigCommand(string cmd)
        {
            // In Native mode no command counts as a configuration command, so Parse goes on to
            // check parameters.
            if (m_Main.Doc.RmtLangMode != RemoteLanguage.Mode.SCPI)
            {
                return true;
            }
            for (int i = 0; i < scpi_config_command.Length; i++)
            {
                // The target is compared exactly with "CONFIG". Example: ":SYST:BUZZ" with any
                // other target returns false, and Parse returns EXTCMD with func set to
                // OnSystemBuzzer.
                if ((cmd == scpi_config_command[i]) && (m_Main.Doc.RemoteTarget != "CONFIG"))
                {
                    return false;
                }
            }
            return true;
        }


    }
}
