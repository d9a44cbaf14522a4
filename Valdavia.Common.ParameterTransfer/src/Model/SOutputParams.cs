using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public class SOutputParams
    {
        public double PDelta;
        public double PDiff;
        public double PMax;
        public double TDelay;
        public double TVerification;
        /// <summary>
        /// All five values start at zero, the same as the double default.
        /// </summary>
        public SOutputParams()
        {
            PMax = 0;
            PDiff = 0;
            PDelta = 0;
            TDelay = 0;
            TVerification = 0;
        }
    }
}
