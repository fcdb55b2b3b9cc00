using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Provides general utility methods for this application 
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Execution state flags for the SetThreadExecutionState function
        /// </summary>
        [Flags]
        public enum EXECUTION_STATE : uint
        {
            /// <summary>
            /// Enables away mode. This value must be specified with ES_CONTINUOUS. 
            /// Away mode should be used only by media-recording and media-distribution applications that must perform critical 
            /// background processing on desktop computers while the computer appears to be sleeping. 
            /// See Remarks. 
            /// Windows Server 2003:  Away mode is not supported until Windows Vista. 
            /// </summary>
            ES_AWAYMODE_REQUIRED = 0x00000040,

            /// <summary>
            /// Informs the system that the state being set should remain in effect until the next call
            /// that uses ES_CONTINUOUS and one of the other state flags is cleared.
            /// </summary>
			ES_CONTINUOUS = 0x80000000,

            /// <summary>
            /// Forces the display to be on by resetting the display idle timer.
            /// </summary>
			ES_DISPLAY_REQUIRED = 0x00000002,

            ///<summary>Resets the idle timer. This value must be combined with ES_CONTINUOUS. 
            /// Windows XP/2000:  Without ES_CONTINUOUS, this value alone only resets the system idle timer. 
            /// ES_CONTINUOUS is not supported in Windows XP/2000.</summary>
			ES_SYSTEM_REQUIRED = 0x00000001
        }

        #region Exit Windows

        /// <summary>
        /// Native calls used by ExitWindows to enable the shutdown privilege on this process's
        /// token before asking Windows to exit.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetCurrentProcess();
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
        /// <summary>
        /// Mirrors a TOKEN_PRIVILEGES holding exactly one LUID_AND_ATTRIBUTES entry; Pack = 1 keeps
        /// the fields back to back so the layout passed to AdjustTokenPrivileges matches this
        /// single-entry shape.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TokPriv1Luid
        {
            /// <summary>
            /// Number of entries that follow; only one privilege is ever set here, so this stays 1.
            /// </summary>
            public int Count;
            public long Luid;
            public int Attr;
        }
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr htok,
		    bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool ExitWindowsEx(int uFlags, int dwReason);

        private const int SE_PRIVILEGE_ENABLED = 0x00000002;
        private const int TOKEN_QUERY = 0x00000008;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        public const int EWX_LOGOFF = 0x00000000;
        public const int EWX_SHUTDOWN = 0x00000001;
        public const int EWX_REBOOT = 0x00000002;
        public const int EWX_FORCE = 0x00000004;
        public const int EWX_POWEROFF = 0x00000008;
        public const int EWX_FORCEIFHUNG = 0x00000010;

        /// <summary>
        /// Calls the ExitWindows function of the Windows API and forces PC shutdown and reboot.
        /// The user must have the right to shutdown the computer.
        /// </summary>
        /// <param name="flag"></param>
        /// <returns>True on success</returns>
        public static bool ExitWindows(int flag)
        {
            bool retVal = false;
            TokPriv1Luid tp;
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;

            try
            {
                IntPtr thisProcess = GetCurrentProcess();
                IntPtr token = IntPtr.Zero;
                retVal = OpenProcessToken(thisProcess, (TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY), ref token);
                // Fills tp.Luid in place, so tp must be initialised before this call and passed by
                // reference.
                retVal = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
                // Each call overwrites retVal, so only the ExitWindowsEx result is returned; a
                // failed token or privilege step shows up only as ExitWindowsEx failing.
                retVal = AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
                // flag is passed straight through, so callers combine the EWX_ constants, e.g.
                // EWX_REBOOT | EWX_FORCE = 0x2 | 0x4 = 0x6.
                retVal = ExitWindowsEx(flag, 0);
            }
            catch (Exception e)
            {
                // Exceptions are logged rather than rethrown, so the caller sees only a false
                // return.
                Logger.Warn("ExitWindows \"" + flag + "\" - " + e.Message);
            }

            return retVal;
        }
        #endregion

        #region Keep the system alive/awake
        /// <summary>
        /// Notify the system that it is in use, so that it does not
        /// automatically turn off the display or enter sleep mode.
        /// The display will stay turned on, if it turned on e.g. because
        /// the incoming call is displayed on the display/or TV.
        /// </summary>
        public static void KeepAlive()
        {
            // Activate system, DO NOT turn display on
            SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_AWAYMODE_REQUIRED);
        }

        /// <summary>
        /// Turns the display on, e.g. to wake up a connected TV.
        /// </summary>
        public static void TurnDisplayOn()
        {
            Logger.Info("Turn Display On - Trying to wake up the Display/TV");
            // ES_CONTINUOUS keeps this state until the next continuous call, so a later KeepAlive
            // call replaces the display request rather than adding to it.
            SetThreadExecutionState(EXECUTION_STATE.ES_DISPLAY_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);
        }
        #endregion

        /// <summary>
        /// Waits for the specified number of seconds
        /// </summary>
        /// <param name="timeout"></param>
        public static void Xsleep(int timeout)
        {
            // Zero or negative seconds return at once without sleeping.
            if (timeout <= 0)
                return;
            DateTime cur = DateTime.Now;
            TimeSpan ts = new TimeSpan(0, 0, 0, timeout, 0);
            DateTime dt = cur.Add(ts); // max end time        
            // Polls every 500 ms until the end time has passed, so the real wait is the timeout
            // plus up to about half a second; e.g. 3 s ends after roughly 3.0 to 3.5 s.
            while (dt >= cur)
            {
                Thread.Sleep(500);
                cur = DateTime.Now;
            }
        }

        /// <summary>
        /// Ping the specified host to check if it is reachable
        /// </summary>
        /// <param name="host">ip or hostname</param>
        /// <returns>True if the host could be reached within 1000ms, otherwise false</returns>
        public static bool Ping(string host)
        {
            // Thrown as ArgumentException, not ArgumentNullException, so callers catching one type
            // must use this one.
            if (host == null)
            {
                throw new ArgumentException("host can't be null");
            }
            Ping pinger = new Ping();
            byte[] buffer = new byte[32];
            int timeout = 1000;
            PingOptions pingOptions = new PingOptions();
            // A 32-byte payload with a 1000 ms timeout; an unresolvable host name makes Send
            // throw, which is not caught here.
            PingReply reply = pinger.Send(host, timeout, buffer, pingOptions);
            pinger.Dispose();
            bool retVal = false;
            if (reply.Status == IPStatus.Success)
            {
                Logger.Info("Ping - Host \"" + host + "\" successfully reached within " + reply.RoundtripTime + "ms");
                retVal = true;
            }
            else if (reply.Status == IPStatus.TimedOut)
            {
                Logger.Info("Ping - Connection to host \"" + host + "\" timed out");
                retVal = false;
            }
            else
            {
                Logger.Info("Ping - Unable to reach host \"" + host + "\", Message: " + reply.Status);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Gets the names of the network interfaces
        /// </summary>
        /// <returns></returns>
        public static string[] GetNetworkInterfaceNames()
        {
            NetworkInterface[] interfaces;
            interfaces = NetworkInterface.GetAllNetworkInterfaces();
            string[] names = new string[interfaces.Length];
            for (int i = 0; i < interfaces.Length; i++)
            {
                names[i] = interfaces[i].Name;
            }
            return names;
        }

        /// <summary>
        /// Gets the name of the Loopback network interface
        /// </summary>
        /// <returns></returns>
        public static string GetNetworkInterfaceLoopbackName()
        {
            NetworkInterface[] interfaces;
            interfaces = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i].NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    return interfaces[i].Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a network interface instance by name
        /// </summary>
        /// <returns></returns>
        public static NetworkInterface GetNetworkInterface(String nifName)
        {
            NetworkInterface[] interfaces;
            interfaces = NetworkInterface.GetAllNetworkInterfaces();
            NetworkInterface nif = null;
            for (int i = 0; i < interfaces.Length; i++)
            {
                // Exact, case-sensitive match; the first interface with this name wins and null is
                // returned when none matches.
                if (interfaces[i].Name.Equals(nifName))
                {
                    nif = interfaces[i];
                    break;
                }               
            }
            return nif;
        }

        /// <summary>
        /// Checks a network interface for the status up
        /// </summary>
        /// <param name="nifName"></param>
        /// <param name="timeout">in seconds</param>
        /// <returns></returns>
        public static bool CheckNetworkConnection(String nifName, int timeout)
        {
            if (nifName == null)
            {
                throw new ArgumentException("nifName can't be null");
            }
            // A timeout of zero or less skips the check and reports the network as ready without
            // looking up the interface.
            if (timeout <= 0)
            {
                return true;
            }
            NetworkInterface nif = GetNetworkInterface(nifName);
            // An interface that does not exist fails at once instead of being waited for.
            if(nif == null)
            {
                return false;
            }
            DateTime cur = DateTime.Now;
            TimeSpan ts = new TimeSpan(0, 0, 0, timeout, 0);
            DateTime dt = cur.Add(ts); // max end time        

            bool retVal = false;
            // Re-reads the interface every 500 ms because the status can change while waiting,
            // e.g. after resume.
            while (dt >= cur)
            {
                nif = GetNetworkInterface(nifName);
                // nif comes from a fresh lookup, so an interface that disappears during the wait
                // is null and counts as not up.
                if (nif != null && nif.OperationalStatus == OperationalStatus.Up)
                {
                    retVal = true;
                    break;
                }
                Thread.Sleep(500);
                cur = DateTime.Now;
            }
            if (retVal)
            {
                Logger.Info("Check Network Connection - Interface " + nifName + " is UP");
            }
            else
            {
                Logger.Info("Check Network Connection - Interface " + nifName + " was not ready within " + timeout + "s");
            }
            return retVal;
        }

        /// <summary>
        /// Checks whether a process is running or not
        /// </summary>
        /// <param name="processName"></param>
        /// <returns>True if running</returns>
        public static bool IsProcessRunning(string processName)
        {
            try
            {
                // Names are matched without the ".exe" extension, e.g. "MediaPortal".
                Process[] procs = Process.GetProcessesByName(processName);
                if (procs.Length > 0)
                    return true;
            }
            catch (Exception e)
            {
                Logger.Info("Process Run Check - " + e.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Runs a given command and waits for its termination
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="timeout">in seconds</param>
        /// <returns>True if successful</returns>
        public static bool CmdStart(string cmd, int timeout)
        {
            try
            {
                Logger.Info("Command Start - Starting (" + timeout + "s): " + cmd);
                // With UseShellExecute the string is handed to the shell, so it may be a document
                // or a path but not a program followed by arguments.
                ProcessStartInfo psi = new ProcessStartInfo(cmd);
                psi.RedirectStandardOutput = false;
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.UseShellExecute = true;
                Process proc = Process.Start(psi);
                // Whether the command finished in time is not checked; true means only that it was
                // started.
                proc.WaitForExit(timeout * 1000);
                proc.Close();
            }
            catch (Exception e)
            {
                Logger.Info("Command Start - " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts e.g. Mediaportal
        /// </summary>
        /// <param name="exe">absolute path and executable filename</param>
        /// <returns></returns>
        public static bool ProcessStart(string exe, string processName, int timeout)
        {
            try
            {
                Process[] procs = Process.GetProcessesByName(processName);
                // Any existing instance counts as success, so the executable is not started a
                // second time.
                if (procs.Length != 0)
                {
                    Logger.Info("Process Start - " + processName + " is already running");
                    return true;
                }
                Logger.Info("Process Start - Starting (" + timeout + "s): " + exe);
                ProcessStartInfo psi = new ProcessStartInfo(exe);
                Process proc = Process.Start(psi);
                // Waits until the new process is ready for input or the timeout ends; a process
                // that quit during that time is reported as a failure.
                proc.WaitForInputIdle(timeout * 1000);
                if (proc.HasExited)
                {
                    proc.Close();
                    Logger.Warn("Process Start - Unable to start " + processName + " within " + timeout + "s");
                    return false;
                }
                proc.Close();
            }
            catch (Exception e)
            {
                Logger.Info("Process Start - " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops a process
        /// </summary>
        /// <param name="processName">the name of the process</param>
        /// <param name="timeout">in seconds</param>
        /// <param name="kill">terminates immediately if true</param>
        /// <returns></returns>
        public static bool ProcessStop(string processName, int timeout, bool kill)
        {
            try 
	        {
                Process[] procs = Process.GetProcessesByName(processName);
                if (procs.Length != 0)
                {
                    // Processes are stopped one after another and each gets the full timeout, so
                    // several instances can take several times the timeout in total.
                    foreach (Process proc in procs)
                    {
                        if (kill)
                        {
                            Logger.Info("Process Stop - Trying to KILL " + proc.ProcessName + " (" + timeout + "s) (id:" + proc.Id + ")");
                            proc.Kill();
                        }
                        else
                        {
                            Logger.Info("Process Stop - Trying to STOP " + proc.ProcessName + " (" + timeout + "s) (id:" + proc.Id + ")");
                            // CloseMainWindow only asks the window to close; a process without a
                            // main window will not react and runs into the timeout.
                            proc.CloseMainWindow();
                        }
                        if (proc.WaitForExit(timeout * 1000))
                        {
                            // Either the process has exited
                            Logger.Info("Process Stop - Successfully terminated " + proc.ProcessName + " (id:" + proc.Id + ")");
                        }
                        else
                        {
                            // Or it has NOT terminated before reaching the timeout
                            Logger.Warn("Process Stop - Unable to terminate " + proc.ProcessName + " (id:" + proc.Id + ")");
                            // Stops at the first process that does not exit, leaving any remaining
                            // ones untouched.
                            return false;
                        }
                    }
                }
                else
                {
                    Logger.Info("Process Stop - " + processName + " is not running");
                }
	        }
	        catch (Exception e)
	        {
                Logger.Warn("Process Stop - " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks whether a service is available, the service may be either 
        /// running or not
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns>True if the service is available otherwise false</returns>
        public static bool IsServiceAvailable(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentException("serviceName may not be null");
            }

            try
            {
                // Lookup compares ServiceName exactly, not the display name.
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == serviceName)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Service availability check - " + e.Message);
                return false;
            }
            return false;
        }
                
        /// <summary>
        /// Checks whether a service is running
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns>True if the service is running otherwise false. False may also be returned 
        /// in case of an error</returns>
        public static bool IsServiceRunning(string serviceName)
        {
            if (serviceName == null)
            {
                throw new ArgumentException("serviceName may not be null");
            }

            try
            {
                ServiceController[] services = ServiceController.GetServices();
                ServiceController tmp = null;
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == serviceName)
                    {
                        tmp = service;
                        break;
                    }
                }
                if(tmp != null)
                {
                    if (tmp.Status == ServiceControllerStatus.Running)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Service availability check - " + e.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Starts a windows service
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="timeout">in seconds</param>
        /// <returns></returns>
        public static bool ServiceStart(string serviceName, int timeout)
        {
            if (serviceName == null)
            {
                throw new ArgumentException("serviceName may not be null");
            }

            // Negative timeouts are rejected; zero is allowed and means start without waiting.
            if (timeout < 0)
            {
                throw new ArgumentException("timeout is < 0");
            }
            // Seconds only, e.g. 20 becomes 00:00:20.
            TimeSpan ts = new TimeSpan(0, 0, timeout);

            try
            {
                ServiceController[] services = ServiceController.GetServices();
                ServiceController tmp = null;
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == serviceName)
                    {
                        tmp = service;
                        break;
                    }
                }
                if (tmp != null)
                {
                    if (tmp.Status == ServiceControllerStatus.Running)
                    {
                        Logger.Info("Service Start - Already running: " + tmp.ServiceName);
                        return true;
                    }
                    Logger.Info("Service Start - Trying to start (" + timeout + "s): " + tmp.ServiceName);
                    tmp.Start();
                    // With a zero timeout the method returns true as soon as Start was issued,
                    // without knowing whether the service came up.
                    if (timeout > 0)
                    {
                        // WaitForStatus throws on timeout, which the catch below turns into a
                        // false return.
                        tmp.WaitForStatus(ServiceControllerStatus.Running, ts);
                        Logger.Info("Service Start - Successfully started: " + tmp.ServiceName);
                    }
                }
                else
                {
                    Logger.Warn("Service Start - " + serviceName + " does not exist");
                    return false;
                }                
            }
            catch (Exception e)
            {
                Logger.Warn("Service Start - " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops a windows service
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="timeout">in seconds</param>
        /// <returns></returns>
        public static bool ServiceStop(string serviceName, int timeout)
        {
            if (serviceName == null)
            {
                throw new ArgumentException("serviceName may not be null");
            }

            if (timeout < 0)
            {
                throw new ArgumentException("timeout is < 0");
            }
            TimeSpan ts = new TimeSpan(0, 0, timeout);

            try
            {
                ServiceController[] services = ServiceController.GetServices();
                ServiceController tmp = null;
                foreach (ServiceController service in services)
                {
                    if (service.ServiceName == serviceName)
                    {
                        tmp = service;
                        break;
                    }
                }
                if (tmp != null)
                {
                    if (tmp.Status == ServiceControllerStatus.Running)
                    {
                        Logger.Info("Service Stop - Trying to stop (" + timeout + "s): " + tmp.ServiceName);
                        tmp.Stop();
                        // Same zero-timeout rule as ServiceStart: the stop is only requested, not
                        // confirmed.
                        if (timeout > 0)
                        {
                            tmp.WaitForStatus(ServiceControllerStatus.Stopped, ts);
                            Logger.Info("Service Stop - Successfully stopped: " + tmp.ServiceName);
                        }
                    }
                    else
                    {
                        Logger.Info("Process Stop - " + serviceName + " is not running");
                    }
                }
                else
                {
                    // A missing service is logged but still returns true, unlike ServiceStart.
                    Logger.Warn("Service Stop - " + serviceName + " does not exist");
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Service Stop - " + e.Message);
                return false;
            }
            return true;
        }

        public const string RK_RUN = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// The application is started with Windows or not
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="exePath"></param>
        /// <param name="start">true to start the app with Windows and false to end autostarting</param>
        public static void StartWithWindows(string appName, string exePath, bool start)
        {
            // Writes under HKCU, so autostart applies only to the current user; CreateSubKey opens
            // the key for writing, and creates it if it is absent.
            RegistryKey rkApp = Registry.CurrentUser.CreateSubKey(RK_RUN);
            if (start)
            {
                rkApp.SetValue(appName, exePath);
            }
            else
            {
                // false suppresses the exception when the value does not exist, so disabling twice
                // is harmless.
                rkApp.DeleteValue(appName, false);
            }
            rkApp.Close();
        }

        /// <summary>
        /// The application is started with Windows or not
        /// </summary>
        /// <param name="appName"></param>
        /// <returns>true if the app is set to autostart</returns>
        public static bool CheckStartWithWindows(string appName)
        {
            using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(RK_RUN, false))
            {
                if (rkApp.GetValue(appName) != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the focus and the foreground state of the process window
        /// </summary>
        /// <param name="processName"></param>
        /// <returns>False on error, true on success</returns>
        public static bool SetForeground(string processName, int tryCount)
        {
            bool retVal = false;
            // Outer loop gives up after 60 rounds; each round takes at least (tryCount + 1) * 500
            // ms, e.g. tryCount 3 allows up to about 2 minutes.
            for (int x = 0; x < 60; x++)
            {
                Process[] processes = Process.GetProcessesByName(processName);
                if (processes.Length == 0)
                {
                    Logger.Info("SetForeground - Process does not exists: " + processName);
                    return false;
                }
                for (int i = 0; i < tryCount; i++)
                {
                    // Only the first matching process is used; its MainWindowHandle may be zero
                    // while the window is still being created, which is why this is retried.
                    retVal = SetForegroundWindow(processes[0].MainWindowHandle);
                    if (retVal)
                    {
                        Logger.Info("SetForeground #" + i + " - Successfully focused: " + processName);
                    }
                    else
                    {
                        Logger.Debug("SetForeground #" + i + " - Unable to focus: " + processName);
                    }
                    Thread.Sleep(500);
                }
                if (retVal)
                {
                    return true;
                }
                Thread.Sleep(500);
            }
            return false;
        }

        #region API
        [DllImport("user32")]
        private static extern bool SetFocus(IntPtr hWnd);

        [DllImport("user32")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32")]
        private static extern bool AttachThreadInput(int nThreadId, int nThreadIdTo, bool bAttach);

        [DllImport("user32")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, int unused);

        [DllImport("user32")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32")]
        private static extern bool IsIconic(IntPtr hWnd);

        #endregion

        [DllImport("Kernel32.DLL")]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE state);

        #region Foreground focus
        public static bool SetForeground(IntPtr window)
        {
            IntPtr foregroundWindow = GetForegroundWindow();

            if (window == foregroundWindow)
            {
                return true;
            }

            // The plain call comes first; the extra steps below are only tried when Windows
            // refuses it.
            if (SetForegroundWindow(window))
            {
                return true;
            }

            // With no current foreground window the fallback is skipped and false is returned.
            if (foregroundWindow != IntPtr.Zero)
            {
                SetForegroundWindow(window);
                BringWindowToTop(window);
                SetFocus(window);
            }
            else
            {
                return false;
            }

            // The fallback calls' own return values are ignored; success is judged only by the
            // window that ends up in the foreground.
            if (GetForegroundWindow() == window)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
