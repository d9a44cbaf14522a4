/*
 * Relay selection for the relay test. ExtrasAdapter encodes these flags differently per device:
 * the ASD535 layout uses RelayAlarm2, while the ASD532 layout ignores it and places the Rim groups
 * in other bytes.
 */
namespace Valdavia.ASD.Core.Device.Data
{
    public class RelayTestDataDto
    {
        public bool RelayAlarm { get; set; }
        public bool RelayAlarm2 { get; set; }
        public bool RelayFault { get; set; }
        public bool Rim11 { get; set; }
        public bool Rim12 { get; set; }
        public bool Rim13 { get; set; }
        public bool Rim14 { get; set; }
        public bool Rim15 { get; set; }
        public bool Rim21 { get; set; }
        public bool Rim22 { get; set; }
        public bool Rim23 { get; set; }
        public bool Rim24 { get; set; }
        public bool Rim25 { get; set; }
    }
}
