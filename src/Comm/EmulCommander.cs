/*
 * Stands in for a serial scale by showing an EmulatorForm and reading mass from its
 * EmulatorControl instead of opening a port. The inherited polling thread runs GetMassCommand as
 * the default command on each cycle. Its Action waits 100 ms, then copies the control's Mass into
 * the device. Its Notify reports a display read with ready false, so the comm system never saves
 * it automatically. Only the ZOTX device type is accepted.
 */
using System;
using System.Windows.Forms;

using MelviDex.Visuals;

namespace MelviDex.Comm
{
    class EmulCommander : SelvariaCommander
    {
        /// <summary>
        /// OpenPort sets these two fields together and ClosePort clears them.
        /// </summary>
        private EmulatorForm emulatorForm = null;
        private EmulatorControl emulatorControl = null;

        public EmulCommander(ConnectionData connData, SelvariaCommSystem owner, Control invoker)
            : base(connData, owner, invoker)
        {
            switch (connData.DevType)
            {
                case ConnectionData.DeviceType.ZOTX:
                    device = new EmulDevice(this);
                    break;
                default:
                    throw new Exception(Resource1.InvalidDevType);
            }
        }

        public double Mass
        {
            get
            {
                // Reads 0.0 whenever no form is open, which is before Start and after Stop.
                return (emulatorControl != null) ? emulatorControl.Mass : 0.0;
            }
        }

        /// <summary>
        /// The base OpenPort is not called, so the port field stays null. The polling loop then
        /// skips reading input and passes a null stream to every command.
        /// </summary>
        protected override void OpenPort()
        {
            // A repeated Start keeps the existing form.
            if (emulatorForm == null)
            {
                emulatorForm = new EmulatorForm();
                emulatorForm.Show();
                emulatorControl = emulatorForm.EmulatorControl;
            }
        }

        /// <summary>
        /// Stop calls this only after the polling thread has ended. Clearing the control first
        /// makes Mass read 0.0 from then on.
        /// </summary>
        protected override void ClosePort()
        {
            emulatorControl = null;
            if (emulatorForm != null)
            {
                emulatorForm.Dispose();
                emulatorForm = null;
            }
        }

        class EmulDevice : SelvariaDevice
        {
            /// <summary>
            /// Only the constructor assigns this field, so MassKind is always Gross and NetFlag is
            /// always false.
            /// </summary>
            bool netto;
            double mass;

            public EmulDevice(SelvariaCommander owner)
                : base(owner)
            {
                netto = false;
                mass = 0.0;
            }

            public override string ScaleDesc
            {
                get
                {
                    return "Emulator";
                }
            }

            public override double Mass
            {
                get
                {
                    return mass;
                }
            }

            /// <summary>
            /// Runs on the polling thread. If the owner is not an EmulCommander, mass keeps its
            /// previous value.
            /// </summary>
            public void ProcessGetMassCmd()
            {
                EmulCommander cmdr = Owner as EmulCommander;
                if (cmdr != null)
                {
                    mass = cmdr.Mass;
                }
            }

            public override Measurement.Kind MassKind
            {
                get
                {
                    return netto ? Measurement.Kind.Net : Measurement.Kind.Gross;
                }
            }

            public override bool StabFlag
            {
                get
                {
                    return true;
                }
            }

            public override bool NetFlag
            {
                get
                {
                    return this.netto;
                }
            }

            public override bool ZeroFlag
            {
                get
                {
                    // Uses exact comparison, so a reading of 0.0004 does not count as zero.
                    return mass == 0.0;
                }
            }


            public override SelvariaCommand DefaultCommand()
            {
                return new GetMassCommand(this);
            }

            public override string StandardDisplay()
            {
                return string.Format("{0:F3}", mass);
            }

            /// <summary>
            /// A tare or zero request enqueues this null. The polling loop treats a null entry like
            /// an empty queue and runs GetMassCommand instead.
            /// </summary>
            public override SelvariaCommand TareCommand()
            {
                return null;
            }

            public override SelvariaCommand ZeroCommand()
            {
                return null;
            }

            class GetMassCommand : SelvariaCommand
            {
                public GetMassCommand(SelvariaDevice owner) : base(owner) { }

                /// <summary>
                /// The stream is null here because the emulator opens no port. The 100 ms sleep
                /// sets the pace of each polling cycle.
                /// </summary>
                public override void Action(System.IO.Stream stream)
                {
                    System.Threading.Thread.Sleep(100);
                    EmulDevice d = owner as EmulDevice;
                    if (d != null)
                    {
                        d.ProcessGetMassCmd();
                    }
                }

                public override void Notify()
                {
                    // Passing false means a display update only, so SelvariaCommSystem.DisplayRead
                    // stores nothing.
                    owner.NotifyDisplayRead(false);
                }
            }
        }
    }
}
