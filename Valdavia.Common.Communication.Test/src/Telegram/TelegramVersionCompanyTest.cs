/*
 * Checks that TelegramVersion, compared with a fixed 1.2.3 reference, treats a first component of
 * 21 like 1, 20 as lower and 22 as higher. The checks cover Equals, GetHashCode and all six
 * operators. The second component decides before the third, as the cases with a smaller second but
 * larger third component show. Compared with the matching FirmwareVersion tests, cases such as
 * 21.1.5 and 21.4.4 exercise the second component further.
 */
using NUnit.Framework;
using Valdavia.Common.Communication.Telegram;

namespace Valdavia.Common.Communication.Test.Telegram
{
    [TestFixture]
    public class TelegramVersionCompanyTest
    {
        /// <summary>
        /// Reference value 1.2.3, shared read-only by all tests.
        /// </summary>
        private readonly TelegramVersion _expectedTelegramVersion = new TelegramVersion(1, 2, 3);

        [Test]
        public void EqualsCompanyTest()
        {
            // 21.2.3 must equal 1.2.3 under Equals; the hash test below depends on the same rule.
            Assert.IsTrue(new TelegramVersion(21, 2, 3).Equals(_expectedTelegramVersion));
        }

        [Test]
        public void GetHashCodeCompanyTest()
        {
            var telegramVersion = new TelegramVersion(21, 2, 3);
            // The hash codes must agree because Equals treats these two values as equal.
            Assert.AreEqual(_expectedTelegramVersion.GetHashCode(), telegramVersion.GetHashCode());
        }

        [Test]
        public void IsGreaterOrTheSameCompanyTest()
        {
            Assert.IsTrue(new TelegramVersion(21, 2, 3) >= _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(21, 2, 4) >= _expectedTelegramVersion);
        }

        [Test]
        public void IsGreaterOrTheSameFailCompanyTest()
        {
            // 21.1.0 fails on the second component (1 < 2). 21.0.4 shows that the second component
            // outranks the larger third component.
            Assert.IsFalse(new TelegramVersion(21, 1, 0) >= _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 0, 4) >= _expectedTelegramVersion);
        }

        [Test]
        public void IsGreaterThanCompanyTest()
        {
            // The false cases are equality and each component lowered in turn. In 20.2.4 the first
            // component decides before the higher third component.
            Assert.IsFalse(new TelegramVersion(21, 2, 3) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(20, 2, 3) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 1, 3) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 2, 2) > _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(20, 2, 4) > _expectedTelegramVersion);

            // 21.4.4 raises both the second and third components; the second alone already
            // decides.
            Assert.IsTrue(new TelegramVersion(22, 2, 3) > _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(21, 3, 3) > _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(21, 4, 4) > _expectedTelegramVersion);
        }

        [Test]
        public void IsLessOrTheSameCompanyTest()
        {
            // <= must accept the equal value and a lower third component.
            Assert.IsTrue(new TelegramVersion(21, 2, 3) <= _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(21, 2, 2) <= _expectedTelegramVersion);
        }

        [Test]
        public void IsLessOrTheSameFailCompanyTest()
        {
            // Both values fail because their second component (4 or 3) exceeds 2, whatever the
            // third component is.
            Assert.IsFalse(new TelegramVersion(21, 4, 4) <= _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 3, 3) <= _expectedTelegramVersion);
        }

        [Test]
        public void IsLessThanCompanyTest()
        {
            Assert.IsFalse(new TelegramVersion(21, 2, 3) < _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(20, 2, 3) < _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(21, 1, 3) < _expectedTelegramVersion);
            // 21.1.5 is less because the second component (1 < 2) decides before the larger third
            // component (5 > 3).
            Assert.IsTrue(new TelegramVersion(21, 1, 5) < _expectedTelegramVersion);
            Assert.IsTrue(new TelegramVersion(20, 2, 4) < _expectedTelegramVersion);

            Assert.IsFalse(new TelegramVersion(22, 2, 3) < _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 3, 3) < _expectedTelegramVersion);
            Assert.IsFalse(new TelegramVersion(21, 2, 4) < _expectedTelegramVersion);
            // 22.2.2 is not less because the first component 22 ranks above 1, which outweighs the
            // lower third component.
            Assert.IsFalse(new TelegramVersion(22, 2, 2) < _expectedTelegramVersion);
        }
        [Test]
        public void IsNotTheSameCompanyTest()
        {
            // Only the second component differs, so != must be true even though 21 and 1 count as
            // equal.
            Assert.IsTrue(new TelegramVersion(21, 3, 3) != _expectedTelegramVersion);
        }

        [Test]
        public void IsNotTheSameFailCompanyTest()
        {
            Assert.IsFalse(new TelegramVersion(21, 2, 3) != _expectedTelegramVersion);
        }

        [Test]
        public void IsTheSameCompanyTest()
        {
            // The two sides are separate instances, so a true result shows that == compares
            // values, not references.
            Assert.IsTrue(new TelegramVersion(21, 2, 3) == _expectedTelegramVersion);
        }

        [Test]
        public void IsTheSameFailCompanyTest()
        {
            // A second component of 0 instead of 2 makes == false.
            Assert.IsFalse(new TelegramVersion(21, 0, 3) == _expectedTelegramVersion);
        }
    }
}
