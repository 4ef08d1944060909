/*
 * Checks FwFile.IsNewerThan for RT3 firmware and QuariZaFwFile.IsNewerThan for QuariZa firmware
 * against fixed device versions. Each case writes an archive whose .md5 file holds its checksum
 * and version text, has a new file object look it up in that folder, and then compares. A file
 * that was never written is never newer.
 */
using System;
using TelnoVel;
using Xunit;

public class FwFileTests
{
    static readonly VersionInfo Device = new VersionInfo
    {
        AppVersion = new Version(5, 4, 1),
        TUVersion = new Version(2, 1, 0),
        UpdaterVersion = new Version(1, 3, 0),
        OSBuildDate = new DateTime(2025, 1, 2, 15, 30, 0),
    };

    /// <summary>
    /// The archive's .md5 text is its checksum followed by md5Text, and Lookup reads it from the
    /// same folder the file was created for.
    /// </summary>
    static FwFile Lookup(Firmware fw, FwFile.FileTypeEnum type, string name, string md5Text)
    {
        fw.Add(name, "image", md5Text);
        var file = new FwFile(type, fw.Dir, name);
        file.Lookup(fw.Dir);
        return file;
    }

    /// <summary>
    /// The first row equals the device in every part, so it is not newer. Each of the other rows
    /// raises one part by one step; for example, build 202501021531 is one minute after 15:30.
    /// </summary>
    [Theory]
    [InlineData("\napp:5.4.1\ntu:2.1.0\nbuild:202501021530", false)]
    [InlineData("\napp:5.4.2\ntu:2.1.0\nbuild:202501021530", true)]
    [InlineData("\napp:5.4.1\ntu:2.2.0\nbuild:202501021530", true)]
    [InlineData("\napp:5.4.1\ntu:2.1.0\nbuild:202501021531", true)]
    public void FwSystem_IsNewerWhenAnyPartIsHigher(string md5Text, bool newer)
    {
        using (var fw = new Firmware())
            Assert.Equal(newer, Lookup(fw, FwFile.FileTypeEnum.FWSYSTEM, "fwsystem", md5Text).IsNewerThan(Device));
    }

    [Fact]
    public void FwUpdaterComparesTheUpdaterVersion_DiskImageIsNeverNewer()
    {
        // All cases share one folder, so the second fwupdater write replaces the first archive and
        // its .md5 file.
        using (var fw = new Firmware())
        {
            // Updater 1.4.0 beats the device's 1.3.0, while an equal 1.3.0 does not. A disk image
            // is not newer even with app 9.9.9.
            Assert.True(Lookup(fw, FwFile.FileTypeEnum.FWUPDATER, "fwupdater", "\nupdater:1.4.0").IsNewerThan(Device));
            Assert.False(Lookup(fw, FwFile.FileTypeEnum.FWUPDATER, "fwupdater", "\nupdater:1.3.0").IsNewerThan(Device));
            Assert.False(Lookup(fw, FwFile.FileTypeEnum.DISKIMAGE, "diskimg.gz", "\napp:9.9.9").IsNewerThan(Device));
            Assert.False(new FwFile(FwFile.FileTypeEnum.FWUPDATER, fw.Dir, "absent").IsNewerThan(Device));
        }
    }

    [Fact]
    public void QuariZaFwFile_ComparesByType()
    {
        // For QuariZa, the OS version is a plain build number compared as a number.
        var device = new QuariZaVersionInfo { AppVersion = new Version(2, 0, 1), UpdaterVersion = new Version(1, 0, 0), OSBuildDate = 20250102 };
        using (var fw = new Firmware())
        {
            QuariZaFwFile Lookup(QuariZaFwFile.FileTypeEnum type, string name, string version)
            {
                // The QuariZa .md5 text is the checksum, a space, the archive name, a newline and
                // then the version.
                fw.Add(name, "image", " " + name + "\n" + version);
                var file = new QuariZaFwFile(type, fw.Dir, name);
                file.Lookup(fw.Dir);
                return file;
            }

            Assert.True(Lookup(QuariZaFwFile.FileTypeEnum.APP, "quariza-app.tar.xz", "2.0.2").IsNewerThan(device));
            Assert.False(Lookup(QuariZaFwFile.FileTypeEnum.APP, "quariza-app.tar.xz", "2.0.1").IsNewerThan(device));
            // Build 20250103 is newer than the device's 20250102, while an equal build is not.
            Assert.True(Lookup(QuariZaFwFile.FileTypeEnum.OS, "quariza-nand.tar", "20250103").IsNewerThan(device));
            Assert.False(Lookup(QuariZaFwFile.FileTypeEnum.OS, "quariza-nand.tar", "20250102").IsNewerThan(device));
            // The recovery archive is compared with the updater version, not the app version.
            Assert.True(Lookup(QuariZaFwFile.FileTypeEnum.RECOVERY, "quariza-recovery.tar.xz", "1.0.1").IsNewerThan(device));
            Assert.False(new QuariZaFwFile(QuariZaFwFile.FileTypeEnum.APP, fw.Dir, "absent").IsNewerThan(device));
        }
    }
}
