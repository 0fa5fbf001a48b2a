// Stands in for ESCPOS_NET's EPSON emitter: each call returns the ESC/POS bytes of its command.
using System;
using System.Linq;

namespace ESCPOS_NET.Emitters
{
    [Flags]
    public enum PrintStyle
    {
        None = 0,
        FontB = 1,
        Bold = 8
    }

    public class EPSON
    {
        const byte ESC = 0x1B;

        public byte[] Initialize() => new byte[] { ESC, (byte)'@' };

        public byte[] Print(string data) =>
            data.Replace("\r\n", "\n").Replace("\r", "\n").Select(c => (byte)c).ToArray();

        public byte[] PrintLine(string line) => Print((line ?? "") + "\n");

        public byte[] SetStyles(PrintStyle style) => new byte[] { ESC, (byte)'!', (byte)style };

        public byte[] LeftAlign() => new byte[] { ESC, (byte)'a', 0 };

        public byte[] CenterAlign() => new byte[] { ESC, (byte)'a', 1 };

        public byte[] RightAlign() => new byte[] { ESC, (byte)'a', 2 };

        public byte[] FeedLines(int lineCount) => new byte[] { ESC, (byte)'d', (byte)lineCount };
    }
}
