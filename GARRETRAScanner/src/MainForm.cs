/*
 * On load, the saved upload log is restored into its list, the settings are applied and the update
 * check runs once. Three timers then drive the work. The upload timer scans the upload folder and
 * two subfolders and starts a background thread for each newly seen file; task events come back to
 * the UI thread to update rows, the log and the error file list. The print timer fetches barcodes
 * and labels from each connection over HTTP and prints them. The update timer starts an external
 * updater at most once per configured number of days. All handlers read the shared settings field.
 */
using GARRETRA.Scanner.Forms;
using GARRETRA.Scanner.Models;
using GARRETRA.Scanner.Tasks;
using GARRETRA.Scanner.Utils;
using GARRETRA.Scanner.Utils.Printers;
using GARRETRA.Scanner.Utils.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GARRETRA.Scanner
{
    /// <summary>
    /// The main window: it picks up the files of the upload folder as split and upload tasks,
    /// keeps the upload log, prints what the document system asks for and starts the update
    /// wizard, as the saved settings say.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by ApplySettings, which must run before any timer tick, since every tick handler
        /// reads it.
        /// </summary>
        private GeneralSettings.GeneralSettingsItem settings;
        /// <summary>
        /// In-memory copy of the saved log: each finished upload is appended and the whole list is
        /// saved again, and export writes this list.
        /// </summary>
        private List<Log.LogItem> log;
        /// <summary>
        /// A file is taken once while it stays where it is; once it is gone, a new file under
        /// its name is taken again.
        /// </summary>
        private HashSet<string> takenFiles = new HashSet<string>();
        /// <summary>
        /// Starts at MinValue so that the first check after load starts the updater at once if
        /// updates are enabled.
        /// </summary>
        private DateTime nextUpdate = DateTime.MinValue;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            log = Log.LoadLog();
            foreach (Log.LogItem item in log)
            {
                AddLogRow(item);
            }

            // Settings come first because the direct tick call below reads settings.EnableUpdate.
            ApplySettings();
            timerUpdate.Start();
            // Runs the update check at startup instead of waiting for the first timer interval.
            timerUpdate_Tick(this, new EventArgs());
        }

        private void ApplySettings()
        {
            settings = GeneralSettings.LoadSettings();

            // Turning an option off just stops its timer; work already started keeps running.
            timerUpload.Enabled = settings.EnableUpload;
            timerPrint.Enabled = settings.EnablePrint;

            // The barcode font is only needed for font-based printing, and it is installed only
            // when it is missing.
            if (settings.EnablePrint && settings.BarcodeType == PrinterProvider.BarcodeTypes.Font && !FontProvider.IsBarcodeInstalled())
            {
                FontProvider.InstallBarcode();
            }
        }

        #region Menü

        private void toolStripMenuItemSettings_Click(object sender, EventArgs e)
        {
            using (GeneralSettingsForm form = new GeneralSettingsForm())
            {
                // Settings are reloaded only on OK. The connection dialog needs no reload, because
                // each print round loads the connections again.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ApplySettings();
                }
            }
        }

        private void toolStripMenuItemConnections_Click(object sender, EventArgs e)
        {
            using (ConnectionSettingsForm form = new ConnectionSettingsForm())
            {
                form.ShowDialog(this);
            }
        }

        private void toolStripMenuItemExportLog_Click(object sender, EventArgs e)
        {
            Log export = new Log();
            export.OnErrorOccured += delegate (object s, string Error)
            {
                MessageBox.Show(Error, "jalriVo Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            export.Export(log);
        }

        #endregion

        #region Feltöltés

        private void timerUpload_Tick(object sender, EventArgs e)
        {
            string root = settings.UploadPath;
            // Pruning runs before the scans, so a file that has vanished and come back is seen as
            // new within the same tick.
            takenFiles.RemoveWhere(delegate (string f) { return !File.Exists(f); });
            // The scan is not recursive, so each folder only sees its own files. For example,
            // root/upload/a.pdf is matched only by the third scan, as an UploadTask. Every task
            // gets the root folder.
            TakeFiles(root, "*.pdf", delegate (string f) { return new SplitTask(f, root); });
            TakeFiles(Path.Combine(root, "large"), "*.pdf", delegate (string f) { return new LargeSplitTask(f, root); });
            TakeFiles(Path.Combine(root, "upload"), "*", delegate (string f) { return new UploadTask(f, root); });
        }

        private void TakeFiles(string Folder, string Pattern, Func<string, ITask> CreateTask)
        {
            // A missing subfolder is skipped without error on every tick.
            if (!Directory.Exists(Folder))
            {
                return;
            }

            foreach (string file in Directory.GetFiles(Folder, Pattern))
            {
                // Add returns false for a path already taken, so each file starts one task.
                if (takenFiles.Add(file))
                {
                    StartTask(CreateTask(file));
                }
            }
        }

        private void StartTask(ITask Task)
        {
            // Column 0 holds the file name and column 1 the status, which TaskChanged overwrites.
            ListViewItem row = listViewTasks.Items.Add(Task.FileName);
            row.SubItems.Add(Task.StatusName);

            // The status watcher may end the task; the percentage watcher only refreshes the row.
            Task.StatusChanged += TaskWatcher(Task, row, true);
            if (Task is UploadTask)
            {
                ((UploadTask)Task).UploadPercentageChanged += TaskWatcher(Task, row, false);
            }

            // As a background thread, the task does not keep the process alive when the window
            // closes.
            new Thread(Task.Start) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Passes a change of the task to the UI thread. Only a status change can end the task: a
        /// late percentage event may still come after the upload has completed.
        /// </summary>
        private EventHandler TaskWatcher(ITask Task, ListViewItem Row, bool StatusEvent)
        {
            return delegate (object sender, EventArgs e)
            {
                // Read on the task's thread, so the log keeps the status that ended the task.
                string statusName = Task.StatusName;
                // A successful split counts as not ended, so it is neither logged nor listed. An
                // upload ends on Completed or Error.
                bool ended = StatusEvent && (Task is UploadTask
                    ? ((UploadTask)Task).Status == UploadTaskStatuses.Completed || ((UploadTask)Task).Status == UploadTaskStatuses.Error
                    : ((SplitTaskBase)Task).Status == CustomSplitTaskStatuses.Error);
                // BeginInvoke queues the change without blocking the task's thread.
                BeginInvoke(new Action(delegate { TaskChanged(Task, Row, statusName, ended); }));
            };
        }

        /// <summary>
        /// The row shows the task's status as it is now, so the last update shows the final status.
        /// An upload that ends goes into the log; a split that ends in error lists its file.
        /// </summary>
        private void TaskChanged(ITask Task, ListViewItem Row, string StatusName, bool Ended)
        {
            Row.SubItems[1].Text = Task.StatusName;

            if (Ended && Task is UploadTask)
            {
                // The log keeps the status captured on the task's thread, together with the local
                // time as text.
                Log.LogItem item = new Log.LogItem(Task.FileName, StatusName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ((UploadTask)Task).ArchiveFilePath);
                log.Add(item);
                Log.SaveLog(log);
                AddLogRow(item);
            }
            else if (Ended)
            {
                // The item is kept in the row's Tag so that later handlers can get back to it.
                ErrorFileItem item = new ErrorFileItem(((SplitTaskBase)Task).File);
                listViewErrorFiles.Items.Add(item.Path).Tag = item;
            }
        }

        private void AddLogRow(Log.LogItem Item)
        {
            // Column order: file name, archive path, date, status.
            listViewLog.Items.Add(new ListViewItem(new string[] { Item.FileName, Item.ArchiveFilePath, Item.Date, Item.Status }));
        }

        #endregion

        #region Nyomtatás

        private async void timerPrint_Tick(object sender, EventArgs e)
        {
            // The timer stands still while a round runs, so rounds never overlap.
            timerPrint.Stop();
            try
            {
                foreach (ConnectionSettings.ConnectionItem connection in ConnectionSettings.LoadSettings())
                {
                    // A connection without a barcode URL takes no part in printing.
                    if (string.IsNullOrEmpty(connection.BarcodeURL))
                    {
                        continue;
                    }

                    AuthDatas auth = new AuthDatas { Loginname = connection.LoginName, Password = connection.Password };
                    string message;

                    // The printed data wraps the id: id 42 gives "*$42*". The date falls back to
                    // Date when ArrivalDate is missing, and the deadline is empty when there is
                    // none.
                    foreach (Barcodes barcode in await Post<List<Barcodes>>(connection.BarcodeURL, "Barcode", auth))
                    {
                        if (!PrinterProvider.PrintBarcode(settings.PrinterName, "*$" + barcode.id + "*", barcode.Monogram,
                            (barcode.ArrivalDate ?? barcode.Date).ToString("yyyy-MM-dd"),
                            barcode.DeadlineDate.HasValue ? barcode.DeadlineDate.Value.ToString("yyyy-MM-dd") : "",
                            settings.BarcodeType, settings.BarcodeKind, settings.Stamper, settings.UserCode, settings.Deadline, out message))
                        {
                            // The first failed print ends the whole round, including any
                            // connections not yet handled; the catch below reports it.
                            throw new Exception(message);
                        }
                    }

                    foreach (Etiquettes etiquette in await Post<List<Etiquettes>>(connection.BarcodeURL, "Etiquette", auth))
                    {
                        // When client details are shown, the sender goes on its own line above the
                        // address.
                        if (!PrinterProvider.PrintLabel(settings.PrinterName, (settings.ShowLabelClientDetails ? etiquette.Sender + Environment.NewLine : "") + etiquette.Address, out message))
                        {
                            throw new Exception(message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("A nyomtatás nem sikerült!" + Environment.NewLine + Environment.NewLine + ex.Message, "jalriVo Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Uses Enabled instead of Start, so a timer that was switched off in settings stays
            // off.
            timerPrint.Enabled = settings.EnablePrint;
        }

        /// <summary>
        /// Sends Datas as JSON to Url/Action and reads the reply back as T. For example, ".../api"
        /// and ".../api/" both become ".../api/Barcode". A status that is not a success makes
        /// EnsureSuccessStatusCode throw.
        /// </summary>
        private static async Task<T> Post<T>(string Url, string Action, object Datas)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpResponseMessage response = await client.PostAsJsonAsync(Url + (Url.EndsWith("/") ? "" : "/") + Action, Datas);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<T>();
            }
        }

        #endregion

        #region Frissítés

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (settings.EnableUpdate && DateTime.Now >= nextUpdate)
            {
                // The next time is set before the launch, so with UpdateDays 7 the later ticks do
                // nothing for seven days.
                nextUpdate = DateTime.Now.AddDays(settings.UpdateDays);

                // The values that may hold spaces are quoted; the name is the executable's name
                // without its extension.
                ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdateServiceClient.exe"),
                    "\"/fullname=" + Text + "\" /name=" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + " \"/path=" + Application.ExecutablePath + "\" /skipfirstpage");
                // With shell execute off, the updater is started directly and is not waited for.
                info.UseShellExecute = false;
                Process.Start(info);
            }
        }

        #endregion
    }
}
