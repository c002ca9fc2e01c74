namespace BRITETO.Printer.Settings
{
    partial class uscDFUUpdata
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uscDFUUpdata));
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.txtSelectedFile = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtlbl_ReadResponseInHead_Before_Delay = new System.Windows.Forms.TextBox();
            this.txtReadResponseInHead_Before_Delay = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pbDownload
            // 
            resources.ApplyResources(this.pbDownload, "pbDownload");
            this.pbDownload.Name = "pbDownload";
            // 
            // txtSelectedFile
            // 
            resources.ApplyResources(this.txtSelectedFile, "txtSelectedFile");
            this.txtSelectedFile.Name = "txtSelectedFile";
            // 
            // btnSelectFile
            // 
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.SelectFile);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtlbl_ReadResponseInHead_Before_Delay
            // 
            this.txtlbl_ReadResponseInHead_Before_Delay.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtlbl_ReadResponseInHead_Before_Delay, "txtlbl_ReadResponseInHead_Before_Delay");
            this.txtlbl_ReadResponseInHead_Before_Delay.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtlbl_ReadResponseInHead_Before_Delay.Name = "txtlbl_ReadResponseInHead_Before_Delay";
            this.txtlbl_ReadResponseInHead_Before_Delay.ReadOnly = true;
            // 
            // txtReadResponseInHead_Before_Delay
            // 
            resources.ApplyResources(this.txtReadResponseInHead_Before_Delay, "txtReadResponseInHead_Before_Delay");
            this.txtReadResponseInHead_Before_Delay.Name = "txtReadResponseInHead_Before_Delay";
            this.txtReadResponseInHead_Before_Delay.Validated += new System.EventHandler(this.txtReadResponseInHead_Before_Delay_Validated);
            // 
            // uscDFUUpdata
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtlbl_ReadResponseInHead_Before_Delay);
            this.Controls.Add(this.txtReadResponseInHead_Before_Delay);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.txtSelectedFile);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnCancel);
            this.Name = "uscDFUUpdata";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.TextBox txtSelectedFile;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtlbl_ReadResponseInHead_Before_Delay;
        private System.Windows.Forms.TextBox txtReadResponseInHead_Before_Delay;
    }
}
