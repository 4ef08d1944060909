/*
 * Holds the QuariZa side of device access: a serial communicator and a file updater.
 * QuariZaCommunicator sends framed protobuf requests and stores the reply in lastResponse, which
 * the request methods poll. It raises no events, so StartUpdate waits up to 600 seconds for the
 * final RespStartUpdate. QuariZaFileUpdater copies the chosen archives and their .md5 files to the
 * lowercase updater folder, verifies each and reports overall progress through CopyProgress. When
 * a recovery archive is sent, it also forces an app archive along and renames the files.
 */
using Google.Protobuf;
using EvvoLin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading.Tasks;

namespace TelnoVel
{
    public class QuariZaCommunicator : IDeviceCommunicator, IDisposable
    {
        private SerialPort serialPortUSB;
        /// <summary>
        /// Set by RecvFrame on the serial port's event thread and polled by WaitResponse. SendFrame
        /// clears it before each request.
        /// </summary>
        private IMessage lastResponse;
        /// <summary>
        /// StartUpdate waits this long, 600000 ms, because its reply carries the final update
        /// status.
        /// </summary>
        public int UPDATE_TIMEOUT_SECS = 600;
        private readonly FrameParser frameParser = new FrameParser();

        public QuariZaCommunicator(string comport)
        {
            serialPortUSB = new SerialPort(comport, 115200);
            serialPortUSB.DataReceived += SerialPortDataReceived;
            serialPortUSB.Open();
        }

        ~QuariZaCommunicator()
        {
            Dispose();
        }

        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Takes only the bytes buffered right now. frameParser keeps partial frames until the
            // rest arrives.
            int len = serialPortUSB.BytesToRead;
            byte[] buff = new byte[len];

            if (serialPortUSB.Read(buff, 0, len) > 0)
            {
                try
                {
                    foreach (FrameParser.Frame f in frameParser.AddBytes(buff))
                        RecvFrame(f.MsgType, f.Data);
                }
                catch
                {
                    // A parse error throws away the parser's partial data, so the next frame is
                    // read from a clean start.
                    frameParser.Reset();
                }
            }
        }

        private void SendFrame(string msgType, byte[] data)
        {
            // Cleared before the write so that a reply arriving at once is not wiped out
            // afterwards.
            lastResponse = null;

            byte[] frame = FrameParser.BuildFrame(msgType, data);
            serialPortUSB.Write(frame, 0, frame.Length);
        }

        private void RecvFrame(string type, byte[] data)
        {
            try
            {
                // Only these three types end a wait. Other frames and bad payloads are dropped
                // silently and show up as timeouts.
                if (type == "RespInfoHwSw")
                    lastResponse = RespInfoHwSw.Parser.ParseFrom(data);
                else if (type == "RespStartUpdate")
                    lastResponse = RespStartUpdate.Parser.ParseFrom(data);
                else if (type == "RPCError")
                    lastResponse = RPCError.Parser.ParseFrom(data);
            }
            catch (Exception) { }
        }

        private async Task<bool> WaitResponse(int timeout_ms)
        {
            var st = Stopwatch.StartNew();

            // Any stored reply ends the poll, which checks about every millisecond.
            while (st.ElapsedMilliseconds < timeout_ms && lastResponse == null)
                await Task.Delay(1);

            return (lastResponse != null);
        }

        public async Task<RespInfoHwSw> GetInfoHwSw()
        {
            SendFrame("GetInfoHwSw", new GetInfoHwSw().ToByteArray());
            // null on timeout, and also when the reply is an RPCError, because of the as cast.
            return await WaitResponse(2000) ? lastResponse as RespInfoHwSw : null;
        }

        public async Task<IMessage> StartUpdate()
        {
            SendFrame("StartUpdate", new StartUpdate().ToByteArray());
            // Yields a RespStartUpdate or an RPCError, or null after the timeout.
            return await WaitResponse(UPDATE_TIMEOUT_SECS * 1000) ? lastResponse : null;
        }

        public async Task<string> GetHostnameAsync()
        {
            var infoHwSw = await GetInfoHwSw();
            return infoHwSw?.Hostname; // will be null if result is error
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            try
            {
                // Errors during close are swallowed, so a repeated Dispose, such as from the
                // finalizer, does not throw.
                if (serialPortUSB.IsOpen)
                    serialPortUSB.Close();
                serialPortUSB.Dispose();
            }
            catch { }
        }
    }

    public class QuariZaFileUpdater
    {
        /// <summary>
        /// Lowercase folder name on the device drive, unlike FileUpdater's.
        /// </summary>
        public const string DEVICE_UPDATE_DIR = "updater";

        readonly private string drive;
        readonly private QuariZaFwFiles fwFiles;

        /// <summary>
        /// Grows by 200 per finished file. Divided by progressPercSteps, it gives the overall
        /// percentage.
        /// </summary>
        private int totalProgressPerc;
        private int progressPercSteps;

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;

        public QuariZaFileUpdater(string drive, string localDir)
        {
            this.drive = drive;
            this.fwFiles = new QuariZaFwFiles(localDir);
        }

        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
        private static extern bool FlushFileBuffers(IntPtr handle);

        private async Task CopyWithProgressReport(string srcFile, string destFile)
        {
            // Runs on the caller's context rather than in Task.Run. The loop exits only through
            // the break on a zero-byte read, which also keeps an empty file from dividing by zero
            // length.
            using (System.IO.FileStream src = new System.IO.FileStream(srcFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            using (System.IO.FileStream dst = new System.IO.FileStream(destFile, System.IO.FileMode.Create))
            {
                byte[] buf;
                do
                {
                    buf = new byte[1048576];
                    int bytesRead = await src.ReadAsync(buf, 0, buf.Length);
                    if (bytesRead == 0)
                        break;

                    await dst.WriteAsync(buf, 0, bytesRead);

                    if (CopyProgress != null)
                    {
                        // For example, with 2 files (4 steps), the first file done (200) and the
                        // second at 50% give 250/4 = 62.
                        var p = (totalProgressPerc + (int)((src.Position * 100.0) / src.Length)) / progressPercSteps;
                        CopyProgress(this, new CopyFileProgressEventArgs(p, 100));
                    }

                } while (buf.Length > 0);

                await FlushFileBuffersAsync(dst);
            }
        }
        private async Task FlushFileBuffersAsync(System.IO.FileStream stream)
        {
            await stream.FlushAsync();
            // Only the native FlushFileBuffers call runs on the thread pool. It pushes Windows'
            // cache to the drive, and a failure throws a Win32Exception with the last error code.
            await Task.Run(() =>
            {
                if (!FlushFileBuffers(stream.Handle))
                    throw new System.ComponentModel.Win32Exception(
                        System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                        $"FlushFileBuffers failed for { stream.Name }");
            });
        }

        public bool FirmwareFilesPresent
        {
            get
            {
                return (fwFiles.Files.Any(f => f.IsPresent));
            }
        }

        public bool IsUpdateRequired(QuariZaVersionInfo installedVersions)
        {
            return fwFiles.Files.Any(f => f.IsNewerThan(installedVersions));
        }

        private void CleanupUpdaterDirectory()
        {
            string deviceUpdaterDir = System.IO.Path.Combine(drive, DEVICE_UPDATE_DIR);
            // Removes only top-folder files whose names contain ".tar", which covers archives and
            // their .md5 files. Other files stay.
            var files = System.IO.Directory.EnumerateFiles(deviceUpdaterDir, "*.tar*");
            foreach (var file in files)
                System.IO.File.Delete(file);
        }
        private bool VerifyMD5(string destFile, string md5sum)
        {
            try
            {
                // Compares the lowercase hex hash of the copy on the drive with the sum from the
                // .md5. Any error gives false.
                using (var md5 = System.Security.Cryptography.MD5.Create())
                using (var file = System.IO.File.OpenRead(destFile))
                    return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "").ToLower() == md5sum;
            }
            catch
            {
                return false;
            }
        }

        private async Task CopyFirmwareFile(QuariZaFwFile file)
        {
            string dest = System.IO.Path.Combine(drive, DEVICE_UPDATE_DIR, file.DestFilename);
            await CopyWithProgressReport(file.FullPath, dest);

            // MD5Sum is checked against the written copy, and the .md5 is copied only after the
            // check passes.
            if (!VerifyMD5(dest, file.MD5Sum))
                throw new UpdaterException($"Copy '{file.Filename}' failed: invalid checksum");

            await CopyWithProgressReport(file.FullPath + ".md5", dest + ".md5");
        }

        public async Task TransferFiles(QuariZaVersionInfo installedVersions, InstallLevel installLevel = InstallLevel.UPDATE_OLDER_VERSION)
        {
            // Check if Updater subdirectory exists
            var deviceUpdaterDir = System.IO.Path.Combine(drive, DEVICE_UPDATE_DIR);
            if (!System.IO.Directory.Exists(deviceUpdaterDir))
                System.IO.Directory.CreateDirectory(deviceUpdaterDir);

            // Checked before cleanup, so device files stay when nothing local is present.
            if (!FirmwareFilesPresent)
                throw new UpdaterException("No firmware file found");

            List<QuariZaFwFile> transferFiles = new List<QuariZaFwFile>();
            foreach (var fwFile in fwFiles.Files)
            {
                if (fwFile.IsPresent)
                {
                    if (installLevel == InstallLevel.FULL_UPDATE)
                        transferFiles.Add(fwFile);
                    else
                    {
                        // SYSTEM_UPDATE takes every present file except RECOVERY, which it skips
                        // entirely. UPDATE_OLDER_VERSION takes only files newer than the device.
                        // Levels other than these and FULL_UPDATE take nothing.
                        if (installLevel == InstallLevel.SYSTEM_UPDATE && fwFile.FileType != QuariZaFwFile.FileTypeEnum.RECOVERY)
                            transferFiles.Add(fwFile);
                        else if (installLevel == InstallLevel.UPDATE_OLDER_VERSION && fwFile.IsNewerThan(installedVersions))
                            transferFiles.Add(fwFile);
                    }
                }
            }

            // When a recovery archive goes, every file's DestFilename on this updater's shared
            // file objects is changed below. The recovery archive lands as quariza-app.tar.xz and
            // every other file gets a leading underscore, so a.tar becomes _a.tar.
            if (transferFiles.Any(f => f.FileType == QuariZaFwFile.FileTypeEnum.RECOVERY))
            {
                // A recovery archive needs an app archive with it. The first present APP file is
                // added even if it is not newer, and without one the transfer fails before
                // anything is deleted.
                if (!transferFiles.Any(f => f.FileType == QuariZaFwFile.FileTypeEnum.APP))
                {
                    var newApp = fwFiles.FirstOrDefault(f => f.FileType == QuariZaFwFile.FileTypeEnum.APP && f.IsPresent);
                    if (newApp == null)
                        throw new UpdaterException("No QuariZa application archive found");

                    transferFiles.Add(newApp);
                }

                // Rename firmware file since it is extracted by recovery process
                foreach (var file in transferFiles)
                    file.DestFilename = (file.FileType == QuariZaFwFile.FileTypeEnum.RECOVERY) ? "quariza-app.tar.xz" : "_" + file.Filename;
            }

            CleanupUpdaterDirectory();

            totalProgressPerc = 0;
            // Counted after the recovery handling, so an added app archive also gets its two
            // steps.
            progressPercSteps = transferFiles.Count * 2; // 2 (md5) files per file
            foreach (var file in transferFiles)
            {
                try { await CopyFirmwareFile(file); }
                finally
                {
                    // Placed in finally so progress advances even when a copy fails, while the
                    // exception still stops the loop. With 2 files, this reports 200/4 = 50 and
                    // then 400/4 = 100.
                    totalProgressPerc += 200;
                    CopyProgress?.Invoke(this, new CopyFileProgressEventArgs(totalProgressPerc / progressPercSteps, 100));
                }
            }
        }
    }

}
