/*
 * Checks that jobs are saved and loaded, that ExternalLogReader follows an appended file, and that
 * the hardware device restart job behaves correctly for listed and unlisted devices. The assembly
 * attribute turns off parallel test runs, because the test classes share the AppData folder, the
 * Jobs directory, the Logger and a fixed TCP port. GuiTests and ServiceTests also use JobsDir and
 * RemoveJobsDir to start from an empty Jobs directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MPstandbyHandlerUtils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MPstandbyHandlerTests
{
    public class UtilsTests
    {
        internal static readonly string JobsDir = CommonSettings.AppDataPath + "\\Jobs";

        public UtilsTests()
        {
            RemoveJobsDir();
        }

        internal static void RemoveJobsDir()
        {
            if (Directory.Exists(JobsDir))
            {
                Directory.Delete(JobsDir, true);
            }
        }

        [Fact]
        public void SavedJobComesBackFromLoadWithItsValuesInOrder()
        {
            // The second job is saved first, so the order from Load must come from the number in
            // the file name, not from save order.
            JobExternalCommandStart second = (JobExternalCommandStart)JobTools.GetJob("ExternalCommand", Job.USAGE.SUSPEND, 1);
            second.Command = "/bin/true";
            second.Delay = 4;
            Job first = JobTools.GetJob("NetworkCheck", Job.USAGE.SUSPEND, 0);
            // Values set as strings through the generic properties come back typed; for example,
            // "True" loads as RebootAllowed true.
            first.GetProperty(JobNetworkCheck.PING_HOSTNAME_KEY).Value = "localhost";
            first.GetProperty(Job.REBOOT_ALLOWED_KEY).Value = "True";
            second.Save();
            first.Save();

            List<Job> jobs = JobTools.Load(Job.USAGE.SUSPEND);

            Assert.Equal(new[] { "SUSPEND_000_NetworkCheck", "SUSPEND_001_ExternalCommand" },
                jobs.ConvertAll(j => j.GetIdentification()).ToArray());
            Assert.Equal("localhost", ((JobNetworkCheck)jobs[0]).PingHostname);
            Assert.True(jobs[0].RebootAllowed);
            Assert.Equal("/bin/true", ((JobExternalCommandStart)jobs[1]).Command);
            Assert.Equal(4, ((JobExternalCommandStart)jobs[1]).Delay);
            string file = JobsDir + "\\SUSPEND_000_NetworkCheck.xml";
            // Editing the XML by hand shows that Load reads values from disk; emptying the element
            // gives an empty PingHostname.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">localhost<", "><"));
            Assert.Equal("", ((JobNetworkCheck)JobTools.Load(Job.USAGE.SUSPEND)[0]).PingHostname);
            // Suspend jobs must not appear in the resume list.
            Assert.Empty(JobTools.Load(Job.USAGE.RESUME));
        }

        [Fact]
        public void ExternalLogReaderHandsOnAppendedTextAndStops()
        {
            string file = Path.Combine(Path.GetTempPath(), "ExternalLogReaderTest.log");
            File.WriteAllText(file, "before\n");
            List<string> received = new List<string>();
            ExternalLogReader reader = new ExternalLogReader(text => { lock (received) received.Add(text); }, file);
            Thread thread = new Thread(reader.Start);
            thread.Start();
            // FileShare.Read lets the reader keep its own read handle while this writer appends.
            using (StreamWriter writer = new StreamWriter(File.Open(file, FileMode.Append, FileAccess.Write, FileShare.Read)))
            {
                // The first sleep lets the reader send "before". The second is longer than the
                // reader's 500 ms poll, so "after" is picked up before the stop.
                Thread.Sleep(1000);
                writer.Write("after\n");
                writer.Flush();
                Thread.Sleep(1500);
                reader.RequestStop();
                // The stop takes effect within one 500 ms sleep, well inside the 3 s Join.
                Assert.True(thread.Join(3000));
            }
            lock (received)
            {
                // Exactly two chunks arrive: the existing text and the appended text, each sent
                // once.
                Assert.Equal("before\nafter\n", string.Concat(received));
                Assert.Equal(2, received.Count);
            }
        }

        [Fact]
        public void HardwareDeviceRestartNeedsRebootOnlyForAnUnlistedDevice()
        {
            JobHardwareDeviceRestart listed = (JobHardwareDeviceRestart)JobTools.GetJob(JobHardwareDeviceRestart.NAME, Job.USAGE.RESUME, 0);
            // The device list offered by the property must include TV Tuner.
            Assert.Contains("TV Tuner", listed.GetProperty(JobHardwareDeviceRestart.HARDWARE_DEVICE_KEY).AvailabelValues);
            listed.HardwareDevice = "TV Tuner";
            listed.Timeout = 0;
            listed.RebootAllowed = true;
            listed.Run(false);
            Assert.False(listed.RebootNeeded);

            JobHardwareDeviceRestart unlisted = (JobHardwareDeviceRestart)JobTools.GetJob(JobHardwareDeviceRestart.NAME, Job.USAGE.RESUME, 1);
            unlisted.HardwareDevice = "Missing Device";
            unlisted.RebootAllowed = true;
            // SetDeviceState returns false for a name that is not in devices.txt, and that must
            // end with RebootNeeded set.
            unlisted.Run(false);
            Assert.True(unlisted.RebootNeeded);
        }
    }
}
