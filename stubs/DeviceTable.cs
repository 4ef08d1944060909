// Stand-in for the Windows device registry that WMI reads (Linux build only). Every running
// device stand-in (stubs/Device) writes its rows into one file of a shared folder: the folder
// named by the environment variable DEVICE_TABLE, else <temp>/telnovel-devices. Rows of a
// process that is gone no longer count.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Stubs
{
    /// <summary>
    /// One row: its WMI class and its properties. A file holds one row a line,
    /// "Class\tName=Value\tName=Value...".
    /// </summary>
    public class DeviceRow
    {
        public string Class;
        public Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public DeviceRow(string cls, params string[] nameValues)
        {
            Class = cls;
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                Properties[nameValues[i]] = nameValues[i + 1];
        }
    }

    public static class DeviceTable
    {
        public static string Folder => Environment.GetEnvironmentVariable("DEVICE_TABLE") is string dir && dir != ""
            ? dir : Path.Combine(Path.GetTempPath(), "telnovel-devices");

        static string FileOf(string owner) => Path.Combine(Folder, $"{Process.GetCurrentProcess().Id}.{owner}.rows");

        /// <summary>Writes (or replaces) the rows of one device of this process.</summary>
        public static void Write(string owner, IEnumerable<DeviceRow> rows)
        {
            Directory.CreateDirectory(Folder);
            string tmp = FileOf(owner) + ".tmp";
            File.WriteAllLines(tmp, rows.Select(r => r.Class + string.Concat(r.Properties.Select(p => "\t" + p.Key + "=" + p.Value))));
            if (File.Exists(FileOf(owner)))
                File.Delete(FileOf(owner));
            File.Move(tmp, FileOf(owner));
        }

        public static void Remove(string owner)
        {
            File.Delete(FileOf(owner));
        }

        public static List<DeviceRow> Read()
        {
            var rows = new List<DeviceRow>();
            if (!Directory.Exists(Folder))
                return rows;
            foreach (string file in Directory.GetFiles(Folder, "*.rows"))
            {
                if (!IsRunning(Path.GetFileName(file).Split('.')[0]))
                    continue;
                string[] lines;
                try { lines = File.ReadAllLines(file); }
                catch (IOException) { continue; } // removed meanwhile
                foreach (string line in lines.Where(l => l.Length > 0))
                {
                    string[] parts = line.Split('\t');
                    rows.Add(new DeviceRow(parts[0], parts.Skip(1).SelectMany(p => p.Split(new[] { '=' }, 2)).ToArray()));
                }
            }
            return rows;
        }

        static bool IsRunning(string pid)
        {
            try { return !Process.GetProcessById(int.Parse(pid)).HasExited; }
            catch (Exception) { return false; }
        }
    }
}
