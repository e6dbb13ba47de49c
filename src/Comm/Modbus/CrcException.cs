/*
 * Frame error thrown when a reply's checksum differs from the computed CRC.
 */
namespace MelviDex.Comm.Modbus
{
    class CrcException : FrameException
    {
        public override string Message
        {
            get { return Resource1.CrcException_Message_CRC_error; }
        }
    }
}
