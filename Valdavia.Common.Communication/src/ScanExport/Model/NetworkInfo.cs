namespace Valdavia.Common.Communication.ScanExport.Model
{
    /// <summary>
    /// A range of bus addresses reached through one protocol, address and port.
    /// </summary>
    public class NetworkInfo
    {
        public EScanExportProtocol Protocol { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
        public byte BusAddressStart { get; set; }
        public byte BusAddressStop { get; set; }
    }
}
