/*
 * Checks the two MD5 file parsers against .md5 files that the Firmware helper writes next to each
 * image. MD5File reads a checksum followed by key:value version lines, and QuariZaMD5File reads a
 * checksum, a space, the file name and one version or build number line. Both throw
 * UpdaterException with one message prefix for a missing file and another for unparsable content.
 */
using System;
using System.IO;
using TelnoVel;
using Xunit;

public class Md5FileTests
{
    [Fact]
    public void MD5File_ReadsChecksumAndVersions()
    {
        using (var fw = new Firmware())
        {
            // The app value splits at '+', so 5.4.1 becomes AppVersion and 1750779415 becomes
            // AppBuildInfo. The lines 'no colon' and 'other:1' show that a line without a colon,
            // or with an unknown key, does not make parsing fail.
            string path = fw.Add("fwsystem", "image", "\napp:5.4.1+1750779415\ntu:2.1.0\nupdater:1.3.0\nbuild:202501021530\nno colon\nother:1");

            var info = MD5File.FromFile(path + ".md5");

            Assert.Equal(Firmware.Md5(path), info.MD5);
            Assert.Equal(new Version(5, 4, 1), info.Versions.AppVersion);
            Assert.Equal("1750779415", info.Versions.AppBuildInfo);
            Assert.Equal(new Version(2, 1, 0), info.Versions.TUVersion);
            Assert.Equal(new Version(1, 3, 0), info.Versions.UpdaterVersion);
            // The build value reads as yyyyMMddHHmm, so 202501021530 gives 2 January 2025 at
            // 15:30.
            Assert.Equal(new DateTime(2025, 1, 2, 15, 30, 0), info.Versions.OSBuildDate);
        }
    }

    [Fact]
    public void MD5File_ReportsMissingAndInvalidFiles()
    {
        using (var fw = new Firmware())
        {
            string missing = Path.Combine(fw.Dir, "none.md5");
            Assert.StartsWith("Unable to open MD5 file", Assert.Throws<UpdaterException>(() => MD5File.FromFile(missing)).Message);

            // A tu value of x.y is not a version, so the whole file counts as invalid instead of
            // the line being skipped like the unknown lines above.
            string path = fw.Add("fwsystem", "image", "\ntu:x.y");
            Assert.StartsWith("Invalid MD5 file", Assert.Throws<UpdaterException>(() => MD5File.FromFile(path + ".md5")).Message);
        }
    }

    [Fact]
    public void QuariZaMD5File_ReadsAVersionOrABuildNumber()
    {
        using (var fw = new Firmware())
        {
            string app = fw.Add("quariza-app.tar.xz", "app", " quariza-app.tar.xz\n2.0.1");
            string os = fw.Add("quariza-nand.tar", "os", " quariza-nand.tar\n20250102");

            var appInfo = QuariZaMD5File.FromFile(app + ".md5");
            var osInfo = QuariZaMD5File.FromFile(os + ".md5");

            Assert.Equal(Firmware.Md5(app), appInfo.MD5);
            Assert.Equal(new Version(2, 0, 1), appInfo.Version);
            // The OS archive's 20250102 has only one component, so it cannot be a Version. Version
            // stays null and the number goes to BuildNumber as an unsigned integer.
            Assert.Null(osInfo.Version);
            Assert.Equal(20250102u, osInfo.BuildNumber);
        }
    }

    [Fact]
    public void QuariZaMD5File_ReportsMissingAndInvalidFiles()
    {
        using (var fw = new Firmware())
        {
            string missing = Path.Combine(fw.Dir, "none.md5");
            Assert.StartsWith("Unable to open MD5 file", Assert.Throws<UpdaterException>(() => QuariZaMD5File.FromFile(missing)).Message);

            // No space after the checksum.
            string path = fw.Add("quariza-app.tar.xz", "app", "\n2.0.1");
            Assert.StartsWith("Invalid MD5 file", Assert.Throws<UpdaterException>(() => QuariZaMD5File.FromFile(path + ".md5")).Message);
        }
    }
}
