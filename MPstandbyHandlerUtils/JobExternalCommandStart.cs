namespace MPstandbyHandlerUtils
{
    using System;

    /// <summary>
    /// Job to handle running an external all through a cmd process
    /// </summary>
    public class JobExternalCommandStart : JobTimebased {

        public const string NAME = "ExternalCommand";
        public const int ID = 131;
        // property keys
        public const string COMMAND_KEY = "Command";

        /// <summary>
        /// Constructor doing default initialization
        /// </summary>
        public JobExternalCommandStart() : this(null)
        {

        }

        /// <summary>
        /// Constructor passing a property file to load,
        /// performing default initialization if file is null
        /// </summary>
        /// <param name="file">Property file to load</param>
        /// <exception cref="Exception">If loading the file fails</exception>
        public JobExternalCommandStart(string file) : base(NAME, ID)
        {
            // Command is set to a non-null value before Load because the setter calls
            // value.GetTypeCode(), which throws on null.
            Command = "";
            if (file != null)
            {
                Load(file);
            }
            properties[COMMAND_KEY].Description = "Executable file to run";
            properties[COMMAND_KEY].GuiElemtent = JobProperty.GUI_Element.FILE;
        }

        // getter and setter

        /// <summary>
        /// Get/Set the path to the file to start
        /// </summary>
        public string Command
        {
            get { return (string)this.properties[COMMAND_KEY].Value; }
            set { this.SetProperty(COMMAND_KEY, new JobProperty(value, value.GetTypeCode(), false)); }
        }

        /// <summary>
        /// Nothing to prepare on suspend
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            
        }

        /// <summary>
        /// Execute starting external program after waiting delay and rebooting if starting failed
        /// </summary>
        /// <param name="test">Boolean flag if Job is run from test method</param>
        public override void Run(bool test)
        {
            if (Delay > 0)
            {
                Logger.Info("ExternalCommand - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            String filename = Command;
            // When Command is empty, what happens depends entirely on Tools.CmdStart.
            bool success = Tools.CmdStart(filename, Timeout);

            // if the command failed try a reboot
            if (!success && RebootAllowed)
            {
                Logger.Info("ExternalCommand - Reboot needed");
                this.rebootNeeded = true;
            }
        }
    }
}
