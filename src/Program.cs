using System;
using System.Configuration;
using System.Windows.Forms;

namespace BRITETO.Printer
{
    public static class Program
    {
        /// <summary>
        /// Opens the test main window with the printer of App.config's PrinterModel.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        public static FormTestMain CreateMainForm()
        {
            FormTestMain tmpfForm = new FormTestMain();
            tmpfForm.SetPrinter(PrinterUtility.CreatePrinterObject(ConfigurationManager.AppSettings["PrinterModel"]));
            return tmpfForm;
        }
    }
}
