/*
 * Builds a fixed command list for tests on top of CommandListBase. Its constructor fills three
 * CommandPairSets, each mapping a device and firmware-version dependency to a CommandPair. Every
 * pair shares the same first argument, and within a set only the last argument differs, so the
 * pair a lookup returns shows which entry was picked.
 */
using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Command.CommandList;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Test.Command
{
    internal class CommandListTest : CommandListBase
    {
        /// <summary>
        /// Used as the first argument of every CommandPair and returned by GetValue, so the two
        /// always agree.
        /// </summary>
        public const byte Value = 99;

        public CommandListTest()
        {
            // One entry per device, all with FirmwareVersion.AllVersions; the last arguments are
            // 6, 7 and 8.
            CommandA = new CommandPairSet
            {
                {
                    new CommandDependency(EDeviceId.Device2, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 0, 5, 6)
                },
                {
                    new CommandDependency(EDeviceId.Device3, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 0, 5, 7)
                },
                {
                    new CommandDependency(EDeviceId.Device1, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 0, 5, 8)
                },
            };

            // All four entries target EDeviceId.Upgrade, listed by version 1.6.0, 1.4.0, 1.2.0,
            // then AllVersions, with last arguments 6 to 9.
            CommandB = new CommandPairSet
            {
                {
                    new CommandDependency(EDeviceId.Upgrade, new FirmwareVersion(1,6,0)),
                    new CommandPair(Value, 1, 5, 6)
                },
                {
                    new CommandDependency(EDeviceId.Upgrade, new FirmwareVersion(1,4,0)),
                    new CommandPair(Value, 1, 5, 7)
                },
                {
                    new CommandDependency(EDeviceId.Upgrade, new FirmwareVersion(1,2,0)),
                    new CommandPair(Value, 1, 5, 8)
                },
                {
                    new CommandDependency(EDeviceId.Upgrade, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 1, 5, 9)
                },
            };

            // Device2 and Device3 each have one entry for a specific version (1.6.0 and 1.5.0) and
            // one for AllVersions.
            CommandC = new CommandPairSet
            {
                {
                    new CommandDependency(EDeviceId.Device2, new FirmwareVersion(1,6,0)),
                    new CommandPair(Value, 2, 5, 6)
                },
                {
                    new CommandDependency(EDeviceId.Device2, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 2, 5, 7)
                },
                {
                    new CommandDependency(EDeviceId.Device3, new FirmwareVersion(1,5,0)),
                    new CommandPair(Value, 2, 5, 8)
                },
                {
                    new CommandDependency(EDeviceId.Device3, FirmwareVersion.AllVersions),
                    new CommandPair(Value, 2, 5, 9)
                },
            };
        }

        public CommandPairSet CommandA { get; }
        public CommandPairSet CommandB { get; }
        public CommandPairSet CommandC { get; }

        public override byte GetValue()
        {
            return Value;
        }
    }
}
