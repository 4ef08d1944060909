/*
 * Tests FrameParser against frames that its own BuildFrame makes. One test feeds two frames in
 * three pieces and checks that frames come out only once they are complete. The other corrupts a
 * single byte and checks the IOException message.
 */
using System;
using System.IO;
using System.Linq;
using TelnoVel;
using Xunit;

public class FrameParserTests
{
    [Fact]
    public void AddBytes_JoinsAFrameSplitAcrossReads()
    {
        byte[] frame = FrameParser.BuildFrame("RespInfoHwSw", new byte[] { 1, 2, 3 });
        byte[] two = frame.Concat(FrameParser.BuildFrame("RPCSuccess", new byte[0])).ToArray();
        var parser = new FrameParser();

        Assert.Empty(parser.AddBytes(two.Take(4).ToArray()).ToList());
        // Bytes 4 to 9 still lie inside the first frame, since its type name alone is 12 bytes
        // long, so nothing is returned yet.
        Assert.Empty(parser.AddBytes(two.Skip(4).Take(frame.Length - 4).Take(6).ToArray()).ToList());
        // The last read completes the first frame and carries the whole second one, so both come
        // out together.
        var frames = parser.AddBytes(two.Skip(10).ToArray()).ToList();

        Assert.Equal(new[] { "RespInfoHwSw", "RPCSuccess" }, frames.Select(f => f.MsgType));
        Assert.Equal(new byte[] { 1, 2, 3 }, frames[0].Data);
        Assert.Empty(frames[1].Data);
    }

    [Theory]
    [InlineData(0, 0x01, "invalid frame start")]
    [InlineData(1, 0x06, "invalid frame length")]
    [InlineData(-1, 0x04, "invalid frame end")]
    [InlineData(6, 0x0b, "invalid frame structure")]
    public void AddBytes_RejectsABrokenFrame(int index, byte value, string message)
    {
        // Bytes: start, length (4), "A", newline, data, end.
        byte[] frame = FrameParser.BuildFrame("A", new byte[] { 9 });
        // An index of -1 stands for the last byte, the frame end.
        frame[index < 0 ? frame.Length - 1 : index] = value;

        var exc = Assert.Throws<IOException>(() => new FrameParser().AddBytes(frame).ToList());
        Assert.Equal(message, exc.Message);
    }
}
