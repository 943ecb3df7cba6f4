/*
 * Converts objects to and from XML text with System.Xml.Serialization.XmlSerializer. Serialize
 * takes the type from the object at runtime, while the generic Deserialize takes it from the
 * caller. Every method catches all exceptions inside its try block and returns a fallback instead:
 * "" from Serialize, and null or default(T) from Deserialize.
 */
using System;
using System.IO;

namespace Rung.Data.Serialization
{
    public static class XmlSerializer
    {
        #region Methods (3) 

        public static string Serialize(object obj)
        {
            // Starting from "" means any failure returns an empty string. This includes a null
            // obj, whose GetType call throws inside the try.
            string xml = "";
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSzr = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                using (MemoryStream ms = new MemoryStream())
                {
                    xmlSzr.Serialize(ms, obj);
                    // The stream is rewound so the reader starts at the first XML character rather
                    // than at the end.
                    ms.Seek(0, SeekOrigin.Begin);
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        xml = sr.ReadToEnd();
                        sr.Close();
                    }
                    ms.Close();
                }
            }
            catch
            { }
            return xml;
        }
        
        public static object Deserialize(string xmlSource)
        {
            // Whitespace-only text returns null without building a serializer. This check sits
            // outside the try, so a null string throws here instead of returning null.
            if (xmlSource.Trim() == "")
                return null;

            object obj = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSzr = new System.Xml.Serialization.XmlSerializer(typeof(object));
                using (StringReader sr = new StringReader(xmlSource))
                {
                    obj = xmlSzr.Deserialize(sr);
                    sr.Close();
                }
            }
            catch
            { }
            return obj;
        }

        public static T Deserialize<T>(string xmlSource)
        {
            if (xmlSource.Trim() == "")
                return default(T);

            T obj = default(T);
            try
            {
                // T sets which root element the serializer expects. A mismatched root throws, the
                // catch absorbs it, and the method returns default(T), for example 0 for int.
                System.Xml.Serialization.XmlSerializer xmlSzr = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (StringReader sr = new StringReader(xmlSource))
                {
                    obj = (T)xmlSzr.Deserialize(sr);
                    sr.Close();
                }
            }
            catch
            { }
            return obj;
        }

        #endregion Methods 
    }
}
