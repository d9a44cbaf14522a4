/*
 * Reads a HeatCalcData object from the given file through BinaryStorage, the read side of what
 * ExportParameter writes.
 */
using Valdavia.Common.ParameterTransfer.Model;
using Valdavia.Common.Utilities.Persistence;

namespace Valdavia.Common.ParameterTransfer
{
    public class ImportParameter
    {
        public HeatCalcData Import(string fileName)
        {
            return BinaryStorage.Read<HeatCalcData>(fileName);
        }
    }
}
