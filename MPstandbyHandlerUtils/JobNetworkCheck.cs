namespace MPstandbyHandlerUtils
{
   /// <summary>
    /// Job to handle check for network connection
    /// </summary>
    public class JobNetworkCheck : JobTimebased {

        public const string NETWORK_INTERFACE_KEY = "NetworkInterface";
        public const string PING_HOSTNAME_KEY = "PingHost";
        public const string NAME = "NetworkCheck";
        public const int ID = 121;

        /// <summary>
        /// Constructor doing default initialization
        /// </summary>
        public JobNetworkCheck() : this(null)
        {

        }

        /// <summary>
        /// Constructor passing a property file to load,
        /// performing default initialization if file is null.
        /// </summary>
        /// <param name="file">Property file to load</param>
        /// <exception cref="Exception">If loading the file fails</exception>
        public JobNetworkCheck(string file) : base(NAME, ID)
        {
            // Both properties are created before anything else because the lines below index
            // properties by these keys, which would throw if they were missing.
            NetworkInterface = Tools.GetNetworkInterfaceLoopbackName();
            PingHostname = "";
            properties[NETWORK_INTERFACE_KEY].Description = "Name of the network interface to be checked for connection";
            properties[PING_HOSTNAME_KEY].Description = "Hostname to ping as connection test";
            // The interface names are read once, at construction, so adapters added later do not
            // appear in the list.
            properties[NETWORK_INTERFACE_KEY].AvailabelValues = Tools.GetNetworkInterfaceNames();
            properties[NETWORK_INTERFACE_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
            // Unlike the other jobs, Load runs after the descriptions are set; a loaded file
            // replaces whole properties through SetProperty, so these settings may be lost.
            if (file != null)
            {
                Load(file);
            }
        }

        // getter and setter
        /// <summary>
        /// Get/set the network interface to check for connection
        /// </summary>
        public string NetworkInterface
        {
            get { return (string)this.properties[NETWORK_INTERFACE_KEY].Value; }
            set 
            {
                if (value == null)
                {
                    value = "";
                }
                // value.GetTypeCode() is always String here because null has already been replaced
                // by an empty string.
                SetProperty(NETWORK_INTERFACE_KEY, new JobProperty(value.Trim(), value.GetTypeCode(), false)); 
            }
        }

        /// <summary>
        /// Get/set the hostname for pinging as connection test
        /// </summary>
        public string PingHostname
        {
            get { return (string)this.properties[PING_HOSTNAME_KEY].Value; }
            set 
            {
                if (value == null)
                {
                    value = "";
                }
                SetProperty(PING_HOSTNAME_KEY, new JobProperty(value.Trim(), value.GetTypeCode(), false));
            }
        }

        /// <summary>
        /// Nothing to prepare on suspend
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            
        }

        /// <summary>
        /// Execute network checking after waiting delay and rebooting if no connection could be established
        /// </summary>
        /// <param name="test">Boolean flag if Job is run from test method</param>
        public override void Run(bool test)
        {
            // An empty interface name turns the job into a no-op, with no delay and no reboot.
            if (NetworkInterface.Trim().Length == 0)
            {
                Logger.Info("NetworkCheck - Skipping network check, no interface specified");
                return;
            }

            if (Delay > 0)
            {
                Logger.Info("NetworkCheck - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            bool stable = false;
            bool pingsuc = false;
            // A Timeout of 0 skips the check, and with it the reboot.
            if (Timeout > 0)
            {
                Logger.Info("NetworkCheck - Waiting " + Timeout + "s for network interface " + NetworkInterface);
                stable = Tools.CheckNetworkConnection(NetworkInterface, Timeout);
                if (stable)
                {
                    if (PingHostname.Trim().Length != 0)
                    {
                        Logger.Info("NetworkCheck - Connection successfull, trying to ping host \"" + PingHostname + "\"");
                        // The ping result is only logged; a failed ping never triggers a reboot.
                        pingsuc = Tools.Ping(PingHostname);
                        if (pingsuc)
                        {
                            Logger.Info("NetworkCheck - Host \"" + PingHostname + "\" successfully reached");
                        }
                        else
                        {
                            Logger.Warn("NetworkCheck - Host \"" + PingHostname+ "\" could not be reached");
                        }
                    }
                    else
                    {
                        Logger.Info("NetworkCheck - Skipping ping test, no hostname specified");
                    }
                    
                }
                else
                {
                    Logger.Warn("NetworkCheck - Unable to get a network connection, skipping ping test");
                }
            }
            else
            {
                Logger.Info("NetworkCheck - Skipping because timeout is 0s");
            }

            // if connection failed try a reboot
            if (Timeout > 0 && !stable && RebootAllowed)
            {
                Logger.Info("NetworkCheck - Reboot needed");
                this.rebootNeeded = true;
            }
        }
    }
}
