/*
 * Talks to a device over a serial port at 115200 baud by sending protobuf messages wrapped in
 * frames and decoding the replies. Incoming bytes pass from the data-received handler through
 * frameParser into RecvFrame. RecvFrame either stores a reply in lastResponse or raises an update
 * event. Each request clears lastResponse, sends its frame and then polls WaitResponse until a
 * reply arrives or the timeout passes, so only one request can wait at a time.
 */
using Google.Protobuf;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Threading.Tasks;

namespace TelnoVel
{
    public class Communicator : IDeviceCommunicator, IDisposable
    {
        private SerialPort serialPortUSB;

        /// <summary>
        /// Set on the serial port's event thread and polled by WaitResponse. Only the three reply
        /// types set it; update events never do.
        /// </summary>
        private Google.Protobuf.IMessage lastResponse;

        public event EventHandler<EventArgsUpdateEvent<Updater.EvtUpdateInProgress>> UpdateInProgress;
        public event EventHandler<EventArgsUpdateEvent<Updater.EvtUpdateResult>> UpdateResult;

        /// <summary>
        /// Seconds that StartUpdate waits for a reply, so 300 gives 300000 ms.
        /// </summary>
        public int UPDATE_TIMEOUT_SECS = 300;


        private readonly FrameParser frameParser = new FrameParser();

        public Communicator(string comport)
        {
            serialPortUSB = new SerialPort(comport, 115200);
            serialPortUSB.DataReceived += serialPortUSB_DataReceived;
            serialPortUSB.Open();
        }

        ~Communicator()
        {
            this.Dispose();
        }

        private void serialPortUSB_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads only what is buffered right now. frameParser joins a frame that is split
            // across several events.
            int len = serialPortUSB.BytesToRead;
            byte[] buff = new byte[len];

            if (serialPortUSB.Read(buff, 0, len) > 0)
            {
                try
                {
                    foreach (FrameParser.Frame f in frameParser.AddBytes(buff))
                        RecvFrame(f.MsgType, f.Data);
                }
                catch
                {   // reset parser in case of errors
                    // A failed parse drops any partial frame the parser held, so the next frame
                    // starts from a clean state.
                    frameParser.Reset();
                }
            }
        }

        private void SendFrame(string msgType, byte[] data)
        {
            // Cleared before the write, not after, so a reply that comes back as soon as the frame
            // is out is not wiped.
            lastResponse = null;

            byte[] frame = FrameParser.BuildFrame(msgType, data);
            serialPortUSB.Write(frame, 0, frame.Length);
        }

        private void RecvFrame(string type, byte[] data)
        {
            try
            {
                // Parse failures are swallowed and unknown types ignored, so a bad reply shows up
                // as a timeout in WaitResponse.
                if (type == "RPCSuccess")
                {
                    lastResponse = Updater.RPCSuccess.Parser.ParseFrom(data);
                }
                else if (type == "RPCError")
                {
                    lastResponse = Updater.RPCError.Parser.ParseFrom(data);
                }
                else if (type == "RespInfoHwSw")
                {
                    lastResponse = Updater.RespInfoHwSw.Parser.ParseFrom(data);
                }
                else if (type == "EvtUpdateInProgress")
                {
                    var evt = Updater.EvtUpdateInProgress.Parser.ParseFrom(data);
                    UpdateInProgress?.Invoke(this, new EventArgsUpdateEvent<Updater.EvtUpdateInProgress>(evt));
                }
                else if (type == "EvtUpdateResult")
                {
                    var evt = Updater.EvtUpdateResult.Parser.ParseFrom(data);
                    UpdateResult?.Invoke(this, new EventArgsUpdateEvent<Updater.EvtUpdateResult>(evt));
                }
            }
            catch (Exception)
            {
            }
        }

        private async Task<bool> WaitResponse(int timeout_ms)
        {
            // Wait for response message
            var st = Stopwatch.StartNew();

            // Polls about once per millisecond, and any stored reply ends the wait, whatever its
            // type.
            while (st.ElapsedMilliseconds < timeout_ms && lastResponse == null)
                await Task.Delay(1);

            return (lastResponse != null);
        }

        public async Task<Updater.RespInfoHwSw> GetInfoHwSw()
        {
            var msg = new Updater.GetInfoHwSw();
            SendFrame("GetInfoHwSw", msg.ToByteArray());

            // Returns null on timeout, and also when the reply is of another type such as
            // RPCError, because of the as cast.
            return await WaitResponse(2000) ? lastResponse as Updater.RespInfoHwSw : null;
        }

        public async Task<Google.Protobuf.IMessage> StartUpdate()
        {
            var msg = new Updater.StartUpdate();
            SendFrame("StartUpdate", msg.ToByteArray());

            // Returns the first reply, RPCSuccess or RPCError. The update result itself arrives
            // later as an UpdateResult event.
            return await WaitResponse(UPDATE_TIMEOUT_SECS * 1000) ? lastResponse : null;
        }

        public async Task<string> GetHostnameAsync()
        {
            var infoHwSw = await GetInfoHwSw();
            return infoHwSw?.Hostname; // will be null if result is error
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            try
            {
                // Errors during close or dispose are swallowed, so a second call, such as from the
                // finalizer, does not throw.
                if (serialPortUSB.IsOpen)
                    serialPortUSB.Close();
                serialPortUSB.Dispose();
            }
            catch { }
        }
    }
}
