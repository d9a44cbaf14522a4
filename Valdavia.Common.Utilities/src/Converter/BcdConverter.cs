namespace Valdavia.Common.Utilities.Converter
{
    /// <summary>
    /// Binary coded decimal: two decimal digits a byte, the tens in the high nibble.
    /// </summary>
    public static class BcdConverter
    {
        /// <summary>
        /// 45 gives 0x45; the value must lie in 0..99.
        /// </summary>
        public static byte ConvertToBcd(int value)
        {
            return (byte)(value / 10 << 4 | value % 10);
        }

        /// <summary>
        /// Reads BCD bytes, least significant first: { 0x34, 0x12 } gives 1234.
        /// </summary>
        public static int ConvertFromLittleEndian(byte[] data)
        {
            var result = 0;
            for (var i = data.Length - 1; i >= 0; i--)
            {
                result = result * 100 + (data[i] >> 4) * 10 + (data[i] & 0x0F);
            }
            return result;
        }
    }
}
