/*
 * Describes the QuariZa firmware files in a directory and compares them with versions reported by
 * the device. QuariZaFwFiles creates one QuariZaFwFile per entry of a fixed name table and calls
 * Lookup on each. Lookup reads the matching ".md5" file through QuariZaMD5File.FromFile. That file
 * holds a hash followed by a space on its first line, and either a dotted version or an unsigned
 * build number on its second. IsNewerThan compares each file with the QuariZaVersionInfo field for
 * its type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Security.Cryptography;

namespace TelnoVel
{
    public static class QuariZaMD5File
    {
        public struct QuariZaMD5FileInfo
        {
            public string MD5;
            public Version Version;
            public uint BuildNumber;
        }

        /// <summary>
        /// Any failure, including read errors, surfaces as an UpdaterException; a missing file gets
        /// its own message.
        /// </summary>
        public static QuariZaMD5FileInfo FromFile(string md5file)
        {
            // parse md5 file
            QuariZaMD5FileInfo info = new QuariZaMD5FileInfo();
            try
            {
                using (var reader = File.OpenText(md5file))
                {
                    string line = reader.ReadLine();
                    // The hash is the text before the first space; a line without a space makes
                    // Substring throw, which is reported as an invalid MD5 file.
                    info.MD5 = line.Substring(0, line.IndexOf(' '));

                    line = reader.ReadLine();
                    // "1.4.2" parses as a Version. A bare "1234" fails Version.Parse, which needs
                    // at least two parts, so it becomes BuildNumber. If UInt32.Parse also fails,
                    // the outer catch reports the file as invalid.
                    try { info.Version = Version.Parse(line); }
                    catch { info.BuildNumber = UInt32.Parse(line); }
                }
                return info;
            }
            catch(FileNotFoundException)
            {
                throw new UpdaterException("Unable to open MD5 file '" + md5file + "'", null);
            }
            catch (Exception exc)
            {
                throw new UpdaterException("Invalid MD5 file '" + md5file + "': " + exc.Message, null);
            }
        }
    }

    public class QuariZaFwFile
    {
        public enum FileTypeEnum { APP, OS, RECOVERY }

        public FileTypeEnum FileType { get; private set; }

        public string Directory { get; private set; }
        public string Filename { get; private set; }
        /// <summary>
        /// Starts out equal to Filename and is the only property settable from outside.
        /// </summary>
        public string DestFilename { get; set; }

        public bool IsPresent { get; private set; }

        public string FullPath { get { return Path.Combine(Directory, Filename); } }

        public string MD5Sum { get; private set; }

        /// <summary>
        /// Set only for APP and RECOVERY files.
        /// </summary>
        public Version Version { get; private set; }     // app, recovery
        /// <summary>
        /// Set only for OS files, from the build number in the MD5 file.
        /// </summary>
        public uint BuildDate { get; private set; }      // os

        public QuariZaFwFile(FileTypeEnum type, string directory, string filename)
        {
            FileType = type;
            Directory = directory;
            Filename = filename;
            DestFilename = filename;
            IsPresent = false;
        }

        /// <summary>
        /// Resolves files through FullPath, which is built from the directory given to the
        /// constructor.
        /// </summary>
        public void Lookup(string directory)
        {
            string md5file = FullPath + ".md5";

            IsPresent = false;

            // Both the firmware file and its ".md5" file must exist for the file to count as
            // present.
            if (!File.Exists(FullPath) || !File.Exists(md5file))
            {
                return;
            }

            // A malformed MD5 file throws here, so IsPresent stays false and the exception
            // propagates to the caller.
            var md5 = QuariZaMD5File.FromFile(md5file);
            MD5Sum = md5.MD5;

            switch (FileType)
            {
                case FileTypeEnum.APP:
                case FileTypeEnum.RECOVERY:
                    Version = md5.Version;
                    break;

                case FileTypeEnum.OS:
                    BuildDate = md5.BuildNumber;
                    break;
            }

            IsPresent = true;
        }

        /// <summary>
        /// An absent file is never newer. The comparison is strict, so equal versions or build
        /// numbers give false; an OS build of 120 against a device's 119 gives true.
        /// </summary>
        public bool IsNewerThan(QuariZaVersionInfo deviceVersion)
        {
            if (!IsPresent)
            {
                return false;
            }

            switch (FileType)
            {
                case FileTypeEnum.APP:
                    return Version.CompareTo(deviceVersion.AppVersion) > 0;

                case FileTypeEnum.RECOVERY:
                    return Version.CompareTo(deviceVersion.UpdaterVersion) > 0;

                case FileTypeEnum.OS:
                    return BuildDate > deviceVersion.OSBuildDate;

                default:
                    return false;
            }
        }
    }

    public class QuariZaFwFiles : IEnumerable<QuariZaFwFile>
    {
        /// <summary>
        /// A read-only view of the list built in the constructor, one entry per table row.
        /// </summary>
        public IReadOnlyList<QuariZaFwFile> Files { get { return files.AsReadOnly(); } }

        /// <summary>
        /// Maps each of the three file types to its fixed file name.
        /// </summary>
        readonly Dictionary<QuariZaFwFile.FileTypeEnum, string> fileList = new Dictionary<QuariZaFwFile.FileTypeEnum, string> {
            { QuariZaFwFile.FileTypeEnum.APP, "quariza-app.tar.xz" },
            { QuariZaFwFile.FileTypeEnum.OS, "quariza-nand.tar" },
            { QuariZaFwFile.FileTypeEnum.RECOVERY, "quariza-recovery.tar.xz" }
        };

        readonly List<QuariZaFwFile> files = new List<QuariZaFwFile>();

        /// <summary>
        /// Any UpdaterException from a Lookup propagates out of the constructor, so no partial
        /// collection is returned.
        /// </summary>
        public QuariZaFwFiles(string directory)
        {
            foreach (var f in fileList)
            {
                var fwFile = new QuariZaFwFile(f.Key, directory, f.Value);
                fwFile.Lookup(directory);
                files.Add(fwFile);
            }
        }

        public IEnumerator<QuariZaFwFile> GetEnumerator()
        {
            return files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return files.GetEnumerator();
        }
    }
}
