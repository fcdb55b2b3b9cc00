/*
 * Runs each job type directly against real processes and files and checks RebootNeeded after
 * success and after failure. Create fetches a resume job at position 0 with Timeout 2 and
 * RebootAllowed true. MediaPortal and TVService are launched from the stubs/bin directory. The
 * constructor and Dispose both kill any that are running, so each test starts and ends without
 * them. ProofScript, StartStandIn and KillStandIns are shared with GuiTests and ServiceTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using MPstandbyHandlerUtils;
using Xunit;

namespace MPstandbyHandlerTests
{
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Resolved from the test's base directory by going up four levels and then into stubs/bin.
        /// </summary>
        private static readonly string StubsBin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin"));

        public JobTests()
        {
            // Killing here as well clears processes left behind by an earlier test or run.
            Dispose();
        }

        public void Dispose()
        {
            KillStandIns();
        }

        internal static void KillStandIns()
        {
            foreach (Process process in Process.GetProcessesByName("MediaPortal").Concat(Process.GetProcessesByName("TVService")))
            {
                process.Kill();
                // Waiting for exit makes sure IsProcessRunning sees the process gone before
                // anything checks for it.
                process.WaitForExit();
            }
        }

        private static T Create<T>(string name) where T : JobTimebased
        {
            T job = (T)JobTools.GetJob(name, MPstandbyHandlerUtils.Job.USAGE.RESUME, 0);
            job.Timeout = 2;
            job.RebootAllowed = true;
            return job;
        }

        // A script that appends a line to the proof file, which is removed first
        internal static string ProofScript(string proof)
        {
            string script = proof + ".sh";
            File.Delete(proof);
            // The shell line appends, so each run adds one line; ServiceTests counts these lines
            // as runs.
            File.WriteAllText(script, "#!/bin/sh\necho ran >> " + proof + "\n");
            // The script needs execute permission to be started as a command.
            Process.Start("chmod", "+x " + script).WaitForExit();
            return script;
        }

        internal static void StartStandIn(string name)
        {
            Process.Start(Path.Combine(StubsBin, name));
            // Waits up to 50 times 100 ms, about 5 s, for the name to appear. It returns either
            // way, so callers assert the process is running.
            for (int i = 0; i < 50 && !Tools.IsProcessRunning(name); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void ExternalCommandRunsAScriptAndNeedsARebootForAMissingCommand()
        {
            string proof = Path.Combine(Path.GetTempPath(), "ExternalCommandRan.txt");
            JobExternalCommandStart job = Create<JobExternalCommandStart>("ExternalCommand");
            job.Command = ProofScript(proof);
            job.Run(false);
            Assert.True(File.Exists(proof));
            Assert.False(job.RebootNeeded);

            // A command that cannot be started must leave RebootNeeded set.
            JobExternalCommandStart missing = Create<JobExternalCommandStart>("ExternalCommand");
            missing.Command = "/nonexistent/command";
            missing.Run(false);
            Assert.True(missing.RebootNeeded);
        }

        [Fact]
        public void MediaportalStartStartsTheStandInOnlyWhenAlwaysStartOrRunningOnSuspend()
        {
            CommonSettings.MediaportalExecutable = Path.Combine(StubsBin, "MediaPortal");
            JobMediaportalStart job = Create<JobMediaportalStart>("MediaportalStart");
            job.SetFocus = false;
            // Rewriting the flags file and reloading it gives Flags a fixed starting point before
            // PreparationsOnSuspend records whether MediaPortal is running.
            File.WriteAllText(CommonSettings.AppDataPath + "\\" + Flags.Filename, "<Flags>");
            Flags.InitialLoading();
            job.PreparationsOnSuspend();
            Assert.False(Flags.MediaportalRunning);
            // Nothing is running, so MediaportalRunning stays false and Run without AlwaysStart
            // must not launch the program.
            job.Run(false);
            Assert.False(Tools.IsProcessRunning("MediaPortal"));

            // AlwaysStart launches the program regardless of the recorded flag, and the next
            // PreparationsOnSuspend then records true.
            job.AlwaysStart = true;
            job.Run(false);
            Assert.True(Tools.IsProcessRunning("MediaPortal"));
            Assert.False(job.RebootNeeded);
            job.PreparationsOnSuspend();
            Assert.True(Flags.MediaportalRunning);
        }

        /// <summary>
        /// Both the immediate-kill setting and the other setting must end the process without
        /// asking for a reboot.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MediaportalStopEndsTheStandIn(bool killImmediately)
        {
            StartStandIn("MediaPortal");
            Assert.True(Tools.IsProcessRunning("MediaPortal"));
            JobMediaportalStop job = Create<JobMediaportalStop>("MediaportalStop");
            job.KillImmediately = killImmediately;
            job.Run(false);
            Assert.False(Tools.IsProcessRunning("MediaPortal"));
            Assert.False(job.RebootNeeded);
        }

        [Fact]
        public void TVServiceStopEndsTheStandIn()
        {
            StartStandIn("TVService");
            Assert.True(Tools.IsProcessRunning("TVService"));
            JobTVServiceStop job = Create<JobTVServiceStop>("TVServiceStop");
            job.Run(false);
            Assert.False(Tools.IsProcessRunning("TVService"));
            Assert.False(job.RebootNeeded);
        }

        [Fact]
        public void TVServiceStartNeedsARebootWhenTheServiceCannotBeStarted()
        {
            // The test expects the service start to fail here, and that failure must set
            // RebootNeeded.
            JobTVServiceStart job = Create<JobTVServiceStart>(JobTVServiceStart.NAME);
            job.Run(true);
            Assert.True(job.RebootNeeded);
        }

        [Fact]
        public void NetworkCheckNeedsARebootOnlyForAnInterfaceThatIsNotThere()
        {
            JobNetworkCheck up = Create<JobNetworkCheck>("NetworkCheck");
            // The default interface is the single loopback interface. Single throws if the machine
            // has none or several.
            Assert.Equal(NetworkInterface.GetAllNetworkInterfaces().Single(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback).Name, up.NetworkInterface);
            up.NetworkInterface = NetworkInterface.GetAllNetworkInterfaces().First(n => n.OperationalStatus == OperationalStatus.Up).Name;
            up.PingHostname = "127.0.0.1";
            up.Run(false);
            Assert.False(up.RebootNeeded);

            JobNetworkCheck missing = Create<JobNetworkCheck>("NetworkCheck");
            missing.NetworkInterface = "nonexistent0";
            missing.Run(false);
            Assert.True(missing.RebootNeeded);

            JobNetworkCheck skipped = Create<JobNetworkCheck>("NetworkCheck");
            skipped.NetworkInterface = "nonexistent0";
            // With Timeout 0 the same missing interface no longer leads to RebootNeeded.
            skipped.Timeout = 0;
            skipped.Run(false);
            Assert.False(skipped.RebootNeeded);
        }
    }
}
