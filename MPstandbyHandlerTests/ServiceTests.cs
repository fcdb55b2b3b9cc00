/*
 * Feeds power events to MpshService through a subclass that exposes OnPowerEvent. The tests check
 * which saved jobs run on suspend and on resume, the flags written at suspend, the log lines, and
 * the jobs handed to the user process over TCP. Runs are counted as lines in a proof file that the
 * ExternalCommand script appends to. Listen plays the user process on the loopback port 15677 and
 * records each line it receives. Dispose stops the listener, kills MediaPortal and TVService, and
 * closes and detaches the logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using MPstandbyHandlerService;
using MPstandbyHandlerUtils;
using Xunit;

namespace MPstandbyHandlerTests
{
    public class ServiceTests : IDisposable
    {
        private static readonly string Proof = Path.Combine(Path.GetTempPath(), "ServiceJobRan.txt");

        /// <summary>
        /// Power is public because ServiceBase.OnPowerEvent is protected.
        /// </summary>
        private class Service : MpshService
        {
            public bool Power(PowerBroadcastStatus status)
            {
                return OnPowerEvent(status);
            }
        }

        private TcpListener listener;
        private List<string> received = new List<string>();

        public ServiceTests()
        {
            UtilsTests.RemoveJobsDir();
            // Both settings are fixed so that each test starts from the same configuration.
            CommonSettings.ShowSplashscreen = false;
            CommonSettings.CheckSuspendState = true;
        }

        public void Dispose()
        {
            if (listener != null)
            {
                listener.Stop();
            }
            JobTests.KillStandIns();
            Logger.Close();
            Logger.RemoveAllHandlers();
        }

        private static void SaveCommandJob(Job.USAGE usage)
        {
            JobExternalCommandStart job = (JobExternalCommandStart)JobTools.GetJob("ExternalCommand", usage, 0);
            job.Command = JobTests.ProofScript(Proof);
            job.Save();
        }

        private static int Runs()
        {
            // Each run appends one line, so the line count is the number of runs; no file means
            // zero.
            return File.Exists(Proof) ? File.ReadAllLines(Proof).Length : 0;
        }

        private static string ServiceLog()
        {
            // FileShare.ReadWrite lets the log be read while the service's logger still has it
            // open for writing.
            using (StreamReader reader = new StreamReader(new FileStream(CommonSettings.AppDataPath + "\\" + MpshService.LOGFILENAME, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        // The user process: JOB lines are answered with 9 (ignored) and 0, QUIT closes the connection, anything else gets 1
        private void Listen()
        {
            listener = new TcpListener(IPAddress.Loopback, 15677);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            StreamReader reader = new StreamReader(stream);
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                lock (received) received.Add(line);
                                // QUIT is recorded but gets no reply, and leaving the loop
                                // disposes the client, which closes the connection.
                                if (line.StartsWith("QUIT==")) break;
                                byte[] reply = line.StartsWith("JOB==") ? new byte[] { 9, 0 } : new byte[] { 1 };
                                stream.Write(reply, 0, reply.Length);
                            }
                        }
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void SuspendRunsSuspendJobsAndTheResumeJobsPreparations()
        {
            SaveCommandJob(Job.USAGE.SUSPEND);
            JobTools.GetJob("MediaportalStart", Job.USAGE.RESUME, 0).Save();
            JobTools.GetJob(JobTVServiceStart.NAME, Job.USAGE.RESUME, 1).Save();
            // The flags are set to the opposite of what suspend should record. MediaPortal is
            // started and TVService is not, so the file must show True and False.
            Flags.MediaportalRunning = false;
            Flags.TvServiceRunning = true;
            JobTests.StartStandIn("MediaPortal");
            Service service = new Service();

            Assert.True(service.Power(PowerBroadcastStatus.Suspend));
            Assert.Equal(1, Runs());
            string flags = File.ReadAllText(CommonSettings.AppDataPath + "\\Flags-Service.xml");
            Assert.Contains("<MediaportalRunning>True</MediaportalRunning>", flags);
            Assert.Contains("<TVServiceRunning>False</TVServiceRunning>", flags);

            // A second Suspend without a resume must not rerun the jobs. The run count stays 1 and
            // the log says the system is already suspended.
            service.Power(PowerBroadcastStatus.Suspend);
            Assert.Equal(1, Runs());
            Assert.Contains("OnSuspend - Already suspended", ServiceLog());
            Assert.True(service.Power(PowerBroadcastStatus.QuerySuspend));
        }

        [Fact]
        public void ResumeRunsTheResumeJobsOncePerSuspend()
        {
            SaveCommandJob(Job.USAGE.RESUME);
            Service service = new Service();
            // Suspend runs no resume job. The first resume runs it once, and the second resume
            // kind in the same cycle runs nothing.
            service.Power(PowerBroadcastStatus.Suspend);
            Assert.Equal(0, Runs());
            service.Power(PowerBroadcastStatus.ResumeAutomatic);
            Assert.Equal(1, Runs());
            service.Power(PowerBroadcastStatus.ResumeSuspend);
            Assert.Equal(1, Runs());

            // A new service has seen no suspend, so its resume only logs and runs nothing.
            new Service().Power(PowerBroadcastStatus.ResumeAutomatic);
            Assert.Equal(1, Runs());
            Assert.Contains("OnResume - OnResume called but not suspended", ServiceLog());
        }

        [Fact]
        public void JobsWithoutAdminRightsGoToTheUserProcess()
        {
            Listen();
            // This job is expected to be sent to the user process as a JOB line rather than run in
            // the service.
            JobTools.GetJob("MediaportalStop", Job.USAGE.RESUME, 0).Save();
            Service service = new Service();
            service.Power(PowerBroadcastStatus.Suspend);
            service.Power(PowerBroadcastStatus.ResumeAutomatic);
            lock (received)
            {
                Assert.Equal(new[] { "JOB==RESUME_000_MediaportalStop" }, received.ToArray());
            }
            Assert.Contains("Server returned command JOB==RESUME_000_MediaportalStop successfully identified", ServiceLog());

            // RemoteClient connects to the same port. RUNJOB gets the 9 and 0 reply and succeeds,
            // while SHOWSPLASH gets 1 and fails.
            RemoteClient client = new RemoteClient();
            Assert.True(client.Send(Flags.REMOTE_ACTION_RUNJOB, "RESUME_000_MediaportalStop"));
            Assert.False(client.Send(Flags.REMOTE_ACTION_SHOWSPLASH, "Running"));
            // QUIT gets no answer, so Send runs on its own thread with a 5 s Join to catch a hang,
            // and it must return false.
            bool quit = true;
            Thread send = new Thread(() => quit = client.Send("QUIT", "")) { IsBackground = true };
            send.Start();
            Assert.True(send.Join(5000));
            Assert.False(quit);
            client.Disconnect();
        }
    }
}
