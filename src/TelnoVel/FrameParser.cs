using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelnoVel
{
    /// <summary>
    /// Reassembles frames from a serial byte stream. Bytes stay buffered between calls until a
    /// whole frame is there.
    /// </summary>
    public class FrameParser
    {
        /// <summary>
        /// The yield makes this lazy. Bytes are buffered only once enumeration starts, so the
        /// result must be enumerated, or the bytes are lost.
        /// </summary>
        public IEnumerable<Frame> AddBytes(byte[] bytes)
        {
            buffer.AddRange(bytes);

            Frame? frame = null;
            while (null != (frame = TryParse()))
            {
                yield return frame.Value;
            }
        }

        private Frame? TryParse()
        {
            // Frame format
            //   byte 0: 0x02 (SOT)
            //   byte 1-4: Whole frame length (little endian)
            //   byte 5-n: MsgType string
            //   byte n+1: 0x0a (new line)
            //   byte x-(n-1): data, any size
            //   byte x: 0x03 (EOT)

            // Return if we dont have enough data yet for a frame
            if (buffer.Count < 7)
            {
                return null;
            }

            // Check start of frame (SOF)
            if (buffer[0] != 0x02)
            {
                // The buffer is not cleared on an error, so every later call fails the same way
                // until Reset is called.
                throw new IOException("invalid frame start");
            }

            // Parse frame length
            uint len = ((uint)buffer[1] << 0 | (uint)buffer[2] << 8 | (uint)buffer[3] << 16 | (uint)buffer[4] << 24);
            // The length counts the whole frame, markers included. Values above Int32.MaxValue are
            // rejected so the int cast below cannot turn negative.
            if (len < 7 || len > Int32.MaxValue)
            {
                throw new IOException("invalid frame length");
            }

            int frameSize = (int)len;

            // Return if we dont have enough data yet for the whole frame
            if (frameSize > buffer.Count)
            {
                return null;
            }

            // Check end of frame (EOT)
            if (buffer[frameSize - 1] != 0x03)
            {
                throw new IOException("invalid frame end");
            }

            // finding new line start
            int nlPos = buffer.IndexOf(0x0a, 5);
            // The newline has to come before the EOT byte. A 0x0a inside the type string would end
            // the type early.
            if (nlPos == -1 || nlPos >= frameSize - 1)
            {
                throw new IOException("invalid frame structure");
            }

            // Parse MsgType
            byte[] msgTypeBytes = new byte[nlPos - 5];
            // The data runs from just after the newline up to, but not including, EOT. For
            // example, a 10-byte frame with its newline at index 6 gives 10 - 1 - 7 = 2 data
            // bytes.
            byte[] data = new byte[frameSize - 1 - (nlPos + 1)];
            buffer.CopyTo(5, msgTypeBytes, 0, msgTypeBytes.Length);
            buffer.CopyTo(nlPos + 1, data, 0, data.Length);

            buffer.RemoveRange(0, frameSize);

            return new Frame
            {
                MsgType = Encoding.UTF8.GetString(msgTypeBytes),
                Data = data
            };
        }

        public void Reset()
        {
            buffer.Clear();
        }

        public struct Frame
        {
            public string MsgType;
            public byte[] Data;
        }

        readonly List<byte> buffer = new List<byte>();

        /// <summary>
        /// Builds the byte layout that TryParse expects. Frame size is type plus data plus 7, so
        /// type "AB" with 3 data bytes gives a 12-byte frame.
        /// </summary>
        public static byte[] BuildFrame(string msgType, byte[] data)
        {
            byte[] msgTypeBytes = Encoding.UTF8.GetBytes(msgType);
            int frameSize = msgTypeBytes.Length + data.Length + 7;

            var frame = new byte[frameSize];
            frame[0] = 0x02;

            // The top byte is masked with 0x7f, which keeps the length within the positive range
            // the parser accepts.
            frame[4] = (byte)((frameSize & 0x7f000000) >> 24);
            frame[3] = (byte)((frameSize & 0x00ff0000) >> 16);
            frame[2] = (byte)((frameSize & 0x0000ff00) >> 8);
            frame[1] = (byte)((frameSize & 0x000000ff) >> 0);

            Array.Copy(msgTypeBytes, 0, frame, 5, msgTypeBytes.Length);
            // Index 4 + length + 1 equals 5 + length, the byte right after the type string.
            frame[4 + msgTypeBytes.Length + 1] = 0x0a;

            Array.Copy(data, 0, frame, frame.Length - 1 - data.Length, data.Length);

            frame[frameSize - 1] = 0x03;
            return frame;
        }
    }
}
