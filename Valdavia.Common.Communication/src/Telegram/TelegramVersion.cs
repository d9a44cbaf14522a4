using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Telegram
{
    /// <summary>
    /// The version of a telegram format; the third number is printed but takes no part in equality,
    /// hash or order.
    /// </summary>
    public class TelegramVersion : ThreePartVersion
    {
        public TelegramVersion(byte first, byte second, byte third)
            : base(first, second, third, false)
        {
        }

        public static TelegramVersion FromData(byte[] data, int offset)
        {
            return new TelegramVersion(data[offset], data[offset + 1], data[offset + 2]);
        }

        public static TelegramVersion FromString(string text)
        {
            var parts = ParseParts(text);
            return new TelegramVersion(parts[0], parts[1], parts[2]);
        }
    }
}
