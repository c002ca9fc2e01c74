/*
 * Lets the user pick a firmware or font file and send it to a printer on a background thread, with
 * a progress bar, a status label and a cancel button. The constructor builds the controls, sets
 * their language texts and gives the printer to two senders: the printer object itself and a
 * BritetoFirmware_DownStyle__01_P1_A instance. Both send their progress notices to
 * UscDFUUpdataA__ReceiveNotice. Clicking download checks the machine code, swaps the buttons and
 * starts UscDFUUpdataA__DownloadFonts, which picks a routine by UscDFUUpdataA__DownFileType. When
 * that routine returns, the worker has UscDFUUpdataA__downloadCompleted run on the UI thread. The
 * ok and isShowErr flags carry the result and the "message already shown" state between the worker
 * and the UI.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using BRITETO.Printer;
using BRITETO.Printer.Settings;
using System.Threading;

namespace BRITETO.Printer
{
    public partial class Form_BritetoFirmware_DownStyle__01_P1_A : Form
    {
        #region UscDFUUpdataA变量
        /// <summary>
        /// Made in UscDFUUpdataA__SetPrinter and used only to read the printer's machine code in
        /// UscDFUUpdataA__CheckBritetoMachineCode.
        /// </summary>
        private PrinterGDS UscDFUUpdataA__M_BritetoGdsObj = null;
        /// <summary>
        /// Replaced together with the GDS object each time UscDFUUpdataA__SetPrinter runs.
        /// </summary>
        private Command_Key UscDFUUpdataA__M_BritetoCommandKeyObj = null;

        /// <summary>
        /// A new thread is made for each download. It is marked as background, so it does not keep
        /// the process alive after the form closes.
        /// </summary>
        Thread UscDFUUpdataA__downloadThread;

        /// <summary>
        /// Progress-bar throttle: tempInc is total/100 and tempNo counts packets since the last bar
        /// update. For 2500 packets, tempInc is 25 and the bar moves at packet 27, then every 27th
        /// packet. Below 100 packets, tempInc is 0 and the bar moves every 2nd packet.
        /// </summary>
        int UscDFUUpdataA__tempTotal = 0;
        int UscDFUUpdataA__tempNo = 0;
        int UscDFUUpdataA__tempInc = 0;
        /// <summary>
        /// Indicate the printer object.
        /// </summary>
        public BasePrinter UscDFUUpdataA__printer;
        /// <summary>
        /// Indicate whether the download succeeded.
        /// </summary>
        bool UscDFUUpdataA__ok;
        /// <summary>
        /// Chooses the download routine in UscDFUUpdataA__DownloadFonts. The constructor overwrites
        /// this default with its tmpf_FileType argument.
        /// </summary>
        public string UscDFUUpdataA__DownFileType = "DFU";
        /// <summary>
        /// The package count of general download
        /// </summary>
        int UscDFUUpdataA__PackageCount = 0;
        /// <summary>
        /// File Infomation of general download
        /// </summary>
        string UscDFUUpdataA__sFI = "";

        /// <summary>
        /// Set true once UscDFUUpdataA__downloadCompleted has shown a result message, for example
        /// after an Error notice. The worker then skips its own completion call. Reset to false at
        /// the start of each download.
        /// </summary>
        bool UscDFUUpdataA__isShowErr = false;

        // 获得升级文件信息的事件
        public event UscDFUUpdataA__GetFileInformationHandler UscDFUUpdataA__GetFileInformation;
	    #endregion UscDFUUpdataA变量

        #region 声明
        /// <summary>
        /// Sender used only for the CV_DownFileType__03_P1_A file type. It shares the printer, the
        /// notice handler and the cancel step with the printer object.
        /// </summary>
        private BritetoFirmware_DownStyle__01_P1_A M_BritetoFwDownStyle01P1A;
        #endregion 声明

        /// <summary>
        /// Construct a Form_BritetoFirmware_DownStyle__01_P1_A object.
        /// </summary>
        public Form_BritetoFirmware_DownStyle__01_P1_A(BasePrinter tmpf_printer, string tmpf_FileType)
        {
            // Pixels left below the status label when the client area is shrunk to fit it.
            int tmpfBottomSpacing = 6;
            // The controls must exist before Init1 moves the cancel button and InitLanguage sets
            // their texts.
            InitializeComponent();
            Init1();
            InitLanguage();

            // This must run before any download or model check, because it creates the GDS object
            // that CheckBritetoMachineCode queries.
            this.UscDFUUpdataA__SetPrinter(tmpf_printer);
            //
            M_BritetoFwDownStyle01P1A = new BritetoFirmware_DownStyle__01_P1_A();
            // Gets the same printer object that the form uses, so both senders talk to one device.
            M_BritetoFwDownStyle01P1A.SetPrinter(tmpf_printer);
            //
            UscDFUUpdataA__DownFileType = tmpf_FileType;
            // Its notices go to the same handler as the printer's, so the label and bar behave the
            // same for every file type.
            M_BritetoFwDownStyle01P1A.BasePrinter__SetDownloadEvent(this.lblStatus, new DownloadNoticeEvent(UscDFUUpdataA__ReceiveNotice));
            //
            this.ClientSize = new System.Drawing.Size(lblStatus.Left * 2 + lblStatus.Width, lblStatus.Top + lblStatus.Height + tmpfBottomSpacing);
        }

        #region Form_BritetoFirmware_DownStyle__01_P1_A
        /// <summary>
        /// Replaces the designer placeholder texts with strings from GlobalLangVar.
        /// </summary>
        public void InitLanguage()
        {
            this.Text = GlobalLangVar.SLang_All_00210044_11;
            label1.Text = GlobalLangVar.SLang_All_00210039_11;
            btnSelectFile.Text = GlobalLangVar.SLang_All_00210040_11;
            btnDownload.Text = GlobalLangVar.SLang_All_00210041_11;
            btnCancel.Text = GlobalLangVar.SLang_All_00210042_11;
        }
        /// <summary>
        /// Stacks the cancel button exactly over the download button. Only one of the two is
        /// visible at a time: the download click shows cancel, and completion shows download again.
        /// </summary>
        public void Init1()
        {
            this.btnCancel.Left = this.btnDownload.Left;
            this.btnCancel.Top = this.btnDownload.Top;
            this.btnCancel.Width = this.btnDownload.Width;
            this.btnCancel.Height = this.btnDownload.Height;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblStatus.Text = "";
        }
        #endregion Form_BritetoFirmware_DownStyle__01_P1_A

        #region UscDFUUpdataA方法,事件
        /// <summary>
        /// Each call builds a new GDS object and a new Command_Key for the given printer.
        /// </summary>
        public void UscDFUUpdataA__SetPrinter(BasePrinter p)
        {
            // 设置打印机
            UscDFUUpdataA__printer = p;

            UscDFUUpdataA__M_BritetoGdsObj = new PrinterGDS(p);
            UscDFUUpdataA__M_BritetoCommandKeyObj = new Command_Key(p);
        }

        public void UscDFUUpdataA__OnGetFileInformation()
        {
            // Passes the info string built in UscDFUUpdataA__SelectFile to subscribers. Does
            // nothing when there are none.
            if (UscDFUUpdataA__GetFileInformation != null) UscDFUUpdataA__GetFileInformation(UscDFUUpdataA__sFI);
        }

        /// <summary>
        /// Cancel download.
        /// </summary>
        public void UscDFUUpdataA__CancelDownload()
        {
            // The cancel button is visible only while a download runs, so this does nothing when
            // no download is running.
            if (this.btnCancel.Visible)
                this.UscDFUUpdataA__btnCancel_Click(this.btnCancel, new EventArgs());
        }

        #region CheckBritetoMachineCode -- 检查打印机机型编码

        /// <summary>
        /// 检查打印机机型编码
        /// </summary>
        /// <param name="tmpfBritetoFirmwareUptFile">打印机固件文件名称</param>
        /// <param name="tmpfTip1">提示</param>
        /// <returns>true: 成功,false: 失败</returns>
        public bool UscDFUUpdataA__CheckBritetoMachineCode(string tmpfBritetoFirmwareUptFile, ref string tmpfTip1)
        {
            // Starts as true, so a model outside the check list always passes.
            bool tmpfVal = true;
            tmpfTip1 = "";

            byte[] tmpfBytes = null;
            int tmpfFileBytesLen = 0;
            int tmpfBritetoMachineCode_Pos = 0;
            int tmpfBritetoMachineCode_Len = 0;
            string tmpfBritetoMachineCode_InFile = "";
            string tmpfBritetoMachineCode_InBriteto = "";



            // The file is read only for models in the ToOpen list. For those models, a missing
            // file fails the check at once.
            if (GlobalCmnVar.ContainsBritetoName(this.UscDFUUpdataA__printer.ModelName, GlobalConst.FTN_BritetoFirmwareUpt_File_ToOpen__01_IsY))
            {
                if (!File.Exists(tmpfBritetoFirmwareUptFile))
                {
                    return false;
                }
                using (FileStream tmpfFunObjFileStream = new FileStream(tmpfBritetoFirmwareUptFile, FileMode.Open, FileAccess.Read))
                {
                    if (GlobalCmnVar.ContainsBritetoName(this.UscDFUUpdataA__printer.ModelName, GlobalConst.FTN_BritetoFirmwareUpt_File_BritetoMachineCode__01_IsY))
                    {
                        tmpfBritetoMachineCode_Pos = GlobalCmnDalnerixVar.CurrBriteto.GetBritetoFirmwareUpt_File_BritetoMachineCode_Pos();
                        tmpfBritetoMachineCode_Len = GlobalCmnDalnerixVar.CurrBriteto.GetBritetoFirmwareUpt_File_BritetoMachineCode_Len();
                        // Bytes read are position + 1 + length. For example, position 16 and
                        // length 8 read the first 25 bytes, then pass offset 16 and length 8 to
                        // BytesToStr_ByAscii.
                        tmpfFileBytesLen = tmpfBritetoMachineCode_Pos + 1 + tmpfBritetoMachineCode_Len;
                        // A file shorter than that leaves the file's code empty, which fails the
                        // comparison below when checking is on.
                        if (tmpfFunObjFileStream.Length >= tmpfFileBytesLen)
                        {
                            tmpfBytes = new byte[tmpfFileBytesLen];
                            tmpfFunObjFileStream.Read(tmpfBytes, 0, tmpfFileBytesLen);
                            tmpfBritetoMachineCode_InFile = GlobalCmnVar.BytesToStr_ByAscii(tmpfBytes, tmpfBritetoMachineCode_Pos, tmpfBritetoMachineCode_Len);
                        }
                    }
                }
            }

            if (GlobalCmnVar.ContainsBritetoName(this.UscDFUUpdataA__printer.ModelName, GlobalConst.FTN_BritetoFirmwareUpt_File_BritetoMachineCode__01_IsY))
            {
                // Queries the printer through the GDS object, so UscDFUUpdataA__SetPrinter must
                // have run first.
                tmpfBritetoMachineCode_InBriteto = this.UscDFUUpdataA__M_BritetoGdsObj.GetVal(PrinterGDS.PARA_get_mach);
            }

            // Only models in the Check list can fail. For them, both codes must be non-empty and
            // equal, so an unread file or an empty printer reply gives false.
            if (GlobalCmnVar.ContainsBritetoName(this.UscDFUUpdataA__printer.ModelName, GlobalConst.FTN_BritetoFirmwareUpt_BritetoMachineCode_Check__01_IsY))
            {
                tmpfVal = false;
                if ((!string.IsNullOrEmpty(tmpfBritetoMachineCode_InBriteto)) && (!string.IsNullOrEmpty(tmpfBritetoMachineCode_InFile)))
                {
                    if (tmpfBritetoMachineCode_InBriteto == tmpfBritetoMachineCode_InFile)
                    {
                        tmpfVal = true;
                    }
                }
            }

            return tmpfVal;
        }

        #endregion

        /// <summary>
        /// select the fonts file.
        /// </summary>
        public void UscDFUUpdataA__SelectFile(object sender, EventArgs e)
        {
            // A single filter that shows all files.
            openFileDialog1.Filter = BRITETO.Printer.PrinterConfigure.ResourceMine.allFile + "|*.*";
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.CheckPathExists = true;
            openFileDialog1.ValidateNames = true;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;

            string TempStringPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TempStringPath = openFileDialog1.FileName;
                this.txtSelectedFile.Text = TempStringPath;
                #region For General Download Function
                // Only the general download type parses the file here. Other types just store the
                // path in the text box.
                if (UscDFUUpdataA__DownFileType == "GeneralDL")
                {
                    // Each entry in the file starts with a 76-byte header followed by its data.
                    byte[] buffFileCharactor = new byte[76];
                    UscDFUUpdataA__sFI = "";
                    UscDFUUpdataA__PackageCount = 0;

                    FileStream fileFont = new FileStream(TempStringPath, FileMode.Open, FileAccess.Read);
                    try
                    {
                        // FNumber tracks the stream offset, counting both headers and skipped
                        // data.
                        long FontLen = fileFont.Length, FNumber = 0;
                        do
                        {
                            // Each header counts as one package, and its data adds more packages
                            // below.
                            UscDFUUpdataA__PackageCount++;
                            fileFont.Read(buffFileCharactor, 0, 76);
                            FNumber += 76;
                            //得到文件属性
                            UscDFUUpdataA__sFI += System.Text.Encoding.Default.GetString(buffFileCharactor, 12, 32).Replace('\0'.ToString(), "") + ",";
                            // Bytes 4 to 7 form a little-endian 32-bit length. For example, bytes
                            // 00 0A 00 00 give 2560.
                            int targetLength = buffFileCharactor[4] + buffFileCharactor[5] * 256 + buffFileCharactor[6] * 256 * 256 + buffFileCharactor[7] * 256 * 256 * 256;
                            //当文件过大时则分包发送
                            UscDFUUpdataA__PackageCount += targetLength % 1024 == 0 ? targetLength / 1024 : targetLength / 1024 + 1;
                            UscDFUUpdataA__sFI += targetLength.ToString() + ",";
                            // A second 32-byte text field, at bytes 44 to 75, is cleaned the same
                            // way.
                            UscDFUUpdataA__sFI += System.Text.Encoding.Default.GetString(buffFileCharactor, 44, 32).Replace('\0'.ToString(), "") + ",";
                            // Header byte 8 ends the entry, and '|' separates entries, so each
                            // entry reads "field,length,field,byte8".
                            UscDFUUpdataA__sFI += buffFileCharactor[8].ToString()+"|";
                            // Skips this entry's data so the next read lands on the next header.
                            fileFont.Seek(targetLength, SeekOrigin.Current);
                            FNumber += targetLength;
                        } while (FNumber < FontLen-1);
                        // Removes the trailing '|' before the string is raised through the event.
                        UscDFUUpdataA__sFI = UscDFUUpdataA__sFI.Substring(0, UscDFUUpdataA__sFI.Length - 1);
                        UscDFUUpdataA__OnGetFileInformation();
                    }
                    finally
                    {
                        // The stream is closed even when parsing throws, and the exception still
                        // reaches the caller.
                        fileFont.Close();
                    }
                }
                #endregion
			}
        }

        /// <summary>
        /// The event handler of when <paramref name="btnDownload"/> is clicked.
        /// </summary>
        private void UscDFUUpdataA__btnDownload_Click(object sender, EventArgs e)
        {
            bool tmpfRet = false;
            string tmpfTip1 = "";

            //
            if (string.IsNullOrEmpty(this.txtSelectedFile.Text))
            {
                // Returns when no path has been chosen or typed.
                MessageBox.Show(BRITETO.Printer.PrinterConfigure.ResourceMine.noChoiceFile);
                return;
            }
            //
            tmpfRet = UscDFUUpdataA__CheckBritetoMachineCode(this.txtSelectedFile.Text, ref tmpfTip1);
            if (!tmpfRet)
            {
                // On a failed check, the download goes on only if the user confirms the query.
                if (!GlobalCmnVar.ShowDefQry(GlobalLangVar.SLang_All_00210253_14))
                {
                    return;
                }
            }

            // Cleared so that the worker shows the result unless an Error notice shows it first.
            UscDFUUpdataA__isShowErr = false;
            this.txtSelectedFile.Enabled = false;
            this.btnSelectFile.Enabled = false;
            this.pbDownload.Visible = true;
            this.lblStatus.Visible = true;
            // Swaps download for cancel at the same spot, and locks file selection until
            // completion.
            this.btnDownload.Visible = false;
            this.btnCancel.Visible = true;

            // Cleared so that a worker that never sets the result counts as failed.
            UscDFUUpdataA__ok = false;
            //perform download
            UscDFUUpdataA__downloadThread = new Thread(UscDFUUpdataA__DownloadFonts);
            // Started from the UI thread. The worker reads txtSelectedFile.Text directly from its
            // own thread.
            UscDFUUpdataA__downloadThread.IsBackground = true;
            UscDFUUpdataA__downloadThread.Start();
        }

        /// <summary>
        /// Start to download font's file.
        /// </summary>
        private void UscDFUUpdataA__DownloadFonts()
        {
            // Sets the worker's culture and UI culture to the configured culture, so text the send
            // routines produce follows it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(GlobalConst.CurCulture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GlobalConst.CurCulture);
            // Registers the notice handler on the printer again for every download.
            this.UscDFUUpdataA__printer.SetDownloadEvent(this.lblStatus, new DownloadNoticeEvent(this.UscDFUUpdataA__ReceiveNotice));

            // The file type is matched by exact string equality, in this order. The first match
            // wins.
            if (UscDFUUpdataA__DownFileType == "DFU")
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DFUUpdata(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType__01_YMode)
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.YModeDFU(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == "fjkdl83e")
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.ks6ie8xm3(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType_Dfu_WithDoOtaInPacket)
            {
                // Both WithDoOtaInPacket types, this one and the next, use the same ESC-command
                // routine.
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DownloadFontsByEscCommand(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType_BootImage_WithDoOtaInPacket)
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DownloadFontsByEscCommand(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == "GeneralDL")
            {
                // Uses the package count computed when the file was chosen through the dialog in
                // UscDFUUpdataA__SelectFile.
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DownloadGeneral(this.txtSelectedFile.Text, UscDFUUpdataA__PackageCount);
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType__02_Update_X1)
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DownloadMiaoBao(this.txtSelectedFile.Text);
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType__03_P1_A)
            {
                // Its port opening and start command throw when the printer cannot be reached; on
                // this thread that would end the program, so it counts as a failed download.
                try
                {
                    UscDFUUpdataA__ok = M_BritetoFwDownStyle01P1A.BasePrinter__BritetoFirmware_DownStyle__01_P1_A(this.txtSelectedFile.Text);
                }
                catch (Exception)
                {
                    UscDFUUpdataA__ok = false;
                }
            }
            else if (UscDFUUpdataA__DownFileType == GlobalConstVar.CV_DownFileType_Bin_WithDoEnterOtaInHead_WithDoOtaInPacket)
            {
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.Update_Bin(this.txtSelectedFile.Text);
            }
            else
            {
                // Any type not matched above goes to DownloadFontsTSPL, which receives the type
                // string as well.
                UscDFUUpdataA__ok = UscDFUUpdataA__printer.DownloadFontsTSPL(this.txtSelectedFile.Text, UscDFUUpdataA__DownFileType);
            }
            if (this.lblStatus != null)
            {
                // Invoke runs completion on the UI thread that owns the label. It is skipped when
                // an Error notice has already shown the result.
                if (!UscDFUUpdataA__isShowErr) this.lblStatus.Invoke(new EventHandler(UscDFUUpdataA__downloadCompleted), this, new EventArgs());
            }
        }

        private void UscDFUUpdataA__ReceiveNotice(DownloadNoticeEventArgs e)
        {
            // Every notice rewrites and repaints the status label, whatever its type.
            this.lblStatus.Text = e.StringHelper();
            this.lblStatus.Refresh();
            if (e.EventType == DownloadNoticeEventType.CountPackets)
            {
                // A packet-count notice sets the bar's range and restarts the throttle for the new
                // total.
                UscDFUUpdataA__ProgressBarAction("Maximum", e.TotalPackageCount);
                UscDFUUpdataA__tempTotal = e.TotalPackageCount;
                UscDFUUpdataA__tempInc = UscDFUUpdataA__tempTotal / 100;
                UscDFUUpdataA__tempNo = 0;
            }
            else if (e.EventType == DownloadNoticeEventType.CompleteOnePacket)
            {
                if (UscDFUUpdataA__tempNo > UscDFUUpdataA__tempInc)
                {
                    UscDFUUpdataA__ProgressBarAction("SetProgressValue", e.TotalDownloadedPackageCount);
                    UscDFUUpdataA__tempNo = 0;
                }
                else
                    UscDFUUpdataA__tempNo++;
            }
            else if (e.EventType == DownloadNoticeEventType.Error)
            {
                // Passes the notice args so the failure message can add its error cause. This also
                // sets isShowErr, so the worker does not report the download a second time.
                UscDFUUpdataA__downloadCompleted(this, e);
            }
        }

        /// <summary>
        /// Commands are matched by name, ignoring case. Any other name is ignored.
        /// </summary>
        private void UscDFUUpdataA__ProgressBarAction(string info, int amount)
        {
            if (String.Equals(info, "Maximum", StringComparison.OrdinalIgnoreCase))
            {
                this.pbDownload.Maximum = amount;
                this.pbDownload.Value = 0;
                this.pbDownload.Visible = true;
                this.pbDownload.Step = 1;
                this.pbDownload.Minimum = 0;
                this.pbDownload.Refresh();
            }
            else if (String.Equals(info, "SetProgressValue", StringComparison.OrdinalIgnoreCase))
            {
                // Sets the bar to the sender's downloaded-packet count, not to the throttle
                // counter.
                this.pbDownload.Value = amount;
                this.pbDownload.Refresh();
            }
        }

        private void UscDFUUpdataA__btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //abort communication with printer
                this.UscDFUUpdataA__printer.CancelCommunication = true;
                // Both flags are set because the P1_A file type runs through M_BritetoFwDownStyle01P1A
                // and every other type runs through the printer object.
                M_BritetoFwDownStyle01P1A.CancelCommunication = true;
                // Waits one second on the UI thread before restoring the buttons. isShowErr is not
                // set here, so the worker can still report its result when its routine returns.
                Thread.Sleep(1000);
                // Passes the cancel button as sender, so no result message is shown from here.
                this.UscDFUUpdataA__downloadCompleted(sender, e);
            }
            catch { }
        }

        private void UscDFUUpdataA__downloadCompleted(object sender, EventArgs e)
        {
            // The worker and Error notices pass the form itself as sender, so they get a result
            // message. A cancel does not.
            if (sender != btnCancel)
            {
                if (UscDFUUpdataA__ok)
                {
                    // On success the bar is filled, even when throttling left it short.
                    pbDownload.Value = pbDownload.Maximum;
                }
                // The model lists choose only the success text. The failure text is the same in
                // all three branches, with the error cause added when e carries a notice.
                if (GlobalConst.FTN_DFUUpdateCompletedMsgWaitRestart.Contains(UscDFUUpdataA__printer.ModelName))
                {
                    MessageBox.Show(UscDFUUpdataA__ok ? BRITETO.Printer.PrinterConfigure.ResourceMine.SetOKRestaring : BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter + (e is DownloadNoticeEventArgs ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + (e as DownloadNoticeEventArgs).ErrorMessage : ""));
                }
                else if (GlobalConst.FTN_DFUUpdateCompletedMsgNoRestart.Contains(UscDFUUpdataA__printer.ModelName))
                {
                    MessageBox.Show(UscDFUUpdataA__ok ? BRITETO.Printer.PrinterConfigure.ResourceMine.downloadSuccess : BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter + (e is DownloadNoticeEventArgs ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + (e as DownloadNoticeEventArgs).ErrorMessage : ""));
                }
                else
                {
                    MessageBox.Show(UscDFUUpdataA__ok ? BRITETO.Printer.PrinterConfigure.ResourceMine.downloadSuccess + BRITETO.Printer.PrinterConfigure.ResourceMine.Prompt_RestartPrinter : BRITETO.Printer.PrinterConfigure.ResourceMine.fontDownloadFailureAndRestartPrinter + (e is DownloadNoticeEventArgs ? BRITETO.Printer.PrinterConfigure.ResourceMine.errorCause + (e as DownloadNoticeEventArgs).ErrorMessage : ""));
                }
                // Marks the result as shown, so a later worker completion call is skipped.
                UscDFUUpdataA__isShowErr = true;
            }

            // Restores the controls for another attempt. The progress bar stays visible.
            txtSelectedFile.Enabled = true;
            btnDownload.Enabled = true;
            btnDownload.Visible = true;
            btnCancel.Visible = false;

            btnSelectFile.Enabled = true;
        }
        #endregion UscDFUUpdataA方法

        #region Form_BritetoFirmware_DownStyle__01_P1_A事件
        /// <summary>
        /// Designer click handlers; each forwards to its UscDFUUpdataA__ counterpart.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            this.UscDFUUpdataA__SelectFile(sender, e);
        }
        private void btnDownload_Click(object sender, EventArgs e)
        {
            this.UscDFUUpdataA__btnDownload_Click(sender, e);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.UscDFUUpdataA__btnCancel_Click(sender, e);
        }
        #endregion Form_BritetoFirmware_DownStyle__01_P1_A事件
    }
}
