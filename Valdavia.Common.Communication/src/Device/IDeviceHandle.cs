using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.Communication.Telegram;

namespace Valdavia.Common.Communication.Device
{
    /// <summary>
    /// A connected device that commands are sent to.
    /// </summary>
    public interface IDeviceHandle
    {
        DeviceType DeviceType { get; }

        FirmwareVersion FirmwareVersion { get; }

        /// <summary>
        /// Sends the variant of the command for this device and firmware, with the data, and returns
        /// the reply, or null when none comes. With validate, the reply is validated here and a bad
        /// result throws TelegramResultException; without it, the caller checks the reply.
        /// </summary>
        TelegramResponse Send(CommandPairSet command, byte[] data = null, bool validate = false);

        TelegramResponse Send(CommandPairSet command, byte data) => Send(command, new[] { data });

        TelegramResponse Send(CommandPairSet command, bool validate) => Send(command, null, validate);
    }
}
