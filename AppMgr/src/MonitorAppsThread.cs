/*
 * Periodically checks whether watched programs are still running and reports the first one found
 * missing in each pass. Names in m_AppsList and m_ExesList are kept as parallel lists, so index i
 * pairs an application name with its process name, and every add or remove touches both. Run loops
 * on its own thread until Stop clears the running flag. Each scan, AddApp and RemoveApp take
 * lock(this), so the lists are never changed in the middle of a scan.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

namespace AppMgr
{
    /// <summary>
    /// monitors whether the loaded applications are still running
    /// </summary>
    public class MonitorAppsThread
    {

        public const int DEFAULT_INTERVAL = 60000; // thread monitoring interval (1 min)

        public int Interval {
            set { m_nInterval = value; }     // Monitoring interval setting
            get { return m_nInterval; }     // get the monitor interval
        }

        /// <summary>
        /// Read on every 100 ms step, so a new value takes effect on the next comparison without
        /// resetting the elapsed time.
        /// </summary>
        private int m_nInterval = DEFAULT_INTERVAL; // interval to confirm whether the application is loaded (ms)

        private ArrayList m_AppsList;
        private ArrayList m_ExesList;
        private bool m_bRunning;
        private AppMgrMain m_Main;
        /// <summary>
        /// Called asynchronously through BeginInvoke with the application name of a program whose
        /// process was not found.
        /// </summary>
        public AbortAppEventHandler AbortApp;


        public MonitorAppsThread(ArrayList applist, ArrayList exelist)
        {
            // The caller's lists are copied into new ArrayList objects, so later changes to them
            // are not seen here.
            m_AppsList = new ArrayList( applist);
            m_ExesList = new ArrayList(exelist);
            m_bRunning = true;
            m_Main = AppMgrMain.GetInstance();
        }

        public void Run()
        {
            const int TIMESTEP = 100;
            int LeadTime = 0;


            // The outer loop swallows any exception from a scan and re-enters the inner loop, so
            // only Stop ends Run.
            while(Running)
            {
                try
                {
                    while (Running)
                    {
                        System.Threading.Thread.Sleep(TIMESTEP);// Sleep every 100ms and check whether it's time to execute each process.
                        LeadTime += TIMESTEP;

                        // Checks fall on multiples of 100 ms: an Interval of 250 fires after 300
                        // ms, and the default 60000 after 600 sleeps.
                        if(LeadTime >= Interval)
                        {
                            LeadTime = 0;

                            if(this.AppsList.Count > 0)
                            {
                                lock(this)
                                {
                                    // One flag per process name, all false at first; a flag is set
                                    // when a running process has exactly that name.
                                    bool[] bRuning = new bool[ExesList.Count];

                                    foreach (Process p in Process.GetProcesses())
                                    {
                                        if (p != null)
                                        {
                                            string pName = p.ProcessName;
                                            for (int i = 0; i < ExesList.Count; i++)
                                            {
                                                if (pName == (string)ExesList[i])
                                                {
                                                    bRuning[i] = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    for (int i = 0; i < ExesList.Count; i++)
                                    {
                                        if (bRuning[i] == false)
                                        {
                                            // Only the first missing entry is reported and
                                            // removed, so several dead programs take one interval
                                            // each.
                                            this.AbortApp.BeginInvoke((string)this.AppsList[i], null, null);

                                            // Both lists drop the entry at the same position,
                                            // keeping the pairing aligned.
                                            this.AppsList.Remove(this.AppsList[i]);
                                            ExesList.Remove(ExesList[i]);
                                            break; // because it was processed once
                                        }
                                    } 
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Run notices the cleared flag after its current 100 ms sleep.
        /// </summary>
        public void  Stop()
        {
            lock(this)
            {
                m_bRunning = false;
            }
        }

        private bool Running
        {
            get
            {
                lock(this)
                {
                    return m_bRunning;
                }
            }
        }

        private ArrayList AppsList
        {
            get
            {
                lock(this)
                {
                    return m_AppsList;
                }
            }
        }

        private ArrayList ExesList
        {
            get
            {
                lock (this)
                {
                    return m_ExesList;
                }
            }
        }

        /// <summary>
        /// Duplicate application names are ignored; otherwise both names are appended so the
        /// indices stay paired.
        /// </summary>
        public void AddApp(string appname, string exename)
        {
            lock(this)
            {
                if(!m_AppsList.Contains(appname))
                {
                    m_AppsList.Add(appname);
                    m_ExesList.Add(exename);
                }
            }
        }

        /// <summary>
        /// Each list removes the first matching value, the exe name by value rather than by
        /// position.
        /// </summary>
        public void RemoveApp(string appname, string exename)
        {
            lock(this)
            {
                if(m_AppsList.Contains(appname))
                {
                    m_AppsList.Remove(appname);
                    m_ExesList.Remove(exename);
                }
            }
        }
    }
}
