/*
 * Reads one ArrayList from a file written by BinaryFormatter. CheckProject is set as the binder,
 * so every type name in the stream must map to one of the project types it lists, or loading
 * fails.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

namespace Config
{
    class Persistent
    {
        /// <summary>
        /// arr is assigned only after a successful cast, so on any failure the caller's list stays
        /// as passed. The caller then receives a new Exception with no message.
        /// </summary>
        public static void loadObject(string pfad, ref ArrayList arr)
        {
            try
            {
                using Stream openFileStream = new FileStream(pfad, FileMode.Open, FileAccess.Read);
                BinaryFormatter deserializer = new BinaryFormatter();
                // The binder must be set before Deserialize runs, because type names are checked
                // while the stream is read.
                deserializer.Binder = new CheckProject();
                arr = (ArrayList)deserializer.Deserialize(openFileStream);
                openFileStream.Close();

            }
            catch
            {
                throw new Exception();
            }
        }
        
    }
}
