/*
 * Drives a scale over the P1P4 serial protocol. On each cycle the default GetDisplayCmd sends ENQ
 * and parses the reply, while frames the scale sends unprompted go through PreProcessInput first.
 * A frame is the bytes between STX and ETX. Seven bytes hold six digits plus a decimal-point code
 * and count as a ready measurement. Eight bytes add a flag byte and only refresh the display. Tare
 * and zero send 'T' or 'B' with CR LF.
 */
using System;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Globalization;

namespace MelviDex.Comm
{
    class P1P4Commander : SelvariaCommander
    {
        public P1P4Commander(ConnectionData connData, SelvariaCommSystem owner, System.Windows.Forms.Control invoker)
            : base(connData, owner, invoker)
        {
            switch (connData.DevType)
            {
                case ConnectionData.DeviceType.ZOTX:
                    device = new P1P4Device(this);
                    break;
                default:
                    throw new Exception(Resource1.InvalidDevType);
            }
        }

        class P1P4Device : SelvariaDevice
        {
            bool zeroFlag;
            bool bgFlag;
            bool netFlag;
            bool tareLockFlag;
            bool minusFlag;
            bool stabFlag;
            int flPntPos;

            /// <summary>
            /// Seven cells hold six digits plus the point. The polling thread rewrites this buffer,
            /// and Mass and StandardDisplay read it.
            /// </summary>
            char[] chars = new char[7];

            public P1P4Device(SelvariaCommander owner)
                : base(owner)
            {
            }

            public override SelvariaCommand DefaultCommand()
            {
                return new GetDisplayCmd(this);
            }

            public override SelvariaCommand TareCommand()
            {
                return new TareCmd(this);
            }

            public override SelvariaCommand ZeroCommand()
            {
                return new ZeroCmd(this);
            }

            public override void PreProcessInput(Stream stream, out bool measReady)
            {
                ProcessInput(stream, out measReady);
            }

            public void ProcessInput(Stream stream, out bool measReady)
            {
                // Blocks while waiting for bytes. With the port's 1000 ms ReadTimeout, a silent
                // scale ends this call with TimeoutException.
                byte[] fr = ReadFrame(stream);
                // Any other length throws FrameException, which the polling loop reports before
                // pausing for one second.
                if (fr.Length == 7)
                {
                    ProcessP1P4DisplayData(fr);
                    measReady = true;
                }
                else if (fr.Length == 8)
                {
                    ProcessP1P4DisplayData(fr);
                    measReady = false;
                }
                else
                {
                    throw new FrameException("Unknown frame");
                }
            }

            private byte[] ReadFrame(Stream stream)
            {
                // Up to nine bytes fit before ETX. Once a tenth byte is stored without ETX,
                // FrameException is thrown.
                byte[] resp = new byte[10];

                byte b;
                int i = 0;

                // Bytes arriving before STX are discarded.
                while (true)
                {
                    b = (byte)stream.ReadByte();
                    if (b == (byte)STX.char_value) break;
                }

                while (true)
                {
                    b = (byte)stream.ReadByte();
                    if (b == (byte)ETX.char_value) break;

                    resp[i++] = b;
                    if (i >= resp.Length) throw new FrameException("Frame too long");
                }

                byte[] frame = new byte[i];
                Array.Copy(resp, frame, i);

                return frame;
            }

            public void ProcessP1P4DisplayData(byte[] data)
            {
                int fillchar;

                for (int i = 0; i < chars.Length; i++) chars[i] = ' ';

                // An ASCII '0' to '5' gives the number of decimals. Any other code means the scale
                // is showing no number.
                fillchar = data[6];
                if (fillchar >= '0' && fillchar < '6')
                {
                    fillchar = (fillchar & 0xF);
                    flPntPos = fillchar;
                    // Counting from the right, '0' puts the point in the last cell, giving e.g.
                    // "123456.", which still parses as 123456. '5' puts it at index 1.
                    chars[chars.Length - fillchar - 1] = '.';

                    int idx = chars.Length - 1;
                    // Digits fill from the rightmost cell leftwards, last digit first, skipping the
                    // point cell; with point index 4, data "001234" becomes "0012.34".
                    for (int i = 0; i < 6; i++)
                    {
                        if (idx < 0) break;
                        if (chars[idx] == '.') --idx;
                        if (idx < 0) break;
                        chars[idx] = (char)data[5 - i];
                        --idx;
                    }

                    // A 7-byte frame leaves the flags from the previous 8-byte frame unchanged.
                    if (data.Length > 7)
                    {
                        byte flags = data[7];
                        zeroFlag = (flags & 1) != 0;
                        bgFlag = (flags & 2) != 0;
                        netFlag = (flags & 4) != 0;
                        tareLockFlag = (flags & 8) != 0;
                        minusFlag = (flags & 16) != 0;
                        stabFlag = (flags & 32) != 0;
                    }
                }
                else
                {
                    // 'U' or 'N' fills all seven cells with that letter, and any other code fills
                    // them with '?'. Mass then fails to parse and returns 0.0.
                    char chtmp = '?';
                    switch (fillchar)
                    {
                        case 'U': chtmp = 'U'; break;
                        case 'N': chtmp = 'N'; break;
                    }

                    for (int i = 0; i < chars.Length; i++) chars[i] = chtmp;

                    zeroFlag = bgFlag = netFlag = tareLockFlag = minusFlag = stabFlag = false;
                }

                RemoveLeadingZeros();
                AddMinus();
            }

            /// <summary>
            /// Blanks zeros from the left. It stops at the first non-zero digit or at the cell just
            /// before the point, so "0000.05" becomes "   0.05" and "0012.34" becomes "  12.34".
            /// </summary>
            private void RemoveLeadingZeros()
            {
                for (int i = 0; i < chars.Length; i++)
                {
                    if (i < chars.Length - 1 && chars[i + 1] == '.') break;
                    if (i >= chars.Length - 1) break;
                    if (chars[i] != '0') break;
                    else chars[i] = ' ';
                }
            }

            /// <summary>
            /// Writes '-' into the blank cell just left of the first non-blank cell, so "  12.34"
            /// becomes " -12.34".
            /// </summary>
            private void AddMinus()
            {
                if (minusFlag)
                {
                    for (int i = 0; i < chars.Length; i++)
                    {
                        if (chars[i] == ' ')
                        {
                        }
                        else
                        {
                            if (i > 0) chars[i - 1] = '-';
                            break;
                        }
                    }
                }
            }

            public override double Mass
            {
                get
                {
                    try
                    {
                        // Invariant culture makes '.' the decimal point, and the leading blanks
                        // are accepted. Letter-filled displays fail to parse and yield 0.0.
                        return double.Parse(new string(chars), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return 0.0;
                    }
                }
            }

            public override string StandardDisplay()
            {
                return new string(chars);
            }

            public override Measurement.Kind MassKind
            {
                get
                {
                    return netFlag ? Measurement.Kind.Net : Measurement.Kind.Gross;
                }
            }

            public override bool StabFlag
            {
                get
                {
                    return this.stabFlag;
                }
            }

            public override bool NetFlag
            {
                get
                {
                    return this.netFlag;
                }
            }

            public override bool ZeroFlag
            {
                get
                {
                    return this.zeroFlag;
                }
            }

            public override string ScaleDesc
            {
                get
                {
                    return "";
                }
            }

            class GetDisplayCmd : SelvariaCommand
            {
                private bool measReady = false;

                public GetDisplayCmd(SelvariaDevice owner)
                    : base(owner)
                {
                }

                public override void Action(Stream stream)
                {
                    P1P4Device d = owner as P1P4Device;
                    if (d != null)
                    {
                        // The reply is parsed straight away from the same stream, so measReady
                        // reflects the kind of frame that answered this ENQ.
                        stream.WriteByte(((byte)ENQ.char_value));
                        stream.Flush();
                        d.ProcessInput(stream, out measReady);
                    }
                }

                public override void Notify()
                {
                    // Runs on the UI thread after Action and passes on the frame kind Action
                    // recorded.
                    owner.NotifyDisplayRead(measReady);
                }
            }

            class TareCmd : SelvariaCommand
            {
                private byte[] cmdData = new byte[] { (byte)'T', (byte)CarrierReturn.char_value, (byte)LineFeed.char_value };

                public TareCmd(SelvariaDevice owner)
                    : base(owner)
                {
                }

                public override void Action(Stream stream)
                {
                    P1P4Device d = owner as P1P4Device;
                    if (d != null)
                    {
                        stream.Write(cmdData, 0, cmdData.Length);
                        stream.Flush();
                        // The 500 ms sleep holds the polling thread, so no ENQ is sent to the
                        // scale during that time.
                        System.Threading.Thread.Sleep(500);
                    }
                }

                public override void Notify()
                {
                }
            }

            class ZeroCmd : SelvariaCommand
            {
                private byte[] cmdData = new byte[] { (byte)'B', (byte)CarrierReturn.char_value, (byte)LineFeed.char_value };

                public ZeroCmd(SelvariaDevice owner)
                    : base(owner)
                {
                }

                public override void Action(Stream stream)
                {
                    P1P4Device d = owner as P1P4Device;
                    if (d != null)
                    {
                        stream.Write(cmdData, 0, cmdData.Length);
                        stream.Flush();
                        System.Threading.Thread.Sleep(500);
                    }
                }

                public override void Notify()
                {
                }
            }

            /// <summary>
            /// These enums serve only as byte constants, reached through char_value.
            /// </summary>
            enum STX : byte { char_value = 0x02 };
            enum ETX : byte { char_value = 0x03 };
            enum ENQ : byte { char_value = 0x05 };
            enum LineFeed : byte { char_value = 0x0A };
            enum CarrierReturn : byte { char_value = 0x0D };
        }
    }
}
