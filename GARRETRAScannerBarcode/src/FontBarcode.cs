/*
 * Renders the text in a barcode font instead of drawing bars, onto a fixed 400 by 100 image or
 * onto a caller's Graphics, then adds the same flag-built footer as the other IBarcode classes.
 * The text goes to the font unchanged, with no filtering, case change or added characters, so the
 * image shows whatever the font draws for it. As in the other classes, the canvas field is set
 * before either draw call.
 */
using System.Drawing;

namespace GARRETRA.Scanner.Barcode
{
    public class FontBarcode : IBarcode
    {
        private const int BARCODE_IMAGE_HEIGHT = 100;
        /// <summary>
        /// The width is fixed regardless of text length; output past 400 pixels is clipped.
        /// </summary>
        private const int BARCODE_IMAGE_WIDTH = 400;
        private const int LOCATION_TOP = 10;
        private const int LOCATION_LEFT = 0;
        private const float FOOTER_TOP = 55;
        private const float FOOTER_LEFT = 30;

        /// <summary>
        /// Set by each public method; both draw helpers write through it.
        /// </summary>
        private Graphics canvas = null;

        public FontBarcode()
        {

        }

        /// <summary>
        /// Unlike the bar classes, no readable text row is drawn, only the font output and the
        /// footer.
        /// </summary>
        public Bitmap GenerateBarcode(string BarcodeText, bool Stamper
            , string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            System.Drawing.Bitmap barcode = new System.Drawing.Bitmap(FontBarcode.BARCODE_IMAGE_WIDTH,
                FontBarcode.BARCODE_IMAGE_HEIGHT);
            this.canvas = Graphics.FromImage(barcode);
            this.DrawBarcodePart(BarcodeText);
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));
            // Disposed because this method created the Graphics; the caller owns the returned
            // bitmap.
            this.canvas.Dispose();

            return barcode;
        }

        /// <summary>
        /// Canvas is not disposed; the caller keeps ownership.
        /// </summary>
        public void GenerateBarcodeOnCanvas(System.Drawing.Graphics Canvas
            , string BarcodeText
            , bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            this.canvas = Canvas;

            this.DrawBarcodePart(BarcodeText);
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));
        }

        private void DrawBarcodePart(string CodeText)
        {
            // If the font is not installed, GDI+ falls back to another family and plain text is
            // drawn instead of bars. A new Font and SolidBrush are made and released on each call.
            using (Font font = new Font("IDAutomationHC39M", 9))
            using (SolidBrush brush = new SolidBrush(System.Drawing.Color.Black))
            {
                // Drawn at (0, 10), the same top edge the bar classes use for their bars.
                this.canvas.DrawString(
                     CodeText,
                     font,
                     brush,
                     new Point(FontBarcode.LOCATION_LEFT, FontBarcode.LOCATION_TOP));
            }
        }

        /// <summary>
        /// Footer at (30, 55), matching the other barcode classes' footer position.
        /// </summary>
        private void DrawFooterTextPart(string Text)
        {
            using (FontFamily family = new FontFamily("Calibri"))
            using (Font font = new Font(family, 10, FontStyle.Regular))
            {
                this.canvas.DrawString(Text
                        , font
                        , System.Drawing.Brushes.Black
                        , new PointF(FontBarcode.FOOTER_LEFT, FontBarcode.FOOTER_TOP));
            }
        }
    }
}
