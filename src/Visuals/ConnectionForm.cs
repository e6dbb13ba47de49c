using System;
using System.IO.Ports;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Properties;

namespace MelviDex.Visuals
{
    /// <summary>
    /// Edits the saved connection settings and the keyboard input switch; OK saves them.
    /// </summary>
    internal partial class ConnectionForm : Form
    {
        private readonly ConnectionData connData;

        /// <summary>
        /// Stored protocol or device names that name no member, which stop the start, are shown as
        /// the defaults, so that the dialog can mend them.
        /// </summary>
        public ConnectionForm()
        {
            InitializeComponent();
            try
            {
                connData = new ConnectionData();
            }
            catch (ArgumentException)
            {
                Settings.Default.ConnDataProtocol = ConnectionData.ProtocolType.Emulator.ToString();
                Settings.Default.ConnDataDeviceType = ConnectionData.DeviceType.ZOTX.ToString();
                connData = new ConnectionData();
            }
            cmbProtocol.DataSource = Enum.GetValues(typeof(ConnectionData.ProtocolType));
            cmbDeviceType.DataSource = Enum.GetValues(typeof(ConnectionData.DeviceType));
            cmbParity.DataSource = Enum.GetValues(typeof(Parity));
            cmbStopBits.DataSource = Enum.GetValues(typeof(StopBits));
            cmbPortName.Items.AddRange(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Lists are filled from their DataSource only once the window has a handle.
        /// </summary>
        private void ConnectionForm_Load(object sender, EventArgs e)
        {
            cmbProtocol.SelectedItem = connData.Protocol;
            cmbDeviceType.SelectedItem = connData.DevType;
            cmbPortName.Text = connData.PortInfo.PortName;
            numBaudRate.Value = connData.PortInfo.BaudRate;
            cmbParity.SelectedItem = connData.PortInfo.Parity;
            numDataBits.Value = connData.PortInfo.DataBits;
            cmbStopBits.SelectedItem = connData.PortInfo.StopBits;
            numModbusDevId.Value = connData.ModbusDevId;
            chkKbdInp.Checked = Settings.Default.KbdInpActive;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            connData.Protocol = (ConnectionData.ProtocolType)cmbProtocol.SelectedItem;
            connData.DevType = (ConnectionData.DeviceType)cmbDeviceType.SelectedItem;
            connData.PortInfo.PortName = cmbPortName.Text;
            connData.PortInfo.BaudRate = (int)numBaudRate.Value;
            connData.PortInfo.Parity = (Parity)cmbParity.SelectedItem;
            connData.PortInfo.DataBits = (int)numDataBits.Value;
            connData.PortInfo.StopBits = (StopBits)cmbStopBits.SelectedItem;
            connData.ModbusDevId = (int)numModbusDevId.Value;
            // Set before ConnectionData.Save, which writes all settings at once.
            Settings.Default.KbdInpActive = chkKbdInp.Checked;
            connData.Save();
        }
    }
}
