/*
 * Holds a device's kind and whether it has two channels, both set once at construction.
 */
namespace Valdavia.Common.Communication.Device.Type
{
    public class DeviceType
    {
        public DeviceType(EDeviceId id, bool isTwoChannelDevice)
        {
            Id = id;
            IsTwoChannelDevice = isTwoChannelDevice;
        }

        public EDeviceId Id { get; }

        public bool IsTwoChannelDevice { get; }
    }
}
