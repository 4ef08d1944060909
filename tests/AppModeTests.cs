using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using TelnoVel;
using Xunit;

/// <summary>A device in app mode is rebooted into recovery mode and found again.</summary>
public class AppModeTests
{
    [Fact]
    public async Task BootToRecoveryMode_BringsTheDeviceBackInRecoveryMode()
    {
        using (var run = new DeviceRun(appMode: true))
        {
            var detector = new DeviceDetector(UpdaterConfig.Load(), port => new Communicator(port));
            Assert.True(await detector.Detect());
            Assert.True(detector.IsAppMode);
            Assert.Equal("COM8", detector.COMPort);

            // The command that MainForm's "Start update" sends in app mode.
            typeof(MainForm).GetMethod("SendBootToRecoveryMode", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { detector.COMPort });

            // One stopwatch bounds both polling loops to 10 seconds in all. The device removes its
            // rows at once and writes them again after the one-second reboot delay that DeviceRun
            // sets, so detection first fails and then succeeds.
            var clock = Stopwatch.StartNew();
            while (await detector.Detect() && clock.ElapsedMilliseconds < 10000)
                await Task.Delay(100);
            Assert.False(detector.IsConnected);
            while (!await detector.Detect() && clock.ElapsedMilliseconds < 10000)
                await Task.Delay(100);

            Assert.True(detector.IsConnected);
            Assert.False(detector.IsAppMode);
            Assert.Equal(run.Drive.Dir, detector.DiskDrive);
            Assert.Equal("COM7", detector.COMPort);
        }
    }
}
