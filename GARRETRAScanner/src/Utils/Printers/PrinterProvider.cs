/*
 * Lists installed printers and prints a single page, either a barcode or a label, to a named
 * printer. Each print builds a PrintDocument whose PrintPage handler draws onto the page's
 * Graphics, calls Print, and turns any exception into a false result plus its message; the
 * overloads without an out parameter discard that message.
 */
using GARRETRA.Scanner.Barcode;
using GARRETRA.Scanner.Label;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace GARRETRA.Scanner.Utils.Printers
{
    public static class PrinterProvider
    {
        public enum BarcodeTypes
        {
            Font,
            Image
        }

        public enum BarcodeKinds
        {
            Code39,
            Code128
        }

        /// <summary>
        /// Copies the names from PrinterSettings.InstalledPrinters; the list is empty when no
        /// printers are installed.
        /// </summary>
        public static List<string> GetPrinterList()
        {
            List<string> res = new List<string>();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                res.Add(printer);
            }

            return res;
        }

        public static bool PrintBarcode(string PrinterName, string Text, string UserCode, string Stamper, string Deadline, BarcodeTypes BarcodeType, BarcodeKinds BarcodeKind, bool UseStamper, bool UseUserCode, bool UseDeadline)
        {
            string ErrorMessage = "";
            return PrintBarcode(PrinterName, Text, UserCode, Stamper, Deadline, BarcodeType, BarcodeKind, UseStamper, UseUserCode, UseDeadline, out ErrorMessage);
        }

        /// <summary>
        /// The PrintPage handler never sets HasMorePages, so exactly one page is printed.
        /// </summary>
        public static bool PrintBarcode(string PrinterName, string Text, string UserCode, string Stamper, string Deadline, BarcodeTypes BarcodeType, BarcodeKinds BarcodeKind, bool UseStamper, bool UseUserCode, bool UseDeadline, out string ExceptionMessage)
        {
            try
            {
                System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
                // The printer name is not validated here; problems surface from Print and are
                // caught below.
                doc.PrinterSettings.PrinterName = PrinterName;
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    // Image with Code39 draws Code39Barcode, Image with any other kind draws
                    // Code128Barcode, and Font uses FontBarcode whatever BarcodeKind says.
                    IBarcode barcode = null;
                    if (BarcodeType == BarcodeTypes.Image)
                    {
                        if (BarcodeKind == BarcodeKinds.Code39)
                        {
                            barcode = new Code39Barcode();
                        }
                        else
                        {
                            barcode = new Code128Barcode();
                        }
                    }
                    else
                    {
                        barcode = new FontBarcode();
                    }
                    barcode.GenerateBarcodeOnCanvas(e.Graphics, Text, UseStamper, Stamper, UseUserCode, UserCode, UseDeadline, Deadline);
                };

                // Exceptions thrown by Print are caught below and returned as the message.
                doc.Print();
                ExceptionMessage = "";
                return true;
            }
            catch (Exception ex)
            {
                ExceptionMessage = ex.Message;
                return false;
            }
        }

        public static bool PrintLabel(string PrinterName, string Text)
        {
            string ErrorMessage = "";
            return PrintLabel(PrinterName, Text, out ErrorMessage);
        }

        /// <summary>
        /// Same pattern as PrintBarcode, with a new LabelProvider drawing Text on the single page.
        /// </summary>
        public static bool PrintLabel(string PrinterName, string Text, out string ExceptionMessage)
        {
            try
            {
                System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
                doc.PrinterSettings.PrinterName = PrinterName;
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    new LabelProvider().GenerateLabelOnCanvas(e.Graphics, Text);
                };

                doc.Print();
                ExceptionMessage = "";
                return true;
            }
            catch (Exception ex)
            {
                ExceptionMessage = ex.Message;
                return false;
            }
        }
    }
}
