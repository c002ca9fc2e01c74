/*
 * Holds two empty message strings and an initializer that returns immediately.
 */
namespace BRITETO.Printer
{
    public class GlobalLang_MyResources
    {
        // Methods
        public static void InitLanguage_MyResources()
        {
            return;
        }

        // Fields
        public static string HeadLength = "";
        public static string ReciveDataError = "";
    }
}
