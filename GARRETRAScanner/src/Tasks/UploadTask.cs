/*
 * Sends one scanned file to the server that owns its code. Start waits for the file to be unlocked
 * and for a process-wide upload slot, then posts the code from the file name to each saved
 * connection in turn until one returns a target. The file is then uploaded asynchronously, and
 * Client_UploadFileCompleted records the outcome, moves the file to the dated uploaded archive and
 * releases the slot. When no connection returns a target, or none is configured, Start archives
 * the file and releases the slot itself.
 */
using GARRETRA.Scanner.Models;
using GARRETRA.Scanner.Utils.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace GARRETRA.Scanner.Tasks
{
    public sealed class UploadTask : TaskBase, INotifyPropertyChanged, ITask
    {
        /// <summary>
        /// Static, so at most one upload runs at a time across all instances; guarded by
        /// UploadTaskLock.
        /// </summary>
        private static object UploadTaskLock = new object();
        private static bool UploadInProgress = false;

        public event EventHandler UploadPercentageChanged;

        private int percentage = 0;
        private UploadTaskStatuses status;
        private string uploadRootPath;

        private string uploadArchivePath
        {
            get
            {
                return uploadRootPath + "\\uploaded\\" + DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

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

        /// <summary>
        /// Where the file ends up once MoveFileToUploadArchive has moved it.
        /// </summary>
        public string ArchiveFilePath
        {
            get
            {
                return Path.Combine(uploadArchivePath, FileName);
            }
        }

        /// <summary>
        /// Unlike in the split tasks, the setter is public; every set raises Status, StatusName and
        /// StatusChanged.
        /// </summary>
        public UploadTaskStatuses Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                FirePropertyChangedEvent("Status");
                FirePropertyChangedEvent("StatusName");
                FireStatusChanged();
            }
        }

        /// <summary>
        /// While uploading, the text embeds the latest percentage, which is why Percentage also
        /// notifies StatusName.
        /// </summary>
        public string StatusName
        {
            get
            {
                switch (status)
                {
                    case UploadTaskStatuses.Completed:
                        return "Befejezve";

                    case UploadTaskStatuses.UploadInProgress:
                        return string.Format("Feltöltés folyamatban - {0}%", percentage);

                    case UploadTaskStatuses.WaitingToStart:
                        return "Kezdésre vár";

                    case UploadTaskStatuses.Error:
                        return string.Format("Hiba{0}", (error != null ? " - " + error.Message : ""));

                    default:
                        return "";
                }
            }
        }

        public int Percentage
        {
            get
            {
                return percentage;
            }
            private set
            {
                percentage = value;
                FirePropertyChangedEvent("Percentage");
                FirePropertyChangedEvent("StatusName");
                FireUploadPercentageChanged();
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
            // A non-null value also forces Status to Error; null leaves Status unchanged.
            private set
            {
                error = value;
                if (value != null)
                {
                    Status = UploadTaskStatuses.Error;
                }
            }
        }

        public UploadTask(string FileName, string UploadPath)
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

        public async void Start()
        {
            Status = UploadTaskStatuses.WaitingToStart;

            // The file lock is awaited before taking the slot, so a file still being written does
            // not hold up other uploads.
            while (IsFileLocked())
            {
                Thread.Sleep(500);
            }

            while (!TryEnterUploadMode())
            {
                Thread.Sleep(500);
            }

            Status = UploadTaskStatuses.UploadInProgress;

            try
            {
                CodeResultDatas uploadInformations = null;
                // Duplicates are dropped by GetConnections; connections are tried in saved order.
                List<ConnectionSettings.ConnectionItem> connections = GetConnections();
                if (connections.Count > 0)
                {
                    bool uploadStarted = false;
                    foreach (ConnectionSettings.ConnectionItem connection in connections)
                    {
                        // The code is the file name without extension, with '~' turned back into
                        // '/'; for example ABC~12.pdf is sent as ABC/12.
                        uploadInformations = await GetGARRETRAObject(connection.UploadURL, new CodeDatas
                        {
                            Code = Path.GetFileNameWithoutExtension(File.FullName).Replace("~", "/"),
                            Loginname = connection.LoginName
                        });

                        // The first connection that returns a non-null result wins; the slot stays
                        // held here and is released by Client_UploadFileCompleted.
                        if (uploadInformations != null)
                        {
                            uploadStarted = true;
                            UploadFile(uploadInformations);
                            break;
                        }
                    }

                    // Every connection answered without a result, so the file is archived with an
                    // Error set and the slot released.
                    if (!uploadStarted)
                    {
                        Error = new Exception("Nem található adott azonosítóval bejegyzés az jalriVo rendszerben");
                        MoveFileToUploadArchive();
                        LeaveUploadMode();
                    }
                }
                else
                {
                    // With no saved connections, the file is archived and the slot released
                    // without setting Error.
                    MoveFileToUploadArchive();
                    LeaveUploadMode();
                }
            }
            catch (Exception ex)
            {
                Error = ex;
                LeaveUploadMode();
            }
        }

        /// <summary>
        /// Non-blocking test-and-set; Start polls it every 500 ms.
        /// </summary>
        private bool TryEnterUploadMode()
        {
            bool res = false;
            lock (UploadTaskLock)
            {
                if (!UploadInProgress)
                {
                    UploadInProgress = true;
                    res = true;
                }
            }

            return res;
        }

        private void LeaveUploadMode()
        {
            lock (UploadTaskLock)
            {
                UploadInProgress = false;
            }
        }

        /// <summary>
        /// Deletes a same-named archive file first because FileInfo.MoveTo does not overwrite; a
        /// failed move throws to the caller.
        /// </summary>
        private void MoveFileToUploadArchive()
        {
            if (!Directory.Exists(uploadArchivePath))
            {
                Directory.CreateDirectory(uploadArchivePath);
            }

            if (System.IO.File.Exists(Path.Combine(uploadArchivePath, FileName)))
            {
                System.IO.File.Delete(Path.Combine(uploadArchivePath, FileName));
            }

            File.MoveTo(ArchiveFilePath);
        }

        /// <summary>
        /// Posts Datas as JSON to the URL with a single slash and Upload appended, so .../api and
        /// .../api/ both become .../api/Upload. EnsureSuccessStatusCode throws on a non-2xx reply;
        /// otherwise the body is read as CodeResultDatas, and a null result makes Start try the
        /// next connection.
        /// </summary>
        private async Task<CodeResultDatas> GetGARRETRAObject(string Url, CodeDatas Datas)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage response = await client.PostAsJsonAsync(Url + (Url.EndsWith("/") ? "" : "/") + "Upload", Datas);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<CodeResultDatas>();
            }
        }

        /// <summary>
        /// Keeps saved order and drops any item that List.Contains reports equal to an earlier one.
        /// </summary>
        private List<ConnectionSettings.ConnectionItem> GetConnections()
        {
            List<ConnectionSettings.ConnectionItem> res = new List<ConnectionSettings.ConnectionItem>();

            foreach(ConnectionSettings.ConnectionItem sett in ConnectionSettings.LoadSettings())
            {
                if(!res.Contains(sett))
                {
                    res.Add(sett);
                }
            }

            return res;
        }

        /// <summary>
        /// Starts the upload and returns at once; completion arrives in Client_UploadFileCompleted.
        /// Example: StorageServer S, Database D, ControllerName C, Id 7 and Description "a b" give
        /// S/Scanner/D/C/7?Description=a%20b; only Description is escaped.
        /// </summary>
        private void UploadFile(CodeResultDatas Datas)
        {
            using (WebClient client = new WebClient())
            {
                client.UploadProgressChanged += new UploadProgressChangedEventHandler(Client_UploadProgressChanged);
                client.UploadFileCompleted += new UploadFileCompletedEventHandler(Client_UploadFileCompleted);
                client.UploadFileAsync(new Uri(string.Format("{0}/Scanner/{1}/{2}/{3}?Description={4}", 
                    Datas.StorageServer,  
                    Datas.Database, 
                    Datas.ControllerName,
                    Datas.Id,
                    Uri.EscapeDataString(Datas.Description)), 
                    UriKind.RelativeOrAbsolute), File.FullName);
            }
        }

        /// <summary>
        /// A transfer error becomes Error, otherwise Status becomes Completed; in both cases the
        /// file is then moved to the archive and the slot released.
        /// </summary>
        private void Client_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            if(e.Error != null)
            {
                Error = e.Error;
            }
            else
            {
                Status = UploadTaskStatuses.Completed;
            }

            try
            {
                MoveFileToUploadArchive();
            }
            catch (Exception ex)
            {
                // The file stays in upload\, and the slot is still released below.
                Error = ex;
            }
            LeaveUploadMode();
        }

        /// <summary>
        /// The reported percentage drives Percentage, which also notifies StatusName for the UI.
        /// </summary>
        private void Client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            Percentage = e.ProgressPercentage;
        }

        /// <summary>
        /// Raised after each progress report, once Percentage has been stored.
        /// </summary>
        private void FireUploadPercentageChanged()
        {
            if (UploadPercentageChanged != null)
            {
                UploadPercentageChanged(this, new EventArgs());
            }
        }
    }
}
