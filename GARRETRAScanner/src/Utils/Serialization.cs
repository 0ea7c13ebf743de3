/*
 * Converts objects to and from XML strings with XmlSerializer; the settings classes wrap these
 * strings in their own file format.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GARRETRA.Scanner.Utils
{
    public static class Serialization
    {
        public static string Serialize<T>(T Obj)
        {
            // Uses the runtime type of Obj, so Obj must not be null.
            XmlSerializer serialize = new XmlSerializer(Obj.GetType());
            StringBuilder builder = new StringBuilder();
            using (StringWriter stream = new StringWriter(builder))
            {
                serialize.Serialize(stream, Obj);
            }
            return builder.ToString();
        }

        public static T Deserialize<T>(string str)
        {
            // Null or empty input yields default(T), for example null for a list.
            if (string.IsNullOrEmpty(str))
            {
                return default(T);
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);
            using (XmlNodeReader stream = new XmlNodeReader(doc.DocumentElement))
            {
                XmlSerializer serialize = new XmlSerializer(typeof(T));
                return (T)serialize.Deserialize(stream);
            }
        }
    }
}
