using System;

namespace Valdavia.Common.ParameterTransfer.Model
{
    [Serializable]
    public class HeatCalcData
    {
        public LineData LineI_Data;
        public SOutputParams LineI_Params;
        public LineData LineII_Data;
        public SOutputParams LineII_Params;
        /// <summary>
        /// Creates each of the four parts so that no field of a new instance starts null.
        /// </summary>
        public HeatCalcData()
        {
            LineI_Data = new LineData();
            LineII_Data = new LineData();
            LineI_Params = new SOutputParams();
            LineII_Params = new SOutputParams();
        }
    }
}
