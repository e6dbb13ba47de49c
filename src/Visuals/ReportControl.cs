/*
 * Shows stored measurements filtered by product and date range, with their total mass, and lets
 * the user delete rows, export them to CSV or print them. Assigning DataBase loads the product
 * choices. Apply builds a MeasurementsFilter from the checked criteria and fills the list with
 * MeasurementLVI rows. From then on the list is the report's data: ReportRows reads it back for
 * the CSV writer, the printer and the total after a deletion, so all three act on what is shown
 * rather than on a new query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Database;
using System.IO;

namespace MelviDex.Visuals
{
    internal partial class ReportControl : UserControl, IReportRowsServer
    {
        /// <summary>
        /// Upper bound on rows loaded by one query; the 10001st record stops the loop with a
        /// warning.
        /// </summary>
        private const int maxRecords = 10000;
        public ReportControl()
        {
            InitializeComponent();
            // Calling the handlers directly makes each picker's and the combo's Enabled match its
            // checkbox, which starts unchecked, so all three start disabled.
            chkFromDate_CheckedChanged(this, null);
            chkToDate_CheckedChanged(this, null);
            chkProduct_CheckedChanged(this, null);
        }

        private DbInterface dataBase;

        public DbInterface DataBase
        {
            get { return dataBase; }
            set
            {
                dataBase = value;
                FillProducts();
            }
        }

        /// <summary>
        /// Reloads the combo from UsedProducts and skips blank or whitespace-only names; with no
        /// database the old items stay.
        /// </summary>
        private void FillProducts()
        {
            if (dataBase == null)
                return;

            cmbProduct.Items.Clear();

            foreach (var s in dataBase.UsedProducts())
            {
                if (!String.IsNullOrWhiteSpace(s))
                    cmbProduct.Items.Add(s);
            }
        }

        /// <summary>
        /// An unchecked criterion becomes null. The upper bound is the midnight after the chosen
        /// day: a picker showing day D at 14:30 gives D+1 at 00:00, so later records from day D can
        /// fall inside the range.
        /// </summary>
        private MeasurementsFilter GetFilter()
        {
            return new MeasurementsFilter()
            {
                product  = chkProduct.Checked  ? cmbProduct.Text    : null,
                fromDate = chkFromDate.Checked ? dtpFrom.Value.Date : (DateTime?)null,
                toDate   = chkToDate.Checked ? dtpTo.Value.Date.AddDays(1) : (DateTime?)null
            };
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectRecords();
        }
        private void SelectRecords()
        {
            // The list and the total are rebuilt from scratch; with no database the result is an
            // empty list and a total of 0.000 kg, with no message.
            listView1.Items.Clear();
            var cnt = 0;
            var summaryMass = 0.0;

            try
            {
                if (dataBase != null)
                {
                    foreach (var m in dataBase.SelectMeasurements(GetFilter()))
                    {
                        // Pre-increment counts the record before the check: records 1 to 10000 are
                        // added, and record 10001 makes cnt 10001 and stops the loop.
                        if (++cnt > maxRecords)
                        {
                            MessageBox.Show(String.Format("Ilość wpisów przekroczyła {0}.\nPobrano tylko {1} wpisów", maxRecords, maxRecords), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }

                        listView1.Items.Add(new MeasurementLVI(m));
                        summaryMass += m.Mass;
                    }

                    // Zero only when the query produced no record at all.
                    if (cnt == 0)
                    {
                        MessageBox.Show("Zapytanie zwróciło pustą listę wyników", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the list, and their mass is still shown
                // below.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            ShowSummaryMass(summaryMass);
        }

        private void ShowSummaryMass(double summaryMass)
        {
            labSummaryMass.Text = String.Format("Masa sumaryczna: {0:F3} kg", summaryMass);
        }

        /// <summary>
        /// Delete removes the selected rows from the database and the list; the total follows.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || dataBase == null)
                return;

            // ToList takes a snapshot because removing items from the list changes SelectedItems
            // during the loop.
            foreach (var lvi in listView1.SelectedItems.OfType<MeasurementLVI>().ToList())
            {
                dataBase.DeleteMeasurement(lvi.Item);
                listView1.Items.Remove(lvi);
            }
            // The total is summed again from the rows left in the list.
            ShowSummaryMass(ReportRows().Sum(m => m.Mass));
        }

        private void chkFromDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpFrom.Enabled = chkFromDate.Checked;
        }

        private void chkToDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpTo.Enabled = chkToDate.Checked;
        }

        private void chkProduct_CheckedChanged(object sender, EventArgs e)
        {
            cmbProduct.Enabled = chkProduct.Checked;
        }

        /// <summary>
        /// Enumerated lazily, so each caller sees the list as it is at that moment; items that are
        /// not MeasurementLVI are skipped.
        /// </summary>
        public IEnumerable<Measurement> ReportRows()
        {
            foreach(ListViewItem lvi in listView1.Items)
            {
                var mlvi = lvi as MeasurementLVI; 
                if(mlvi!=null)
                {
                    yield return mlvi.Item;
                }
            }
        }

        private void btnWriteCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Pliki csv|*.csv";
            dlg.DefaultExt = "csv";
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // FileMode.Create overwrites an existing file; FileShare.Read lets other programs
                // read it while it is written.
                using (var fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    using (var stream = new StreamWriter(fs))
                    {

                        // The header line comes first, then one line per listed row, in list
                        // order.
                        stream.WriteLine(Measurement.CsvHeader());
                        foreach (var measurement in ReportRows())
                        {
                            stream.WriteLine(measurement.ToCsvString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The printer receives this control and the preview shows its PrintDocument; both
                // are disposed once the preview closes.
                using (var rpt = new ReportPrinter(this))
                {
                    using (PrintPreviewDialog pd = new PrintPreviewDialog())
                    {
                        pd.Document = rpt.PrintDocument;
                        pd.ShowDialog();
                    }
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
    }

    /// <summary>
    /// List row for one Measurement; its three cells match the designer's date, mass and product
    /// columns.
    /// </summary>
    internal class MeasurementLVI : TypicalListViewItem<Measurement>
    {
        public MeasurementLVI(Measurement item) : base(item)
        {

        }
        protected override int ColumnCount()
        {
            return 3;
        }
        protected override string GetCol(int col)
        {
            switch(col)
            {
                case 0:
                    return Item.Format_DT();
                case 1:
                    return Item.Format_Mass(null);
                case 2:
                    return (Item.Product != null) ? Item.Product.ToString() : "";

                default:
                    return string.Empty;
            }
        }
    }
}
