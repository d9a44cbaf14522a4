using System;

namespace Valdavia.Common.Utilities.Helper
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Seconds since 1970-01-01 00:00 as a date; DateTimeExtension.ToUnixTimestamp undoes it.
        /// </summary>
        public static DateTime FromUnixTimestamp(int unixTimestamp)
        {
            return DateTime.UnixEpoch.AddSeconds(unixTimestamp);
        }
    }
}
