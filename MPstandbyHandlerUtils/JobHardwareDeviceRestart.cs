/*
 * Defines a time-based job that disables one named hardware device, waits, enables it again and
 * asks for a reboot when that cycle does not fully succeed. The constructor sets defaults (empty
 * device, 3 second timeout) and descriptions. It then tries to offer the device names from
 * HardwareLib as combo box choices, and finally loads saved values from a file if one is given.
 * Run uses the HardwareDevice, Delay and Timeout values and sets rebootNeeded only when
 * RebootAllowed is true.
 */
using System;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// This job restarts a hardware device
    /// </summary>
    public class JobHardwareDeviceRestart : JobTimebased
    {
        #region fields

        /// <summary>
        /// Key of the HardwareDevice property
        /// </summary>
        public const string HARDWARE_DEVICE_KEY = "HardwareDevice";
        /// <summary>
        /// Job name
        /// </summary>
        public const string NAME = "HardwareDeviceRestart";
        /// <summary>
        /// Job id
        /// </summary>
        public const int ID = 141;

        #endregion

        #region properties

        /// <summary>
        /// The name of the hardware device
        /// </summary>
        public string HardwareDevice
        {
            get
            {
                // The entry exists because the constructor assigns HardwareDevice before anything
                // else reads it.
                return (string)properties[HARDWARE_DEVICE_KEY].Value;
            }
            set
            {
                // Null is turned into an empty string so that the Trim and GetTypeCode calls below
                // do not fail; the stored value is the trimmed string.
                if (value == null)
                {
                    value = "";
                }
                SetProperty(HARDWARE_DEVICE_KEY, new JobProperty(value.Trim(), value.GetTypeCode(), false));
            }
        }

        #endregion

        #region ctor

        /// <summary>
        /// Create a new hardware device restart job
        /// </summary>
        public JobHardwareDeviceRestart()
            : this(null)
        {}
        
        /// <summary>
        /// Create a new hardware device restart job and/or loads the job from a file
        /// </summary>
        /// <param name="file">File to load the job from, null if no file should be loaded</param>
        public JobHardwareDeviceRestart(string file)
            : base(NAME, ID)
        {
            // These assignments create the property entries that the Description lines below index
            // into, so they must come first.
            HardwareDevice = "";
            Timeout = 3;

            properties[HARDWARE_DEVICE_KEY].Description = "Name of the hardware device to be restarted";
            properties[TIMEOUT_KEY].Description = "Timeout between disabling and enabling the hardware device";

            // If the device list cannot be read, only a warning is logged and the property is left
            // without its list of choices and combo box setting.
            try
            {
                properties[HARDWARE_DEVICE_KEY].AvailabelValues = HardwareLib.GetAllDevices();
                properties[HARDWARE_DEVICE_KEY].GuiElemtent = JobProperty.GUI_Element.COMBO;
            }
            catch (Exception ex)
            {
                Logger.Warn("Job Hardware Device Restart - Error getting all device names: " + ex.Message);
            }

            // Loading comes after the defaults, so values from the file replace them.
            if (file != null)
            {
                Load(file);
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Nothing to do
        /// </summary>
        public override void PreparationsOnSuspend()
        {
            //nothing to do
        }
        /// <summary>
        /// Restarts the configured hardware device
        /// </summary>
        /// <param name="test">If this is a test run</param>
        public override void Run(bool test)
        {
            // A blank device name ends the job at once, without a restart attempt and without
            // requesting a reboot.
            if (HardwareDevice.Trim().Length == 0)
            {
                Logger.Info("HardwareDeviceRestart - Skipping hardware device restart, no device specified");
                return;
            }

            if (Delay > 0)
            {
                Logger.Info("Job Hardware Device Restart - Delaying for " + Delay + "s");
                Tools.Xsleep(Delay);
            }

            bool disabled = false, enabled = false, exceptionSet = false;
            Logger.Info("HardwareDeviceRestart - Trying to restart: " + HardwareDevice);

            string[] devices = new string[] { HardwareDevice };
            try
            {
                //stop
                disabled = HardwareLib.SetDeviceState(devices, false);
                // Enabling is attempted only when disabling succeeded, so a failed disable never
                // leads to an enable call.
                if (disabled)
                {
                    Logger.Info("HardwareDeviceRestart - Device successfully disabled: " + HardwareDevice);
                    if (Timeout > 0)
                    {
                        Logger.Info("HardwareDeviceRestart - Waiting " + Timeout + "s before trying to enable: " + HardwareDevice);
                        Tools.Xsleep(Timeout);
                    }

                    //start
                    enabled = HardwareLib.SetDeviceState(devices, true);
                    if (enabled)
                    {
                        Logger.Info("HardwareDeviceRestart - Device successfully enabled again: " + HardwareDevice);
                    }
                    else
                    {
                        Logger.Warn("HardwareDeviceRestart - Error enabling device: " + HardwareDevice);
                    }
                }
                else
                {
                    Logger.Warn("HardwareDeviceRestart - Error disabling device, enabling will be skipped: " + HardwareDevice);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn("HardwareDeviceRestart - Error restarting device " + HardwareDevice + ": " + ex.Message);
                exceptionSet = true;
            }

            // Only a run where disabling and enabling both return true and nothing throws avoids a
            // reboot request. For example, a successful disable followed by a failed enable leaves
            // enabled false, and an exception after disabling sets exceptionSet.
            if (!disabled || !enabled || exceptionSet)
            {
                if (RebootAllowed)
                {
                    Logger.Info("HardwareDeviceRestart - Reboot needed");
                    rebootNeeded = true;
                }
            }
        }

        #endregion
    }
}
