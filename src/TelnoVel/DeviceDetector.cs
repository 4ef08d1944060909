/*
 * Polls Windows Management Instrumentation (WMI) to find out whether the device is attached, and
 * records where it was found in the public properties. Detect follows one of two paths. The first
 * is a serial port whose PNP ID marks app mode. The second is a chain: the composite USB device,
 * then a USB disk with a drive letter, then a serial port whose device answers a hostname query
 * through a communicator from the injected factory. After a success, later calls only re-check the
 * path that succeeded. Every WMI Get runs inside Task.Run so the awaiting caller is not blocked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Management;

namespace TelnoVel
{
    public class DeviceDetector
    {
        /// <summary>
        /// Result of the last Detect call; while true, the next call only re-checks the path that
        /// succeeded.
        /// </summary>
        public bool IsConnected { get; private set; }
        /// <summary>
        /// Logical disk name from Win32_LogicalDisk, such as "E:"; FindDiskDrive resets it to empty
        /// before searching, so it stays empty if no drive is found.
        /// </summary>
        public string DiskDrive { get; private set; }
        /// <summary>
        /// DeviceID of the matched serial port, such as "COM3", set by FindAppModeCOMPort or
        /// FindCOMPort.
        /// </summary>
        public string COMPort { get; private set; }
        /// <summary>
        /// True when the last full detection matched the app-mode port ID; it is only recomputed
        /// after a disconnect.
        /// </summary>
        public bool IsAppMode { get; private set; }

        private readonly UpdaterConfig config;
        /// <summary>
        /// Builds a communicator for a port name; FindCOMPort uses one per candidate port and
        /// disposes it after the hostname query.
        /// </summary>
        private readonly Func<string, IDeviceCommunicator> communicatorFactory;

        public DeviceDetector(UpdaterConfig config, Func<string, IDeviceCommunicator> communicatorFactory)
        {
            this.config = config;
            this.communicatorFactory = communicatorFactory;
            IsConnected = false;
        }

        /// <summary>
        /// Order matters: app mode is tried first, and each later step of the composite path runs
        /// only if the previous one succeeded.
        /// </summary>
        public async Task<bool> Detect()
        {
            if (IsConnected)
            {
                // Means that in the last check the device was connected, so skip drive detection and only verify the device is still present.
                if (IsAppMode)
                    IsConnected = await FindAppModeCOMPort();
                else
                    IsConnected = await FindCompositeDevice();
                return IsConnected;
            }

            IsAppMode = await FindAppModeCOMPort();
            if (IsAppMode)
            {
                return IsConnected = true;
            }

            // If this step fails, DiskDrive and COMPort keep whatever values they held before.
            IsConnected = await FindCompositeDevice();
            if (IsConnected)
            {
                IsConnected = await FindDiskDrive();
            }

            if (IsConnected)
            {
                IsConnected = await FindCOMPort();
            }
            return IsConnected;
        }

        private async Task<bool> FindCompositeDevice()
        {
            // An empty composite ID turns this check off and counts the device as present.
            if (string.IsNullOrEmpty(config.UsbCompositeDeviceID))
            {
                return true;
            }

            // The config value is used as a WQL LIKE pattern, so it may contain the % and _
            // wildcards.
            using (var qry = new ManagementObjectSearcher(String.Format("SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '{0}'", config.UsbCompositeDeviceID)))
                return await Task.Run(() => { using (var results = qry.Get()) return results.Count > 0; });
        }

        private async Task<bool> FindAppModeCOMPort()
        {
            // With no app-mode ID configured, app mode is never detected.
            if (string.IsNullOrEmpty(config.AppModeComPortDeviceID))
            {
                return false;
            }

            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_SerialPort"))
            using (var COMPorts = await Task.Run(() => { return searcher.Get(); }))
            foreach (ManagementObject COMPort in COMPorts.Cast<ManagementObject>())
            {
                // Prefix match on the PNP ID; the first matching port wins and its name is stored
                // in COMPort.
                if (COMPort["PNPDeviceID"].ToString().StartsWith(config.AppModeComPortDeviceID))
                {
                    this.COMPort = COMPort["DeviceID"].ToString();
                    return true;
                }
            }
            return false;
        }

        private async Task<bool> FindDiskDrive()
        {
            DiskDrive = string.Empty;
            // Only disks reporting a USB interface are considered.
            var diskQry = await Task.Run(() => { return new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'").Get(); });

            foreach (ManagementObject diskDrive in diskQry.Cast<ManagementObject>())
            {
                var pnpDeviceId = diskDrive["PNPDeviceID"].ToString();
                // A configured name must appear right after an '&' somewhere in the PNP ID.
                var isMatch = config.UsbDiskDriveNames.Any(name => pnpDeviceId.IndexOf("&"+name, 0) >= 0);
                if (isMatch)
                {
                    // Walks disk → partitions → logical disk; the first partition with a logical
                    // disk supplies the drive name.
                    var partitions = await Task.Run(() => { return new ManagementObjectSearcher(string.Format("Associators of {{Win32_DiskDrive.DeviceID='{0}'}} where AssocClass=Win32_DiskDriveToDiskPartition", diskDrive["DeviceID"])).Get(); });
                    foreach (ManagementObject partition in partitions.Cast<ManagementObject>())
                    {
                        var driveLetter = (await Task.Run(() => { return new ManagementObjectSearcher(string.Format("associators of {{Win32_DiskPartition.DeviceID='{0}'}} where AssocClass=Win32_LogicalDiskToPartition", partition["DeviceID"])).Get(); })).OfType<ManagementObject>().FirstOrDefault();
                        if (driveLetter != null)
                        {
                            DiskDrive = driveLetter["Name"].ToString();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private async Task<bool> FindCOMPort()
        {
            // Cleared first so that a failed search leaves it empty.
            COMPort = string.Empty;
            var portQry = await Task.Run(() => { return new ManagementObjectSearcher("SELECT * FROM Win32_SerialPort").Get(); });
            foreach (ManagementObject port in portQry.Cast<ManagementObject>())
            {
                // An empty UsbComPortDeviceID matches every port, because StartsWith("") is always
                // true.
                if (port["PNPDeviceID"].ToString().StartsWith(config.UsbComPortDeviceID))
                {
                    string portName = port["DeviceID"].ToString();

                    // Device found on a serial port.
                    // Check if it has the right hostname
                    try
                    {
                        using (IDeviceCommunicator comm = communicatorFactory.Invoke(portName))
                        {
                            // Any exception while opening the communicator or querying it is
                            // caught by the empty catch, and the loop moves on to the next
                            // matching port.
                            string hostname = await comm.GetHostnameAsync();

                            // With no prefix configured, any hostname is accepted; with the prefix
                            // "qz", "qz-01" passes but "ab-01" does not.
                            bool hostnameMatches = string.IsNullOrEmpty(config.DeviceHostnamePrefix) || (hostname?.StartsWith(config.DeviceHostnamePrefix) ?? false);
                            // A null hostname is rejected even when no prefix is set.
                            if (hostname != null && hostnameMatches)
                            {
                                COMPort = portName;
                                return true;
                            }
                        }
                    }
                    catch { }
                }
            }
            return false;
        }
    }
}
