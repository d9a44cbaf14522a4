using System.Collections.Generic;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Command
{
    /// <summary>
    /// One command's variants by device and firmware, kept in the order they were added.
    /// </summary>
    public class CommandPairSet : Dictionary<CommandDependency, CommandPair>
    {
        public CommandPair this[EDeviceId deviceId, FirmwareVersion firmwareVersion] =>
            CommandDependency.Find(this, deviceId, firmwareVersion);
    }
}
