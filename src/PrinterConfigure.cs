namespace BRITETO.Printer.PrinterConfigure
{
    /// <summary>
    /// The messages that the transfer routines and the update windows show.
    /// </summary>
    public static class ResourceMine
    {
        public static string NoSelectedFiles = "No file is selected, or the file does not exist.";
        public static string FWUpdateError = "The printer did not answer the firmware update request.";
        public static string DownloadFontConnectError = "The connection to the printer failed during the transfer.";
        public static string DownloadFontAsFileCodeError = "The printer refused a packet of the file.";
        public static string allFile = "All files (*.*)";
        public static string noChoiceFile = "Please choose a file first.";
        public static string SetOKRestaring = "Update completed. The printer is restarting, please wait.";
        public static string fontDownloadFailureAndRestartPrinter = "Download failed. Please restart the printer and try again.";
        public static string errorCause = " Cause: ";
        public static string downloadSuccess = "Download completed.";
        public static string Prompt_RestartPrinter = " Please restart the printer.";
        public static string NoticeCountPackets = "{0} packets, {1} bytes to send";
        public static string NoticeOpenPort = "Opening the port";
        public static string NoticeStartDownload = "Starting the download";
        public static string NoticeDownloading = "Sending {0}";
        public static string NoticeCompleteOnePacket = "Packet {0} of {1} sent, {2} of {3} bytes";
        public static string NoticeClosePort = "Port closed";
        public static string NoticeFailed = "Download failed.";
        public static string CommandDone = "Done: {0}";
        public static string CommandRefused = "Refused: {0}";
    }
}
