/*
 * Drives MainForm through its named controls. The tests check that job lists, common settings and
 * autostart are written when OK is clicked, that Cancel or Close leaves the job files as they
 * were, and that the log tabs show text. Each test opens a fresh form with Open and looks up
 * controls by name. After every action it pumps Application.DoEvents, so the form's handlers run
 * before the next step. The constructor empties the Jobs directory. Dispose cancels a form left
 * open and removes the Logger handlers, so no state carries into the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MPstandbyHandlerGui;
using MPstandbyHandlerUtils;
using Xunit;

namespace MPstandbyHandlerTests
{
    public class GuiTests : IDisposable
    {
        private MainForm form;

        public GuiTests()
        {
            UtilsTests.RemoveJobsDir();
        }

        public void Dispose()
        {
            // A form closed by OK, Cancel or Close is already disposed, so only a form a test left
            // open gets cancelled here.
            if (form != null && !form.IsDisposed)
            {
                Click("cancelBtn");
            }
            // Removes log handlers still registered, so later tests start without them.
            Logger.RemoveAllHandlers();
        }

        private void Open()
        {
            form = new MainForm();
            form.Show();
            // DoEvents lets the form's pending load and layout messages run before the test
            // touches its controls.
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested containers too. Single throws if the name is missing or used twice,
            // so a renamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        private void SelectTab(string tab)
        {
            Find<TabControl>("tabControl").SelectedTab = Find<TabPage>(tab);
            Application.DoEvents();
        }

        private void AddJob(string prefix, string name)
        {
            // For example, prefix "resume" sets resumeJobComboBox and then clicks resumeAddBtn.
            Find<ComboBox>(prefix + "JobComboBox").SelectedItem = name;
            Click(prefix + "AddBtn");
        }

        private string[] JobFiles()
        {
            // Returns only file names, sorted so the comparison does not depend on directory
            // order. A missing directory counts as no files.
            return Directory.Exists(UtilsTests.JobsDir) ? Directory.GetFiles(UtilsTests.JobsDir).Select(Path.GetFileName).OrderBy(f => f).ToArray() : new string[0];
        }

        [Fact]
        public void JobsAreAddedMovedRemovedEditedAndSavedOnOk()
        {
            Open();
            SelectTab("suspendTab");
            AddJob("suspend", "ExternalCommand");
            SelectTab("resumeTab");
            AddJob("resume", "ExternalCommand");
            AddJob("resume", "NetworkCheck");
            AddJob("resume", "TVServiceStop");
            // Up moves the selected, last added TVServiceStop above NetworkCheck. Removing index 0
            // then drops ExternalCommand, which leaves TVServiceStop at 000 and NetworkCheck at
            // 001, as asserted below.
            Click("resumeUpBtn");
            ListBox list = Find<ListBox>("resumeJobListBox");
            list.SelectedIndex = 0;
            Click("resumeRemoveBtn");
            list.SelectedIndex = 0;
            DataGridView grid = Find<DataGridView>("resumeDataGridView");
            // Windows reports a click on a column header as a CellClick with row index -1
            typeof(MainForm).GetMethod("resumeDataGridView_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(1, -1) });
            // Moving focus from the grid to the OK button takes the grid out of the edited cell
            // before OK is clicked.
            grid.Focus();
            // Finds the row whose key cell is TIMEOUT_KEY and sets its value cell. Single fails if
            // that key appears zero times or twice.
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == JobTimebased.TIMEOUT_KEY).Cells[1].Value = 7;
            Find<Button>("okBtn").Focus();
            Click("okBtn");

            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "RESUME_000_TVServiceStop.xml", "RESUME_001_NetworkCheck.xml", "SUSPEND_000_ExternalCommand.xml" }, JobFiles());
            Assert.Equal(new[] { "RESUME_000_TVServiceStop", "RESUME_001_NetworkCheck" },
                JobTools.Load(Job.USAGE.RESUME).Select(j => j.GetIdentification()).ToArray());
            // Index 0 is TVServiceStop, the job selected in the list, so reading back Timeout 7
            // shows that the grid edit reached that job.
            Assert.Equal(7, ((JobTimebased)JobTools.Load(Job.USAGE.RESUME)[0]).Timeout);
        }

        [Fact]
        public void CommonSettingsAndAutostartAreSavedOnOk()
        {
            // Deleting the settings file and reloading gives the defaults, and the first assertion
            // expects CheckSuspendState to be true among them.
            File.Delete(CommonSettings.AppDataPath + "\\MPstandbyHandlerUtils.xml");
            CommonSettings.InitialLoading();
            Open();
            Assert.True(Find<CheckBox>("checkSuspendStateCheckBox").Checked);
            Find<TextBox>("mediaportalExeTextBox").Text = "/opt/MediaPortal";
            Find<CheckBox>("splashCheckBox").Checked = true;
            Find<CheckBox>("checkSuspendStateCheckBox").Checked = false;
            Find<ComboBox>("logLevelComboBox").SelectedItem = "WARNING";
            Find<CheckBox>("userAutostartCheckbox").Checked = true;
            Click("okBtn");

            // Reloading from disk shows the values were written, not only kept in memory.
            CommonSettings.InitialLoading();
            Assert.Equal("/opt/MediaPortal", CommonSettings.MediaportalExecutable);
            Assert.True(CommonSettings.ShowSplashscreen);
            Assert.False(CommonSettings.CheckSuspendState);
            Assert.Equal(Logger.Level.WARNING, CommonSettings.LogLevel);
            Assert.True(Tools.CheckStartWithWindows("MPstandbyHandlerUser"));

            // A second form must show the saved path. Unchecking autostart must remove the entry
            // again, which also leaves later tests without it.
            Open();
            Assert.Equal("/opt/MediaPortal", Find<TextBox>("mediaportalExeTextBox").Text);
            Find<CheckBox>("userAutostartCheckbox").Checked = false;
            Find<ComboBox>("logLevelComboBox").SelectedItem = "INFO";
            Click("okBtn");
            Assert.False(Tools.CheckStartWithWindows("MPstandbyHandlerUser"));
        }

        [Fact]
        public void CancelAndCloseBoxLeaveTheJobFilesAsTheyWere()
        {
            // A single saved resume job is the state that Cancel and Close must both preserve.
            JobTools.GetJob("NetworkCheck", Job.USAGE.RESUME, 0).Save();
            Open();
            SelectTab("suspendTab");
            AddJob("suspend", "ExternalCommand");
            SelectTab("resumeTab");
            // Down, Remove and Add change the form's lists only, and Cancel must discard all of
            // them.
            Click("resumeDownBtn");
            Find<ListBox>("resumeJobListBox").SelectedIndex = 0;
            Click("resumeRemoveBtn");
            AddJob("resume", "TVServiceStop");
            Click("cancelBtn");
            Assert.True(form.IsDisposed);

            Open();
            // Closing the form directly, as the close box does, must also dispose it without
            // saving and log the closing line.
            form.Close();
            Assert.True(form.IsDisposed);
            // Trim drops the trailing newline, so EndsWith sees the last logged message.
            Assert.EndsWith("MPstandbyHandlerGui closing", File.ReadAllText(CommonSettings.AppDataPath + "\\" + MainForm.LOGFILENAME).Trim());
            Assert.Equal(new[] { "RESUME_000_NetworkCheck.xml" }, JobFiles());
        }

        [Fact]
        public void ServiceLogTabShowsAppendedText()
        {
            string serviceLog = CommonSettings.AppDataPath + "\\MPstandbyHandlerService.log";
            Open();
            SelectTab("serviceLogTab");
            // The GUID makes the marker unique, so text from earlier runs cannot satisfy the
            // check.
            string marker = "marker " + Guid.NewGuid();
            File.AppendAllText(serviceLog, marker + Environment.NewLine);
            TextBox text = Find<TextBox>("serviceLogTextBox");
            // Polls up to 50 times 100 ms, about 5 s, pumping messages so that updates posted to
            // the UI thread can run.
            for (int i = 0; i < 50 && !text.Text.Contains(marker); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            Assert.Contains(marker, text.Text);
        }

        [Fact]
        public void TestResumeRunsTheListedJobs()
        {
            string proof = Path.Combine(Path.GetTempPath(), "TestResumeRan.txt");
            // ProofScript deletes the proof file first, so its presence after the click shows the
            // job ran.
            JobExternalCommandStart job = (JobExternalCommandStart)JobTools.GetJob("ExternalCommand", Job.USAGE.RESUME, 0);
            job.Command = JobTests.ProofScript(proof);
            job.Timeout = 5;
            job.Save();
            Open();
            SelectTab("guiLogTab");
            Click("testResumeBtn");

            Assert.True(File.Exists(proof));
            Assert.Contains("Command Start - Starting", Find<TextBox>("guiLogTextBox").Text);
        }
    }
}
