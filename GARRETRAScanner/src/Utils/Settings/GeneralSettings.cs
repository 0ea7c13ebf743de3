/*
 * Loads and saves the single settings record in generalsettings.bin in the current working
 * directory, using the same format as ConnectionSettings: a length-prefixed Base64 string of the
 * UTF-16 XML.
 */
using GARRETRA.Scanner.Utils.Printers;
using System;
using System.IO;
using System.Text;

namespace GARRETRA.Scanner.Utils.Settings
{
    public static class GeneralSettings
    {
        private static string DataFile
        {
            get
            {
                return "generalsettings.bin";
            }
        }

        /// <summary>
        /// Returns a new default item when the file is missing; a stored empty string gives null
        /// instead.
        /// </summary>
        public static GeneralSettingsItem LoadSettings()
        {
            GeneralSettingsItem res = new GeneralSettingsItem();
            
            if(File.Exists(DataFile))
            {
                using(Stream stream = new FileStream(DataFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using(BinaryReader reader = new BinaryReader(stream))
                    {
                        res = Serialization.Deserialize<GeneralSettingsItem>(Encoding.Unicode.GetString(Convert.FromBase64String(reader.ReadString())));
                    }
                }
            }

            return res;
        }

        public static void SaveSettings(GeneralSettingsItem Settings)
        {
            // Replaces the whole file on each save.
            using(Stream stream = new FileStream(DataFile, FileMode.Create, FileAccess.Write))
            {
                using(BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(Convert.ToBase64String(Encoding.Unicode.GetBytes(Serialization.Serialize(Settings))));
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// Holds upload, print and update switches together with barcode printing options whose
        /// types come from PrinterProvider.
        /// </summary>
        public class GeneralSettingsItem
        {
            public string UploadPath { get; set; }
            public string PrinterName { get; set; }
            public Boolean EnableUpload { get; set; }
            public Boolean EnablePrint { get; set; }
            public Boolean EnableUpdate { get; set; }
            public int UpdateDays { get; set; }

            public PrinterProvider.BarcodeTypes BarcodeType { get; set; }
            public PrinterProvider.BarcodeKinds BarcodeKind { get; set; }
            /// <summary>
            /// Stamper, UserCode and Deadline are on/off flags only; this item stores no text for
            /// them.
            /// </summary>
            public Boolean Stamper { get; set; }
            public Boolean UserCode { get; set; }
            public Boolean Deadline { get; set; }

            public Boolean ShowLabelClientDetails { get; set; }

            /// <summary>
            /// These defaults also remain for elements absent from the XML: empty strings, every
            /// switch off, UpdateDays 0, Font barcode type and Code39.
            /// </summary>
            public GeneralSettingsItem()
            {
                this.UploadPath = "";
                this.PrinterName = "";
                this.EnableUpload = false;
                this.EnablePrint = false;
                this.EnableUpdate = false;
                this.UpdateDays = 0;
                this.BarcodeType = PrinterProvider.BarcodeTypes.Font;
                this.BarcodeKind = PrinterProvider.BarcodeKinds.Code39;
                this.Stamper = false;
                this.UserCode = false;
                this.Deadline = false;
                this.ShowLabelClientDetails = false;
            }
        }
    }
}
