/*
 * Checks that FirmwareVersion compares, equates and hashes values whose first component is 20, 21
 * or 22 against a fixed 1.2.3 reference. The assertions require a first component of 21 to count
 * as equal to 1, 20 as lower and 22 as higher. The second and third components still order values
 * as usual, with the second deciding before the third. Each test builds a fresh instance and only
 * reads the shared reference.
 */
using NUnit.Framework;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Test.Firmware
{
    [TestFixture]
    public class FirmwareVersionCompanyTest
    {
        /// <summary>
        /// Reference value 1.2.3. It is readonly and no test changes it, so the tests do not depend
        /// on their run order.
        /// </summary>
        private readonly FirmwareVersion _expectedFirmware = new FirmwareVersion(1, 2, 3);

        [Test]
        public void EqualsCompanyTest()
        {
            // 21.2.3 must equal 1.2.3, so a change in how the first component is compared breaks
            // this test and the hash test below together.
            Assert.IsTrue(new FirmwareVersion(21, 2, 3).Equals(_expectedFirmware));
        }

        [Test]
        public void GetHashCodeCompanyTest()
        {
            var firmware = new FirmwareVersion(21, 2, 3);
            // The hash codes must match because Equals treats 21.2.3 and 1.2.3 as equal; otherwise
            // a dictionary or hash set could hold both as separate keys.
            Assert.AreEqual(_expectedFirmware.GetHashCode(), firmware.GetHashCode());
        }

        [Test]
        public void IsGreaterOrTheSameCompanyTest()
        {
            // With the first and second components tied, the third decides: 4 > 3, so 21.2.4
            // passes.
            Assert.IsTrue(new FirmwareVersion(21, 2, 3) >= _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 2, 4) >= _expectedFirmware);
        }

        [Test]
        public void IsGreaterOrTheSameFailCompanyTest()
        {
            // 21.2.0 fails on the third component. 21.0.4 fails because the second component (0 <
            // 2) decides before the larger third component.
            Assert.IsFalse(new FirmwareVersion(21, 2, 0) >= _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 0, 4) >= _expectedFirmware);
        }

        [Test]
        public void IsGreaterThanCompanyTest()
        {
            // The false cases are equality plus each component lowered in turn. In 20.2.4 the
            // first component (20, ranked below 1) outweighs the higher third component.
            Assert.IsFalse(new FirmwareVersion(21, 2, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(20, 2, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 1, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 2, 2) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(20, 2, 4) > _expectedFirmware);

            // Each true case raises exactly one component over 21.2.3; 22 in first position ranks
            // above 1.
            Assert.IsTrue(new FirmwareVersion(22, 2, 3) > _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 3, 3) > _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 2, 4) > _expectedFirmware);
        }

        [Test]
        public void IsLessOrTheSameCompanyTest()
        {
            // <= must accept both the equal value and a lower third component.
            Assert.IsTrue(new FirmwareVersion(21, 2, 3) <= _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 2, 2) <= _expectedFirmware);
        }

        [Test]
        public void IsLessOrTheSameFailCompanyTest()
        {
            Assert.IsFalse(new FirmwareVersion(21, 2, 4) <= _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 3, 3) <= _expectedFirmware);
        }

        [Test]
        public void IsLessThanCompanyTest()
        {
            // This mirrors the greater-than test. 22.2.2 is not less because the first component
            // decides before the lower third one.
            Assert.IsFalse(new FirmwareVersion(21, 2, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(20, 2, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 1, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(21, 2, 2) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(20, 2, 4) < _expectedFirmware);

            Assert.IsFalse(new FirmwareVersion(22, 2, 3) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 3, 3) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(21, 2, 4) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(22, 2, 2) < _expectedFirmware);
        }
        [Test]
        public void IsNotTheSameCompanyTest()
        {
            // Only the third component differs (0 vs 3), so != is true even though 21 and 1 count
            // as equal.
            Assert.IsTrue(new FirmwareVersion(21, 2, 0) != _expectedFirmware);
        }

        [Test]
        public void IsNotTheSameFailCompanyTest()
        {
            Assert.IsFalse(new FirmwareVersion(21, 2, 3) != _expectedFirmware);
        }

        [Test]
        public void IsTheSameCompanyTest()
        {
            // The two sides are separate instances, so a true result shows that == compares
            // values, not references.
            Assert.IsTrue(new FirmwareVersion(21, 2, 3) == _expectedFirmware);
        }

        [Test]
        public void IsTheSameFailCompanyTest()
        {
            Assert.IsFalse(new FirmwareVersion(21, 0, 3) == _expectedFirmware);
        }
    }
}
