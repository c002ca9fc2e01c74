namespace BRITETO.Printer
{
	using BRITETO.ProvideBase;

	/// <summary>
	/// The frames of the P1_A routine. Aa frame: 02, 01, payload length(2), payload, CRC(4), 03,
	/// the CRC being BasePrinter.crc32_GDL of the payload from CmdCrcA.CmdCrcCrc32. Ba payload:
	/// command(2), then its fields.
	/// </summary>
	public class BritetoOpRalrizaP1A
	{
		public const short MM_FILE_SET_LOAD_START = 1;
		public const short MM_FILE_SET_LOAD_DATA = 2;

		/// <summary>
		/// The Aa frame's head (4) and tail (5).
		/// </summary>
		public static int GetPartAaPrefLen__Ralriza()
		{
			return 9;
		}

		/// <summary>
		/// The Ba payload's command.
		/// </summary>
		public static int GetPartBaPrefLenOf__Ralriza()
		{
			return 2;
		}

		public static void SetPartAa__Ralriza__Head(ref byte[] tmpfPackage, byte[] tmpfPayload)
		{
			tmpfPackage[0] = 0x02;
			tmpfPackage[1] = 0x01;
			ByteArrayUtility.ShortToByteArray((short)tmpfPayload.Length, tmpfPackage, 2);
		}

		public static void SetPartAa__Ralriza__Tail(ref byte[] tmpfPackage, byte[] tmpfPayload)
		{
			uint tmpfCrc = BasePrinter.crc32_GDL(CmdCrcA.CmdCrcCrc32, tmpfPayload, (uint)tmpfPayload.Length);
			ByteArrayUtility.Int32ToByteArray(tmpfCrc, tmpfPackage, 4 + tmpfPayload.Length);
			tmpfPackage[8 + tmpfPayload.Length] = 0x03;
		}

		/// <summary>
		/// The start command; the rest of the payload stays zero.
		/// </summary>
		public static void GetPartBa__Ralriza__MM_FILE_SET_LOAD_START(ref byte[] tmpfPayload)
		{
			ByteArrayUtility.ShortToByteArray(MM_FILE_SET_LOAD_START, tmpfPayload, 0);
		}

		/// <summary>
		/// The data command, the packet number(4), then count bytes of data from offset.
		/// </summary>
		public static void GetPartBa__Ralriza__MM_FILE_SET_LOAD_DATA(ref byte[] tmpfPayload, byte[] tmpfData, int tmpfOffset, int tmpfCount, int tmpfPackageNo)
		{
			ByteArrayUtility.ShortToByteArray(MM_FILE_SET_LOAD_DATA, tmpfPayload, 0);
			ByteArrayUtility.Int32ToByteArray(tmpfPackageNo, tmpfPayload, 2);
			System.Array.Copy(tmpfData, tmpfOffset, tmpfPayload, 6, tmpfCount);
		}
	}
}
