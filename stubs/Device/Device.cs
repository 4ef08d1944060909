// Stand-in for the device itself: an RT3 or QuariZa device in recovery mode, or one in app mode
// that reboots into recovery mode. A console program run with mono (see the README). While it
// runs, its rows stand in the device table (DeviceTable.cs) and it answers the framed protobuf
// protocol on a loopback TCP port, which the serial port stand-in reaches. Its folder given by
// --drive serves as its USB drive. Options: --quariza, --app-mode, and --<name> <value> for any
// of the settings in Defaults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using TelnoVel;

namespace Stubs
{
    public class Device : IDisposable
    {
        /// <summary>The IDs and hostname are those that the shipped App.config looks for.</summary>
        public static Dictionary<string, string> Defaults(bool quariza) => new Dictionary<string, string>
        {
            ["drive"] = Path.Combine(Path.GetTempPath(), "telnovel-drive"),
            ["serial"] = "42",
            ["hostname"] = "rt3-000042",
            ["composite-id"] = @"USB\VID_1D6B&PID_0104\SIM0042",
            ["disk-id"] = @"USBSTOR\DISK&VEN_RT3&PROD_UPDATER\0042",
            ["port-id"] = @"USB\VID_1D6B&PID_0104&MI_02\0042",
            ["app-port-id"] = @"USB\VID_1D6B&PID_0105\0042",
            ["com"] = "COM7",
            ["app-com"] = "COM8",
            ["app"] = quariza ? "2.0.1" : "5.4.1",
            ["tu"] = "2.1.0",
            ["updater"] = "1.3.0",
            ["os"] = quariza ? "20250102" : "202501021530", // QuariZa: build number; RT3: yyyyMMddHHmm
            ["fpga"] = "1.2.0",
            ["reboot-seconds"] = "3",
        };

        public readonly Dictionary<string, string> Settings;
        public readonly bool QuariZa;
        public bool AppMode { get; private set; }

        readonly string owner = "device" + Guid.NewGuid().ToString("N");
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        string Drive => Settings["drive"];

        public Device(bool quariza, bool appMode, IDictionary<string, string> settings = null)
        {
            QuariZa = quariza;
            AppMode = appMode;
            Settings = Defaults(quariza);
            foreach (var s in settings ?? new Dictionary<string, string>())
                Settings[s.Key] = s.Value;
        }

        public void Start()
        {
            Directory.CreateDirectory(Drive);
            listener.Start();
            WriteRows();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { } // stopped
            }) { IsBackground = true }.Start();
        }

        void WriteRows()
        {
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            if (AppMode)
            {
                DeviceTable.Write(owner, new[] { new DeviceRow("Win32_SerialPort", "DeviceID", Settings["app-com"], "PNPDeviceID", Settings["app-port-id"], "LoopbackPort", port) });
                return;
            }
            string disk = "PHYSICALDRIVE" + Settings["serial"], partition = $"Disk #{Settings["serial"]}, Partition #0";
            DeviceTable.Write(owner, new[]
            {
                new DeviceRow("Win32_PnPEntity", "DeviceID", Settings["composite-id"]),
                new DeviceRow("Win32_DiskDrive", "DeviceID", disk, "PNPDeviceID", Settings["disk-id"], "InterfaceType", "USB"),
                new DeviceRow("Win32_DiskDriveToDiskPartition", "Antecedent", $"Win32_DiskDrive.DeviceID='{disk}'", "Dependent", $"Win32_DiskPartition.DeviceID='{partition}'"),
                new DeviceRow("Win32_DiskPartition", "DeviceID", partition),
                new DeviceRow("Win32_LogicalDiskToPartition", "Antecedent", $"Win32_DiskPartition.DeviceID='{partition}'", "Dependent", $"Win32_LogicalDisk.DeviceID='{Drive}'"),
                new DeviceRow("Win32_LogicalDisk", "DeviceID", Drive, "Name", Drive),
                new DeviceRow("Win32_SerialPort", "DeviceID", Settings["com"], "PNPDeviceID", Settings["port-id"], "LoopbackPort", port),
            });
        }

        void Serve(TcpClient client)
        {
            var parser = new FrameParser();
            var text = new StringBuilder();
            var buffer = new byte[4096];
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        byte[] bytes = buffer.Take(n).ToArray();
                        if (AppMode)
                        {
                            // App mode knows one command: the JSON text that reboots it.
                            text.Append(Encoding.ASCII.GetString(bytes));
                            if (text.ToString().Contains("\"Section\":\"BootToRecoveryMode\""))
                                Reboot();
                            continue;
                        }
                        foreach (FrameParser.Frame frame in parser.AddBytes(bytes))
                            Handle(stream, frame.MsgType);
                    }
                }
                catch (Exception exc) when (exc is IOException || exc is ObjectDisposedException) { } // closed
            }
        }

        void Reboot()
        {
            Console.WriteLine("BootToRecoveryMode received: rebooting");
            DeviceTable.Remove(owner);
            Task.Delay(int.Parse(Settings["reboot-seconds"]) * 1000).ContinueWith(_ =>
            {
                AppMode = false;
                WriteRows();
                Console.WriteLine("Back in recovery mode");
            });
        }

        static void Send(NetworkStream stream, string type, IMessage msg)
        {
            byte[] frame = FrameParser.BuildFrame(type, msg.ToByteArray());
            lock (stream)
                stream.Write(frame, 0, frame.Length);
        }

        void Handle(NetworkStream stream, string type)
        {
            Version app = Version.Parse(Settings["app"]), updater = Version.Parse(Settings["updater"]);
            if (QuariZa && type == "GetInfoHwSw")
            {
                Version fpga = Version.Parse(Settings["fpga"]);
                Send(stream, "RespInfoHwSw", new EvvoLin.RespInfoHwSw
                {
                    Serialno = uint.Parse(Settings["serial"]), Hostname = Settings["hostname"],
                    AppVerMajor = (uint)app.Major, AppVerMinor = (uint)app.Minor, AppVerRevision = (uint)app.Build,
                    OsBuildDate = uint.Parse(Settings["os"]),
                    UpdaterVerMajor = (uint)updater.Major, UpdaterVerMinor = (uint)updater.Minor, UpdaterVerRevision = (uint)updater.Build,
                    FpgaVerMajor = (uint)fpga.Major, FpgaVerMinor = (uint)fpga.Minor, FpgaVerRevision = (uint)fpga.Build,
                });
            }
            else if (QuariZa && type == "StartUpdate")
            {
                string error = Install(out _);
                Send(stream, "RespStartUpdate", new EvvoLin.RespStartUpdate
                {
                    Status = error == null ? EvvoLin.UpdateStatus.Successful : EvvoLin.UpdateStatus.Error,
                    ErrorMessage = error ?? "",
                });
            }
            else if (type == "GetInfoHwSw")
            {
                Version tu = Version.Parse(Settings["tu"]);
                DateTime os = DateTime.ParseExact(Settings["os"], "yyyyMMddHHmm", null);
                Send(stream, "RespInfoHwSw", new Updater.RespInfoHwSw
                {
                    Serialno = uint.Parse(Settings["serial"]), Hostname = Settings["hostname"],
                    AppVerMajor = (uint)app.Major, AppVerMinor = (uint)app.Minor, AppVerRevision = (uint)app.Build,
                    UpdaterVerMajor = (uint)updater.Major, UpdaterVerMinor = (uint)updater.Minor, UpdaterVerRevision = (uint)updater.Build,
                    TuVerMajor = (uint)tu.Major, TuVerMinor = (uint)tu.Minor, TuVerRevision = (uint)tu.Build,
                    OsBuildDate = (uint)(os - new DateTime(1970, 1, 1)).TotalSeconds,
                });
            }
            else if (type == "StartUpdate")
            {
                Send(stream, "RPCSuccess", new Updater.RPCSuccess());
                Task.Run(() =>
                {
                    for (uint progress = 0; progress <= 100; progress += 25)
                    {
                        Send(stream, "EvtUpdateInProgress", new Updater.EvtUpdateInProgress { Progress = progress });
                        Thread.Sleep(200);
                    }
                    string error = Install(out Updater.UpdateResult result);
                    Send(stream, "EvtUpdateResult", new Updater.EvtUpdateResult { Result = result, ErrMsg = error ?? "" });
                });
            }
            else
            {
                Send(stream, "RPCError", new Updater.RPCError { Reqtype = type, Message = "Unknown request " + type });
            }
        }

        /// <summary>
        /// Checks the archives in the update folder against their .md5 files and takes over their
        /// versions. Returns null on success, else the error.
        /// </summary>
        string Install(out Updater.UpdateResult result)
        {
            string dir = Path.Combine(Drive, QuariZa ? QuariZaFileUpdater.DEVICE_UPDATE_DIR : FileUpdater.DEVICE_UPDATE_DIR);
            string[] archives = Directory.Exists(dir) ? Directory.GetFiles(dir).Where(f => !f.EndsWith(".md5")).ToArray() : new string[0];
            result = Updater.UpdateResult.UpdresNofile;
            if (archives.Length == 0)
                return "No firmware archive in " + dir;

            result = Updater.UpdateResult.UpdresChksum;
            foreach (string archive in archives)
            {
                string md5 = File.Exists(archive + ".md5") ? File.ReadLines(archive + ".md5").FirstOrDefault()?.Split(' ')[0] : null;
                using (var hash = MD5.Create())
                using (var file = File.OpenRead(archive))
                    if (md5 != BitConverter.ToString(hash.ComputeHash(file)).Replace("-", "").ToLower())
                        return "Checksum error: " + Path.GetFileName(archive);
            }

            // Sending the recovery archive renames the set: the recovery archive comes as
            // quariza-app.tar.xz, the others with a leading "_".
            bool renamed = archives.Any(a => Path.GetFileName(a).StartsWith("_"));
            foreach (string archive in archives)
            {
                string name = Path.GetFileName(archive);
                if (QuariZa)
                {
                    var info = QuariZaMD5File.FromFile(archive + ".md5");
                    if ((renamed && name == "quariza-app.tar.xz") || name == "quariza-recovery.tar.xz")
                        Settings["updater"] = info.Version.ToString();
                    else if (name.TrimStart('_') == "quariza-app.tar.xz")
                        Settings["app"] = info.Version.ToString();
                    else if (name.TrimStart('_') == "quariza-nand.tar")
                        Settings["os"] = info.BuildNumber.ToString();
                    continue;
                }
                VersionInfo versions = MD5File.FromFile(archive + ".md5").Versions;
                if (versions.AppVersion != null) Settings["app"] = versions.AppVersion.ToString();
                if (versions.TUVersion != null) Settings["tu"] = versions.TUVersion.ToString();
                if (versions.UpdaterVersion != null) Settings["updater"] = versions.UpdaterVersion.ToString();
                if (versions.OSBuildDate != default(DateTime)) Settings["os"] = versions.OSBuildDate.ToString("yyyyMMddHHmm");
            }
            result = Updater.UpdateResult.UpdresSuccess;
            Console.WriteLine("Update installed: APP {0}, TU {1}, UPDATER {2}, OS {3}", Settings["app"], Settings["tu"], Settings["updater"], Settings["os"]);
            return null;
        }

        public void Dispose()
        {
            listener.Stop();
            DeviceTable.Remove(owner);
        }

        static void Main(string[] args)
        {
            var settings = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
                if (args[i] != "--quariza" && args[i] != "--app-mode" && i + 1 < args.Length)
                    settings[args[i].TrimStart('-')] = args[++i];
            var device = new Device(args.Contains("--quariza"), args.Contains("--app-mode"), settings);
            device.Start();
            Console.CancelKeyPress += (s, e) => device.Dispose();
            Console.WriteLine("{0} device in {1} mode, drive {2}, hostname {3}. Ctrl+C stops it.",
                device.QuariZa ? "QuariZa" : "RT3", device.AppMode ? "app" : "recovery", device.Settings["drive"], device.Settings["hostname"]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
