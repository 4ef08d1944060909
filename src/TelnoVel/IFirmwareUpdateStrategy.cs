using System;

namespace TelnoVel
{
    /// <summary>
    /// Communicates with an interval timer via COM port to execute higher level actions.
    /// Protocol-specific steps: connect, check versions, copy files and trigger the update.
    /// </summary>
    public interface IFirmwareUpdateStrategy : IDisposable
    {
        /// <summary>
        /// Progress while firmware files are copied to the device.
        /// </summary>
        event EventHandler<CopyFileProgressEventArgs> CopyProgress;
        /// <summary>
        /// Progress while the device installs the update.
        /// </summary>
        event EventHandler<int> UpdateProgress;

        /// <summary>
        /// Check if a device is connected and ready to transfer and install firmware files.
        /// The manufacturer of the device is verified and the device info is read.
        /// </summary>
        /// <param name="comPort">The serial port name, e.g. "COM10"</param>
        /// <returns>The device's basic properties.</returns>
        /// <exception cref="UpdaterException">Thrown when the device can't be identified</exception>
        System.Threading.Tasks.Task<DeviceInfo> OnDeviceConnectedAsync(string comPort);

        /// <summary>
        /// Copies all required firmware files to the device.
        /// </summary>
        /// <exception cref="UpdaterException">Thrown when there are no firmware files in the work directory or a checksum error occurred.</exception>
        System.Threading.Tasks.Task TransferFilesAsync(DeviceInfo deviceInfo, string diskDrive, string firmwareDir, InstallLevel level);

        // These can be called without a connected device, since they only look at local files.
        /// <summary>
        /// Checks if the firmware files that were transferred
        /// to the device are different from the installed ones.
        /// </summary>
        bool IsUpdateRequired(DeviceInfo deviceInfo, string firmwareDir);

        /// <summary>
        /// Checks if the files in the work directory can be updated on this device
        /// </summary>
        /// <param name="firmwareDir">The firmware directory. If empty it checks the default directory.</param>
        /// <returns>True if at least one firmware file is present</returns>
        bool FirmwareFilesPresent(string firmwareDir);

        /// <summary>
        /// Notifies the updater that the device was disconnected.
        /// </summary>
        void OnDeviceDisconnected();

        /// <summary>
        /// Triggers the updater firmware installation and returns if the update completed
        /// successfully. The updater may restart.
        /// </summary>
        /// <returns>True if the firmware update was successfully completed, false otherwise</returns>
        System.Threading.Tasks.Task<UpdateCompletedArgs> TriggerUpdateAsync();
    }
}
