/*
 * Wraps a stream so that each byte read or written through it also updates a running Modbus CRC-16
 * (reflected polynomial 0xA001). Operations creates one Transfer per frame and passes the frame
 * body through it. It reads crc before the checksum bytes and then sends that value or compares it
 * with the received one.
 */
using System.IO;

namespace MelviDex.Comm.Modbus
{
    class Transfer
    {
        public Stream stream;
        public ushort crc;

        public Transfer(Stream stream)
        {
            this.stream = stream;
            ResetCrc();
        }

        /// <summary>
        /// 0xFFFF is the Modbus CRC start value; the constructor calls this so each Transfer starts
        /// a fresh frame.
        /// </summary>
        public void ResetCrc()
        {
            crc = 0xffff;
        }

        private void AddToCrc(byte b)
        {
            crc ^= b; // XOR (byte) into least sig. byte of crc
            for (int i = 8; i != 0; i--)
            {    // Loop over each bit
                if ((crc & 0x0001) != 0)
                {
                    // If the LSB is set
                    crc >>= 1;
                    crc ^= 0xA001;
                }
                else
                {
                    // Else LSB is not set
                    crc >>= 1;
                    // Just shift right
                }
            }
        }

        public byte ReadByte()
        {
            byte b = (byte)stream.ReadByte();
            AddToCrc(b);
            return b;
        }

        public byte[] ReadBytes(uint len)
        {
            byte[] data = new byte[len];
            for (uint i = 0; i < len; ++i)
                data[i] = ReadByte();
            return data;
        }

        public void WriteByte(byte b)
        {
            stream.WriteByte(b);
            AddToCrc(b);
        }

        public void WriteBytes(byte[] data)
        {
            foreach (byte b in data)
                WriteByte(b);
        }
    }
}
