using Valdavia.Common.Communication.Command.CommandList;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Command
{
    /// <summary>
    /// The command lists of the ASD 532 and ASD 535. The devices' real codes are not in the files:
    /// each list has a code of its own (GetValue), each command a second byte of its own, and the last
    /// two bytes are 0.
    /// </summary>
    public static class Cmd
    {
        public static ServiceList Service { get; } = new ServiceList();
        public static ReadConfigList ReadConfig { get; } = new ReadConfigList();
        public static WriteConfigList WriteConfig { get; } = new WriteConfigList();
        public static DataRequestList DataRequest { get; } = new DataRequestList();

        public abstract class AsdCommandList : CommandListBase
        {
            /// <summary>
            /// A command with one entry for the ASD532 and one for the ASD535, for all firmware.
            /// </summary>
            protected static CommandPairSet AsdCommand(byte code, byte command) => new CommandPairSet
            {
                { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), new CommandPair(code, command, 0, 0) },
                { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), new CommandPair(code, command, 0, 0) },
            };
        }

        public class ServiceList : AsdCommandList
        {
            private const byte Code = 0x01;
            public override byte GetValue() => Code;
            public CommandPairSet IsolationGet { get; } = AsdCommand(Code, 0x01);
            public CommandPairSet IsolationSet { get; } = AsdCommand(Code, 0x02);
            public CommandPairSet StartFilterReplacement { get; } = AsdCommand(Code, 0x03);
            public CommandPairSet StopFilterReplacement { get; } = AsdCommand(Code, 0x04);
            public CommandPairSet RelaysTest { get; } = AsdCommand(Code, 0x05);
            public CommandPairSet InitialReset { get; } = AsdCommand(Code, 0x06);
            public CommandPairSet TriggerEvent { get; } = AsdCommand(Code, 0x07);
            public CommandPairSet RekTriggerEvent { get; } = AsdCommand(Code, 0x08);
        }

        public class ReadConfigList : AsdCommandList
        {
            private const byte Code = 0x02;
            public override byte GetValue() => Code;
            public CommandPairSet FilterConfiguration { get; } = AsdCommand(Code, 0x01);
            public CommandPairSet Clock { get; } = AsdCommand(Code, 0x02);
        }

        public class WriteConfigList : AsdCommandList
        {
            private const byte Code = 0x03;
            public override byte GetValue() => Code;
            public CommandPairSet Clock { get; } = AsdCommand(Code, 0x02);
        }

        public class DataRequestList : AsdCommandList
        {
            private const byte Code = 0x04;
            public override byte GetValue() => Code;
            public CommandPairSet FilterState { get; } = AsdCommand(Code, 0x01);
        }
    }
}
