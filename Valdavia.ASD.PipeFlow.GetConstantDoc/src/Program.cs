/***********************************************************
 * Program zum Dokumentieren der Konstanten, die in
 * definierten Klassen (z.B. Pf2.Model.SystemBorderConstants) definiert sind
 * Bitte PF2Model.dll + zugehöriges XML-File nehmen,
 * und welche Klassen dokumentiert werden sollen,
 * als Input mitgeben.
 * Dokumentiert werden Name, Wert und Summary der Properties.
 //////////////////////////////////////////////////////////////*/

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace Valdavia.ASD.PipeFlow.GetConstantDoc
{
    /// <summary>
    /// Is responsible for creating a document with all constants of a given assembly
    /// And write it as an xml-file
    /// </summary>
    internal class Program
    {
        readonly List<Type> _typesToDocument = new List<Type>();
        private string _inputAssemblyPath = "";
        private string _outputPathXml = "";
        private string _outputPathXslOutput = "";

        private static void Usage()
        {
            Console.WriteLine(@"Usage: " +
                              "Dokumentieren von Konstanten aus Assemblies und den dazugehörigen XML-Dokumentationsfiles in ein XML-File, wo Dokumentation + der Wert der Konstanten aufgenommen ist\n\r" +
                              "Argumente: Assembly-Pfad AusgabePfad (\"none\" | Pfad-XSL-Skipt) Qualified-Klassenname1 Klassenname2 ...\n\r" +
                              "  Wenn XSL Skript mitgegeben wird, wird dies z.B. zur Erzeugung der HTML Ausgabe benutzt\n\r" +
                              "  Bsp: Pf2Model.dll out.html const2Doc.xslt Pf2.Model.SystemBorderConstants");
        }

        XmlDocument _xmlDocument;
        private string _xslPath;

        private void Init(string[] args)
        {
            if (args.Length < 4)
            {
                Usage();
                return;
            }

            _inputAssemblyPath = args[0];
            _outputPathXml = args[1];
            // "none" is matched case-insensitively and means no XSLT step, so the XML itself is
            // the final output.
            if (args[2].ToLower() != "none")
            {
                _xslPath = args[2];
            }

            // kein Xslt Script mitgegeben, Xml final in Output-File schreiben
            if (!string.IsNullOrEmpty(_xslPath))
            {
                // wir haben XSL-Transform, die Ausgabe der Xslt soll im Ausgabefile liegen
                _outputPathXslOutput = args[1];

                // Ausgabepfad zum fileToOutput path ändern => Xml intermedia path
                _outputPathXml = Path.GetFileNameWithoutExtension(_outputPathXslOutput) + "_Doku.xml";
            }

            Assembly inAssembly;
            try
            {
                Console.WriteLine("Try to load {0}", _inputAssemblyPath);
                inAssembly = Assembly.LoadFrom(_inputAssemblyPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: {0}", e);
                // The error is printed, then rethrown so the program ends without writing output.
                throw;
            }

            _xmlDocument = new XmlDocument();

            // zur Assembly gehörige XML Datei suchen
            var xmlPath = Path.ChangeExtension(_inputAssemblyPath, "XML");
            if (xmlPath == null)
            {
                Console.WriteLine("Error: failed to find coresponding XML file");
                return;
            }

            _xmlDocument.Load(xmlPath);

            // welche typen sollen dokumentiert werden? (die ab Argument 4)
            for (var i = 3; i < args.Length; i++)
            {
                var arg = args[i];
                // Lookup ignores case and does not throw; names not found in the assembly are
                // skipped without a message.
                var type = inAssembly.GetType(arg, false, true);
                if (type != null)
                {
                    _typesToDocument.Add(type);
                    Console.WriteLine("Type {0} found", arg);
                }
            }
        }

        private static void Main(string[] args)
        {
            var program = new Program();

            program.Init(args);
            // Init returns early on fewer than four arguments, leaving this path empty, so nothing
            // is written.
            if (string.IsNullOrEmpty(program._outputPathXml))
            {
                return;
            }


            // erzeuge zuerst eine intermediate-Xml mit den Typen
            var stream = new FileStream(program._outputPathXml, FileMode.Create);
            program.WriteXml(stream);

            // The file must be flushed and closed before the transform below reads it again by
            // path.
            stream.Flush();
            stream.Close();

            // xml zu dokumentierter Xml generieren
            if (!string.IsNullOrEmpty(program._xslPath))
            {
                var xslt = new XslCompiledTransform();
                xslt.Load(program._xslPath);
                xslt.Transform(program._outputPathXml, program._outputPathXslOutput);
            }
        }


        private void WriteType(Type type, XmlTextWriter xmlTextWriter)
        {
            Console.WriteLine("Write Type : {0}", type.FullName ?? "unknown");

            xmlTextWriter.WriteStartElement("Type");
            xmlTextWriter.WriteAttributeString("Name", type.FullName ?? "unknown");
            xmlTextWriter.WriteAttributeString("Assembly", type.AssemblyQualifiedName ?? "unknown");

            object instance = null;
            // Only public properties are listed, since GetMembers without binding flags returns
            // public members.
            var properties = from memberInfo in type.GetMembers()
                             where memberInfo.MemberType == MemberTypes.Property
                             select (PropertyInfo)memberInfo;

            foreach (var property in properties)
            {
                // create Type with Default activator if tpye is not static
                if (instance == null && !(type.IsAbstract && type.IsSealed))
                {
                    try
                    {
                        instance = Activator.CreateInstance(type);
                    }
                    catch
                    {
                        Console.WriteLine("Can't Create Type with activator");
                    }
                }

                // Getting Xml-Summary for the constant
                // little bit hackish
                var path = "doc/members/member[@name='P:" + type.FullName + "." + property.Name + "']/summary";
                var summary = "";
                var node = _xmlDocument.SelectSingleNode(path);
                if (node != null)
                {
                    summary = node.InnerText;
                }

                xmlTextWriter.WriteStartElement("Constant");
                var value = property.GetValue(instance)?.ToString();

                xmlTextWriter.WriteElementString("Name", property.Name);
                xmlTextWriter.WriteElementString("Value", value);
                xmlTextWriter.WriteElementString("Summary", summary);

                xmlTextWriter.WriteEndElement();
            }

            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Erzeugt Xml aus den Constant Klassen, aus der Assembly.
        ///
        /// XML Struktur:
        ///
        /// DocumentConstants
        /// |
        /// |--- Type (Name, Assembly)
        ///       |
        ///       |--- Constant (Name, Value, Summary)
        /// 
        /// </summary>
        private void WriteXml(Stream stream)
        {
            var xmlTextWriter = new XmlTextWriter(stream, Encoding.UTF8);
            xmlTextWriter.WriteStartDocument();

            xmlTextWriter.WriteStartElement("DocumentConstants");

            foreach (var type in _typesToDocument)
            {
                WriteType(type, xmlTextWriter);
            }

            // WriteEndDocument also closes the still open DocumentConstants element.
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Flush();
        }
    }
}
