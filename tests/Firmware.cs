using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

/// <summary>
/// A temporary folder that holds firmware archives and their .md5 files, as a firmware source or
/// as a device's USB drive.
/// </summary>
public sealed class Firmware : IDisposable
{
    public string Dir { get; } = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));

    public Firmware() { Directory.CreateDirectory(Dir); }

    /// <summary>
    /// Writes an archive with the given content and, unless md5Text is null, its .md5 file: the
    /// archive's checksum (or a wrong one) followed by md5Text.
    /// </summary>
    public string Add(string name, string content, string md5Text = "", bool badChecksum = false)
    {
        string path = Path.Combine(Dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, content);
        if (md5Text != null)
        {
            string md5 = badChecksum ? new string('0', 32) : Md5(path);
            File.WriteAllText(path + ".md5", md5 + md5Text);
        }
        return path;
    }

    /// <summary>The names of the files in a subfolder, sorted.</summary>
    public string[] Files(string folder) =>
        Directory.GetFiles(Path.Combine(Dir, folder)).Select(Path.GetFileName).OrderBy(n => n).ToArray();

    public static string Md5(string path)
    {
        using (var md5 = MD5.Create())
            return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLower();
    }

    public void Dispose()
    {
        try { Directory.Delete(Dir, true); } catch { }
    }
}
