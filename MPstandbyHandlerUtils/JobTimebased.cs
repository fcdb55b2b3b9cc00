using System;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Job which uses delay and timeout properties
    /// </summary>
    public abstract class JobTimebased : Job
    {
        /// <summary>
        /// The key for the delay property
        /// </summary>
        public const String DELAY_KEY = "Delay";
        /// <summary>
        /// The key for the timeout property
        /// </summary>
        public const String TIMEOUT_KEY = "Timeout";

        /// <summary>
        /// Creates a new time based job
        /// </summary>
        /// <param name="name"></param>
        /// <param name="id"></param>
        public JobTimebased(String name, int id)
            : base(name, id)
        {
            // Delay and Timeout are set here so their entries exist before the descriptions are
            // assigned.
            Delay = 0;
            // Default of 20 seconds for each wait step of a derived job.
            Timeout = 20;
            properties[DELAY_KEY].Description = "Delay before executing";
            properties[TIMEOUT_KEY].Description = "Maximium timeout before canceling the execution";
        }

        /// <summary>
        /// Time to wait before executing this job
        /// </summary>
        public int Delay
        {
            get
            {
                return (int)properties[DELAY_KEY].Value;
            }
            set
            {
                // Negative values are rejected; zero means no delay.
                if (value < 0)
                {
                    throw new ArgumentException("delay can't be < 0");
                }
                SetProperty(DELAY_KEY, new JobProperty(value, value.GetTypeCode(), false));
            }
        }

        /// <summary>
        /// Maximium time to wait before canceling this job
        /// </summary>
        public int Timeout
        {
            get
            {
                return (int)properties[TIMEOUT_KEY].Value;
            }
            set
            {
                // Zero is allowed; Tools.ProcessStop with zero seconds checks for exit once
                // without waiting.
                if (value < 0)
                {
                    throw new ArgumentException("timeout can't be < 0");
                }
                SetProperty(TIMEOUT_KEY, new JobProperty(value, value.GetTypeCode(), false));
            }
        }
    }
}
