/*
 * Copies the chosen firmware files and their .md5 companions from a local directory to the Updater
 * folder on a device drive, and verifies each copy. TransferFiles picks files by install level and
 * installed versions, empties the target folder, then runs CopyFirmwareFile for each file: copy
 * with progress, MD5 check, then copy the .md5. totalProgressPerc and progressPercSteps are shared
 * with CopyWithProgressReport, so one instance should run one transfer at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace TelnoVel
{
    public class FileUpdater
    {
        public const string DEVICE_UPDATE_DIR = "Updater";

        readonly private string drive;
        readonly private FwFiles fwFiles;

        /// <summary>
        /// Grows by 200 after each finished file. Divided by progressPercSteps, it gives the
        /// overall 0 to 100 value.
        /// </summary>
        private int totalProgressPerc;
        private int progressPercSteps;

        const int bufferSize = 1048576; // 1 Mbyte

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;

        public FileUpdater(string drive, string localDir)
        {
            this.drive = drive;
            this.fwFiles = new FwFiles(localDir);
        }

        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
        private static extern bool FlushFileBuffers(IntPtr handle);

        private Task CopyWithProgressReport(string srcFile, string destFile)
        {
            // The copy runs on the thread pool, so CopyProgress handlers are raised from that
            // thread.
            return Task.Run(async () =>
            {
                using (FileStream src = new FileStream(srcFile, FileMode.Open, FileAccess.Read))
                using (FileStream dst = new FileStream(destFile, FileMode.Create))
                {
                    byte[] buf;
                    do
                    {
                        // A new 1 MiB buffer is made each pass. The loop ends only through the
                        // break on a zero-byte read.
                        buf = new byte[bufferSize];
                        int bytesRead = await src.ReadAsync(buf, 0, buf.Length);
                        // Breaking before the progress step keeps an empty source file from
                        // dividing by its zero length.
                        if (bytesRead == 0) break;

                        await dst.WriteAsync(buf, 0, bytesRead);

                        if (CopyProgress != null)
                        {
                            // For example, with 3 files there are 6 steps. Finishing file 1 (100)
                            // plus file 2 at 40% gives (200+40)/6 = 40 out of a MaxPercent of 100.
                            var p = (totalProgressPerc + (int)((src.Position * 100.0) / src.Length)) / progressPercSteps;
                            CopyProgress(this, new CopyFileProgressEventArgs(p, 100));
                        }

                    }
                    while (buf.Length > 0);

                    await FlushFileBuffersAsync(dst);
                }
            });
        }
        private Task FlushFileBuffersAsync(FileStream stream)
        {
            return Task.Run(async () =>
            {
                await stream.FlushAsync();
                // FlushAsync only hands the stream's buffer to the OS. The Win32 call asks Windows
                // to write its cache to the drive, and a failure throws a Win32Exception with the
                // last error code.
                if(!FlushFileBuffers(stream.Handle))
                {
                    throw new System.ComponentModel.Win32Exception(
                    System.Runtime.InteropServices.Marshal.GetLastWin32Error(),
                    $"FlushFileBuffers failed for { stream.Name }");
                }
            });
        }

        private void CleanupUpdaterDirectory()
        {
            string deviceUpdaterDir = Path.Combine(drive, DEVICE_UPDATE_DIR);

            // cleanup old firmware files
            var files = Directory.EnumerateFiles(deviceUpdaterDir, "*.*");
            // Deletes every file in the top folder only, so nothing from an earlier transfer sits
            // beside the new files.
            foreach (var file in files)
                File.Delete(file);
        }

        /// <returns>True if one or more firmware files are present</returns>
        public bool FirmwareFilesPresent
        {
            get
            {
                return (fwFiles.Files.Any(f => f.IsPresent));
            }
        }

        /// <summary>
        /// Checks if firmfiles are present and newer than the device's installed version
        /// </summary>
        /// <param name="installedVersions">The device's version that should be checked</param>
        /// <returns>True if a firmware file is present and newer</returns>
        public bool IsUpdateRequired(VersionInfo installedVersions)
        {
            return fwFiles.Files.Any(f => f.IsNewerThan(installedVersions));
        }

        private bool VerifyMD5(string destFile, string md5sum)
        {
            try
            {
                // Hashes the copy on the drive and compares its lowercase hex with the sum from
                // the local .md5, so the stored sum must be lowercase to match. Any I/O error
                // yields false.
                using (var md5 = MD5.Create())
                using (var file = File.OpenRead(destFile))
                    return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "").ToLower() == md5sum;
            }
            catch
            {
                return false;
            }
        }

        private async Task CopyFirmwareFile(FwFile file)
        {
            // Copy file
            string destFile = Path.Combine(drive, DEVICE_UPDATE_DIR, file.DestFilename);
            await CopyWithProgressReport(file.FullPath, destFile);

            // The check runs on the written copy, so a bad write to the device is caught. The .md5
            // is copied only after the image passes.
            if (!VerifyMD5(destFile, file.MD5Info.MD5))
                throw new UpdaterException($"Copy '{file.Filename}' failed: invalid checksum");

            // Copy MD5
            await CopyWithProgressReport(file.FullPath + ".md5", destFile + ".md5");
        }

        public async Task TransferFiles(VersionInfo installedVersions, InstallLevel installLevel = InstallLevel.UPDATE_OLDER_VERSION)
        {
            // Check if Updater subdirectory exists
            string deviceUpdaterDir = Path.Combine(drive, DEVICE_UPDATE_DIR);
            // Created before CleanupUpdaterDirectory, which would throw on a missing folder.
            if (!Directory.Exists(deviceUpdaterDir))
                Directory.CreateDirectory(deviceUpdaterDir);

            // Thrown before cleanup, so files already on the device stay when there is nothing
            // local to send.
            if (!FirmwareFilesPresent)
                throw new UpdaterException("No firmware file found");

            var transferFiles = new List<FwFile>();
            foreach (var fwFile in fwFiles)
            {
                if (fwFile.IsPresent)
                {
                    if (installLevel == InstallLevel.FULL_UPDATE)
                        transferFiles.Add(fwFile);
                    else
                    {
                        // SYSTEM_UPDATE takes every present file except FWUPDATER. An updater file
                        // then goes, like every file at other levels, only if IsNewerThan agrees.
                        // For example, SYSTEM_UPDATE with an updater of the same version sends
                        // only the disk image and the system file.
                        if (installLevel == InstallLevel.SYSTEM_UPDATE && fwFile.FileType != FwFile.FileTypeEnum.FWUPDATER)
                            transferFiles.Add(fwFile);
                        else
                        {
                            if (fwFile.IsNewerThan(installedVersions))
                                transferFiles.Add(fwFile);
                        }
                    }
                }
            }

            // Cleanup old firmware files
            CleanupUpdaterDirectory();

            // Transfer files
            totalProgressPerc = 0;
            // Two steps per file, so 3 files give 6. With no file chosen, the loop below never
            // runs.
            progressPercSteps = transferFiles.Count * 2; // 2 (md5) files per file
            foreach (var file in transferFiles)
            {
                try { await CopyFirmwareFile(file); }
                finally
                {
                    // Placed in finally so progress still advances when a copy throws, while the
                    // exception still ends the transfer. With 3 files, the first reports 200/6 =
                    // 33 and the last 600/6 = 100.
                    totalProgressPerc += 200;
                    CopyProgress?.Invoke(this, new CopyFileProgressEventArgs(totalProgressPerc / progressPercSteps, 100));
                }
            }
        }
    }
}
