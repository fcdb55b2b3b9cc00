// STAND-IN: takes the place of the Windows device manager library (the device host) on machines
// without it. The devices are the lines of devices.txt beside the built programs; nothing is
// switched for real. A Windows build swaps this one file.
using System;
using System.Collections.Generic;
using System.IO;

namespace MPstandbyHandlerUtils
{
    /// <summary>
    /// Stand-in access to the hardware devices, listed in devices.txt
    /// </summary>
    public static class HardwareLib
    {
        /// <summary>
        /// Returns the names of all devices
        /// </summary>
        /// <returns>The lines of devices.txt that are not empty</returns>
        public static string[] GetAllDevices()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt");
            List<string> devices = new List<string>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length > 0)
                {
                    devices.Add(line.Trim());
                }
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Enables or disables the given devices
        /// </summary>
        /// <param name="devices">Names of the devices</param>
        /// <param name="enable">true to enable, false to disable</param>
        /// <returns>True if every device given is listed</returns>
        public static bool SetDeviceState(string[] devices, bool enable)
        {
            List<string> all = new List<string>(GetAllDevices());
            foreach (string device in devices)
            {
                if (!all.Contains(device))
                {
                    Logger.Warn("HardwareLib - Unknown device: " + device);
                    return false;
                }
            }
            foreach (string device in devices)
            {
                Logger.Info("HardwareLib - Device " + (enable ? "enabled" : "disabled") + ": " + device);
            }
            return true;
        }
    }
}
