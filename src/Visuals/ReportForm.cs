/*
 * Hosts a ReportControl that fills the window and hands it the constructor's database, which loads
 * its product list.
 */
using System.Windows.Forms;
using MelviDex.Database;

namespace MelviDex.Visuals
{
    internal partial class ReportForm : Form
    {
        private readonly DbInterface dbInterface;
        public ReportForm(DbInterface dbInterface)
        {
            InitializeComponent();
            this.dbInterface = dbInterface;
            reportControl1.DataBase = dbInterface;
        }
    }
}
