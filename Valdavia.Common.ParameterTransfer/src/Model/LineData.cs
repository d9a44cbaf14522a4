/*
 * Holds a diameter and a length for a line, each as a detection and a supplier value.
 */
using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public class LineData
    {
        public double DiameterDetection;
        public double DiameterSupplier;
        public double LengthDetection;
        public double LengthSupplier;
        /// <summary>
        /// Zero is already the default for these doubles, so this only makes it explicit.
        /// </summary>
        public LineData()
        {
            LengthDetection = 0;
            DiameterDetection = 0;
            LengthSupplier = 0;
            DiameterSupplier = 0;
        }
    }
}
