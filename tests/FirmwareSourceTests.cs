/*
 * Checks, for the RT3 and the QuariZa strategy, that FirmwareFilesPresent is false for an archive
 * that has no .md5 file and true once one is written.
 */
using TelnoVel;
using Xunit;

/// <summary>A folder is a firmware source only when an archive has its .md5 file.</summary>
public class FirmwareSourceTests
{
    [Theory]
    [InlineData("RT3", "fwsystem")]
    [InlineData("QuariZa", "quariza-app.tar.xz")]
    public void FirmwareFilesPresent_NeedsTheMd5File(string protocol, string archive)
    {
        IFirmwareUpdateStrategy strategy = protocol == "QuariZa"
            ? (IFirmwareUpdateStrategy)new QuariZaUpdateStrategy(UpdaterConfig.Load())
            : new RT3UpdateStrategy(UpdaterConfig.Load());
        using (var fw = new Firmware())
        {
            fw.Add(archive, "image", md5Text: null);
            Assert.False(strategy.FirmwareFilesPresent(fw.Dir));

            // This call rewrites the archive and adds the .md5 file: the checksum followed by that
            // protocol's version text.
            fw.Add(archive, "image", protocol == "QuariZa" ? " " + archive + "\n1.2.3" : "\napp:1.2.3\ntu:1.0.0");
            Assert.True(strategy.FirmwareFilesPresent(fw.Dir));
        }
    }
}
