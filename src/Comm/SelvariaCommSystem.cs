/*
 * Chooses a commander from the configured protocol and registers itself as a listener on that
 * commander's device. Each ready display read becomes a stored measurement. Start, Stop and
 * Dispose are forwarded to the commander. Stored measurements take CurrentProduct through
 * SelvariaDevice.MakeMeasurement and are also typed as keystrokes while KbdInpActive is set.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using MelviDex.Comm.Modbus;
using MelviDex.Database;

namespace MelviDex.Comm
{
    class SelvariaCommSystem : ISelvariaDeviceListener, IDisposable
    {
        private SelvariaCommander commander;
        private Product currentProduct;

        private readonly DbInterface dbInterface;

        public SelvariaCommSystem(ConnectionData connData, DbInterface dbInterface, Control invoker)
        {
            commander = null;
            this.dbInterface = dbInterface;
            switch (connData.Protocol)
            {
                case ConnectionData.ProtocolType.P1P4:
                    commander = new P1P4Commander(connData, this, invoker);
                    break;
                case ConnectionData.ProtocolType.Modbus:
                    commander = new ModbusCommander(connData, this, invoker);
                    break;
                case ConnectionData.ProtocolType.Emulator:
                    commander = new EmulCommander(connData, this, invoker);
                    break;
            }

            // Reached only for a protocol value outside the three cases. An unsupported device
            // type already throws inside the commander's constructor.
            if (commander == null) throw new Exception(Resource1.InvalidProtocol);

            commander?.Device?.AddListener(this);
        }

        public void Start()
        {
            commander?.Start();
        }

        public void Stop()
        {
            commander?.Stop();
        }

        /// <summary>
        /// Called on the UI thread through the commander's BeginInvoke. ready is false for
        /// display-only updates.
        /// </summary>
        public void DisplayRead(SelvariaDevice sender, bool ready)
        {
            if (ready) SaveMeasurement(sender);
        }

        public void CommunicationError(Exception exc)
        {
        }

        public void SaveMeasurement(SelvariaCommander commander)
        {
            SelvariaDevice dev = commander?.Device;
            if (dev != null)
            {
                SaveMeasurement(dev);
            }
        }

        private void SaveMeasurement(SelvariaDevice dev)
        {
            // Throws OfflineException if no read has succeeded since start or since the last
            // error. On the listener path NotifyDisplayRead has just set Online, so this does not
            // happen there.
            Measurement meas = dev.MakeMeasurement();
            // Insert assigns meas.id before the value is typed.
            dbInterface.Insert(meas);

            if (Properties.Settings.Default.KbdInpActive)
            {
                meas.ToKeyboard();
            }
        }

        public void Dispose()
        {
            commander?.Dispose();
        }

        public void ScaleDescRead(SelvariaDevice sender)
        {
        }


        public SelvariaCommander Commander
        {
            get
            {
                return commander;
            }
        }

        public Product CurrentProduct
        {
            get
            {
                return currentProduct;
            }
            set
            {
                currentProduct = value;
            }
        }
    }
}
