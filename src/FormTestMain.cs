/*
 * Holds a printer and builds command-key and GDS helpers from it, and offers two context-menu
 * actions that hand that printer to a commands window or to a modal FormTestDll. SetPrinter has to
 * run before either menu item is used.
 */
using System;
using System.Windows.Forms;


using System.Drawing.Imaging;






using System.Net.Sockets;

using System.Security.Cryptography;

using System.Management;


namespace BRITETO.Printer
{
    public partial class FormTestMain : Form
    {
        public FormTestMain()
        {
            InitializeComponent();
        }

        private BasePrinter M_Printer;
        private PrinterGDS M_PrinterGDS;
        private Command_Key M_CommandKey;

        /// <summary>
        /// Until this runs, M_Printer is null, and both click handlers pass it on as it is.
        /// </summary>
        public void SetPrinter(BasePrinter tmpfPrint)
        {
            M_Printer = tmpfPrint;
            M_CommandKey = new Command_Key(tmpfPrint);
            M_PrinterGDS = new PrinterGDS(tmpfPrint);
        }

        private void ShowGFrmCommands_Click(object sender, EventArgs e)
        {
            GlobalCmnDalnerixVar.ShowFrmCommands(M_Printer);
        }

        private void mitemShowFormTestDll_Click(object sender, EventArgs e)
        {
            FormTestDll t_FormTestDll = new FormTestDll();

            t_FormTestDll.SetPrinter(M_Printer);
            t_FormTestDll.ShowDialog();
        }
    }
}
