/*
 * Writes a HeatCalcData object to the given file through BinaryStorage, the write side of what
 * ImportParameter reads.
 */
using Valdavia.Common.ParameterTransfer.Model;
using Valdavia.Common.Utilities.Persistence;

namespace Valdavia.Common.ParameterTransfer
{
    public class ExportParameter
    {
        public void Export(HeatCalcData data, string fileName)
        {
            BinaryStorage.Write<HeatCalcData>(fileName, data, true);
        }
    }
}
