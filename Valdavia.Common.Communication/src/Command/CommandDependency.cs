using System.Collections.Generic;
using System.Linq;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Command
{
    /// <summary>
    /// The device and the lowest firmware that a table entry is for.
    /// </summary>
    public class CommandDependency
    {
        private readonly EDeviceId _deviceId;
        private readonly FirmwareVersion _firmwareVersion;

        public CommandDependency(EDeviceId deviceId, FirmwareVersion firmwareVersion)
        {
            _deviceId = deviceId;
            _firmwareVersion = firmwareVersion;
        }

        /// <summary>
        /// The one matching rule of command sets and adapter tables: the value of the first entry in
        /// order whose device is the one asked for (EDeviceId.None asks for any device) and whose
        /// firmware is not above the one asked for; the default when none matches.
        /// </summary>
        public static TValue Find<TValue>(IEnumerable<KeyValuePair<CommandDependency, TValue>> table, EDeviceId deviceId, FirmwareVersion firmwareVersion)
        {
            return table.FirstOrDefault(entry => (deviceId == EDeviceId.None || entry.Key._deviceId == deviceId)
                                                 && entry.Key._firmwareVersion <= firmwareVersion).Value;
        }
    }
}
