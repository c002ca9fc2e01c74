namespace BRITETO.Printer
{
    using System;

    /// <summary>
    /// Handler of the notices that a transfer routine raises.
    /// </summary>
    public delegate void DownloadNoticeEvent(DownloadNoticeEventArgs e);

    public enum DownloadNoticeEventType
    {
        CountPackets,
        OpenPort,
        StartDownload,
        Downloading,
        CompleteOnePacket,
        ClosePort,
        Completed,
        Failed,
        DownloadSuccessfully,
        Error
    }

    public enum ExceptionAction
    {
        All
    }

    /// <summary>
    /// An error of a transfer, whose message is shown to the user as it is.
    /// </summary>
    public class ExceptionData : Exception
    {
        public ExceptionAction Action;

        public ExceptionData(string message, ExceptionAction action)
            : base(message)
        {
            Action = action;
        }
    }

    /// <summary>
    /// One notice of a transfer. The routines fill it step by step and raise it again after each
    /// change.
    /// </summary>
    public class DownloadNoticeEventArgs : EventArgs
    {
        public DownloadNoticeEventType EventType;
        public string ErrorMessage = "";
        public Exception OccuredException;
        public int FileCount;
        public long TotalFileSize;
        public int TotalPackageCount;
        public long TotalDownloadedSize;
        public int TotalDownloadedPackageCount;
        public string CurrentFileName = "";
        public int CurrentFileItemNo;
        public long CurrentFileSize;
        public int CurrentFilePackageCount;
        public int CurrentFilePackageNo;
        public long CurrentDownloadSize;

        /// <summary>
        /// The status line of this notice.
        /// </summary>
        public string StringHelper()
        {
            switch (EventType)
            {
                case DownloadNoticeEventType.CountPackets:
                    return string.Format(PrinterConfigure.ResourceMine.NoticeCountPackets, TotalPackageCount, TotalFileSize);
                case DownloadNoticeEventType.OpenPort:
                    return PrinterConfigure.ResourceMine.NoticeOpenPort;
                case DownloadNoticeEventType.StartDownload:
                    return PrinterConfigure.ResourceMine.NoticeStartDownload;
                case DownloadNoticeEventType.Downloading:
                    return string.Format(PrinterConfigure.ResourceMine.NoticeDownloading, CurrentFileName);
                case DownloadNoticeEventType.CompleteOnePacket:
                    return string.Format(PrinterConfigure.ResourceMine.NoticeCompleteOnePacket, TotalDownloadedPackageCount, TotalPackageCount, TotalDownloadedSize, TotalFileSize);
                case DownloadNoticeEventType.ClosePort:
                    return PrinterConfigure.ResourceMine.NoticeClosePort;
                case DownloadNoticeEventType.Completed:
                case DownloadNoticeEventType.DownloadSuccessfully:
                    return PrinterConfigure.ResourceMine.downloadSuccess;
                case DownloadNoticeEventType.Failed:
                    return PrinterConfigure.ResourceMine.NoticeFailed;
                default:
                    return PrinterConfigure.ResourceMine.errorCause + ErrorMessage;
            }
        }
    }
}
