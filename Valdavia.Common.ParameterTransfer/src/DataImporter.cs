using System;
using System.IO;
using System.Xml.Serialization;

using Valdavia.Common.ParameterTransfer.Exceptions;

namespace Valdavia.Common.ParameterTransfer
{
    /// <summary>
    /// Class to manage a importer of configuration Files on Systems
    /// </summary>
    /// <typeparam name="T">Type to be imported</typeparam>
    public class DataImporter<T> : IDataImporter<T>
    {
        /// <summary>
        /// Imports the data or information from an XML file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>T data</returns>
        public T ImportDataXml(string filename)
        {
            var serializer = new XmlSerializer(typeof(T));
            T result;
            try
            {
                // The using block closes the file before returning, also when deserialization
                // throws.
                using (var configFileStream = File.OpenRead(filename))
                {
                    result = (T)serializer.Deserialize(configFileStream);
                }
            }
            catch (Exception)
            {
                // Any failure, whether opening the file or parsing the XML, ends as this
                // exception, and the original exception is not attached as inner.
                throw new DataImporterException("Serializing fault", "DataImporter", true);
            }

            return result;
        }
    }
}
