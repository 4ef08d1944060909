/*
 * Reads an update's .md5 companion file. The first line holds the checksum, and later "key:value"
 * lines hold app, tu, updater and build versions. Unknown keys and lines without a colon are
 * skipped, and any failure comes out as an UpdaterException naming the file.
 */
using System;
using System.Globalization;
using System.IO;

namespace TelnoVel
{
    public static class MD5File
    {
        // Contents of an update md5 file
        public class MD5FileInfo
        {
            public string MD5;
            public VersionInfo Versions = new VersionInfo();
        }

        public static MD5FileInfo FromFile(string md5file)
        {
            MD5FileInfo md5 = new MD5FileInfo();

            try
            {
                using (var sr = File.OpenText(md5file))
                {
                    // MD5
                    var line = sr.ReadLine();
                    // An empty file makes ReadLine return null, so Trim throws and the general
                    // handler reports the file as invalid.
                    md5.MD5 = line.Trim(new[] { '\r', '\n', ' ' });

                    // Versions
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Splits at the first colon only, so a value may contain more colons.
                        var parts = line.Split(new[] { ':' }, 2);
                        if (parts.Length == 2)
                        {
                            // build must be twelve digits from year to minute, read with the
                            // invariant culture. Any other format throws and marks the file
                            // invalid.
                            if (parts[0] == "app")
                                ParseAppVersionWithBuildInfo(parts[1], out md5.Versions.AppVersion, out md5.Versions.AppBuildInfo);
                            else if (parts[0] == "tu")
                                md5.Versions.TUVersion = Version.Parse(parts[1]);
                            else if (parts[0] == "updater")
                                md5.Versions.UpdaterVersion = Version.Parse(parts[1]);
                            else if (parts[0] == "build")
                                md5.Versions.OSBuildDate = DateTime.ParseExact(parts[1], "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                        }
                    }

                    return md5;
                }
            }
            catch (FileNotFoundException)
            {
                throw new UpdaterException($"Unable to open MD5 file '{md5file}'");
            }
            catch (Exception ex)
            {
                // Failures from Version.Parse or ParseExact land here with their message appended.
                throw new UpdaterException($"Invalid MD5 file '{md5file}': {ex.Message}");
            }
        }

        // App version with build info, e.g. "5.4.1+1750779415"
        private static void ParseAppVersionWithBuildInfo(string v, out Version appVersion, out string appBuildInfo)
        {
            int pos = v.IndexOf('+');
            // "5.4.1" without '+' gives version 5.4.1 and an empty build info. A value that starts
            // with '+' goes to Version.Parse whole and throws.
            if (pos > 0)
            {
                appVersion = Version.Parse(v.Substring(0, pos));
                appBuildInfo = v.Substring(pos + 1);
            }
            else
            {
                appVersion = Version.Parse(v);
                appBuildInfo = string.Empty;
            }
        }
    }
}
