/*
 * Tests that ExportParameter and ImportParameter round-trip HeatCalcData through a file, and that
 * DataImporter reads XmlSerializer output and rejects other content. SetUp gives each test a fresh
 * temporary path, and TearDown deletes it.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NUnit.Framework;
using Valdavia.Common.ParameterTransfer;
using Valdavia.Common.ParameterTransfer.Exceptions;
using Valdavia.Common.ParameterTransfer.Model;

namespace Valdavia.Test.ParameterTransfer
{
    [TestFixture]
    public class ParameterTransferTest
    {
        private string _file;

        [SetUp]
        public void CreateFileName()
        {
            _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        }

        [TearDown]
        public void DeleteFile()
        {
            File.Delete(_file);
        }

        [Test]
        public void ExportThenImportGivesTheSameData()
        {
            var data = new HeatCalcData();
            data.LineI_Data.LengthDetection = 42.5;
            data.LineII_Data.DiameterSupplier = 25;
            data.LineI_Params.PMax = 300;
            data.LineII_Params.TVerification = 12;
            // The file already holds text, so the round trip also checks that Export replaces
            // existing content.
            File.WriteAllText(_file, "an older export");

            new ExportParameter().Export(data, _file);
            var imported = new ImportParameter().Import(_file);

            Assert.AreEqual(42.5, imported.LineI_Data.LengthDetection);
            Assert.AreEqual(25, imported.LineII_Data.DiameterSupplier);
            Assert.AreEqual(300, imported.LineI_Params.PMax);
            Assert.AreEqual(12, imported.LineII_Params.TVerification);
        }

        [Test]
        public void ImportsXmlData()
        {
            using (var stream = File.Create(_file))
            {
                // The file is written with the standard XmlSerializer, so ImportDataXml is checked
                // against plain serializer output.
                new XmlSerializer(typeof(LineData)).Serialize(stream, new LineData { LengthSupplier = 7.5 });
            }

            Assert.AreEqual(7.5, new DataImporter<LineData>().ImportDataXml(_file).LengthSupplier);
        }

        [Test]
        public void ImportOfOtherDataRaisesDataImporterException()
        {
            File.WriteAllText(_file, "no xml");

            // Text that is not XML is expected to surface as DataImporterException, not as the XML
            // parser's own exception.
            var exception = Assert.Throws<DataImporterException>(() => new DataImporter<LineData>().ImportDataXml(_file));
            StringAssert.EndsWith("DataImporter = True", exception.Message);
        }
    }
}
