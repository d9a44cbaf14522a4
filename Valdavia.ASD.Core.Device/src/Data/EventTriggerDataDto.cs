/*
 * Selects the event kinds to trigger on one channel; TriggerEventsAsd packs each flag into one bit
 * of the TriggerEvent parameter.
 */
namespace Valdavia.ASD.Core.Device.Data
{
    public class EventTriggerDataDto
    {
        public bool TriggerAlarm { get; set; }
        public bool TriggerAlarm2 { get; set; }
        public bool TriggerPreSignal1 { get; set; }
        public bool TriggerPreSignal2 { get; set; }
        public bool TriggerPreSignal3 { get; set; }
        public bool TriggerFault { get; set; }
    }
}
