using System;
using System.Collections.Generic;
using System.IO;
using Stubs;
using Xunit;

// The tests share one device table, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A device stand-in running in this process, with its own device table and its drive in a
/// temporary folder.
/// </summary>
public sealed class DeviceRun : IDisposable
{
    static DeviceRun()
    {
        Environment.SetEnvironmentVariable("DEVICE_TABLE", Path.Combine(Path.GetTempPath(), "device-table-" + Guid.NewGuid().ToString("N")));
    }

    public readonly Firmware Drive = new Firmware();
    public readonly Device Device;

    public DeviceRun(bool quariza = false, bool appMode = false, params string[] settings)
    {
        var values = new Dictionary<string, string> { ["drive"] = Drive.Dir, ["reboot-seconds"] = "1" };
        for (int i = 0; i + 1 < settings.Length; i += 2)
            values[settings[i]] = settings[i + 1];
        Device = new Device(quariza, appMode, values);
        Device.Start();
    }

    public void Dispose()
    {
        Device.Dispose();
        Drive.Dispose();
    }
}
