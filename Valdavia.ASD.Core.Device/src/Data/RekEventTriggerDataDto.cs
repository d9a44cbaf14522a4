/*
 * REK alarm and fault flags; RekTriggerEventsAsd maps each flag to one bit of a single-byte
 * parameter.
 */
namespace Valdavia.ASD.Core.Device.Data
{
    public class RekEventTriggerDataDto
    {
        public bool TriggerRek1Alarm { get; set; }
        public bool TriggerRek2Alarm { get; set; }
        public bool TriggerRek3Alarm { get; set; }
        public bool TriggerRek4Alarm { get; set; }
        public bool TriggerRekFault { get; set; }
    }
}
