using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BRITETO.Printer;
using PrinterStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRITETO.Printer.Tests
{
    /// <summary>
    /// One stand-in on the tests' PrinterPort, set back to its defaults for each printer, and
    /// printers whose notices are recorded.
    /// </summary>
    public class TestPrinter
    {
        private static StandIn shared;
        public readonly StandIn StandIn;
        public readonly Standard Printer;
        public readonly List<DownloadNoticeEventType> Notices = new List<DownloadNoticeEventType>();
        public readonly Control NoticeControl = new Control();
        private readonly int storedBefore;

        public TestPrinter(string model = "P-300")
        {
            if (shared == null)
            {
                shared = new StandIn();
                shared.Port = 9117;
                shared.Folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
                shared.Start();
            }
            // The stand-in serves one connection at a time: once an empty one is served, the last
            // printer's connection has ended and what it sent is stored.
            using (TcpClient idle = new TcpClient("127.0.0.1", shared.Port))
            {
                idle.Client.Shutdown(SocketShutdown.Send);
                idle.GetStream().ReadByte();
            }
            StandIn fresh = new StandIn();
            foreach (System.Reflection.FieldInfo field in typeof(StandIn).GetFields())
            {
                if (!field.IsInitOnly && field.Name != "Port" && field.Name != "Folder")
                    field.SetValue(shared, field.GetValue(fresh));
            }
            StandIn = shared;
            lock (StandIn.Keywords) StandIn.Keywords.Clear();
            lock (StandIn.Stored) storedBefore = StandIn.Stored.Count;
            Printer = new Standard(model);
            IntPtr handle = NoticeControl.Handle;
            Printer.SetDownloadEvent(NoticeControl, e => Notices.Add(e.EventType));
        }

        public static string MakeFile(int length, int seed = 1)
        {
            byte[] data = new byte[length];
            new Random(seed).NextBytes(data);
            if (length > 0)
                data[0] = 0xA5;
            string path = Path.Combine(Path.GetTempPath(), "send-" + Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// The files the stand-in stored since this printer was made, once count of them are there.
        /// </summary>
        public List<byte[]> Stored(int count = 1)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (StandIn.Stored)
                {
                    if (StandIn.Stored.Count - storedBefore >= count)
                        return StandIn.Stored.GetRange(storedBefore, StandIn.Stored.Count - storedBefore).ConvertAll(File.ReadAllBytes);
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("the stand-in stored nothing");
        }
    }
}
