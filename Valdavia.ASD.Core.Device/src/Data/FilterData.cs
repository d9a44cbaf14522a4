/*
 * Holds per-channel filter state and a container listing the channels. FilterDataDto starts with
 * an empty list. AddChannel appends without checking for null or duplicate channel numbers, and
 * the public setter lets callers replace the list outright.
 */
using System;
using System.Collections.Generic;

namespace Valdavia.ASD.Core.Device.Data
{
    public class FilterChannelDataDto
    {
        public int Number { get; set; }
        public bool IsActivated { get; set; }
        public bool FilterReplacementIsActive { get; set; }
        public double ServiceLife { get; set; }
        public DateTime LastReplacementTimestamp { get; set; }
        public int OperatingLife { get; set; }
    }

    public class FilterDataDto
    {
        public FilterDataDto()
        {
            Channels = new List<FilterChannelDataDto>();
        }

        public List<FilterChannelDataDto> Channels { get; set; }

        public void AddChannel(FilterChannelDataDto channelData)
        {
            Channels.Add(channelData);
        }
    }
}
