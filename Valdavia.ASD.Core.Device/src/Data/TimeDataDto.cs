/*
 * Wraps a device clock value as a DateTime, built from the current time, a given DateTime, or an
 * int via FromUnixTimestamp; IsValid accepts only years before 2038.
 */
using Valdavia.Common.Utilities.Helper;
using System;

namespace Valdavia.ASD.Core.Device.Data
{
    public class TimeDataDto
    {
        public TimeDataDto() : this(DateTime.Now) { }

        public TimeDataDto(DateTime timestamp)
        {
            Timestamp = timestamp;
        }

        public TimeDataDto(int unixTimestamp)
        {
            Timestamp = DateTimeHelper.FromUnixTimestamp(unixTimestamp);
        }

        public DateTime Timestamp { get; }

        public bool IsValid => Timestamp.Year < 2038;
    }
}
