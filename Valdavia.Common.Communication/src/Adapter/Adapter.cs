using System.Collections.Generic;
using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Device;

namespace Valdavia.Common.Communication.Adapter
{
    public static class Adapter
    {
        /// <summary>
        /// The delegate of the first entry that matches the handle's device and firmware, by the rule
        /// of CommandDependency.Find; null when none matches.
        /// </summary>
        public static TDelegate FindDelegate<TDelegate>(Dictionary<CommandDependency, TDelegate> table, IDeviceHandle deviceHandle)
        {
            return CommandDependency.Find(table, deviceHandle.DeviceType.Id, deviceHandle.FirmwareVersion);
        }
    }
}
