/*
 * Holds the firmware versions reported by a device, built from its hardware and software info
 * response.
 */
using System;

namespace TelnoVel
{
    public class QuariZaVersionInfo
    {
        public Version AppVersion;
        public uint OSBuildDate;
        public Version UpdaterVersion;
        public Version FPGAVersion;

        /// <summary>
        /// Each major, minor and revision triple is cast to int to form a three-part Version; the
        /// OS build date is copied unchanged.
        /// </summary>
        public static QuariZaVersionInfo FromHwSwInfo(EvvoLin.RespInfoHwSw hwSwInfo)
        {
            return new QuariZaVersionInfo
            {
                AppVersion = new Version((int)hwSwInfo.AppVerMajor, (int)hwSwInfo.AppVerMinor, (int)hwSwInfo.AppVerRevision),
                UpdaterVersion = new Version((int)hwSwInfo.UpdaterVerMajor, (int)hwSwInfo.UpdaterVerMinor, (int)hwSwInfo.UpdaterVerRevision),
                FPGAVersion = new Version((int)hwSwInfo.FpgaVerMajor, (int)hwSwInfo.FpgaVerMinor, (int)hwSwInfo.FpgaVerRevision),
                OSBuildDate = hwSwInfo.OsBuildDate,
            };
        }
    }
}
