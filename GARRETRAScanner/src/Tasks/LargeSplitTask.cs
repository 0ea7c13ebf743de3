/*
 * Turns one PDF from the scan folder into files in the upload folder, splitting it with
 * LargePdfSpliter unless its name already matches a code pattern. Start waits for the process-wide
 * split slot kept by SplitTaskBase, then waits for the file to be unlocked and archives a copy. It
 * works in a fresh temp subfolder, so partial output is not moved while an Error is set. On
 * success the temp folder and the source file are removed; exceptions end in Error, and the slot
 * is released after the try block.
 */
using GARRETRA.Scanner.CustomSplit;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace GARRETRA.Scanner.Tasks
{
    public sealed class LargeSplitTask : SplitTaskBase, INotifyPropertyChanged, ITask
    {
        public LargeSplitTask(string FileName, string UploadPath)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                throw new ArgumentNullException();
            }

            if (!System.IO.File.Exists(FileName))
            {
                throw new FileNotFoundException();
            }

            this.fileName = FileName;

            FirePropertyChangedEvent("FileName");

            this.uploadRootPath = UploadPath;
        }

        public override void Start()
        {
            Status = CustomSplitTaskStatuses.WaitingToStart;

            // Polls every 500 ms; only one split task in the process holds the slot at a time.
            while (!TryEnterSplitMode())
            {
                Thread.Sleep(500);
            }

            try
            {
                while (IsFileLocked())
                {
                    Thread.Sleep(500);
                }

                // A GUID-named subfolder keeps this run's pieces apart from other runs.
                string tempPath = Path.Combine(tempPathRoot, Guid.NewGuid().ToString());
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                ArchiveFileBeforeCustomSplit();

                if (!FileNameIsValidGARRETRABarcode())
                {
                    Status = CustomSplitTaskStatuses.CustomSplitInProgress;

                    string ErrorMessage = "";
                    // A false result becomes Error, which also sets Status to Error and skips the
                    // move below.
                    if (!new LargePdfSpliter(File.FullName, tempPath).SplitPdf(out ErrorMessage))
                    {
                        Error = new Exception(string.Format("Darabolás sikertelen ({0})", ErrorMessage ?? ""));
                    }
                }
                else
                {
                    // A file already named as a code goes to upload\ unchanged, through the temp
                    // folder.
                    if (System.IO.File.Exists(Path.Combine(tempPath, File.Name)))
                    {
                        System.IO.File.Delete(Path.Combine(tempPath, File.Name));
                    }

                    File.MoveTo(Path.Combine(tempPath, File.Name));
                }

                // Error may already have been set by the archive step or the splitter; either one
                // skips the move and cleanup.
                if (Error == null)
                {
                    MoveFilesToUpload(tempPath);

                    Directory.Delete(tempPath);

                    // Deletes through a fresh FileInfo for the original path; in the code-name
                    // branch the file was already moved, and FileInfo.Delete does nothing for a
                    // missing file.
                    File.Delete();

                    Status = CustomSplitTaskStatuses.Completed;
                }
            }
            catch (Exception ex)
            {
                Error = ex;
            }

            LeaveSplitMode();
        }
    }
}
