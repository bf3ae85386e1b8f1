/*
 * Ends the running processes of a set of applications. Names are gathered from the install setup
 * XML when that file exists, and then three fixed service names are appended. One snapshot of
 * running processes is compared against every name, ignoring case, and Kill is attempted on each
 * match. A failed kill is swallowed so that later matches are still tried.
 */
using System;
using System.IO;
using System.Timers;
using System.Collections;
using System.Diagnostics;


namespace ProcessKill
{
	class ProcessKillClass
	{
		[STAThread]
		static void Main(string[] args)
		{

			ArrayList appNameArray = new ArrayList();
            // Names listed in the setup file come first; if the XML is absent, the list holds only
            // the three fixed names.
            KillProcessInSaSetup(ref appNameArray);
            appNameArray.Add("RASService");
            appNameArray.Add("KeyService");
            appNameArray.Add("AppMgr");

            // The snapshot is taken once, so processes started after this point are not ended.
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
            foreach (string name in appNameArray)
            {
                foreach (System.Diagnostics.Process p in ps)
                {
                    // ProcessName carries no .exe extension, which matches the extension-stripped
                    // names taken from the setup file.
                    if (String.Compare(p.ProcessName, name, true) == 0)
                    {
                        try
                        {
                            p.Kill();
                            // Every matching process for each name is ended, including
                            // further instances with the same name.
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
		}

        private static void KillProcessInSaSetup(ref ArrayList appNameArray)
        {
            ArrayList appList = new ArrayList();
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();


            string SetupXmlPath = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\SaSetup.xml";
            if (File.Exists(SetupXmlPath) == false)
            {
                return;
            }

            AppMainPlatform.ConfigXml.SaSetupXml xmlControl = new AppMainPlatform.ConfigXml.SaSetupXml(SetupXmlPath);
            xmlControl.GetApplication(ref appList);
            foreach (AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM appItem in appList)
            {
                appNameArray.Add(Path.GetFileNameWithoutExtension(appItem.strPath));
            }
        }
	}
}
