using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace LORDAVIO.Client.Android.TransferObjects
{
    /// <summary>
    /// Item Selected User field
    /// </summary>
    public class SelectedUF
    {

        public virtual int SelectedUFId { get; set; }
        public virtual string SelectedUFOptionPath { get; set; }

        /// <summary>
        /// Un-Selected user field
        /// user field Id , User Field Name
        /// </summary>
        public virtual Dictionary<int, string> DicUserfieldValues { get; set; }

    }

    /// <summary>
    /// Serialization Utility
    /// </summary>
    public static class SerializationUtil
    {

        /// <summary>  
        /// serialize object to String  
        /// <param name="t">target object to serialize</param>  
        /// <returns>serialized string</returns>  
        /// </summary>  
        public static string SerializaObject<T>(T t)
        {
            // Uses the runtime type of t rather than T, so a derived object is written with its
            // own members; a null t throws here.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(t.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, t);
                // The serializer writes UTF-8, matching the decoding used by DeSerializaObject.
                string serializeString = Encoding.UTF8.GetString(stream.ToArray());
                return serializeString;
            }
        }


        /// <summary>  
        /// deserialize string to object  
        /// <param name="deserializeString">target syting  to deserialize</param>  
        /// <returns>deserialized object</returns>  
        /// </summary>  
        public static T DeSerializaObject<T>(string deserializeString) where T : class
        {
            try
            {
                DataContractJsonSerializer _serializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(deserializeString)))
                {
                    // Gives null instead of throwing when the result is not a T.
                    T _t = _serializer.ReadObject(stream) as T;
                    return _t;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
