/*
 * Base for a scale's reading state and its listener list. Subclasses supply the mass, kind, flags
 * and the commands the commander runs. The Notify methods set the online state and then call each
 * listener in registration order. MakeMeasurement captures the current reading together with the
 * comm system's current product, and only works while online.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelviDex.Comm
{
    class OfflineException : Exception
    {
        public OfflineException() : base() { }
    }

    abstract class SelvariaDevice : IDisposable
    {
        private SelvariaCommander owner;

        /// <summary>
        /// Starts false. A display or description read sets it true, and an error sets it false.
        /// </summary>
        private bool online = false;
        public bool Online
        {
            get
            {
                return online;
            }
            private set
            {
                online = value;
            }
        }

        public abstract string ScaleDesc
        {
            get;
        }

        /// <summary>
        /// Stays Unknown unless a subclass sets it.
        /// </summary>
        private MassUnit massUnit = MelviDex.Comm.MassUnit.Unknown;
        public MassUnit MassUnit
        {
            get
            {
                return massUnit;
            }
            protected set
            {
                massUnit = value;
            }
        }

        LinkedList<ISelvariaDeviceListener> listeners = new LinkedList<ISelvariaDeviceListener>();

        public abstract SelvariaCommand DefaultCommand();
        public abstract SelvariaCommand TareCommand();
        public abstract SelvariaCommand ZeroCommand();

        public SelvariaDevice(SelvariaCommander owner)
        {
            Online = false;
            this.owner = owner;
        }

        public void AddListener(ISelvariaDeviceListener listener)
        {
            // Duplicates are ignored, so a listener is called once per event.
            if (!listeners.Contains(listener)) listeners.AddLast(listener);
        }

        public void RemoveListener(ISelvariaDeviceListener listener)
        {
            while (listeners.Contains(listener)) listeners.Remove(listener);
        }

        public abstract double Mass
        {
            get;
        }

        public abstract Measurement.Kind MassKind
        {
            get;
        }

        public SelvariaCommander Owner
        {
            get
            {
                return owner;
            }
        }

        public abstract string StandardDisplay();

        /// <summary>
        /// The default discards one byte per call and never reports a measurement, so unknown input
        /// drains slowly.
        /// </summary>
        public virtual void PreProcessInput(System.IO.Stream stream, out bool measReady)
        {
            stream.ReadByte();
            measReady = false;
        }

        public void NotifyDisplayRead(bool ready)
        {
            Online = true;
            // Listeners must not be added or removed from inside a callback, because changing the
            // LinkedList during foreach throws InvalidOperationException.
            foreach (ISelvariaDeviceListener listener in listeners) listener.DisplayRead(this, ready);
        }

        public void NotifyScaleDescRead()
        {
            Online = true;
            foreach (ISelvariaDeviceListener listener in listeners) listener.ScaleDescRead(this);
        }

        public void NotifyError(Exception exc)
        {
            Online = false;
            foreach (ISelvariaDeviceListener listener in listeners) listener.CommunicationError(exc);
        }

        public abstract bool StabFlag
        {
            get;
        }

        public abstract bool NetFlag
        {
            get;
        }

        public abstract bool ZeroFlag
        {
            get;
        }

        public Measurement MakeMeasurement()
        {
            if (!Online) throw new OfflineException();

            Product product = null;
            // Without an owning comm system the product stays null, and the measurement is stored
            // with no product.
            if (owner != null && owner.Owner != null)
            {
                product = owner.Owner.CurrentProduct;
            }

            return new Measurement(Mass, MassKind, product);
        }

        public void Dispose()
        {
            listeners.Clear();
        }
    }
}
