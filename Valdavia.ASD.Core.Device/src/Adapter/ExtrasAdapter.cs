/*
 * Translates device-neutral requests (clock read and write, relay test, initial reset, event and
 * REK event triggering) into command telegrams for ASD532 and ASD535 devices. Each operation keeps
 * a static dictionary that maps a CommandDependency (device id plus firmware version) to a
 * device-specific private method. The public entry point asks Adapter.FindDelegate for the entry
 * matching the handle and invokes it. When no entry matches, the entry point sends nothing and
 * returns null or false where it has a result. The device methods pack DTO flags or time fields
 * into byte parameters and send them through IDeviceHandle.Send; several then turn particular
 * negative result codes into TelegramResultException before calling Validate on the response.
 */
using System;
using System.Collections.Generic;
using Valdavia.ASD.Core.Device.Data;
using Valdavia.Common.Communication.Command;
using Valdavia.Common.Communication.Device;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.Communication.Telegram;
using Valdavia.Common.Communication.Exceptions;
using Valdavia.Common.Utilities.Extension;
using Valdavia.Common.Utilities.Converter;

namespace Valdavia.ASD.Core.Device.Adapter {
    using Valdavia.Common.Communication.Adapter;

    /// <summary>
    /// Holds no mutable state; the only static data are the delegate tables, which are built once
    /// when the type is initialised.
    /// </summary>
    public static class ExtrasAdapter
    {
        #region Read clock
        private delegate TimeDataDto ReadTimeDelegate(IDeviceHandle deviceHandle);
        /// <summary>
        /// Both ASD types are registered for every firmware version. A device of any other type
        /// gets no entry, so ReadTime returns null for it.
        /// </summary>
        private static Dictionary<CommandDependency, ReadTimeDelegate> ReadTimeDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), ReadTimeAsd532 },
            { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), ReadTimeAsd535 },
        };

        /// <summary>
        /// Returns null when Send gives no response. Otherwise the first four payload bytes are
        /// read as an Int32 in BitConverter's platform byte order and passed to TimeDataDto's int
        /// constructor, which converts them with DateTimeHelper.FromUnixTimestamp.
        /// </summary>
        private static TimeDataDto? ReadTimeAsd532(IDeviceHandle deviceHandle)
        {
            var response = deviceHandle.Send(Cmd.ReadConfig.Clock, true);
            if (response == null)
            {
                return null;
            }

            return new TimeDataDto(BitConverter.ToInt32(response.Data, 0));
        }

        private static TimeDataDto? ReadTimeAsd535(IDeviceHandle deviceHandle)
        {
            var response = deviceHandle.Send(Cmd.ReadConfig.Clock, true);
            if (response == null)
            {
                return null;
            }

            var data = response.Data;

            // Each payload byte holds one BCD field: 0 seconds, 1 minutes, 2 hours, 3 day, 5 month
            // and 6 two-digit year. Index 4, which WriteTimeAsd535 fills with the day of week, is
            // skipped. For example, a year byte that decodes to 24 becomes 2024. A payload shorter
            // than seven bytes makes the indexing throw, and an out-of-range field makes the
            // DateTime constructor throw.
            return new TimeDataDto(new DateTime(
                BcdConverter.ConvertFromLittleEndian(new[] { data[6] }) + 2000,
                BcdConverter.ConvertFromLittleEndian(new[] { data[5] }),
                BcdConverter.ConvertFromLittleEndian(new[] { data[3] }),
                BcdConverter.ConvertFromLittleEndian(new[] { data[2] }),
                BcdConverter.ConvertFromLittleEndian(new[] { data[1] }),
                BcdConverter.ConvertFromLittleEndian(new[] { data[0] })));
        }

        public static TimeDataDto? ReadTime(IDeviceHandle deviceHandle)
        {
            // A missing delegate and a missing device response both end in null, so callers cannot
            // tell the two apart.
            return Adapter.FindDelegate(ReadTimeDelegates, deviceHandle)?.Invoke(deviceHandle);
        }
        #endregion

        #region Write clock
        private delegate void WriteTimeDelegate(IDeviceHandle deviceHandle, TimeDataDto timeData);
        private static Dictionary<CommandDependency, WriteTimeDelegate> WriteTimeDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), WriteTimeAsd532 },
            { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), WriteTimeAsd535 },
        };

        private static void WriteTimeAsd532(IDeviceHandle deviceHandle, TimeDataDto timeData)
        {
            // Byte order follows the platform through BitConverter.GetBytes, matching the
            // BitConverter read in ReadTimeAsd532.
            var param = BitConverter.GetBytes(timeData.Timestamp.ToUnixTimestamp());
            var response = deviceHandle.Send(Cmd.WriteConfig.Clock, param, false);

            if (response != null)
            {
                // LOGIC_NOK is reported with its own clock-sync message before the general
                // Validate runs. A null response is accepted without any error.
                if (response.Result == EResultId.LOGIC_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_SYNC_TIME_FAILED, CoreStrings.CONFIG_SYNC_TIME_FAILED_RX_LOGIC + ".");
                }

                response.Validate(true);
            }
        }

        private static void WriteTimeAsd535(IDeviceHandle deviceHandle, TimeDataDto timeData)
        {
            var timestamp = timeData.Timestamp;
            // The seven BCD bytes follow the layout that ReadTimeAsd535 decodes, plus DayOfWeek at
            // index 4, where .NET counts Sunday as 0. Example: Friday 2024-03-15 09:30:05 gives
            // BCD values 05 30 09 15 05 03 24. Only years from 2000 to 2099 fit the two-digit year
            // field.
            var param = new byte[7];

            param[0] = BcdConverter.ConvertToBcd(timestamp.Second);
            param[1] = BcdConverter.ConvertToBcd(timestamp.Minute);
            param[2] = BcdConverter.ConvertToBcd(timestamp.Hour);
            param[3] = BcdConverter.ConvertToBcd(timestamp.Day);
            param[4] = BcdConverter.ConvertToBcd((byte)timestamp.DayOfWeek);
            param[5] = BcdConverter.ConvertToBcd(timestamp.Month);
            param[6] = BcdConverter.ConvertToBcd(timestamp.Year - 2000);

            // Passes true to Send and ignores whatever comes back, unlike the 532 path, which
            // checks the result itself.
            deviceHandle.Send(Cmd.WriteConfig.Clock, param, true);
        }

        public static void WriteTime(IDeviceHandle deviceHandle, TimeDataDto timeData)
        {
            Adapter.FindDelegate(WriteTimeDelegates, deviceHandle)?.Invoke(deviceHandle, timeData);
        }
        #endregion

        #region relay test
        private delegate void WriteRelayTestDelegate(IDeviceHandle deviceHandle, RelayTestDataDto relayTestData);
        private static Dictionary<CommandDependency, WriteRelayTestDelegate> WriteRelayTestDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), WriteRelayTestAsd532 },
            { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), WriteRelayTestAsd535 },
        };

        private static void WriteRelayTestAsd532(IDeviceHandle deviceHandle, RelayTestDataDto relayTestData)
        {
            var param = new byte[4];
            // Byte 0 is 0x01 when any relay is selected and 0x00 when none is. Byte 1 holds alarm
            // (0x01) and fault (0x02), byte 2 holds Rim11 to Rim15 in bits 0 to 4, and byte 3
            // holds Rim21 to Rim25. RelayAlarm2 is not encoded for this device. Example:
            // RelayFault and Rim13 give 01 02 04 00.
            param[0] = 0x01;
            param[1] |= (byte)(relayTestData.RelayAlarm ? 0x01 : 0);
            param[1] |= (byte)(relayTestData.RelayFault ? 0x02 : 0);
            param[2] |= (byte)(relayTestData.Rim11 ? 0x01 : 0);
            param[2] |= (byte)(relayTestData.Rim12 ? 0x02 : 0);
            param[2] |= (byte)(relayTestData.Rim13 ? 0x04 : 0);
            param[2] |= (byte)(relayTestData.Rim14 ? 0x08 : 0);
            param[2] |= (byte)(relayTestData.Rim15 ? 0x10 : 0);
            param[3] |= (byte)(relayTestData.Rim21 ? 0x01 : 0);
            param[3] |= (byte)(relayTestData.Rim22 ? 0x02 : 0);
            param[3] |= (byte)(relayTestData.Rim23 ? 0x04 : 0);
            param[3] |= (byte)(relayTestData.Rim24 ? 0x08 : 0);
            param[3] |= (byte)(relayTestData.Rim25 ? 0x10 : 0);

            // An all-false DTO still sends a telegram, with byte 0 cleared to 0x00.
            if (param[1] == 0 && param[2] == 0 && param[3] == 0)
            {
                param[0] = 0x00;
            }

            var response = deviceHandle.Send(Cmd.Service.RelaysTest, param, false);

            if (response != null)
            {
                // Only DATA_NOK gets the relay-test message; every other result goes to Validate,
                // and a null response is ignored.
                if (response.Result == EResultId.DATA_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_RELAY_TEST_FAILED, CoreStrings.CONFIG_RELAY_TEST_FAILED_RX_NOK_DATA + ".");
                }

                response.Validate(true);
            }
        }

        private static void WriteRelayTestAsd535(IDeviceHandle deviceHandle, RelayTestDataDto relayTestData)
        {
            // The layout differs from the 532's. Byte 0 carries alarm (0x01), alarm 2 (0x02) and
            // fault (0x04), byte 1 holds Rim21 to Rim25, and byte 2 holds Rim11 to Rim15.
            var param = new byte[3];

            param[0] |= (byte)(relayTestData.RelayAlarm ? 0x01 : 0);
            param[0] |= (byte)(relayTestData.RelayFault ? 0x04 : 0);
            param[0] |= (byte)(relayTestData.RelayAlarm2 ? 0x02 : 0);
            param[1] |= (byte)(relayTestData.Rim21 ? 0x01 : 0);
            param[1] |= (byte)(relayTestData.Rim22 ? 0x02 : 0);
            param[1] |= (byte)(relayTestData.Rim23 ? 0x04 : 0);
            param[1] |= (byte)(relayTestData.Rim24 ? 0x08 : 0);
            param[1] |= (byte)(relayTestData.Rim25 ? 0x10 : 0);
            param[2] |= (byte)(relayTestData.Rim11 ? 0x01 : 0);
            param[2] |= (byte)(relayTestData.Rim12 ? 0x02 : 0);
            param[2] |= (byte)(relayTestData.Rim13 ? 0x04 : 0);
            param[2] |= (byte)(relayTestData.Rim14 ? 0x08 : 0);
            param[2] |= (byte)(relayTestData.Rim15 ? 0x10 : 0);

            // Bit 0x80 of byte 0 is set only when at least one relay is selected, so an all-false
            // DTO sends 00 00 00. Example: RelayAlarm and Rim11 give 81 00 01.
            if (param[0] != 0 || param[1] != 0 || param[2] != 0)
            {
                param[0] |= 0x80;
            }

            deviceHandle.Send(Cmd.Service.RelaysTest, param, true);
        }

        public static void WriteRelayTest(IDeviceHandle deviceHandle, RelayTestDataDto relayTestData)
        {
            // Sends nothing when no delegate matches the device.
            Adapter.FindDelegate(WriteRelayTestDelegates, deviceHandle)?.Invoke(deviceHandle, relayTestData);
        }
        #endregion

        #region initial reset
        private delegate bool PerformInitialResetDelegate(IDeviceHandle deviceHandle);
        private static Dictionary<CommandDependency, PerformInitialResetDelegate> PerformInitialResetDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), PerformInitialResetAsd532 },
            { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), PerformInitialResetAsd535 },
        };

        /// <summary>
        /// Returns true only when a response arrives and reports IsValid after Validate(true).
        /// DATA_NOK and LOGIC_NOK each throw with their own message, and a missing response returns
        /// false.
        /// </summary>
        private static bool PerformInitialResetAsd532(IDeviceHandle deviceHandle)
        {
            var response = deviceHandle.Send(Cmd.Service.InitialReset, false);

            if (response != null)
            {
                if (response.Result == EResultId.DATA_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED, CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED_RX_NOK_DATA + ".");
                }

                if (response.Result == EResultId.LOGIC_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED, CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED_RX_LOGIC + ".");
                }

                response.Validate(true);
            }

            return response != null && response.IsValid;
        }

        /// <summary>
        /// Works like the 532 variant, but only LOGIC_NOK is mapped, with a 535-specific message;
        /// DATA_NOK falls through to Validate.
        /// </summary>
        private static bool PerformInitialResetAsd535(IDeviceHandle deviceHandle)
        {
            var response = deviceHandle.Send(Cmd.Service.InitialReset, false);
            if (response != null)
            {
                if (response.Result == EResultId.LOGIC_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED, CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED_RX_LOGIC_535 + ".");
                }

                response.Validate(true);
            }

            return response != null && response.IsValid;
        }

        public static bool PerformInitialReset(IDeviceHandle deviceHandle)
        {
            // A missing delegate gives false, which looks the same to the caller as a failed
            // reset.
            return Adapter.FindDelegate(PerformInitialResetDelegates, deviceHandle)?.Invoke(deviceHandle) ?? false;
        }
        #endregion

        #region trigger events
        private delegate bool TriggerEventsDelegate(IDeviceHandle deviceHandle, byte channel, EventTriggerDataDto eventTriggerData);
        private static Dictionary<CommandDependency, TriggerEventsDelegate> TriggerEventsDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD532, FirmwareVersion.AllVersions), TriggerEventsAsd },
            { new CommandDependency(EDeviceId.ASD535, FirmwareVersion.AllVersions), TriggerEventsAsd }, // same as 532
        };

        private static bool TriggerEventsAsd(IDeviceHandle deviceHandle, byte channel, EventTriggerDataDto eventTriggerData)
        {
            // Byte 0 is the channel, passed through unchecked. Byte 1 holds alarm, alarm 2 and
            // pre-signals 1 to 3 in bits 0 to 4, byte 2 holds the fault in bit 0, and byte 3 stays
            // zero. Example: channel 2 with TriggerAlarm and TriggerFault gives 02 01 01 00.
            var param = new byte[4];

            param[0] = channel;
            param[1] |= (byte)(eventTriggerData.TriggerAlarm ? 0x01 : 0);
            param[1] |= (byte)(eventTriggerData.TriggerAlarm2 ? 0x02 : 0);
            param[1] |= (byte)(eventTriggerData.TriggerPreSignal1 ? 0x04 : 0);
            param[1] |= (byte)(eventTriggerData.TriggerPreSignal2 ? 0x08 : 0);
            param[1] |= (byte)(eventTriggerData.TriggerPreSignal3 ? 0x10 : 0);
            param[2] |= (byte)(eventTriggerData.TriggerFault ? 0x01 : 0);

            // trigger nothing => directly return
            if (param[1] == 0 && param[2] == 0)
            {
                // Reports success even though no telegram was sent.
                return true;
            }

            var response = deviceHandle.Send(Cmd.Service.TriggerEvent, param, false);

            if (response != null)
            {
                if (response.Result == EResultId.LOGIC_NOK)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_TRIGGER_EVENTS_FAILED, CoreStrings.CONFIG_TRIGGER_EVENTS_FAILED_RX_LOGIC + ".");
                }

                response.Validate(true);
            }

            // Returns false when the device gave no response.
            return response != null && response.IsValid;
        }

        public static bool TriggerEvent(IDeviceHandle deviceHandle, byte channel, EventTriggerDataDto eventTriggerData)
        {
            var success = Adapter.FindDelegate(TriggerEventsDelegates, deviceHandle)?.Invoke(deviceHandle, channel, eventTriggerData);
            return success ?? false;
        }
        #endregion

        #region trigger REK events
        private delegate bool RekTriggerEventsDelegate(IDeviceHandle deviceHandle, RekEventTriggerDataDto rekEventTriggerData);
        /// <summary>
        /// Only ASD535 is registered, and with a FirmwareVersion(1, 10, 0) dependency rather than
        /// AllVersions. FindDelegate decides whether a handle matches; a handle without a match
        /// makes RekTriggerEvent return false.
        /// </summary>
        private static Dictionary<CommandDependency, RekTriggerEventsDelegate> RekTriggerEventsDelegates { get; } = new()
        {
            { new CommandDependency(EDeviceId.ASD535, new FirmwareVersion(1, 10, 0)), RekTriggerEventsAsd },
        };

        private static bool RekTriggerEventsAsd(IDeviceHandle deviceHandle, RekEventTriggerDataDto rekEventTriggerData)
        {
            // A single byte carries REK alarms 1 to 4 in bits 0 to 3 and the REK fault in bit 4.
            // Example: TriggerRek1Alarm and TriggerRekFault give 0x11. An all-false DTO returns
            // true without sending.
            var param = new byte[1];

            param[0] |= (byte)(rekEventTriggerData.TriggerRek1Alarm ? 0x01 : 0);
            param[0] |= (byte)(rekEventTriggerData.TriggerRek2Alarm ? 0x02 : 0);
            param[0] |= (byte)(rekEventTriggerData.TriggerRek3Alarm ? 0x04 : 0);
            param[0] |= (byte)(rekEventTriggerData.TriggerRek4Alarm ? 0x08 : 0);
            param[0] |= (byte)(rekEventTriggerData.TriggerRekFault ? 0x10 : 0);

            // trigger nothing => directly return
            if (param[0] == 0)
            {
                return true;
            }

            var response = deviceHandle.Send(Cmd.Service.RekTriggerEvent, param, false);

            if (response != null)
            {
                if (response.Result == EResultId.LOGIC_NOK)
                {
                    // LOGIC_NOK reuses the general event-trigger failure strings.
                    throw new TelegramResultException(CoreStrings.CONFIG_TRIGGER_EVENTS_FAILED, CoreStrings.CONFIG_TRIGGER_EVENTS_FAILED_RX_LOGIC + ".");
                }

                response.Validate(true);
            }

            return response != null && response.IsValid;
        }

        public static bool RekTriggerEvent(IDeviceHandle deviceHandle, RekEventTriggerDataDto rekEventTriggerData)
        {
            var success = Adapter.FindDelegate(RekTriggerEventsDelegates, deviceHandle)?.Invoke(deviceHandle, rekEventTriggerData);
            return success ?? false;
        }
        #endregion
    }
}
