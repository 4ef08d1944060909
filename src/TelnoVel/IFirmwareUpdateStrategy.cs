using System;
using System.Threading.Tasks;

namespace TelnoVel
{
    /// <summary>
    /// Protocol-specific steps: connect, check versions, copy files and trigger the update.
    /// </summary>
    public interface IFirmwareUpdateStrategy : IDisposable
    {
        event EventHandler<CopyFileProgressEventArgs> CopyProgress;
        event EventHandler<int> UpdateProgress;

        /// <summary>
        /// These can be called without a connected device, since they only look at local files.
        /// </summary>
        bool FirmwareFilesPresent(string firmwareDir);
        bool IsUpdateRequired(DeviceInfo deviceInfo, string firmwareDir);
        Task<DeviceInfo> OnDeviceConnectedAsync(string comPort);
        void OnDeviceDisconnected();
        Task TransferFilesAsync(DeviceInfo deviceInfo, string diskDrive, string firmwareDir, InstallLevel level);
        Task<UpdateCompletedArgs> TriggerUpdateAsync();
    }
}
