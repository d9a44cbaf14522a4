/*
 * Pins down TelegramVersion's equality, ordering, parsing and text form against one reference
 * value, 1.2.3. Equals, the == and != operators and GetHashCode all ignore the third component:
 * 1.2.2 and 1.2.4 count as equal to 1.2.3 and share its hash code. The ordering tests decide first
 * on the major component, then on the minor one. For example, 0.2.4 is below the reference and
 * 1.0.4 is not at or above it, despite their larger last byte. FromData, FromString and the
 * constructor must each produce a value equal to the reference.
 */
namespace Valdavia.Common.Communication.Test.Telegram
{
    using NUnit.Framework;

    using Valdavia.Common.Communication.Telegram;

    [TestFixture]
    public class TelegramVersionTest
    {
        /// <summary>
        /// Reference value every test compares against.
        /// </summary>
        private readonly TelegramVersion _expectedTelegramVersion = new TelegramVersion(0x01, 0x02, 0x03);

        /// <summary>
        /// Expected text of the reference, with each component written as two digits and joined by
        /// dots.
        /// </summary>
        private const string ExpectedString = "01.02.03";

        [Test]
        public void EqualsTest()
        {
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x03).Equals(_expectedTelegramVersion));
            // Differing only in the third component still counts as equal.
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x02).Equals(_expectedTelegramVersion));
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x04).Equals(_expectedTelegramVersion));
        }

        [Test]
        public void EqualsTestBothNull()
        {
            TelegramVersion left = null;
            TelegramVersion right = null;
            // Two null references count as equal, while a null on just one side does not, as the
            // next two tests assert.
            Assert.IsTrue(TelegramVersion.Equals(left, right));
        }

        [Test]
        public void EqualsTestLeftNull()
        {
            TelegramVersion left = null;
            Assert.IsFalse(TelegramVersion.Equals(left, _expectedTelegramVersion));
        }

        [Test]
        public void EqualsTestRightNull()
        {
            TelegramVersion right = null;
            Assert.IsFalse(TelegramVersion.Equals(_expectedTelegramVersion, right));
        }

        [Test]
        public void FromDataTest()
        {
            // Reads three bytes starting at offset 0. Assert.AreEqual then relies on
            // TelegramVersion's Equals.
            var telegramVersion = TelegramVersion.FromData(new[] { (byte)0x01, (byte)0x02, (byte)0x03 }, 0);
            Assert.AreEqual(_expectedTelegramVersion, telegramVersion);
        }

        [Test]
        public void FromStringTest()
        {
            // Accepts unpadded components, while ToString writes them padded, so text round-trips
            // only as a value, not as the same string.
            var telegramVersion = TelegramVersion.FromString("1.2.3");
            Assert.AreEqual(_expectedTelegramVersion, telegramVersion);
        }

        [Test]
        public void GetHashCodeTest()
        {
            var telegramVersion = new TelegramVersion(0x01, 0x02, 0x03);
            Assert.AreEqual(_expectedTelegramVersion.GetHashCode(), telegramVersion.GetHashCode());

            // Hash codes must agree wherever Equals does, so versions differing only in the last
            // byte have to hash alike.
            telegramVersion = new TelegramVersion(0x01, 0x02, 0x2);
            Assert.AreEqual(_expectedTelegramVersion.GetHashCode(), telegramVersion.GetHashCode());

            telegramVersion = new TelegramVersion(0x01, 0x02, 0x4);
            Assert.AreEqual(_expectedTelegramVersion.GetHashCode(), telegramVersion.GetHashCode());
        }

        [Test]
        public void IsGreaterOrTheSameFailTest()
        {
            // 1.0.4 fails because its minor 0 is below 2, however high its last byte.
            Assert.IsFalse(new TelegramVersion(0x00, 0x02, 0x03) >= _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x00, 0x04) >= _expectedTelegramVersion);
        }

        [Test]
        public void IsGreaterOrTheSameTest()
        {
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x03) >= _expectedTelegramVersion);
            // A higher last byte with equal major and minor passes, as does a higher minor.
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x04) >= _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x03, 0x04) >= _expectedTelegramVersion);
        }

        [Test]
        public void IsGreaterThanFailTest()
        {
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x03) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x00, 0x02, 0x03) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x01, 0x03) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x02) > _expectedTelegramVersion);
            // 0.2.4 is not greater despite its last byte of 4, because its major component is
            // lower.
            Assert.IsFalse(new TelegramVersion(0x00, 0x02, 0x04) > _expectedTelegramVersion);
        }

        [Test]
        public void IsGreaterThanTest()
        {
            Assert.IsTrue(new TelegramVersion(0x02, 0x02, 0x03) > _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x03, 0x03) > _expectedTelegramVersion);
            // A higher major, or an equal major with a higher minor, is enough.
            Assert.IsTrue(new TelegramVersion(0x01, 0x04, 0x04) > _expectedTelegramVersion);
        }

        [Test]
        public void IsLessOrTheSameFailTest()
        {
            // A higher minor puts both versions above the reference.
            Assert.IsFalse(new TelegramVersion(0x01, 0x04, 0x04) <= _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x03, 0x03) <= _expectedTelegramVersion);
        }

        [Test]
        public void IsLessOrTheSameTest()
        {
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x03) <= _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x01, 0x03) <= _expectedTelegramVersion);
        }

        [Test]
        public void IsLessThanFailTest()
        {
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x03) < _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x02, 0x02, 0x03) < _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x03, 0x03) < _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x04) < _expectedTelegramVersion);
            // 2.2.2 is not below the reference although its last byte is smaller, because its
            // major is higher.
            Assert.IsFalse(new TelegramVersion(0x02, 0x02, 0x02) < _expectedTelegramVersion);
        }

        [Test]
        public void IsLessThanTest()
        {
            Assert.IsTrue(new TelegramVersion(0x00, 0x02, 0x03) < _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x01, 0x03) < _expectedTelegramVersion);
            // 1.0.2 is below through its minor component and 0.2.4 through its major one.
            Assert.IsTrue(new TelegramVersion(0x01, 0x00, 0x02) < _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x00, 0x02, 0x04) < _expectedTelegramVersion);
        }

        [Test]
        public void IsNotTheSameFailTest()
        {
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x03) != _expectedTelegramVersion);
            // != follows the same rule as Equals, so a different last byte alone does not make
            // versions unequal.
            Assert.IsFalse(new TelegramVersion(0x01, 0x02, 0x04) != _expectedTelegramVersion);
        }

        [Test]
        public void IsNotTheSameTest()
        {
            Assert.IsTrue(new TelegramVersion(0x01, 0x01, 0x03) != _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x03, 0x03) != _expectedTelegramVersion);
        }

        [Test]
        public void IsTheSameFailTest()
        {
            // A different minor component makes == false.
            Assert.IsFalse(new TelegramVersion(0x01, 0x00, 0x03) == _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(0x01, 0x04, 0x03) == _expectedTelegramVersion);
        }

        [Test]
        public void IsTheSameTest()
        {
            // == accepts any last byte once major and minor match, as Equals does.
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x03) == _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x02) == _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x04) == _expectedTelegramVersion);
        }

        [Test]
        public void TelegramVersionConstructorTest()
        {
            Assert.IsTrue(new TelegramVersion(0x01, 0x02, 0x03).Equals(_expectedTelegramVersion));
        }

        [Test]
        public void ToStringTest()
        {
            var telegramVersion = new TelegramVersion(0x01, 0x02, 0x03);
            Assert.AreEqual(ExpectedString, telegramVersion.ToString());
        }
    }
}
