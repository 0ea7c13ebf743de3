// Stand-in for the commercial GdPicture9 SDK, which can't be had here: only the members that the
// PDF split classes call. PDF pages are loaded, cloned and saved with PDFsharp; a page is rendered
// by poppler-utils' pdftoppm into a TIFF file that an image handle stands for; multi-page TIFF
// files are written with libtiff-tools' tiffcp. It has no licence of its own.
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace GdPicture9
{
    public enum GdPictureStatus
    {
        OK = 0,
        GenericError = 1,
        InvalidParameter = 2
    }

    public enum TiffCompression
    {
        TiffCompressionLZW
    }

    public class LicenseManager
    {
        /// <summary>
        /// The replacement has no licence of its own, so the key is taken and nothing is checked.
        /// </summary>
        public void RegisterKEY(string Key)
        {
        }
    }

    /// <summary>
    /// Image handles shared by every GdPicturePDF and GdPictureImaging object of the process: each
    /// handle stands for a rendered page kept as a TIFF file.
    /// </summary>
    internal static class ImageStore
    {
        private static readonly Dictionary<int, string> files = new Dictionary<int, string>();
        private static int lastId = 0;

        public static int Add(string File)
        {
            lock (files)
            {
                files[++lastId] = File;
                return lastId;
            }
        }

        public static string Get(int Id)
        {
            lock (files)
            {
                string file;
                return files.TryGetValue(Id, out file) ? file : null;
            }
        }

        public static void Remove(int Id)
        {
            string file = Get(Id);
            lock (files)
            {
                files.Remove(Id);
            }
            if (file != null && File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Runs a command line tool on real paths and tells whether it ended with exit code 0.
        /// </summary>
        public static bool Run(string Program, string Arguments)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(Program, Arguments);
                info.UseShellExecute = false;
                info.RedirectStandardError = true;
                using (Process p = Process.Start(info))
                {
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch
            {
                return false;
            }
        }

        public static string Quote(string Path)
        {
            return "\"" + System.IO.Path.GetFullPath(Path) + "\"";
        }
    }

    public class GdPicturePDF : IDisposable
    {
        private PdfDocument document;
        private string sourceFile;
        private int selectedPage = 1;

        public GdPictureStatus LoadFromFile(string FilePath, bool LoadInMemory)
        {
            try
            {
                document = PdfReader.Open(Path.GetFullPath(FilePath), PdfDocumentOpenMode.Import);
                sourceFile = Path.GetFullPath(FilePath);
                selectedPage = 1;
                return GdPictureStatus.OK;
            }
            catch
            {
                return GdPictureStatus.GenericError;
            }
        }

        public int GetPageCount()
        {
            return document != null ? document.PageCount : 0;
        }

        public GdPictureStatus SelectPage(int PageNo)
        {
            if (document == null || PageNo < 1 || PageNo > document.PageCount)
            {
                return GdPictureStatus.InvalidParameter;
            }
            selectedPage = PageNo;
            return GdPictureStatus.OK;
        }

        /// <summary>
        /// Renders the selected page at the given resolution, in grey, and returns the handle of
        /// the image, or 0 when rendering fails.
        /// </summary>
        public int RenderPageToGdPictureImage(float Dpi, bool RenderFormFields)
        {
            if (sourceFile == null)
            {
                return 0;
            }
            string prefix = Path.Combine(Path.GetTempPath(), "gdp" + Guid.NewGuid().ToString("N"));
            string args = string.Format(System.Globalization.CultureInfo.InvariantCulture, "-r {0} -f {1} -l {1} -gray -tiff -singlefile {2} \"{3}\"",
                Dpi, selectedPage, ImageStore.Quote(sourceFile), prefix);
            return ImageStore.Run("pdftoppm", args) && File.Exists(prefix + ".tif") ? ImageStore.Add(prefix + ".tif") : 0;
        }

        public GdPictureStatus NewPDF(bool PdfA)
        {
            document = new PdfDocument();
            sourceFile = null;
            return GdPictureStatus.OK;
        }

        public GdPictureStatus SetAuthor(string Author)
        {
            document.Info.Author = Author;
            return GdPictureStatus.OK;
        }

        public GdPictureStatus SetTitle(string Title)
        {
            document.Info.Title = Title;
            return GdPictureStatus.OK;
        }

        public GdPictureStatus SetProducer(string Producer)
        {
            document.Info.Elements.SetString("/Producer", Producer);
            return GdPictureStatus.OK;
        }

        /// <summary>
        /// Appends page PageNo (from 1) of the loaded document FromPDF.
        /// </summary>
        public GdPictureStatus ClonePage(GdPicturePDF FromPDF, int PageNo)
        {
            document.AddPage(FromPDF.document.Pages[PageNo - 1]);
            return GdPictureStatus.OK;
        }

        public GdPictureStatus SaveToFile(string FilePath)
        {
            document.Save(Path.GetFullPath(FilePath));
            return GdPictureStatus.OK;
        }

        public GdPictureStatus CloseDocument()
        {
            if (document != null)
            {
                document.Dispose();
            }
            document = null;
            sourceFile = null;
            return GdPictureStatus.OK;
        }

        public void Dispose()
        {
            CloseDocument();
        }
    }

    public class GdPictureImaging
    {
        private static readonly Dictionary<int, string> multiPageFiles = new Dictionary<int, string>();

        /// <summary>
        /// Starts a multi-page TIFF file at FilePath with the image as its first page; the image's
        /// handle then stands for the file until TiffCloseMultiPageFile.
        /// </summary>
        public GdPictureStatus TiffSaveAsMultiPageFile(int ImageID, string FilePath, TiffCompression Compression)
        {
            string image = ImageStore.Get(ImageID);
            if (image == null)
            {
                return GdPictureStatus.InvalidParameter;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            if (!ImageStore.Run("tiffcp", "-c lzw " + ImageStore.Quote(image) + " " + ImageStore.Quote(FilePath)))
            {
                return GdPictureStatus.GenericError;
            }
            lock (multiPageFiles)
            {
                multiPageFiles[ImageID] = Path.GetFullPath(FilePath);
            }
            return GdPictureStatus.OK;
        }

        public GdPictureStatus TiffAddToMultiPageFile(int MultiPageID, int ImageID)
        {
            string file;
            lock (multiPageFiles)
            {
                multiPageFiles.TryGetValue(MultiPageID, out file);
            }
            string image = ImageStore.Get(ImageID);
            if (file == null || image == null)
            {
                return GdPictureStatus.InvalidParameter;
            }
            return ImageStore.Run("tiffcp", "-a -c lzw " + ImageStore.Quote(image) + " \"" + file + "\"") ? GdPictureStatus.OK : GdPictureStatus.GenericError;
        }

        public GdPictureStatus TiffCloseMultiPageFile(int MultiPageID)
        {
            lock (multiPageFiles)
            {
                return multiPageFiles.Remove(MultiPageID) ? GdPictureStatus.OK : GdPictureStatus.InvalidParameter;
            }
        }

        public GdPictureStatus ReleaseGdPictureImage(int ImageID)
        {
            if (ImageStore.Get(ImageID) == null)
            {
                return GdPictureStatus.InvalidParameter;
            }
            ImageStore.Remove(ImageID);
            return GdPictureStatus.OK;
        }

        /// <summary>
        /// The object holds no image of its own beside the shared handles, so there is nothing to
        /// clear.
        /// </summary>
        public void ClearGdPicture()
        {
        }
    }
}
