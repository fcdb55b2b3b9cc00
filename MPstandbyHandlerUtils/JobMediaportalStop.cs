using System;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Job that ends MediaPortal on suspend or resume, first politely if configured, then by force.
    /// </summary>
    public class JobMediaportalStop : JobTimebased
    {
        /// <summary>
        /// The name of this job
        /// </summary>
        public const String NAME = "MediaportalStop";

        /// <summary>
        /// The id number of this job
        /// </summary>
        public const int ID = 102;
        
        /// <summary>
        /// The key for the KillImmediately property
        /// </summary>
        public const String KILL_IMMEDIATELY_KEY = "KillImmediately";

        /// <summary>
        /// Creates a new job to stop MediaPortal
        /// </summary>
        public JobMediaportalStop() : this(null) { }

        /// <summary>
        /// Creates a new job by loading an existing job file
        /// </summary>
        /// <param name="file">Job file to be loaded (full path)</param>
        public JobMediaportalStop(String file) : base(NAME, ID)
        {
            // Set before Load so a file without this element keeps the default, and so the
            // property exists for the lines below.
            KillImmediately = true;
            if (file != null)
            {
                Load(file);
            }
            // Set after Load so a value read from the file can never change it.
            adminRights = false;
            properties[KILL_IMMEDIATELY_KEY].Description = "Kill Mediaportal immediately - do not try to stop it the save way";
            properties[KILL_IMMEDIATELY_KEY].AvailabelValues = JobProperty.DEFAULT_AVAILABEL_VALUES_BOOLEAN;
            properties[KILL_IMMEDIATELY_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
        }

        /// <summary>
        /// Kill MediaPortal immediately - do not try to stop it the save way
        /// </summary>
        public bool KillImmediately
        {
            get
            {
                return (bool)properties[KILL_IMMEDIATELY_KEY].Value;
            }
            set
            {
                SetProperty(KILL_IMMEDIATELY_KEY, new JobProperty(value, value.GetTypeCode(), false));
            }
        }

        public override void PreparationsOnSuspend()
        {
        }

        public override void Run(bool test)
        {
            if (Delay > 0)
            {
                Logger.Info("MediaportalStop - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }
            String process = CommonSettings.MEDIAPORTAL_PROCESS_NAME;
            bool retVal = true;
            if (!KillImmediately)
            {
                // A polite close is tried first; only if it fails is the process killed, each step
                // with the full timeout.
                if (!Tools.ProcessStop(process, Timeout, false))
                {
                    retVal = Tools.ProcessStop(process, Timeout, true);
                }
            }
            else
            {
                retVal = Tools.ProcessStop(process, Timeout, true);
            }
            // rebootNeeded is only ever set, never cleared, so once a run fails it stays true for
            // this instance.
            if (!retVal && RebootAllowed)
            {
                Logger.Info("MediaportalStop - Reboot needed");
                rebootNeeded = true;
            }
        }
    }
}
