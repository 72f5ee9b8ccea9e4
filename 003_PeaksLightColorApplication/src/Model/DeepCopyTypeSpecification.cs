using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Perform by type specification in order for the object to perform a deep copy.
    /// </summary>
    public static class DeepCopyTypeSpecification
    {
        /// <summary>
        /// Deep copy
        /// </summary>
        /// <typeparam name="T">Type of copy target</typeparam>
        /// <param name="target">Deep copy target</param>
        /// <returns>Deep copy</returns>
        public static T DeepCopy<T>(T target)
        {
            // BinaryFormatter needs the runtime type of target and everything it references to be
            // marked [Serializable]. Otherwise Serialize throws, and the exception reaches the
            // caller because there is no catch here.
            T result;
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream();

            try
            {
                binaryFormatter.Serialize(memoryStream, target);
                // The stream has to be rewound after writing. Otherwise Deserialize starts reading
                // at the end of the data and fails.
                memoryStream.Position = 0;
                result = (T)binaryFormatter.Deserialize(memoryStream);
            }
            finally
            {
                // The stream is closed in finally so it is released even when serializing or
                // deserializing throws.
                memoryStream.Close();
            }

            return result;
        }
    }
}
