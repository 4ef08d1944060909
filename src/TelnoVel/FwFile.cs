/*
 * Describes one local firmware file of a given type and decides whether it should go to the
 * device. Lookup marks the file present only when both it and its .md5 exist, and loads the sum
 * and versions from the .md5. IsNewerThan then compares those versions with the device's, by file
 * type.
 */
using System.IO;

namespace TelnoVel
{
    public class FwFile
    {
        public enum FileTypeEnum
        {
            DISKIMAGE = 0,
            FWSYSTEM  = 1,
            FWUPDATER = 2
        };

        public FileTypeEnum FileType { get; private set; }
        public string Directory { get; private set; }
        public string Filename { get; private set; }

        public string DestFilename { get; set; }
        public bool IsPresent { get; private set; }

        public string FullPath => Path.Combine(Directory, Filename);

        public MD5File.MD5FileInfo MD5Info { get; private set; }

        public FwFile(FileTypeEnum type, string directory, string filename)
        {
            this.FileType = type;
            this.Directory = directory;
            this.Filename = filename;
            this.DestFilename = filename;
            this.IsPresent = false;
        }

        // Lookup a specific file
        public void Lookup(string directory)
        {
            var md5file = this.FullPath + ".md5";
            IsPresent = false;

            // A file without its .md5 stays absent. A malformed .md5 makes MD5File.FromFile throw
            // UpdaterException out of Lookup.
            if (File.Exists(FullPath) && File.Exists(md5file))
            {
                MD5Info = MD5File.FromFile(md5file);
                IsPresent = true;
            }
        }

        public bool IsNewerThan(VersionInfo deviceVersion)
        {
            bool newer = false;

            // An absent file never counts as newer, so MD5Info is only read after Lookup has
            // loaded it.
            if (IsPresent)
            {
                // Compare accordingly to the device version
                switch (FileType)
                {
                    case FileTypeEnum.DISKIMAGE:
                        // A disk image never counts as newer, so it is transferred only by
                        // SYSTEM_UPDATE or FULL_UPDATE.
                        newer = false; // don't care
                        break;

                    case FileTypeEnum.FWSYSTEM:
                        // Any one newer part is enough. For example, file app 5.4.1 against device
                        // 5.3.9 is newer even with the same TU version and build date.
                        newer = MD5Info.Versions.AppVersion.CompareTo(deviceVersion.AppVersion) > 0
                                || MD5Info.Versions.TUVersion.CompareTo(deviceVersion.TUVersion) > 0
                                || MD5Info.Versions.OSBuildDate > deviceVersion.OSBuildDate;
                        break;

                    case FileTypeEnum.FWUPDATER:
                        newer = MD5Info.Versions.UpdaterVersion.CompareTo(deviceVersion.UpdaterVersion) > 0;
                        break;
                }
            }

            return newer;
        }
    }
}
