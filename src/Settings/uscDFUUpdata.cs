/*
 * Lets the user pick an upgrade file and sends it to the printer on a background thread, with the
 * transfer method chosen by DownFileType. SetPrinter must come first: it builds the helper objects
 * and sets the per-model delay default, bounds and label text. For "GeneralDL", SelectFile parses
 * the file's entry headers into sFI and PackageCount before any download starts. btnDownload_Click
 * checks the machine code, locks the UI and starts DownloadFonts. Progress comes back through
 * ReceiveNotice, and downloadCompleted shows the result and restores the buttons. The flags ok and
 * isShowErr are shared between the worker thread and the UI thread.
 */
#region using
using System;
using System.Text;
using System.Windows.Forms;
using BRITETO.Printer;
using System.Threading;
using System.IO;
using System.Management;
#endregion

namespace BRITETO.Printer.Settings
{
    public partial class uscDFUUpdata : UserControl
    {
        #region 属性
        /// <summary>
        /// Set by SetPrinter; every check, transfer and completion message below reads it, so none
        /// of them work before SetPrinter.
        /// </summary>
        public BasePrinter printer;
        #endregion
        #region 字段
        Thread downloadThread;
        /// <summary>
        /// Result of the last transfer, written on the worker thread and read by downloadCompleted
        /// to choose the success or failure text; cleared before each start.
        /// </summary>
        private bool ok;
        /// <summary>
        /// Chooses the branch in DownloadFonts; the default "DFU" goes to printer.DFUUpdata, and
        /// "GeneralDL" also makes SelectFile parse the file.
        /// </summary>
        public string DownFileType = "DFU";
        PrinterGDS M_BritetoGdsObj = null;
        Command_Key M_BritetoCommandKeyObj = null;

        /// <summary>
        /// tempTotal, tempNo and tempInc throttle progress-bar updates in ReceiveNotice so the bar
        /// is not redrawn on every packet.
        /// </summary>
        int tempTotal = 0;
        int tempNo = 0;
        int tempInc = 0;
        /// <summary>
        /// Computed by SelectFile for "GeneralDL" files and passed to DownloadGeneral.
        /// </summary>
        int PackageCount = 0;
        /// <summary>
        /// Built by SelectFile: one record per file entry, records joined by '|', fields within a
        /// record joined by ','.
        /// </summary>
        string sFI = "";
        /// <summary>
        /// Set once a result message has been shown, so the worker's final Invoke does not show a
        /// second one after an Error notice.
        /// </summary>
        Boolean isShowErr = false;

        /// <summary>
        /// Min and Max come from InitLanguage and Def from Init1; the Validated handler clamps the
        /// delay box to these.
        /// </summary>
        int Cmn_ReadResponseInHead_Before_Delay_Min = 0;
        int Cmn_ReadResponseInHead_Before_Delay_Max = 0;
        int Cmn_ReadResponseInHead_Before_Delay_Def = 0;
        #endregion
        #region 构造函数

        public uscDFUUpdata()
        {
            InitializeComponent();

            // The delay box stays hidden unless Init1 finds the model in one of its lists.
            txtlbl_ReadResponseInHead_Before_Delay.Visible = false;
            txtReadResponseInHead_Before_Delay.Visible = false;
        }
        /// <summary>
        /// 设置打印机对象
        /// </summary>
        public void SetPrinter(BasePrinter p)
        {
            printer = p;
            M_BritetoGdsObj = new PrinterGDS(p);
            M_BritetoCommandKeyObj = new Command_Key(p);
            // Init1 must run before InitLanguage, because the label text built there includes the
            // default Init1 sets.
            Init1(printer.ModelName);
            InitLanguage(printer.ModelName);
        }

        /// <summary>
        /// 根据机型初始化应答前延时
        /// </summary>
        public void Init1(string tmpfBritetoName)
        {
            // The lists are comma-delimited strings, so wrapping the name in commas matches whole
            // names only: ",A1," is not found in ",A12,".
            if (GlobalConst.FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0000Multiply1000.Contains("," + tmpfBritetoName + ","))
            {
                txtlbl_ReadResponseInHead_Before_Delay.Visible = true;
                txtReadResponseInHead_Before_Delay.Visible = true;
                Cmn_ReadResponseInHead_Before_Delay_Def = 0;
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Def.ToString();
            }
            else if (GlobalConst.FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0001Multiply1000.Contains("," + tmpfBritetoName + ","))
            {
                txtlbl_ReadResponseInHead_Before_Delay.Visible = true;
                txtReadResponseInHead_Before_Delay.Visible = true;
                Cmn_ReadResponseInHead_Before_Delay_Def = 1000;
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Def.ToString();
            }
            else if (GlobalConst.FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0010Multiply1000.Contains("," + tmpfBritetoName + ","))
            {
                txtlbl_ReadResponseInHead_Before_Delay.Visible = true;
                txtReadResponseInHead_Before_Delay.Visible = true;
                Cmn_ReadResponseInHead_Before_Delay_Def = 10000;
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Def.ToString();
            }
            else
            {
                // The box stays hidden here, so DownloadFonts does not apply the temporary delay
                // override for this model.
                Cmn_ReadResponseInHead_Before_Delay_Def = 10000;
            }
        }

        /// <summary>
        /// 初始化界面文字
        /// </summary>
        public void InitLanguage(string tmpfBritetoName)
        {
            string sTip = "";
            string sRange = "";

            // Min and Max are looked up per model and are used only by the clamp in the Validated
            // handler and in the range text.
            Cmn_ReadResponseInHead_Before_Delay_Min
                = GlobalCmnDalnerixVar.CurrBriteto.GetReadResponseInHead_Before_Delay_Min(tmpfBritetoName);
            Cmn_ReadResponseInHead_Before_Delay_Max
                = GlobalCmnDalnerixVar.CurrBriteto.GetReadResponseInHead_Before_Delay_Max(tmpfBritetoName);

            sTip = GlobalLangVar.SLang_All_00210342_11
                + "(" + GlobalLangVar.SLang_All_00210120_11 + ")"
                + GlobalLangVar.SLang_All_00010002_11;
            sTip += "                                                                                           ";

            sRange = "(" + GlobalLangVar.SLang_All_00210343_11 + ")";
            // Fills the range placeholders, e.g. Min 0 and Max 10000 turn "{0}" and "{1}" into "0"
            // and "10000".
            sRange = GlobalCmnVar.StringFullReplace(sRange, "{0}", Cmn_ReadResponseInHead_Before_Delay_Min.ToString());
            sRange = GlobalCmnVar.StringFullReplace(sRange, "{1}", Cmn_ReadResponseInHead_Before_Delay_Max.ToString());
            sTip += sRange;

            sTip += "(" + GlobalLangVar.SLang_All_00210345_11 + ":"
                + Cmn_ReadResponseInHead_Before_Delay_Def.ToString() + ")";

            txtlbl_ReadResponseInHead_Before_Delay.Text = sTip;
        }

        #endregion
        #region 事件
        public delegate void GetFileInformationHandler(string FileInformation);
        public event GetFileInformationHandler GetFileInformation;
        /// <summary>
        /// Called by SelectFile once sFI is complete; the null check skips the call when nothing is
        /// subscribed.
        /// </summary>
        public void OnGetFileInformation()
        {
            if (GetFileInformation != null)
                GetFileInformation(sFI);
        }
        /// <summary>
        /// 取消下载
        /// </summary>
        public void CancelDownload()
        {
            // btnCancel is visible only while a download runs, so this does nothing when no
            // download is running.
            if (btnCancel.Visible)
                btnCancel_Click(btnCancel, new EventArgs());
        }

        /// <summary>
        ///  检测打印机机型和资源包机型是否匹配
        /// </summary>
        public Boolean CheckBritetoMachineCode(
            string tmpfBritetoFirmwareUptFile,
            ref string tmpfTip1)
        {

            // Starts true, so for models outside the check list a missing or unread machine code
            // does not fail the check.
            Boolean result = true;
            tmpfTip1 = "";

            Byte[] tmpLBritetoHead = null;
            int iBritetoHeadLen = 0;

            int iBritetoMachineCode_Pos = 0;
            int iBritetoMachineCode_Len = 0;


            string BritetoMachineCode_File = "";
            string BritetoMachineCode_Briteto = "";






            // The file is read only for models in the open-file list; for them, a missing file
            // returns false at once, which makes btnDownload_Click ask for confirmation.
            if (GlobalCmnVar.ContainsBritetoName(
                printer.ModelName,
                GlobalConst.FTN_BritetoFirmwareUpt_File_ToOpen__01_IsY))
            {

                if (!System.IO.File.Exists(tmpfBritetoFirmwareUptFile))
                {
                    return false;
                }

                using (FileStream fsBritetoFirmwareUptFile
                        = new FileStream(tmpfBritetoFirmwareUptFile,
                                FileMode.Open, FileAccess.Read))
                {
                    if (GlobalCmnVar.ContainsBritetoName(
                            printer.ModelName,
                            GlobalConst.FTN_BritetoFirmwareUpt_File_BritetoMachineCode__01_IsY))
                    {
                        iBritetoMachineCode_Pos
                            = GlobalCmnDalnerixVar.CurrBriteto.GetBritetoFirmwareUpt_File_BritetoMachineCode_Pos();
                        iBritetoMachineCode_Len
                            = GlobalCmnDalnerixVar.CurrBriteto.GetBritetoFirmwareUpt_File_BritetoMachineCode_Len();

                        // Reads the header up to one byte past the code, e.g. Pos 16 and Len 8
                        // read 25 bytes and take the code from bytes 16 to 23; a shorter file
                        // leaves the file code empty.
                        iBritetoHeadLen
                            = iBritetoMachineCode_Pos + 1 + iBritetoMachineCode_Len;
                        if (fsBritetoFirmwareUptFile.Length >= iBritetoHeadLen)
                        {
                            tmpLBritetoHead = new Byte[iBritetoHeadLen];
                            fsBritetoFirmwareUptFile.Read(tmpLBritetoHead, 0, iBritetoHeadLen);

                            BritetoMachineCode_File
                                = GlobalCmnVar.BytesToStr_ByAscii(
                                        tmpLBritetoHead,
                                        iBritetoMachineCode_Pos,
                                        iBritetoMachineCode_Len);
                        }
                    }
                }
            }

            if (GlobalCmnVar.ContainsBritetoName(
                    printer.ModelName,
                    GlobalConst.FTN_BritetoFirmwareUpt_File_BritetoMachineCode__01_IsY))
            {
                // Asks the connected printer for its own machine code through the GDS helper.
                BritetoMachineCode_Briteto
                    = M_BritetoGdsObj.GetVal(PrinterGDS.PARA_get_mach);
            }


            if (GlobalCmnVar.ContainsBritetoName(
                    printer.ModelName,
                    GlobalConst.FTN_BritetoFirmwareUpt_BritetoMachineCode_Check__01_IsY))
            {
                // For models in the check list, the check passes only if both codes are non-empty
                // and equal, so an empty code from a short file or an unread file fails it.
                result = false;


                if (!String.IsNullOrEmpty(BritetoMachineCode_Briteto)
                    && !String.IsNullOrEmpty(BritetoMachineCode_File)
                    && BritetoMachineCode_Briteto == BritetoMachineCode_File)
                {
                    result = true;
                }
            }



            return result;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 选择升级文件
        /// </summary>
        public void SelectFile(object sender, EventArgs e)
        {
            openFileDialog1.Filter
                = BRITETO.Printer.PrinterConfigure.ResourceMine.allFile + "|*.*";
            openFileDialog1.RestoreDirectory = true;//对话框打开时记住上次的路径
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.ValidateNames = true;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;

            //打开文件对话框
            DialogResult dr = openFileDialog1.ShowDialog();//打开文件对话框
            // A cancelled dialog leaves the previous path, sFI and PackageCount as they were.
            if (dr == DialogResult.OK)
            {
                string path = openFileDialog1.FileName;
                txtSelectedFile.Text = path;

                // Only "GeneralDL" files are parsed here; other types are sent as they are.
                if (DownFileType == "GeneralDL")
                {

                    // Each entry starts with a 76-byte header: bytes 4–7 hold the data length
                    // little-endian, byte 8 a flag, bytes 12–43 a file name and bytes 44–75 a
                    // name, both decoded with the default encoding and stripped of NULs.
                    byte[] Head = new Byte[76];

                    sFI = "";
                    // PackageCount is reset here and then summed over all entries in the file.
                    PackageCount = 0;
                    using (FileStream tmpfs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        long Flen = tmpfs.Length;
                        long ReadInc = 0;

                        do
                        {
                            // Counts one packet for the header itself.
                            PackageCount++;

                            tmpfs.Read(Head, 0, 76);
                            ReadInc += 76;

                            //--start--获取文件名
                            sFI += System.Text.Encoding.Default.GetString(Head, 12, 32).Replace('\0'.ToString(), "") + ",";
                            //--end操作

                            //--start--计算文件长度
                            int len = (int)((Head[4] << 0) & 0x00000000000000FF)
                                | (int)((Head[5] << 8) & 0x000000000000FF00)
                                | (int)((Head[6] << 16) & 0x0000000000FF0000)
                                | (int)((Head[7] << 24) & 0x00000000FF000000);

                            // Adds the data length in 1024-byte blocks, rounded up: len 2500 gives
                            // 2 blocks with 452 bytes over, so 3, and with the header the entry
                            // counts as 4.
                            PackageCount += (len % 1024 == 0 ? len / 1024 : len / 1024 + 1);

                            sFI += len.ToString() + ",";
                            //--end操作

                            //--start--获取名称
                            sFI += System.Text.Encoding.Default.GetString(Head, 44, 32).Replace('\0'.ToString(), "") + ",";
                            //--end操作

                            //--start--0-下载前备份   1-下载完成后重启
                            sFI += Head[8].ToString() + "|";
                            //--end操作

                            tmpfs.Seek(len, SeekOrigin.Current);
                            // After seeking past the data, ReadInc is the offset of the next
                            // header; a file with one entry of 100 data bytes has length 176,
                            // reaches ReadInc 176 and stops.
                            ReadInc += len;
                        }
                        while (ReadInc < Flen - 1);

                        // Drops the trailing '|' left after the last record.
                        sFI = sFI.Substring(0, sFI.Length - 1);

                        OnGetFileInformation();
                    }

                }
            }
        }

        /// <summary>
        /// 升级核心方法
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            Boolean isBritetoMachineCodeOk = false;
            string tmpLDownClickTip = "";

            if (String.IsNullOrEmpty(txtSelectedFile.Text))
            {
                MessageBox.Show(BRITETO.Printer.PrinterConfigure.ResourceMine.noChoiceFile);
                return;
            }

            // A failed machine-code check does not stop the download by itself; it asks the user,
            // and only a refusal returns.
            isBritetoMachineCodeOk = CheckBritetoMachineCode(
                txtSelectedFile.Text,
                ref tmpLDownClickTip);
            if (isBritetoMachineCodeOk == false)
                if (GlobalCmnVar.ShowDefQry(GlobalLangVar.SLang_All_00210253_14) == false)
                    return;


            // Cleared for each run so that this run's result message can be shown.
            isShowErr = false;
            txtSelectedFile.Enabled = false;
            btnSelectFile.Enabled = false;

            pbDownload.Visible = true;
            lblStatus.Visible = true;

            btnDownload.Visible = false;
            btnCancel.Visible = true;

            ok = false;
            //开始下载
            downloadThread = new Thread(new ThreadStart(DownloadFonts));
            // As a background thread, it does not keep the process alive if the application exits
            // mid-transfer.
            downloadThread.IsBackground = true;
            downloadThread.Start();
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        private void DownloadFonts()
        {
            //Thread设置语言
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(GlobalConst.CurCulture);
            // The worker thread takes the culture from GlobalConst.CurCulture, so text resolved on
            // it uses the same language.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GlobalConst.CurCulture);

            // Registered before any transfer call so that the CountPackets notice reaches
            // ReceiveNotice and sets the bar's maximum.
            printer.SetDownloadEvent(lblStatus, new DownloadNoticeEvent(ReceiveNotice));
            if (DownFileType == "DFU")
            {
                ok = printer.DFUUpdata(txtSelectedFile.Text);
            }
            else if (DownFileType == GlobalConstVar.CV_DownFileType__01_YMode)
            {
                ok = printer.YModeDFU(txtSelectedFile.Text);
            }
            else if (DownFileType == "fjkdl83e")
            {
                ok = printer.ks6ie8xm3(txtSelectedFile.Text);
            }
            else if (DownFileType == GlobalConstVar.CV_DownFileType_Dfu_WithDoOtaInPacket)
            {
                // This type and the next one both use DownloadFontsByEscCommand.
                ok = printer.DownloadFontsByEscCommand(txtSelectedFile.Text);
            }
            else if (DownFileType == GlobalConstVar.CV_DownFileType_BootImage_WithDoOtaInPacket)
            {
                ok = printer.DownloadFontsByEscCommand(txtSelectedFile.Text);
            }
            else if (DownFileType == "GeneralDL")
            {
                ok = printer.DownloadGeneral(txtSelectedFile.Text, PackageCount);
            }
            else if (DownFileType == GlobalConstVar.CV_DownFileType__02_Update_X1)
            {
                ok = printer.DownloadMiaoBao(txtSelectedFile.Text);
            }
            else if (DownFileType == GlobalConstVar.CV_DownFileType_Bin_WithDoEnterOtaInHead_WithDoOtaInPacket)
            {
                // The finally clears the temporary delay override even if parsing or Update_Bin
                // throws, so later transfers are not left with it.
                try
                {
                    if (txtReadResponseInHead_Before_Delay.Visible)
                    {
                        printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay_UseId(true);
                        printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay(int.Parse(txtReadResponseInHead_Before_Delay.Text));
                    }

                    ok = printer.Update_Bin(txtSelectedFile.Text);
                }
                finally
                {
                    if (txtReadResponseInHead_Before_Delay.Visible)
                    {
                        printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay_UseId(false);
                        printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay(0);
                    }
                }
            }
            else
            {
                // Any type not listed above goes to DownloadFontsTSPL, with the type string passed
                // along.
                ok = printer.DownloadFontsTSPL(txtSelectedFile.Text, DownFileType);
            }


            // If an Error notice already showed its message, isShowErr is true and the completion
            // call is skipped.
            if (lblStatus != null
                && isShowErr == false)
            {
                // downloadCompleted touches controls and shows message boxes, so it is marshalled
                // to the control's UI thread.
                lblStatus.Invoke(new EventHandler(downloadCompleted),
                       new object[] { this, new EventArgs() });
            }
        }

        /// <summary>
        /// 下载事件接收进度
        /// </summary>
        private void ReceiveNotice(DownloadNoticeEventArgs e)
        {
            lblStatus.Text = e.StringHelper();
            lblStatus.Refresh();

            if (e.EventType == DownloadNoticeEventType.CountPackets)
            {
                ProgressBarAction("Maximum", e.TotalPackageCount);
                tempTotal = e.TotalPackageCount;
                // Example: 500 packets give tempInc 5, and the bar then moves every 7th completed
                // packet (tempNo counts 0 to 6); with under 100 packets tempInc is 0 and it moves
                // every 2nd packet.
                tempInc = tempTotal / 100;
                tempNo = 0;
            }
            else if (e.EventType == DownloadNoticeEventType.CompleteOnePacket)
            {
                if (tempNo > tempInc)
                {
                    ProgressBarAction("SetProgressValue", e.TotalDownloadedPackageCount);
                    tempNo = 0;
                }
                else
                    tempNo++;
            }
            else if (e.EventType == DownloadNoticeEventType.Error)
            {
                // Passing the notice args lets downloadCompleted append the error cause; the
                // sender is this, not btnCancel, so the message is shown and isShowErr is set.
                downloadCompleted(this, e);
            }
        }

        private void ProgressBarAction(string info, int amount)
        {
            if (string.Equals(info, "Maximum", StringComparison.OrdinalIgnoreCase))
            {
                pbDownload.Maximum = amount;
                pbDownload.Value = 0;
                pbDownload.Visible = true;
                pbDownload.Step = 1;
                pbDownload.Minimum = 0;
                pbDownload.Refresh();
            }
            else if (string.Equals(info, "SetProgressValue", StringComparison.OrdinalIgnoreCase))
            {
                // amount is the cumulative count of downloaded packets from the notice, not an
                // increment.
                pbDownload.Value = amount;
                pbDownload.Refresh();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the printer's cancel flag; the one-second sleep runs on the UI thread, so
                // the control does not respond during it.
                printer.CancelCommunication = true;
                Thread.Sleep(1000);
                // Passing btnCancel as sender makes downloadCompleted skip the result message and
                // only restore the buttons; the empty catch drops any exception from these steps.
                downloadCompleted(sender, e);
            }
            catch
            {
            }
        }

        private void downloadCompleted(object sender, EventArgs e)
        {

            // Cancellation takes this path with no message; both the worker's completion and an
            // Error notice show one.
            if (sender != btnCancel)
            {
                if (ok)
                {
                    pbDownload.Value = pbDownload.Maximum;
                }

                // The text depends on the model lists, matched here by plain substring; the error
                // cause is added only when e carries a notice, not on the worker's normal
                // completion, which passes plain EventArgs.
                if (GlobalConst.FTN_DFUUpdateCompletedMsgWaitRestart.Contains(printer.ModelName) == true)
                {
                    MessageBox.Show(ok ? BRITETO.Printer.PrinterConfigure.ResourceMine.SetOKRestaring :
                                        BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter +
                                        ((e is DownloadNoticeEventArgs) ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + ((DownloadNoticeEventArgs)e).ErrorMessage : ""));
                }
                else if (GlobalConst.FTN_DFUUpdateCompletedMsgNoRestart.Contains(printer.ModelName) == true)
                {
                    MessageBox.Show(ok ?
                                        BRITETO.Printer.PrinterConfigure.ResourceMine.downloadSuccess
                        : BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter +
                ((e is DownloadNoticeEventArgs) ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + ((DownloadNoticeEventArgs)e).ErrorMessage : ""));
                }
                else
                {
                    MessageBox.Show(ok ?
                                        BRITETO.Printer.PrinterConfigure.ResourceMine.downloadSuccess + BRITETO.Printer.PrinterConfigure.ResourceMine.Prompt_RestartPrinter :
                                        BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter +
                        ((e is DownloadNoticeEventArgs) ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + ((DownloadNoticeEventArgs)e).ErrorMessage : ""));
                }
                isShowErr = true;
            }

            // Reverses the locking done in btnDownload_Click so another file can be chosen and
            // sent.
            txtSelectedFile.Enabled = true;
            btnDownload.Enabled = true;
            btnDownload.Visible = true;
            btnCancel.Visible = false;
            btnSelectFile.Enabled = true;
        }

        private void txtReadResponseInHead_Before_Delay_Validated(object sender, EventArgs e)
        {
            int iDelay;
            // Non-numeric input falls back to the default, and the result is then clamped to Max
            // and then to Min: with Min 0 and Max 10000, "abc" becomes the default, "20000"
            // becomes "10000" and "-5" becomes "0".
            if (!int.TryParse(txtReadResponseInHead_Before_Delay.Text.Trim(), out iDelay))
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Def.ToString();

            if (int.Parse(txtReadResponseInHead_Before_Delay.Text.Trim()) > Cmn_ReadResponseInHead_Before_Delay_Max)
            {
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Max.ToString();
            }

            if (int.Parse(txtReadResponseInHead_Before_Delay.Text.Trim()) < Cmn_ReadResponseInHead_Before_Delay_Min)
            {
                txtReadResponseInHead_Before_Delay.Text = Cmn_ReadResponseInHead_Before_Delay_Min.ToString();
            }
        }
        #endregion


    }
}
