/*
 * Checks whether the barcode font family is installed and can register the bundled font file for
 * the current session through GDI.
 */
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace GARRETRA.Scanner.Utils.Printers
{
    public static class FontProvider
    {
        [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        private static extern int AddFontResource([In][MarshalAs(UnmanagedType.LPWStr)]
                                        string lpFileName);
        /// <summary>
        /// Exact, case-sensitive comparison against the installed family names.
        /// </summary>
        public static bool IsBarcodeInstalled()
        {
            foreach (FontFamily fam in FontFamily.Families)
            {
                if (fam.Name == "IDAutomationHC39M")
                {
                    return true;
                }
            }
            return false;
        }

        public static void InstallBarcode()
        {
            try
            {
                // The path is relative to the current working directory; the count that
                // AddFontResourceW returns is ignored and exceptions are swallowed.
                AddFontResource(Directory.GetCurrentDirectory() + "\\font\\barcode.ttf");
            }
            catch
            {

            }
        }
    }
}
