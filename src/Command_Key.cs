namespace BRITETO.Printer
{
    /// <summary>
    /// Sends the GlobalConstKeyDoVar keywords with V1 do.
    /// </summary>
    public class Command_Key
    {
        private BasePrinter printer;

        public Command_Key(BasePrinter p)
        {
            printer = p;
        }

        /// <summary>
        /// True when the printer answers that the keyword is done.
        /// </summary>
        public bool Do(string tmpfKeyword)
        {
            return printer.SendV1Command("do " + tmpfKeyword, null, 0) != null;
        }
    }
}
