using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Linq;

namespace TelnoVel
{
    /// <summary>
    /// Copies chosen firmware files into the update folder on the device drive, reporting progress
    /// across all files.
    /// </summary>
    public class FileUpdater
    {
        public const string DEVICE_UPDATE_DIR = "update";

        public event EventHandler<CopyFileProgressEventArgs> CopyProgress;

        private string drive;
        private FwFiles fwFiles;
        private int totalProgressPerc;
        private int progressPercSteps;

        [DllImport("kernel32", EntryPoint = "FlushFileBuffers", SetLastError = true)]
        static extern bool FlushFileBuffers(IntPtr handle);

        public FileUpdater(string drive, string localDir)
        {
            this.drive = drive;
            this.fwFiles = new FwFiles(localDir);
        }

        private async Task CopyWithProgressReport(string srcFile, string destFile)
        {
            using (var src = new FileStream(srcFile, FileMode.Open))
            using (var dst = new FileStream(destFile, FileMode.Create))
            {
                while (true)
                {
                    const int bufSize = 0x100000;
                    byte[] buf = new byte[bufSize];
                    int read = await src.ReadAsync(buf, 0, bufSize);

                    if (read == 0)
                        break;

                    await dst.WriteAsync(buf, 0, read);
                    if (CopyProgress != null)
                    {
                        // Reported value is (completed hundredths + current file percent) / steps;
                        // e.g. 2 files, second file 50% done: (200 + 50) / 4 = 62, against a total
                        // of 400.
                        int v = (totalProgressPerc + (int) ((double) src.Position * 100 / src.Length)) / progressPercSteps;
                        CopyProgress(this, new CopyFileProgressEventArgs(v, progressPercSteps * 100));
                    }
                }

                // Data must reach the device's disk before the checksum is read back and before
                // installation is triggered.
                await FlushFileBuffersAsync(dst);
            }
        }

        private async Task FlushFileBuffersAsync(FileStream stream)
        {
            // Empties the managed buffer first; the native flush only covers data already handed
            // to the OS.
            await stream.FlushAsync();
            await Task.Run(() =>
            {
                // Blocking Win32 call, run on a worker thread so the caller stays responsive.
                if (!FlushFileBuffers(stream.Handle))
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "FlushFileBuffers failed for " + stream.Name);
            });
        }

        private void CleanupUpdaterDirectory()
        {
            foreach (var f in Directory.EnumerateFiles(Path.Combine(drive, DEVICE_UPDATE_DIR), "*.*"))
                File.Delete(f);
        }

        private bool VerifyMD5(string destFile, string md5sum)
        {
            try
            {
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(destFile))
                return (BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower() == md5sum);
            }
            catch { return false; }
        }

        private async Task CopyFirmwareFile(FwFile file)
        {
            string destFile = Path.Combine(drive, DEVICE_UPDATE_DIR, file.DestFilename);

            await CopyWithProgressReport(file.FullPath, destFile);

            // check the copied file
            if (!VerifyMD5(destFile, file.MD5Info.MD5))
            {
                throw new UpdaterException($"Copy '{file.Filename}' failed: invalid checksum", null);
            }

            // copy the md5 file
            await CopyWithProgressReport(file.FullPath + ".md5", destFile + ".md5");
        }


        /// <returns>True if one or more firmware files are present</returns>
        public bool FirmwareFilesPresent => fwFiles.Files.Any(f => f.IsPresent);

        /// <summary>
        /// Checks if firmfiles are present and newer than the device's installed version
        /// </summary>
        /// <param name="installedVersions">The device's version that should be checked</param>
        /// <returns>True if a firmware file is present and newer</returns>
        public bool IsUpdateRequired(VersionInfo installedVersions) => fwFiles.Files.Any(f => f.IsNewerThan(installedVersions));


        public async Task TransferFiles(
            VersionInfo installedVersions,
            InstallLevel installLevel = InstallLevel.UPDATE_OLDER_VERSION)
        {
            var updateDir = Path.Combine(drive, DEVICE_UPDATE_DIR);
            // Creates the folder before cleanup, so enumerating it cannot fail for a missing
            // directory.
            if (!Directory.Exists(updateDir))
            {
                Directory.CreateDirectory(updateDir);
            }

            if (!FirmwareFilesPresent)
            {
                throw new UpdaterException("No firmware file found", null);
            }

            List<FwFile> transferFiles = new List<FwFile>();
            foreach (var file in fwFiles.Files)
            {
                if (!file.IsPresent)
                    continue;

                // FULL_UPDATE sends every present file except VOICE; installedVersions is only
                // used for UPDATE_OLDER_VERSION.
                if (installLevel == InstallLevel.FULL_UPDATE && file.FileType != FwFile.FileTypeEnum.VOICE)
                {
                    transferFiles.Add(file);
                }
                else if (
                    installLevel == InstallLevel.SYSTEM_UPDATE &&
                    file.FileType == FwFile.FileTypeEnum.FWSYSTEM)
                {
                    transferFiles.Add(file);
                }
                else if (
                    installLevel == InstallLevel.UPDATE_OLDER_VERSION &&
                    file.IsNewerThan(installedVersions))
                {
                    transferFiles.Add(file);
                }
            }

            // Clears the update folder only after the file list is built, so no firmware files
            // means nothing is deleted.
            CleanupUpdaterDirectory();
            totalProgressPerc = 0;
            // Progress is counted in hundredths of a step; each file takes two steps, so with 3
            // files the total is 600 and each file adds 200.
            progressPercSteps = transferFiles.Count * 2;
            foreach (var file in transferFiles)
            {
                try
                {
                    await CopyFirmwareFile(file);
                }
                finally
                {
                    // Runs in finally so the bar still advances by a whole file when a copy
                    // throws; the exception still ends the loop.
                    totalProgressPerc += 200;
                    // Divides by progressPercSteps like the per-chunk report, so the value stays
                    // on the same scale as the in-copy updates.
                    CopyProgress?.Invoke(this, new CopyFileProgressEventArgs(totalProgressPerc / progressPercSteps, progressPercSteps * 100));
                }
            }
        }
    }
}
