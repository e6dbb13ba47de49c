using System.Windows.Forms;

namespace MelviDex.Visuals
{
    /// <summary>
    /// The window of the on-screen scale emulator.
    /// </summary>
    internal partial class EmulatorForm : Form
    {
        public EmulatorForm()
        {
            InitializeComponent();
        }

        public EmulatorControl EmulatorControl
        {
            get { return emulatorControl1; }
        }
    }
}
