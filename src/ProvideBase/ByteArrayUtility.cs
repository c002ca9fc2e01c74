namespace BRITETO.ProvideBase
{
    public class GlobalUtilityVar
    {
        /// <summary>
        /// Debug mode adds the local extra model list to the supported models.
        /// </summary>
        public static bool GIsDebug = false;
    }

    /// <summary>
    /// Writes numbers into byte arrays, low byte first.
    /// </summary>
    public class ByteArrayUtility
    {
        public static void Int32ToByteArray(long value, byte[] buffer, int offset)
        {
            for (int i = 0; i < 4; i++)
            {
                buffer[offset + i] = (byte)(value >> (8 * i));
            }
        }

        public static void ShortToByteArray(short value, byte[] buffer, int offset)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
        }
    }
}
