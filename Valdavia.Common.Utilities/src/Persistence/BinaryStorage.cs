using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Valdavia.Common.Utilities.Persistence
{
    /// <summary>
    /// Stores a serializable object in a binary file and reads it back.
    /// </summary>
    public static class BinaryStorage
    {
        /// <summary>
        /// Writes data to fileName. Without overwrite, an existing file is kept and an IOException
        /// is thrown.
        /// </summary>
        public static void Write<T>(string fileName, T data, bool overwrite)
        {
            using (var stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew))
            {
                new BinaryFormatter().Serialize(stream, data);
            }
        }

        public static T Read<T>(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
