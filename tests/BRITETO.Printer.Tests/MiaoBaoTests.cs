using System.IO;
using System.Linq;
using BRITETO.Printer;
using Xunit;

namespace BRITETO.Printer.Tests
{
    public class MiaoBaoTests
    {
        [Theory]
        [InlineData(1024, 3000)]
        [InlineData(518, 1000)]
        public void McuUpdateSendsTheFileInFramesOfThePrinterLimit(int frameLimit, int length)
        {
            TestPrinter t = new TestPrinter();
            // 518 is not a power of two, and with 1000 bytes the last frame is shorter than the
            // limit.
            t.StandIn.FrameLimit = frameLimit;
            string file = TestPrinter.MakeFile(length);

            Assert.True(t.Printer.DownloadMiaoBao(file));
            Assert.Equal(File.ReadAllBytes(file), t.Stored()[0]);
        }

        /// <summary>
        /// Builds a 17-byte reply. It copies the request's first 12 bytes, sets byte 12 to 1 and
        /// puts the status in byte 16.
        /// </summary>
        private static byte[] Reply(byte[] request, byte status)
        {
            byte[] reply = new byte[17];
            System.Array.Copy(request, reply, 12);
            reply[12] = 1;
            reply[16] = status;
            return reply;
        }

        [Fact]
        public void DecodeRefusesAWrongMagicLengthCommandOrStatus()
        {
            Command_MiaoBao cmd = new Command_MiaoBao();
            string command;
            byte[] reply = Reply(cmd.Create_File_End(), 0);
            Assert.True(cmd.Decode_File_End(reply, out command));
            Assert.Equal("File_End", command);
            // A reply made for File_End must not decode as a File_Download reply.
            Assert.False(cmd.Decode_File_Download(reply, out command));
            // Any status other than 0 is refused.
            Assert.False(cmd.Decode_File_End(Reply(cmd.Create_File_End(), 1), out command));
            // A reply cut to 16 bytes lacks the status byte and is refused.
            Assert.False(cmd.Decode_File_End(reply.Take(16).ToArray(), out command));

            // Changing the first byte breaks the copied magic, which must also be refused.
            reply[0] = (byte)'X';
            Assert.False(cmd.Decode_File_End(reply, out command));
        }
    }
}
