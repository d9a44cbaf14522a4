/*
 * Exercises FirmwareVersion with ordinary values against a shared 1.2.3 reference. The tests cover
 * construction, reading from bytes and from dotted text, Equals with null operands, hashing, the
 * six comparison operators and text formatting. The comparison cases fix a lexicographic order:
 * the first component outranks the second, and the second outranks the third. FromData and
 * FromString are checked only by comparing their results with the reference through Equals, so a
 * mismatch shows up as an equality failure.
 */
using NUnit.Framework;
using Valdavia.Common.Communication.Firmware;

namespace Valdavia.Common.Communication.Test.Firmware
{
    [TestFixture]
    public class FirmwareVersionTest
    {
        /// <summary>
        /// Reference value 1.2.3, read by every test and changed by none.
        /// </summary>
        private readonly FirmwareVersion _expectedFirmware = new FirmwareVersion(1, 2, 3);

        [Test]
        public void EqualsTest()
        {
            Assert.IsTrue(new FirmwareVersion(1, 2, 3).Equals(_expectedFirmware));
        }

        [Test]
        public void EqualsTestBothNull()
        {
            // Two nulls must compare equal, and the two tests below require one null to compare
            // unequal. Callers can therefore pass possibly missing versions without checking for
            // null first.
            Assert.IsTrue(FirmwareVersion.Equals(null, null));
        }

        [Test]
        public void EqualsTestLeftNull()
        {
            Assert.IsFalse(FirmwareVersion.Equals(null, _expectedFirmware));
        }

        [Test]
        public void EqualsTestRightNull()
        {
            Assert.IsFalse(FirmwareVersion.Equals(_expectedFirmware, null));
        }

        [Test]
        public void FirmwareVersionConstructorTest()
        {
            Assert.IsTrue(new FirmwareVersion(1, 2, 3).Equals(_expectedFirmware));
        }

        [Test]
        public void FromDataTest()
        {
            // The three bytes from offset 0 are read as the first, second and third component, so
            // {1, 2, 3} must give 1.2.3.
            var firmware = FirmwareVersion.FromData(new byte[] { 1, 2, 3 }, 0);
            Assert.AreEqual(_expectedFirmware, firmware);
        }

        [Test]
        public void FromStringTest()
        {
            // Plain dotted text without zero padding must parse to the same value that ToString
            // prints as 01.02.03.
            var firmware = FirmwareVersion.FromString("1.2.3");
            Assert.AreEqual(_expectedFirmware, firmware);
        }

        [Test]
        public void GetHashCodeTest()
        {
            var firmware = new FirmwareVersion(1, 2, 3);
            // Equal values must give equal hash codes so that hashed collections treat them as one
            // key.
            Assert.AreEqual(_expectedFirmware.GetHashCode(), firmware.GetHashCode());
        }

        [Test]
        public void IsGreaterOrTheSameFailTest()
        {
            // 1.0.4 shows that the second component decides before the third: 0 < 2 gives false
            // despite 4 > 3.
            Assert.IsFalse(new FirmwareVersion(1, 2, 0) >= _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 0, 4) >= _expectedFirmware);
        }

        [Test]
        public void IsGreaterOrTheSameTest()
        {
            // >= must accept both the equal value and a higher third component.
            Assert.IsTrue(new FirmwareVersion(1, 2, 3) >= _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 2, 4) >= _expectedFirmware);
        }

        [Test]
        public void IsGreaterThanTest()
        {
            // 0.2.4 is not greater because the first component (0 < 1) decides before the larger
            // third component.
            Assert.IsFalse(new FirmwareVersion(1, 2, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(0, 2, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 1, 3) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 2, 2) > _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(0, 2, 4) > _expectedFirmware);

            // Raising any single component above the reference is enough for > to be true.
            Assert.IsTrue(new FirmwareVersion(2, 2, 3) > _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 3, 3) > _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 2, 4) > _expectedFirmware);
        }

        [Test]
        public void IsLessOrTheSameFailTest()
        {
            // 1.3.3 fails because 3 > 2 in the second component decides, whatever the third
            // component is.
            Assert.IsFalse(new FirmwareVersion(1, 2, 4) <= _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 3, 3) <= _expectedFirmware);
        }

        [Test]
        public void IsLessOrTheSameTest()
        {
            Assert.IsTrue(new FirmwareVersion(1, 2, 3) <= _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 2, 2) <= _expectedFirmware);
        }

        [Test]
        public void IsLessThanTest()
        {
            // 2.2.2 is not less because 2 > 1 in the first component outweighs 2 < 3 in the third.
            Assert.IsFalse(new FirmwareVersion(1, 2, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(0, 2, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 1, 3) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(1, 2, 2) < _expectedFirmware);
            Assert.IsTrue(new FirmwareVersion(0, 2, 4) < _expectedFirmware);

            Assert.IsFalse(new FirmwareVersion(2, 2, 3) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 3, 3) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(1, 2, 4) < _expectedFirmware);
            Assert.IsFalse(new FirmwareVersion(2, 2, 2) < _expectedFirmware);
        }

        [Test]
        public void IsNotTheSameFailTest()
        {
            Assert.IsFalse(new FirmwareVersion(1, 2, 3) != _expectedFirmware);
        }

        [Test]
        public void IsNotTheSameTest()
        {
            // A difference only in the third component is enough for != to be true.
            Assert.IsTrue(new FirmwareVersion(1, 2, 0) != _expectedFirmware);
        }

        [Test]
        public void IsTheSameFailTest()
        {
            // A mismatch only in the second component makes == false.
            Assert.IsFalse(new FirmwareVersion(1, 0, 3) == _expectedFirmware);
        }

        [Test]
        public void IsTheSameTest()
        {
            Assert.IsTrue(new FirmwareVersion(1, 2, 3) == _expectedFirmware);
        }

        /// <summary>
        /// Each single-digit component is zero-padded to two digits and the components are joined
        /// by dots, so 1.2.3 prints as 01.02.03.
        /// </summary>
        private const string ExpectedString = "01.02.03";

        [Test]
        public void ToStringTest()
        {
            var firmware = new FirmwareVersion(1, 2, 3);
            Assert.AreEqual(ExpectedString, firmware.ToString());
        }
    }
}
