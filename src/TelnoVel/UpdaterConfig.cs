using System;
using System.Configuration;

namespace TelnoVel
{
    public class UpdaterConfig
    {
        // Display name of the device
        public string ProductName { get; private set; }

        // Directory that holds the firmware files
        public string FwPath { get; private set; }

        // Disk drive names of the device, separated by ';' in the configuration
        public string[] UsbDiskDriveNames { get; private set; }

        // Device ID of the USB composite device
        public string UsbCompositeDeviceID { get; private set; }

        // Device ID of the COM port
        public string UsbComPortDeviceID { get; private set; }

        // Device ID of the application-mode COM port, empty if not configured
        public string AppModeComPortDeviceID { get; private set; }

        // Expected hostname prefix of the device
        public string DeviceHostnamePrefix { get; private set; }

        // Protocol implementation to use: "RT3" or "QuariZa"
        public string DeviceProtocol { get; private set; }

        /// <summary>
        /// Reads the settings from the application configuration. Only the USB disk drive names and
        /// the COM port device ID are required.
        /// </summary>
        public static UpdaterConfig Load()
        {
            return new UpdaterConfig
            {
                ProductName = AppSetting("ProductName", "Device"),
                FwPath = AppSetting("FwPath", string.Empty),
                UsbDiskDriveNames = RequiredAppSetting("UsbDiskDriveName").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries),
                UsbCompositeDeviceID = AppSetting("UsbCompositeDeviceID", string.Empty),
                UsbComPortDeviceID = RequiredAppSetting("UsbComPortDeviceID"),
                AppModeComPortDeviceID = AppSetting("AppModeComPortDeviceID", string.Empty),
                DeviceHostnamePrefix = AppSetting("DeviceHostnamePrefix", string.Empty),
                DeviceProtocol = AppSetting("DeviceProtocol", "RT3"),
            };
        }

        private static string AppSetting(string key, string defaultValue)
        {
            // A key that is present but empty keeps its empty value and does not fall back to the
            // default.
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        private static string RequiredAppSetting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            // An empty value counts as missing as well.
            if (string.IsNullOrEmpty(value))
                throw new ConfigurationErrorsException($"Required config key '{key}' is missing or empty");
            return value;
        }
    }
}
