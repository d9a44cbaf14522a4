using System;

namespace Valdavia.Common.Communication.Firmware
{
    /// <summary>
    /// A version of three numbers, printed as "01.02.03" and ordered by the first number, then the
    /// second, then the third where it counts. Company rule: a first number of 20 or more counts 20
    /// less, so 21.2.3 equals 1.2.3, 20.x sorts below 1.x and 22.x above it.
    /// </summary>
    public abstract class ThreePartVersion
    {
        private readonly byte _first;
        private readonly byte _second;
        private readonly byte _third;
        private readonly bool _thirdCounts;

        protected ThreePartVersion(byte first, byte second, byte third, bool thirdCounts)
        {
            _first = first;
            _second = second;
            _third = third;
            _thirdCounts = thirdCounts;
        }

        private int SortKey => (_first >= 20 ? _first - 20 : _first) << 16 | _second << 8 | (_thirdCounts ? _third : 0);

        protected static byte[] ParseParts(string text)
        {
            return Array.ConvertAll(text.Split('.'), byte.Parse);
        }

        public override bool Equals(object obj)
        {
            return obj is ThreePartVersion other && other.GetType() == GetType() && other.SortKey == SortKey;
        }

        public override int GetHashCode()
        {
            return SortKey;
        }

        public override string ToString()
        {
            return $"{_first:D2}.{_second:D2}.{_third:D2}";
        }

        public static bool operator ==(ThreePartVersion left, ThreePartVersion right) => Equals(left, right);

        public static bool operator !=(ThreePartVersion left, ThreePartVersion right) => !Equals(left, right);

        public static bool operator <(ThreePartVersion left, ThreePartVersion right) => left.SortKey < right.SortKey;

        public static bool operator >(ThreePartVersion left, ThreePartVersion right) => left.SortKey > right.SortKey;

        public static bool operator <=(ThreePartVersion left, ThreePartVersion right) => left.SortKey <= right.SortKey;

        public static bool operator >=(ThreePartVersion left, ThreePartVersion right) => left.SortKey >= right.SortKey;
    }
}
