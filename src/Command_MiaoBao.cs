using System;
using System.Collections.Generic;
using BRITETO.ProvideBase;

namespace BRITETO.Printer
{
    /// <summary>
    /// The frames of the MCU update: 'M' 'B', command(2), packet number(4), packet total(4),
    /// payload length(4), payload, checksum(2), the 16-bit sum of every byte before it. A reply is
    /// the request's 16-byte head and its payload, with no checksum: a 1-byte status, 0 for OK;
    /// the MaxLength reply carries the printer's frame limit(2) instead.
    /// </summary>
    public class Command_MiaoBao
    {
        public enum FileType : byte
        {
            MCU = 1
        }

        private enum Command : short
        {
            MaxLength = 1,
            File_Start = 2,
            File_Download = 3,
            File_End = 4,
            UpdateCMD = 5
        }

        private const int Overhead = 18;

        private const int ReplyHead = 16;

        /// <summary>
        /// Data bytes per File_Download frame: the printer's frame limit less the overhead.
        /// </summary>
        public int PacketSize = 1024 - Overhead;

        public byte[] Create_MaxLength()
        {
            return Create(Command.MaxLength, 0, 1, new byte[0]);
        }

        public byte[] Create_File_Start(FileType type, int length)
        {
            byte[] payload = new byte[5];
            payload[0] = (byte)type;
            ByteArrayUtility.Int32ToByteArray(length, payload, 1);
            return Create(Command.File_Start, 0, 1, payload);
        }

        /// <summary>
        /// The file in frames of PacketSize bytes, and one empty frame more when its length is an
        /// exact multiple of PacketSize.
        /// </summary>
        public List<byte[]> Create_File_Download(byte[] file)
        {
            List<byte[]> list = new List<byte[]>();
            int total = file.Length / PacketSize + 1;
            for (int i = 0; i < total; i++)
            {
                byte[] payload = new byte[Math.Min(PacketSize, file.Length - i * PacketSize)];
                Array.Copy(file, i * PacketSize, payload, 0, payload.Length);
                list.Add(Create(Command.File_Download, i, total, payload));
            }
            return list;
        }

        public byte[] Create_File_End()
        {
            return Create(Command.File_End, 0, 1, new byte[0]);
        }

        public byte[] Create_UpdateCMD()
        {
            return Create(Command.UpdateCMD, 0, 1, new byte[0]);
        }

        /// <summary>
        /// Takes the printer's frame limit into PacketSize.
        /// </summary>
        public bool Decode_MaxLength(byte[] bytes, out string command)
        {
            byte[] payload = Decode(bytes, Command.MaxLength, out command);
            if (payload == null || payload.Length != 2)
                return false;
            PacketSize = BitConverter.ToUInt16(payload, 0) - Overhead;
            return true;
        }

        public bool Decode_File_Start(byte[] bytes, out string command)
        {
            return IsOk(Decode(bytes, Command.File_Start, out command));
        }

        public bool Decode_File_Download(byte[] bytes, out string command)
        {
            return IsOk(Decode(bytes, Command.File_Download, out command));
        }

        public bool Decode_File_End(byte[] bytes, out string command)
        {
            return IsOk(Decode(bytes, Command.File_End, out command));
        }

        public bool Decode_UpdateCMD(byte[] bytes, out string command)
        {
            return IsOk(Decode(bytes, Command.UpdateCMD, out command));
        }

        private static byte[] Create(Command command, int packetNo, int packetTotal, byte[] payload)
        {
            byte[] frame = new byte[Overhead + payload.Length];
            frame[0] = (byte)'M';
            frame[1] = (byte)'B';
            ByteArrayUtility.ShortToByteArray((short)command, frame, 2);
            ByteArrayUtility.Int32ToByteArray(packetNo, frame, 4);
            ByteArrayUtility.Int32ToByteArray(packetTotal, frame, 8);
            ByteArrayUtility.Int32ToByteArray(payload.Length, frame, 12);
            payload.CopyTo(frame, 16);
            ByteArrayUtility.ShortToByteArray((short)Sum(frame, frame.Length - 2), frame, frame.Length - 2);
            return frame;
        }

        /// <summary>
        /// The payload of a reply of the expected command, or null when the magic, length or
        /// command does not fit. command is the decoded command's name.
        /// </summary>
        private static byte[] Decode(byte[] bytes, Command expected, out string command)
        {
            command = null;
            if (bytes.Length < ReplyHead || bytes[0] != 'M' || bytes[1] != 'B')
                return null;
            command = ((Command)BitConverter.ToInt16(bytes, 2)).ToString();
            int length = BitConverter.ToInt32(bytes, 12);
            if (length != bytes.Length - ReplyHead || command != expected.ToString())
                return null;
            byte[] payload = new byte[length];
            Array.Copy(bytes, 16, payload, 0, length);
            return payload;
        }

        private static bool IsOk(byte[] payload)
        {
            return payload != null && payload.Length == 1 && payload[0] == 0;
        }

        private static int Sum(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += bytes[i];
            return sum & 0xFFFF;
        }
    }
}
