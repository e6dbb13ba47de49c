using System;
using System.Threading;
using System.Windows.Forms;

namespace MelviDex.Visuals
{
    /// <summary>
    /// Lets the user set the mass that the emulated scale shows.
    /// </summary>
    internal partial class EmulatorControl : UserControl
    {
        private double mass;

        public EmulatorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read by the polling thread, so it never touches the controls.
        /// </summary>
        public double Mass
        {
            get { return Volatile.Read(ref mass); }
        }

        private void numMass_ValueChanged(object sender, EventArgs e)
        {
            Volatile.Write(ref mass, (double)numMass.Value);
        }
    }
}
