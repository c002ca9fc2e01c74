using BRITETO;
using BRITETO.Printer;

namespace BRITETO.Printer
{
    public class GlobalCmnDalnerixType
    {
    }

    public class CmdCrcA
    {
        /// <summary>
        /// Static field, not const, so callers read it at run time.
        /// </summary>
        public static uint CmdCrcCrc32 = 896963873;
    }
}
