/*
 * Produces the TIF that PdfSplitBase.SplitPdf scans for barcodes by rendering only the first page
 * of FileToSplit at 600 dpi into a file under the local application data folder. The base class
 * deletes that file after extraction, and an empty return makes SplitPdf stop with false.
 */
using System;
using GdPicture9;

namespace GARRETRA.Scanner.CustomSplit
{
    //
    // A LargePdfSpliter egy nagy méretű PDf fájlt 
    // értelmes nagyságú darabokra szeli fel.
    public sealed class LargePdfSpliter : PdfSplitBase
    {
        public LargePdfSpliter()
        {
            RegisterGdPictureLicence();

            // -1 tells the base PageCount property that the count is not read yet, so the first
            // access loads it from the PDF; left at 0 it would give an empty barcode map.
            _pageCount = -1;
            this.FileToSplit = "";
            this.DestinationDirectory = "";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so licences are registered and the page count
        /// reset before the paths are set.
        /// </summary>
        public LargePdfSpliter(string FileToSplit, string DestinationDirectory)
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
            // The name is lowercased before the replace, so e.g. Scan.PDF becomes scan.tif in that
            // folder.
            string tifFileName = directory + @"\" + new System.IO.FileInfo(FileToSplit).Name.ToLower().Replace(".pdf", ".tif");

            if (gdPicturePDF.LoadFromFile(FileToSplit, false) == 0)
            {
                //
                // Csak az első oldal, mert a vonalkód általában olyan a lapokon, hogy csomagok között választ el.
                //
                if (status == 0)
                {
                    gdPicturePDF.SelectPage(1);

                    gdPictureImage = gdPicturePDF.RenderPageToGdPictureImage(600.0f, true);
                    status = gdPictureImaging.TiffSaveAsMultiPageFile(gdPictureImage, tifFileName, GdPicture9.TiffCompression.TiffCompressionLZW);
                }

                // Runs after a failed save as well, closing the TIF before its image is released.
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
