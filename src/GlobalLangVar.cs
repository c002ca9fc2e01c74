namespace BRITETO.Printer
{
    /// <summary>
    /// The texts of the windows, by their language key.
    /// </summary>
    public class GlobalLangVar
    {
        public static string SLang_All_00010002_11 = ":";
        public static string SLang_All_00210039_11 = "Select file:";
        public static string SLang_All_00210040_11 = "...";
        public static string SLang_All_00210041_11 = "Update(&D)";
        public static string SLang_All_00210042_11 = "Cancel(&C)";
        public static string SLang_All_00210044_11 = "Update file";
        public static string SLang_All_00210120_11 = "ms";
        public static string SLang_All_00210253_14 = "The machine code of the file does not match the printer. Send it anyway?";
        public static string SLang_All_00210342_11 = "Delay before reading the reply";
        public static string SLang_All_00210343_11 = "Range: {0} - {1}";
        public static string SLang_All_00210345_11 = "Default";
        public static string SLang_All_00210352_11 = "User defined";
    }
}
