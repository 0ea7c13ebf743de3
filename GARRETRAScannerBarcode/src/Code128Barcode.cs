/*
 * Draws a Code 128 style barcode from text. Characters are upper-cased and looked up in a table of
 * 11-module black and white patterns, then framed by a start pattern, a check pattern and a stop
 * pattern, and each module is painted as a one-pixel-wide rectangle. Both public methods set the
 * canvas field before drawing, then draw the bars, the readable text under them and a footer line,
 * in that order. Every draw helper writes through that one field, so two calls running at once on
 * one instance would share it. GenerateBarcode sizes a new Bitmap from the same pattern and
 * disposes its own Graphics; GenerateBarcodeOnCanvas draws on a Graphics the caller owns and
 * leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace GARRETRA.Scanner.Barcode
{
    public class Code128Barcode : IBarcode
    {
        /// <summary>
        /// Layout in pixels: bars run from y = 10 to y = 40 (LOCATION_TOP plus
        /// BARCODE_LINE_HEIGHT), the text row starts at 40 and the footer at 55, all inside the
        /// fixed 100-pixel image height.
        /// </summary>
        private const int BARCODE_IMAGE_HEIGHT = 100;
        private const int LOCATION_TOP = 10;
        private const int LOCATION_LEFT = 0;
        private const float TEXT_TOP = 40;
        private const float FOOTER_TOP = 55;
        private const float FOOTER_LEFT = 30;
        private const int BARCODE_LINE_HEIGHT = 30;
        /// <summary>
        /// Width of one module, black or white. At 1 pixel, an 11-module pattern is 11 pixels wide,
        /// and the image width equals the module count.
        /// </summary>
        private const int BARCODE_LINE_WIDTH = 1;

        /// <summary>
        /// Maps each printable ASCII character, from space to tilde (95 keys), to its pattern of
        /// '1' and '0' symbols.
        /// </summary>
        Dictionary<string, string> codePage;
        /// <summary>
        /// Pixel width per module symbol, read both when drawing and when sizing the image, so the
        /// two stay in step.
        /// </summary>
        Dictionary<string, int> widthValues;
        /// <summary>
        /// Brush per module symbol: '1' paints black and '0' paints white.
        /// </summary>
        Dictionary<string, Brush> 
            colorValues;
        /// <summary>
        /// Set by each public method before any drawing. The private draw methods have no Graphics
        /// parameter and write only through this field.
        /// </summary>
        Graphics canvas = null;

        /// <summary>
        /// All three tables must exist before any draw or sizing call, since every one of those
        /// paths indexes them.
        /// </summary>
        public Code128Barcode()
        {
            InitializeCodePage();
            InitializeWidthValues();
            InitializeColors();
        }

        /// <summary>
        /// Returns a new bitmap 100 pixels high and exactly as wide as the module string. A null
        /// BarcodeText throws when NormalizeBarcodeText first reads its Length.
        /// </summary>
        public Bitmap GenerateBarcode(string BarcodeText
            , bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            // The pattern is built here and again inside GetImageWidth. Both are built from the
            // same text, so the bitmap width matches the bars drawn into it.
            string normalizedBarcodeText = this.NormalizeBarcodeText(BarcodeText);

            Bitmap barcode = new Bitmap(this.GetImageWidth(BarcodeText),
                Code128Barcode.BARCODE_IMAGE_HEIGHT);
            // canvas must point at the new bitmap before any Draw call below.
            this.canvas = Graphics.FromImage(barcode);
            this.DrawBarcodePart(normalizedBarcodeText);
            // The raw text is passed here, not the module string. DrawTextPart filters and
            // upper-cases the text again itself.
            this.DrawTextPart(BarcodeText);
            // With Stamper and UserCode set to S1 and U2, and Deadline set with D7, the footer
            // reads "S1 U2 HI: D7". With only Stamper and Deadline it reads "S1 HI: D7", and with
            // no flag set it is empty. Values whose flag is cleared are ignored.
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));
            // The Graphics is disposed here because this method created it. The bitmap is returned
            // to the caller, who then owns it.
            this.canvas.Dispose();

            return barcode;
        }

        /// <summary>
        /// Uses the same layout as GenerateBarcode, measured from the canvas origin, but sizes
        /// nothing. The caller's surface must be at least as wide as the module string, and Canvas
        /// stays open for the caller.
        /// </summary>
        public void GenerateBarcodeOnCanvas(System.Drawing.Graphics Canvas
            , string BarcodeText
            , bool Stamper, string StamperValue, bool UserCode
            , string UserCodeValue, bool Deadline
            , string DeadlineValue)
        {
            string normalizedBarcodeText = this.NormalizeBarcodeText(BarcodeText);
            // Replaces whatever canvas an earlier call left in the field.
            this.canvas = Canvas;

            this.DrawBarcodePart(normalizedBarcodeText);
            this.DrawTextPart(BarcodeText);
            this.DrawFooterTextPart((Stamper ? StamperValue : "") + (Stamper && UserCode ? " " : "")
                + (UserCode ? UserCodeValue : "") + ((Stamper || UserCode) && Deadline ? " " : "")
                + (Deadline && DeadlineValue != "" ? "HI: " + DeadlineValue : ""));

        }

        /// <summary>
        /// Input text never reaches the lower-case letter keys, because it is upper-cased before
        /// lookup. GetChecksumChar reaches them when a check value from 65 to 90 maps to 'a' to
        /// 'z'.
        /// </summary>
        private void InitializeCodePage()
        {
            this.codePage = new Dictionary<string, string>();

            this.codePage.Add(" ", "11011001100");
            this.codePage.Add("!", "11001101100");
            this.codePage.Add("\"", "11001100110");
            this.codePage.Add("#", "10010011000");
            this.codePage.Add("$", "10010001100");
            this.codePage.Add("%", "10001001100");
            this.codePage.Add("&", "10011001000");
            this.codePage.Add("'", "10011000100");
            this.codePage.Add("(", "10001100100");
            this.codePage.Add(")", "11001001000");
            this.codePage.Add("*", "11001000100");
            this.codePage.Add("+", "11000100100");
            this.codePage.Add(",", "10110011100");
            this.codePage.Add("-", "10011011100");
            this.codePage.Add(".", "10011001110");
            this.codePage.Add("/", "10111001100");
            this.codePage.Add("0", "10011101100");
            this.codePage.Add("1", "10011100110");
            this.codePage.Add("2", "11001110010");
            this.codePage.Add("3", "11001011100");
            this.codePage.Add("4", "11001001110");
            this.codePage.Add("5", "11011100100");
            this.codePage.Add("6", "11001110100");
            this.codePage.Add("7", "11101101110");
            this.codePage.Add("8", "11101001100");
            this.codePage.Add("9", "11100101100");
            this.codePage.Add(":", "11100100110");
            this.codePage.Add(";", "11101100100");
            this.codePage.Add("<", "11100110100");
            this.codePage.Add("=", "11100110010");
            this.codePage.Add(">", "11011011000");
            this.codePage.Add("?", "11011000110");
            this.codePage.Add("@", "11000110110");
            this.codePage.Add("A", "10100011000");
            this.codePage.Add("B", "10001011000");
            this.codePage.Add("C", "10001000110");
            this.codePage.Add("D", "10110001000");
            this.codePage.Add("E", "10001101000");
            this.codePage.Add("F", "10001100010");
            this.codePage.Add("G", "11010001000");
            this.codePage.Add("H", "11000101000");
            this.codePage.Add("I", "11000100010");
            this.codePage.Add("J", "10110111000");
            this.codePage.Add("K", "10110001110");
            this.codePage.Add("L", "10001101110");
            this.codePage.Add("M", "10111011000");
            this.codePage.Add("N", "10111000110");
            this.codePage.Add("O", "10001110110");
            this.codePage.Add("P", "11101110110");
            this.codePage.Add("Q", "11010001110");
            this.codePage.Add("R", "11000101110");
            this.codePage.Add("S", "11011101000");
            this.codePage.Add("T", "11011100010");
            this.codePage.Add("U", "11011101110");
            this.codePage.Add("V", "11101011000");
            this.codePage.Add("W", "11101000110");
            this.codePage.Add("X", "11100010110");
            this.codePage.Add("Y", "11101101000");
            this.codePage.Add("Z", "11101100010");
            this.codePage.Add("[", "11100011010");
            this.codePage.Add("\\", "11101111010");
            this.codePage.Add("]", "11001000010");
            this.codePage.Add("^", "11110001010");
            this.codePage.Add("_", "10100110000");
            this.codePage.Add("`", "10100001100");
            this.codePage.Add("a", "10010110000");
            this.codePage.Add("b", "10010000110");
            this.codePage.Add("c", "10000101100");
            this.codePage.Add("d", "10000100110");
            this.codePage.Add("e", "10110010000");
            this.codePage.Add("f", "10110000100");
            this.codePage.Add("g", "10011010000");
            this.codePage.Add("h", "10011000010");
            this.codePage.Add("i", "10000110100");
            this.codePage.Add("j", "10000110010");
            this.codePage.Add("k", "11000010010");
            this.codePage.Add("l", "11001010000");
            this.codePage.Add("m", "11110111010");
            this.codePage.Add("n", "11000010100");
            this.codePage.Add("o", "10001111010");
            this.codePage.Add("p", "10100111100");
            this.codePage.Add("q", "10010111100");
            this.codePage.Add("r", "10010011110");
            this.codePage.Add("s", "10111100100");
            this.codePage.Add("t", "10011110100");
            this.codePage.Add("u", "10011110010");
            this.codePage.Add("v", "11110100100");
            this.codePage.Add("w", "11110010100");
            this.codePage.Add("x", "11110010010");
            this.codePage.Add("y", "11011011110");
            this.codePage.Add("z", "11011110110");
            this.codePage.Add("{", "11110110110");
            this.codePage.Add("|", "10101111000");
            this.codePage.Add("}", "10100011110");
            this.codePage.Add("~", "10001011110");
            
        }

        /// <summary>
        /// Both symbols map to the same width, so every module, black or white, is
        /// BARCODE_LINE_WIDTH pixels.
        /// </summary>
        private void InitializeWidthValues()
        {
            this.widthValues = new Dictionary<string, int>();
            this.widthValues.Add("1", Code128Barcode.BARCODE_LINE_WIDTH);
            this.widthValues.Add("0", Code128Barcode.BARCODE_LINE_WIDTH);
        }

        /// <summary>
        /// Brushes.Black and Brushes.White are shared GDI+ stock brushes, so nothing here disposes
        /// them.
        /// </summary>
        private void InitializeColors()
        {
            this.colorValues = new Dictionary<string, Brush>();
            this.colorValues.Add("1", System.Drawing.Brushes.Black);
            this.colorValues.Add("0", System.Drawing.Brushes.White);
        }

        /// <summary>
        /// Characters whose uppercase form has no pattern are dropped from the bars. The check
        /// pattern is computed from the same characters as the bars.
        /// </summary>
        private string NormalizeBarcodeText(string BarcodeText)
        {
            // The result is one string of '1' and '0' modules: the start pattern, one pattern per
            // accepted character, the check pattern and the stop pattern. For "A1" that is 11 + 11
            // + 11 + 11 + 13 = 57 modules.
            string normalizedText = this.GetStartCode();
            string encodedText = "";

            for (int i = 0; i < BarcodeText.Length; i++)
            {
                // Lookup uses the upper-cased character, so 'a' and 'A' give the same pattern. Any
                // character still not in the table after that, such as a tab, is skipped.
                if (this.codePage.ContainsKey(BarcodeText[i].ToString().ToUpper()))
                {
                    normalizedText = normalizedText + this.codePage[BarcodeText[i].ToString().ToUpper()];
                    // encodedText keeps exactly the characters drawn, so the check value matches
                    // the bars.
                    encodedText = encodedText + BarcodeText[i].ToString().ToUpper();
                }
            }

            // With no encoded character, GetChecksumString adds nothing, so the bars are just the
            // start and stop patterns.
            normalizedText = normalizedText + this.GetChecksumString(encodedText) + this.GetStopCode();

            return normalizedText;
        }

        /// <summary>
        /// Walks the module string one symbol at a time, painting at the running x offset and then
        /// moving right by that symbol's width. A symbol other than '1' or '0' would throw
        /// KeyNotFoundException from the tables.
        /// </summary>
        private void DrawBarcodePart(string CodeText)
        {
            int startOffset = 0;
            for (int i = 0; i < CodeText.Length; i++)
            {
                this.DrawBarcodeCharacter(CodeText[i].ToString(), startOffset
                    , Code128Barcode.BARCODE_LINE_HEIGHT);

                startOffset = startOffset + this.widthValues[CodeText[i].ToString()];
            }
        }

        /// <summary>
        /// White modules are painted too, so the area between bars does not depend on what the
        /// canvas held before.
        /// </summary>
        private void DrawBarcodeCharacter(string Character, int Offset, int Height)
        {
            this.canvas.FillRectangle(colorValues[Character], new Rectangle(Offset, Code128Barcode.LOCATION_TOP
                , widthValues[Character], Height));
        }

        /// <summary>
        /// Prints each accepted character under its own 11-module pattern, so the text lines up
        /// with the bars. "$" and "*" are not printed, but their bars still move the position.
        /// </summary>
        private void DrawTextPart(string BarcodeText)
        {
            // Uses the same filter as NormalizeBarcodeText, so character i here lines up with
            // pattern i in the bars.
            string newBarcodeText = "";
            for (int i = 0; i < BarcodeText.Length; i++)
            {
                if (this.codePage.ContainsKey(BarcodeText[i].ToString().ToUpper()))
                {
                    newBarcodeText = newBarcodeText + BarcodeText[i].ToString().ToUpper();
                }
            }
            int index = 0;
            // Text begins after the start pattern: 11 modules times the '0' width, which is x = 11
            // with one-pixel modules.
            float startOffset = this.GetStartCode().Length * this.widthValues["0"];
            // index becomes the position of the first printed character. If every character is '$'
            // or '*', or there are none, it stays 0 and the loop below prints nothing.
            for (int i = 0; i < newBarcodeText.Length; i++)
            {
                if (newBarcodeText[i].ToString() != "$" && newBarcodeText[i].ToString() != "*")
                {
                    index = i;
                    break;
                }
            }
            
            // Leading '$' and '*' characters print nothing but still take up their bar width. For
            // "$A", the A is printed at x = 11 + 11 = 22.
            for (int i = 0; i < index; i++)
            {
                for (int j = 0; j < this.codePage[newBarcodeText[i].ToString()].Length; j++)
                {
                    startOffset = startOffset + this.widthValues[this.codePage[newBarcodeText[i].ToString()][j].ToString()];
                }
            }
            
            // A "$" or "*" after the first printed character is skipped in the text but still
            // advances the position by its bars.
            for (int i = index; i < newBarcodeText.Length; i++)
            {
                if (newBarcodeText[i].ToString() != "$" && newBarcodeText[i].ToString() != "*")
                {
                    using (FontFamily family = new FontFamily("Calibri"))
                    using (Font font = new Font(family, 10, FontStyle.Regular))
                    {
                        // Each character is drawn at its pattern's left edge, 40 pixels down,
                        // which is where the bars end (10 + 30).
                        this.canvas.DrawString(newBarcodeText[i].ToString()
                            , font
                            , System.Drawing.Brushes.Black
                            , new PointF(startOffset, Code128Barcode.TEXT_TOP));
                    }
                }

                // The offset moves by the summed module widths of this character's pattern,
                // whether or not the character was printed.
                for (int j = 0; j < this.codePage[newBarcodeText[i].ToString()].Length; j++)
                {
                    startOffset = startOffset + this.widthValues[this.codePage[newBarcodeText[i].ToString()][j].ToString()];
                }
            }
        }
        
        /// <summary>
        /// Draws the footer at the fixed point (30, 55), below the text row. An empty string draws
        /// nothing visible.
        /// </summary>
        private void DrawFooterTextPart(string Text)
        {
            using (FontFamily family = new FontFamily("Calibri"))
            using (Font font = new Font(family, 10, FontStyle.Regular))
            {
                this.canvas.DrawString(Text
                        , font
                        , System.Drawing.Brushes.Black
                        , new PointF(Code128Barcode.FOOTER_LEFT, Code128Barcode.FOOTER_TOP));
            }
        }

        /// <summary>
        /// Sums module widths over the full module string. For "A": start 11 + A 11 + check 11 +
        /// stop 13 = 46 pixels. For empty or fully rejected text only the start and stop remain,
        /// giving 24 pixels.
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

        /// <summary>
        /// Opens every module string. Its length also sets where DrawTextPart begins the text row.
        /// </summary>
        private string GetStartCode()
        {
            return "11010010000";
        }

        /// <summary>
        /// Thirteen modules, two more than a character pattern. It is appended only after the check
        /// pattern.
        /// </summary>
        private string GetStopCode()
        {
            return "1100011101011";
        }

        /// <summary>
        /// Sums the ASCII bytes of the encoded text, starting from 104 and weighting each byte by its
        /// 1-based position, then takes the sum modulo 103. For example, "A" gives 104 + 1×(65−32)
        /// = 137, and 137 mod 103 = 34.
        /// </summary>
        private string GetChecksumString(string BarcodeText)
        {
            // For "A1" the sum is 104 + 1×33 + 2×17 = 171, and 171 mod 103 = 68, which
            // GetChecksumChar turns into the pattern stored under 'd'.
            if (BarcodeText != "")
            {
                // The encoded text holds only code page characters, each one ASCII byte.
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(BarcodeText);

                int checkSum = 104;
                for (int i = 0; i < buffer.Length; i++)
                {
                    // Every byte is at least 32, the lowest code page key, so each term is zero or
                    // more and the sum stays non-negative.
                    checkSum = checkSum + (i + 1) * (buffer[i] - 32);
                }
                // After the modulo the value lies in 0 to 102, the range GetChecksumChar covers.
                checkSum = checkSum % 103;

                return GetChecksumChar(checkSum);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Values below 95 become a character by adding 32 and are looked up in the code page; for
        /// example, 34 gives 'B'. Values 95 to 102 have no printable key, so their patterns are
        /// written out in the switch.
        /// </summary>
        private string GetChecksumChar(int CheckSum)
        {
            if (CheckSum < 95)
            {
                return this.codePage[((char)(CheckSum + 32)).ToString()];
            }
            else
            {
                switch (CheckSum)
                {
                    case 95:
                        return "10111101000";
                    case 96:
                        return "10111100010";
                    case 97:
                        return "11110101000";
                    case 98:
                        return "11110100010";
                    case 99:
                        return "10111011110";
                    case 100:
                        return "10111101110";
                    case 101:
                        return "11101011110";
                    case 102:
                        return "11110101110";
                    default:
                        return "";

                }
            }
        }

    }
}
