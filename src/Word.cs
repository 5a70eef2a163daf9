namespace Calman
{
    /// <summary>
    /// Modbus register data: each register arrives as two bytes, high byte first.
    /// </summary>
    public static class Word
    {
        public static ushort[] ByteToUInt16(byte[] bytes)
        {
            ushort[] words = new ushort[bytes.Length / 2];
            for (int i = 0; i < words.Length; i++)
            {
                words[i] = (ushort)((bytes[2 * i] << 8) | bytes[2 * i + 1]);
            }
            return words;
        }
    }
}
