/*
 * Defines what every barcode class offers: build a new bitmap, or draw onto a given Graphics, each
 * taking the text plus footer flags and values.
 */
using System.Drawing;

namespace GARRETRA.Scanner.Barcode
{
    public interface IBarcode
    {
        Bitmap GenerateBarcode(string BarcodeText, bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline, string DeadlineValue);

        void GenerateBarcodeOnCanvas(System.Drawing.Graphics Canvas, string BarcodeText, bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline, string DeadlineValue);
    }
}
