// Stand-in for System.IO.Ports.SerialPort in the Linux build (Mono's cannot open a
// pseudo-terminal and never raises DataReceived). Same full name, so it takes the place of
// System.dll's type (warning CS0436 is turned off there). It reaches the device stand-in over
// loopback TCP, at the port that the device table's Win32_SerialPort row for this DeviceID gives
// as LoopbackPort, and raises DataReceived from a reader thread when bytes arrive.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Stubs;

namespace System.IO.Ports
{
    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort : IDisposable
    {
        readonly string portName;
        readonly List<byte> received = new List<byte>();
        TcpClient client;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(string portName, int baudRate)
        {
            this.portName = portName;
        }

        public bool IsOpen => client != null;

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public void Open()
        {
            DeviceRow row = DeviceTable.Read().FirstOrDefault(r => r.Class == "Win32_SerialPort" && r.Properties["DeviceID"] == portName);
            if (row == null)
                throw new IOException($"The port '{portName}' does not exist.");
            client = new TcpClient();
            client.Connect(IPAddress.Loopback, int.Parse(row.Properties["LoopbackPort"]));
            var reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start(client.GetStream());
        }

        void ReadLoop(object stream)
        {
            var buffer = new byte[4096];
            try
            {
                int n;
                while ((n = ((NetworkStream)stream).Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (received)
                        received.AddRange(buffer.Take(n));
                    DataReceived?.Invoke(this, new SerialDataReceivedEventArgs());
                }
            }
            catch (Exception) { } // closed
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                count = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, count);
                received.RemoveRange(0, count);
                return count;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            client.GetStream().Write(buffer, offset, count);
        }

        public void Close()
        {
            client?.Close();
            client = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
