using System;
using System.Windows.Forms;
using MelviDex.Database;
using MelviDex.Visuals;

namespace MelviDex
{
    static class Program
    {
        /// <summary>
        /// Opens the database, runs the main window and closes the database when it is gone.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DbInterface dbInterface = new DbInterface();
            dbInterface.Open();
            try
            {
                Application.Run(new MainForm(dbInterface));
            }
            finally
            {
                dbInterface.Close();
            }
        }
    }
}
