using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BRITETO.Printer;
using Xunit;

namespace BRITETO.Printer.Tests
{
    public class RoutineTests
    {
        [Theory]
        [InlineData("3.1.0")]
        [InlineData("1.9.0")]
        public void OtaPacketsCarryTheFileInTheHeaderOfTheVersion(string version)
        {
            TestPrinter t = new TestPrinter();
            t.StandIn.Version = version;
            string file = TestPrinter.MakeFile(5000);

            Assert.True(t.Printer.DownloadFontsByEscCommand(file));
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
        }

        [Fact]
        public void RefusedOtaPacketEndsWithAnError()
        {
            TestPrinter t = new TestPrinter();
            // Packets are counted from 0, so the second packet is refused after the first
            // succeeds.
            t.StandIn.RefusePacket = 1;

            Assert.False(t.Printer.DownloadFontsByEscCommand(TestPrinter.MakeFile(5000)));
            // After the Error notice the port is still closed, and that is the last notice.
            Assert.Equal(DownloadNoticeEventType.Error, t.Notices[t.Notices.Count - 2]);
            Assert.Equal(DownloadNoticeEventType.ClosePort, t.Notices[t.Notices.Count - 1]);
        }

        [Fact]
        public void UpdateBinEntersOtaThenSendsTheFile()
        {
            TestPrinter t = new TestPrinter();
            string file = TestPrinter.MakeFile(3000);
            // Turns on the temporary pre-read delay and sets it to 200 before the answer to the
            // OTA keyword is read.
            t.Printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay_UseId(true);
            t.Printer.Set_Temp__Cmn_ReadResponseInHead_Before_Delay(200);

            Assert.True(t.Printer.Update_Bin(file));
            Assert.Equal(new[] { "\"bt_enter_ota\"" }, t.StandIn.Keywords);
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
        }

        [Fact]
        public void YModeSendsTheFileAfterDoDfu()
        {
            TestPrinter t = new TestPrinter();
            string file = TestPrinter.MakeFile(2500);

            Assert.True(t.Printer.YModeDFU(file));
            Assert.Equal(new[] { "\"dfu\"" }, t.StandIn.Keywords);
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
        }

        /// <summary>
        /// Builds one entry: a 76-byte header with the data length as a four-byte int in machine
        /// byte order at offset 4 and the ASCII name at offset 12, then the data. For 2500 bytes
        /// the entry is 2576 bytes long.
        /// </summary>
        private static byte[] Entry(string name, byte[] data)
        {
            byte[] entry = new byte[76 + data.Length];
            BitConverter.GetBytes(data.Length).CopyTo(entry, 4);
            Encoding.ASCII.GetBytes(name).CopyTo(entry, 12);
            data.CopyTo(entry, 76);
            return entry;
        }

        [Fact]
        public void GeneralDownloadStoresEachEntry()
        {
            TestPrinter t = new TestPrinter();
            // Different seeds give the two entries different contents, so their order can be
            // checked.
            byte[] first = File.ReadAllBytes(TestPrinter.MakeFile(2500, 2));
            byte[] second = File.ReadAllBytes(TestPrinter.MakeFile(1024, 3));
            string file = Path.GetTempFileName();
            List<byte> all = new List<byte>(Entry("first.bin", first));
            all.AddRange(Entry("second.bin", second));
            File.WriteAllBytes(file, all.ToArray());

            Assert.True(t.Printer.DownloadGeneral(file, 7));
            Assert.Equal(new[] { first, second }, t.Stored(2));
        }

        [Fact]
        public void TsplDownloadIsFoundInTheStoredList()
        {
            TestPrinter t = new TestPrinter();
            string file = TestPrinter.MakeFile(1500);

            Assert.True(t.Printer.DownloadFontsTSPL(file, "TTF"));
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
        }

        [Fact]
        public void RawTransferSendsTheFileAsItIs()
        {
            TestPrinter t = new TestPrinter();
            string file = TestPrinter.MakeFile(3000);

            Assert.True(t.Printer.ks6ie8xm3(file));
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
            // 3000 bytes must give exactly three CompleteOnePacket notices.
            Assert.Equal(3, t.Notices.FindAll(n => n == DownloadNoticeEventType.CompleteOnePacket).Count);
        }

        [Fact]
        public void MissingFileIsReportedWithoutTouchingThePort()
        {
            TestPrinter t = new TestPrinter();

            Assert.False(t.Printer.YModeDFU(Path.Combine(Path.GetTempPath(), "missing.bin")));
            Assert.Equal(new[] { DownloadNoticeEventType.Error }, t.Notices.ToArray());
        }
    }
}
