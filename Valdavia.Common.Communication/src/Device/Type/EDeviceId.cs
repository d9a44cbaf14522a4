namespace Valdavia.Common.Communication.Device.Type
{
    /// <summary>
    /// Device kinds; some stand under several names. None, asked for in a lookup, means any device.
    /// </summary>
    public enum EDeviceId
    {
        None,
        Upgrade,
        Device1,
        Device2,
        Device3,
        ASD532,
        ASD535,
        LegacyFireNotificationDevice = Device2,
        FireNotificationDevice = Device3,
        AsdTester = ASD532,
        Asd = ASD535,
    }
}
