/*
 * Runs a QuariZa device end to end. DeviceDetector, built with a QuariZaCommunicator, finds the
 * port and drive. QuariZaUpdateStrategy then reads the versions, copies the archives and triggers
 * installation, and a second OnDeviceConnectedAsync confirms the new versions. QuariZaFileUpdater
 * is also used on its own against plain folders to check how a recovery archive is handled. Each
 * test that triggers an update connects first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TelnoVel;
using Xunit;

/// <summary>Detect and update a QuariZa device.</summary>
public class QuariZaDeviceTests
{
    static readonly UpdaterConfig Config = UpdaterConfig.Load();

    /// <summary>
    /// Installed holds the versions a device would report. Its app version 2.0.1 equals the app
    /// archive used in the recovery test.
    /// </summary>
    static readonly QuariZaVersionInfo Installed = new QuariZaVersionInfo { AppVersion = new Version(2, 0, 1), UpdaterVersion = new Version(1, 0, 0), OSBuildDate = 20250102 };

    /// <summary>
    /// Writes an archive whose content defaults to its own name, plus an .md5 file with the
    /// checksum, a space, the name and the version line, which is the layout QuariZaMD5File parses.
    /// </summary>
    static string Add(Firmware fw, string name, string version, string content = null) =>
        fw.Add(name, content ?? name, " " + name + "\n" + version);

    [Fact]
    public async Task Update_ConnectsTransfersAndInstalls()
    {
        using (var run = new DeviceRun(quariza: true))
        using (var fw = new Firmware())
        using (var strategy = new QuariZaUpdateStrategy(Config))
        {
            Add(fw, "quariza-app.tar.xz", "2.0.2");
            Add(fw, "quariza-nand.tar", "20250301");
            var copied = new List<CopyFileProgressEventArgs>();
            strategy.CopyProgress += (s, e) => copied.Add(e);
            var detector = new DeviceDetector(Config, port => new QuariZaCommunicator(port));
            Assert.True(await detector.Detect());
            DeviceInfo info = await strategy.OnDeviceConnectedAsync(detector.COMPort);
            Assert.Equal("RT3 connected (COM7)!    SN 000042 | APP 2.0.1, OS 20250102, FPGA 1.2.0", info.StatusText);

            // Another program reading the archive does not keep it from being copied.
            using (File.Open(Path.Combine(fw.Dir, "quariza-app.tar.xz"), FileMode.Open, FileAccess.Read, FileShare.Read))
                await strategy.TransferFilesAsync(info, detector.DiskDrive, fw.Dir, InstallLevel.UPDATE_OLDER_VERSION);
            UpdateCompletedArgs result = await strategy.TriggerUpdateAsync();

            // Every copy progress event is scaled to a maximum of 100, and the last event reaches
            // it.
            Assert.All(copied, e => Assert.Equal(100, e.MaxPercent));
            Assert.Equal(100, copied.Last().Percent);
            Assert.True(result.Success, result.ErrorMessage);
            // Both archives and their .md5 files land in the device update folder, since app 2.0.2
            // and OS 20250301 are both newer than the 2.0.1 and 20250102 the device reported.
            Assert.Equal(new[] { "quariza-app.tar.xz", "quariza-app.tar.xz.md5", "quariza-nand.tar", "quariza-nand.tar.md5" }, run.Drive.Files(QuariZaFileUpdater.DEVICE_UPDATE_DIR));
            // Reconnecting reads the versions again, and they show that the installed archives
            // took effect.
            info = await strategy.OnDeviceConnectedAsync(detector.COMPort);
            Assert.EndsWith("APP 2.0.2, OS 20250301, FPGA 1.2.0", info.StatusText);
        }
    }

    [Fact]
    public async Task TransferFiles_WithTheRecoveryArchive_AddsTheAppAndRenames()
    {
        using (var drive = new Firmware())
        using (var fw = new Firmware())
        {
            Add(fw, "quariza-app.tar.xz", "2.0.1");
            string recovery = Add(fw, "quariza-recovery.tar.xz", "1.1.0");

            // When a recovery archive is present, the app archive is copied under a leading
            // underscore and the recovery archive's content takes the quariza-app.tar.xz name.
            // This happens even though the app version equals the installed 2.0.1.
            await new QuariZaFileUpdater(drive.Dir, fw.Dir).TransferFiles(Installed);

            Assert.Equal(new[] { "_quariza-app.tar.xz", "_quariza-app.tar.xz.md5", "quariza-app.tar.xz", "quariza-app.tar.xz.md5" }, drive.Files(QuariZaFileUpdater.DEVICE_UPDATE_DIR));
            Assert.Equal(File.ReadAllText(recovery), File.ReadAllText(Path.Combine(drive.Dir, QuariZaFileUpdater.DEVICE_UPDATE_DIR, "quariza-app.tar.xz")));
        }
    }

    [Fact]
    public async Task TransferFiles_WithTheRecoveryArchiveButNoApp_Throws()
    {
        using (var drive = new Firmware())
        using (var fw = new Firmware())
        {
            Add(fw, "quariza-recovery.tar.xz", "1.1.0");

            // A recovery archive needs an app archive beside it. Without one the transfer throws,
            // even at FULL_UPDATE.
            var exc = await Assert.ThrowsAsync<UpdaterException>(() => new QuariZaFileUpdater(drive.Dir, fw.Dir).TransferFiles(Installed, InstallLevel.FULL_UPDATE));
            Assert.Equal("No QuariZa application archive found", exc.Message);
        }
    }

    [Fact]
    public async Task TriggerUpdate_FailsWithTheDevicesError()
    {
        using (var run = new DeviceRun(quariza: true))
        using (var strategy = new QuariZaUpdateStrategy(Config))
        {
            // The file with a mismatched checksum goes straight onto the device drive and skips
            // the transfer checks, so the error comes from the device itself.
            run.Drive.Add(Path.Combine(QuariZaFileUpdater.DEVICE_UPDATE_DIR, "quariza-app.tar.xz"), "app", " quariza-app.tar.xz\n2.0.2", badChecksum: true);
            var detector = new DeviceDetector(Config, port => new QuariZaCommunicator(port));
            await detector.Detect();
            await strategy.OnDeviceConnectedAsync(detector.COMPort);

            UpdateCompletedArgs result = await strategy.TriggerUpdateAsync();

            Assert.False(result.Success);
            // The device's message is passed through with its bracketed tag.
            Assert.Equal("[Error] Checksum error: quariza-app.tar.xz", result.ErrorMessage);
        }
    }
}
