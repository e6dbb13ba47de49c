/*
 * Drives the whole program through its forms: the main window with the emulator or with a P1P4
 * line that does not answer, saving and typing of a ready reading, the connection settings dialog,
 * and the report's delete key and CSV export. Most tests first reset the settings, and those that
 * touch data use a TempDb. Face clicks and key presses reach the controls' protected handlers by
 * reflection. PumpUntil lets Windows Forms messages run until an expected value shows.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Database;
using MelviDex.Properties;
using MelviDex.Visuals;
using Xunit;
using static MelviDex.Tests.Support;

namespace MelviDex.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Single also checks that exactly one row was saved; it throws on none or several.
        /// </summary>
        private static Measurement SavedRow(TempDb temp) => temp.Db.SelectMeasurements(new MeasurementsFilter()).Single();

        [Fact]
        public void EmulatorStartEnterSavesWithTheProductAndOffCloses()
        {
            // Default settings choose the emulator, whose form appears once MainForm is shown.
            UseSettings();
            using (var temp = new TempDb())
            {
                var form = new MainForm(temp.Db);
                form.Show();
                var emulator = Application.OpenForms.OfType<EmulatorForm>().Single();
                emulator.EmulatorControl.numMass.Value = 1.5m;
                // The emulator's mass reaches the display only as messages are processed, so they
                // are pumped until it reads 1.500.
                PumpUntil(() => Display(form.selvariaControl1).Text == "1.500");

                // The product in the combo box at the moment of the click is the one stored with
                // the row.
                form.cmbProduct.Text = "Jabłka";
                ClickFace(form.selvariaControl1, 445, 251);
                Assert.Equal(1.5, SavedRow(temp).Mass);
                Assert.Equal("Jabłka", SavedRow(temp).Product.name);

                // A click at the second point closes the main form and takes the emulator form
                // with it.
                ClickFace(form.selvariaControl1, 545, 251);
                Assert.True(form.IsDisposed);
                Assert.Empty(Application.OpenForms.OfType<EmulatorForm>());
            }
        }

        [Fact]
        public void ReadyReadingIsSavedByItselfAndTypedIntoTheFocusedWindow()
        {
            UseSettings("P1P4");
            // Set after UseSettings, because UseSettings resets keyboard input to off.
            Settings.Default.KbdInpActive = true;
            using (var temp = new TempDb())
            using (var target = new Form())
            {
                var box = new TextBox();
                target.Controls.Add(box);
                target.Show();
                // The box must hold the focus, since the reading is typed into the focused window.
                target.Activate();
                box.Focus();
                // The system is built without MainForm, around the target form; its product is
                // what the saved row must carry.
                var sys = new SelvariaCommSystem(new ConnectionData(), temp.Db, target) { CurrentProduct = new Product() { name = "Gruszki" } };
                var device = sys.Commander.Device;

                // A body of six digits and a decimal count with no flag byte is a ready reading:
                // 000750 with 3 decimals is 0.75.
                device.PreProcessInput(new ScaleStream(P1P4Frame("000750" + "3")), out bool ready);
                Assert.True(ready);
                // Notifying the listeners of the ready reading is what saves the row and types the
                // mass.
                SelvariaCommander.NotifyDisplayRead(device);

                Assert.Equal(0.75, SavedRow(temp).Mass);
                Assert.Equal("Gruszki", SavedRow(temp).Product.name);
                // Typing goes through the message queue, so messages are pumped until the box
                // holds the mass with six decimals in the current culture.
                PumpUntil(() => box.Text == 0.75.ToString("F6"));
            }
            Settings.Default.Reset();
        }

        [Fact]
        public void EnterWhileTheScaleDoesNotAnswerSavesNothing()
        {
            // With P1P4 chosen and no scale answering, the click at the save point must leave the
            // table empty and the main form open.
            UseSettings("P1P4");
            using (var temp = new TempDb())
            {
                var form = new MainForm(temp.Db);
                form.Show();
                ClickFace(form.selvariaControl1, 445, 251);
                Assert.Empty(temp.Db.SelectMeasurements(new MeasurementsFilter()));
                Assert.True(form.Visible);
                form.Close();
            }
            Settings.Default.Reset();
        }

        /// <summary>
        /// A port that cannot be opened and a protocol name the settings do not know must both
        /// leave the main form open with a status text. OK in a new settings dialog then saves the
        /// protocol it shows: P1P4 is kept, and the unknown name becomes Emulator.
        /// </summary>
        [Theory]
        [InlineData("P1P4", "/dev/no-such-port", "P1P4")]
        [InlineData("Waga", "COM1", "Emulator")]
        public void FailedStartIsShownAndTheSettingsCanBeMended(string protocol, string port, string mended)
        {
            UseSettings();
            Settings.Default.ConnDataProtocol = protocol;
            Settings.Default.ConnDataCOMName = port;
            using (var temp = new TempDb())
            {
                var form = new MainForm(temp.Db);
                form.Show();
                Assert.NotEqual("", form.labStatus.Text);
                Assert.True(form.Visible);

                using (var dlg = new ConnectionForm())
                {
                    dlg.Show();
                    dlg.btnOK.PerformClick();
                }
                // A new ConnectionData reads the settings as the dialog saved them.
                Assert.Equal(mended, new ConnectionData().Protocol.ToString());
                form.Close();
            }
            Settings.Default.Reset();
        }

        [Fact]
        public void StartOnAMissingPortOpensItAgainOnTheNextStart()
        {
            UseSettings("P1P4");
            Settings.Default.ConnDataCOMName = "/dev/no-such-port";
            using (var commander = new P1P4Commander(new ConnectionData(), null, null))
            {
                Assert.ThrowsAny<Exception>(() => commander.Start());
                // The second Start must throw as well, not return as if the first attempt had
                // opened the port.
                Assert.ThrowsAny<Exception>(() => commander.Start());
            }
            Settings.Default.Reset();
        }

        [Fact]
        public void SettingsDialogSavesEveryValueForTheNextConnectionData()
        {
            RunAsTheProgram(SaveEveryValueInTheSettingsDialog);
        }

        private static void SaveEveryValueInTheSettingsDialog()
        {
            UseSettings();
            using (var dlg = new ConnectionForm())
            {
                dlg.Show();
                // Reset settings make Emulator the protocol the dialog shows first.
                Assert.Equal(ConnectionData.ProtocolType.Emulator, dlg.cmbProtocol.SelectedItem);

                // Each field of the dialog is set here, and each is checked after reloading.
                dlg.cmbProtocol.SelectedItem = ConnectionData.ProtocolType.Modbus;
                dlg.cmbDeviceType.SelectedItem = ConnectionData.DeviceType.Modbus;
                dlg.cmbPortName.Text = "/dev/pts/7";
                dlg.numBaudRate.Value = 19200;
                dlg.cmbParity.SelectedItem = Parity.Even;
                dlg.numDataBits.Value = 7;
                dlg.cmbStopBits.SelectedItem = StopBits.Two;
                dlg.numModbusDevId.Value = 3;
                dlg.chkKbdInp.Checked = true;
                dlg.btnOK.PerformClick();
            }

            // Reload drops the values held in memory, so the asserts read what was persisted.
            Settings.Default.Reload();
            var saved = new ConnectionData();
            Assert.Equal(ConnectionData.ProtocolType.Modbus, saved.Protocol);
            Assert.Equal(ConnectionData.DeviceType.Modbus, saved.DevType);
            Assert.Equal("/dev/pts/7", saved.PortInfo.PortName);
            Assert.Equal(19200, saved.PortInfo.BaudRate);
            Assert.Equal(Parity.Even, saved.PortInfo.Parity);
            Assert.Equal(7, saved.PortInfo.DataBits);
            Assert.Equal(StopBits.Two, saved.PortInfo.StopBits);
            Assert.Equal(3, saved.ModbusDevId);
            Assert.True(Settings.Default.KbdInpActive);
            Settings.Default.Reset();
        }

        [Fact]
        public void DeleteKeyInTheReportDeletesTheSelectedRows()
        {
            using (var temp = new TempDb())
            using (var form = new ReportForm(temp.Db))
            {
                // Three distinct masses, so the total label tells which row is left.
                foreach (double mass in new[] { 1.0, 2.0, 4.0 })
                    temp.Db.Insert(new Measurement(mass, Measurement.Kind.Net, null));
                form.Show();
                var report = form.Controls.OfType<ReportControl>().Single();
                var list = report.Controls.OfType<ListView>().Single();
                // The list holds three items after the group box's only button is clicked; the
                // selections below index them.
                report.Controls.OfType<GroupBox>().Single().Controls.OfType<Button>().Single().PerformClick();
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;

                // OnKeyDown is protected, so it is called by reflection to act as the Delete key.
                Invoke(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));

                // Which row survives depends on the list's order, so the kept one is read from the
                // list instead of assumed.
                var kept = ((MeasurementLVI)list.Items.Cast<ListViewItem>().Single()).Item;
                Assert.Equal(kept.id, SavedRow(temp).id);
                // The total must be recomputed from the single remaining row.
                Assert.Equal(string.Format("Masa sumaryczna: {0:F3} kg", kept.Mass), report.Controls.OfType<Label>().Single().Text);
            }
        }

        [Fact]
        public void CsvToAFolderThatRefusesTheFileShowsTheErrorAndTheReportStays()
        {
            using (var temp = new TempDb())
            using (var form = new ReportForm(temp.Db))
            using (var timer = new Timer() { Interval = 500 })
            {
                form.Show();
                var shown = new List<string>();
                // The save dialog gets a file name in a folder that refuses it; the error's message
                // box gets its OK.
                timer.Tick += (s, e) =>
                {
                    shown.Add(Form.ActiveForm.GetType().Name);
                    // Only the first tick, in the save dialog, types the path; later ticks just
                    // accept.
                    if (shown.Count == 1) SendKeys.SendWait("/sys/raport.csv");
                    Form.ActiveForm.AcceptButton.PerformClick();
                };
                timer.Start();
                // The save dialog and the error box are modal, so PerformClick returns only after
                // both close; the timer's ticks run inside their message loops and close them.
                form.Controls.OfType<ReportControl>().Single().Controls.OfType<Button>().Single(b => b.Text == "Zapisz do CSV").PerformClick();
                // Exactly two windows appeared, the file dialog and then the error box, and the
                // report form is still open.
                Assert.Equal(new[] { "DialogForm", "MessageBoxForm" }, shown);
                Assert.True(form.Visible);
            }
        }
    }
}
