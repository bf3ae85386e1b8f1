/*
 * Handles remote SCPI commands and queries for instrument selection, measurement resolution mode,
 * remote language, mass-memory load, store, delete, copy, move and protect, buzzer, format
 * delimiter, software version, system information and status registers. Handlers that act directly
 * bracket their work with CheckCmdStart and CheckCmdEnd, return 0 on success and non-zero on
 * failure, and on an exception mark an execution error and show a remote error. Most mass-memory
 * handlers only normalise the drive with modDrives, pack arguments into an ArrayList in a fixed
 * order, set m_SCPIAppMgrCmdTblSearch to 1 and enqueue the command name on m_CmdQue. The third
 * Enqueue argument is 1 for names ending in "?" and 0 otherwise. Load variants funnel into
 * OnCmdRcl, while store handlers combine switching input to "OSA", an extension command, a
 * parameter save and a print.
 */
using System;
using DCNTL.Library;
using System.Collections;
using AppMgrInterface;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using AppMainPlatform.Scpi;
using ConfigLib;

namespace AppMgr
{
    public partial class AppMgrCtrl
    {
        #region "command"
        /// <summary>
        /// Replies with the user-facing name of the current remote target by matching
        /// m_Main.Doc.RemoteTarget against the name of each entry in Doc.Apps.
        /// </summary>
        public int OnQryInst(string sender, string receiver)
        {
            int ret = 0;

            // A non-zero result from CheckCmdStart is returned at once, before the try block, so
            // CheckCmdEnd runs only when the start check succeeded.
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (ret != 0) { return ret; }

            try
            {
                string strInst = m_Main.Doc.RemoteTarget;
                // The first match wins. For example, if RemoteTarget is "OSA" and an entry has
                // name "OSA" and username "X", "X" is sent. With no match, the internal target
                // name is sent unchanged.
                foreach(AppInfo item in m_Main.Doc.Apps)
                {
                    if (item.name == strInst)
                    {
                        strInst = item.username;
                        break;
                    }
                }

                m_UserRemoteInterface.SendQryResult(null, strInst);

                // The application error window is closed only after the reply has been sent
                // without an exception.
                CloseAppErrWnd();
            }
            catch (System.Exception ex)
            {
                m_Register.SetExeError();
                string cmdStr = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.CommandError, cmdStr);
                m_Main.ShowErrorFromRemote(cmdStr, "command error. " + ex.Message);
                // ret is 0 whenever the try block is entered, so any exception turns the result
                // into 1.
                if (ret == 0) { ret = 1; }
            }
            finally
            {
                // Runs on both success and exception, so every successful CheckCmdStart is paired
                // with a CheckCmdEnd.
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return ret;
        }

        /// <summary>
        /// Mode-setting command that delegates to ChangeMeasResMode inside the start/end bracket.
        /// An exception marks an execution error, shows a fixed command label and returns 1.
        /// </summary>
        public int OnCmdSystResMode(string sender, string receiver, string param)
        {
            // The initial 1 is overwritten by CheckCmdStart straight away.
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);
            if (ret != 0) { return ret; }

            try
            {
                ret = ChangeMeasResMode(sender, param);
            }
            catch (System.Exception ex)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[:SYST:RES:MODE]", "command error. " + ex.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }

            return ret;
        }
        /*****
         * Function : ChangeMeasResMode
         * 
         * Arguments : param - ram value("LNR" or "NORM")
         * 
         * Return : 0=success non0=faile
         * 
         * Description : The Measurement Accuracy(Normal/HighSpeed) changes in the process.
         * 
         ****/
        public int ChangeMeasResMode(string sender, string param)
        {
            // Stays 0 only when both the broadcast to the applications and the update to the
            // configuration side succeed.
            int ret = 0;
            ArrayList ar = new ArrayList();

            ar.Add(param);
            // The mode is sent to all applications, with param as the single list item, and then
            // to the configuration component. Both sends are attempted even if the first fails,
            // because ret2 is computed unconditionally.
            int ret1 = SendCmdExt(m_MgrName, m_TargetAll, m_MeasResMode, ar, 
                                  false, 0, false);
            int ret2 = this.m_ConfigInterface.SendMeasResMode(m_MgrName, m_ConfigName, param);
            if ((ret1 != 0) || (ret2 != 0))
            {
                ret = 1;
            }
            else
            {
                // Doc.MeasResMode is updated only when both sends succeed, so OnQrySystResMode
                // reports the last value that both sides accepted.
                m_Main.Doc.MeasResMode = param;
            }
            return ret;
        }

        /// <summary>
        /// Replies with the stored measurement resolution mode, reduced to its short form.
        /// </summary>
        public int OnQrySystResMode(string sender, string receiver)
        {
            int ret = 1;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (ret != 0) { return ret; }
            try
            {
                string val = m_Main.Doc.MeasResMode;
                // ToShortForm rewrites only the local copy through the ref parameter.
                // Doc.MeasResMode keeps its long form.
                ToShortForm(ref val);
                m_UserRemoteInterface.SendQryResult(null, val);
                CloseAppErrWnd();
            }
            catch (System.Exception ex)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[:SYST:RES:MODE?]", "command error. " + ex.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return ret;
        }

        /// <summary>
        /// Sets the remote language, first on the configuration side and then on the remote
        /// interface. The language is recorded in the document only when both steps succeed.
        /// </summary>
        public int OnCmdSystLang(string sender, string receiver, string lang)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);
            if (ret != 0) { return ret; }
            try
            {
                // A non-zero result is turned into an exception so that the catch block can hand
                // that same code to SetRetError.
                ret = m_ConfigInterface.SetLangMode(sender, receiver, lang);
                if (ret != 0)
                {
                    throw new System.Exception();
                }

                CloseAppErrWnd();

                // A non-zero result from UpdateRemoteLanguageMode is returned as is, without going
                // through the catch block, so no register error is set for it.
                ret = UpdateRemoteLanguageMode(lang);
                if (0 == ret)
                {
                    // UserRemoteAddr.lang is written only after both the configuration update and
                    // the remote update return 0.
                    m_Main.Doc.UserRemoteAddr.lang = lang;        // Remote 状態変更
                }

            }
            catch (System.Exception ex)
            {
                // When the exception did not come from the SetLangMode check, ret is still 0 here,
                // so SetRetError receives 0 and the result is then forced to 1.
                m_Register.SetRetError(ret);
                if (0 == ret) { ret = 1; }
                m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(), "command error. " + ex.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }
            return ret;
        }

        /// <summary>
        /// Replies with the short name of the current remote language mode.
        /// </summary>
        public int OnQrySystLang(string sender, string receiver)
        {
            int ret = 1;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (ret != 0) { return ret; }
            try
            {
                string lang;
                // RemoteLanguage.ModeToName turns the stored mode value in Doc.RmtLangMode into
                // its name before the name is shortened.
                lang = RemoteLanguage.ModeToName(m_Main.Doc.RmtLangMode);
                ToShortForm(ref lang);
                m_UserRemoteInterface.SendQryResult(null, lang);
                CloseAppErrWnd();
            }
            catch (System.Exception ex)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[:SYST:LANG?]", "command error. " + ex.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return ret;
        }

        /// <summary>
        /// Recalls saved parameters from a file for all targets, with "OSA" set as the remote
        /// target.
        /// </summary>
        public int OnCmdRcl(string sender, string receiver, string fname, string drive)
        {
            // Clears m_SCPICmdToConfig before the recall. The other load and store entry points do
            // the same.
            m_SCPICmdToConfig = 0;
            int ret = 0;
            drive = modDrives(drive);
            // The drive is normalised and then turned into a root path. For example, if modDrives
            // returns "d", OnCmdRcPrm receives "d:\".
            drive = drive + ":\\";
            m_Main.Doc.RemoteTarget = "OSA";

            // Whatever OnCmdRcPrm reports, this method returns 0.
            OnCmdRcPrm(sender, receiver, fname, drive, m_TargetAll);

            return ret;
        }

        /// <summary>
        /// Normalises the drive and hands the file to OnCmdRcl. OnCmdRcl applies modDrives again,
        /// so modDrives must give the same result when applied to its own output.
        /// </summary>
        public int OnCmdMmemoryLoadTrace(string sender, string receiver, string tname,string fname,string drive)
        {
            m_SCPICmdToConfig = 0;
            int ret = 0;
            drive = modDrives(drive);
            ret = this.OnCmdRcl(sender, receiver, fname, drive);
            return ret;
        }

        /// <summary>
        /// Same route as the single-trace load: the drive is normalised here and again inside
        /// OnCmdRcl.
        /// </summary>
        public int OnCmdMmemoryLoadAllTrace(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;
            int ret = 0;
            drive = modDrives(drive);
            ret = this.OnCmdRcl(sender, receiver, fname, drive);
            return ret;
        }

        /// <summary>
        /// Stores a trace in one of two ways. In CSV format it queues the work; otherwise it runs a
        /// chain of synchronous calls that store the trace, save the parameters and print.
        /// </summary>
        public int OnCmdMmemoryStoreTrace(string sender, string receiver, string tname, string param2, string param3, string param4)
        {
            try
            {
                int ret = 0;
                // Defaults used when the parameter count does not set these values: drive "d", and
                // a format that is not "CSV", which leads to the synchronous path.
                string drive = "d";
                string fname = "***";
                string format = "***";

                ArrayList ar = new ArrayList();
                ArrayList ar1 = new ArrayList();
                ArrayList arSys = new ArrayList();
                ArrayList ar2 = new ArrayList();

                m_SCPICmdToConfig = 0;
                // m_ScpiParamNum, not the arguments themselves, decides how param2 to param4 are
                // read. Counts other than 2, 3 or 4 leave all the defaults in place.
                int para_count = m_ScpiParamNum;

                switch (para_count)
                {
                    case 2:
                        {
                            fname = param2;
                            break;
                        }
                    case 3:
                        {
                            // With three parameters, an exact "CSV" in param2 makes it the format
                            // and param3 the file name. Otherwise param2 is the file name and
                            // param3 the drive. For example, ("CSV", "a") gives format CSV, file a
                            // and drive d, while ("a", "e") gives file a and drive e.
                            if (param2 == "CSV")
                            {
                                format = param2;
                                fname = param3;
                            }
                            else
                            {
                                fname = param2;
                                drive = param3;
                            }
                            break;
                        }
                    // With four parameters, the format is not checked here, so any value other
                    // than exactly "CSV" takes the synchronous path.
                    case 4:
                        {
                            format = param2;
                            fname = param3;
                            drive = param4;
                            break;
                        }
                }

                // CSV path: the input switch to "OSA" "ACT" is queued before the store command, so
                // the queue runs them in that order. The method returns 0 without waiting for
                // either one.
                if (format == "CSV")
                {
                    {
                        // Forcibly switch the input of the measurement application
                        arSys.Add("OSA");
                        arSys.Add("ACT");
                        m_CmdQue.Enqueue(0, 0, 0, "SYS", arSys);
                    }
                    drive = this.modDrives(drive);
                    // m_SCPICmdToApllication is set before the store command is queued, and the
                    // list order must stay file name, drive, trace name.
                    m_SCPICmdToApllication = 1;
                    ar1.Add(fname);
                    ar1.Add(drive);
                    ar1.Add(tname);
                    m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:STORe:TRACe", ar1);

                    return 0;
                }
                // Non-CSV path: the input switch, the store command, the parameter save and the
                // print run one after another. The chain stops at the first non-zero result and
                // returns it.
                string svdrive = drive;
                drive = this.modDrives(drive);
                // Forcibly switch the input of the measurement application
                ret = this.OnCmdSys(sender, receiver, "OSA", "ACT");
                if ( ret != 0)
                {
                    return ret;
                }
                m_SCPICmdToApllication = 1;
                ar1.Add(fname);
                ar1.Add(drive);
                ar1.Add(tname);
                ret = this.OnCmdExt(sender, receiver, ":MMEMory:STORe:TRACe", ar1);
                if (0 != ret)
                {
                    return ret;
                }
                m_Main.Doc.RemoteTarget = "OSA";
                // The parameter save receives the normalised drive with ":\" appended. The print
                // below receives the bare normalised drive.
                svdrive = drive + ":\\";
                ret = this.OnCmdSvPrm(sender, receiver, fname, svdrive);
                if (0 != ret) 
                {
                    return ret;
                }
                m_Main.CloseDialogScpi();
                m_Main.CloseDialogScpi();
                // Runs after the dialogs are closed. Its result becomes the method's result.
                ret = this.OnCmdPrintScpi(sender, receiver, fname, drive);
                return ret;
            }
            catch (System.Exception )
            {
                return  1;
            }
        }

        /// <summary>
        /// Queues the deletion of a file. The file type is taken from the file name's extension,
        /// and the file name is expected to still carry its surrounding quote characters.
        /// </summary>
        public int OnCmdMmemoryDelete(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            // Set on entry. Only the unknown-extension branch clears it again.
            m_SCPIAppMgrCmdTblSearch = 1;
            
            // Used with Substring to drop the opening quote and the last five characters: the dot,
            // a three-letter extension and the closing quote.
            int substr_start = 6;
            string format = "***";
            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            // Each test includes the closing quote, so a name without quotes never matches and
            // falls into the error branch.
            if (fname.EndsWith(".bmp'") || fname.EndsWith(".bmp\""))
            {
                // For bitmap files, the print mode is switched synchronously with OnCmdPmod before
                // queueing. A failure returns that code and nothing is queued.
                ret = this.OnCmdPmod(sender, receiver, "BMP");
                if (ret != 0)
                {
                    return ret;
                }
                format = "bmp";
            }
            else if (fname.EndsWith(".png'") || fname.EndsWith(".png\""))
            {
                // Same as the bitmap case, with the mode switched to "PNG".
                ret = this.OnCmdPmod(sender, receiver, "PNG");
                if (ret != 0)
                {
                    return ret;
                }
                format = "png";
            }
            else if (fname.EndsWith(".csv'") || fname.EndsWith(".csv\""))
            {
                format = "csv";
            }
            else if (fname.EndsWith(".xml'") || fname.EndsWith(".xml\""))
            {
                format = "xml";
            }
            else
            {
                // An unknown extension marks an execution error, shows "Invalid string data",
                // clears the search flag and returns 1.
                m_Register.SetExeError();
                string cmdStr = m_Main.Doc.CmdString.MakeCmdString();
                m_Main.ShowErrorFromRemote(cmdStr, "Invalid string data");
                m_SCPIAppMgrCmdTblSearch = 0;
                return 1;
            }
            string strfname;
            // Example: "'trace.csv'" has length 11, so Substring(1, 5) gives "trace". The next
            // line wraps it as "\"trace\"".
            strfname = fname.Substring(1, fname.Length - substr_start);
            strfname = "\""+ strfname + "\"";
            ar.Add(strfname);
            ar.Add(drive);
            // Queued list order: the double-quoted base name, the normalised drive, then the
            // lowercase format.
            ar.Add(format);

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:DEL", ar);

            return ret;
        }

        /// <summary>
        /// Queues the catalog query with the normalised drive as its only argument. The listing is
        /// produced when the queue runs it, not here.
        /// </summary>
        public int OnQryMmemoryCatalog(string sender, string receiver, string drive)
        {
            m_SCPIAppMgrCmdTblSearch = 1;

            int ret = 0;

            ArrayList ar = new ArrayList();

            drive = this.modDrives(drive);
            ar.Add(drive);

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:CATalog?", ar);

            return ret;
        }

        /// <summary>
        /// Queues the delimiter setting. The value is passed through as given, without checks.
        /// </summary>
        public int OnFormatDelimiter(string sender, string receiver, string delimita)
        {
            int ret = 0;

            ArrayList ar = new ArrayList();
            ar.Add(delimita);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":FORMat:DELimiter", ar);

            return ret;
        }

        /// <summary>
        /// Queues the delimiter query with an empty argument list and returns 0 at once.
        /// </summary>
        public int OnQryFormatDelimiter(string sender, string receiver)
        {
            int ret = 0;

            ArrayList ar = new ArrayList();

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":FORMat:DELimiter?", ar);

            return ret;

        }

        /// <summary>
        /// Queues the store colour setting with the colour value passed through unchanged.
        /// </summary>
        public int OnMmemoryStoreColor(string sender, string receiver, string color)
        {
            int ret = 0;

            ArrayList ar = new ArrayList();

            ar.Add(color);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:STORe:COLor", ar);

            return ret;
        }

        /// <summary>
        /// Queues the store colour query with no arguments.
        /// </summary>
        public int OnQryMmemoryStoreColor(string sender, string receiver)
        {
            int ret = 0;

            ArrayList ar = new ArrayList();

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:STORe:COLor?", ar);

            return ret;
        }

        /// <summary>
        /// Queues a graphics copy. The argument order is file name, then normalised drive, and the
        /// copy, CSV, XML and system-info variants below all use it.
        /// </summary>
        public int OnMmemoryCopyGraphics(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:COPY:GRAPhics", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics copy, with the CSV command name.
        /// </summary>
        public int OnMmemoryCopyCsv(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;
            
            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:COPY:CSV", ar);
            
            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics copy, with the XML command name.
        /// </summary>
        public int OnMmemoryCopyXml(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;
            
            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:COPY:XML", ar);
            
            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics copy, with the system-info command name.
        /// </summary>
        public int OnMmemoryCopySysInfo(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:COPY:SYSinfo", ar);

            return ret;
        }

        /// <summary>
        /// Queues a system-info delete with file name and normalised drive. Unlike
        /// OnCmdMmemoryDelete, the name is not checked or stripped.
        /// </summary>
        public int OnMmemoryDeleteSysInfo(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:DELete:SYSinfo", ar);

            return ret;
        }

        /// <summary>
        /// Queues a graphics move with file name and normalised drive, in that order. The CSV, XML
        /// and system-info move variants below follow the same pattern.
        /// </summary>
        public int OnMmemoryMoveGraphics(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:MOVE:GRAPhics", ar);

            return ret;
        }


        /// <summary>
        /// Same pattern as the graphics move, with the CSV command name.
        /// </summary>
        public int OnMmemoryMoveCsv(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:MOVE:CSV", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics move, with the XML command name.
        /// </summary>
        public int OnMmemoryMoveXml(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:MOVE:XML", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics move, with the system-info command name.
        /// </summary>
        public int OnMmemoryMoveSysInfo(string sender, string receiver, string fname, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:MOVE:SYSinfo", ar);

            return ret;
        }

        /// <summary>
        /// Queues a protect setting for a graphics file. The argument order is file name, action,
        /// normalised drive, and the CSV, system-info and XML protect commands use it too.
        /// </summary>
        public int OnMmemoryProtectGraphics(string sender, string receiver, string fname, string act, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(act);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:PROTect:GRAPhics", ar);

            return ret;

        }

        /// <summary>
        /// Protect query: clears m_SCPICmdToConfig and queues file name and drive, without the
        /// action, as a query. The other protect queries follow the same pattern.
        /// </summary>
        public int OnQryMmemoryProtectGraphics(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:PROTect:GRAPhics?", ar);

            return ret;

        }

        /// <summary>
        /// Same argument order as the graphics protect command, with the CSV command name.
        /// </summary>
        public int OnMmemoryProtectCsv(string sender, string receiver, string fname, string act, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(act);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:PROTect:CSV", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics protect query, with the CSV command name.
        /// </summary>
        public int OnQryMmemoryProtectCsv(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:PROTect:CSV?", ar);

            return ret;
        }

        /// <summary>
        /// Same argument order as the graphics protect command, with the system-info command name.
        /// </summary>
        public int OnMmemoryProtectSysInfo(string sender, string receiver, string fname, string act, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(act);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:PROTect:SYSinfo", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics protect query, with the system-info command name.
        /// </summary>
        public int OnQryMmemoryProtectSysInfo(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:PROTect:SYSinfo?", ar);

            return ret;
        }

        /// <summary>
        /// Same argument order as the graphics protect command, with the XML command name.
        /// </summary>
        public int OnMmemoryProtectXml(string sender, string receiver, string fname, string act, string drive)
        {
            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(act);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:PROTect:XML", ar);

            return ret;
        }

        /// <summary>
        /// Same pattern as the graphics protect query, with the XML command name.
        /// </summary>
        public int OnQryMmemoryProtectXml(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;

            drive = this.modDrives(drive);

            ArrayList ar = new ArrayList();

            ar.Add(fname);
            ar.Add(drive);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":MMEMory:PROTect:XML?", ar);

            return ret;
        }

        /// <summary>
        /// Queues the buzzer setting with the action value as its only argument.
        /// </summary>
        public int OnSystemBuzzer(string sender, string receiver, string act)
        {
            int ret = 0;
            ArrayList ar = new ArrayList();

            ar.Add(act);

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 0, ":SYSTem:BUZZer", ar);

            return ret;
        }

        /// <summary>
        /// Queues the buzzer query with no arguments.
        /// </summary>
        public int OnQrySystemBuzzer(string sender, string receiver)
        {
            int ret = 0;
            ArrayList ar = new ArrayList();

            m_SCPIAppMgrCmdTblSearch = 1;

            m_CmdQue.Enqueue(0, 0, 1, ":SYSTem:BUZZer?", ar);

            return ret;
        }

        /// <summary>
        /// Replies with a software version: the installed package version when all instruments are
        /// requested, or one application's version, matched by its user name.
        /// </summary>
        public int OnQrySYSTemSoftwareVersion(string sender, string receiver, string instruments)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;
            string msg = null;
            ArrayList ar = new ArrayList();

            XML_APPLICATION_INFO_ITEM appInfo;
            ArrayList AppInfos = new ArrayList();
            ApplicationSwitchXml appSwitchXml = new ApplicationSwitchXml();

            // The application list is read first, even for the all-instruments case. A failed read
            // reports AppSwtXmlAccessError and returns 1.
            bool bret = appSwitchXml.GetApplications(ref AppInfos);
            if (!bret)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.AppSwtXmlAccessError);
                ret = 1;
                return ret;
            }

            // When all instruments are requested, the version comes from the install setup XML. If
            // the read fails or the version is empty, msg stays null and null is sent as the
            // reply.
            if (instruments.CompareTo(m_TargetAll) == 0)
            {
                try
                {
                    SaSetupXml saSetupXml = new SaSetupXml(@"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Config_SaSetup.xml");
                    XML_INSTALL_BASIC_DATA install_basic_data;
                    install_basic_data = new XML_INSTALL_BASIC_DATA();
                    if ((saSetupXml.GetBasicData(ref install_basic_data))
                    && (install_basic_data.strVersion != null)
                    && (install_basic_data.strVersion.Length > 0))
                    {
                        msg = install_basic_data.strVersion;
                    }
                }
                catch
                {
                    ret = 1;
                    return ret;
                }
            }
            else
            {
                // Looks up the application whose user name equals the requested instrument. A miss
                // reports AppNotFoundErr and returns 1.
                if (!appSwitchXml.GetApplicationStruct_FromUserName(enAppSwitchInfo.UserName,
                    instruments, AppInfos, out appInfo))
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.AppNotFoundErr);
                    ret = 1;
                    return ret;
                }

                // The application's version is sent upper-cased.
                msg = appInfo.strVersion.ToUpper();
            }

            m_UserRemoteInterface.SendQryResult(null, msg);

            return ret;
        }

        /// <summary>
        /// Reads product, running-time and calibration data, then replies with the single field
        /// selected by para.
        /// </summary>
        public int OnQrySystemInformation(string sender, string receiver, string para)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;
            string msg = null;
            ArrayList ar = new ArrayList();

            DCNT_PRODUCT_INFO_ITEM productInfo;
            productInfo = new DCNT_PRODUCT_INFO_ITEM();
            bool bret = true;
            // Each of the three reads follows the same rule: an exception returns 1 silently, and
            // a false result reports ComDataMemReadError with a message naming the read, then
            // returns 1.
            try
            {
                bret = m_DataLib.PropertyProductInfo.GetProductInfo(ref productInfo);
            }
            catch
            {
                ret = 1;
                return ret;
            }
            if (!bret)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ComDataMemReadError, "Read Product Information Error");
                ret = 1;
                return ret;
            }

            uint uiHouresWorked = 0;
            try
            {
                bret = m_DataLib.PropertyAccumuInfoSwitch.GetHouresWorked(ref uiHouresWorked);
            }
            catch
            {
                ret = 1;
                return ret;
            }
            if (!bret)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ComDataMemReadError, "Read Running Time Error");
                ret = 1;
                return ret;
            }

            uiHouresWorked = uiHouresWorked;
            // Adds the whole minutes elapsed since the configuration start time to the stored
            // count. For example, a stored 1000 with 90.7 minutes elapsed gives 1090, because the
            // cast truncates the fraction.
            DateTime allstart = AppConfig.ConfigIF.GetInstance().GetConfigStartTime();
            TimeSpan diff = DateTime.Now - allstart;
            uint min = (uint)diff.TotalMinutes;

            uiHouresWorked += min;

            DCNT_CAL_FAINAL_INFO finalInfo;
            finalInfo = new DCNT_CAL_FAINAL_INFO();

            // The calibration final info read must succeed, or no reply is sent.
            try
            {
                bret = m_DataLib.PropertyCalStatusInfo.GetCalFinalInfo(ref finalInfo);
            }
            catch
            {
                ret = 1;
                return ret;
            }
            if (!bret)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ComDataMemReadError, "Read Cal Final Inforamation Error");
                ret = 1;
                return ret;
            }

            //Get parameter of the system information
            string tempMsg = null;
            // m_TargetAll must be a constant to be used as a case label. It selects
            // "type,model,serial" joined with commas. An unknown selector sends an empty string
            // rather than an error.
            switch (para)
            {
                case m_TargetAll:
                    tempMsg = productInfo.strNameOfArticle + "," + productInfo.strModelName + "," +
                       productInfo.strSerialNum;
                    break;
                case "TYPE":
                    tempMsg = productInfo.strNameOfArticle;
                    break;
                case "MODEL":
                    tempMsg = productInfo.strModelName;
                    break;
                case "SERIAL":
                    tempMsg = productInfo.strSerialNum;
                    break;
                case "RTIME":
                    // RTIME reports the stored count plus the minutes added above, as decimal
                    // text.
                    tempMsg = uiHouresWorked.ToString();
                    break;
                default:
                    tempMsg = "";
                    break;
            }
            msg = tempMsg;

            //Send response message
            m_UserRemoteInterface.SendQryResult(null, msg);

            return ret;
        }

        #endregion

        #region "SCPI load command"

        /// <summary>
        /// Treats loading a data file as a parameter recall through OnCmdRcl. The drive passes
        /// through modDrives twice.
        /// </summary>
        public int OnMmemoryData(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;
            drive = this.modDrives(drive);
            ret = this.OnCmdRcl(sender, receiver, fname, drive);
            return ret;
        }

        /// <summary>
        /// Unlike the other loads, this queues an "RCXML" command with file name, normalised drive
        /// and m_TargetAll instead of recalling synchronously.
        /// </summary>
        public int OnMmemoryLoadATrace(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0;

            drive = this.modDrives(drive);
            ArrayList ar = new ArrayList();
            ar.Add(fname);
            ar.Add(drive);
            ar.Add(m_TargetAll);
            m_CmdQue.Enqueue(0, 0, 0, "RCXML", ar);
            return ret;
        }

        /// <summary>
        /// Settings load, routed through OnCmdRcl in the same way as the trace loads.
        /// </summary>
        public int OnMmemoryLoadSetting(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret = 0 ;
            drive = this.modDrives(drive);
            ret = this.OnCmdRcl(sender, receiver, fname, drive);
            return ret;
        }

        /// <summary>
        /// Saves the parameters synchronously first, then queues the input switch to "OSA" and the
        /// store command, and returns without waiting for the queued work.
        /// </summary>
        public int OnMmemoryStoreATrace(string sender, string receiver, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;
            int ret = 0;
            m_Main.Doc.RemoteTarget = "OSA";
            // The raw drive is passed to OnCmdSvPrm here, before modDrives and without a ":\"
            // suffix, unlike the save in OnCmdMmemoryStoreTrace.
            ret = this.OnCmdSvPrm(sender, receiver, fname, drive);
            if (0 != ret) 
            {
                return ret;
            }
            drive = this.modDrives(drive);
            ArrayList ar = new ArrayList();
            ar.Add("OSA");
            ar.Add("ACT");
            m_CmdQue.Enqueue(0, 0, 0, "SYS", ar);

            ArrayList ar1 = new ArrayList();
            ar1.Add(fname);
            ar1.Add(drive);
            // Set before the store command is queued, in the same order as the CSV path of
            // OnCmdMmemoryStoreTrace.
            m_SCPICmdToApllication = 1;
            
            m_CmdQue.Enqueue(0, 0, 0, ":MMEMory:STORe:ATRace", ar1);

            return ret;
        }

        /// <summary>
        /// Prints the screen to a file in the requested image format and restores the previous
        /// print mode afterwards.
        /// </summary>
        public int OnMmemoryStoreGraphics(string sender, string receiver, string color, string format, string fname, string drive)
        {
            m_SCPICmdToConfig = 0;

            int ret =0;
            drive = modDrives(drive);
			string currentformat;
            // Reads the current print mode so that it can be compared with the requested format
            // and restored later.
            this.m_ConfigInterface.SendQryPmod(sender, m_ConfigName, out currentformat);
            if (currentformat != format)
            {
                // Switches the mode only when it differs. For example, with current "BMP" and
                // requested "PNG", the mode becomes PNG for the print and goes back to BMP after
                // it.
                ret = this.OnCmdPmod(sender, receiver, format);
                if (ret != 0)
                {
                    return ret;
                }
            }
            // Set to 1 just before the colour is sent to the configuration side through
            // CmdExtEvent.
            m_SCPICmdToConfig = 1;
            ArrayList ar = new ArrayList();
            ar.Add(color);
            this.m_ConfigInterface.CmdExtEvent(sender, receiver, ":MMEMory:STORe:GRAPhics", ar);
            ret =  this.OnCmdPrintScpi(sender, receiver, fname, drive);
            // If the print fails, the method returns at once, so the restore step below is skipped
            // and the requested mode stays active.
            if (ret != 0) 
            {
                return ret;
            }
            if (currentformat != format)
            {
                // The result of restoring the previous mode becomes the method's result.
                ret = this.OnCmdPmod(sender, receiver, currentformat);
                return ret;
            }
            else
            {
                return ret;

            }
            
        }
        #endregion



        #region SCPI STATus CMD
        /// <summary>
        /// The status wrappers below pass a fixed register path, "QUES", "QUES:MEAS" or "OPER", to
        /// the generic condition, event, enable and transition handlers.
        /// </summary>
        public int OnQryStatQuesCond(string sender, string receiver)
        {
            return this.OnQryStatCond(sender, receiver, "QUES");
        }

        public int OnQryStatQuesEven(string sender, string receiver)
        {
            return this.OnQryStatEven(sender, receiver, "QUES");

        }

        public int OnCmdStatQuesEnab(string sender, string receiver, string val)
        {
            return this.OnCmdStatEnab(sender, receiver, "QUES", val);
        }

        public int OnQryStatQuesEnab(string sender, string receiver)
        {
            return this.OnQryStatEnab(sender, receiver, "QUES");
 
        }

        public int OnCmdStatQuesNtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatNtr(sender, receiver, "QUES", val);
        }

        public int OnQryStatQuesNtr(string sender, string receiver)
        {
            return this.OnQryStatNtr(sender, receiver, "QUES");
        }

        public int OnCmdStatQuesPtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatPtr(sender, receiver, "QUES", val);
        }

        public int OnQryStatQuesPtr(string sender, string receiver)
        {
             return this.OnQryStatPtr(sender, receiver, "QUES");
        }

        /// <summary>
        /// Same mapping as the questionable wrappers, applied to the measurement sub-register path
        /// "QUES:MEAS".
        /// </summary>
        public int OnQryStatQuesMeasCond(string sender, string receiver)
        {
            return this.OnQryStatCond(sender, receiver, "QUES:MEAS");
        }

        public int OnQryStatQuesMeasEven(string sender, string receiver)
        {
            return this.OnQryStatEven(sender, receiver, "QUES:MEAS");
        }

        public int OnCmdStatQuesMeasEnab(string sender, string receiver, string val)
        {
            return this.OnCmdStatEnab(sender, receiver, "QUES:MEAS", val);
        }

        public int OnQryStatQuesMeasEnab(string sender, string receiver)
        {
            return this.OnQryStatEnab(sender, receiver, "QUES:MEAS");
        }

        public int OnCmdStatQuesMeasNtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatNtr(sender, receiver, "QUES:MEAS", val);
        }

        public int OnQryStatQuesMeasNtr(string sender, string receiver)
        {
            return this.OnQryStatNtr(sender, receiver, "QUES:MEAS");
        }

        public int OnCmdStatQuesMeasPtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatPtr(sender, receiver, "QUES:MEAS", val);
        }

        public int OnQryStatQuesMeasPtr(string sender, string receiver)
        {
            return this.OnQryStatPtr(sender, receiver, "QUES:MEAS");
        }

        /// <summary>
        /// Same mapping, applied to the operation register path "OPER".
        /// </summary>
        public int OnQryStatOperCond(string sender, string receiver)
        {
            return this.OnQryStatCond(sender, receiver, "OPER");
        }

        public int OnQryStatOperEven(string sender, string receiver)
        {
            return this.OnQryStatEven(sender, receiver, "OPER");
        }

        public int OnCmdStatOperEnab(string sender, string receiver, string val)
        {
            return this.OnCmdStatEnab(sender, receiver, "OPER", val);
        }

        public int OnQryStatOperEnab(string sender, string receiver)
        {
            return this.OnQryStatEnab(sender, receiver, "OPER");
        }

        public int OnCmdStatOperNtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatNtr(sender, receiver, "OPER", val);
        }

        public int OnQryStatOperNtr(string sender, string receiver)
        {
            return this.OnQryStatNtr(sender, receiver, "OPER");
        }

        public int OnCmdStatOperPtr(string sender, string receiver, string val)
        {
            return this.OnCmdStatPtr(sender, receiver, "OPER", val);
        }

        public int OnQryStatOperPtr(string sender, string receiver)
        {
            return this.OnQryStatPtr(sender, receiver, "OPER");
        }




 
        /// <summary>
        /// Reads the CONDition value of the named register from m_ScpiRegister and replies with its
        /// decimal text inside the start/end bracket.
        /// </summary>
        public int OnQryStatCond(string sender, string receiver, string regname)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (ret != 0) { return ret; }

            try
            {
                int intVal = m_ScpiRegister.GetRegValue(regname, ScpiRegType.CONDition);
                m_UserRemoteInterface.SendQryResult("", intVal.ToString());        // Send Response Message
                CloseAppErrWnd();
            }
            catch (System.Exception ex)
            {
                m_Register.SetExeError();
                string cmdStr = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.CommandError, cmdStr);
                m_Main.ShowErrorFromRemote(cmdStr, "command error. " + ex.Message);
                // ret is 0 inside the try block, so an exception always results in 1.
                if (ret == 0) { ret = 1; }
            }
            finally
            {
                // Pairs with the successful CheckCmdStart whether or not the read or the reply
                // threw.
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return ret;
        }
        #endregion
    }

}
