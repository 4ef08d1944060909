/*
 * Takes an RT3 device through an update using Communicator, FileUpdater and VersionInfo.
 * OnDeviceConnectedAsync opens the serial link and reads version info into a DeviceInfo, and
 * TransferFilesAsync copies firmware files to the device drive. TriggerUpdateAsync starts the
 * install, passes on progress events and waits for the device's result event. comm holds the open
 * link between calls, so a device must be connected before triggering. The local-file checks need
 * no device.
 */
using System;
using System.Threading.Tasks;
using Updater;

namespace TelnoVel
{
    public class RT3UpdateStrategy : IFirmwareUpdateStrategy
    {
        private readonly UpdaterConfig config;
        private Communicator comm;

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;
        public event EventHandler<int> UpdateProgress;

        public RT3UpdateStrategy(UpdaterConfig config)
        {
            this.config = config;
        }

        public bool FirmwareFilesPresent(string firmwareDir)
        {
            // The empty drive is never touched, because only the local directory is scanned.
            return new FileUpdater("", firmwareDir).FirmwareFilesPresent;
        }

        public bool IsUpdateRequired(DeviceInfo deviceInfo, string firmwareDir)
        {
            // VersionData must hold a VersionInfo here, not a QuariZaVersionInfo.
            return new FileUpdater("", firmwareDir).IsUpdateRequired((VersionInfo)deviceInfo.VersionData);
        }

        public async Task<DeviceInfo> OnDeviceConnectedAsync(string comPort)
        {
            comm?.Dispose();
            comm = new Communicator(comPort);

            RespInfoHwSw infoHwSw = await comm.GetInfoHwSw();
            if (infoHwSw == null)
                return null;

            VersionInfo deviceVersion = VersionInfo.FromHwSwInfo(infoHwSw);
            // The serial number is padded to six digits. App and TU show major.minor.build, and
            // the OS date shows as yyyyMMdd-HHmm.
            return new DeviceInfo
            {
                StatusText = $"{config.ProductName} connected ({comPort})!" +
                    $"    SN {infoHwSw.Serialno.ToString().PadLeft(6, '0')} | APP {deviceVersion.AppVersion.Major}.{deviceVersion.AppVersion.Minor}.{deviceVersion.AppVersion.Build}" +
                    $", TU {deviceVersion.TUVersion.Major}.{deviceVersion.TUVersion.Minor}.{deviceVersion.TUVersion.Build}" +
                    $", OS {deviceVersion.OSBuildDate.ToString("yyyyMMdd-HHmm")}",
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
            var updater = new FileUpdater(diskDrive, firmwareDir);
            // Forwards copy progress with this strategy as the sender.
            updater.CopyProgress += (s, e) => CopyProgress?.Invoke(this, e);
            await updater.TransferFiles((VersionInfo)deviceInfo.VersionData, level);
        }

        public async Task<UpdateCompletedArgs> TriggerUpdateAsync()
        {
            // Completed by respReceived once the device sends its final result.
            var tcs = new TaskCompletionSource<UpdateCompletedArgs>();

            void respReceived(object s, EventArgsUpdateEvent<EvtUpdateResult> e)
            {
                // The handlers remove themselves, so a later update on the same link does not
                // reach this finished task.
                comm.UpdateResult -= respReceived;
                comm.UpdateInProgress -= progressReceived;

                var success = e.Event.Result == UpdateResult.UpdresSuccess;
                tcs.TrySetResult(new UpdateCompletedArgs
                {
                    Success = success,
                    ErrorMessage = success ? null : $"[{e.Event.Result}] {e.Event.ErrMsg}"
                });
            }

            void progressReceived(object s, EventArgsUpdateEvent<EvtUpdateInProgress> e)
            {
                // Raised on the serial port's event thread, so UpdateProgress handlers run there
                // too.
                UpdateProgress?.Invoke(this, (int)e.Event.Progress);
            }

            // Subscribed before StartUpdate so that a result event arriving right after the
            // acknowledgement is not missed.
            comm.UpdateResult += respReceived;
            comm.UpdateInProgress += progressReceived;

            var response = await comm.StartUpdate();
            if (response == null)
            {
                // After a timeout or error no result event is awaited, so both handlers are
                // removed before returning.
                comm.UpdateResult -= respReceived;
                comm.UpdateInProgress -= progressReceived;
                return new UpdateCompletedArgs { Success = false, ErrorMessage = "Timeout waiting for device to respond" };
            }

            if (response is RPCError err)
            {
                comm.UpdateResult -= respReceived;
                comm.UpdateInProgress -= progressReceived;
                return new UpdateCompletedArgs { Success = false, ErrorMessage = err.Message };
            }

            // This wait has no timeout of its own and ends only when an update result event
            // arrives.
            return await tcs.Task;
        }

        public void Dispose()
        {
            OnDeviceDisconnected();
        }
    }
}
