/*
 * Tests the P1P4 commander's device on prepared frames of STX, a body and ETX. A display body
 * holds six digit cells, a decimal count and a flag byte. A body without the flag byte is read as
 * a ready measurement. Other lengths are rejected, and tare and zero write their own commands.
 */
using MelviDex.Comm;
using Xunit;
using static MelviDex.Tests.Support;

namespace MelviDex.Tests
{
    public class P1P4Tests
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so every test starts from settings reset to
        /// P1P4.
        /// </summary>
        private readonly SelvariaDevice device = new P1P4Commander(UseSettings("P1P4"), null, null).Device;
        private readonly Listener listener = new Listener();

        public P1P4Tests()
        {
            device.AddListener(listener);
        }

        [Fact]
        public void DisplayFrameWithFlagsShowsDigitsPointMinusAndLamps()
        {
            // Flags: net (4), minus (16), stable (32); 0x40 keeps the byte off STX and ETX.
            var line = Run(device.DefaultCommand(), P1P4Frame("001234" + "2" + (char)(0x40 | 4 | 16 | 32)));

            // The display query is the single byte 0x05.
            Assert.Equal(new byte[] { 0x05 }, line.Written.ToArray());
            // Digits 001234 with two decimals and the minus flag: leading zeros turn into blanks,
            // giving " -12.34" and a mass of -12.34.
            Assert.Equal(" -12.34", device.StandardDisplay());
            Assert.Equal(-12.34, device.Mass, 4);
            Assert.True(device.NetFlag);
            Assert.True(device.StabFlag);
            Assert.False(device.ZeroFlag);
            Assert.Equal(Measurement.Kind.Net, device.MassKind);
            // A frame with a flag byte is not a ready reading.
            Assert.False(listener.Ready);
            Assert.True(device.Online);
        }

        [Fact]
        public void SevenByteFrameIsAReadyMeasurementKeepingTheFlags()
        {
            // The first frame sets ZeroFlag, and the second frame keeps it because it carries no
            // flag byte.
            Run(device.DefaultCommand(), P1P4Frame("000500" + "3" + (char)(0x40 | 1)));
            Run(device.DefaultCommand(), P1P4Frame("001250" + "3"));

            Assert.Equal("  1.250", device.StandardDisplay());
            Assert.Equal(1.25, device.Mass, 4);
            Assert.True(device.ZeroFlag);
            Assert.True(listener.Ready);
        }

        [Fact]
        public void ErrorDisplayFillsTheCellsAndClearsTheLamps()
        {
            Run(device.DefaultCommand(), P1P4Frame("000100" + "0" + (char)(0x40 | 32)));
            Run(device.DefaultCommand(), P1P4Frame("UUUUUU" + "U" + (char)0x40));

            // An all-U frame fills all seven cells with U, gives mass 0 and clears the stable flag
            // the previous frame set.
            Assert.Equal("UUUUUUU", device.StandardDisplay());
            Assert.Equal(0.0, device.Mass);
            Assert.False(device.StabFlag);
        }

        [Fact]
        public void FrameOfAWrongLengthIsRejected()
        {
            // Bodies of five and of ten bytes are both refused.
            Assert.Throws<FrameException>(() => device.DefaultCommand().Action(new ScaleStream(P1P4Frame("12345"))));
            Assert.Throws<FrameException>(() => device.DefaultCommand().Action(new ScaleStream(P1P4Frame("0123456789"))));
        }

        [Fact]
        public void TareAndZeroWriteTheirCommands()
        {
            // These commands read no answer, so the line's answer is empty; each writes a letter
            // followed by CR and LF.
            Assert.Equal(new byte[] { (byte)'T', 13, 10 }, Run(device.TareCommand(), new byte[0]).Written.ToArray());
            Assert.Equal(new byte[] { (byte)'B', 13, 10 }, Run(device.ZeroCommand(), new byte[0]).Written.ToArray());
        }
    }
}
