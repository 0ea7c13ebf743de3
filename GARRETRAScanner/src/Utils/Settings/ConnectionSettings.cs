/*
 * Loads and saves the list of server connections in connections.bin in the current working
 * directory. The file holds one length-prefixed BinaryWriter string: the Base64 text of the UTF-16
 * bytes of the list's XML from Serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GARRETRA.Scanner.Utils.Settings
{
    public static class ConnectionSettings
    {
        private static string DataFile
        {
            get
            {
                return "connections.bin";
            }
        }

        public static List<ConnectionItem> LoadSettings()
        {
            List<ConnectionItem> res = new List<ConnectionItem>();
            // A missing file gives an empty list, while a stored empty string gives null from
            // Deserialize.
            if (File.Exists(DataFile))
            {
                using (Stream stream = new FileStream(DataFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        res = Serialization.Deserialize<List<ConnectionItem>>(Encoding.Unicode.GetString(Convert.FromBase64String(reader.ReadString())));
                    }
                }
            }

            return res;
        }

        public static void SaveSettings(List<ConnectionItem> Connections)
        {
            // FileMode.Create truncates any existing file, so each save replaces the whole list.
            using (Stream stream = new FileStream(DataFile, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Convert.ToBase64String(Encoding.Unicode.GetBytes(Serialization.Serialize(Connections))));
                    writer.Flush();
                }
            }
        }

        public class ConnectionItem
        {
            public int Id { get; set; }
            public string BarcodeURL { get; set; }
            public string UploadURL { get; set; }
            public string LoginName { get; set; }
            public string Password { get; set; }

            /// <summary>
            /// XmlSerializer needs this parameterless constructor; it sets Id to -1 and the strings
            /// to null, and these values remain for elements absent from the XML.
            /// </summary>
            public ConnectionItem()
            {
                this.Id = -1;
                this.BarcodeURL = null;
                this.UploadURL = null;
                this.LoginName = null;
                this.Password = null;
            }
        }
    }
}
