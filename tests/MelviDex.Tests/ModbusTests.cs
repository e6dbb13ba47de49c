/*
 * Tests the Modbus commander's device against prepared reply frames. These cover the description
 * query that switches a SelvariaControl to another face, and the display query with its mass,
 * unit, ready marker and flags. They also check that the device address comes from the settings,
 * and that bad CRCs, error replies and replies from another address raise exceptions. Reply pads
 * an ASCII body after the address and function bytes, and ModbusFrame appends the CRC.
 */
using System.Linq;
using System.Text;
using MelviDex.Comm;
using MelviDex.Comm.Modbus;
using MelviDex.Properties;
using MelviDex.Visuals;
using Xunit;
using static MelviDex.Tests.Support;

namespace MelviDex.Tests
{
    public class ModbusTests
    {
        /// <summary>
        /// Description reply from address 1 to function 9, with the body padded to 33 bytes.
        /// </summary>
        private static readonly byte[] descReply = Reply(1, 9, "SELVARIA8A  v1.02", 33);
        /// <summary>
        /// Settings are reset to Modbus before each test's device is made, so it queries address 1,
        /// as the replies show.
        /// </summary>
        private readonly SelvariaDevice device = new ModbusCommander(UseSettings("Modbus", "Modbus"), null, null).Device;
        private readonly Listener listener = new Listener();

        public ModbusTests()
        {
            device.AddListener(listener);
        }

        private static byte[] Reply(byte devId, byte fn, string body, int len)
        {
            return ModbusFrame(new byte[] { devId, fn }.Concat(Encoding.ASCII.GetBytes(body.PadRight(len))).ToArray());
        }

        [Fact]
        public void DescriptionReplySwitchesTheControlToTheSelvaria8AFace()
        {
            var control = new SelvariaControl();
            int genericHeight = control.Height;
            // The control gets the device before the reply arrives, so the reply is what changes
            // its face.
            control.SelvariaDevice = device;

            // The first default command is the description query; it writes only address, function
            // and CRC.
            var line = Run(device.DefaultCommand(), descReply);

            Assert.Equal(ModbusFrame(1, 9), line.Written.ToArray());
            Assert.Equal("SELVARIA8A", device.ScaleDesc);
            Assert.True(listener.DescRead);
            // Before the description the height follows the width by 2.078; after SELVARIA8A is
            // read it follows 2.106.
            Assert.Equal((int)(control.Width / 2.078), genericHeight);
            Assert.Equal((int)(control.Width / 2.106), control.Height);
        }

        [Fact]
        public void DisplayReplyGivesKilogramsFromGramsWithReadyMarkerAndFlags()
        {
            // The description has to be read first; only then is the default command the display
            // query with function 51.
            Run(device.DefaultCommand(), descReply);
            // Flags: net (4), minus (16), stable (32).
            var line = Run(device.DefaultCommand(), Reply(1, 51, "  1250  " + "g  " + "M" + (char)(4 | 16 | 32), 19));

            Assert.Equal(ModbusFrame(1, 51), line.Written.ToArray());
            // 1250 g with the minus flag is -1.25 in Mass, while the display keeps the grams.
            Assert.Equal(-1.25, device.Mass, 4);
            Assert.Equal("-1250", device.StandardDisplay());
            Assert.Equal(MassUnit.g, device.MassUnit);
            Assert.True(device.NetFlag);
            Assert.True(device.StabFlag);
            Assert.False(device.ZeroFlag);
            // The M marker makes the reading ready for listeners.
            Assert.True(listener.Ready);

            // A kilogram reply with a blank marker and only bit 1 set gives mass 0.5, ZeroFlag
            // set, and not ready.
            Run(device.DefaultCommand(), Reply(1, 51, "   0.500" + "kg " + " " + (char)1, 19));
            Assert.Equal(0.5, device.Mass, 4);
            Assert.True(device.ZeroFlag);
            Assert.False(listener.Ready);
        }

        [Fact]
        public void QueriesGoToTheModbusAddressOfTheSettings()
        {
            // Set after the field initializer reset the settings, so only this new device uses
            // address 7.
            Settings.Default.ConnDataModbusDevId = 7;
            var dev = new ModbusCommander(new ConnectionData(), null, null).Device;

            Assert.Equal(ModbusFrame(7, 9), Run(dev.DefaultCommand(), Reply(7, 9, "SELVARIA8A", 33)).Written.ToArray());
        }

        [Fact]
        public void FaultyRepliesRaiseTheirExceptions()
        {
            byte[] badCrc = (byte[])descReply.Clone();
            // Flipping the last byte, the CRC's high byte, must fail the check.
            badCrc[badCrc.Length - 1] ^= 0xFF;
            Assert.Throws<CrcException>(() => device.DefaultCommand().Action(new ScaleStream(badCrc)));

            // Function 9 with its high bit set is a Modbus error reply; its next byte, 2, becomes
            // ErrCode and appears in the message.
            var error = Assert.Throws<ModbusErrorAnswerException>(() => device.DefaultCommand().Action(new ScaleStream(ModbusFrame(1, 0x89, 2))));
            Assert.Equal(2, error.ErrCode);
            Assert.Contains("2", error.Message);

            // A reply from address 2 to a query for address 1 is refused, and no description is
            // taken from it.
            Assert.Throws<IncorrectAnswerException>(() => device.DefaultCommand().Action(new ScaleStream(Reply(2, 9, "SELVARIA8A", 33))));
            Assert.True(string.IsNullOrEmpty(device.ScaleDesc));
        }
    }
}
