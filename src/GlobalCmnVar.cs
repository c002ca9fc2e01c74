namespace BRITETO.Printer
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    public class GlobalCmnVar
    {
        /// <summary>
        /// True when the list, written ",A,B,", holds the model name.
        /// </summary>
        public static bool ContainsBritetoName(string tmpfBritetoName, string tmpfList)
        {
            return tmpfList.Contains("," + tmpfBritetoName + ",");
        }

        public static string BytesToStr_ByAscii(byte[] tmpfBytes, int tmpfPos, int tmpfLen)
        {
            return Encoding.ASCII.GetString(tmpfBytes, tmpfPos, tmpfLen);
        }

        /// <summary>
        /// Asks the question with Yes and No; true for Yes.
        /// </summary>
        public static bool ShowDefQry(string tmpfQry)
        {
            return MessageBox.Show(tmpfQry, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void ZeroBytesMemory(ref byte[] tmpfBytes)
        {
            Array.Clear(tmpfBytes, 0, tmpfBytes.Length);
        }

        public static void TempLog(string tmpfStr)
        {
            System.Diagnostics.Trace.WriteLine(tmpfStr);
        }

        /// <summary>
        /// Milliseconds from one Environment.TickCount to a later one, across its wrap.
        /// </summary>
        public static int GetTickDiff(int tmpfBegin, int tmpfEnd)
        {
            return unchecked(tmpfEnd - tmpfBegin);
        }

        public static double GetDateTimeSpanSeconds(DateTime tmpfBegin, DateTime tmpfEnd)
        {
            return (tmpfEnd - tmpfBegin).TotalSeconds;
        }

        public static string StringFullReplace(string tmpfStr, string tmpfOld, string tmpfNew)
        {
            return tmpfStr.Replace(tmpfOld, tmpfNew);
        }
    }

    public class GlobalCmnDalnerixVar
    {
        public static GlobalCmnDalnerixType CurrBriteto = new GlobalCmnDalnerixType();

        /// <summary>
        /// Shows the commands window for the printer.
        /// </summary>
        public static void ShowFrmCommands(BasePrinter tmpfPrinter)
        {
            FrmCommands tmpfFrm = new FrmCommands(tmpfPrinter);
            tmpfFrm.ShowDialog();
            tmpfFrm.Dispose();
        }
    }

    public class PublicFunction
    {
        public static void delay(int tmpfMilliseconds)
        {
            System.Threading.Thread.Sleep(tmpfMilliseconds);
        }
    }
}
