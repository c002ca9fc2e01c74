using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRITETO.Printer;
using BRITETO.ProvideBase;
using Xunit;

namespace BRITETO.Printer.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Searches public members as well as non-public ones, so a field is found whatever its
        /// access.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        private static void Call(object owner, string name)
        {
            // Calls a handler with the form itself as sender and empty event args, as a click
            // would.
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        [Fact]
        public void StartGivesTheMainWindowThePrinterOfAppConfig()
        {
            using (FormTestMain form = Program.CreateMainForm())
            {
                BasePrinter printer = (BasePrinter)Field(form, "M_Printer");
                Assert.Equal(ConfigurationManager.AppSettings["PrinterModel"], printer.ModelName);
                Assert.NotNull(Field(form, "M_CommandKey"));
            }
        }

        [Fact]
        public void CommandsWindowSendsTheChosenKeywordAndShowsTheAnswer()
        {
            TestPrinter t = new TestPrinter();
            using (FrmCommands form = new FrmCommands(t.Printer))
            {
                ListBox list = (ListBox)Field(form, "lstKeywords");
                // One list item for each public field of GlobalConstKeyDoVar.
                Assert.Equal(typeof(GlobalConstKeyDoVar).GetFields().Length, list.Items.Count);
                // With nothing selected, a click must send no keyword.
                Call(form, "btnSend_Click");
                Assert.Empty(t.StandIn.Keywords);

                list.SelectedIndex = list.Items.IndexOf(GlobalConstKeyDoVar.CV_DK_DO_reset_printer);
                Call(form, "btnSend_Click");
                Assert.Equal(new[] { "\"reset_printer\"" }, t.StandIn.Keywords);
                Assert.StartsWith("Done", ((Label)Field(form, "lblAnswer")).Text);
            }
        }

        [Fact]
        public void TestWindowMakesThePickedModelAndListsTheImages()
        {
            TestPrinter t = new TestPrinter();
            using (FormTestDll form = new FormTestDll())
            {
                form.SetPrinter(t.Printer);
                ComboBox models = (ComboBox)Field(form, "cboPrinterModel");
                // The combo box has one item per supported model, and picking one replaces
                // M_Printer with that model.
                Assert.Equal(Standard.SupportPrinterList.Length, models.Items.Count);
                models.SelectedItem = "P-200";
                Assert.Equal("P-200", ((BasePrinter)Field(form, "M_Printer")).ModelName);

                Call(form, "btnImages_Click");
                Assert.Equal(new object[] { "A1", "B2", "C3" }, ((ListBox)Field(form, "lstImages")).Items.Cast<object>());
            }
        }

        [Fact]
        public void UserDefinedWindowTakesItsTitle()
        {
            using (FormMain_UserDefinedA form = new FormMain_UserDefinedA(new Standard("P-100")))
            {
                Assert.Equal(GlobalLangVar.SLang_All_00210352_11, form.Text);
            }
        }

        [Fact]
        public void DebugModeAddsTheExtraModelsOfTheLocalFile()
        {
            string extra = @"C:\xx20190807083000\briteto20190807083000_txt";
            // Outside debug mode the supported list is the same array instance, not a copy.
            Assert.Same(Standard.SupportPrinterList, PrinterUtility.GetSupportPrinterList());
            // The line starting with a semicolon must not become a model; only P-900 is added,
            // after the standard models.
            File.WriteAllLines(extra, new[] { ";skipped", "P-900" });
            // GIsDebug is global, so finally clears it and deletes the file; tests run one at a
            // time, so no other test sees it set.
            GlobalUtilityVar.GIsDebug = true;
            try
            {
                Assert.Equal(Standard.SupportPrinterList.Concat(new[] { "P-900" }), PrinterUtility.GetSupportPrinterList());
            }
            finally
            {
                GlobalUtilityVar.GIsDebug = false;
                File.Delete(extra);
            }
        }
    }
}
