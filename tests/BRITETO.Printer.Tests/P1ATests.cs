/*
 * Tests the P1_A firmware routine on its own. The routine is given the test printer and its own
 * notice handler, sends a file and checks each reply. A good run stores the file and ends with
 * DownloadSuccessfully; a bad reply CRC makes it fail with an Error notice.
 */
using System.IO;
using BRITETO.Printer;
using Xunit;

namespace BRITETO.Printer.Tests
{
    public class P1ATests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void P1ASendsTheFileAndChecksEachReply(bool badCrc)
        {
            TestPrinter t = new TestPrinter();
            t.StandIn.P1ABadCrc = badCrc;
            string file = TestPrinter.MakeFile(2500);
            BritetoFirmware_DownStyle__01_P1_A routine = new BritetoFirmware_DownStyle__01_P1_A();
            routine.SetPrinter(t.Printer);
            // The routine takes its own notice hookup, separate from the printer's, so its events
            // reach the same list.
            routine.SetDownloadEvent(t.NoticeControl, e => t.Notices.Add(e.EventType));

            // The routine must succeed exactly when the CRC is good.
            Assert.Equal(!badCrc, routine.BasePrinter__BritetoFirmware_DownStyle__01_P1_A(file));
            if (badCrc)
                Assert.Contains(DownloadNoticeEventType.Error, t.Notices);
            else
            {
                Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
                Assert.Equal(DownloadNoticeEventType.DownloadSuccessfully, t.Notices[t.Notices.Count - 1]);
            }
        }
    }
}
