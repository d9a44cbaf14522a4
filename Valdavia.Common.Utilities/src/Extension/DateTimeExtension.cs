using System;

namespace Valdavia.Common.Utilities.Extension
{
    public static class DateTimeExtension
    {
        /// <summary>
        /// Whole seconds since 1970-01-01 00:00; the date is taken as it stands, without a time zone
        /// conversion, so DateTimeHelper.FromUnixTimestamp gives it back.
        /// </summary>
        public static int ToUnixTimestamp(this DateTime dateTime)
        {
            return (int)(dateTime - DateTime.UnixEpoch).TotalSeconds;
        }
    }
}
