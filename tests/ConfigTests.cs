/*
 * Checks that UpdaterConfig.Load reads the RT3 values from the test's configuration file. It also
 * checks that Load throws ConfigurationErrorsException naming the key when the UsbComPortDeviceID
 * line is missing.
 */
using System;
using System.Configuration;
using System.IO;
using TelnoVel;
using Xunit;

/// <summary>The program starts from its App.config.</summary>
public class ConfigTests
{
    [Fact]
    public void Load_ReadsTheShippedKeys()
    {
        var config = UpdaterConfig.Load();

        Assert.Equal("RT3", config.ProductName);
        Assert.Equal(new[] { "VEN_RT3" }, config.UsbDiskDriveNames);
        Assert.Equal(@"USB\VID_1D6B&PID_0104&MI_02", config.UsbComPortDeviceID);
        Assert.Equal("rt3-", config.DeviceHostnamePrefix);
        Assert.Equal("RT3", config.DeviceProtocol);
    }

    [Fact]
    public void Load_WithoutARequiredKey_Throws()
    {
        // The shipped config less one required key, read in an application domain of its own.
        string shipped = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        string file = Path.GetTempFileName();
        // Every line that contains the quoted key name is dropped, and the rest of the file is
        // kept as it is.
        File.WriteAllLines(file, Array.FindAll(File.ReadAllLines(shipped), l => !l.Contains("\"UsbComPortDeviceID\"")));
        // The running domain keeps the configuration file it started with, so the edited copy goes
        // to a new domain that loads the same assemblies from the same base directory.
        var domain = AppDomain.CreateDomain("config", null, new AppDomainSetup
        {
            ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
            ConfigurationFile = file,
        });
        try
        {
            var exc = Assert.Throws<ConfigurationErrorsException>(() => domain.DoCallBack(() => UpdaterConfig.Load()));
            Assert.Contains("'UsbComPortDeviceID'", exc.Message);
        }
        finally
        {
            // The domain is unloaded before the temporary file is deleted, and this runs whether
            // or not the assertions pass.
            AppDomain.Unload(domain);
            File.Delete(file);
        }
    }
}
