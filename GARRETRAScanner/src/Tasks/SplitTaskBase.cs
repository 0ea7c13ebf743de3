/*
 * Shared machinery for the split tasks: a static flag under a lock lets only one split run at a
 * time across all instances, and properties derive the archive, upload and temp folders from
 * uploadRootPath. Status and Error raise change notifications, and a non-null Error also switches
 * Status to Error. Helpers decide whether the file name is already a code, copy the file to the
 * daily archive, and move finished files from a temp folder into upload; the helpers store
 * failures in Error instead of throwing.
 */
using GARRETRA.Scanner.CustomSplit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace GARRETRA.Scanner.Tasks
{
    public abstract class SplitTaskBase : TaskBase, INotifyPropertyChanged, ITask
    {
        /// <summary>
        /// Static, so the flag is shared by every SplitTask and LargeSplitTask; it is read and
        /// written only under this lock.
        /// </summary>
        private static object SplitTaskLock = new object();
        private static bool SplitInProgress = false;

        protected string uploadRootPath;

        /// <summary>
        /// Evaluated from the current local date on each read, giving root\archive\ followed by
        /// today's yyyy-MM-dd.
        /// </summary>
        protected string splitArchivePath
        {
            get
            {
                return uploadRootPath + "\\archive\\" + DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        protected string uploadPath
        {
            get
            {
                return uploadRootPath + "\\upload\\";
            }
        }

        protected string tempPathRoot
        {
            get
            {
                return uploadRootPath + "\\temp\\";
            }
        }

        protected CustomSplitTaskStatuses status;

        /// <summary>
        /// A fresh list on each read. Example: ABC~12.pdf is tested as ABC/12 and matches the first
        /// pattern, AB-CD~5 matches the fourth, and ABC~12~3 matches the third.
        /// </summary>
        protected IEnumerable<string> CodePatterns
        {
            get
            {
                List<string> res = new List<string>();

                res.Add("^[A-Za-z0-9]+\\/[0-9]+$");
                res.Add("^[A-Za-z0-9]+\\-[0-9]+\\-[0-9]+\\/[0-9]+$");
                res.Add("^[A-Za-z0-9]+\\/[0-9]+\\/[0-9]+$");
                res.Add("^[A-Za-z0-9]+\\-[A-Za-z0-9]+\\/[0-9]+$");

                return res;
            }
        }

        public abstract void Start();

        /// <summary>
        /// Built from fileName on each access, so after File.MoveTo in Start it still points at the
        /// original path.
        /// </summary>
        public FileInfo File
        {
            get
            {
                return new FileInfo(fileName);
            }
        }

        public string FileName
        {
            get
            {
                return File.Name;
            }
        }

        public CustomSplitTaskStatuses Status
        {
            get
            {
                return status;
            }
            // Each set raises PropertyChanged for Status and StatusName and then StatusChanged,
            // even when the value is unchanged.
            protected set
            {
                status = value;
                FirePropertyChangedEvent("Status");
                FirePropertyChangedEvent("StatusName");
                FireStatusChanged();
            }
        }

        /// <summary>
        /// The error text includes the exception's message when one is stored.
        /// </summary>
        public string StatusName
        {
            get
            {
                switch (status)
                {
                    case CustomSplitTaskStatuses.Completed:
                        return "Befejezve";

                    case CustomSplitTaskStatuses.CustomSplitInProgress:
                        return "Darabolás folyamatban";

                    case CustomSplitTaskStatuses.WaitingToStart:
                        return "Kezdésre vár";

                    case CustomSplitTaskStatuses.Error:
                        return string.Format("Hiba{0}", (error != null ? " - " + error.Message : ""));

                    default:
                        return "";
                }
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
            // Assigning null only clears the stored exception and leaves Status as it was.
            protected set
            {
                error = value;
                if (value != null)
                {
                    Status = CustomSplitTaskStatuses.Error;
                }
            }
        }

        /// <summary>
        /// Non-blocking: returns false while another task holds the slot, so callers poll; each
        /// true result must be paired with LeaveSplitMode.
        /// </summary>
        protected bool TryEnterSplitMode()
        {
            bool res = false;
            lock (SplitTaskLock)
            {
                if (!SplitInProgress)
                {
                    SplitInProgress = true;
                    res = true;
                }
            }

            return res;
        }

        protected void LeaveSplitMode()
        {
            lock (SplitTaskLock)
            {
                SplitInProgress = false;
            }
        }

        protected bool FileNameIsValidGARRETRABarcode()
        {
            foreach(string patt in CodePatterns)
            {
                if(CheckCodePattern(patt))
                {
                    return true;
                }
            }

            return false;
        }

        protected bool CheckCodePattern(string Pattern)
        {
            // Windows file names cannot contain '/', so '~' stands for it; the extension-less name
            // is matched case-insensitively.
            Match regexMatch = Regex.Match(Path.GetFileNameWithoutExtension(FileName).Replace("~", "/"), Pattern, RegexOptions.IgnoreCase);

            return regexMatch.Success;
        }

        protected void ArchiveFileBeforeCustomSplit()
        {
            try
            {
                if (!Directory.Exists(splitArchivePath))
                {
                    Directory.CreateDirectory(splitArchivePath);
                }

                // Overwrites a same-named copy already in today's archive folder.
                File.CopyTo(Path.Combine(splitArchivePath, FileName), true);
            }
            catch (Exception ex)
            {
                Error = ex;
            }
        }

        /// <summary>
        /// Each file in TempPath replaces any same-named file in upload, since File.Move does not
        /// overwrite; a failure stops the loop, and the files moved so far stay in upload.
        /// </summary>
        protected void MoveFilesToUpload(string TempPath)
        {
            try
            {
                if (!Directory.Exists(uploadPath))
                {
                    Directory.CreateDirectory(uploadPath);
                }
                foreach (string file in Directory.GetFiles(TempPath))
                {
                    if (System.IO.File.Exists(Path.Combine(uploadPath, Path.GetFileName(file))))
                    {
                        System.IO.File.Delete(Path.Combine(uploadPath, Path.GetFileName(file)));
                    }

                    System.IO.File.Move(Path.Combine(TempPath, Path.GetFileName(file)), Path.Combine(uploadPath, Path.GetFileName(file)));
                }
            }
            catch (Exception ex)
            {
                Error = ex;
            }
        }
    }
}
