namespace BRITETO.Printer
{
    /// <summary>
    /// The printer of every supported model.
    /// </summary>
    public class Standard : BasePrinter
    {
        public static string[] SupportPrinterList = new string[] { "P-100", "P-200", "P-300", "P-400", "P-500", "P-600" };

        public Standard(string printerModel)
            : base(printerModel)
        {
        }
    }
}
