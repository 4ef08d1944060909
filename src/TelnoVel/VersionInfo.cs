/*
 * Holds the app, TU, updater and OS build versions of a device or of a firmware file. FromHwSwInfo
 * builds it from the device's info reply, and FwFile compares it against versions read from .md5
 * files.
 */
using System;
using Updater;

namespace TelnoVel
{
    public class VersionInfo
    {
        public Version AppVersion;
        public string AppBuildInfo;
        public Version TUVersion;
        public Version UpdaterVersion;
        public DateTime OSBuildDate;

        public static VersionInfo FromHwSwInfo(RespInfoHwSw hwSwInfo)
        {
            // OsBuildDate is seconds since the Unix epoch, so 86400 gives one day past it.
            return new VersionInfo
            {
                AppVersion = new Version((int)hwSwInfo.AppVerMajor, (int)hwSwInfo.AppVerMinor, (int)hwSwInfo.AppVerRevision),
                UpdaterVersion = new Version((int)hwSwInfo.UpdaterVerMajor, (int)hwSwInfo.UpdaterVerMinor, (int)hwSwInfo.UpdaterVerRevision),
                TUVersion = new Version((int)hwSwInfo.TuVerMajor, (int)hwSwInfo.TuVerMinor, (int)hwSwInfo.TuVerRevision),
                OSBuildDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(hwSwInfo.OsBuildDate)
            };
        }
    }
}
