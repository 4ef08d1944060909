/*
 * Takes a QuariZa device through an update. OnDeviceConnectedAsync opens the serial link and reads
 * version info, TransferFilesAsync copies archives to the device drive, and TriggerUpdateAsync
 * starts the install and turns the single reply into an UpdateCompletedArgs. comm holds the link
 * between these calls, so OnDeviceConnectedAsync must come first. The local-file checks build a
 * throwaway QuariZaFileUpdater and need no device.
 */
using EvvoLin;
using System;
using System.Threading.Tasks;

namespace TelnoVel
{
    /// <summary>
    /// Update strategy for the QuariZa protocol. StartUpdate blocks until the device reports the
    /// final result, and there are no progress events.
    /// </summary>
    public class QuariZaUpdateStrategy : IFirmwareUpdateStrategy
    {
        private readonly UpdaterConfig config;
        private QuariZaCommunicator comm;

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;
        public event EventHandler<int> UpdateProgress;

        public QuariZaUpdateStrategy(UpdaterConfig config)
        {
            this.config = config;
        }

        public bool FirmwareFilesPresent(string firmwareDir)
        {
            // The empty drive is never used here, because only the local directory is scanned.
            return new QuariZaFileUpdater("", firmwareDir).FirmwareFilesPresent;
        }

        public bool IsUpdateRequired(DeviceInfo deviceInfo, string firmwareDir)
        {
            // VersionData must hold a QuariZaVersionInfo, or the cast throws.
            return new QuariZaFileUpdater("", firmwareDir).IsUpdateRequired((QuariZaVersionInfo)deviceInfo.VersionData);
        }

        public async Task<DeviceInfo> OnDeviceConnectedAsync(string comPort)
        {
            // Closes any earlier port before opening the new one.
            comm?.Dispose();
            comm = new QuariZaCommunicator(comPort);

            RespInfoHwSw infoHwSw = await comm.GetInfoHwSw();
            // null means no info reply within 2 seconds, including when the device answered with
            // an error.
            if (infoHwSw == null)
                return null;

            QuariZaVersionInfo deviceVersion = QuariZaVersionInfo.FromHwSwInfo(infoHwSw);
            // The serial number is padded to six digits, so 42 shows as 000042. The app version
            // shows major.minor.build.
            return new DeviceInfo
            {
                StatusText = $"{config.ProductName} connected ({comPort})!" +
                    $"    SN {infoHwSw.Serialno.ToString().PadLeft(6, '0')} | APP {deviceVersion.AppVersion.Major}.{deviceVersion.AppVersion.Minor}.{deviceVersion.AppVersion.Build}" +
                    $", OS {deviceVersion.OSBuildDate}, FPGA {deviceVersion.FPGAVersion}",
                VersionData = deviceVersion
            };
        }

        public void OnDeviceDisconnected()
        {
            comm?.Dispose();
            comm = null;
        }

        public async Task TransferFilesAsync(DeviceInfo deviceInfo, string diskDrive, string firmwareDir, InstallLevel level)
        {
            var updater = new QuariZaFileUpdater(diskDrive, firmwareDir);
            // Re-raises copy progress with this strategy as the sender.
            updater.CopyProgress += (s, e) => CopyProgress?.Invoke(this, e);
            await updater.TransferFiles((QuariZaVersionInfo)deviceInfo.VersionData, level);
        }

        public async Task<UpdateCompletedArgs> TriggerUpdateAsync()
        {
            // Only 0 and 100 are ever reported, because this protocol sends no progress events.
            UpdateProgress?.Invoke(this, 0);
            var response = await comm.StartUpdate();
            if (response == null)
                return new UpdateCompletedArgs { Success = false, ErrorMessage = "Timeout waiting for device to respond" };

            if (response is RPCError err)
                return new UpdateCompletedArgs { Success = false, ErrorMessage = err.Message };

            // Any reply other than RPCError is taken as RespStartUpdate here.
            var respUpdate = (RespStartUpdate)response;
            bool success = respUpdate.Status == UpdateStatus.Successful;
            // 100 is reported whenever a reply came back, even when its status is not Successful.
            UpdateProgress?.Invoke(this, 100);
            return new UpdateCompletedArgs
            {
                Success = success,
                ErrorMessage = success ? null : $"[{respUpdate.Status}] {respUpdate.ErrorMessage}"
            };
        }

        public void Dispose()
        {
            OnDeviceDisconnected();
        }
    }

}
