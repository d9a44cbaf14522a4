namespace Valdavia.Common.ParameterTransfer
{
    /// <summary>
    /// Defines an Interface for a Data Importer class.
    /// </summary>
    /// <typeparam name="T">Type to be imported</typeparam>
    public interface IDataImporter<out T>
    {
        /// <summary>
        /// Imports the data or information from a Import File.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>T data</returns>
        T ImportDataXml(string filename);
    }
}
