/*
 * Reads and writes per-channel isolation flags on a device, picking the routine through lookup
 * tables that the static constructor fills. AsdTester maps to the 532 routines, which handle
 * channel 1 only. Asd maps to the 535 routines, which handle two channels and need firmware 1.5.0
 * or newer. Read and Write pass the handle to Adapter.FindDelegate; when the lookup yields null,
 * they return null or false without contacting the device.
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

#endregion

namespace Valdavia.ASD.Core.Device.Adapter
{
    public static class IsolationAdapter
    {
        private delegate IsolationDataDto ReadDelegate(IDeviceHandle deviceHandle);

        private delegate bool WriteDelegate(IDeviceHandle deviceHandle, IsolationDataDto isolationData);

        /// <summary>
        /// Channel 1's flag comes from reply byte 1, and byte 0 is ignored. A missing reply gives
        /// null, and Channel2IsIsolated is never set here.
        /// </summary>
        private static IsolationDataDto ReadAsd532(IDeviceHandle deviceHandle)
        {
            var response = deviceHandle.Send(Cmd.Service.IsolationGet);
            if (response == null) return null;
            return new IsolationDataDto {Channel1IsIsolated = response.Data[1] != 0};
        }

        private static bool WriteAsd532(IDeviceHandle deviceHandle, IsolationDataDto isolationData)
        {
            // Byte 0 is always sent as zero and byte 1 carries channel 1's flag, the same byte
            // ReadAsd532 reads back. Channel2IsIsolated is not sent.
            var sendData = new byte[2];
            sendData[0] = 0x00;
            sendData[1] = isolationData.Channel1IsIsolated ? (byte) 0x01 : (byte) 0x00;

            var response = deviceHandle.Send(Cmd.Service.IsolationSet, sendData);
            if (response != null)
            {
                // NokData is rejected as in WriteAsd535; other failing results fall through to Validate.
                if (response.Result == EResultId.NokData)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_WRITE_ISOLATION_FAILED,
                                                      CoreStrings.CONFIG_WRITE_ISOLATION_FAILED_RX_LOGIC_NOK_DATA +
                                                      ".");
                }
                response.Validate();
            }
            return response != null && response.IsValid;
        }

        /// <summary>
        /// Below firmware 1.5.0 this returns a new DTO without sending anything, so callers get a
        /// non-null object whose flags were never read. Null comes only from a missing reply.
        /// </summary>
        private static IsolationDataDto ReadAsd535(IDeviceHandle deviceHandle)
        {
            var isolationData = new IsolationDataDto();
            if (deviceHandle.FirmwareVersion < new FirmwareVersion(1, 5, 0))
                return isolationData;

            var response = deviceHandle.Send(Cmd.Service.IsolationGet);
            if (response == null) return null;
            // Byte 0 maps to channel 1 and byte 1 to channel 2, unlike the layout read by
            // ReadAsd532.
            isolationData.Channel1IsIsolated = response.Data[0] != 0;
            isolationData.Channel2IsIsolated = response.Data[1] != 0;

            return isolationData;
        }

        /// <summary>
        /// Below firmware 1.5.0 this returns false before any telegram is sent, the same value
        /// given for a missing or invalid reply.
        /// </summary>
        private static bool WriteAsd535(IDeviceHandle deviceHandle, IsolationDataDto isolationData)
        {
            if (deviceHandle.FirmwareVersion < new FirmwareVersion(1, 5, 0))
                return false;

            // Flags that are not set leave their byte at zero. For example, with only channel 2
            // isolated, the method sends {0x00, 0x01}.
            var sendData = new byte[2];
            if (isolationData.Channel1IsIsolated)
                sendData[0] = 0x01;
            if (isolationData.Channel2IsIsolated)
                sendData[1] = 0x01;

            var response = deviceHandle.Send(Cmd.Service.IsolationSet, sendData);
            if (response != null)
            {
                // NokData throws; every other result is passed to Validate, and the method returns
                // IsValid.
                if (response.Result == EResultId.NokData)
                {
                    throw new TelegramResultException(CoreStrings.CONFIG_WRITE_ISOLATION_FAILED,
                                                      CoreStrings.CONFIG_WRITE_ISOLATION_FAILED_RX_LOGIC_NOK_DATA +
                                                      ".");
                }
                response.Validate();
            }
            return response != null && response.IsValid;
        }

        private static Dictionary<CommandDependency, ReadDelegate> ReadDelegates { get; }

        public static IsolationDataDto Read(IDeviceHandle deviceHandle)
        {
            var readDelegate = Common.Communication.Adapter.Adapter.FindDelegate(ReadDelegates, deviceHandle);
            return readDelegate?.Invoke(deviceHandle);
        }

        private static Dictionary<CommandDependency, WriteDelegate> WriteDelegates { get; }

        /// <summary>
        /// When the lookup yields no delegate, Write returns false and isolationData is never read.
        /// </summary>
        public static bool Write(IDeviceHandle deviceHandle, IsolationDataDto isolationData)
        {
            var writeDelegate = Common.Communication.Adapter.Adapter.FindDelegate(WriteDelegates, deviceHandle);
            return writeDelegate != null && writeDelegate.Invoke(deviceHandle, isolationData);
        }

        /// <summary>
        /// Assigns the getter-only tables. The static constructor runs before the class is first
        /// used, so Read and Write always find both dictionaries filled.
        /// </summary>
        static IsolationAdapter()
        {
            ReadDelegates = new Dictionary<CommandDependency, ReadDelegate>
                {
                    {new CommandDependency(EDeviceId.AsdTester, FirmwareVersion.AllVersions), ReadAsd532},
                    {new CommandDependency(EDeviceId.Asd, FirmwareVersion.AllVersions), ReadAsd535}
                };
            WriteDelegates = new Dictionary<CommandDependency, WriteDelegate>
                {
                    {new CommandDependency(EDeviceId.AsdTester, FirmwareVersion.AllVersions), WriteAsd532},
                    {new CommandDependency(EDeviceId.Asd, FirmwareVersion.AllVersions), WriteAsd535}
                };
        }
    }
}
