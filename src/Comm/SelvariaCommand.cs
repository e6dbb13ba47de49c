/*
 * Base for one exchange with the scale. The polling thread calls Action with the port stream,
 * which is null when no port is open, and later Notify runs on the UI thread. Read blocks until it
 * has read len single bytes.
 */
using System;
using System.IO;

namespace MelviDex.Comm
{
    abstract class SelvariaCommand
    {
        protected SelvariaDevice owner;

        public abstract void Action(Stream stream);
        public abstract void Notify();

        public SelvariaCommand(SelvariaDevice owner)
        {
            this.owner = owner;
        }

        protected byte[] Read(Stream stream, int len)
        {
            byte[] res = new byte[len];
            for (int i = 0; i < len; i++) res[i] = (byte)stream.ReadByte();
            return res;
        }
    }
}
