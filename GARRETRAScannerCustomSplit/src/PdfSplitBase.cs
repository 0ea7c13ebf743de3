using System;
using System.Collections.Generic;
using System.Linq;
using GdPicture9;
using System.IO;
using SoftekBarcodeLib3;
using System.Resources;
using System.Text.RegularExpressions;

namespace GARRETRA.Scanner.CustomSplit
{
    //
    // A barcode-ok keresését végzi.
    public abstract class PdfSplitBase
    {
        //
        // A PDf-böl készített TIF.-en lévő Barcode-k keresésére használt algoritmus 600dpi-s felbontáson hatékony,
        // ezért minden PDF-et 600dpi-s TIF.-re konvertál.
        protected abstract String ConvertPdfToTif();
        public String FileToSplit { get; set; }
        public String DestinationDirectory { get; set; }

        //
        // A GARRETRA barcode felismeréséhez használt minták
        const String GARRETRA_BARCODE_PREFIX = "$";
        /// <summary>
        /// The part after the "$" prefix must fully match one of these, ignoring case, e.g.
        /// "AB12/7", "AB12-3-4/5", "AB12/3/4" or "AB-CD/5".
        /// </summary>
        private IEnumerable<String> CodePatterns
        {
            get
            {
                List<String> ret = new List<string>();
                ret.Add(@"^[A-Za-z0-9]+\/[0-9]+$");
                ret.Add(@"^[A-Za-z0-9]+\-[0-9]+\-[0-9]+\/[0-9]+$");
                ret.Add(@"^[A-Za-z0-9]+\/[0-9]+\/[0-9]+$");
                ret.Add(@"^[A-Za-z0-9]+\-[A-Za-z0-9]+\/[0-9]+$");
                return ret;
            }
        }

        //
        // A bent szétvágandó oldalak száma
        protected int _pageCount;
        /// <summary>
        /// -1 means not loaded yet. The count is read from FileToSplit on first access and cached
        /// for the instance.
        /// </summary>
        private int PageCount 
        {
            get
            {
                if (_pageCount == -1)
                {
                    _pageCount = this.GetPageCount();
                }

                return _pageCount;
            }
        }

        //
        // Meghívja a GDPicture LicenseKey-ét, hogy elinduljon.
        protected void RegisterGdPictureLicence()
        {
            // Called from each constructor, so the keys are registered before any GdPicture object
            // is created.
            LicenseManager licenseManager = new LicenseManager();

            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_1");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_2");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_3");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_4");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_5");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_6");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_7");
            licenseManager.RegisterKEY("GDPICTURE_LICENSE_KEY_8");
        }

        //
        // Végrehajtja a PDF szétvágását.
        public bool SplitPdf(out String ErrorMessage)
        {
            // Returns false with an empty message when the input check or the TIF conversion
            // fails. Returns false with the exception text when something throws.
            ErrorMessage = "";

            try
            {
                // The barcode map gets one slot per PDF page before the TIF is made.
                if (this.CheckInput() == true)
                {
                    //
                    // A barcode kiolvasására szolgáló tömb létrehozása
                    _barcodeMap = new string[this.PageCount];

                    //
                    // A PDF-böl létrehozzuk a TIf-et
                    string tifFileName = ConvertPdfToTif();

                    //
                    // Csak akkor folytatjuk, ha sikerult TIF-et csinalni
                    if (tifFileName != "")
                    {
                        //
                        // TIF-ből kiolvasuk az oldalankénti barcodeokat
                        ExtractBarcodes(tifFileName);

                        //
                        // Átmeneti tif fájl törlése
                        try
                        {
                            // A failed delete only sets ErrorMessage. The split below still runs,
                            // so true can come back together with a message.
                            if (System.IO.File.Exists(tifFileName))
                            {
                                System.IO.File.Delete(tifFileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorMessage = ex.Message;
                        }

                        //
                        // A TIF-ből kiolvasott barcodes értékek alapján szétvágjuk a PDF-et
                        return this.SplitAndSavePdf();
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorMessage = Ex.Message;
            }

            return false;
        }

        //
        // Ellenörzi, hogy a paraméter beállítások rendben vannak-e.
        private bool CheckInput()
        {
            // Rejects empty paths, a missing file or folder, and any extension other than ".pdf"
            // in any letter case. An exception also counts as invalid input.
            try
            {
                if (this.FileToSplit == "" || this.DestinationDirectory == "")
                {
                    return false;
                }

                if ((System.IO.File.Exists(FileToSplit) == false) || (System.IO.Directory.Exists(DestinationDirectory) == false))
                {
                    return false;
                }

                if (new System.IO.FileInfo(FileToSplit).Extension.ToLower() != ".pdf")
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        //
        // Visszadja a bemenetként átadott PDF-nek az oldalainak a számát.
        private int GetPageCount()
        {
            int pageCount = 0;

            GdPicture9.GdPicturePDF gdPicturePDF = new GdPicturePDF();
            gdPicturePDF.LoadFromFile(FileToSplit, false);
            pageCount = gdPicturePDF.GetPageCount();
            gdPicturePDF.CloseDocument();
            gdPicturePDF.Dispose();

            return pageCount;
        }

        //
        // A fileneveben nem engedélyezett karaktereket cseréli le alkalmas karakterrel.
        private string ReplaceSpecialCharacters(string InputText)
        {
            // "/" becomes "~" so the separator in a barcode stays visible. The other characters
            // not allowed in Windows file names are dropped, as are characters with a code below
            // 20. E.g. "AB12/7" gives "AB12~7".
            string tempInputText = InputText.Replace("*", "").Replace(@"\", "").Replace(@"/", "~").Replace(@":", "").Replace(@"?", "").Replace(@"<", "").Replace(@">", "").Replace("|", "").Replace("\"", "");

            String strRet = "";

            for (int i = 0; i < tempInputText.Length; i++)
            {
                if (tempInputText[i] >= 20)
                {
                    strRet += tempInputText[i];
                }
            }

            return strRet;
        }

        //
        // Meghatározza egy barcodevalue-hoz tartozó cél pdf nevét.
        private string GetOutputFilePath(string BarcodeValue)
        {
            return DestinationDirectory + @"\" + ReplaceSpecialCharacters(BarcodeValue) + ".pdf";
        }

        //
        // Vonalkodot olvas
        private string ReadOCX(string TifFileName, int PageNumber)
        {
            // Returns every valid "$"-prefixed barcode on the given TIF page, with the prefix
            // stripped and the codes joined with "$". E.g. "$A/1" and "$B/2" give "A/1$B/2". No
            // hit or no valid code gives "", which later counts as a page without a barcode.
            try
            {
                BarcodeReader br = new BarcodeReader();

                //
                // SoftekBarcodeLib3 licensz
                //
                br.LicenseKey = "SOFTEK_LICENSE_KEY";

                //
                // This property allows the reading of Code128 and EAN128 barcodes.
                br.ReadCode128 = true;
                //
                // This property allows the reading of Code39 barcodes.
                // By default, this option is set to true.
                br.ReadCode39 = true;
                //
                // This property allows the reading of Code25 barcodes.
                // By default, this option is set to false.
                br.ReadCode25 = false;
                //
                // This property allows the reading of EAN13 barcodes.
                // By default, this option is set to false.
                br.ReadEAN13 = false;
                //
                // This property allows the reading of EAN8 barcodes.
                // By default, this option is set to false.
                br.ReadEAN8 = false;
                //
                // This property allows the reading of UPCA barcodes.
                // By default, this option is set to false.
                br.ReadUPCA = false;
                //
                // This property allows the reading of UPCE barcodes.
                // By default, this option is set to false.
                br.ReadUPCE = false;
                //
                // This property allows the reading of Codabar barcodes.
                // By default, this option is set to false.
                br.ReadCodabar = false;
                //
                // This property allows the reading of PDF417 barcodes.
                // By default, this option is set to false.
                br.ReadPDF417 = false;
                //
                // Determines if patch codes (0 to 9999999) will be read.
                // By default, this option is set to false.
                br.ReadPatchCodes = false;
                //
                // This property will enable the period multiple barcode mode.
                // By default, this option is set to false.
                br.MultipleRead = true;
                //
                // This enables the noise reduction mehcanism only valid for MICR and 2 of 5 barcodes. Use values from 1 to 4 to raise the noise reduction if needed. By default, this option is set to 0.
                br.NoiseReduction = 1;
                //
                // Determines the minimum required quiet zone before and after the barcode. (zero disables quiet zone search)
                br.QuietZoneSize = 0;
                //
                // The ScanLine will increment this value constantly to scan diferent lines. By default, this option is set to 1.
                br.LineJump = 1;
                // ScanDirection
                //Use the ScanDirection parameter to specify in which direction should SoftekBarcodeLib3
                //perform the search for barcodes.
                //The possible values are:
                //• 0: left-to-right only
                //• 1: top-down only
                //• 2: both directions (looks first left-to-right and then
                //top-down).
                br.ScanDirection = 1;
                //
                // By default the library can handle 3 consecutive skewed lines to be considered as valid.The valid numbers are from 1 to 10. By default, this option is set to 3.
                br.SkewTolerance = 3;
                //
                // The color threshhold property can be a number from 0 to 255 as ratio hint to change the overall threshold of the image. Use 0 to left to let the library calculate the threshold.
                br.ColorThreshold = 0;// 0 - let the library calculate
                //
                // This property is the minimum barcode length that the library will consider valid.
                br.MinLength = 1;
                //
                // This property is the maximum barcode length that the library will consider valid.
                br.MaxLength = 255;
                //
                // This property is the minimum occurrence of equal readings that a code must count to be considered valid.
                // MinOccurrence property, wich is the minimum occurrence of equal readings that a code must
                // count to be considered valid, by default is set to 1.
                // With this property you can specify to the library how many times should it read the same code
                // to accept it as a valid code.
                // Why? To increase safety. It can have a performance hit, but gives a lot more safety. A code
                // that appears in multiple lines vertically or horizontally is almost a perfect guarantee that this
                //is a true code.
                br.MinOccurrence = 1;
                //
                // This property is locked for future enhancements.
                br.PrefOccurrence = 1;
                //
                // This parameter determines whether you want to allow multiple occurrences of the same code or not.
                br.AllowDuplicateValues = true;
                // TIF pages are numbered from 1, the same as the PDF page numbers passed in.
                br.PageNo = PageNumber;

                //
                // Vonalkód keresése
                int count = br.ScanBarCode(TifFileName);

                //
                // Ha volt találat
                if (count > 0)
                {
                    List<String> tempOutput = new List<string>();

                    // GetBarString is indexed from 1 to count.
                    for (int i = 1; i <= count; i++)
                    {
                        string BarCodeStr = br.GetBarString(i);
                        // Asterisks are removed before validation, so a read such as "*$AB/1*"
                        // still passes.
                        BarCodeStr = BarCodeStr.Replace("*", "");

                        if (IsValidGARRETRABarcode(BarCodeStr) == true)
                        {
                            // Replace drops every "$", but the patterns allow none after the
                            // prefix, so only the prefix is removed.
                            tempOutput.Add(BarCodeStr.Replace(GARRETRA_BARCODE_PREFIX, ""));
                        }
                    }

                    return String.Join(GARRETRA_BARCODE_PREFIX, tempOutput);
                }
            }
            catch
            {
                // A failed read is no page without a code: the split stops with its message.
                throw;
            }

            return "";
        }

        //
        // Végrehajtja a vonalkódok kiolvasását minden egyes PDF oldalhoz.
        protected String[] _barcodeMap;
        /// <summary>
        /// Slot i-1 holds the barcode string of page i.
        /// </summary>
        private void ExtractBarcodes(string TifFileName)
        {
            for (int i = 1; i <= PageCount; i++)
            {
                _barcodeMap[i - 1] = this.ReadOCX(TifFileName, i);
            }
        }

        //
        // Szétvágja a PDF-et a vonalkódok alapján.
        private bool SplitAndSavePdf()
        {
            // Saves each run of consecutive pages with equal barcode strings as one PDF. E.g. the
            // map "A","A","B" saves pages 1-2 as A.pdf and page 3 as B.pdf. An empty map saves
            // nothing. A save error is thrown on from SaveToPDF, so true means every run was
            // saved.
            NormalizeBarcodeMapping();

            string actualBarcode = "";
            string barcodeForSaveTo = "";

            for (int actualPageNumber = 1; actualPageNumber <= _barcodeMap.Length; actualPageNumber++)
            {
                int firstPage = actualPageNumber;
                int lastPage = actualPageNumber;

                actualBarcode = _barcodeMap[actualPageNumber - 1];
                barcodeForSaveTo = _barcodeMap[actualPageNumber - 1];

                //
                // Továbblépünk amíg ugyanaz a barcode or előfordul és már minden bein a barcode mapben
                for (int j = actualPageNumber; j <= _barcodeMap.Length; j++)
                {
                    //
                    // Ha ugyanaz akkor lastpage meghatározása
                    if (actualBarcode == _barcodeMap[j - 1])
                    {
                        lastPage = j;
                    }
                    else
                    {
                        //
                        // ha már nem ugyanaz akkor belépünk a if utáni részre, ha be tudunk, és konkretizáljuk az actualpagenumbert is
                        actualBarcode = _barcodeMap[j - 1];
                        // Set to j-1 because the outer loop's increment then starts the next run
                        // at page j.
                        actualPageNumber = (j - 1);
                        break;
                    }
                }

                //
                // Létrehozzuk a PDF-et
                SaveToPDF(barcodeForSaveTo, firstPage, lastPage);

                //
                // Ha elértük a mapping végét akkor kilépünk
                if (lastPage == _barcodeMap.Length)
                {
                    // Stops once the current run has reached the final page.
                    break;
                }
            }

            return true;
        }

        //
        // A vonalkód nélküli oldalak az előző vonalkódot kapják.
        private void NormalizeBarcodeMapping()
        {
            // Pages without a barcode inherit the previous page's value and so join the preceding
            // document. Leading pages before the first barcode stay "" and go to an error file.
            // E.g. "", "A", "", "B" becomes "", "A", "A", "B".
            string lastBarcode = "";

            for (int i = 0; i < _barcodeMap.Length; i++)
            {
                if (_barcodeMap[i] == "")
                {
                    _barcodeMap[i] = lastBarcode;
                }
                else
                {
                    lastBarcode = _barcodeMap[i];
                }
            }
        }

        //
        // Elmenti a PDF-et
        private void SaveToPDF(string Barcode, int FirstPage, int LastPage)
        {
            // Copies pages FirstPage to LastPage (1-based, inclusive) of the source PDF into a new
            // document. An empty barcode names the file "error_cspl" plus a 14-digit
            // yyyyMMddHHmmss timestamp; otherwise the cleaned barcode is the name. An exception
            // goes on to the caller, and both documents are released either way.
            GdPicture9.GdPicturePDF gdPicturePDFOriginal = new GdPicturePDF();
            GdPicture9.GdPicturePDF gdPicturePDFClone = new GdPicturePDF();
            try
            {
                //
                // Ha a barcode nem létezik akkor Error_cspl eventtel hozunk létre fájlt
                string DestinationPdfFileName = (Barcode != "" ? ReplaceSpecialCharacters(Barcode) : "error_cspl" + DateTime.Now.ToString("yyyyMMddHHmmss")) + ".pdf";

                gdPicturePDFClone.NewPDF(false);

                //
                // tulajdonság beállítások
                gdPicturePDFClone.SetAuthor("Example Kft.");
                // Error files get a different title, so they can also be told apart by their
                // metadata.
                gdPicturePDFClone.SetTitle(Barcode != "" ? "jalriVo Scanner által történt feldolgozás" : "Hibás beolvasás");
                gdPicturePDFClone.SetProducer("jalriVo Scanner");

                //
                // Betöltjük az eredeti PDF-et
                gdPicturePDFOriginal.LoadFromFile(FileToSplit, false);

                //
                // Clónozzuk a lapokat
                for (int i = FirstPage; i <= LastPage; i++)
                {
                    gdPicturePDFClone.ClonePage(gdPicturePDFOriginal, i);
                }

                gdPicturePDFOriginal.CloseDocument();
                //
                // Clónozott fájl mentése
                gdPicturePDFClone.SaveToFile(DestinationDirectory + @"\" + DestinationPdfFileName);
                gdPicturePDFClone.CloseDocument();
            }
            finally
            {
                gdPicturePDFOriginal.Dispose();
                gdPicturePDFClone.Dispose();
            }
        }

        /// <summary>
        /// True only when the code is longer than the prefix, starts with it, and the rest matches
        /// one of CodePatterns. E.g. "$AB12/7" passes, while "$" and "AB12/7" fail.
        /// </summary>
        private bool IsValidGARRETRABarcode(String Barcode)
        {
            if(Barcode.Length > GARRETRA_BARCODE_PREFIX.Length)
            {
                if(Barcode.Substring(0, GARRETRA_BARCODE_PREFIX.Length) == GARRETRA_BARCODE_PREFIX)
                {
                    foreach (String curPattern in CodePatterns)
                    {
                        if (this.CheckCodePattern(Barcode.Substring(GARRETRA_BARCODE_PREFIX.Length), curPattern) == true)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool CheckCodePattern(String Barcode, String Pattern)
        {
            Match m = Regex.Match(Barcode, Pattern, RegexOptions.IgnoreCase);
            return m.Success;
        }
    }
}
