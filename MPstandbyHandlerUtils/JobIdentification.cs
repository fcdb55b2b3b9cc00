namespace MPstandbyHandlerUtils
{
    using System;

    /// <summary>
    /// Provides the functionality to create unique Job identifications.
    /// </summary>
    public class JobIdentification
    {
        private string name;
        private Job.USAGE usage;
        private int order;

        /// <summary>
        /// Create a valid and good identification.
        /// </summary>
        /// <param name="name">String name of <c>Job</c>.</param>
        /// <param name="usage">The planed <c>Job</c> usage.</param>
        /// <param name="order">The order <c>Job</c> will be run at in relation with other <c>Job</c>s.</param>
        /// <returns>Identification string.</returns>
        public static string CreateJobIdentification(string name, Job.USAGE usage, int order) 
        {
            // For example, order 7 is padded to "007", giving something like "X_007_Name". Zero
            // padding makes the ids sort by order as text for orders up to 999.
            return usage.ToString("G") + '_' + order.ToString("000") + '_' + name;
        }
        /// <summary>
        /// Default constructor.
        /// </summary>
        public JobIdentification()
        {
        }

        /// <summary>
        /// General constructor with name, usage and order.
        /// </summary>
        /// <param name="name">String <c>Job</c> name.</param>
        /// <param name="usage">Planed <c>Job</c> usage.</param>
        /// <param name="order">Execution order for the <c>Job</c>.</param>
        public JobIdentification(string name, Job.USAGE usage, int order)
        {
            this.name = name;
            this.usage = usage;
            this.order = order;
        }

        /// <summary>
        /// Constructor using a given identification, will create the matching identification from the given one.
        /// </summary>
        /// <param name="identification">String <c>Job</c> name.</param>
        /// <exception cref="System.ArgumentException">If the given identification is null</exception>
        /// <exception cref="System.Exception">When the given identification string is not valid any longer.</exception>
        public JobIdentification(string identification)
        {

            if (identification == null)
            {
                throw new ArgumentException("identification can't be null");
            }

            // A name that contains '_' splits into more than three parts and is rejected, so names
            // passed to CreateJobIdentification must not contain '_'.
            string[] s = identification.Split('_');
            if (s.Length != 3)
            {
                throw new Exception("Unkown identification");
            }
            // Enum.Parse throws ArgumentException for an unknown usage, and int.Parse throws
            // FormatException for a non-numeric order.
            this.usage = (Job.USAGE)Enum.Parse(typeof(Job.USAGE), s[0]);
            this.order = int.Parse(s[1]);
            this.name = s[2];
        }

        /// <summary>
        /// Returns the assembled identification string.
        /// </summary>
        /// <returns>The identification string.</returns>
        public string GetIdentification()
        {
            return CreateJobIdentification(this.name, this.usage, this.order);
        }

        /// <summary>
        /// Order setter and getter.
        /// </summary>
        public int Order
        {
            get { return order; }
            set { this.order = value; }
        }

        /// <summary>
        /// Usage setter and getter.
        /// </summary>
        public Job.USAGE Usage
        {
            get { return usage; }
            set { this.usage = value; }
        }

        /// <summary>
        /// Name setter and getter.
        /// </summary>
        public String Name
        {
            get { return name; }
            set { this.name = value; }
        }
    }
}
