namespace BRITETO.Printer
{
    using System;
    using System.Text;

    /// <summary>
    /// Reads the printer's values with V1 getval.
    /// </summary>
    public class PrinterGDS
    {
        public const string PARA_get_mach = "\"mach\"";

        private BasePrinter printer;

        public PrinterGDS(BasePrinter p)
        {
            printer = p;
        }

        /// <summary>
        /// The value as text; empty when the printer does not answer or refuses the name.
        /// </summary>
        public string GetVal(string tmpfName)
        {
            try
            {
                byte[] value = printer.SendV1Command("getval " + tmpfName, null, 0);
                return value == null ? "" : Encoding.ASCII.GetString(value);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
