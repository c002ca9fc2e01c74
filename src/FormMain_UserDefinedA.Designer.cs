using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRITETO.Printer
{
    public class FormMain_UserDefinedA : Form
    {
        private BasePrinter M_BritetoObj;
        private PrinterGDS M_BritetoGdsObj;
        private Command_Key M_BritetoCmkObj;

        #region "===== 程序设计界面 ====="
        private void Init1()
        {
            // Add any initialization after the InitializeComponent() call
        }

        public void InitLanguage()
        {
            Text = GlobalLangVar.SLang_All_00210352_11;
        }
        #endregion

        private string M_ModelName = "";

        #region Windows Form Designer generated code

        public FormMain_UserDefinedA(BasePrinter tmpfBriteto)
        {
            InitializeComponent();

            SetPrinter(tmpfBriteto);
            Init1();

            InitLanguage();

        }

        public void SetPrinter(BasePrinter tmpfBriteto)
        {
            M_BritetoObj = tmpfBriteto;

            M_BritetoGdsObj = new PrinterGDS(tmpfBriteto);
            M_BritetoCmkObj = new Command_Key(tmpfBriteto);

            M_ModelName = M_BritetoObj.ModelName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FormMain_UserDefinedA";
            Text = "x自定义";
            ClientSize = new Size(754, 331);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
        #endregion
    }
}
