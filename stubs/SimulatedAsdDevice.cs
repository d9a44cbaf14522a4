// Stand-in: a simulated ASD 532 or ASD 535 behind IDeviceHandle, since a device is not rebuilt.
// It keeps what IsolationSet and WriteConfig.Clock write and answers IsolationGet and ReadConfig.Clock
// with it, answers FilterConfiguration and FilterState per channel with the bytes that its caller
// sets, records the last data sent, and answers with the result that its caller sets (Ok unless set),
// or, with Answers cleared, not at all.
using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Device;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.Communication.Telegram;

namespace Valdavia.Stubs
{
    public class SimulatedAsdDevice : IDeviceHandle
    {
        private byte[] _isolation = new byte[2];
        private byte[] _clock = new byte[0];

        public SimulatedAsdDevice(EDeviceId deviceId, int channelCount, FirmwareVersion firmwareVersion)
        {
            DeviceType = new DeviceType(deviceId, channelCount > 1);
            FirmwareVersion = firmwareVersion;
            FilterConfiguration = new byte[channelCount][];
            FilterState = new byte[channelCount][];
        }

        public DeviceType DeviceType { get; }

        public FirmwareVersion FirmwareVersion { get; }

        /// <summary>
        /// The answers to ReadConfig.FilterConfiguration and DataRequest.FilterState, by channel.
        /// </summary>
        public byte[][] FilterConfiguration { get; }

        public byte[][] FilterState { get; }

        /// <summary>
        /// The data of the last command sent; null until one is sent.
        /// </summary>
        public byte[] LastData { get; private set; }

        public EResultId Result { get; set; } = EResultId.Ok;

        /// <summary>
        /// When false, the device answers no command, as one that is not connected.
        /// </summary>
        public bool Answers { get; set; } = true;

        public TelegramResponse Send(CommandPairSet command, byte[] data = null, bool validate = false)
        {
            // A command with no variant for this device and firmware gets no answer.
            if (!Answers || command[DeviceType.Id, FirmwareVersion] == null)
            {
                return null;
            }

            LastData = data ?? new byte[0];
            var answer = new byte[0];
            if (command == Cmd.Service.IsolationSet && Result == EResultId.Ok)
            {
                _isolation = data;
            }
            else if (command == Cmd.WriteConfig.Clock && Result == EResultId.Ok)
            {
                _clock = data;
            }
            else if (command == Cmd.Service.IsolationGet)
            {
                answer = _isolation;
            }
            else if (command == Cmd.ReadConfig.Clock)
            {
                answer = _clock;
            }
            else if (command == Cmd.ReadConfig.FilterConfiguration)
            {
                answer = FilterConfiguration[data[0]];
            }
            else if (command == Cmd.DataRequest.FilterState)
            {
                answer = FilterState[data[0]];
            }

            var response = new TelegramResponse(answer, Result);
            if (validate)
            {
                response.Validate(true);
            }
            return response;
        }
    }
}
