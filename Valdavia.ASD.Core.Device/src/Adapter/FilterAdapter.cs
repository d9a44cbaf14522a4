/*
 * Reads per-channel filter configuration and state from a device, and starts or finishes a filter
 * replacement on one channel. The implementation for each device is chosen through lookup tables
 * that the static constructor fills once. Each public method passes the handle to
 * Adapter.FindDelegate and calls the delegate it returns. Asd and AsdTester both map to the same
 * Asd routines for all firmware versions, so one implementation serves every registered device.
 */
#region

using System.Collections.Generic;
using Valdavia.ASD.Core.Device.Data;
using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Device;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Exceptions;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.Communication.Telegram;
using Valdavia.Common.Utilities.Helper;

#endregion

namespace Valdavia.ASD.Core.Device.Adapter
{
    /// <summary>
    /// All members are static, so callers use the class without creating an instance.
    /// </summary>
    public class FilterAdapter
    {
        private delegate FilterDataDto ReadDelegate(IDeviceHandle deviceHandle);

        private delegate bool StartReplacementDelegate(IDeviceHandle deviceHandle, int channelNumber);

        private delegate bool FinishReplacementDelegate(IDeviceHandle deviceHandle, int channelNumber);

        /// <summary>
        /// Fills the three lookup tables before any public method runs. A device type missing from
        /// a table leaves nothing to call; when the lookup yields null, Read returns null and the
        /// replacement methods return false.
        /// </summary>
        static FilterAdapter()
        {
            ReadDelegates = new Dictionary<CommandDependency, ReadDelegate>
                {
                    {new CommandDependency(EDeviceId.AsdTester, FirmwareVersion.AllVersions), ReadFilterAsd},
                    {new CommandDependency(EDeviceId.Asd, FirmwareVersion.AllVersions), ReadFilterAsd}
                };
            StartReplacementDelegates = new Dictionary<CommandDependency, StartReplacementDelegate>
                {
                    {new CommandDependency(EDeviceId.AsdTester, FirmwareVersion.AllVersions), StartReplacementAsd},
                    {new CommandDependency(EDeviceId.Asd, FirmwareVersion.AllVersions), StartReplacementAsd}
                };
            FinishReplacementDelegates = new Dictionary<CommandDependency, FinishReplacementDelegate>
                {
                    {new CommandDependency(EDeviceId.AsdTester, FirmwareVersion.AllVersions), FinishReplacementAsd},
                    {new CommandDependency(EDeviceId.Asd, FirmwareVersion.AllVersions), FinishReplacementAsd}
                };
        }

        /// <summary>
        /// Channel 0 is always read, and channel 1 only on two-channel devices, so the DTO gets one
        /// or two channels. A failed channel read yields null, and that null is still passed to
        /// AddChannel.
        /// </summary>
        private static FilterDataDto ReadFilterAsd(IDeviceHandle deviceHandle)
        {
            var filterData = new FilterDataDto();
            filterData.AddChannel(ReadFilterChannelAsd(deviceHandle, 0));
            if (deviceHandle.DeviceType.IsTwoChannelDevice)
                filterData.AddChannel(ReadFilterChannelAsd(deviceHandle, 1));
            return filterData;
        }

        /// <summary>
        /// Sends two telegrams in order: the filter configuration, then the filter state. If either
        /// gets no reply, the channel result is null; when the first fails, the state request is
        /// never sent.
        /// </summary>
        private static FilterChannelDataDto ReadFilterChannelAsd(IDeviceHandle deviceHandle, int channelNumber)
        {
            var response = deviceHandle.Send(Cmd.ReadConfig.FilterConfiguration, (byte) channelNumber);
            if (response == null) return null;

            // The payload is copied before response is reassigned to the state reply, so
            // configData keeps the configuration bytes.
            var configData = new byte[response.Data.Length];
            System.Buffer.BlockCopy(response.Data, 0, configData, 0, response.Data.Length);
            response = deviceHandle.Send(Cmd.DataRequest.FilterState, (byte) channelNumber);
            if (response == null) return null;

            var stateData = new byte[response.Data.Length];
            System.Buffer.BlockCopy(response.Data, 0, stateData, 0, response.Data.Length);
            // Operating life is a big-endian 16-bit value in bytes 6 and 7. For example, 0x01 and
            // 0x2C give 256 + 44 = 300. The state reply needs at least 8 bytes, or these reads
            // throw.
            var operatingLife = stateData[6] << 8 | stateData[7];
            // BitConverter reads bytes 2 to 5 in host byte order, which is little-endian on usual
            // platforms, unlike the big-endian operating life above. The signed result goes to
            // DateTimeHelper.FromUnixTimestamp.
            var lastReplacementTimestampUnix = System.BitConverter.ToInt32(stateData, 2);

            // Any nonzero byte counts as true for the flags. Service life is configuration byte 2
            // taken as-is (0 to 255), so the configuration reply needs at least 3 bytes.
            return new FilterChannelDataDto
                {
                    Number = channelNumber,
                    IsActivated = configData[1] != 0,
                    FilterReplacementIsActive = stateData[1] != 0,
                    ServiceLife = configData[2],
                    LastReplacementTimestamp = DateTimeHelper.FromUnixTimestamp(lastReplacementTimestampUnix),
                    OperatingLife = operatingLife
                };
        }

        /// <summary>
        /// The channel number is cast to byte, so it wraps in the default unchecked context (256
        /// becomes 0). A Nok result throws with the start-failure strings. Any other result is
        /// validated and IsValid is returned; false is returned when no reply arrived.
        /// </summary>
        private static bool StartReplacementAsd(IDeviceHandle deviceHandle, int channelNumber)
        {
            var data = new byte[] { (byte) channelNumber };
            var response = deviceHandle.Send(Cmd.Service.StartFilterReplacement, data);
            if (response != null)
            {
                if (response.Result == EResultId.Nok)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_START_FILTER_REPLACEMENT_FAILED,
                                                      CoreStrings.CONFIG_START_FILTER_REPLACEMENT_FAILED_RX_LOGIC +
                                                      ".");
                }
                response.Validate();  
            }
            return response != null && response.IsValid;
        }

        /// <summary>
        /// Works the same way as StartReplacementAsd, but with the stop command and the
        /// finish-failure strings.
        /// </summary>
        private static bool FinishReplacementAsd(IDeviceHandle deviceHandle, int channelNumber)
        {
            var data = new byte[] { (byte)channelNumber };
            var response = deviceHandle.Send(Cmd.Service.StopFilterReplacement, data);
            if (response != null)
            {
                if (response.Result == EResultId.Nok)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_FINISH_FILTER_REPLACEMENT_FAILED,
                                                      CoreStrings.CONFIG_FINISH_FILTER_REPLACEMENT_FAILED_RX_LOGIC +
                                                      ".");
                }
                response.Validate();
            }
            return response != null && response.IsValid;
        }

        private static Dictionary<CommandDependency, ReadDelegate> ReadDelegates { get; }

        /// <summary>
        /// Returns null both when no delegate matches the handle and when the device read itself
        /// returns null.
        /// </summary>
        public static FilterDataDto Read(IDeviceHandle deviceHandle)
        {
            var readDelegate = Common.Communication.Adapter.Adapter.FindDelegate(ReadDelegates, deviceHandle);
            return readDelegate?.Invoke(deviceHandle);
        }

        private static Dictionary<CommandDependency, StartReplacementDelegate> StartReplacementDelegates { get; }

        /// <summary>
        /// False covers both an unsupported device and a missing or invalid reply; a Nok reply
        /// surfaces as TelegramResultException instead.
        /// </summary>
        public static bool StartReplacement(IDeviceHandle deviceHandle, int channelNumber)
        {
            var replacementDelegate = Common.Communication.Adapter.Adapter.FindDelegate(StartReplacementDelegates, deviceHandle);
            return replacementDelegate != null && replacementDelegate.Invoke(deviceHandle, channelNumber);
        }

        private static Dictionary<CommandDependency, FinishReplacementDelegate> FinishReplacementDelegates { get; }

        public static bool FinishReplacement(IDeviceHandle deviceHandle, int channelNumber)
        {
            var replacementDelegate = Common.Communication.Adapter.Adapter.FindDelegate(FinishReplacementDelegates, deviceHandle);
            return replacementDelegate != null && replacementDelegate.Invoke(deviceHandle, channelNumber);
        }
    }
}
