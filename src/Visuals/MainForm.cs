using System;
using System.Linq;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Database;

namespace MelviDex.Visuals
{
    /// <summary>
    /// Shows the scale and joins it to the database: the product of the next readings, the report
    /// and the connection settings.
    /// </summary>
    internal partial class MainForm : Form
    {
        private readonly DbInterface dbInterface;
        private SelvariaCommSystem commSystem;

        public MainForm(DbInterface dbInterface)
        {
            InitializeComponent();
            this.dbInterface = dbInterface;
        }

        /// <summary>
        /// The commander reports through BeginInvoke on this window, so it starts once the window
        /// has its handle.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            FillProducts();
            StartCommSystem();
        }

        /// <summary>
        /// Builds the comm system from the saved settings; a failure is shown in the status line
        /// and leaves the window open, so the settings can be mended.
        /// </summary>
        private void StartCommSystem()
        {
            commSystem?.Dispose();
            commSystem = null;
            labStatus.Text = "";
            try
            {
                commSystem = new SelvariaCommSystem(new ConnectionData(), dbInterface, this);
                commSystem.CurrentProduct = SelectedProduct();
                selvariaControl1.SelvariaDevice = commSystem.Commander.Device;
                commSystem.Start();
            }
            catch (Exception ex)
            {
                labStatus.Text = ex.Message;
            }
        }

        private Product SelectedProduct()
        {
            return string.IsNullOrWhiteSpace(cmbProduct.Text) ? null : new Product() { name = cmbProduct.Text };
        }

        /// <summary>
        /// Lists the products saved so far; runs again each time the list opens.
        /// </summary>
        private void FillProducts()
        {
            string text = cmbProduct.Text;
            cmbProduct.Items.Clear();
            cmbProduct.Items.AddRange(dbInterface.UsedProducts().Where(s => !String.IsNullOrWhiteSpace(s)).ToArray());
            cmbProduct.Text = text;
        }

        private void cmbProduct_DropDown(object sender, EventArgs e)
        {
            FillProducts();
        }

        private void cmbProduct_TextChanged(object sender, EventArgs e)
        {
            if (commSystem != null) commSystem.CurrentProduct = SelectedProduct();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            using (var form = new ReportForm(dbInterface))
            {
                form.ShowDialog(this);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (var form = new ConnectionForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK) StartCommSystem();
            }
        }

        private void selvariaControl1_CloseClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stops the polling thread, so the process can end.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            commSystem?.Dispose();
            commSystem = null;
        }
    }
}
