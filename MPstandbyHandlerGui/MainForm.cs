using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using MPstandbyHandlerUtils;

namespace MPstandbyHandlerGui
{
    public partial class MainForm : Form
    {
        public const string LOGFILENAME = "MPstandbyHandlerGui.log";
        //current Job
        private Job currentJob; 
        /// <summary>
        /// New jobs created by the Add button are given this usage.
        /// </summary>
        private Job.USAGE currentUsage;

        //gui stuff
        private ListBox currentJobListBox;
        private ComboBox currentJobComboBox;
        private DataGridView currentDataGridView;
        private Label currentDataGridLbl;

        private OpenFileDialog openFileDialog = new OpenFileDialog();

        //ServiceLog reader thread
        private Thread serviceLogThread;
        private ExternalLogReader serviceLogReader;

        // delegates to handle the log from arbitrary threads
        private delegate void AppendServiceLogCallback(string text);
        private delegate void AppendGuiLogCallback(string text);

        //Constructor
        public MainForm()
        {
            // The controls must exist before the code below fills them.
            InitializeComponent();

            //setup local logging
            string guiLogFile = CommonSettings.AppDataPath + "\\" + MainForm.LOGFILENAME;
            this.guiLogFileLbl.Text = guiLogFile;
            FileLogHandler fileLogHandler = new FileLogHandler(guiLogFile);
            GuiLogHandler guiLogHandler = new GuiLogHandler(AppendGuiLogThreadSafe);
            Logger.ReportLevel = CommonSettings.LogLevel;
            Logger.Info("Version " + CommonSettings.VERSION);
            this.versionLbl.Text = CommonSettings.VERSION;


            //show first tab
            this.tabControl.SelectTab(0);

            //fill combo box with available log levels
            FillLogLevelComboBox();

             //file the listboxes with currently supported job properties
            FillListBoxes();

            //and fill the property comboboxes with available jobs
            FillComboBoxes();

            //load common settings
            LoadCommonSettings();

            //update service status info
            CheckServiceStatus();
        }

        //Load common settings from ini file
        private void LoadCommonSettings()
        {
            this.mediaportalExeTextBox.Text = CommonSettings.MediaportalExecutable;
            this.splashCheckBox.Checked = CommonSettings.ShowSplashscreen;
            this.checkSuspendStateCheckBox.Checked = CommonSettings.CheckSuspendState;
            // The combo box must already be filled by FillLogLevelComboBox, otherwise this
            // selection finds no matching item. The constructor keeps that order.
            this.logLevelComboBox.SelectedItem = Logger.GetLevelName(CommonSettings.LogLevel);
        }

        //Save common settings to ini file
        private void SaveCommonSettings()
        {
            CommonSettings.MediaportalExecutable = this.mediaportalExeTextBox.Text;
            CommonSettings.ShowSplashscreen = this.splashCheckBox.Checked;
            CommonSettings.CheckSuspendState = this.checkSuspendStateCheckBox.Checked;
            // SelectedItem is a Logger.Level name, because the combo box is filled from
            // Enum.GetNames.
            CommonSettings.LogLevel = Logger.ParseLevel(this.logLevelComboBox.SelectedItem.ToString());

            //save common configuration file
            CommonSettings.Save();


            //Enable or disable autostart of MPstandbyHandlerUser.exe with windows
            string executable = Path.GetDirectoryName(Application.ExecutablePath) + "\\MPstandbyHandlerUser.exe";
            // The autostart entry points to MPstandbyHandlerUser.exe in the same folder as this
            // program.
            Tools.StartWithWindows("MPstandbyHandlerUser", executable, this.userAutostartCheckbox.Checked);
        }

        //Fill the log level combo box
        private void FillLogLevelComboBox()
        {
            this.logLevelComboBox.Items.AddRange(Enum.GetNames(typeof(Logger.Level)));
        }

        //fill the listboxes with Initial Jobs
        private void FillListBoxes()
        {
            //Order the Jobs like they were in the directories
            this.resumeJobListBox.Items.AddRange(JobTools.Load(Job.USAGE.RESUME).ToArray());
            this.suspendJobListBox.Items.AddRange(JobTools.Load(Job.USAGE.SUSPEND).ToArray());
        }

        //fill the comboboxes with available Jobs
        private void FillComboBoxes()
        {
            string[] jobArray = JobTools.AvailabelJobs();

            this.resumeJobComboBox.Items.AddRange(jobArray);
            this.suspendJobComboBox.Items.AddRange(jobArray);
        }

        private void CheckServiceStatus()
        {
            string message = "";

            // The resulting text is "Not Installed", "Installed, Running" or "Installed, Not
            // Running".
            if (Tools.IsServiceAvailable("MPstandbyHandlerService"))
            {
                message += "Installed";
                if (Tools.IsServiceRunning("MPstandbyHandlerService"))
                {
                    message += ", Running";
                }
                else
                {
                    message += ", Not Running";
                }
            }
            else
            {
                message += "Not Installed";
            }

            this.serviceStatusLbl.Text = message;
        }

        //set the new order of Jobs in the current UI list
        private void MoveJob(int direction)
        {
            // Only single steps are supported. The bounds check below relies on that.
            if (direction != -1 && direction != 1)
            {
                throw new ArgumentException("direction can only be +1 or -1");
            }

            //if no job available return
            if (currentJob == null)
            {
                return;
            }

            int index = currentJobListBox.SelectedIndex;
            int newIndex = index + direction;

            //check if Job could be moved
            if ((newIndex < 0) || (newIndex >= currentJobListBox.Items.Count))
            {
                return; //index out of range
            }

            Job selected = (Job)currentJobListBox.Items[index];
            currentJobListBox.Items.RemoveAt(index);
            currentJobListBox.Items.Insert(newIndex, selected);
            // Setting SelectedIndex raises SelectedIndexChanged. That handler renumbers Order and
            // redraws the property grid for the moved job.
            currentJobListBox.SelectedIndex = newIndex;
        }

        // present current Job properties to the user
        private void ShowJobProperties()
        {
            // The rows are cleared before the null check, so the grid is left empty when no job is
            // selected.
            currentDataGridView.Rows.Clear();

            if (currentJob == null)
            {
                return;
            }

            //show job name
            this.currentDataGridLbl.Text = currentJob.Name + ":";

            Dictionary<string, JobProperty> properties = currentJob.GetProperties();

            foreach (string currentKey in properties.Keys)
            {
                //create key cell
                DataGridViewCell keyCell = new DataGridViewTextBoxCell();
                keyCell.Value = currentKey;

                //create the value cell according to the proposed gui element
                JobProperty prop = properties[currentKey];


                //GUI specific items
                object[] availableValues = prop.AvailabelValues;
                // Type codes not listed below keep object as the cell value type.
                Type columnType = typeof(object); //Type of value

                switch (prop.TypeCode)
                {
                    case TypeCode.Int32:
                        columnType = typeof(int);
                        break;

                    case TypeCode.String:
                        columnType = typeof(string);
                        break;

                    case TypeCode.Object:
                        columnType = typeof(object);
                        break;

                    case TypeCode.Boolean:
                        columnType = typeof(bool);
                        break;
                }

                DataGridViewCell valueCell = null;
                switch (prop.GuiElemtent)
                {
                    case JobProperty.GUI_Element.TEXT:
                        valueCell = new DataGridViewTextBoxCell();
                        valueCell.Value = prop.Value;
                        valueCell.ValueType = columnType;
                        break;
                    case JobProperty.GUI_Element.COMBO:
                        valueCell = new DataGridViewComboBoxCell();
                        ((DataGridViewComboBoxCell)(valueCell)).Items.AddRange(availableValues);
                        ((DataGridViewComboBoxCell)(valueCell)).Value = prop.Value.ToString();
                        break;
                    case JobProperty.GUI_Element.FILE:
                        valueCell = new DataGridViewButtonCell();
                        valueCell.Value = prop.Value;
                        valueCell.ValueType = columnType;
                        break;
                }

                valueCell.ReadOnly = prop.ReadOnly;

                //add the row
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.Add(keyCell);
                row.Cells.Add(valueCell);
                currentDataGridView.Rows.Add(row);

                valueCell.ToolTipText = prop.Description;
                keyCell.ToolTipText = prop.Description;
            } //end of foreach
        }

        //re-order jobs in the currentJobListBox
        private void UpdateOrder()
        {
            foreach (Job job in currentJobListBox.Items)
            {
                // Each job's Order property is set to its current position in the list. For
                // example, after moving the third job up, it gets Order 1 and the job it passed
                // gets Order 2. This runs on every selection change, so the Order values follow
                // the last move before Save writes them.
                job.GetProperty(Job.ORDER_KEY).Value = currentJobListBox.Items.IndexOf(job);
            }
        }

        //update the datagrid values
        private void UpdateJobProperties()
        {
            // Closing the window validates the grids, also before a job tab was ever shown.
            if (currentDataGridView == null)
            {
                return;
            }
            DataGridViewRowCollection rows = this.currentDataGridView.Rows;

            foreach (DataGridViewRow row in rows)
            {
                // Column 0 holds the property key written by ShowJobProperties. It is used to find
                // the same JobProperty again, and the edited cell value is written back as is.
                string key = row.Cells[0].Value.ToString();
                object obj = row.Cells[1].Value;

                JobProperty prop = currentJob.GetProperty(key);
                prop.Value = obj;
            }
        }

        //save changes to RESUME.d and SUSPEND.d
        private void SaveChanges()
        {
            //Common setting first
            SaveCommonSettings();

            //for each Job in each listbox (RESUME/SUSPEND) discribe all
            //properties into a single ini file by calling Save()

            //remove all old Jobs from disk

            //first Resume
            JobTools.RemoveJobs(Job.USAGE.RESUME);

            foreach (Job job in this.resumeJobListBox.Items)
            {
                job.Save();
            }

            // The suspend list is rebuilt the same way, after the resume list.
            JobTools.RemoveJobs(Job.USAGE.SUSPEND);

            foreach (Job job in this.suspendJobListBox.Items)
            {
                job.Save();
            }
        }

        // application exit subroutine
        private void ExitApp()
        {
            // This persists the designer-bound user settings, namely the autostart checkbox and
            // the form location. Both bindings update on every property change.
            Properties.Settings.Default.Save();
            StopSerivceLogThread();
            Logger.Info("MPstandbyHandlerGui closing");

            Logger.Close();
            Application.Exit();
        }

        //handle the Ok button: save changes, then exit the application
        private void okBtn_Click(object sender, EventArgs e)
        {
            //save all app settings
            SaveChanges();
            ExitApp();
        }

        //handle the Cancel button: just exit the application
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            ExitApp();
        }

        //handle a click on the "Up-Button"
        private void upBtn_Click(object sender, EventArgs e)
        {
            MoveJob(-1);
        }

        //handle a click on the "Down-Button"
        private void downBtn_Click(object sender, EventArgs e)
        {
            MoveJob(1);
        }

        //adjust sorting and selects the new job after user selects an entry in the listbox
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //get sender ist the jobListBox
            ListBox listBox = (ListBox)sender;

            // SelectedItem is null after the selected job is removed. ShowJobProperties then only
            // clears the grid.
            currentJob = (Job)listBox.SelectedItem;
            UpdateOrder();
            ShowJobProperties();
        }

        //take over the user input
        private void dataGrid_Validated(object sender, EventArgs e)
        {
            // The grid's edits are copied into currentJob only when the grid loses validation
            // focus. The OK button click triggers this before SaveChanges.
            UpdateJobProperties();
        }

        //add new Job to the current job list box
        private void addBtn_Click(object sender, EventArgs e)
        {
            object selected = currentJobComboBox.SelectedItem;
            
            if (selected == null)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Count is read before the add, so it equals the index the new item will get. With
                // three jobs listed, the new job gets index 3 and Order 3.
                int newItemIndex = currentJobListBox.Items.Count; //selected item index == new items get appended
                Job job = JobTools.GetJob(selected.ToString(), currentUsage, newItemIndex);
                currentJobListBox.Items.Add(job);
                // Selecting the new job raises SelectedIndexChanged, which shows its properties in
                // the grid.
                currentJobListBox.SetSelected(newItemIndex, true); //select new item
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //remove the selected Job from the list
        private void removeBtn_Click(object sender, EventArgs e)
        {
            object selected = currentJobListBox.SelectedItem;

            if (selected == null)
            {
                return;
            }

            // Removing the selected item changes the selection and so raises SelectedIndexChanged.
            currentJobListBox.Items.RemoveAt(currentJobListBox.SelectedIndex);
        }

        //select the mediaportal.exe file
        private void mediaportalExeOpenDialog_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current executable only if that file exists.
            if (System.IO.File.Exists(mediaportalExeTextBox.Text))
            {
                openFileDialog.FileName = mediaportalExeTextBox.Text;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                mediaportalExeTextBox.Text = openFileDialog.FileName;
                // The setting is also updated right away, not only when SaveCommonSettings runs.
                CommonSettings.MediaportalExecutable = openFileDialog.FileName;
            }
        }

        //the MainForm is closing
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit in ExitApp raises this event again; ExitApp has run by then.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                ExitApp();
            }
        }

        // handle data error
        private void dataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Job properties input error: " + e.Context.ToString());
            Logger.Warn("Job properties input error: " + e.Context.ToString()
                + " Row:" + e.RowIndex + " Column:" + e.ColumnIndex);

            DataGridView sendingGrid = (DataGridView)sender;
            // The failed value is rejected and the cell goes back to its previous value, so bad
            // input never reaches the JobProperty.
            e.Cancel = true;
            sendingGrid.CancelEdit();
        }

        // thread safe append to serviceLog
        public void AppendServiceLogThreadSafe(string text)
        {
            // Log lines arrive from the reader thread and from logging calls on any thread. Off
            // the UI thread the call is re-posted to the UI thread through Invoke, and the caller
            // blocks until the text is appended.
            if (this.serviceLogTextBox.InvokeRequired)
            {
                AppendServiceLogCallback d = new AppendServiceLogCallback(AppendServiceLogThreadSafe);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                serviceLogTextBox.AppendText(text);
            }
        }

        // thread safe append to guiLog
        public void AppendGuiLogThreadSafe(string text)
        {
            // Same marshalling as the service log. The GuiLogHandler created in the constructor is
            // given this method.
            if (this.guiLogTextBox.InvokeRequired)
            {
                AppendGuiLogCallback d = new AppendGuiLogCallback(AppendGuiLogThreadSafe);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                guiLogTextBox.AppendText(text);
            }
        }

        //start the serviceLog read thread
        private void StartSerivceLogThread()
        {
            string serviceLogFile = CommonSettings.AppDataPath + "\\" + "MPstandbyHandlerService.log";
            serviceLogFileLbl.Text = serviceLogFile;
            serviceLogReader = new ExternalLogReader(AppendServiceLogThreadSafe, serviceLogFile);
            serviceLogThread = new Thread(new ThreadStart(serviceLogReader.Start));
            serviceLogThread.Start();
        }

        //stop the serviceLog read thread
        private void StopSerivceLogThread()
        {
            // The reader is asked to stop first. Abort is used only if the thread is still alive
            // after that request.
            serviceLogReader.RequestStop();
            
            if (serviceLogThread.IsAlive)
            {
                serviceLogThread.Abort(); //kill it
            }
        }

        // the user switched the tabs
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs are told apart by their designer Name strings. The Common, log and About tabs
            // leave the current list, combo box and grid as they were.
            if (tabControl.SelectedTab.Name == "resumeTab")
            {
                currentUsage = Job.USAGE.RESUME;
                currentJobListBox = resumeJobListBox;
                currentJobComboBox = resumeJobComboBox;
                currentDataGridLbl = resumeDataGridLbl;
                currentDataGridView = resumeDataGridView;
            }
            else if (tabControl.SelectedTab.Name == "suspendTab")
            {
                currentUsage = Job.USAGE.SUSPEND;
                currentJobListBox = suspendJobListBox;
                currentJobComboBox = suspendJobComboBox;
                currentDataGridLbl = suspendDataGridLbl;
                currentDataGridView = suspendDataGridView;
            }


            if (currentJobListBox == null)
            {
                return;
            }

            object selected = currentJobListBox.SelectedItem;
            if (selected == null)
            {
                currentJob = null;
                return;
            }

            // On switching tabs, currentJob follows that tab's selection. If nothing is selected
            // there, currentJob is null, so no job of the other tab is moved or edited.
            currentJob = (Job)selected;
        }

        //clear Log window
        private void clearLogBtn_Click(object sender, EventArgs e)
        {
            serviceLogTextBox.Clear();
        }

        //clear Log window
        private void clearGuiLogBtn_Click(object sender, EventArgs e)
        {
            guiLogTextBox.Clear();
        }

        //MainForm load, begin with thread startup after the form is shown
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The reader thread is started through BeginInvoke so that it begins only after Load
            // has returned and the message loop is running. Its callbacks use Invoke, which needs
            // the window handle to exist.
            this.BeginInvoke((MethodInvoker)delegate
            {
                StartSerivceLogThread();
            } );
        }

        //test all jobs (output shown in log window)
        private void testResumeBtn_Click(object sender, EventArgs e)
        {
            // Jobs run one after another on the UI thread, in list order. Their output goes to the
            // log window.
            foreach (Job tmpJob in resumeJobListBox.Items)
            {
                tmpJob.Run(true);
            }
        }

        //test all jobs (output shown in log window)
        private void testSuspendBtn_Click(object sender, EventArgs e)
        {
            foreach (Job tmpJob in suspendJobListBox.Items)
            {
                tmpJob.Run(true);
            }
        }

        //update service status button
        private void serviceStatusUpdateBtn_Click(object sender, EventArgs e)
        {
            this.CheckServiceStatus();
        }

        /// <summary>
        /// Both grids use this handler, so the grid is taken from sender rather than from a field.
        /// </summary>
        private void resumeDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header has row or column index -1, which holds no cell.
            if (sender is DataGridView && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell cell = ((DataGridView)sender)[e.ColumnIndex, e.RowIndex];
                if (cell is DataGridViewButtonCell)
                {
                    // Button cells hold a file path. An existing file is preselected in the
                    // dialog, and the chosen file replaces the cell value.
                    string filename = cell.Value.ToString();
                    if (File.Exists(filename))
                    {
                        openFileDialog.FileName = filename;
                    }

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        cell.Value = openFileDialog.FileName;
                    }
                }

            }
        }
    }
}
