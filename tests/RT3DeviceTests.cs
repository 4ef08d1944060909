/*
 * Tests detection and update of an RT3 device. DeviceDetector finds the COM port and disk drive,
 * and RT3UpdateStrategy reads versions with OnDeviceConnectedAsync, decides with IsUpdateRequired,
 * copies with TransferFilesAsync and installs with TriggerUpdateAsync. FileUpdater is also tested
 * alone against plain folders, to show which files each InstallLevel sends and how a bad checksum
 * is caught. DeviceRun supplies the device whose drive is inspected, and its settings can be
 * changed so detection fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TelnoVel;
using Xunit;

/// <summary>Detect and update an RT3 device, as MainForm joins the classes.</summary>
public class RT3DeviceTests
{
    static readonly UpdaterConfig Config = UpdaterConfig.Load();

    static DeviceDetector Detector() => new DeviceDetector(Config, port => new Communicator(port));

    /// <summary>
    /// Builds a firmware folder with three images. The disk image has no version lines, the system
    /// image carries app 5.5.0+17, TU 2.2.0 and OS build 202506011200, and the updater image
    /// carries 1.3.0.
    /// </summary>
    static Firmware NewFirmware()
    {
        var fw = new Firmware();
        fw.Add("diskimg.gz", "disk image");
        fw.Add("fwsystem", "system", "\napp:5.5.0+17\ntu:2.2.0\nbuild:202506011200");
        fw.Add("fwupdater", "updater", "\nupdater:1.3.0");
        return fw;
    }

    [Fact]
    public async Task Detect_FindsTheDeviceAndShowsItsStatus()
    {
        using (var run = new DeviceRun())
        using (var strategy = new RT3UpdateStrategy(Config))
        {
            var detector = Detector();
            Assert.True(await detector.Detect());
            // The device is found outside app mode, on the drive and port that DeviceRun provides.
            Assert.False(detector.IsAppMode);
            Assert.Equal(run.Drive.Dir, detector.DiskDrive);
            Assert.Equal("COM7", detector.COMPort);

            DeviceInfo info = await strategy.OnDeviceConnectedAsync(detector.COMPort);
            // The OS part shows the build date as yyyyMMdd-HHmm, so 2 January 2025 at 15:30
            // appears as 20250102-1530.
            Assert.Equal("RT3 connected (COM7)!    SN 000042 | APP 5.4.1, TU 2.1.0, OS 20250102-1530", info.StatusText);
        }
    }

    [Fact]
    public async Task Update_TransfersNewerFilesAndInstallsThem()
    {
        using (var run = new DeviceRun())
        using (var fw = NewFirmware())
        using (var strategy = new RT3UpdateStrategy(Config))
        {
            var copied = new List<CopyFileProgressEventArgs>();
            var progress = new List<int>();
            strategy.CopyProgress += (s, e) => copied.Add(e);
            strategy.UpdateProgress += (s, p) => progress.Add(p);
            var detector = Detector();
            await detector.Detect();
            DeviceInfo info = await strategy.OnDeviceConnectedAsync(detector.COMPort);
            // The device reports app 5.4.1, which is older than the 5.5.0 in fwsystem, so an
            // update is required.
            Assert.True(strategy.IsUpdateRequired(info, fw.Dir));

            // Another program reading the archive does not keep it from being copied.
            using (File.Open(Path.Combine(fw.Dir, "fwsystem"), FileMode.Open, FileAccess.Read, FileShare.Read))
                await strategy.TransferFilesAsync(info, detector.DiskDrive, fw.Dir, InstallLevel.UPDATE_OLDER_VERSION);
            UpdateCompletedArgs result = await strategy.TriggerUpdateAsync();

            // At UPDATE_OLDER_VERSION only fwsystem and its .md5 reach the update folder. The disk
            // image and the updater are left out.
            Assert.Equal(new[] { "fwsystem", "fwsystem.md5" }, run.Drive.Files(FileUpdater.DEVICE_UPDATE_DIR));
            Assert.All(copied, e => Assert.Equal(100, e.MaxPercent));
            Assert.Equal(100, copied.Last().Percent);
            Assert.True(result.Success, result.ErrorMessage);
            // The install reports progress that ends at 100.
            Assert.Equal(100, progress.Last());
            info = await strategy.OnDeviceConnectedAsync(detector.COMPort);
            Assert.EndsWith("APP 5.5.0, TU 2.2.0, OS 20250601-1200", info.StatusText);
            // After installing, the device versions match the firmware, so no further update is
            // required.
            Assert.False(strategy.IsUpdateRequired(info, fw.Dir));
        }
    }

    [Theory]
    [InlineData(InstallLevel.FULL_UPDATE, "diskimg.gz fwsystem fwupdater")]
    [InlineData(InstallLevel.SYSTEM_UPDATE, "diskimg.gz fwsystem")]
    [InlineData(InstallLevel.UPDATE_OLDER_VERSION, "fwsystem")]
    public async Task TransferFiles_SendsTheFilesOfEachLevel(InstallLevel level, string files)
    {
        using (var drive = new Firmware())
        using (var fw = NewFirmware())
        {
            // App 5.4.1 and TU 2.1.0 are older than the firmware's 5.5.0 and 2.2.0, while updater
            // 1.3.0 equals the firmware's updater.
            var device = new VersionInfo { AppVersion = new Version(5, 4, 1), TUVersion = new Version(2, 1, 0), UpdaterVersion = new Version(1, 3, 0) };
            // A stale disk image from an earlier transfer sits in the update folder. No expected
            // list holds an extra entry, and the UPDATE_OLDER_VERSION list has no diskimg.gz at
            // all, so the folder ends with only the files of the chosen level.
            drive.Add(Path.Combine(FileUpdater.DEVICE_UPDATE_DIR, "diskimg.gz"), "an earlier transfer's image");

            await new FileUpdater(drive.Dir, fw.Dir).TransferFiles(device, level);

            // Each named file is paired with its .md5 and the names are sorted, so 'fwsystem'
            // gives fwsystem, fwsystem.md5.
            var expected = files.Split(' ').SelectMany(f => new[] { f, f + ".md5" }).OrderBy(n => n);
            Assert.Equal(expected, drive.Files(FileUpdater.DEVICE_UPDATE_DIR));
        }
    }

    [Fact]
    public async Task TransferFiles_RejectsACopyWithAWrongChecksum()
    {
        using (var drive = new Firmware())
        using (var fw = new Firmware())
        {
            fw.Add("fwsystem", "system", "\napp:5.5.0\ntu:2.2.0", badChecksum: true);

            // The firmware's .md5 does not match the image, so the checked copy fails even with an
            // empty VersionInfo at FULL_UPDATE.
            var exc = await Assert.ThrowsAsync<UpdaterException>(() => new FileUpdater(drive.Dir, fw.Dir).TransferFiles(new VersionInfo(), InstallLevel.FULL_UPDATE));
            Assert.Equal("Copy 'fwsystem' failed: invalid checksum", exc.Message);
        }
    }

    [Fact]
    public async Task TriggerUpdate_FailsWithTheDevicesChecksumError()
    {
        using (var run = new DeviceRun())
        using (var strategy = new RT3UpdateStrategy(Config))
        {
            // The bad file goes directly onto the device drive, so the checksum error is reported
            // by the device under its own tag instead of by the transfer.
            run.Drive.Add(Path.Combine(FileUpdater.DEVICE_UPDATE_DIR, "fwsystem"), "system", "\napp:5.5.0", badChecksum: true);
            var detector = Detector();
            await detector.Detect();
            await strategy.OnDeviceConnectedAsync(detector.COMPort);

            UpdateCompletedArgs result = await strategy.TriggerUpdateAsync();

            Assert.False(result.Success);
            Assert.Equal("[UpdresChksum] Checksum error: fwsystem", result.ErrorMessage);
        }
    }

    [Theory]
    [InlineData("disk-id", @"USBSTOR\DISK&VEN_OTHER&PROD_UPDATER\0042")]
    [InlineData("hostname", "other-000042")]
    public async Task Detect_FailsWhenTheDiskOrHostnameDoesNotMatch(string setting, string value)
    {
        // DeviceRun gets either a disk id with a different vendor and product or a different
        // hostname. Either mismatch makes Detect return false.
        using (new DeviceRun(false, false, setting, value))
            Assert.False(await Detector().Detect());
    }
}
