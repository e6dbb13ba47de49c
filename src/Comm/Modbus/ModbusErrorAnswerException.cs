/*
 * Raised when a reply's function code has its high bit set; ErrCode holds the following error
 * byte, which is formatted into the message.
 */
using System;

namespace MelviDex.Comm.Modbus
{
    class ModbusErrorAnswerException : Exception
    {
        public int ErrCode { get; }

        public ModbusErrorAnswerException(int errCode)
        {
            ErrCode = errCode;
        }

        override public string Message
        {
            get { return String.Format(Resource1.ModbusErrorAnswerException_Message_Device_returned_error, ErrCode); }
        }
    }
}
