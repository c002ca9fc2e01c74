using BRITETO.Printer.Settings;

namespace BRITETO.Printer
{
    partial class FormTestDll
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblModel = new System.Windows.Forms.Label();
            this.cboPrinterModel = new System.Windows.Forms.ComboBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.cboFileType = new System.Windows.Forms.ComboBox();
            this.btnImages = new System.Windows.Forms.Button();
            this.lstImages = new System.Windows.Forms.ListBox();
            this.btnUpdateWindow = new System.Windows.Forms.Button();
            this.btnUserDefined = new System.Windows.Forms.Button();
            this.uscDFUUpdata1 = new BRITETO.Printer.Settings.uscDFUUpdata();
            this.SuspendLayout();
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(12, 15);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(41, 12);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "Model:";
            // 
            // cboPrinterModel
            // 
            this.cboPrinterModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrinterModel.Location = new System.Drawing.Point(80, 12);
            this.cboPrinterModel.Name = "cboPrinterModel";
            this.cboPrinterModel.Size = new System.Drawing.Size(150, 20);
            this.cboPrinterModel.TabIndex = 1;
            this.cboPrinterModel.SelectedIndexChanged += new System.EventHandler(this.cboPrinterModel_SelectedIndexChanged);
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(250, 15);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(65, 12);
            this.lblFileType.TabIndex = 2;
            this.lblFileType.Text = "File type:";
            // 
            // cboFileType
            // 
            this.cboFileType.Location = new System.Drawing.Point(330, 12);
            this.cboFileType.Name = "cboFileType";
            this.cboFileType.Size = new System.Drawing.Size(300, 20);
            this.cboFileType.TabIndex = 3;
            this.cboFileType.TextChanged += new System.EventHandler(this.cboFileType_TextChanged);
            // 
            // btnImages
            // 
            this.btnImages.Location = new System.Drawing.Point(12, 42);
            this.btnImages.Name = "btnImages";
            this.btnImages.Size = new System.Drawing.Size(75, 23);
            this.btnImages.TabIndex = 4;
            this.btnImages.Text = "Images";
            this.btnImages.UseVisualStyleBackColor = true;
            this.btnImages.Click += new System.EventHandler(this.btnImages_Click);
            // 
            // lstImages
            // 
            this.lstImages.ItemHeight = 12;
            this.lstImages.Location = new System.Drawing.Point(12, 70);
            this.lstImages.Name = "lstImages";
            this.lstImages.Size = new System.Drawing.Size(150, 100);
            this.lstImages.TabIndex = 5;
            // 
            // btnUpdateWindow
            // 
            this.btnUpdateWindow.Location = new System.Drawing.Point(180, 42);
            this.btnUpdateWindow.Name = "btnUpdateWindow";
            this.btnUpdateWindow.Size = new System.Drawing.Size(130, 23);
            this.btnUpdateWindow.TabIndex = 6;
            this.btnUpdateWindow.Text = "Update window...";
            this.btnUpdateWindow.UseVisualStyleBackColor = true;
            this.btnUpdateWindow.Click += new System.EventHandler(this.btnUpdateWindow_Click);
            // 
            // btnUserDefined
            // 
            this.btnUserDefined.Location = new System.Drawing.Point(320, 42);
            this.btnUserDefined.Name = "btnUserDefined";
            this.btnUserDefined.Size = new System.Drawing.Size(130, 23);
            this.btnUserDefined.TabIndex = 7;
            this.btnUserDefined.Text = "User defined...";
            this.btnUserDefined.UseVisualStyleBackColor = true;
            this.btnUserDefined.Click += new System.EventHandler(this.btnUserDefined_Click);
            // 
            // uscDFUUpdata1
            // 
            this.uscDFUUpdata1.BackColor = System.Drawing.Color.Transparent;
            this.uscDFUUpdata1.Location = new System.Drawing.Point(12, 180);
            this.uscDFUUpdata1.Name = "uscDFUUpdata1";
            this.uscDFUUpdata1.Size = new System.Drawing.Size(649, 140);
            this.uscDFUUpdata1.TabIndex = 8;
            // 
            // FormTestDll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 330);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.cboPrinterModel);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.cboFileType);
            this.Controls.Add(this.btnImages);
            this.Controls.Add(this.lstImages);
            this.Controls.Add(this.btnUpdateWindow);
            this.Controls.Add(this.btnUserDefined);
            this.Controls.Add(this.uscDFUUpdata1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTestDll";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormTestDll";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cboPrinterModel;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.ComboBox cboFileType;
        private System.Windows.Forms.Button btnImages;
        private System.Windows.Forms.ListBox lstImages;
        private System.Windows.Forms.Button btnUpdateWindow;
        private System.Windows.Forms.Button btnUserDefined;
        private uscDFUUpdata uscDFUUpdata1;
    }
}
