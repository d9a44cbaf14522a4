namespace Valdavia.Common.Communication.Test.ScanExport
{
    using System.Net;
    using System.Net.Sockets;
    using NUnit.Framework;
    using Valdavia.Common.Communication.ScanExport;
    using Valdavia.Common.Communication.ScanExport.Model;
    using Valdavia.Common.Communication.ScanExport.ViewModel;

    [TestFixture]
    public class ScanExportBusRangeTest
    {
        /// <summary>
        /// Recreated by InitializeViewModel before each test, so additions from one test do not
        /// carry into the next.
        /// </summary>
        private ScanExportDialogViewModel _viewModel;

        /// <summary>
        /// Expected content of the first entry, used to check whether that entry stayed unchanged
        /// after an addition.
        /// </summary>
        private readonly NetworkInfo _defaultNetworkInfo = new NetworkInfo()
        {
            Protocol = EScanExportProtocol.Ip, Address = new IPAddress(new byte[] {192, 168, 0, 1}).ToString(), Port = 4000, BusAddressStart = 10, BusAddressStop = 20
        };

        [SetUp]
        public void InitializeViewModel()
        {
            _viewModel = new ScanExportDialogViewModel();
            _viewModel.NetworkViewModels.Add(new NetworkViewModel(_defaultNetworkInfo));
        }

        /// <summary>
        /// Builds an expected entry that differs from the default only in its bus range.
        /// </summary>
        private NetworkInfo CreateNetworkInfo(byte busAddressStart, byte busAddressStop)
        {
            return new NetworkInfo
            {
                Protocol = EScanExportProtocol.Ip,
                Address = new IPAddress(new byte[] { 192, 168, 0, 1 }).ToString(),
                Port = 4000,
                BusAddressStart = busAddressStart,
                BusAddressStop = busAddressStop
            };
        }

        /// <summary>
        /// Uses the default entry's protocol, address and port, so only the bus range decides
        /// whether AddCommand merges or adds. Address is set here as four bytes, while NetworkInfo
        /// holds it as a string.
        /// </summary>
        private void AddViewModelBusRange(byte busAddressStart, byte busAddressStop)
        {
            _viewModel.Protocol = EScanExportProtocol.Ip;
            _viewModel.Address = new byte[] {192, 168, 0, 1};
            _viewModel.Port = 4000;
            _viewModel.BusAddressStart = busAddressStart;
            _viewModel.BusAddressStop = busAddressStop;
            _viewModel.AddCommand.Execute(null);
        }

        /// <summary>
        /// Two null arguments pass every check and return true.
        /// </summary>
        private bool NetworkInfoEquals(NetworkInfo left, NetworkInfo right)
        {
            if (left?.Protocol != right?.Protocol)
            {
                return false;
            }

            if (left?.Address != right?.Address)
            {
                return false;
            }

            if (left?.Port != right?.Port)
            {
                return false;
            }

            // A missing entry on one side gives null, which makes the comparison unequal.
            if (left?.BusAddressStart != right?.BusAddressStart)
            {
                return false;
            }

            if (left?.BusAddressStop != right?.BusAddressStop)
            {
                return false;
            }

            return true;
        }

        [Test]
        public void AddHigherSecondNetworkInfo()
        {
            // 31 to 52 neither overlaps nor touches 10 to 20, so it is appended after the
            // unchanged default.
            AddViewModelBusRange(31, 52);

            var network = CreateNetworkInfo(31, 52);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, _defaultNetworkInfo));
            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[1]?.Info, network));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 2);
        }

        [Test]
        public void AddLowerSecondNetworkInfo()
        {
            // 1 to 8 leaves address 9 free, so it stays separate. The default stays at index 0
            // even though the new range is lower.
            AddViewModelBusRange(1, 8);
            var network = CreateNetworkInfo(1, 8);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, _defaultNetworkInfo));
            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[1]?.Info, network));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 2);
        }

        [Test]
        public void AddNetworkInfo()
        {
            var network = CreateNetworkInfo(10, 20);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, network));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void AddNetworkTwiceInfo()
        {
            var network = CreateNetworkInfo(10, 20);
            // Adding an identical range leaves one entry, not a duplicate.
            AddViewModelBusRange(10, 20);
            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, network));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void AddThirdNetworkInfoToMergeBoth()
        {
            // 1 to 5 is first added on its own. Then 6 to 9 touches both 5 and 10, so all three
            // ranges collapse into 1 to 20.
            AddViewModelBusRange(1, 5);
            AddViewModelBusRange(6, 9);

            var mergedNetwork = CreateNetworkInfo(1, 20);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void AddThirdNetworkInfoToMergeLower()
        {
            // 6 to 8 touches 1 to 5 but leaves 9 free, so only the lower pair merges into 1 to 8,
            // listed after the default.
            AddViewModelBusRange(1, 5);

            AddViewModelBusRange(6, 8);
            var newNetwork = CreateNetworkInfo(1, 8);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, _defaultNetworkInfo));
            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[1]?.Info, newNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 2);
        }

        [Test]
        public void AddThirdNetworkInfoToMergeUpper()
        {
            // 6 to 9 touches 10 but not 4, so it merges upward into 6 to 20, asserted at index 1
            // after 1 to 4.
            AddViewModelBusRange(1, 4);
            AddViewModelBusRange(6, 9);

            var newNetwork1 = CreateNetworkInfo(1, 4);
            var newNetwork2 = CreateNetworkInfo(6, 20);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, newNetwork1));
            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[1]?.Info, newNetwork2));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 2);
        }

        [Test]
        public void MergeNetworkInfo()
        {
            // The merged entry takes the lower start of the two ranges and the higher stop: 10 and
            // 46.
            AddViewModelBusRange(15, 46);
            var mergedNetwork = CreateNetworkInfo(10, 46);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void MergeNetworkInfoFail()
        {
            // Address 21 stays uncovered, so no merge happens and the default entry is left as it
            // was.
            AddViewModelBusRange(22, 46);
            var mergedNetwork = CreateNetworkInfo(10, 46);

            Assert.IsFalse(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 2);
        }

        [Test]
        public void MergeOverlappingExactNetworkInfo()
        {
            // Start 20 equals the default stop, so the ranges share an address and merge into 10
            // to 55.
            AddViewModelBusRange(20, 55);
            var mergedNetwork = CreateNetworkInfo(10, 55);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void MergeOverlappingHighNetworkInfo()
        {
            AddViewModelBusRange(21, 55);
            var mergedNetwork = CreateNetworkInfo(10, 55);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void MergeOverlappingLowNetworkInfo()
        {
            // 9 sits directly below the default start of 10, so the ranges touch and merge into 5
            // to 20.
            AddViewModelBusRange(5, 9);
            var mergedNetwork = CreateNetworkInfo(5, 20);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }

        [Test]
        public void MergeOverlappingMiddleNetworkInfo()
        {
            // A range wholly inside 10 to 20 is absorbed without changing it.
            AddViewModelBusRange(12, 18);
            var mergedNetwork = CreateNetworkInfo(10, 20);

            Assert.IsTrue(NetworkInfoEquals(_viewModel.NetworkViewModels[0]?.Info, mergedNetwork));
            Assert.IsTrue(_viewModel.NetworkViewModels.Count == 1);
        }
    }
}
