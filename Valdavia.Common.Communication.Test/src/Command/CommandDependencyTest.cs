/*
 * Checks that reading a command from the shared command list by device id and firmware version
 * yields the expected command pair. Each test reads CommandA, CommandB or CommandC through its
 * two-key indexer and compares the result with a freshly built CommandPair by their ToString text,
 * so the two only need to render the same string.
 */
namespace Valdavia.Common.Communication.Test.Command
{
    using NUnit.Framework;

    using Valdavia.Common.Communication.Command;
    using Valdavia.Common.Communication.Device.Type;
    using Valdavia.Common.Communication.Firmware;

    [TestFixture]
    public class CommandDependencyTest
    {
        /// <summary>
        /// One static instance serves every test, which only reads from it through the indexers.
        /// </summary>
        private readonly static CommandListTest CommandListTest = new CommandListTest();

        #region Tests

        [Test]
        public void AllDevicesAllVersionsTest()
        {
            // With EDeviceId.None and AllVersions, CommandB yields the same pair as version 1.0.0
            // does in AllDevicesMatchingVersionTest3, ending in 0x09.
            Assert.IsTrue(CommandListTest.CommandB[EDeviceId.None, FirmwareVersion.AllVersions].ToString()
                == new CommandPair(0x63, 0x01, 0x05, 0x09).ToString());
        }

        [Test]
        public void AllDevicesMatchingVersionTest1()
        {
            // For CommandB the last expected byte follows the firmware version: 1.6.0 gives 0x06,
            // 1.3.0 gives 0x08 and 1.0.0 gives 0x09.
            Assert.IsTrue(CommandListTest.CommandB[EDeviceId.None, new FirmwareVersion(0x01, 0x06, 0x00)].ToString()
                == new CommandPair(0x63, 0x01, 0x05, 0x06).ToString());
        }

        [Test]
        public void AllDevicesMatchingVersionTest2()
        {
            Assert.IsTrue(CommandListTest.CommandB[EDeviceId.None, new FirmwareVersion(0x01, 0x03, 0x00)].ToString()
                == new CommandPair(0x63, 0x01, 0x05, 0x08).ToString());
        }

        [Test]
        public void AllDevicesMatchingVersionTest3()
        {
            Assert.IsTrue(CommandListTest.CommandB[EDeviceId.None, new FirmwareVersion(0x01, 0x00, 0x00)].ToString()
                == new CommandPair(0x63, 0x01, 0x05, 0x09).ToString());
        }

        [Test]
        public void MatchingDeviceAllVersionsTest()
        {
            Assert.IsTrue(CommandListTest.CommandA[EDeviceId.LegacyFireNotificationDevice, FirmwareVersion.AllVersions].ToString()
                == new CommandPair(0x63, 0x00, 0x05, 0x06).ToString());
        }

        [Test]
        public void MatchingDeviceMatchingVersionTest1()
        {
            // For CommandC on FireNotificationDevice, versions 1.5.0 and 1.8.0 both give a pair
            // ending in 0x08, while 1.0.0 gives 0x09.
            Assert.IsTrue(CommandListTest.CommandC[EDeviceId.FireNotificationDevice, new FirmwareVersion(0x01, 0x05, 0x00)].ToString()
                == new CommandPair(0x63, 0x02, 0x05, 0x08).ToString());
        }

        [Test]
        public void MatchingDeviceMatchingVersionTest2()
        {
            Assert.IsTrue(CommandListTest.CommandC[EDeviceId.FireNotificationDevice, new FirmwareVersion(0x01, 0x08, 0x00)].ToString()
                == new CommandPair(0x63, 0x02, 0x05, 0x08).ToString());
        }

        [Test]
        public void MatchingDeviceMatchingVersionTest3()
        {
            Assert.IsTrue(CommandListTest.CommandC[EDeviceId.FireNotificationDevice, new FirmwareVersion(0x01, 0x00, 0x00)].ToString()
                == new CommandPair(0x63, 0x02, 0x05, 0x09).ToString());
        }

        #endregion
    }
}
