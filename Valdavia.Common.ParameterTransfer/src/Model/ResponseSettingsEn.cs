/*
 * Holds eight limit and period settings, each an SClassesEn struct of eight doubles.
 */
using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public class ResponseSettingsEn
    {
        /// <summary>
        /// With no constructor, these struct fields start with every value at zero.
        /// </summary>
        public SClassesEn DelayingPeriod;
        public SClassesEn MonitoringPeriod;
        public SClassesEn PDeltaLimit;
        public SClassesEn PDiffLimit;
        public SClassesEn PLimit;
        public SClassesEn TDeltaLimit;
        public SClassesEn TDiffLimit;
        public SClassesEn TLimit;
    }
}
