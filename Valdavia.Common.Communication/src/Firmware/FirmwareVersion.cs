namespace Valdavia.Common.Communication.Firmware
{
    /// <summary>
    /// A device's firmware version; all three numbers count.
    /// </summary>
    public class FirmwareVersion : ThreePartVersion
    {
        public FirmwareVersion(byte first, byte second, byte third)
            : base(first, second, third, true)
        {
        }

        /// <summary>
        /// The lowest version, so that an entry for AllVersions matches any firmware.
        /// </summary>
        public static FirmwareVersion AllVersions { get; } = new FirmwareVersion(0, 0, 0);

        public static FirmwareVersion FromData(byte[] data, int offset)
        {
            return new FirmwareVersion(data[offset], data[offset + 1], data[offset + 2]);
        }

        public static FirmwareVersion FromString(string text)
        {
            var parts = ParseParts(text);
            return new FirmwareVersion(parts[0], parts[1], parts[2]);
        }
    }
}
