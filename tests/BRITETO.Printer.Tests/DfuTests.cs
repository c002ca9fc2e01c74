using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BRITETO.Printer;
using BRITETO.Printer.Settings;
using Xunit;

namespace BRITETO.Printer.Tests
{
    public class DfuTests
    {
        [Theory]
        [InlineData("P-300", 5000)]
        [InlineData("P-200", 1024)]
        public void DfuSendsTheFileInPacketsOfTheModel(string model, int length)
        {
            TestPrinter t = new TestPrinter(model);
            // P-200 gets 512-byte packets and P-300 2048-byte ones, so neither file fits in one
            // packet: 5000 bytes exceed two 2048-byte packets, and 1024 bytes are two 512-byte
            // packets.
            t.StandIn.DfuPacketSize = model == "P-200" ? 512 : 2048;
            string file = TestPrinter.MakeFile(length);

            Assert.True(t.Printer.DFUUpdata(file));
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
            Assert.Equal(DownloadNoticeEventType.Completed, t.Notices[t.Notices.Count - 1]);
        }

        /// <summary>
        /// The first case gives no handshake answer and refuses no packet (-1). The second answers
        /// the handshake but refuses packet 0, the first one.
        /// </summary>
        [Theory]
        [InlineData(false, -1)]
        [InlineData(true, 0)]
        public void DfuWithoutHandshakeAnswerOrWithARefusedPacketReportsAnError(bool handshake, int refusedPacket)
        {
            TestPrinter t = new TestPrinter();
            t.StandIn.AnswerDfuHandshake = handshake;
            t.StandIn.RefusePacket = refusedPacket;

            Assert.False(t.Printer.DFUUpdata(TestPrinter.MakeFile(5000)));
            Assert.Contains(DownloadNoticeEventType.Error, t.Notices);
            // Either failure must come before any packet is acknowledged.
            Assert.DoesNotContain(DownloadNoticeEventType.CompleteOnePacket, t.Notices);
        }

        /// <summary>
        /// Writes the ASCII code from offset 16 into a zero-filled file of the given length. With
        /// length 24 the eight-character code ends exactly at the file's end.
        /// </summary>
        private static string FileWithMachineCode(string code, int length)
        {
            byte[] data = new byte[length];
            Encoding.ASCII.GetBytes(code).CopyTo(data, 16);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void MachineCodeCheckComparesTheFileWithThePrinter()
        {
            new TestPrinter();
            using (uscDFUUpdata control = new uscDFUUpdata())
            {
                string tip = "";
                control.SetPrinter(new Standard("P-100"));
                Assert.True(control.CheckBritetoMachineCode(FileWithMachineCode("P100MC01", 64), ref tip));
                Assert.False(control.CheckBritetoMachineCode(FileWithMachineCode("P999MC01", 64), ref tip));
                // The 24-byte file holds the whole correct code but is still refused, so a file
                // this short fails the check whatever its code.
                Assert.False(control.CheckBritetoMachineCode(FileWithMachineCode("P100MC01", 24), ref tip));

                control.SetPrinter(new Standard("P-300"));
                // For P-300 a code that does not match is accepted, so the comparison does not
                // hold this model back.
                Assert.True(control.CheckBritetoMachineCode(FileWithMachineCode("P999MC01", 64), ref tip));
            }
        }

        [Fact]
        public void DelayFieldShowsTheModelDefaultAndIsClamped()
        {
            using (uscDFUUpdata control = new uscDFUUpdata())
            {
                control.SetPrinter(new Standard("P-100"));
                // The text box is private, so reflection reads it; P-100 must show 10000.
                TextBox delay = (TextBox)typeof(uscDFUUpdata).GetField("txtReadResponseInHead_Before_Delay", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                Assert.Equal("10000", delay.Text);
                delay.Text = "999999";
                // The Validated handler is called directly because no focus change happens in a
                // test; 999999 must come back as 60000.
                typeof(uscDFUUpdata).GetMethod("txtReadResponseInHead_Before_Delay_Validated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { delay, EventArgs.Empty });
                Assert.Equal("60000", delay.Text);
            }
        }
    }
}
