/*
 * Loads the serial-port parameters, protocol, device type and Modbus device id from
 * Settings.Default when constructed, and writes them back on Save. ConnectionData owns one
 * PortData for the five serial parameters. Its Save stores that PortData first, then its own
 * fields, and ends with Settings.Default.Save.
 */
using System;
using System.IO.Ports;

using MelviDex.Properties;

namespace MelviDex.Comm
{
    class ConnectionData
    {
        public class PortData
        {
            public string PortName { get; set;}
            public int BaudRate { get; set;}
            public Parity Parity { get; set; }
            public int DataBits { get; set; }
            public StopBits StopBits { get; set; }

            public PortData()
            {
                PortName = Settings.Default.ConnDataCOMName;
                BaudRate = Settings.Default.ConnDataCOMBaudRate;
                Parity = Settings.Default.ConnDataCOMParity;
                DataBits = Settings.Default.ConnDataCOMDataBits;
                StopBits = Settings.Default.ConnDataCOMStopBits;
            }

            /// <summary>
            /// Only updates the in-memory settings; nothing is persisted until ConnectionData.Save
            /// calls Settings.Default.Save.
            /// </summary>
            public void Save()
            {
                Settings.Default.ConnDataCOMName = PortName;
                Settings.Default.ConnDataCOMBaudRate = BaudRate;
                Settings.Default.ConnDataCOMParity = Parity;
                Settings.Default.ConnDataCOMDataBits = DataBits;
                Settings.Default.ConnDataCOMStopBits = StopBits;
            }
        };

        public enum DeviceType { ZOTX, Modbus }
        public enum ProtocolType { P1P4, Modbus, Emulator }

        PortData portInfo;

        public PortData PortInfo
        {
            get
            {
                return portInfo;
            }
        }

        public DeviceType DevType { get; set; }
        public ProtocolType Protocol { get; set; }
        public int ModbusDevId { get; set; }

        public ConnectionData()
        {
            portInfo = new PortData();
            // Enum.Parse throws when the stored text names no member, for example an empty string.
            // The settings must therefore hold a member name such as "P1P4", which Save writes
            // back with ToString.
            this.Protocol = (ProtocolType)Enum.Parse(typeof(ProtocolType), Settings.Default.ConnDataProtocol);
            this.DevType = (DeviceType)Enum.Parse(typeof(DeviceType), Settings.Default.ConnDataDeviceType);
            this.ModbusDevId = Settings.Default.ConnDataModbusDevId;
        }

        public void Save()
        {
            portInfo.Save();
            Settings.Default.ConnDataProtocol = Protocol.ToString();
            Settings.Default.ConnDataDeviceType = DevType.ToString();
            Settings.Default.ConnDataModbusDevId = ModbusDevId;
            Settings.Default.Save();
        }
    }
}
