using System;
using System.IO;
using System.Reflection;
using System.Xml;
using NUnit.Framework;

namespace Valdavia.Test.GetConstantDoc
{
    [TestFixture]
    public class GetConstantDocTest
    {
        /// <summary>
        /// Program.Main of the GetConstantDoc tool is private, so it is found by reflection and
        /// invoked with the argument array.
        /// </summary>
        private static readonly MethodInfo Main = System.Reflection.Assembly.Load("Valdavia.ASD.PipeFlow.GetConstantDoc")
            .GetType("Valdavia.ASD.PipeFlow.GetConstantDoc.Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly string TestAssembly = typeof(SampleConstants).Assembly.Location;
        private const string TypeName = "Valdavia.Test.GetConstantDoc.SampleConstants";

        private string _previousFolder;

        [SetUp]
        public void EnterTemporaryFolder()
        {
            _previousFolder = Environment.CurrentDirectory;
            // Each test runs in a new temporary folder made the current directory, so relative
            // outputs such as out.xml land there and TooFewArgumentsPrintUsage can check that it
            // stays empty.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [TearDown]
        public void LeaveTemporaryFolder()
        {
            var folder = Environment.CurrentDirectory;
            // The previous directory is restored before the temporary folder is deleted with
            // everything in it.
            Environment.CurrentDirectory = _previousFolder;
            Directory.Delete(folder, true);
        }

        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try
            {
                // Console.Out is redirected so the tool's printed text can be returned, and it is
                // put back in finally even when Main throws.
                Main.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }

        [Test]
        public void DocumentsConstantsAsXml()
        {
            // Arguments are the assembly, the output file, "NONE" for no XSLT, then type names;
            // the unknown type is expected to be skipped, leaving one Type node.
            Run(TestAssembly, "out.xml", "NONE", TypeName, "No.Such.Type");

            var document = new XmlDocument();
            document.Load("out.xml");
            Assert.AreEqual(1, document.SelectNodes("/DocumentConstants/Type").Count);
            var constant = document.SelectSingleNode("//Constant[Name='MaxPipeLength']");
            Assert.AreEqual("100", constant["Value"].InnerText);
            Assert.AreEqual("Longest pipe in metres.", constant["Summary"].InnerText.Trim());
        }

        [Test]
        public void DocumentsPropertiesOfAnInstance()
        {
            // A lower-case "none" is accepted too; a class without a static constructor is read
            // from an instance.
            Run(TestAssembly, "out.xml", "none", "Valdavia.Test.GetConstantDoc.SampleInstanceConstants");

            var document = new XmlDocument();
            document.Load("out.xml");
            Assert.AreEqual("2", document.SelectSingleNode("//Constant[Name='ChannelCount']/Value").InnerText);
        }

        [Test]
        public void TransformsThroughXslt()
        {
            // With an XSLT path, the XML is also expected in out_Doku.xml next to the transformed
            // out.html.
            Run(TestAssembly, "out.html", Path.Combine(TestContext.CurrentContext.TestDirectory, "const2Doc.xslt"), TypeName);

            StringAssert.Contains("Pa", File.ReadAllText("out_Doku.xml"));
            var html = File.ReadAllText("out.html");
            StringAssert.Contains("<td>PressureUnit</td>", html);
            StringAssert.Contains("<td>Unit of the pressure values.</td>", html);
        }

        [Test]
        public void TooFewArgumentsPrintUsage()
        {
            // Three arguments name no type, so only the usage text is printed and no file is
            // created.
            StringAssert.StartsWith("Usage", Run(TestAssembly, "out.xml", "none"));
            Assert.IsEmpty(Directory.GetFiles(Environment.CurrentDirectory));
        }
    }
}
