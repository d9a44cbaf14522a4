/*
 * Tests the Isolation, Filter and Extras adapters against SimulatedAsdDevice. The simulation
 * records the data of the last telegram in LastData, can be set to stay silent (Answers) or to
 * reply with a bad Result, and holds per-channel filter tables. Asd532 and Asd535 build the two
 * devices, and Asd535 takes the firmware minor number so that tests can fall below a firmware
 * threshold. The adapters pick their behaviour per device and firmware. A device with no table
 * entry gets null or false, and nothing is sent.
 */
using System;
using NUnit.Framework;
using Valdavia.ASD.Core.Device;
using Valdavia.ASD.Core.Device.Adapter;
using Valdavia.ASD.Core.Device.Data;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Exceptions;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.Communication.Telegram;
using Valdavia.Stubs;

namespace Valdavia.Test.CoreDevice
{
    [TestFixture]
    public class AdapterTest
    {
        private static SimulatedAsdDevice Asd532() => new SimulatedAsdDevice(EDeviceId.ASD532, 1, new FirmwareVersion(1, 0, 0));

        /// <summary>
        /// Minor defaults to 10, giving 1.10.0; ThreePartVersion compares the numbers, not text, so
        /// 1.9.0 sorts below 1.10.0.
        /// </summary>
        private static SimulatedAsdDevice Asd535(byte minor = 10) => new SimulatedAsdDevice(EDeviceId.ASD535, 2, new FirmwareVersion(1, minor, 0));

        [Test]
        public void IsolationIsWrittenThenRead()
        {
            var asd532 = Asd532();
            Assert.IsTrue(IsolationAdapter.Write(asd532, new IsolationDataDto { Channel1IsIsolated = true }));
            // The ASD532 carries isolation as two bytes; Channel1 alone set gives { 0, 1 }.
            CollectionAssert.AreEqual(new byte[] { 0, 1 }, asd532.LastData);
            Assert.IsTrue(IsolationAdapter.Read(asd532).Channel1IsIsolated);

            // 1.5 is the lowest ASD535 firmware that writes isolation;
            // Asd535Below1_5ReadsDefaultIsolationAndWritesNothing covers 1.4.
            var asd535 = Asd535(5);
            Assert.IsTrue(IsolationAdapter.Write(asd535, new IsolationDataDto { Channel2IsIsolated = true }));
            var isolation = IsolationAdapter.Read(asd535);
            Assert.IsFalse(isolation.Channel1IsIsolated);
            Assert.IsTrue(isolation.Channel2IsIsolated);
        }

        [Test]
        public void FilterIsReadAndReplaced()
        {
            var device = Asd535();
            var replaced = new DateTime(2024, 3, 1, 8, 0, 0);
            // The replacement time is stored as whole seconds since the Unix epoch, in
            // BitConverter's byte order.
            var timestamp = BitConverter.GetBytes((int)(replaced - DateTime.UnixEpoch).TotalSeconds);
            device.FilterConfiguration[0] = new byte[] { 0, 1, 12 };
            device.FilterConfiguration[1] = new byte[] { 1, 0, 6 };
            // Entries are number, activated flag, the four timestamp bytes, then operating life
            // high byte first: 0x01, 0x2C = 1 * 256 + 44 = 300.
            device.FilterState[0] = new byte[] { 0, 1, timestamp[0], timestamp[1], timestamp[2], timestamp[3], 0x01, 0x2C };
            device.FilterState[1] = new byte[8];

            var channels = FilterAdapter.Read(device).Channels;

            Assert.AreEqual(2, channels.Count);
            Assert.IsTrue(channels[0].IsActivated);
            Assert.AreEqual(12, channels[0].ServiceLife);
            Assert.IsTrue(channels[0].FilterReplacementIsActive);
            Assert.AreEqual(300, channels[0].OperatingLife);
            Assert.AreEqual(replaced, channels[0].LastReplacementTimestamp);
            Assert.AreEqual(1, channels[1].Number);
            Assert.IsFalse(channels[1].IsActivated);

            // The channel number is the only data byte sent for both starting and finishing a
            // replacement.
            Assert.IsTrue(FilterAdapter.StartReplacement(device, 1));
            CollectionAssert.AreEqual(new byte[] { 1 }, device.LastData);
            Assert.IsTrue(FilterAdapter.FinishReplacement(device, 0));
            CollectionAssert.AreEqual(new byte[] { 0 }, device.LastData);
        }

        [Test]
        public void ClockIsWrittenThenRead()
        {
            var time = new DateTime(2024, 6, 15, 12, 30, 45);
            var asd532 = Asd532();
            ExtrasAdapter.WriteTime(asd532, new TimeDataDto(time));
            Assert.AreEqual(time, ExtrasAdapter.ReadTime(asd532).Timestamp);

            var asd535 = Asd535();
            ExtrasAdapter.WriteTime(asd535, new TimeDataDto(time));
            // The hex digits of each byte read as a decimal part of the time, from seconds (0x45
            // for 45) up to the two-digit year (0x24).
            CollectionAssert.AreEqual(new byte[] { 0x45, 0x30, 0x12, 0x15, 0x06, 0x06, 0x24 }, asd535.LastData);
            Assert.AreEqual(time, ExtrasAdapter.ReadTime(asd535).Timestamp);
        }

        [Test]
        public void UnansweredClockReadGivesNull()
        {
            var asd532 = Asd532();
            asd532.Answers = false;
            // A device that does not answer gives null, not an exception, on both device types.
            Assert.IsNull(ExtrasAdapter.ReadTime(asd532));

            var asd535 = Asd535();
            asd535.Answers = false;
            Assert.IsNull(ExtrasAdapter.ReadTime(asd535));
        }

        [Test]
        public void RelayTestSendsTheSelectedRelays()
        {
            var relays = new RelayTestDataDto { RelayAlarm = true, Rim12 = true, Rim25 = true };
            var asd532 = Asd532();
            ExtrasAdapter.WriteRelayTest(asd532, relays);
            // One relay selection is encoded as four bytes on the ASD532 and three on the ASD535,
            // so the layout depends on the device.
            CollectionAssert.AreEqual(new byte[] { 0x01, 0x01, 0x02, 0x10 }, asd532.LastData);
            ExtrasAdapter.WriteRelayTest(asd532, new RelayTestDataDto());
            CollectionAssert.AreEqual(new byte[4], asd532.LastData);

            var asd535 = Asd535();
            ExtrasAdapter.WriteRelayTest(asd535, relays);
            CollectionAssert.AreEqual(new byte[] { 0x81, 0x10, 0x02 }, asd535.LastData);
        }

        [Test]
        public void InitialResetIsPerformed()
        {
            Assert.IsTrue(ExtrasAdapter.PerformInitialReset(Asd532()));
            Assert.IsTrue(ExtrasAdapter.PerformInitialReset(Asd535()));
        }

        [Test]
        public void EventIsTriggered()
        {
            var device = Asd532();
            Assert.IsTrue(ExtrasAdapter.TriggerEvent(device, 1, new EventTriggerDataDto()));
            // No trigger selected: TriggerEvent still returns true but sends no telegram.
            Assert.IsNull(device.LastData);

            Assert.IsTrue(ExtrasAdapter.TriggerEvent(device, 1, new EventTriggerDataDto { TriggerAlarm2 = true, TriggerFault = true }));
            // The channel argument comes first, ahead of the bytes for the selected triggers.
            CollectionAssert.AreEqual(new byte[] { 1, 0x02, 0x01, 0 }, device.LastData);
        }

        [Test]
        public void RekEventIsTriggeredFromFirmware1_10()
        {
            var rek = new RekEventTriggerDataDto { TriggerRek3Alarm = true, TriggerRekFault = true };
            var device = Asd535();
            Assert.IsTrue(ExtrasAdapter.RekTriggerEvent(device, rek));
            CollectionAssert.AreEqual(new byte[] { 0x14 }, device.LastData);

            var older = Asd535(9);
            // Below firmware 1.10 RekTriggerEvent returns false without sending.
            Assert.IsFalse(ExtrasAdapter.RekTriggerEvent(older, rek));
            Assert.IsNull(older.LastData);
        }

        [Test]
        public void RejectedTelegramRaisesTelegramResultException()
        {
            var asd532 = Asd532();
            asd532.Result = EResultId.LOGIC_NOK;
            // With LOGIC_NOK or DATA_NOK replies, the throwing calls raise
            // TelegramResultException; its Message joins the operation's message and the detail
            // with a new line.
            Assert.Throws<TelegramResultException>(() => ExtrasAdapter.TriggerEvent(asd532, 0, new EventTriggerDataDto { TriggerAlarm = true }));

            asd532.Result = EResultId.DATA_NOK;
            var exception = Assert.Throws<TelegramResultException>(() => IsolationAdapter.Write(asd532, new IsolationDataDto()));
            StringAssert.StartsWith(CoreStrings.CONFIG_WRITE_ISOLATION_FAILED, exception.Message);
            StringAssert.Contains(CoreStrings.CONFIG_WRITE_ISOLATION_FAILED_RX_LOGIC_NOK_DATA, exception.Message);
            exception = Assert.Throws<TelegramResultException>(() => ExtrasAdapter.PerformInitialReset(asd532));
            StringAssert.Contains(CoreStrings.CONFIG_PERFORM_INITIAL_RESET_FAILED_RX_NOK_DATA, exception.Message);
            // StartReplacement reports the same rejected reply as false instead of throwing.
            Assert.IsFalse(FilterAdapter.StartReplacement(asd532, 0));

            var asd535 = Asd535();
            asd535.Result = EResultId.DATA_NOK;
            Assert.Throws<TelegramResultException>(() => IsolationAdapter.Write(asd535, new IsolationDataDto()));
            Assert.Throws<TelegramResultException>(() => ExtrasAdapter.WriteTime(asd535, new TimeDataDto()));
        }

        [Test]
        public void DeviceThatNoTableListsGetsNothing()
        {
            // Device1 has no entry in any adapter table, so every lookup falls through to the
            // default.
            var device = new SimulatedAsdDevice(EDeviceId.Device1, 1, new FirmwareVersion(1, 0, 0));

            Assert.IsNull(IsolationAdapter.Read(device));
            Assert.IsFalse(IsolationAdapter.Write(device, new IsolationDataDto()));
            Assert.IsNull(FilterAdapter.Read(device));
            Assert.IsFalse(FilterAdapter.StartReplacement(device, 0));
            Assert.IsNull(ExtrasAdapter.ReadTime(device));
            Assert.IsFalse(ExtrasAdapter.PerformInitialReset(device));
            Assert.IsFalse(ExtrasAdapter.TriggerEvent(device, 0, new EventTriggerDataDto { TriggerAlarm = true }));
            Assert.IsNull(device.LastData);
        }

        [Test]
        public void Asd535Below1_5ReadsDefaultIsolationAndWritesNothing()
        {
            var device = Asd535(4);

            var isolation = IsolationAdapter.Read(device);
            Assert.IsFalse(isolation.Channel1IsIsolated || isolation.Channel2IsIsolated);
            Assert.IsFalse(IsolationAdapter.Write(device, new IsolationDataDto { Channel1IsIsolated = true }));
            Assert.IsNull(device.LastData);
        }
    }
}
