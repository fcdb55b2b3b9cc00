/*
 * Runs as a Windows service that reacts to power events by running jobs loaded from disk when the
 * system suspends and resumes. Jobs marked for admin rights run inside the service itself. All
 * other jobs are forwarded as text commands over a loopback TCP connection to a separate user
 * process through RemoteClient, which also carries splash-screen text on resume. Suspend and
 * Resume each connect before their job loop and disconnect after it. They share the flags
 * isSuspended, isResuming and hasResumed, so repeated power notifications run each job list once
 * per suspend/resume cycle. The installer registers the service under LocalSystem with automatic
 * start and then sets the interactive bit in its registry entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using MPstandbyHandlerUtils;

namespace MPstandbyHandlerService
{
    /// <summary>
    /// Holds one TCP connection to the user process on the same machine. Connect opens it, Send
    /// writes one line per command and blocks for a one-byte reply, and Disconnect closes it
    /// without clearing the fields.
    /// </summary>
    public class RemoteClient
    {
        /// <summary>
        /// The constructor fixes this to loopback port 15677, so the user process has to listen on
        /// that port on this machine.
        /// </summary>
        private IPEndPoint serverEndPoint;

        private TcpClient tcpClient;

        private NetworkStream netStream;

        public RemoteClient()
        {
            this.serverEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 15677);
        }

        /// <summary>
        /// Every call replaces tcpClient and netStream; any failure is logged, closes the new client
        /// and is reported as false instead of thrown.
        /// </summary>
        public bool Connect()
        {
            bool result = false;
            try
            {
                tcpClient = new TcpClient();
                tcpClient.Connect(serverEndPoint);
                netStream = tcpClient.GetStream();
                result = true;
            }
            catch (Exception e)
            {
                Logger.Debug("RemoteClient - Unable to connect: " + e.Message);
                Disconnect();
            }
            return result;
        }

        public bool Connected
        {
            get
            {
                // TcpClient.Connected reflects the state as of the last socket operation, so this
                // can still read true after the peer has gone away, until a read or write fails.
                return tcpClient != null && tcpClient.Connected;
            }
        }

        public void Disconnect()
        {
            // The fields are left set after closing, so Connected afterwards reads false from the
            // closed client rather than from a null check.
            try
            {
                if (netStream != null)
                {
                    netStream.Close();
                }
                if (tcpClient != null)
                {
                    tcpClient.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Warn("RemoteClient - Unable to disconnect: " + e.Message);
            }
        }

        /// <summary>
        /// Sends an action with its value to the user process and waits for its reply
        /// </summary>
        /// <param name="action">The action to perform</param>
        /// <param name="value">The parameter to set</param>
        /// <returns>true if successful, false if an error occured</returns>
        public bool Send(string action, string value)
        {
            // The wire format is one text line; for example Send("JOB", "abc") writes "JOB==abc"
            // followed by the newline from WriteLine.
            string text = action + "==" + value;
            bool result = false;
            try
            {
                // A client is created and connected lazily here, so Send also works without a
                // prior Connect; connection failures fall into the catch and return false.
                if (tcpClient == null)
                {
                    this.tcpClient = new TcpClient();
                }
                if (!this.tcpClient.Connected)
                {
                    this.tcpClient.Connect(this.serverEndPoint);
                    this.netStream = this.tcpClient.GetStream();
                }

                StreamWriter streamWriter = new StreamWriter(this.netStream);
                // AutoFlush pushes the line out at once, which is needed because the code then
                // waits for the reply without an explicit Flush.
                streamWriter.AutoFlush = true;
                Logger.Info("RemoteClient - Sending: " + text);
                streamWriter.WriteLine(text);


                while (true)
                {
                    // Reply bytes are handled only once they are available; until a byte arrives
                    // the loop polls without sleeping or timing out, and it ends only on a reply,
                    // when tcpClient reports it is no longer connected, or when the user process
                    // has closed the connection (readable with no bytes available).
                    if (tcpClient.Available > 0)
                    {
                        // Since Available was positive, ReadByte returns a byte value from 0 to
                        // 255. For example, a reply sequence of 9, 9, 0 skips two acknowledgements
                        // and returns true, while 1 or any other value ends the loop with false.
                        Int32 reply = this.netStream.ReadByte();
                        Logger.Debug("Message: " + reply);
                        // Ignore ACK
                        if (reply == 9)
                        {
                            continue;
                        }
                        // success
                        if (reply == 0)
                        {
                            Logger.Info("RemoteClient - Server returned command " + text + " successfully identified");
                            result = true;
                            break;
                        }
                        // command not recognized
                        if (reply == 1)
                        {
                            Logger.Warn("RemoteClient - Server returned command " + text + " not identified");
                            result = false;
                            break;
                        }
                        Logger.Warn("RemoteClient - Server returned unknown message: " + reply);
                        result = false;
                        break;
                    }
                    if (!tcpClient.Connected || (tcpClient.Client.Poll(0, SelectMode.SelectRead) && tcpClient.Available == 0))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any socket or stream error is logged and leaves result false, so callers only
                // ever see a bool.
                Logger.Warn("RemoteClient - " + ex.Message);
            }
            return result;
        }
    }



    /// <summary>
    /// The service entry class logs its setup in the constructor and otherwise only logs lifecycle
    /// events; all job work happens in Suspend and Resume, which are reached only through
    /// OnPowerEvent.
    /// </summary>
    public class MpshService : ServiceBase
    {
        public const string LOGFILENAME = "MPstandbyHandlerService.log";
        public const string ERROR_LOGFILENAME = "MPstandbyHandlerService.err";
        public const string SERVICE_NAME = "MPstandbyHandlerService";

        /// <summary>
        /// syncSuspend serializes Suspend and QuerySuspend, and syncResume serializes Resume; they
        /// are separate objects, so holding one does not block the other.
        /// </summary>
        private static Object syncSuspend = new Object();
        private static Object syncResume = new Object();
        /// <summary>
        /// isResuming is true while Resume runs its jobs. isSuspended is true between a completed
        /// Suspend and a completed Resume. hasResumed is true after a completed Resume until the
        /// next Suspend clears it.
        /// </summary>
        private bool isResuming;
        private bool isSuspended;
        private bool hasResumed;

        private RemoteClient remoteClient;

        private static void Main()
        {
            ServiceBase.Run(new MpshService());
        }

        #region Basic stuff

        public MpshService()
        {
            new FileLogHandler(CommonSettings.AppDataPath + "\\" + LOGFILENAME);
            new ErrorFileLogHandler(CommonSettings.AppDataPath + "\\" + ERROR_LOGFILENAME);
            Logger.ReportLevel = CommonSettings.LogLevel;
            Logger.Info("Version " + CommonSettings.VERSION);
            ServiceName = SERVICE_NAME;
            EventLog.Log = "Application";
            // Event log writes are wrapped because they can throw; a failure only produces a
            // warning in the file log, and construction continues.
            try
            {
                EventLog.WriteEntry("Logging to " + CommonSettings.AppDataPath + "\\" + LOGFILENAME);
                EventLog.WriteEntry("Loading jobs from: " + CommonSettings.AppDataPath + Job.JOBS_PATH);
            }
            // Will fail when non-admin tries to start service the first time
            catch (Exception ex)
            {
                Logger.Warn("Unable to log to Windows eventlog: " + ex.Message);
            }

            // CanHandlePowerEvent has to be true for the service controller to deliver
            // OnPowerEvent, which drives every job run in this class.
            CanHandlePowerEvent = true;
            CanHandleSessionChangeEvent = true;
            CanPauseAndContinue = true;
            CanShutdown = true;
            CanStop = true;
            Flags.Filename = "Flags-Service.xml";

            remoteClient = new RemoteClient();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
        #region Service-Events
        protected override void OnStart(string[] args)
        {
            Logger.Info("System Start");
        }

        protected override void OnStop()
        {
            Logger.Info("Stop Service");
            base.OnStop();
        }

        protected override void OnPause()
        {
            Logger.Info("Pause Service");
            base.OnPause();
        }

        protected override void OnContinue()
        {
            Logger.Info("Continue Service");
            base.OnContinue();
        }

        protected override void OnShutdown()
        {
            Logger.Info("System Shutdown");
            base.OnShutdown();
        }

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
        }

        /// <summary>
        /// Returns true for every status. For QuerySuspend the value comes from QuerySuspend, and
        /// true grants the suspend request. Statuses not listed in the switch are only logged.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            Logger.Info("System PowerEvent: " + powerStatus);

            switch (powerStatus)
            {
                // Ask if its ok to suspend
                case PowerBroadcastStatus.QuerySuspend:
                    return QuerySuspend();

                // Three resume statuses all lead to Resume. When more than one arrives for the
                // same wake-up, hasResumed makes the later calls return without running jobs.
                case PowerBroadcastStatus.ResumeAutomatic:
                    //This power status broadcast is sent automatically on any system resume. This includes resuming from hibernation.
                    Resume();
                    break;

                case PowerBroadcastStatus.ResumeCritical:
                    //This power status broadcast is sent after a critical suspension caused by a failing battery has been resumed.
                    Resume();
                    break;

                case PowerBroadcastStatus.ResumeSuspend:
                    Resume();
                    break;

                case PowerBroadcastStatus.Suspend:
                    Suspend();
                    break;
            }
            return true;
        }
        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            Logger.Info("System Session Change: " + changeDescription.Reason);
        }
        #endregion

        #region service functions

        private void Resume()
        {
            // This check runs without the lock. A second resume notification that arrives while
            // jobs are still running returns at once instead of queueing on syncResume.
            if (isResuming)
            {
                Logger.Info("OnResume - Already resuming");
                return;
            }
            lock (syncResume)
            {
                if (hasResumed)
                {
                    Logger.Info("OnResume - Already resumed");
                    return;
                }
                // With CheckSuspendState enabled, a resume without a preceding completed Suspend
                // is refused. With it disabled, the first resume after service start still runs
                // the jobs, because hasResumed starts false.
                if ((!isSuspended) && CommonSettings.CheckSuspendState)
                {
                    Logger.Warn("OnResume - OnResume called but not suspended");
                    return;
                }

                Logger.Info("OnResume");
                isResuming = true;

                bool showSplashscreen = CommonSettings.ShowSplashscreen;
                // Connect's result decides splash use for the whole loop. If the user process
                // cannot be reached, admin jobs still run, but each non-admin job is only logged.
                bool mpuserConnected = remoteClient.Connect();
                if (!mpuserConnected)
                {
                    Logger.Info("OnResume - Unable to show splashscreen, MPstandbyHandlerUser not running");
                    showSplashscreen = false;
                }

                // Load jobs on resume from disk
                List<Job> jobs = JobTools.Load(Job.USAGE.RESUME);

                // Admin jobs run in the service process via job.Run(false); others are sent as JOB
                // commands, and the reply byte decides success. Splash updates go out before each
                // job, so the user process shows the job name before it runs.
                foreach (Job job in jobs)
                {
                    if (job.AdminRights)
                    {
                        if (showSplashscreen && remoteClient.Connected)
                        // Update splash
                        {
                            remoteClient.Send("SPLASH", "Running " + job.Name);
                        }
                        job.Run(false);
                    }
                    else
                    if (mpuserConnected && remoteClient.Connected)
                    {
                        if (showSplashscreen)
                        // Update splash
                        {
                            remoteClient.Send("SPLASH", "Running " + job.Name);
                        }
                        bool success = remoteClient.Send("JOB", job.GetIdentification());
                        if (!success)
                        {
                            Logger.Warn("OnResume - Job over remote connection failed: " + job);
                        }
                    }
                    else
                    {
                        Logger.Info("OnResume - Unable to run remote job (MPstandbyHandlerUser not running / not connected): " + job);
                    }

                    // The reboot check follows each job, whether it ran locally or remotely; the
                    // splash message is sent before ExitWindows so the user sees the reason.
                    if (job.RebootAllowed && job.RebootNeeded)
                    {
                        Logger.Info("OnResume - Rebooting because of errors in " + job);
                        if (showSplashscreen && remoteClient.Connected)
                        {
                            remoteClient.Send("SPLASH", job + " failed, REBOOTING...");
                        }
                        Tools.ExitWindows(Tools.EWX_REBOOT);
                    }
                }

                // Disconnect is called only when Connect succeeded, because a failed Connect has
                // already closed its client.
                if (mpuserConnected)
                {
                    remoteClient.Disconnect();
                }

                // The flags change only at the end, so isResuming stays true during the whole job
                // loop; clearing isSuspended and setting hasResumed turns away further resumes
                // until the next Suspend.
                isSuspended = false;
                isResuming = false;
                hasResumed = true;
                Logger.Info("OnResume - Done");
            }
        }

        private void Suspend()
        {
            lock (syncSuspend)
            {
                if (isSuspended)
                {
                    Logger.Info("OnSuspend - Already suspended");
                    return;
                }
                Logger.Info("OnSuspend");
                // Clearing isResuming here means the next Resume is not turned away by its early
                // unlocked check.
                isResuming = false;


                List<Job> jobs = JobTools.Load(Job.USAGE.SUSPEND);
                // Resume jobs are loaded here only so that each can run PreparationsOnSuspend,
                // before the suspend jobs start and before the user process is contacted.
                List<Job> jobsRemote = JobTools.Load(Job.USAGE.RESUME);

                // execute preparation for remotejobs
                foreach(Job job in jobsRemote)
                {
                    job.PreparationsOnSuspend();
                }


                bool mpuserConnected = remoteClient.Connect();


                // This uses the same split as Resume but without splash updates: admin jobs run
                // locally, and others go to the user process as JOB commands.
                foreach (Job job in jobs)
                {
                    if (job.AdminRights)
                    {
                        job.Run(false);
                    }
                    else
                    {
                        if (mpuserConnected && remoteClient.Connected)
                        {
                            bool success = remoteClient.Send("JOB", job.GetIdentification());
                            if (!success)
                            {
                                Logger.Warn("OnSuspend - Job over remote connection failed: " + job);
                            }
                        }
                        else
                        {
                            Logger.Info("OnSuspend - Unable to run remote job (MPstandbyHandlerUser not running / not connected): " + job);
                        }

                    }

                    if (job.RebootAllowed && job.RebootNeeded)
                    {
                        Logger.Info("OnSuspend - Rebooting because of errors in " + job);
                        Tools.ExitWindows(Tools.EWX_REBOOT);
                    }
                }

                if (mpuserConnected)
                {
                    remoteClient.Disconnect();
                }

                // Setting isSuspended makes repeated Suspend calls return early, and clearing
                // hasResumed re-arms Resume for the next wake-up.
                isSuspended = true;
                hasResumed = false;
                Logger.Info("OnSuspend - Done");
            }
        }

        /// <summary>
        /// Takes syncSuspend, so it waits for a running Suspend to finish. It returns true in both
        /// branches, so every suspend query is granted.
        /// </summary>
        private bool QuerySuspend()
        {
            Logger.Info("OnQuerySuspend");
            lock (syncSuspend)
            {
                Logger.Info("OnQuerySuspend");
                if (isSuspended)
                {
                    return true;
                }      
                return true;             
            }
        }

        #endregion
    }
    // Service installation
    [RunInstaller(true)]
    public class MpshServiceInstaller : Installer
    {
        /// <summary>
        /// Builds the two installers the framework runs: spi sets the LocalSystem account, so no
        /// username or password is needed, and si sets the name, description and automatic start.
        /// </summary>
        public MpshServiceInstaller()
        {
            AfterInstall += new InstallEventHandler(MpshServiceInstaller_AfterInstall);
            ServiceProcessInstaller spi = new ServiceProcessInstaller();
            ServiceInstaller si = new ServiceInstaller();

            spi.Account = ServiceAccount.LocalSystem;
            spi.Username = null;
            spi.Password = null;

            si.DisplayName = "MPstandbyHandlerService";
            si.StartType = ServiceStartMode.Automatic;
            si.Description = "Handles user defined jobs on differnt power states (resume, suspend) to prevent user interaction in conjunction wih Mediaportal and TVService from Team Mediaportal";
            si.ServiceName = MpshService.SERVICE_NAME;

            Installers.Add(spi);
            Installers.Add(si);
        }
        // Marks the service as interactive, processed after installation is done
        private void MpshServiceInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // The OR keeps the existing service-type bits and adds 0x0100; for example, a Type of
            // 0x10 becomes 0x110. The key is opened writable and closed only when it was found.
            Microsoft.Win32.RegistryKey key;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + MpshService.SERVICE_NAME, true);
            if (key != null && key.GetValue("Type") != null)
                key.SetValue("Type", ((int)key.GetValue("Type") | 0x0100)); // 0x0100 = interactive
            if (key != null)
                key.Close();
        }
    }
}
