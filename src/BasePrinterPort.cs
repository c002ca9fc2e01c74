using System;
using System.Configuration;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BRITETO.EntLib.Ports;

namespace BRITETO.Printer
{
    /// <summary>
    /// The printer's port, its notices and its V1 commands.
    /// </summary>
    public partial class BasePrinter
    {
        protected NetPort currentPort;
        protected string modelName;
        private bool cancelCommunication = false;
        private object syncCancelCommunication = new object();
        private DownloadNoticeEvent bk;
        private Control downloadControlInvoke;
        private bool temp__Cmn_ReadResponseInHead_Before_Delay_UseId = false;
        private int temp__Cmn_ReadResponseInHead_Before_Delay = 0;

        public BasePrinter(string tmpfModelName)
        {
            modelName = tmpfModelName;
            currentPort = new NetPort(ConfigurationManager.AppSettings["PrinterPort"]);
        }

        public string ModelName
        {
            get { return modelName; }
        }

        /// <summary>
        /// The flag is locked because the UI thread sets it while the transfer loop reads it.
        /// </summary>
        public bool CancelCommunication
        {
            get
            {
                lock (syncCancelCommunication)
                {
                    return cancelCommunication;
                }
            }
            set
            {
                lock (syncCancelCommunication)
                {
                    cancelCommunication = value;
                }
            }
        }

        /// <summary>
        /// Replaces any handler set before. Notices run on the control's UI thread.
        /// </summary>
        public void SetDownloadEvent(Control control, DownloadNoticeEvent eventHandle)
        {
            downloadControlInvoke = control;
            bk = eventHandle;
        }

        public void FireDownloadEvent(DownloadNoticeEventArgs e)
        {
            try
            {
                if ((downloadControlInvoke != null) && (bk != null))
                {
                    downloadControlInvoke.Invoke(bk, new object[] { e });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens, closes and opens the port again, leaving it open for the transfer.
        /// </summary>
        public void InitPortForDownloadFonts()
        {
            OpenPort();
            ClosePort();
            OpenPort();
        }

        /// <summary>
        /// Reads up to 512 bytes to clear stale bytes from the port, then puts the port back in its
        /// previous open or closed state. Every error is ignored.
        /// </summary>
        public void ReadOldData()
        {
            try
            {
                bool bPreOpened = IsPortOpen;
                if (!bPreOpened)
                {
                    OpenPort();
                }
                try
                {
                    byte[] responseBuffer = new byte[512];
                    ReadData(ref responseBuffer, 0, responseBuffer.Length);
                }
                catch
                {
                }
                if (!bPreOpened)
                {
                    ClosePort();
                }
            }
            catch
            {
            }
        }

        public int ReadData(ref byte[] buffer, int offset, int count)
        {
            return currentPort.ReadData(buffer, offset, count);
        }

        public int ReadData(ref byte[] buffer)
        {
            return currentPort.ReadData(buffer, 0, buffer.Length);
        }

        public void WriteData(byte[] buffer, int offset, int count)
        {
            currentPort.WriteData(buffer, offset, count);
        }

        public void OpenPort()
        {
            currentPort.OpenPort();
        }

        public void ClosePort()
        {
            currentPort.ClosePort();
        }

        public bool IsPortOpen
        {
            get { return currentPort.IsOpen; }
        }

        public void Set_Temp__Cmn_ReadResponseInHead_Before_Delay_UseId(bool tmpfUseId)
        {
            temp__Cmn_ReadResponseInHead_Before_Delay_UseId = tmpfUseId;
        }

        public void Set_Temp__Cmn_ReadResponseInHead_Before_Delay(int tmpfDelay)
        {
            temp__Cmn_ReadResponseInHead_Before_Delay = tmpfDelay;
        }

        /// <summary>
        /// Sends a V1 command (1B 1C 26 20 56 31 20, the text, 0D 0A, the tail) and reads its
        /// 8-byte reply and the value that follows it. Returns the value, or null when the printer
        /// answers with a non-zero status. A closed port is opened and closed again.
        /// </summary>
        internal byte[] SendV1Command(string text, byte[] tail, int delayBeforeReply)
        {
            bool bPreOpened = IsPortOpen;
            if (!bPreOpened)
            {
                OpenPort();
            }
            try
            {
                byte[] head = new byte[] { 0x1B, 0x1C, 0x26, 0x20, 0x56, 0x31, 0x20 };
                byte[] body = Encoding.ASCII.GetBytes(text + "\r\n");
                byte[] command = new byte[head.Length + body.Length + (tail == null ? 0 : tail.Length)];
                head.CopyTo(command, 0);
                body.CopyTo(command, head.Length);
                if (tail != null)
                    tail.CopyTo(command, head.Length + body.Length);
                WriteData(command, 0, command.Length);
                if (delayBeforeReply > 0)
                    Thread.Sleep(delayBeforeReply);
                byte[] reply = ReadFully(8);
                if (reply[0] != 0x1B || reply[1] != 0x1C || reply[2] != 0x26)
                    throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                byte[] value = ReadFully(BitConverter.ToInt32(reply, 3));
                return reply[7] == 0 ? value : null;
            }
            finally
            {
                if (!bPreOpened)
                {
                    ClosePort();
                }
            }
        }

        /// <summary>
        /// Reads exactly count bytes; TimeoutException when they do not come.
        /// </summary>
        private byte[] ReadFully(int count)
        {
            byte[] buffer = new byte[count];
            int readIndex = 0;
            while (readIndex < count)
            {
                readIndex += ReadData(ref buffer, readIndex, count - readIndex);
            }
            return buffer;
        }
    }
}
