// Stand-in for the commercial SoftekBarcodeLib3 SDK, which can't be had here: the BarcodeReader
// members that PdfSplitBase.ReadOCX calls. It reads page PageNo of a TIFF file with ZXing.Net.
// The tuning properties are kept as they are set; ZXing finds the codes on its own. It has no
// licence of its own and checks no key.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ZXing;

namespace SoftekBarcodeLib3
{
    public class BarcodeReader
    {
        private List<string> barStrings = new List<string>();

        public string LicenseKey { get; set; }
        public bool ReadCode128 { get; set; }
        public bool ReadCode39 { get; set; } = true;
        public bool ReadCode25 { get; set; }
        public bool ReadEAN13 { get; set; }
        public bool ReadEAN8 { get; set; }
        public bool ReadUPCA { get; set; }
        public bool ReadUPCE { get; set; }
        public bool ReadCodabar { get; set; }
        public bool ReadPDF417 { get; set; }
        public bool ReadPatchCodes { get; set; }
        public bool MultipleRead { get; set; }
        public int NoiseReduction { get; set; }
        public int QuietZoneSize { get; set; }
        public int LineJump { get; set; } = 1;
        public int ScanDirection { get; set; }
        public int SkewTolerance { get; set; } = 3;
        public int ColorThreshold { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; } = 255;
        public int MinOccurrence { get; set; } = 1;
        public int PrefOccurrence { get; set; } = 1;
        public bool AllowDuplicateValues { get; set; } = true;
        /// <summary>
        /// The page of the TIFF file to read, from 1.
        /// </summary>
        public int PageNo { get; set; } = 1;

        /// <summary>
        /// Reads the Code 39 and Code 128 codes (as ReadCode39 and ReadCode128 say) on page PageNo
        /// of the file and returns how many were found: all of them with MultipleRead, else the
        /// first. A page that the file doesn't have holds none.
        /// </summary>
        public int ScanBarCode(string FileName)
        {
            barStrings.Clear();
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            if (ReadCode39) formats.Add(BarcodeFormat.CODE_39);
            if (ReadCode128) formats.Add(BarcodeFormat.CODE_128);
            if (formats.Count == 0) return 0;

            using (Bitmap image = new Bitmap(Path.GetFullPath(FileName)))
            {
                if (PageNo < 1 || PageNo > image.GetFrameCount(FrameDimension.Page)) return 0;
                image.SelectActiveFrame(FrameDimension.Page, PageNo - 1);

                ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
                reader.Options.PossibleFormats = formats;
                reader.Options.TryHarder = true;
                Result[] results = MultipleRead ? reader.DecodeMultiple(image) : new[] { reader.Decode(image) };

                IEnumerable<string> texts = (results ?? new Result[0]).Where(r => r != null).Select(r => r.Text)
                    .Where(t => t.Length >= MinLength && t.Length <= MaxLength);
                barStrings = (AllowDuplicateValues ? texts : texts.Distinct()).ToList();
            }
            return barStrings.Count;
        }

        /// <summary>
        /// The text of the Index-th code found by the last scan, from 1.
        /// </summary>
        public string GetBarString(int Index)
        {
            return Index >= 1 && Index <= barStrings.Count ? barStrings[Index - 1] : "";
        }
    }
}
