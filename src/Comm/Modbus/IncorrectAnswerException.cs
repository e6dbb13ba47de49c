/*
 * Frame error thrown when a reply's device address, function code or register field does not match
 * the request.
 */
namespace MelviDex.Comm.Modbus
{
    class IncorrectAnswerException : FrameException
    {
        public override string Message
        {
            get { return Resource1.IncorrectAnswerException_Message_Device_returned_incorrect_answer; }
        }
    }
}
