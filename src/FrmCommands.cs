using System;
using System.Reflection;
using System.Windows.Forms;

namespace BRITETO.Printer
{
    /// <summary>
    /// Sends one of the GlobalConstKeyDoVar keywords with V1 do and shows the printer's answer.
    /// </summary>
    public partial class FrmCommands : Form
    {
        private Command_Key M_CommandKey;

        public FrmCommands(BasePrinter tmpfPrinter)
        {
            InitializeComponent();
            M_CommandKey = new Command_Key(tmpfPrinter);
            foreach (FieldInfo tmpfField in typeof(GlobalConstKeyDoVar).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                lstKeywords.Items.Add(tmpfField.GetValue(null));
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string tmpfKeyword = lstKeywords.SelectedItem as string;
            if (tmpfKeyword == null)
            {
                return;
            }
            try
            {
                lblAnswer.Text = string.Format(M_CommandKey.Do(tmpfKeyword) ? PrinterConfigure.ResourceMine.CommandDone : PrinterConfigure.ResourceMine.CommandRefused, tmpfKeyword);
            }
            catch (Exception ex)
            {
                lblAnswer.Text = PrinterConfigure.ResourceMine.errorCause + ex.Message;
            }
        }
    }
}
