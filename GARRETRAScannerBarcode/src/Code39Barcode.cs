/*
 * Draws a barcode from text using ten-element patterns in which upper-case W and N are black bars,
 * lower-case w and n are white spaces, wide elements are three pixels and narrow ones one pixel.
 * Characters are upper-cased and looked up, and anything not in the table is dropped. No start,
 * stop or check character is added, so the bars hold only what the text contains. Each public
 * method stores the target Graphics in the canvas field, then draws the bars, the readable text
 * and the footer in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GARRETRA.Scanner.Barcode
{
    public class Code39Barcode : IBarcode
    {
        /// <summary>
        /// Bars start at y = 10. Middle patterns are 30 pixels tall and the end patterns 40, the
        /// text row starts at y = 40 and the footer at y = 55.
        /// </summary>
        private const int BARCODE_IMAGE_HEIGHT = 100;
        private const int LOCATION_TOP = 10;
        private const int LOCATION_LEFT = 0;
        private const float TEXT_TOP = 40;
        private const float FOOTER_TOP = 55;
        private const float FOOTER_LEFT = 30;
        private const int BARCODE_HEIGHT = 30;
        private const int BARCODE_LARGE_HEIGHT = 40;
        /// <summary>
        /// With three wide and seven narrow elements in each pattern, every character is 3×3 + 7×1
        /// = 16 pixels wide.
        /// </summary>
        private const int BARCODE_WIDE_WIDTH = 3;
        private const int BARCODE_NARROW_WIDTH = 1;

        /// <summary>
        /// 44 entries: digits, A to Z, and the characters - . space $ / + % *. Lower-case input
        /// matches them through ToUpper.
        /// </summary>
        Dictionary<string, string> codePage;
        /// <summary>
        /// Both cases of a letter share a width, so only the letter decides wide or narrow.
        /// </summary>
        Dictionary<string, int> widthValues;
        /// <summary>
        /// Case decides the colour: upper-case paints black and lower-case paints white.
        /// </summary>
        Dictionary<string, Brush>
            colorValues;
        /// <summary>
        /// Set by each public method before drawing. All the draw helpers write through it.
        /// </summary>
        Graphics canvas = null;

        public Code39Barcode()
        {
            InitializeCodePage();
            InitializeWidthValues();
            InitializeColors();
        }

        /// <summary>
        /// Empty text, or text with no table characters, gives a width of 0, and a Bitmap with zero
        /// width throws ArgumentException.
        /// </summary>
        public Bitmap GenerateBarcode(string BarcodeText
            , bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            string normalizedBarcodeText = this.NormalizeBarcodeText(BarcodeText);

            Bitmap barcode = new Bitmap(this.GetImageWidth(BarcodeText),
                 Code39Barcode.BARCODE_IMAGE_HEIGHT);
            this.canvas = Graphics.FromImage(barcode);
            this.DrawBarcodePart(normalizedBarcodeText);
            this.DrawTextPart(BarcodeText);
            // Builds the footer from the flags as Code128Barcode does; for example, UserCode with
            // U2 and Deadline with D7 gives "U2 HI: D7".
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                 + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                 + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));
            // Disposed because this method created the Graphics. The returned bitmap belongs to
            // the caller.
            this.canvas.Dispose();

            return barcode;
        }

        /// <summary>
        /// Nothing is sized here, so the caller's surface needs 16 pixels per accepted character.
        /// Canvas is left open.
        /// </summary>
        public void GenerateBarcodeOnCanvas(System.Drawing.Graphics Canvas
            , string BarcodeText
            , bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            string normalizedBarcodeText = this.NormalizeBarcodeText(BarcodeText);
            this.canvas = Canvas;

            this.DrawBarcodePart(normalizedBarcodeText);
            this.DrawTextPart(BarcodeText);
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                 + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                 + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));

        }

        /// <summary>
        /// Each pattern alternates bar and space, five of each, and ends in a narrow space that
        /// separates it from the next character.
        /// </summary>
        private void InitializeCodePage()
        {
            this.codePage = new Dictionary<string, string>();

            this.codePage.Add("0", "NnNwWnWnNn");
            this.codePage.Add("1", "WnNwNnNnWn");
            this.codePage.Add("2", "NnWwNnNnWn");
            this.codePage.Add("3", "WnWwNnNnNn");
            this.codePage.Add("4", "NnNwWnNnWn");
            this.codePage.Add("5", "WnNwWnNnNn");
            this.codePage.Add("6", "NnWwWnNnNn");
            this.codePage.Add("7", "NnNwNnWnWn");
            this.codePage.Add("8", "WnNwNnWnNn");
            this.codePage.Add("9", "NnWwNnWnNn");
            this.codePage.Add("A", "WnNnNwNnWn");
            this.codePage.Add("B", "NnWnNwNnWn");
            this.codePage.Add("C", "WnWnNwNnNn");
            this.codePage.Add("D", "NnNnWwNnWn");
            this.codePage.Add("E", "WnNnWwNnNn");
            this.codePage.Add("F", "NnWnWwNnNn");
            this.codePage.Add("G", "NnNnNwWnWn");
            this.codePage.Add("H", "WnNnNwWnNn");
            this.codePage.Add("I", "NnWnNwWnNn");
            this.codePage.Add("J", "NnNnWwWnNn");
            this.codePage.Add("K", "WnNnNnNwWn");
            this.codePage.Add("L", "NnWnNnNwWn");
            this.codePage.Add("M", "WnWnNnNwNn");
            this.codePage.Add("N", "NnNnWnNwWn");
            this.codePage.Add("O", "WnNnWnNwNn");
            this.codePage.Add("P", "NnWnWnNwNn");
            this.codePage.Add("Q", "NnNnNnWwWn");
            this.codePage.Add("R", "WnNnNnWwNn");
            this.codePage.Add("S", "NnWnNnWwNn");
            this.codePage.Add("T", "NnNnWnWwNn");
            this.codePage.Add("U", "WwNnNnNnWn");
            this.codePage.Add("V", "NwWnNnNnWn");
            this.codePage.Add("W", "WwWnNnNnNn");
            this.codePage.Add("X", "NwNnWnNnWn");
            this.codePage.Add("Y", "WwNnWnNnNn");
            this.codePage.Add("Z", "NwWnWnNnNn");
            this.codePage.Add("-", "NwNnNnWnWn");
            this.codePage.Add(".", "WwNnNnWnNn");
            this.codePage.Add(" ", "NwWnNnWnNn");
            this.codePage.Add("$", "NwNwNwNnNn");
            this.codePage.Add("/", "NwNwNnNwNn");
            this.codePage.Add("+", "NwNnNwNwNn");
            this.codePage.Add("%", "NnNwNwNwNn");
            this.codePage.Add("*", "NwNnWnWnNn");

        }

        private void InitializeWidthValues()
        {
            this.widthValues = new Dictionary<string, int>();
            this.widthValues.Add("W", Code39Barcode.BARCODE_WIDE_WIDTH);
            this.widthValues.Add("w", Code39Barcode.BARCODE_WIDE_WIDTH);
            this.widthValues.Add("N", Code39Barcode.BARCODE_NARROW_WIDTH);
            this.widthValues.Add("n", Code39Barcode.BARCODE_NARROW_WIDTH);
        }

        private void InitializeColors()
        {
            this.colorValues = new Dictionary<string, Brush>();
            this.colorValues.Add("W", System.Drawing.Brushes.Black);
            this.colorValues.Add("w", System.Drawing.Brushes.White);
            this.colorValues.Add("N", System.Drawing.Brushes.Black);
            this.colorValues.Add("n", System.Drawing.Brushes.White);
        }

        /// <summary>
        /// Joins the patterns of accepted characters only. For "*A*" the result is 30 elements and
        /// 48 pixels wide.
        /// </summary>
        private string NormalizeBarcodeText(string BarcodeText)
        {
            string normalizedText = "";

            for (int i = 0; i < BarcodeText.Length; i++)
            {
                if (this.codePage.ContainsKey(BarcodeText[i].ToString().ToUpper()))
                {
                    normalizedText = normalizedText + this.codePage[BarcodeText[i].ToString().ToUpper()];
                }
            }

            return normalizedText;
        }

        private void DrawBarcodePart(string CodeText)
        {
            int startOffset = 0;
            for (int i = 0; i < CodeText.Length; i++)
            {
                // LOCATION_TOP (10) is used here as an element count, and one pattern is also 10
                // elements. So the first and last character patterns are drawn 40 pixels tall and
                // the rest 30. For "*A*", elements 0–9 and 20–29 are tall and 10–19 are short.
                // Text under 20 elements is tall throughout.
                this.DrawBarcodeCharacter(CodeText[i].ToString(), startOffset
                    , i >= Code39Barcode.LOCATION_TOP && i < CodeText.Length - Code39Barcode.LOCATION_TOP
                        ? Code39Barcode.BARCODE_HEIGHT
                        : Code39Barcode.BARCODE_LARGE_HEIGHT);

                // The next element starts right after this one's width: 3 pixels if wide, 1 if
                // narrow.
                startOffset = startOffset + this.widthValues[CodeText[i].ToString()];
            }
        }

        private void DrawBarcodeCharacter(string Character, int Offset, int Height)
        {
            // Spaces are painted white, so the gaps do not depend on what the canvas held.
            this.canvas.FillRectangle(colorValues[Character], new Rectangle(Offset, Code39Barcode.LOCATION_TOP
                , widthValues[Character], Height));
        }

        /// <summary>
        /// Places each printed character at the start of its own 16-pixel pattern. "*" and "$" are
        /// encoded in the bars but never printed; their patterns still move the position.
        /// </summary>
        private void DrawTextPart(string BarcodeText)
        {
            // Uses the same filter as NormalizeBarcodeText, so character i lines up with pattern i
            // in the bars.
            string newBarcodeText = "";
            for(int i = 0; i < BarcodeText.Length; i++)
            {
                if (this.codePage.ContainsKey(BarcodeText[i].ToString().ToUpper()))
                {
                    newBarcodeText = newBarcodeText + BarcodeText[i].ToString().ToUpper();
                }
            }
            int index = 0;
            // Starts at x = 0 because no start pattern precedes the character patterns here.
            float startOffset = 0;
            // index is the first printed character. It stays 0 when all characters are '*' or '$',
            // and then nothing is printed.
            for(int i = 0; i < newBarcodeText.Length; i++)
            {
                if (newBarcodeText[i].ToString() != "*" && newBarcodeText[i].ToString() != "$")
                {
                    index = i;
                    break;
                }
            }
            // Leading skipped characters still move the position; for "*A*", A is printed at x =
            // 16.
            for(int i = 0; i < index; i++)
            {
                for(int j = 0; j < this.codePage[newBarcodeText[i].ToString()].Length; j++)
                {
                    startOffset = startOffset + this.widthValues[this.codePage[newBarcodeText[i].ToString()][j].ToString()];
                }
            }
            // A skipped "*" or "$" after the first printed character still advances the position,
            // so the following text stays under its bars.
            for(int i = index; i < newBarcodeText.Length; i++)
            {
                if (newBarcodeText[i].ToString() != "*" && newBarcodeText[i].ToString() != "$")
                {
                    using (FontFamily family = new FontFamily("Calibri"))
                    using (Font font = new Font(family, 10, FontStyle.Regular))
                    {
                        // Drawn at the pattern's left edge, 40 pixels down.
                        this.canvas.DrawString(newBarcodeText[i].ToString()
                            , font
                            , System.Drawing.Brushes.Black
                            , new PointF(startOffset, Code39Barcode.TEXT_TOP));
                    }
                }

                // Moves the position by the pattern's summed element widths, 16 pixels, printed or
                // not.
                for (int j = 0; j < this.codePage[newBarcodeText[i].ToString()].Length; j++)
                {
                    startOffset = startOffset + this.widthValues[this.codePage[newBarcodeText[i].ToString()][j].ToString()];
                }
            }
            
        }

        /// <summary>
        /// Draws the footer at the fixed point (30, 55).
        /// </summary>
        private void DrawFooterTextPart(string Text)
        {
            using (FontFamily family = new FontFamily("Calibri"))
            using (Font font = new Font(family, 10, FontStyle.Regular))
            {
                this.canvas.DrawString(Text
                        , font
                        , System.Drawing.Brushes.Black
                        , new PointF(Code39Barcode.FOOTER_LEFT, Code39Barcode.FOOTER_TOP));
            }
        }

        /// <summary>
        /// Sums element widths over the joined patterns: "*A*" gives 48 pixels and empty text gives
        /// 0.
        /// </summary>
        private int GetImageWidth(string BarcodeText)
        {
            int imageWidth = 0;
            string normalizedBarcodeText = this.NormalizeBarcodeText(BarcodeText);

            for (int i = 0; i < normalizedBarcodeText.Length; i++)
            {
                imageWidth = imageWidth + this.widthValues[normalizedBarcodeText[i].ToString()];
            }

            return imageWidth;
        }

    }
}
