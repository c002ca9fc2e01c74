using BRITETO;
using BRITETO.Printer;

namespace BRITETO.Printer
{
    public class GlobalCmnDalnerixType
    {
        /// <summary>
        /// Where the machine code stands in a firmware update file: from this byte on.
        /// </summary>
        public int GetBritetoFirmwareUpt_File_BritetoMachineCode_Pos()
        {
            return 16;
        }

        public int GetBritetoFirmwareUpt_File_BritetoMachineCode_Len()
        {
            return 8;
        }

        public int GetReadResponseInHead_Before_Delay_Min(string tmpfBritetoName)
        {
            return 0;
        }

        /// <summary>
        /// Models whose default delay is 10000 ms may wait up to a minute; the others 20000 ms.
        /// </summary>
        public int GetReadResponseInHead_Before_Delay_Max(string tmpfBritetoName)
        {
            return GlobalCmnVar.ContainsBritetoName(tmpfBritetoName, GlobalConst.FTN_DownloadFonts_ReadResponseInHead_Before_Delay_Def__01_0010Multiply1000) ? 60000 : 20000;
        }
    }

    public class CmdCrcA
    {
        /// <summary>
        /// Static field, not const, so callers read it at run time.
        /// </summary>
        public static uint CmdCrcCrc32 = 896963873;
    }
}
