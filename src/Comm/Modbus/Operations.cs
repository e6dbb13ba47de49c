/*
 * Builds and parses Modbus RTU frames on a raw stream for functions 03, 06, 09 and 10, and for
 * single-byte requests with any function code. Each Query or Write method writes the address,
 * function code and fields big-endian through a fresh Transfer, then appends the CRC low byte
 * first. Each Receive method reads the reply the same way, sends exception replies to ReadError,
 * checks the CRC and then the address, function and register fields, and returns the payload.
 * Register numbers are one-based for callers and are sent minus one. A query must be followed by
 * its matching Receive on the same stream.
 */
using System;

namespace MelviDex.Comm.Modbus
{
    static class Operations
    {
        /// <summary>
        /// Byte order for multi-byte fields; Modbus fields go big-endian, except the CRC, which is
        /// sent low byte first.
        /// </summary>
        public enum Encoding
        {
            LittleEndian = 0,
            BigEndian = 1
        };

        public static void QueryReg03(int devId, int regNr, int regCnt, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            WriteUInt(tr, (uint)devId, 1);
            WriteUInt(tr, 0x03, 1);
            // Callers pass one-based register numbers, and the frame carries the zero-based
            // address, so register 157 goes out as 0x009C.
            WriteUInt(tr, (uint)(regNr-1), 2);
            WriteUInt(tr, (uint)regCnt, 2);
            // The CRC is captured before it is written, because writing the two CRC bytes through
            // the Transfer updates crc again.
            ushort crc = tr.crc;
            WriteUInt(tr, crc, 2, Encoding.LittleEndian);
        }

        public static byte[] ReceiveReg03(int devId, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            int rDevId = (int)ReadUInt(tr, 1);
            int rFnNr = (int)ReadUInt(tr, 1);
            // A set high bit marks an exception reply, e.g. 0x83 for function 03; ReadError throws
            // on both of its paths, so the normal parse below is skipped.
            if ((rFnNr & 0x80) != 0)
            {
                ReadError(tr);
            }
            uint rByteCnt = ReadUInt(tr, 1);
            if (rByteCnt > 256)
                throw new IncorrectAnswerException();
            // Reads exactly as many payload bytes as the device announced, e.g. 4 for a
            // two-register query.
            byte[] data = tr.ReadBytes(rByteCnt);

            // rCrc covers every byte read so far; it must be taken before the checksum bytes are
            // read, because reading them feeds the CRC too.
            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();

            // Address and function are checked only after the CRC, so a damaged frame surfaces as
            // CrcException rather than IncorrectAnswerException.
            if (rDevId != devId)
                throw new IncorrectAnswerException();
            if (rFnNr != 0x3)
                throw new IncorrectAnswerException();

            return data;
        }

        public static void WriteReg06(int devId, int regNr, System.IO.Stream stream, byte[] data)
        {
            // Function 06 writes a single register, so exactly two data bytes are required; any
            // other length throws before a byte is sent.
            if (data.Length != 2)
                throw new Exception();
            Transfer tr = new Transfer(stream);

            WriteUInt(tr, (uint)devId, 1);
            WriteUInt(tr, 0x06, 1);
            WriteUInt(tr, (uint)(regNr - 1), 2);
            tr.WriteBytes(data);
            ushort crc = tr.crc;
            WriteUInt(tr, crc, 2, Encoding.LittleEndian);
        }

        public static byte[] ReceiveReg06(int devId, int regNr, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            int rDevId = (int)ReadUInt(tr, 1);
            int rFnNr = (int)ReadUInt(tr, 1);
            if ((rFnNr & 0x80) != 0)
            {
                ReadError(tr);
            }
            int rRegNr = (int)ReadUInt(tr, 2);
            byte[] data = tr.ReadBytes(2);

            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();

            if (rDevId != devId)
                throw new IncorrectAnswerException();
            if (rFnNr != 0x06)
                throw new IncorrectAnswerException();
            // The echoed zero-based address is compared with regNr-1, matching the conversion made
            // when writing.
            if (rRegNr != regNr-1)
                throw new IncorrectAnswerException();

            return data;
        }

        /// <summary>
        /// A function 09 request carries only the address and function code before the CRC.
        /// </summary>
        public static void Query09(int devId, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            WriteUInt(tr, (uint)devId, 1);
            WriteUInt(tr, 0x09, 1);
            ushort crc = tr.crc;
            WriteUInt(tr, crc, 2, Encoding.LittleEndian);
        }

        /// <summary>
        /// The reply has no byte count field; a fixed 33-byte payload follows the function code.
        /// </summary>
        public static byte[] Receive09(int devId, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            int rDevId = (int)ReadUInt(tr, 1);
            int rFnNr = (int)ReadUInt(tr, 1);
            if ((rFnNr & 0x80) != 0)
            {
                ReadError(tr);
            }

            // parametry urzadzenia
            byte[] data = tr.ReadBytes(33);

            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();

            if (rDevId != devId)
                throw new IncorrectAnswerException();
            if (rFnNr != 0x09)
                throw new IncorrectAnswerException();

            return data;
        }

        /// <summary>
        /// Sends a request with no data, only the address and the given function code, e.g. 51
        /// (0x33) for the display read.
        /// </summary>
        public static void QueryFn(int devId, int fnNr, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            WriteUInt(tr, (uint)devId, 1);
            WriteUInt(tr, (uint)fnNr, 1);
            ushort crc = tr.crc;
            WriteUInt(tr, crc, 2, Encoding.LittleEndian);
        }

        /// <summary>
        /// The caller supplies the payload length because these replies carry no byte count; the
        /// display read passes 19 for function 51.
        /// </summary>
        public static byte[] ReceiveFn(int devId, uint fnNr, uint len, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            int rDevId = (int)ReadUInt(tr, 1);
            uint rFnNr = ReadUInt(tr, 1);
            if ((rFnNr & 0x80) != 0)
            {
                ReadError(tr);
            }

            // parametry urzadzenia
            byte[] data = tr.ReadBytes(len);

            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();

            if (rDevId != devId)
                throw new IncorrectAnswerException();
            if (rFnNr != fnNr)
                throw new IncorrectAnswerException();

            return data;
        }

        public static void WriteReg10(int devId, int regNr, System.IO.Stream stream, byte[] data)
        {
            Transfer tr = new Transfer(stream);

            WriteUInt(tr, (uint)devId, 1);
            WriteUInt(tr, 0x10, 1);
            WriteUInt(tr, (uint)(regNr - 1), 2);
            // Each register is two bytes, so the count is half the byte count, e.g. 6 bytes give
            // count 3 followed by byte count 6.
            WriteUInt(tr, (uint)data.Length / 2, 2);
            WriteUInt(tr, (uint)data.Length, 1);
            tr.WriteBytes(data);

            ushort crc = tr.crc;
            WriteUInt(tr, crc, 2, Encoding.LittleEndian);
        }

        /// <summary>
        /// A function 10 reply echoes the start address and register count without data; the count
        /// is read so that the CRC covers it.
        /// </summary>
        public static void ReceiveReg10(int devId, int regNr, System.IO.Stream stream)
        {
            Transfer tr = new Transfer(stream);

            int rDevId = (int)ReadUInt(tr, 1);
            int rFnNr = (int)ReadUInt(tr, 1);
            if ((rFnNr & 0x80) != 0)
            {
                ReadError(tr);
            }
            int rRegNr = (int)ReadUInt(tr, 2);
            int rRegCnt = (int)ReadUInt(tr, 2);

            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();

            if (rDevId != devId)
                throw new IncorrectAnswerException();
            if (rFnNr != 0x10)
                throw new IncorrectAnswerException();
            if (rRegNr != regNr-1)
                throw new IncorrectAnswerException();
        }

        /// <summary>
        /// Reads the exception code and CRC of an exception reply, then throws CrcException if the
        /// checksum fails and ModbusErrorAnswerException otherwise, so it never returns.
        /// </summary>
        private static void ReadError(Transfer tr)
        {
            int errCode = (int)ReadUInt(tr, 1);
            ushort rCrc = tr.crc;
            ushort aCrc = (ushort)ReadUInt(tr, 2, Encoding.LittleEndian);
            if (aCrc != rCrc)
                throw new CrcException();
            else
                throw new ModbusErrorAnswerException(errCode);
        }

        /// <summary>
        /// Splits val into len bytes starting with the low byte, storing each at the mirrored index
        /// for big-endian. For example, 0x009C with len 2 gives 00 9C big-endian and 9C 00
        /// little-endian; bits beyond len bytes are dropped.
        /// </summary>
        private static void WriteUInt(Transfer tr, uint val, int len, Encoding encoding = Encoding.BigEndian)
        {
            byte[] data = new byte[len];
            for (int i = 0; i < len; ++i)
            {
                byte b = (byte)(val & 0xff);
                val >>= 8;
                int j = (encoding == Encoding.BigEndian) ? (len - 1) - i : i;
                data[j] = b;
            }
            tr.WriteBytes(data);
        }

        /// <summary>
        /// Assembles len bytes read from the frame into one value, shifting left for big-endian or
        /// OR-ing at rising offsets for little-endian. Bytes 12 34 give 0x1234 or 0x3412, and each
        /// byte also updates the CRC.
        /// </summary>
        private static uint ReadUInt(Transfer tr, int len, Encoding encoding = Encoding.BigEndian)
        {
            uint val = 0;
            for (int i = 0; i < len; ++i)
            {
                byte b = tr.ReadByte();
                switch (encoding)
                {
                    case Encoding.LittleEndian:
                        val |= (uint)b << (8 * i);
                        break;
                    case Encoding.BigEndian:
                        val <<= 8;
                        val |= b;
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// Same decoding on an in-memory payload starting at offset, used on data returned by the
        /// Receive methods; callers here pass lengths of 2 or 4.
        /// </summary>
        public static uint ReadUInt(byte[] data, int offset, int len, Encoding encoding = Encoding.BigEndian)
        {
            uint val = 0;
            for (int i = 0; i < len; ++i)
            {
                byte b = data[offset + i];
                switch (encoding)
                {
                    case Encoding.LittleEndian:
                        val |= (uint)b << (8 * i);
                        break;
                    case Encoding.BigEndian:
                        val <<= 8;
                        val |= b;
                        break;
                }
            }
            return val;
        }
    }
}
