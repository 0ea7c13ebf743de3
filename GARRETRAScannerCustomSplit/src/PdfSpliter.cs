/*
 * Renders every page of FileToSplit at 600 dpi into one multipage TIF under the local application
 * data folder, so TIF page i holds PDF page i and the base class can read each page's barcode and
 * split where the codes change. The path is returned when every step succeeded, otherwise an empty
 * string, which makes SplitPdf stop with false.
 */
using System;
using GdPicture9;

namespace GARRETRA.Scanner.CustomSplit
{
    //
    // A PdfSpliter a MasterSuite által
    // generált lapok mentén bontja szét a PDF.-et
    public sealed class PdfSpliter : PdfSplitBase
    {
        public PdfSpliter()
        {
            RegisterGdPictureLicence();

            // -1 makes the base PageCount property read the page count on first use.
            _pageCount = -1;
            this.FileToSplit = "";
            this.DestinationDirectory = "";
        }

        public PdfSpliter(string FileToSplit, string DestinationDirectory)
            : this()
        {
            this.FileToSplit = FileToSplit;
            this.DestinationDirectory = DestinationDirectory;
        }

        protected override String ConvertPdfToTif()
        {
            GdPicture9.GdPicturePDF gdPicturePDF = new GdPicturePDF();

            GdPicture9.GdPictureImaging gdPictureImaging = new GdPictureImaging();
            int gdPictureImage = 0;

            GdPicture9.GdPictureStatus status = 0;

            System.Environment.SpecialFolder path = System.Environment.SpecialFolder.LocalApplicationData;
            string directory = System.Environment.GetFolderPath(path);
            string tifFileName = directory + @"\" + new System.IO.FileInfo(FileToSplit).Name.ToLower().Replace(".pdf", ".tif");

            if (gdPicturePDF.LoadFromFile(FileToSplit, false) == 0)
            {
                for (int i = 1; i <= gdPicturePDF.GetPageCount(); i++)
                {
                    // Once a step fails, status stays non-zero, the remaining pages are skipped
                    // and an empty string is returned.
                    if (status == 0)
                    {
                        gdPicturePDF.SelectPage(i);

                        int tmpGdPictureImage = gdPicturePDF.RenderPageToGdPictureImage(600.0f, true);

                        if (i == 1)
                        {
                            // The first page's image starts the multipage file and is kept until
                            // the file is closed below, because later pages are appended through
                            // its handle.
                            gdPictureImage = tmpGdPictureImage;
                            status = gdPictureImaging.TiffSaveAsMultiPageFile(gdPictureImage, tifFileName, GdPicture9.TiffCompression.TiffCompressionLZW);
                        }
                        else
                        {
                            status = gdPictureImaging.TiffAddToMultiPageFile(gdPictureImage, tmpGdPictureImage);
                            // Each appended page's image is freed at once, even when appending
                            // failed, so only the first page's image stays held.
                            gdPictureImaging.ReleaseGdPictureImage(tmpGdPictureImage);
                        }
                    }
                }

                gdPictureImaging.TiffCloseMultiPageFile(gdPictureImage);
                gdPictureImaging.ReleaseGdPictureImage(gdPictureImage);
                gdPictureImaging.ClearGdPicture();

                gdPicturePDF.CloseDocument();
                gdPicturePDF.Dispose();

                if (status == 0)
                {
                    return tifFileName;
                }
            }
            else
            {
                // Loading failed; the document is released all the same.
                gdPicturePDF.Dispose();
            }

            return "";
        }
    }
}
