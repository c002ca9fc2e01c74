namespace BRITETO.Printer
{
    /// <summary>
    /// Model lists, each written ",A,B," so that a name is found with its commas, and the
    /// culture of the transfer threads.
    /// </summary>
    public class GlobalConst
    {
        public static string CurCulture = "en-US";

        public static string DFUPacketSize512 = ",P-200,";
        public static string IsbtnDFUByBT_L200Ver = ",P-300,";

        public static string FTN_BritetoFirmwareUpt_File_ToOpen__01_IsY = ",P-100,P-200,";
        public static string FTN_BritetoFirmwareUpt_File_BritetoMachineCode__01_IsY = ",P-100,P-200,";
        public static string FTN_BritetoFirmwareUpt_BritetoMachineCode_Check__01_IsY = ",P-100,";

        public static string FTN_DFUUpdateCompletedMsgWaitRestart = ",P-400,";
        public static string FTN_DFUUpdateCompletedMsgNoRestart = ",P-500,";

        public static string FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0000Multiply1000 = ",P-400,";
        public static string FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0001Multiply1000 = ",P-500,";
        public static string FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0010Multiply1000 = ",P-100,";
    }

    /// <summary>
    /// The DownFileType names of the update dispatch.
    /// </summary>
    public class GlobalConstVar
    {
        public static string CV_DownFileType__01_YMode = "YMode";
        public static string CV_DownFileType_Dfu_WithDoOtaInPacket = "Dfu_WithDoOtaInPacket";
        public static string CV_DownFileType_BootImage_WithDoOtaInPacket = "BootImage_WithDoOtaInPacket";
        public static string CV_DownFileType__02_Update_X1 = "Update_X1";
        public static string CV_DownFileType__03_P1_A = "P1_A";
        public static string CV_DownFileType_Bin_WithDoEnterOtaInHead_WithDoOtaInPacket = "Bin_WithDoEnterOtaInHead_WithDoOtaInPacket";
    }
}
