/*
 * Abstract base for errors found in a received frame, such as checksum mismatches.
 */
using System;

namespace MelviDex.Comm.Modbus
{
    abstract class FrameException : Exception
    {
        protected FrameException() {}
    }
}
