/*
 * Polls a scale over Modbus RTU on top of the SelvariaCommander base. The constructor accepts only
 * Modbus connection settings, keeps the device address and creates the nested ModbusDevice, which
 * holds the latest reading and status flags. DefaultCommand picks what is polled next: a
 * description read (function 09) until a description is stored, then the function 51 display read.
 * Each nested command's Action sends a query through Operations on the given stream and parses the
 * reply into the device's fields. Its Notify then reports to the device, using state that Action
 * stored, so Notify is only meaningful after Action.
 */
using System;
using System.Windows.Forms;
using MelviDex.Comm;

namespace MelviDex.Comm.Modbus
{
    class ModbusCommander : SelvariaCommander
    {
        private readonly int devId;

        public ModbusCommander(ConnectionData connData, SelvariaCommSystem owner, Control invoker) : base(connData, owner, invoker)
        {
            // Only the Modbus device type is accepted; any other type throws before devId or
            // device is set.
            switch (connData.DevType)
            {
                case ConnectionData.DeviceType.Modbus:
                    break;
                default:
                    throw new Exception(Resource1.InvalidDevType);
            }

            devId = connData.ModbusDevId;
            // The nested device reads devId back through its Owner each time a command runs.
            device = new ModbusDevice(this);
        }

        /// <summary>
        /// Keeps the latest values parsed from replies; the Process methods overwrite the fields,
        /// and the overridden properties expose them.
        /// </summary>
        class ModbusDevice : SelvariaDevice
        {
            double mass = 0d;
            /// <summary>
            /// Text shown as the reading, set only by the function 51 parse; null until the first
            /// such reply.
            /// </summary>
            string massStr;
            bool zeroFlag;
            bool bruttoFlag;
            bool netFlag;
            bool tareLockFlag;
            bool minusFlag;
            bool overloadFlag;
            bool underloadFlag;
            bool stabFlag;
            /// <summary>
            /// Null until ProcessPrecisionData runs; GetDisplay6Cmd uses null to decide whether
            /// precision still has to be queried.
            /// </summary>
            int? precision = null;
            /// <summary>
            /// While null or empty, DefaultCommand keeps asking for the description.
            /// </summary>
            string scaleDesc;

            public ModbusDevice(SelvariaCommander owner) : base(owner) { }

            /// <summary>
            /// The scale's Modbus address, from the connection settings.
            /// </summary>
            public int DevId
            {
                get { return ((ModbusCommander)Owner).devId; }
            }

            /// <summary>
            /// Decodes two big-endian 32-bit values at bytes 0-3 and 4-7, each divided by 10000,
            /// e.g. 0x0001E240 (123456) gives 12.3456; the results are written to the console and
            /// no field changes.
            /// </summary>
            public void ProcessDisplayData(byte[] data)
            {
                int dec;
                double v;
                double v2;

                dec = (int)Operations.ReadUInt(data, 0, 4, Operations.Encoding.BigEndian);
                v = (dec / 10000.0f);
                dec = (int)Operations.ReadUInt(data, 4, 4, Operations.Encoding.BigEndian);
                v2 = (dec / 10000.0f);
                Console.WriteLine(v);
                Console.WriteLine(v2);
            }

            /// <summary>
            /// The description is cut to at most 10 characters after trimming, the length of a model
            /// name such as SELVARIA8A, then trimmed again so an inner space at the cut is not kept.
            /// </summary>
            public void ProcessScaleDescData(byte[] data)
            {
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Windows-1250");
                scaleDesc = enc.GetString(data).Trim();
                if (scaleDesc.Length > 10)
                    scaleDesc = scaleDesc.Substring(0, 10);
                scaleDesc = scaleDesc.Trim();
            }

            /// <summary>
            /// Maps the trimmed ASCII unit text to MassUnit, with "szt" meaning pieces; any other
            /// text leaves the current unit unchanged.
            /// </summary>
            public void ProcessUnitData(byte[] data)
            {
                string str = System.Text.Encoding.ASCII.GetString(data).Trim();
                switch (str)
                {
                    case "g": MassUnit = MassUnit.g; break;
                    case "kg": MassUnit = MassUnit.kg; break;
                    case "szt": MassUnit = MassUnit.Pcs; break;
                }
                Console.WriteLine(MassUnit);
            }

            /// <summary>
            /// Parses the function 51 reply: bytes 0-7 hold the mass text, 8-10 the unit, byte 11
            /// is 'M' when a measurement is ready, and byte 12 holds status bits. A first character
            /// of 'U' or 'N' marks underload or overload and forces mass to 0.
            /// </summary>
            public void ProcessFn33Data(byte[] data, out bool measReady)
            {
                underloadFlag = data[0] == 0x55; // 'U'
                overloadFlag = data[0] == 0x4E;  // 'N'

                massStr = System.Text.Encoding.ASCII.GetString(data, 0, 8);
                string unit_str = System.Text.Encoding.ASCII.GetString(data, 8, 3).Trim();
                switch (unit_str)
                {
                    case "g": MassUnit = MassUnit.g; break;
                    case "kg": MassUnit = MassUnit.kg; break;
                    case "szt": MassUnit = MassUnit.Pcs; break;
                }
                measReady = data[11] == 0x4d; // 'M'

                byte flags = data[12];
                zeroFlag = ((flags & 0x01) != 0);
                bruttoFlag = ((flags & 0x02) != 0);
                netFlag = ((flags & 0x04) != 0);
                tareLockFlag = ((flags & 0x08) != 0);
                minusFlag = ((flags & 0x10) != 0);
                // Bit meanings differ from ProcessFlagsData: here 0x20 is stability, and overload
                // and underload come from the text, not from the bits.
                stabFlag = ((flags & 0x20) != 0);

                if (!overloadFlag && !underloadFlag)
                {
                    // Minus signs are removed because the sign comes from minusFlag, and dots
                    // become commas for display. For example "  -12.50" becomes "12,50" for
                    // display and is parsed as 12.5 with the invariant culture.
                    massStr = massStr.Replace('-', ' ').Replace('.', ',').Trim();
                    try
                    {
                        mass = double.Parse(massStr.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // Unparsable text yields 0 instead of throwing out of the command.
                        mass = 0;
                    }
                    // Grams are converted so Mass is in kilograms, e.g. 250 g gives 0.25;
                    // kilograms and pieces are kept as read.
                    if (MassUnit == MassUnit.g)
                        mass = mass / 1000.0;
                    if (minusFlag)
                    {
                        mass = -mass;
                        massStr = "-" + massStr;
                    }
                }
                else
                {
                    // On overload or underload, massStr keeps the raw eight characters.
                    mass = 0;
                }
            }

            /// <summary>
            /// Precision comes from one register read as a big-endian 16-bit value.
            /// </summary>
            public void ProcessPrecisionData(byte[] data)
            {
                precision = (int)Operations.ReadUInt(data, 0, 2, Operations.Encoding.BigEndian);
            }

            /// <summary>
            /// Uses the second byte of the register, the low byte of a big-endian 16-bit value, and
            /// maps all eight of its bits to flags.
            /// </summary>
            public void ProcessFlagsData(byte[] data)
            {
                byte flags = data[1];
                zeroFlag = ((flags & 0x01) != 0);
                bruttoFlag = ((flags & 0x02) != 0);
                netFlag = ((flags & 0x04) != 0);
                tareLockFlag = ((flags & 0x08) != 0);
                minusFlag = ((flags & 0x10) != 0);
                overloadFlag = ((flags & 0x20) != 0);
                underloadFlag = ((flags & 0x40) != 0);
                stabFlag = ((flags & 0x80) != 0);
            }

            /// <summary>
            /// Net mass as a 32-bit big-endian integer in thousandths, e.g. 1500 gives 1.5; the int
            /// cast makes raw values from 0x80000000 up negative.
            /// </summary>
            public void ProcessNettoData(byte[] data)
            {
                int val = (int)Operations.ReadUInt(data, 0, 4, Operations.Encoding.BigEndian);
                mass = val / 1000.0f;
            }

            public override double Mass
            {
                get { return mass; }
            }

            /// <summary>
            /// Every reading is reported as net, whatever bruttoFlag and netFlag hold.
            /// </summary>
            public override Measurement.Kind MassKind
            {
                get { return Measurement.Kind.Net; }
            }

            public override bool StabFlag
            {
                get { return stabFlag; }
            }

            public override bool NetFlag
            {
                get { return netFlag; }
            }

            public override bool ZeroFlag
            {
                get { return zeroFlag; }
            }

            public int? Precision
            {
                get { return precision; }
            }

            public override string ScaleDesc
            {
                get { return scaleDesc; }
            }

            /// <summary>
            /// If a description read yields only blanks, scaleDesc is empty and the description is
            /// requested again on the next call.
            /// </summary>
            public override SelvariaCommand DefaultCommand()
            {
                if (String.IsNullOrEmpty(scaleDesc))
                    return new GetScaleDescCmd(this);
                else
                    return new GetDisplay62Cmd(this);
            }

            public override string StandardDisplay()
            {
                // Null until the first function 51 reply has been parsed.
                return massStr;
            }

            /// <summary>
            /// Returns null for both tare and zero, since this device defines neither command.
            /// </summary>
            public override SelvariaCommand TareCommand()
            {
                return null;
            }

            public override SelvariaCommand ZeroCommand()
            {
                return null;
            }

            /// <summary>
            /// Reads seven registers from register 157 and hands them to ProcessDisplayData; Notify
            /// reports the reading as ready in every case.
            /// </summary>
            class GetDisplayCmd : SelvariaCommand
            {
                public GetDisplayCmd(SelvariaDevice owner) : base(owner) { }

                public override void Action(System.IO.Stream stream)
                {
                    // If the owner is not a ModbusDevice, the pattern test skips the exchange and
                    // nothing is sent.
                    if (owner is ModbusDevice own)
                    {
                        Operations.QueryReg03(own.DevId, 157, 7, stream);
                        var dat = Operations.ReceiveReg03(own.DevId, stream);
                        own.ProcessDisplayData(dat);
                    }
                }

                public override void Notify()
                {
                    owner.NotifyDisplayRead(true);
                }
            }

            class GetDisplay62Cmd : SelvariaCommand
            {
                /// <summary>
                /// Filled by Action from byte 11 of the reply and passed on by Notify; it stays
                /// false if Action parsed no reply.
                /// </summary>
                bool measReady = false;

                public GetDisplay62Cmd(SelvariaDevice owner) : base(owner) { }

                public override void Action(System.IO.Stream stream)
                {
                    if (owner is ModbusDevice own)
                    {
                        Operations.QueryFn(own.DevId, 51, stream);
                        // Function 51 replies carry no byte count, so the 19 payload bytes are
                        // requested explicitly.
                        var dat = Operations.ReceiveFn(own.DevId, 51, 19, stream);
                        own.ProcessFn33Data(dat, out measReady);
                    }
                }

                public override void Notify()
                {
                    owner.NotifyDisplayRead(measReady);
                }
            }

            class GetDisplay6Cmd : SelvariaCommand
            {
                public GetDisplay6Cmd(SelvariaDevice owner) : base(owner) { }

                public override void Action(System.IO.Stream stream)
                {
                    if (owner is ModbusDevice own)
                    {
                        // Unit and precision are queried only while still unknown; flags and net
                        // mass are read on every call.
                        if (own.MassUnit == MassUnit.Unknown)
                        {
                            Operations.QueryReg03(own.DevId, 4, 2, stream);
                            own.ProcessUnitData(Operations.ReceiveReg03(own.DevId, stream));
                        }

                        if (own.Precision == null)
                        {
                            Operations.QueryReg03(own.DevId, 6, 1, stream);
                            own.ProcessPrecisionData(Operations.ReceiveReg03(own.DevId, stream));
                        }

                        Operations.QueryReg03(own.DevId, 1, 1, stream);
                        own.ProcessFlagsData(Operations.ReceiveReg03(own.DevId, stream));

                        // Registers 7 and 8 together hold the net mass as one 32-bit value.
                        Operations.QueryReg03(own.DevId, 7, 2, stream);
                        own.ProcessNettoData(Operations.ReceiveReg03(own.DevId, stream));
                    }
                }

                public override void Notify()
                {
                    // The reading is reported as not ready.
                    owner.NotifyDisplayRead(false);
                }
            }

            class GetScaleDescCmd : SelvariaCommand
            {
                public GetScaleDescCmd(SelvariaDevice owner) : base(owner) {}

                public override void Action(System.IO.Stream stream)
                {
                    if (owner is ModbusDevice own)
                    {
                        Operations.Query09(own.DevId, stream);
                        var dat = Operations.Receive09(own.DevId, stream);
                        // The fixed 33-byte function 09 payload is decoded into scaleDesc.
                        own.ProcessScaleDescData(dat);
                    }
                }

                public override void Notify()
                {
                    owner.NotifyScaleDescRead();
                }
            }
        }
    }
}
