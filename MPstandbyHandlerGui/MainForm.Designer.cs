namespace MPstandbyHandlerGui
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.resumeJobListBox = new System.Windows.Forms.ListBox();
            this.resumeDataGridLbl = new System.Windows.Forms.Label();
            this.resumeDataGridView = new System.Windows.Forms.DataGridView();
            this.keyHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resumeJobComboBox = new System.Windows.Forms.ComboBox();
            this.resumeAddBtn = new System.Windows.Forms.Button();
            this.resumeRemoveBtn = new System.Windows.Forms.Button();
            this.resumeDownBtn = new System.Windows.Forms.Button();
            this.resumeUpBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.commonTab = new System.Windows.Forms.TabPage();
            this.checkSuspendStateCheckBox = new System.Windows.Forms.CheckBox();
            this.logLevelLbl = new System.Windows.Forms.Label();
            this.logLevelComboBox = new System.Windows.Forms.ComboBox();
            this.splashCheckBox = new System.Windows.Forms.CheckBox();
            this.userAutostartCheckbox = new System.Windows.Forms.CheckBox();
            this.mediaportalExeOpenDialog = new System.Windows.Forms.Button();
            this.mediaportalExeTextBox = new System.Windows.Forms.TextBox();
            this.mediaportalExeLbl = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.resumeTab = new System.Windows.Forms.TabPage();
            this.resumeLbl = new System.Windows.Forms.Label();
            this.suspendTab = new System.Windows.Forms.TabPage();
            this.suspendLbl = new System.Windows.Forms.Label();
            this.suspendDataGridLbl = new System.Windows.Forms.Label();
            this.suspendDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.suspendJobListBox = new System.Windows.Forms.ListBox();
            this.suspendJobComboBox = new System.Windows.Forms.ComboBox();
            this.suspendUpBtn = new System.Windows.Forms.Button();
            this.suspendAddBtn = new System.Windows.Forms.Button();
            this.suspendDownBtn = new System.Windows.Forms.Button();
            this.suspendRemoveBtn = new System.Windows.Forms.Button();
            this.serviceLogTab = new System.Windows.Forms.TabPage();
            this.serviceLogFileLbl = new System.Windows.Forms.Label();
            this.clearServiceLogBtn = new System.Windows.Forms.Button();
            this.serviceLogTextBox = new System.Windows.Forms.TextBox();
            this.guiLogTab = new System.Windows.Forms.TabPage();
            this.guiLogFileLbl = new System.Windows.Forms.Label();
            this.guiLogTextBox = new System.Windows.Forms.TextBox();
            this.clearGuiLogBtn = new System.Windows.Forms.Button();
            this.testSuspendBtn = new System.Windows.Forms.Button();
            this.testResumeBtn = new System.Windows.Forms.Button();
            this.aboutTab = new System.Windows.Forms.TabPage();
            this.serviceStatusUpdateBtn = new System.Windows.Forms.Button();
            this.serviceStatusLbl = new System.Windows.Forms.Label();
            this.serviceStatusHeaderLbl = new System.Windows.Forms.Label();
            this.about2Lbl = new System.Windows.Forms.Label();
            this.about1Lbl = new System.Windows.Forms.Label();
            this.versionLbl = new System.Windows.Forms.Label();
            this.versionHeaderLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resumeDataGridView)).BeginInit();
            this.tabControl.SuspendLayout();
            this.commonTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.resumeTab.SuspendLayout();
            this.suspendTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.suspendDataGridView)).BeginInit();
            this.serviceLogTab.SuspendLayout();
            this.guiLogTab.SuspendLayout();
            this.aboutTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // resumeJobListBox
            // 
            this.resumeJobListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.resumeJobListBox.FormattingEnabled = true;
            this.resumeJobListBox.Location = new System.Drawing.Point(15, 16);
            this.resumeJobListBox.Name = "resumeJobListBox";
            this.resumeJobListBox.Size = new System.Drawing.Size(235, 212);
            this.resumeJobListBox.TabIndex = 0;
            this.resumeJobListBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // resumeDataGridLbl
            // 
            this.resumeDataGridLbl.AutoSize = true;
            this.resumeDataGridLbl.Location = new System.Drawing.Point(255, 71);
            this.resumeDataGridLbl.Name = "resumeDataGridLbl";
            this.resumeDataGridLbl.Size = new System.Drawing.Size(67, 13);
            this.resumeDataGridLbl.TabIndex = 6;
            this.resumeDataGridLbl.Text = "<Job Name>";
            // 
            // resumeDataGridView
            // 
            this.resumeDataGridView.AllowUserToAddRows = false;
            this.resumeDataGridView.AllowUserToDeleteRows = false;
            this.resumeDataGridView.AllowUserToResizeRows = false;
            this.resumeDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resumeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.resumeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resumeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyHeader,
            this.valueHeader});
            this.resumeDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.resumeDataGridView.Location = new System.Drawing.Point(256, 91);
            this.resumeDataGridView.MultiSelect = false;
            this.resumeDataGridView.Name = "resumeDataGridView";
            this.resumeDataGridView.RowHeadersVisible = false;
            this.resumeDataGridView.Size = new System.Drawing.Size(327, 201);
            this.resumeDataGridView.TabIndex = 2;
            this.resumeDataGridView.Validated += new System.EventHandler(this.dataGrid_Validated);
            this.resumeDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.resumeDataGridView_CellClick);
            this.resumeDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid_DataError);
            // 
            // keyHeader
            // 
            this.keyHeader.HeaderText = "Key";
            this.keyHeader.Name = "keyHeader";
            this.keyHeader.ReadOnly = true;
            // 
            // valueHeader
            // 
            this.valueHeader.HeaderText = "Value";
            this.valueHeader.Name = "valueHeader";
            // 
            // resumeJobComboBox
            // 
            this.resumeJobComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resumeJobComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resumeJobComboBox.FormattingEnabled = true;
            this.resumeJobComboBox.Location = new System.Drawing.Point(14, 271);
            this.resumeJobComboBox.Name = "resumeJobComboBox";
            this.resumeJobComboBox.Size = new System.Drawing.Size(234, 21);
            this.resumeJobComboBox.TabIndex = 5;
            // 
            // resumeAddBtn
            // 
            this.resumeAddBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resumeAddBtn.Location = new System.Drawing.Point(14, 242);
            this.resumeAddBtn.Name = "resumeAddBtn";
            this.resumeAddBtn.Size = new System.Drawing.Size(75, 23);
            this.resumeAddBtn.TabIndex = 4;
            this.resumeAddBtn.Text = "Add";
            this.resumeAddBtn.UseVisualStyleBackColor = true;
            this.resumeAddBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // resumeRemoveBtn
            // 
            this.resumeRemoveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resumeRemoveBtn.Location = new System.Drawing.Point(95, 242);
            this.resumeRemoveBtn.Name = "resumeRemoveBtn";
            this.resumeRemoveBtn.Size = new System.Drawing.Size(75, 23);
            this.resumeRemoveBtn.TabIndex = 3;
            this.resumeRemoveBtn.Text = "Remove";
            this.resumeRemoveBtn.UseVisualStyleBackColor = true;
            this.resumeRemoveBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // resumeDownBtn
            // 
            this.resumeDownBtn.Location = new System.Drawing.Point(255, 45);
            this.resumeDownBtn.Name = "resumeDownBtn";
            this.resumeDownBtn.Size = new System.Drawing.Size(75, 23);
            this.resumeDownBtn.TabIndex = 2;
            this.resumeDownBtn.Text = "Down";
            this.resumeDownBtn.UseVisualStyleBackColor = true;
            this.resumeDownBtn.Click += new System.EventHandler(this.downBtn_Click);
            // 
            // resumeUpBtn
            // 
            this.resumeUpBtn.Location = new System.Drawing.Point(255, 16);
            this.resumeUpBtn.Name = "resumeUpBtn";
            this.resumeUpBtn.Size = new System.Drawing.Size(75, 23);
            this.resumeUpBtn.TabIndex = 1;
            this.resumeUpBtn.Text = "Up";
            this.resumeUpBtn.UseVisualStyleBackColor = true;
            this.resumeUpBtn.Click += new System.EventHandler(this.upBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(466, 389);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "Ok";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.Location = new System.Drawing.Point(547, 389);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.commonTab);
            this.tabControl.Controls.Add(this.resumeTab);
            this.tabControl.Controls.Add(this.suspendTab);
            this.tabControl.Controls.Add(this.serviceLogTab);
            this.tabControl.Controls.Add(this.guiLogTab);
            this.tabControl.Controls.Add(this.aboutTab);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(610, 360);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // commonTab
            // 
            this.commonTab.Controls.Add(this.checkSuspendStateCheckBox);
            this.commonTab.Controls.Add(this.logLevelLbl);
            this.commonTab.Controls.Add(this.logLevelComboBox);
            this.commonTab.Controls.Add(this.splashCheckBox);
            this.commonTab.Controls.Add(this.userAutostartCheckbox);
            this.commonTab.Controls.Add(this.mediaportalExeOpenDialog);
            this.commonTab.Controls.Add(this.mediaportalExeTextBox);
            this.commonTab.Controls.Add(this.mediaportalExeLbl);
            this.commonTab.Controls.Add(this.pictureBox1);
            this.commonTab.Location = new System.Drawing.Point(4, 22);
            this.commonTab.Name = "commonTab";
            this.commonTab.Padding = new System.Windows.Forms.Padding(3);
            this.commonTab.Size = new System.Drawing.Size(602, 334);
            this.commonTab.TabIndex = 2;
            this.commonTab.Text = "Common";
            this.commonTab.UseVisualStyleBackColor = true;
            // 
            // checkSuspendStateCheckBox
            // 
            this.checkSuspendStateCheckBox.AutoSize = true;
            this.checkSuspendStateCheckBox.Location = new System.Drawing.Point(10, 159);
            this.checkSuspendStateCheckBox.Name = "checkSuspendStateCheckBox";
            this.checkSuspendStateCheckBox.Size = new System.Drawing.Size(204, 17);
            this.checkSuspendStateCheckBox.TabIndex = 30;
            this.checkSuspendStateCheckBox.Text = "Check Suspend State during Resume";
            this.checkSuspendStateCheckBox.UseVisualStyleBackColor = true;
            // 
            // logLevelLbl
            // 
            this.logLevelLbl.AutoSize = true;
            this.logLevelLbl.Location = new System.Drawing.Point(7, 58);
            this.logLevelLbl.Name = "logLevelLbl";
            this.logLevelLbl.Size = new System.Drawing.Size(57, 13);
            this.logLevelLbl.TabIndex = 29;
            this.logLevelLbl.Text = "Log Level:";
            // 
            // logLevelComboBox
            // 
            this.logLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logLevelComboBox.FormattingEnabled = true;
            this.logLevelComboBox.Location = new System.Drawing.Point(10, 74);
            this.logLevelComboBox.Name = "logLevelComboBox";
            this.logLevelComboBox.Size = new System.Drawing.Size(121, 21);
            this.logLevelComboBox.TabIndex = 28;
            // 
            // splashCheckBox
            // 
            this.splashCheckBox.AutoSize = true;
            this.splashCheckBox.Location = new System.Drawing.Point(10, 136);
            this.splashCheckBox.Name = "splashCheckBox";
            this.splashCheckBox.Size = new System.Drawing.Size(120, 17);
            this.splashCheckBox.TabIndex = 27;
            this.splashCheckBox.Text = "Show Splashscreen";
            this.splashCheckBox.UseVisualStyleBackColor = true;
            // 
            // userAutostartCheckbox
            // 
            this.userAutostartCheckbox.AutoSize = true;
            this.userAutostartCheckbox.Checked = global::MPstandbyHandlerGui.Properties.Settings.Default.AutostartUserspaceExecutable;
            this.userAutostartCheckbox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::MPstandbyHandlerGui.Properties.Settings.Default, "AutostartUserspaceExecutable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.userAutostartCheckbox.Location = new System.Drawing.Point(10, 113);
            this.userAutostartCheckbox.Name = "userAutostartCheckbox";
            this.userAutostartCheckbox.Size = new System.Drawing.Size(178, 17);
            this.userAutostartCheckbox.TabIndex = 26;
            this.userAutostartCheckbox.Text = "Autostart Userspace Executable";
            this.userAutostartCheckbox.UseVisualStyleBackColor = true;
            // 
            // mediaportalExeOpenDialog
            // 
            this.mediaportalExeOpenDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaportalExeOpenDialog.Location = new System.Drawing.Point(416, 22);
            this.mediaportalExeOpenDialog.Name = "mediaportalExeOpenDialog";
            this.mediaportalExeOpenDialog.Size = new System.Drawing.Size(33, 23);
            this.mediaportalExeOpenDialog.TabIndex = 11;
            this.mediaportalExeOpenDialog.Text = "...";
            this.mediaportalExeOpenDialog.UseVisualStyleBackColor = true;
            this.mediaportalExeOpenDialog.Click += new System.EventHandler(this.mediaportalExeOpenDialog_Click);
            // 
            // mediaportalExeTextBox
            // 
            this.mediaportalExeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaportalExeTextBox.Location = new System.Drawing.Point(10, 24);
            this.mediaportalExeTextBox.Name = "mediaportalExeTextBox";
            this.mediaportalExeTextBox.Size = new System.Drawing.Size(400, 20);
            this.mediaportalExeTextBox.TabIndex = 10;
            // 
            // mediaportalExeLbl
            // 
            this.mediaportalExeLbl.AutoSize = true;
            this.mediaportalExeLbl.Location = new System.Drawing.Point(7, 7);
            this.mediaportalExeLbl.Name = "mediaportalExeLbl";
            this.mediaportalExeLbl.Size = new System.Drawing.Size(121, 13);
            this.mediaportalExeLbl.TabIndex = 9;
            this.mediaportalExeLbl.Text = "Mediaportal Executable:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(226, 234);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(370, 94);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // resumeTab
            // 
            this.resumeTab.Controls.Add(this.resumeLbl);
            this.resumeTab.Controls.Add(this.resumeDataGridLbl);
            this.resumeTab.Controls.Add(this.resumeDataGridView);
            this.resumeTab.Controls.Add(this.resumeJobListBox);
            this.resumeTab.Controls.Add(this.resumeJobComboBox);
            this.resumeTab.Controls.Add(this.resumeUpBtn);
            this.resumeTab.Controls.Add(this.resumeAddBtn);
            this.resumeTab.Controls.Add(this.resumeDownBtn);
            this.resumeTab.Controls.Add(this.resumeRemoveBtn);
            this.resumeTab.Location = new System.Drawing.Point(4, 22);
            this.resumeTab.Name = "resumeTab";
            this.resumeTab.Padding = new System.Windows.Forms.Padding(3);
            this.resumeTab.Size = new System.Drawing.Size(602, 334);
            this.resumeTab.TabIndex = 0;
            this.resumeTab.Text = "Resume";
            this.resumeTab.UseVisualStyleBackColor = true;
            // 
            // resumeLbl
            // 
            this.resumeLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resumeLbl.AutoSize = true;
            this.resumeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resumeLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resumeLbl.Location = new System.Drawing.Point(400, 16);
            this.resumeLbl.Name = "resumeLbl";
            this.resumeLbl.Size = new System.Drawing.Size(172, 29);
            this.resumeLbl.TabIndex = 8;
            this.resumeLbl.Text = "Resume Jobs";
            // 
            // suspendTab
            // 
            this.suspendTab.Controls.Add(this.suspendLbl);
            this.suspendTab.Controls.Add(this.suspendDataGridLbl);
            this.suspendTab.Controls.Add(this.suspendDataGridView);
            this.suspendTab.Controls.Add(this.suspendJobListBox);
            this.suspendTab.Controls.Add(this.suspendJobComboBox);
            this.suspendTab.Controls.Add(this.suspendUpBtn);
            this.suspendTab.Controls.Add(this.suspendAddBtn);
            this.suspendTab.Controls.Add(this.suspendDownBtn);
            this.suspendTab.Controls.Add(this.suspendRemoveBtn);
            this.suspendTab.Location = new System.Drawing.Point(4, 22);
            this.suspendTab.Name = "suspendTab";
            this.suspendTab.Padding = new System.Windows.Forms.Padding(3);
            this.suspendTab.Size = new System.Drawing.Size(602, 334);
            this.suspendTab.TabIndex = 1;
            this.suspendTab.Text = "Suspend";
            this.suspendTab.UseVisualStyleBackColor = true;
            // 
            // suspendLbl
            // 
            this.suspendLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.suspendLbl.AutoSize = true;
            this.suspendLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suspendLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.suspendLbl.Location = new System.Drawing.Point(400, 16);
            this.suspendLbl.Name = "suspendLbl";
            this.suspendLbl.Size = new System.Drawing.Size(179, 29);
            this.suspendLbl.TabIndex = 16;
            this.suspendLbl.Text = "Suspend Jobs";
            // 
            // suspendDataGridLbl
            // 
            this.suspendDataGridLbl.AutoSize = true;
            this.suspendDataGridLbl.Location = new System.Drawing.Point(255, 71);
            this.suspendDataGridLbl.Name = "suspendDataGridLbl";
            this.suspendDataGridLbl.Size = new System.Drawing.Size(67, 13);
            this.suspendDataGridLbl.TabIndex = 15;
            this.suspendDataGridLbl.Text = "<Job Name>";
            // 
            // suspendDataGridView
            // 
            this.suspendDataGridView.AllowUserToAddRows = false;
            this.suspendDataGridView.AllowUserToDeleteRows = false;
            this.suspendDataGridView.AllowUserToResizeRows = false;
            this.suspendDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.suspendDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.suspendDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.suspendDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.suspendDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.suspendDataGridView.Location = new System.Drawing.Point(256, 91);
            this.suspendDataGridView.MultiSelect = false;
            this.suspendDataGridView.Name = "suspendDataGridView";
            this.suspendDataGridView.RowHeadersVisible = false;
            this.suspendDataGridView.Size = new System.Drawing.Size(327, 201);
            this.suspendDataGridView.TabIndex = 10;
            this.suspendDataGridView.Validated += new System.EventHandler(this.dataGrid_Validated);
            this.suspendDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.resumeDataGridView_CellClick);
            this.suspendDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid_DataError);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Key";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // suspendJobListBox
            // 
            this.suspendJobListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.suspendJobListBox.FormattingEnabled = true;
            this.suspendJobListBox.Location = new System.Drawing.Point(15, 16);
            this.suspendJobListBox.Name = "suspendJobListBox";
            this.suspendJobListBox.Size = new System.Drawing.Size(235, 212);
            this.suspendJobListBox.TabIndex = 8;
            this.suspendJobListBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // suspendJobComboBox
            // 
            this.suspendJobComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.suspendJobComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.suspendJobComboBox.FormattingEnabled = true;
            this.suspendJobComboBox.Location = new System.Drawing.Point(14, 271);
            this.suspendJobComboBox.Name = "suspendJobComboBox";
            this.suspendJobComboBox.Size = new System.Drawing.Size(234, 21);
            this.suspendJobComboBox.TabIndex = 14;
            // 
            // suspendUpBtn
            // 
            this.suspendUpBtn.Location = new System.Drawing.Point(255, 16);
            this.suspendUpBtn.Name = "suspendUpBtn";
            this.suspendUpBtn.Size = new System.Drawing.Size(75, 23);
            this.suspendUpBtn.TabIndex = 9;
            this.suspendUpBtn.Text = "Up";
            this.suspendUpBtn.UseVisualStyleBackColor = true;
            this.suspendUpBtn.Click += new System.EventHandler(this.upBtn_Click);
            // 
            // suspendAddBtn
            // 
            this.suspendAddBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.suspendAddBtn.Location = new System.Drawing.Point(14, 242);
            this.suspendAddBtn.Name = "suspendAddBtn";
            this.suspendAddBtn.Size = new System.Drawing.Size(75, 23);
            this.suspendAddBtn.TabIndex = 13;
            this.suspendAddBtn.Text = "Add";
            this.suspendAddBtn.UseVisualStyleBackColor = true;
            this.suspendAddBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // suspendDownBtn
            // 
            this.suspendDownBtn.Location = new System.Drawing.Point(255, 45);
            this.suspendDownBtn.Name = "suspendDownBtn";
            this.suspendDownBtn.Size = new System.Drawing.Size(75, 23);
            this.suspendDownBtn.TabIndex = 11;
            this.suspendDownBtn.Text = "Down";
            this.suspendDownBtn.UseVisualStyleBackColor = true;
            this.suspendDownBtn.Click += new System.EventHandler(this.downBtn_Click);
            // 
            // suspendRemoveBtn
            // 
            this.suspendRemoveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.suspendRemoveBtn.Location = new System.Drawing.Point(95, 242);
            this.suspendRemoveBtn.Name = "suspendRemoveBtn";
            this.suspendRemoveBtn.Size = new System.Drawing.Size(75, 23);
            this.suspendRemoveBtn.TabIndex = 12;
            this.suspendRemoveBtn.Text = "Remove";
            this.suspendRemoveBtn.UseVisualStyleBackColor = true;
            this.suspendRemoveBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // serviceLogTab
            // 
            this.serviceLogTab.Controls.Add(this.serviceLogFileLbl);
            this.serviceLogTab.Controls.Add(this.clearServiceLogBtn);
            this.serviceLogTab.Controls.Add(this.serviceLogTextBox);
            this.serviceLogTab.Location = new System.Drawing.Point(4, 22);
            this.serviceLogTab.Name = "serviceLogTab";
            this.serviceLogTab.Size = new System.Drawing.Size(602, 334);
            this.serviceLogTab.TabIndex = 3;
            this.serviceLogTab.Text = "Service Log";
            this.serviceLogTab.UseVisualStyleBackColor = true;
            // 
            // serviceLogFileLbl
            // 
            this.serviceLogFileLbl.AutoSize = true;
            this.serviceLogFileLbl.Location = new System.Drawing.Point(10, 9);
            this.serviceLogFileLbl.Name = "serviceLogFileLbl";
            this.serviceLogFileLbl.Size = new System.Drawing.Size(95, 13);
            this.serviceLogFileLbl.TabIndex = 2;
            this.serviceLogFileLbl.Text = "<Service Log File>";
            // 
            // clearServiceLogBtn
            // 
            this.clearServiceLogBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearServiceLogBtn.Location = new System.Drawing.Point(512, 296);
            this.clearServiceLogBtn.Name = "clearServiceLogBtn";
            this.clearServiceLogBtn.Size = new System.Drawing.Size(75, 23);
            this.clearServiceLogBtn.TabIndex = 1;
            this.clearServiceLogBtn.Text = "Clear";
            this.clearServiceLogBtn.UseVisualStyleBackColor = true;
            this.clearServiceLogBtn.Click += new System.EventHandler(this.clearLogBtn_Click);
            // 
            // serviceLogTextBox
            // 
            this.serviceLogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.serviceLogTextBox.Location = new System.Drawing.Point(13, 25);
            this.serviceLogTextBox.Multiline = true;
            this.serviceLogTextBox.Name = "serviceLogTextBox";
            this.serviceLogTextBox.ReadOnly = true;
            this.serviceLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.serviceLogTextBox.Size = new System.Drawing.Size(574, 265);
            this.serviceLogTextBox.TabIndex = 0;
            // 
            // guiLogTab
            // 
            this.guiLogTab.Controls.Add(this.guiLogFileLbl);
            this.guiLogTab.Controls.Add(this.guiLogTextBox);
            this.guiLogTab.Controls.Add(this.clearGuiLogBtn);
            this.guiLogTab.Controls.Add(this.testSuspendBtn);
            this.guiLogTab.Controls.Add(this.testResumeBtn);
            this.guiLogTab.Location = new System.Drawing.Point(4, 22);
            this.guiLogTab.Name = "guiLogTab";
            this.guiLogTab.Size = new System.Drawing.Size(602, 334);
            this.guiLogTab.TabIndex = 4;
            this.guiLogTab.Text = "Gui Log";
            this.guiLogTab.UseVisualStyleBackColor = true;
            // 
            // guiLogFileLbl
            // 
            this.guiLogFileLbl.AutoSize = true;
            this.guiLogFileLbl.Location = new System.Drawing.Point(10, 9);
            this.guiLogFileLbl.Name = "guiLogFileLbl";
            this.guiLogFileLbl.Size = new System.Drawing.Size(75, 13);
            this.guiLogFileLbl.TabIndex = 8;
            this.guiLogFileLbl.Text = "<Gui Log File>";
            // 
            // guiLogTextBox
            // 
            this.guiLogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.guiLogTextBox.Location = new System.Drawing.Point(13, 25);
            this.guiLogTextBox.Multiline = true;
            this.guiLogTextBox.Name = "guiLogTextBox";
            this.guiLogTextBox.ReadOnly = true;
            this.guiLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.guiLogTextBox.Size = new System.Drawing.Size(574, 265);
            this.guiLogTextBox.TabIndex = 7;
            // 
            // clearGuiLogBtn
            // 
            this.clearGuiLogBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearGuiLogBtn.Location = new System.Drawing.Point(512, 296);
            this.clearGuiLogBtn.Name = "clearGuiLogBtn";
            this.clearGuiLogBtn.Size = new System.Drawing.Size(75, 23);
            this.clearGuiLogBtn.TabIndex = 6;
            this.clearGuiLogBtn.Text = "Clear";
            this.clearGuiLogBtn.UseVisualStyleBackColor = true;
            this.clearGuiLogBtn.Click += new System.EventHandler(this.clearGuiLogBtn_Click);
            // 
            // testSuspendBtn
            // 
            this.testSuspendBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.testSuspendBtn.Location = new System.Drawing.Point(104, 296);
            this.testSuspendBtn.Name = "testSuspendBtn";
            this.testSuspendBtn.Size = new System.Drawing.Size(85, 23);
            this.testSuspendBtn.TabIndex = 5;
            this.testSuspendBtn.Text = "Test Suspend";
            this.testSuspendBtn.UseVisualStyleBackColor = true;
            this.testSuspendBtn.Click += new System.EventHandler(this.testSuspendBtn_Click);
            // 
            // testResumeBtn
            // 
            this.testResumeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.testResumeBtn.Location = new System.Drawing.Point(13, 296);
            this.testResumeBtn.Name = "testResumeBtn";
            this.testResumeBtn.Size = new System.Drawing.Size(85, 23);
            this.testResumeBtn.TabIndex = 4;
            this.testResumeBtn.Text = "Test Resume";
            this.testResumeBtn.UseVisualStyleBackColor = true;
            this.testResumeBtn.Click += new System.EventHandler(this.testResumeBtn_Click);
            // 
            // aboutTab
            // 
            this.aboutTab.Controls.Add(this.serviceStatusUpdateBtn);
            this.aboutTab.Controls.Add(this.serviceStatusLbl);
            this.aboutTab.Controls.Add(this.serviceStatusHeaderLbl);
            this.aboutTab.Controls.Add(this.about2Lbl);
            this.aboutTab.Controls.Add(this.about1Lbl);
            this.aboutTab.Controls.Add(this.versionLbl);
            this.aboutTab.Controls.Add(this.versionHeaderLbl);
            this.aboutTab.Location = new System.Drawing.Point(4, 22);
            this.aboutTab.Name = "aboutTab";
            this.aboutTab.Size = new System.Drawing.Size(602, 334);
            this.aboutTab.TabIndex = 5;
            this.aboutTab.Text = "About";
            this.aboutTab.UseVisualStyleBackColor = true;
            // 
            // serviceStatusUpdateBtn
            // 
            this.serviceStatusUpdateBtn.Location = new System.Drawing.Point(24, 290);
            this.serviceStatusUpdateBtn.Name = "serviceStatusUpdateBtn";
            this.serviceStatusUpdateBtn.Size = new System.Drawing.Size(55, 23);
            this.serviceStatusUpdateBtn.TabIndex = 38;
            this.serviceStatusUpdateBtn.Text = "Update";
            this.serviceStatusUpdateBtn.UseVisualStyleBackColor = true;
            this.serviceStatusUpdateBtn.Click += new System.EventHandler(this.serviceStatusUpdateBtn_Click);
            // 
            // serviceStatusLbl
            // 
            this.serviceStatusLbl.AutoSize = true;
            this.serviceStatusLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serviceStatusLbl.Location = new System.Drawing.Point(109, 274);
            this.serviceStatusLbl.Name = "serviceStatusLbl";
            this.serviceStatusLbl.Size = new System.Drawing.Size(47, 13);
            this.serviceStatusLbl.TabIndex = 37;
            this.serviceStatusLbl.Text = "<status>";
            // 
            // serviceStatusHeaderLbl
            // 
            this.serviceStatusHeaderLbl.AutoSize = true;
            this.serviceStatusHeaderLbl.Location = new System.Drawing.Point(21, 274);
            this.serviceStatusHeaderLbl.Name = "serviceStatusHeaderLbl";
            this.serviceStatusHeaderLbl.Size = new System.Drawing.Size(79, 13);
            this.serviceStatusHeaderLbl.TabIndex = 36;
            this.serviceStatusHeaderLbl.Text = "Service Status:";
            // 
            // about2Lbl
            // 
            this.about2Lbl.AutoSize = true;
            this.about2Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.about2Lbl.Location = new System.Drawing.Point(21, 40);
            this.about2Lbl.Name = "about2Lbl";
            this.about2Lbl.Size = new System.Drawing.Size(61, 13);
            this.about2Lbl.TabIndex = 35;
            this.about2Lbl.Text = "by sample.dev";
            // 
            // about1Lbl
            // 
            this.about1Lbl.AutoSize = true;
            this.about1Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.about1Lbl.Location = new System.Drawing.Point(20, 20);
            this.about1Lbl.Name = "about1Lbl";
            this.about1Lbl.Size = new System.Drawing.Size(175, 20);
            this.about1Lbl.TabIndex = 34;
            this.about1Lbl.Text = "MPstandbyHandler 2";
            // 
            // versionLbl
            // 
            this.versionLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.versionLbl.AutoSize = true;
            this.versionLbl.Location = new System.Drawing.Point(20, 85);
            this.versionLbl.Name = "versionLbl";
            this.versionLbl.Size = new System.Drawing.Size(53, 13);
            this.versionLbl.TabIndex = 29;
            this.versionLbl.Text = "<version>";
            // 
            // versionHeaderLbl
            // 
            this.versionHeaderLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.versionHeaderLbl.AutoSize = true;
            this.versionHeaderLbl.Location = new System.Drawing.Point(20, 72);
            this.versionHeaderLbl.Name = "versionHeaderLbl";
            this.versionHeaderLbl.Size = new System.Drawing.Size(45, 13);
            this.versionHeaderLbl.TabIndex = 26;
            this.versionHeaderLbl.Text = "Version:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 424);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::MPstandbyHandlerGui.Properties.Settings.Default, "MainFormLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::MPstandbyHandlerGui.Properties.Settings.Default.MainFormLocation;
            this.MinimumSize = new System.Drawing.Size(650, 460);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MPstandbyHandler";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.resumeDataGridView)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.commonTab.ResumeLayout(false);
            this.commonTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.resumeTab.ResumeLayout(false);
            this.resumeTab.PerformLayout();
            this.suspendTab.ResumeLayout(false);
            this.suspendTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.suspendDataGridView)).EndInit();
            this.serviceLogTab.ResumeLayout(false);
            this.serviceLogTab.PerformLayout();
            this.guiLogTab.ResumeLayout(false);
            this.guiLogTab.PerformLayout();
            this.aboutTab.ResumeLayout(false);
            this.aboutTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox resumeJobListBox;
        private System.Windows.Forms.Button resumeDownBtn;
        private System.Windows.Forms.Button resumeUpBtn;
        private System.Windows.Forms.ComboBox resumeJobComboBox;
        private System.Windows.Forms.Button resumeAddBtn;
        private System.Windows.Forms.Button resumeRemoveBtn;
        private System.Windows.Forms.DataGridView resumeDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueHeader;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Label resumeDataGridLbl;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage resumeTab;
        private System.Windows.Forms.TabPage suspendTab;
        private System.Windows.Forms.Label suspendDataGridLbl;
        private System.Windows.Forms.DataGridView suspendDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.ListBox suspendJobListBox;
        private System.Windows.Forms.ComboBox suspendJobComboBox;
        private System.Windows.Forms.Button suspendUpBtn;
        private System.Windows.Forms.Button suspendAddBtn;
        private System.Windows.Forms.Button suspendDownBtn;
        private System.Windows.Forms.Button suspendRemoveBtn;
        private System.Windows.Forms.TabPage commonTab;
        private System.Windows.Forms.Button mediaportalExeOpenDialog;
        private System.Windows.Forms.TextBox mediaportalExeTextBox;
        private System.Windows.Forms.Label mediaportalExeLbl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage serviceLogTab;
        private System.Windows.Forms.Button clearServiceLogBtn;
        private System.Windows.Forms.TextBox serviceLogTextBox;
        private System.Windows.Forms.Label resumeLbl;
        private System.Windows.Forms.Label suspendLbl;
        private System.Windows.Forms.TabPage guiLogTab;
        private System.Windows.Forms.Button testSuspendBtn;
        private System.Windows.Forms.Button testResumeBtn;
        private System.Windows.Forms.Button clearGuiLogBtn;
        private System.Windows.Forms.TextBox guiLogTextBox;
        private System.Windows.Forms.Label serviceLogFileLbl;
        private System.Windows.Forms.Label guiLogFileLbl;
        private System.Windows.Forms.CheckBox userAutostartCheckbox;
        private System.Windows.Forms.TabPage aboutTab;
        private System.Windows.Forms.Label about1Lbl;
        private System.Windows.Forms.Label versionLbl;
        private System.Windows.Forms.Label versionHeaderLbl;
        private System.Windows.Forms.Label about2Lbl;
        private System.Windows.Forms.Button serviceStatusUpdateBtn;
        private System.Windows.Forms.Label serviceStatusLbl;
        private System.Windows.Forms.Label serviceStatusHeaderLbl;
        private System.Windows.Forms.CheckBox splashCheckBox;
        private System.Windows.Forms.Label logLevelLbl;
        private System.Windows.Forms.ComboBox logLevelComboBox;
        private System.Windows.Forms.CheckBox checkSuspendStateCheckBox;
    }
}
