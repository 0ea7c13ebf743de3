using System.Drawing;

namespace GARRETRA.Scanner.Label
{
    /// <summary>
    /// Returns an image of the label.
    /// </summary>
    public class LabelProvider
    {
        /// <summary>
        /// Defines the size of the label Image.
        /// </summary>
        private const int LABEL_IMAGE_HEIGHT = 100;
        /// <summary>
        /// Defines the size of the label Image.
        /// </summary>
        private const int LABEL_IMAGE_WIDTH = 400;
        /// <summary>
        /// Defines the default top location of the text.
        /// </summary>
        private const float LOCATION_TOP = 10;
        /// <summary>
        /// Defines the default left location of the text.
        /// </summary>
        private const float LOCATION_LEFT = 0;
        /// <summary>
        /// Canvas to draw on.
        /// </summary>
        private Graphics canvas = null;

        /// <summary>
        /// Creates a new label provider.
        /// </summary>
        public LabelProvider()
        {
        }

        /// <summary>
        /// Generate label image with our without text.
        /// </summary>
        /// <param name="LabelText">Text to draw in the label.</param>
        /// <returns></returns>
        public Bitmap GenerateLabel(string LabelText)
        {
            // The bitmap is 400 by 100 pixels and starts fully transparent, so only the drawn text
            // is visible; ownership passes to the caller, who must dispose it.
            Bitmap LabelImage = new Bitmap(LABEL_IMAGE_WIDTH, LABEL_IMAGE_HEIGHT);
            // The Graphics created here is kept in the canvas field and disposed once the text is
            // drawn; a later call replaces it.
            canvas = Graphics.FromImage(LabelImage);

            //put text
            DrawText(LabelText);
            canvas.Dispose();

            // The text is drawn with black at point (0, 10).
            return LabelImage;
        }

        /// <summary>
        /// Generate label image with our without text on the specified canval.
        /// </summary>
        /// <param name="Canvas">Graphics object to use for drawing the label.</param>
        /// <param name="LabelText">Text to draw in the label.</param>
        public void GenerateLabelOnCanvas(Graphics Canvas, string LabelText)
        {
            //put canvas
            canvas = Canvas;

            //put text
            DrawText(LabelText);
        }

        /// <summary>
        /// Write to canvas a text.
        /// </summary>
        /// <param name="Text">Text to draw on the canvas.</param>
        private void DrawText(string Text)
        {
            // The font size reuses LOCATION_TOP, so changing the text's top offset also changes
            // its em size; both are 10 here. A new Font is created and disposed on every call.
            using (FontFamily family = new FontFamily("Calibri"))
            using (Font font = new Font(family, LOCATION_TOP, FontStyle.Regular))
            {
                canvas.DrawString(Text, font, Brushes.Black,
                                  new PointF(LOCATION_LEFT, LOCATION_TOP));
            }
        }
    }
}
