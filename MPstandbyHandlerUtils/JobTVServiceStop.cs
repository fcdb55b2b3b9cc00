namespace MPstandbyHandlerUtils
{
    using System;

    /// <summary>
    /// Job to handle stopping of the MPTVHome TVService
    /// </summary>
    public class JobTVServiceStop : JobTimebased {

        public const string NAME = "TVServiceStop";
        public const int ID = 112;
        // property keys
        public const string KILL_IMMEDIATELY_KEY = "KillImmediately";

        /// <summary>
        /// Constructor doing default initialization
        /// </summary>
        public JobTVServiceStop() : this(null)
        {

        }

        /// <summary>
        /// Constructor passing a property file to load,
        /// performing default initialization if file is null
        /// </summary>
        /// <param name="file">Property file to load</param>
        /// <exception cref="Exception">If loading the file fails</exception>
        public JobTVServiceStop(string file) : base(NAME, ID)
        {
            // The default is set before Load so the property exists, and Load may then overwrite
            // it.
            KillImmediately = true;
            if (file != null)
            {
                Load(file);
            }
            // The description and GUI settings are applied after Load so the loaded file cannot
            // replace them.
            properties[KILL_IMMEDIATELY_KEY].Description = "Kill TVService immediately - do not try to stop it the save way";
            properties[KILL_IMMEDIATELY_KEY].AvailabelValues = JobProperty.DEFAULT_AVAILABEL_VALUES_BOOLEAN;
            properties[KILL_IMMEDIATELY_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
        }

        // getter and setter

        /// <summary>
        /// Get/Set kill immediately
        /// </summary>
        public bool KillImmediately
        {
            get { return (bool)this.properties[KILL_IMMEDIATELY_KEY].Value; }
            set { this.SetProperty(KILL_IMMEDIATELY_KEY, new JobProperty(value, value.GetTypeCode(), false)); }
        }

        /// <summary>
        /// Nothing to prepare on suspend
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            
        }

        /// <summary>
        /// Execute stopping of Mediaportals TVService process after waiting delay and rebooting if stopping failed
        /// </summary>
        /// <param name="test">Boolean flag if Job is run from test method</param>
        public override void Run(bool test)
        {
            if (Delay > 0)
            {
                Logger.Info("TVServiceStop - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            String processName = CommonSettings.TVSERVICE_PROCESS_NAME;
            bool success = true;

            if (!KillImmediately)
            {
                // Stopping gracefully through the service control manager comes first; killing the
                // process is only the fallback.
                if (!Tools.ServiceStop(processName, Timeout))
                {
                    // if TVservice couldn't be stopped gracefully via windows service control try to kill it
                    success = Tools.ProcessStop(processName, Timeout, true);
                }
            }
            else
            {
                success = Tools.ProcessStop(processName, Timeout, true);
            }

            // if TVservice stopping failed try a reboot
            if (!success && RebootAllowed)
            {
                Logger.Info("TVServiceStop - Reboot needed");
                // This only marks the job; the reboot is performed elsewhere, based on this flag.
                this.rebootNeeded = true;
            }
        }
    }
}
