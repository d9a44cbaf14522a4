/*
 * Two plain flags, one each for channel 1 and channel 2.
 */
namespace Valdavia.ASD.Core.Device.Data
{
    public class IsolationDataDto
    {
        public bool Channel1IsIsolated { get; set; }
        public bool Channel2IsIsolated { get; set; }
    }
}
