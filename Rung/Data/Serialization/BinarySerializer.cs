/*
 * Converts objects to and from byte arrays with the .NET BinaryFormatter. Each call builds its own
 * stream and formatter, so calls share no state. Null passes straight through: Serialize returns
 * null, and the Deserialize methods return null or default(T).
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rung.Data.Serialization
{
    public static class BinarySerializer
    {
        #region Methods (3) 

        public static byte[] Serialize(object pObj)
        {
            if (pObj == null)
                return null;

            MemoryStream lMemoryStream = new MemoryStream();
            BinaryFormatter lBinaryFormatter = new BinaryFormatter();

            try
            {
                lBinaryFormatter.Serialize(lMemoryStream, pObj);
                // Serialize leaves the stream position at the end, so without this rewind the Read
                // below would copy nothing into the array.
                lMemoryStream.Position = 0;

                // The array is sized to the full stream length so it holds every serialized byte.
                byte[] lSerializedBytes = new byte[lMemoryStream.Length];
                lMemoryStream.Read(lSerializedBytes, 0, lSerializedBytes.Length);

                return lSerializedBytes;
            }
            finally
            {
                // The finally block closes the stream even when the formatter throws, for example
                // on a type not marked serializable. The exception still reaches the caller.
                lMemoryStream.Close();
            }
        }

        public static object Deserialize(byte[] pBytes)
        {
            object lDeserializedObject = null;

            if (pBytes == null)
                return lDeserializedObject;

            using (MemoryStream lMemoryStream = new MemoryStream(pBytes))
            {
                lMemoryStream.Position = 0;
                BinaryFormatter lBinaryFormatter = new BinaryFormatter();

                lDeserializedObject = lBinaryFormatter.Deserialize(lMemoryStream);
                lMemoryStream.Close();

                return lDeserializedObject;
            }
        }

        public static T Deserialize<T>(byte[] pBytes)
        {
            T lDeserializedObject = default(T);

            if (pBytes == null)
                return lDeserializedObject;

            using (MemoryStream lMemoryStream = new MemoryStream(pBytes))
            {
                lMemoryStream.Position = 0;
                BinaryFormatter lBinaryFormatter = new BinaryFormatter();

                // The cast throws InvalidCastException when the stored object is not a T. With
                // null input, a value type gives its default, such as 0 for int.
                lDeserializedObject = (T)lBinaryFormatter.Deserialize(lMemoryStream);
                lMemoryStream.Close();

                return lDeserializedObject;
            }
        }

        #endregion Methods 
    }
}
