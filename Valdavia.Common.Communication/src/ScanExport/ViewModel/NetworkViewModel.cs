/*
 * Wraps one NetworkInfo as an entry in the dialog's list of merged bus ranges.
 */
using Valdavia.Common.Communication.ScanExport.Model;

namespace Valdavia.Common.Communication.ScanExport.ViewModel
{
    public class NetworkViewModel
    {
        public NetworkViewModel(NetworkInfo info)
        {
            Info = info;
        }

        public NetworkInfo Info { get; }
    }
}
