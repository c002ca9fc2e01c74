using System;
using System.Windows.Forms;

namespace BRITETO.Printer
{
    /// <summary>
    /// The test window of this library: printer models, stored images, and the update control and
    /// windows with a chosen file type.
    /// </summary>
    public partial class FormTestDll : Form
    {
        private BasePrinter M_Printer;

        public FormTestDll()
        {
            InitializeComponent();
            PrinterUtility.SetPrinterList(cboPrinterModel);
            // The DownFileType values of the update dispatch; any other type goes to TSPL.
            cboFileType.Items.AddRange(new object[] {
                "DFU",
                GlobalConstVar.CV_DownFileType__01_YMode,
                "fjkdl83e",
                GlobalConstVar.CV_DownFileType_Dfu_WithDoOtaInPacket,
                GlobalConstVar.CV_DownFileType_BootImage_WithDoOtaInPacket,
                "GeneralDL",
                GlobalConstVar.CV_DownFileType__02_Update_X1,
                GlobalConstVar.CV_DownFileType__03_P1_A,
                GlobalConstVar.CV_DownFileType_Bin_WithDoEnterOtaInHead_WithDoOtaInPacket,
                "TTF" });
            cboFileType.SelectedIndex = 0;
        }

        public void SetPrinter(BasePrinter tmpfPrinter)
        {
            M_Printer = tmpfPrinter;
            uscDFUUpdata1.SetPrinter(tmpfPrinter);
            cboPrinterModel.SelectedItem = tmpfPrinter.ModelName;
        }

        private void cboPrinterModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tmpfModel = cboPrinterModel.SelectedItem as string;
            if (tmpfModel != null && (M_Printer == null || M_Printer.ModelName != tmpfModel))
            {
                SetPrinter(PrinterUtility.CreatePrinterObject(tmpfModel));
            }
        }

        private void cboFileType_TextChanged(object sender, EventArgs e)
        {
            uscDFUUpdata1.DownFileType = cboFileType.Text;
        }

        private void btnImages_Click(object sender, EventArgs e)
        {
            try
            {
                PrinterUtility.SetImageList(lstImages, M_Printer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(PrinterConfigure.ResourceMine.errorCause + ex.Message);
            }
        }

        private void btnUpdateWindow_Click(object sender, EventArgs e)
        {
            new Form_BritetoFirmware_DownStyle__01_P1_A(M_Printer, cboFileType.Text).ShowDialog();
        }

        private void btnUserDefined_Click(object sender, EventArgs e)
        {
            using (Form tmpfForm = new FormMain_UserDefinedA(M_Printer)) tmpfForm.ShowDialog();
        }
    }
}
