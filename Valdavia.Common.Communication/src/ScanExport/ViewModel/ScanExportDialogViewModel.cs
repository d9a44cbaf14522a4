using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows.Input;
using Valdavia.Common.Communication.ScanExport.Model;

namespace Valdavia.Common.Communication.ScanExport.ViewModel
{
    /// <summary>
    /// The dialog's fields and the bus ranges that its add command collects.
    /// </summary>
    public class ScanExportDialogViewModel
    {
        public ScanExportDialogViewModel()
        {
            AddCommand = new RelayCommand(AddBusRange);
        }

        public EScanExportProtocol Protocol { get; set; }
        public byte[] Address { get; set; }
        public int Port { get; set; }
        public byte BusAddressStart { get; set; }
        public byte BusAddressStop { get; set; }
        public ICommand AddCommand { get; }
        public ObservableCollection<NetworkViewModel> NetworkViewModels { get; } = new ObservableCollection<NetworkViewModel>();

        /// <summary>
        /// Each entry of the same protocol, address and port that overlaps or touches the range in
        /// the fields (21 touches 20) is removed and merged in; the merged range is appended at the
        /// end and the other entries keep their order.
        /// </summary>
        private void AddBusRange()
        {
            var merged = new NetworkInfo
            {
                Protocol = Protocol,
                Address = new IPAddress(Address).ToString(),
                Port = Port,
                BusAddressStart = BusAddressStart,
                BusAddressStop = BusAddressStop
            };
            foreach (var networkViewModel in NetworkViewModels.ToList())
            {
                var info = networkViewModel.Info;
                if (info.Protocol == merged.Protocol && info.Address == merged.Address && info.Port == merged.Port &&
                    info.BusAddressStart <= merged.BusAddressStop + 1 && merged.BusAddressStart <= info.BusAddressStop + 1)
                {
                    merged.BusAddressStart = Math.Min(merged.BusAddressStart, info.BusAddressStart);
                    merged.BusAddressStop = Math.Max(merged.BusAddressStop, info.BusAddressStop);
                    NetworkViewModels.Remove(networkViewModel);
                }
            }
            NetworkViewModels.Add(new NetworkViewModel(merged));
        }
    }
}
