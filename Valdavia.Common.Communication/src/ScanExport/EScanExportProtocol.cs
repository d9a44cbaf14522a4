/*
 * Names how a bus range is reached; Ip is the only value.
 */
namespace Valdavia.Common.Communication.ScanExport
{
    public enum EScanExportProtocol
    {
        Ip,
    }
}
