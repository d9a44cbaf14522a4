// The one short example of the libraries. It opens the Config project file named on its command line,
// round-trips heat-calculation parameters, drives the adapters on the simulated ASD 535 from stubs/
// (a stand-in, since a device is not rebuilt) and calls the solver's callback delegate once.
using System;
using System.IO;
using Config;
using Valdavia.ASD.Core.Device.Adapter;
using Valdavia.ASD.Core.Device.Data;
using Valdavia.ASD.PipeFlow.NonLinSolve;
using Valdavia.Common.Communication.Device.Type;
using Valdavia.Common.Communication.Firmware;
using Valdavia.Common.ParameterTransfer;
using Valdavia.Common.ParameterTransfer.Model;
using Valdavia.Common.Utilities.Extension;
using Valdavia.Stubs;

namespace Valdavia.Example
{
    internal static class Program
    {
        /// <summary>
        /// Each part runs in turn, and only the project load is guarded, so an exception in any
        /// later step ends the program.
        /// </summary>
        private static unsafe void Main(string[] args)
        {
            var form = new MainForm();
            try
            {
                // With no command-line argument, args[0] throws; the catch below reports it like a
                // load failure, and the rest still runs.
                var oldFile = form.OpenProject(args[0]);
                Console.WriteLine($"Project: old file {oldFile}, customer '{form.ProjectText.Kunde}', channel 1 day sensitivity {form.SmokeSensorCh1Day.empf}, fan level {form.SpeedData.GetLevelTxt()}");
            }
            catch (Exception)
            {
                Console.WriteLine("The project file cannot be loaded.");
            }

            var heatCalcData = new HeatCalcData();
            heatCalcData.LineI_Params.PMax = 250;
            // GetTempFileName creates an empty file. The file is deleted only after the import
            // succeeds, since an exception before then skips the delete.
            var file = Path.GetTempFileName();
            new ExportParameter().Export(heatCalcData, file);
            Console.WriteLine($"Heat calculation: line I PMax imported back as {new ImportParameter().Import(file).LineI_Params.PMax}");
            File.Delete(file);

            // Cmd registers every ASD 535 command for FirmwareVersion.AllVersions, so
            // CommandDependency.Find matches them for any firmware number given here.
            var device = new SimulatedAsdDevice(EDeviceId.ASD535, 2, new FirmwareVersion(1, 10, 0));
            ExtrasAdapter.WriteTime(device, new TimeDataDto());
            Console.WriteLine($"Clock: {ExtrasAdapter.ReadTime(device).Timestamp}");
            IsolationAdapter.Write(device, new IsolationDataDto { Channel2IsIsolated = true });
            var isolation = IsolationAdapter.Read(device);
            Console.WriteLine($"Isolation: channel 1 {isolation.Channel1IsIsolated}, channel 2 {isolation.Channel2IsIsolated}");
            // The timestamp becomes four bytes in the machine's byte order and fills bytes 2 to 5
            // of each channel's filter state below.
            var replaced = BitConverter.GetBytes(new DateTime(2024, 3, 1).ToUnixTimestamp());
            // The chained assignment puts one array in both slots, so a change made through one
            // channel also shows in the other.
            device.FilterConfiguration[0] = device.FilterConfiguration[1] = new byte[] { 0, 1, 12 };
            device.FilterState[0] = device.FilterState[1] = new byte[] { 0, 0, replaced[0], replaced[1], replaced[2], replaced[3], 0x01, 0x2C };
            foreach (var channel in FilterAdapter.Read(device).Channels)
            {
                Console.WriteLine($"Filter channel {channel.Number}: activated {channel.IsActivated}, service life {channel.ServiceLife}, operating life {channel.OperatingLife}, last replaced {channel.LastReplacementTimestamp:d}");
            }
            ExtrasAdapter.WriteRelayTest(device, new RelayTestDataDto { RelayAlarm = true, Rim11 = true });
            Console.WriteLine($"Relay test sent: {BitConverter.ToString(device.LastData)}");
            Console.WriteLine($"Alarm on channel 0 triggered: {ExtrasAdapter.TriggerEvent(device, 0, new EventTriggerDataDto { TriggerAlarm = true })}");

            NagCallbackPtrDelegate callback = Square;
            // Both buffers hold two values, matching the dimension 2 passed to the callback; a
            // larger dimension would run past their ends.
            var point = stackalloc double[] { 1.5, 2 };
            var values = stackalloc double[2];
            var userflag = 0;
            // Square writes 1.5 * 1.5 and 2 * 2, so values becomes (2.25, 4).
            callback(2, point, values, &userflag);
            Console.WriteLine($"Solver callback: f(1.5, 2) = ({values[0]}, {values[1]})");
        }

        /// <summary>
        /// Reads and writes the first dim entries behind both pointers, so the caller must supply
        /// at least that many in each.
        /// </summary>
        private static unsafe void Square(int dim, double* pptr, double* fptr, int* userflag)
        {
            for (var i = 0; i < dim; i++)
            {
                fptr[i] = pptr[i] * pptr[i];
            }
        }
    }
}
