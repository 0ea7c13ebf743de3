/*
 * Builds small PDFs whose pages carry generated barcodes, runs the split task, the large split
 * task and the splitter on them in fresh temporary folders, and checks what ends up in the upload
 * and archive folders. MakePdf writes the input, TempRoot gives each test its own folder, and
 * Pages reopens an output to count its pages. Results are checked only after Start returns, and
 * one failing run is bounded by a wait so a hang fails rather than blocks. Parallel runs are
 * turned off for the whole assembly because StoreTests changes the process-wide working directory.
 */
using GARRETRA.Scanner.Barcode;
using GARRETRA.Scanner.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARRETRA.Scanner.Tests
{
    public class SplitTests
    {
        /// <summary>
        /// A scanned-like PDF: each page carries the "*$CODE*" barcode drawn by the project's own
        /// Code 39 or Code 128 drawing, or no code when its entry is null.
        /// </summary>
        public static string MakePdf(string Folder, string Name, params string[] Codes)
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, Name);
            using (PdfDocument doc = new PdfDocument())
            {
                for (int i = 0; i < Codes.Length; i++)
                {
                    PdfPage page = doc.AddPage();
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    {
                        // Each page gets a gray bar 20 points lower per index, so even an uncoded
                        // page has drawn content and no two pages are alike.
                        gfx.DrawRectangle(XBrushes.Gray, 60, 400 + 20 * i, 300, 10);
                        // A null entry leaves the page without a code; continue leaves the using
                        // block, so gfx is still disposed.
                        if (Codes[i] == null) continue;
                        // Even indexes use Code 39 and odd ones Code 128: for (null, "AB12/345",
                        // null, "x-1-2/3", "A/1/2") the codes sit on pages 1 and 3 in Code 128 and
                        // on page 4 in Code 39.
                        IBarcode drawer = i % 2 == 0 ? (IBarcode)new Code39Barcode() : new Code128Barcode();
                        using (var bmp = drawer.GenerateBarcode("*$" + Codes[i] + "*", false, "", false, "", false, ""))
                        using (var png = new MemoryStream())
                        {
                            // The bitmap passes through PNG in memory because XImage is loaded
                            // from a stream, and the stream is rewound so FromStream reads it from
                            // the start.
                            bmp.Save(png, ImageFormat.Png);
                            png.Position = 0;
                            XImage img = XImage.FromStream(png);
                            // The image is drawn at 1.5 times its pixel size near the top left of
                            // the page.
                            gfx.DrawImage(img, 60, 60, bmp.Width * 1.5, bmp.Height * 1.5);
                        }
                    }
                }
                doc.Save(path);
            }
            return path;
        }

        public static int Pages(string Pdf)
        {
            // Import mode is enough to read the page count without editing the file.
            using (PdfDocument doc = PdfReader.Open(Pdf, PdfDocumentOpenMode.Import))
                return doc.PageCount;
        }

        public static string TempRoot()
        {
            // A GUID in "N" form makes every folder name unique, so tests never see each other's
            // files.
            string root = Path.Combine(Path.GetTempPath(), "scantest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            return root;
        }

        [Fact]
        public void SplitTaskSplitsAtCodedPagesAndArchivesTheOriginal()
        {
            string root = TempRoot();
            // The lowercase code is drawn in Code 128, whose check pattern must match its bars.
            string pdf = MakePdf(root, "scan.pdf", null, "AB12/345", null, "x-1-2/3", "A/1/2");

            SplitTask task = new SplitTask(pdf, root);
            task.Start();

            Assert.Null(task.Error);
            Assert.Equal(CustomSplitTaskStatuses.Completed, task.Status);
            string upload = Path.Combine(root, "upload");
            // Page 0 has no code and becomes the single error_cspl part, while pages 1 and 2 form
            // AB12~345 because an uncoded page joins the part before it; "/" turns into "~" and
            // the lowercase code is named in upper case.
            Assert.Equal(2, Pages(Path.Combine(upload, "AB12~345.pdf")));
            Assert.Equal(1, Pages(Path.Combine(upload, "X-1-2~3.pdf")));
            Assert.Equal(1, Pages(Path.Combine(upload, "A~1~2.pdf")));
            Assert.Equal(1, Pages(Directory.GetFiles(upload, "error_cspl*.pdf").Single()));
            // After a full split the source is moved into an archive folder named by today's date
            // and is gone from its old place.
            Assert.True(File.Exists(Path.Combine(root, "archive", DateTime.Now.ToString("yyyy-MM-dd"), "scan.pdf")));
            Assert.False(File.Exists(pdf));
        }

        [Fact]
        public void FileNamedAsCodePassesThroughUnchanged()
        {
            string root = TempRoot();
            // The file name already has the code form, so the file is not split even though page 1
            // carries a code of its own.
            string pdf = MakePdf(root, "AB-CD~5.pdf", null, "Q1/2");
            byte[] original = File.ReadAllBytes(pdf);

            new SplitTask(pdf, root).Start();

            // Byte equality shows the file was moved as it is, not rewritten.
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(root, "upload", "AB-CD~5.pdf")));
            Assert.Single(Directory.GetFiles(Path.Combine(root, "upload")));
        }

        [Fact]
        public void LargeSplitTaskNamesTheWholeFileByItsFirstPage()
        {
            string root = TempRoot();
            string pdf = MakePdf(root, "large.pdf", "L1/9", null, "Z9/1");

            LargeSplitTask task = new LargeSplitTask(pdf, root);
            task.Start();

            Assert.Equal(CustomSplitTaskStatuses.Completed, task.Status);
            // Only page 0's code names the output; the code on page 2 starts no new part, so all 3
            // pages stay in one file, found by its ending.
            Assert.Equal(3, Pages(Directory.GetFiles(Path.Combine(root, "upload")).Single(f => f.EndsWith("L1~9.pdf"))));

            // A large file already named as a code is uploaded unchanged.
            new LargeSplitTask(MakePdf(root, "AB12~345.pdf", (string)null), root).Start();
            // The (string)null cast makes Codes a one-element array holding null, which gives one
            // uncoded page, whereas a bare null would pass a null array.
            Assert.Equal(1, Pages(Path.Combine(root, "upload", "AB12~345.pdf")));
        }

        [Fact]
        public void SplitErrorsEndTheTaskInError()
        {
            string root = TempRoot();
            string pdf = MakePdf(root, "gone.pdf", "AB12/345");
            SplitTask task = new SplitTask(pdf, root);
            // Deleting the input after construction makes Start fail on a missing file.
            File.Delete(pdf);
            // Start runs on a worker with a 60-second limit, so a hang fails the assertion instead
            // of blocking the run.
            Assert.True(System.Threading.Tasks.Task.Run(new Action(task.Start)).Wait(60000));
            Assert.Equal(CustomSplitTaskStatuses.Error, task.Status);

            // A part that can't be written fails the split.
            pdf = MakePdf(root, "scan.pdf", "AB12/345");
            // FileShare.None holds the path that a part named AB12~345 would take in the folder
            // given to PdfSpliter, so writing that part fails and SplitPdf returns false.
            using (new FileStream(Path.Combine(root, "AB12~345.pdf"), FileMode.Create, FileAccess.Write, FileShare.None))
            {
                string message;
                Assert.False(new GARRETRA.Scanner.CustomSplit.PdfSpliter(pdf, root).SplitPdf(out message));
            }
        }
    }
}
