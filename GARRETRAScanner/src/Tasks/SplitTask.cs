/*
 * Same pipeline as LargeSplitTask, but a name that is not a code is split with PdfSpliter. Start
 * claims the shared split slot, waits until the file can be opened exclusively, archives a copy,
 * then fills a new GUID-named temp folder either with the split pieces or with the file itself.
 * Only when no Error is set are the pieces moved to upload, the temp folder and the source
 * removed, and Status set to Completed.
 */
using GARRETRA.Scanner.CustomSplit;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace GARRETRA.Scanner.Tasks
{
    public sealed class SplitTask : SplitTaskBase, INotifyPropertyChanged, ITask
    {
        /// <summary>
        /// Rejects an empty name with ArgumentNullException and a missing file with
        /// FileNotFoundException, so the file must exist at construction.
        /// </summary>
        public SplitTask(string FileName, string UploadPath)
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

            while(!TryEnterSplitMode())
            {
                Thread.Sleep(500);
            }

            try
            {
                // Waits in 500 ms steps until an exclusive open succeeds, while still holding the
                // split slot.
                while(IsFileLocked())
                {
                    Thread.Sleep(500);
                }

                string tempPath = Path.Combine(tempPathRoot, Guid.NewGuid().ToString());
                if(!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                ArchiveFileBeforeCustomSplit();

                if(!FileNameIsValidGARRETRABarcode())
                {
                    Status = CustomSplitTaskStatuses.CustomSplitInProgress;

                    string ErrorMessage = "";
                    if(!new PdfSpliter(File.FullName, tempPath).SplitPdf(out ErrorMessage))
                    {
                        Error = new Exception(string.Format("Darabolás sikertelen ({0})", ErrorMessage ?? ""));
                    }
                }
                else
                {
                    // Clears a same-named leftover so MoveTo, which does not overwrite, can
                    // succeed.
                    if(System.IO.File.Exists(Path.Combine(tempPath, File.Name)))
                    {
                        System.IO.File.Delete(Path.Combine(tempPath, File.Name));
                    }

                    File.MoveTo(Path.Combine(tempPath, File.Name));
                }

                if(Error == null)
                {
                    MoveFilesToUpload(tempPath);

                    Directory.Delete(tempPath);

                    File.Delete();

                    Status = CustomSplitTaskStatuses.Completed;
                }
            }
            catch(Exception ex)
            {
                Error = ex;
            }

            // Reached after the catch, so an exception does not keep other split tasks waiting.
            LeaveSplitMode();
        }
    }
}
