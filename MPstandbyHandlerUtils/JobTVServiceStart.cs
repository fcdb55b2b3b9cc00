using System;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// This job starts the TVService
    /// </summary>
    public class JobTVServiceStart : JobTimebased
    {
        #region fields

        /// <summary>
        /// Job name
        /// </summary>
        public const string NAME = "TVServiceStart";
        /// <summary>
        /// Job id
        /// </summary>
        public const int ID = 111;

        #endregion

        #region ctor

        /// <summary>
        /// Create a new Job for starting the TVService
        /// </summary>
        public JobTVServiceStart()
            : this(null)
        { }
        /// <summary>
        /// Create a new Job for starting the TVService and/or loads the job from a file
        /// </summary>
        /// <param name="file">File Path to load the job from, null if no file to load</param>
        public JobTVServiceStart(string file)
            : base(NAME, ID)
        {
            if (file != null)
            {
                Load(file);
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Sets an a run flag in Flags to TVService status
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            // This records whether the TVService process is running as the machine suspends. Run
            // reads the flag after wake-up.
            bool running = Tools.IsProcessRunning(CommonSettings.TVSERVICE_PROCESS_NAME);
            Flags.TvServiceRunning = running;
            Logger.Info("TVServiceStart - Setting TVService run flag to " + running);
        }

        /// <summary>
        /// Starts the TVService if it was running on suspend (flag)
        /// </summary>
        /// <param name="test">If this is a test run</param>
        public override void Run(bool test)
        {
            // A test run starts the service whatever the flag says. A normal run starts it only if
            // it was running at suspend.
            if (!test && !Flags.TvServiceRunning)
            {
                Logger.Info("TVServiceStart - TVService was not running on suspend, canceling start");
                return;
            }

            if (Delay > 0)
            {
                Logger.Info("TVServiceStart - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            string tvServiceServiceName = "TVService";

            // Timeout is passed to ServiceStart. A failed start asks for a reboot only when
            // RebootAllowed is set.
            bool started = Tools.ServiceStart(tvServiceServiceName, Timeout);

            if (!started && RebootAllowed)
            {
                Logger.Info("TVServiceStart - Reboot needed");
                rebootNeeded = true;
            }
        }

        #endregion
    }
}
