namespace MPstandbyHandlerUtils
{
    using System;

    /// <summary>
    /// Job to handle starting Mediaportal
    /// </summary>
    public class JobMediaportalStart : JobTimebased
    {
        public const string NAME = "MediaportalStart";
        public const int ID = 101;
        // property keys
        public const string SET_FOCUS_KEY = "SetFocus";
        public const string ALWAYS_START_KEY = "AlwaysStart";

        /// <summary>
        /// Constructor doing default initialization
        /// </summary>
        public JobMediaportalStart() : this(null)
        {

        }

        /// <summary>
        /// Constructor passing a property file to load,
        /// performing default initialization if file is null
        /// </summary>
        /// <param name="file">Property file to load</param>
        /// <exception cref="Exception">If loading the file fails</exception>
        public JobMediaportalStart(string file) : base(NAME, ID)
        {
            SetFocus = true;
            AlwaysStart = false;
            if (file != null)
            {
                Load(file);
            }
            // adminRights is forced to false after Load, so a saved file cannot turn it on.
            adminRights = false;
            properties[SET_FOCUS_KEY].Description = "Set the window focus to Mediaportal";
            properties[SET_FOCUS_KEY].AvailabelValues = JobProperty.DEFAULT_AVAILABEL_VALUES_BOOLEAN;
            properties[SET_FOCUS_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
            properties[ALWAYS_START_KEY].AvailabelValues = JobProperty.DEFAULT_AVAILABEL_VALUES_BOOLEAN;
            properties[ALWAYS_START_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
        }

        // getter and setter
        /// <summary>
        /// Get/Set if focus should be set
        /// </summary>
        public bool SetFocus
        {
            get { return (bool)this.properties[SET_FOCUS_KEY].Value; }
            set { this.SetProperty(SET_FOCUS_KEY, new JobProperty(value, value.GetTypeCode(), false)); }
        }

        /// <summary>
        /// Get/Set if start should always be done
        /// </summary>
        public bool AlwaysStart
        {
            get { return (bool)this.properties[ALWAYS_START_KEY].Value; }
            set { this.SetProperty(ALWAYS_START_KEY, new JobProperty(value, value.GetTypeCode(), false)); }
        }

        /// <summary>
        /// Remember if Mediaportal is running on suspend
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            // The running state is recorded at suspend, and Run reads it on resume to decide
            // whether to start Mediaportal again.
            bool running = Tools.IsProcessRunning(CommonSettings.MEDIAPORTAL_PROCESS_NAME);
            Flags.MediaportalRunning = running;
            Logger.Info("MediaportalStart - Setting Mediaportal run flag to " + running);
        }

        /// <summary>
        /// Execute starting Mediaportal process after waiting delay and rebooting if starting failed
        /// </summary>
        /// <param name="test">Boolean flag if Job is run from test method</param>
        public override void Run(bool test)
        {

            // A test run or AlwaysStart bypasses the check on whether Mediaportal was running at
            // suspend.
            if (!AlwaysStart && !test && !Flags.MediaportalRunning)
            {
                Logger.Info("MediaportalStart - Mediaportal was not running on suspend, canceling start");
                return;
            }

            if (Delay > 0)
            {
                Logger.Info("MediaportalStart - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            String filename = CommonSettings.MediaportalExecutable;
            string processname = CommonSettings.MEDIAPORTAL_PROCESS_NAME;

            bool success = Tools.ProcessStart(filename, processname, Timeout);

            if (success && SetFocus)
            {
                // give Mediaportal some time to start
                Tools.Xsleep(2);
                // The fixed wait of 2 s comes before the foreground request; the 3 is passed to
                // Tools.SetForeground as given.
                Tools.SetForeground(processname, 3);
            }

            // if Mediaportal starting failed try a reboot
            if (!success && RebootAllowed)
            {
                Logger.Info("MediaportalStart - Reboot needed");
                this.rebootNeeded = true;
            }
        }
    }
}
