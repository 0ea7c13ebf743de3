/*
 * Downloads a program's pending updates from the update web service into folders beside the
 * executable, then installs them one after another. FrissitesekLetoltese must run first: it fills
 * the frissitesek list, which FrissitesekTelepitese and BezarandoFutoProgramok then read. Each
 * update's files are fetched in chunks through a second, streaming service client. Installing
 * backs up the files about to be replaced, takes at most one SQL Server database backup per
 * instance, copies the new files, runs the SQL scripts batch by batch and then starts the
 * downloaded programs. Progress and failures reach callers only through the events, which are
 * raised synchronously on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace UpdateService.Client
{
    public sealed class FrissitesTelepites
    {
        /// <summary>
        /// The events fire in this order: OnInitFinished once, then for each update
        /// OnUpdateDownloadStarted and OnFilesDownloadingStarted, then for each file
        /// OnFileDownloadingStarted, any number of OnFileDownloadingPacketReceived and
        /// OnFileDownloadingFinished, closing with OnUpdateDownloadFinished;
        /// OnAllDownloadingFinished ends the download. Installing raises OnBackupStarted and
        /// OnUpdatingStarted for each update and OnFinished at the end.
        /// </summary>
        public delegate void ErrorHandler(Exception e);
        public delegate void InitFinishedHandler(int FrissitesekSzama);
        public delegate void UpdateDownloadStartedHandler(String Verzio);
        public delegate void FilesDownloadingStarted(int FajlokSzama);
        public delegate void FileDownloadingStarted(int FajlMeret, String FajlNev);
        public delegate void FileDownloadingPacketReceived(int LetoltottMeret);
        public delegate void BackupStartedHandler(String Verzio);
        public delegate void UpdatingStartedHandler(String Verzio);

        public event ErrorHandler OnError;
        public event InitFinishedHandler OnInitFinished;
        public event UpdateDownloadStartedHandler OnUpdateDownloadStarted;
        public event EventHandler OnUpdateDownloadFinished;
        public event FilesDownloadingStarted OnFilesDownloadingStarted;
        public event FileDownloadingStarted OnFileDownloadingStarted;
        public event EventHandler OnFileDownloadingFinished;
        public event FileDownloadingPacketReceived OnFileDownloadingPacketReceived;
        public event EventHandler OnAllDownloadingFinished;
        public event BackupStartedHandler OnBackupStarted;
        public event UpdatingStartedHandler OnUpdatingStarted;
        public event EventHandler OnFinished;

        /// <summary>
        /// Each Fire method raises its event only when a handler is attached, so an event with no
        /// subscriber is skipped without error.
        /// </summary>
        private void FireOnError(Exception e) { if (OnError != null) OnError(e); }
        private void FireInitFinished(int FrissitesekSzama) { if (OnInitFinished != null) OnInitFinished(FrissitesekSzama); }
        /// <summary>
        /// Handlers get the version with a "V" prefix, matching the folder name built under
        /// updates, while the backup and updating events get the bare version.
        /// </summary>
        private void FireUpdateDownloadStarted(String Frissites) { if (OnUpdateDownloadStarted != null) OnUpdateDownloadStarted("V" + Frissites); }
        private void FireUpdateDownloadEnded() { if (OnUpdateDownloadFinished != null) OnUpdateDownloadFinished(this, new EventArgs()); }
        private void FireFilesDownloadingStarted(int FajlokSzama) { if (OnFilesDownloadingStarted != null) OnFilesDownloadingStarted(FajlokSzama); }
        private void FireFileDownloadingStarted(int FajlMeret, String FajlNev) { if (OnFileDownloadingStarted != null) OnFileDownloadingStarted(FajlMeret, FajlNev); }
        private void FireFileDownloadingPacketReceived(int LetoltottMeret) { if (OnFileDownloadingPacketReceived != null) OnFileDownloadingPacketReceived(LetoltottMeret); }
        private void FireAllDownloadingFinished() { if (OnAllDownloadingFinished != null) OnAllDownloadingFinished(this, new EventArgs()); }
        private void FireFileDownloadingFinished() { if (OnFileDownloadingFinished != null) OnFileDownloadingFinished(this, new EventArgs()); }
        private void FireBackupStarted(String Verzio) { if (OnBackupStarted != null) OnBackupStarted(Verzio); }
        private void FireUpdatingStarted(String Verzio) { if (OnUpdatingStarted != null) OnUpdatingStarted(Verzio); }
        private void FireFinished() { if (OnFinished != null) OnFinished(this, new EventArgs()); }

        /// <summary>
        /// The numbers must match what the service returns, because the value is cast straight from
        /// an integer. Semmi means the update has no database: no backup is taken, and its SQL
        /// files are read but not run. All other members take the same SQL Server path.
        /// </summary>
        public enum AdatbazisSzerverTipusok
        {
            Semmi = 0,
            MsSql2000 = 1,
            MsSql2005 = 2,
            MsSql2008 = 3,
            MsSql2008R2 = 4,
            MsSql2012 = 5
        }

        /// <summary>
        /// Also used to turn the index of a received chunk into a running byte count for the
        /// progress event.
        /// </summary>
        private const int BUFFER_SIZE = 262144; // 256kb-os darabokban forgatjuk a fájlokat

        /// <summary>
        /// Null until FrissitesekLetoltese succeeds; it stays null when the download throws.
        /// </summary>
        private List<FrissitesElem> frissitesek;
        /// <summary>
        /// Set once the database backup has run and never cleared, so one instance backs up the
        /// database at most once, however many updates it installs.
        /// </summary>
        private Boolean adatbazisBackupKeszult;

        public String ProgramNev { get; set; }
        public VerzioSzam AktualisVerzio { get; set; }
        /// <summary>
        /// Its folder is the install root and holds the updates folder.
        /// </summary>
        public string TeljesExeEleresiUt { get; set; }
        public String AdatbazisNev { get; set; }
        public String AdatbazisLoginFelhasznaloiNev { get; set; }
        public String AdatbazisLoginJelszo { get; set; }
        public String AdatbazisSzerver { get; set; }
        public String AdatbazisPort { get; set; }

        /// <summary>
        /// AktualisVerzio starts null and must be set before downloading, because the download
        /// reads its four parts; AdatbazisSzerver and AdatbazisPort start null.
        /// </summary>
        public FrissitesTelepites()
        {
            ProgramNev = "";
            AktualisVerzio = null;
            TeljesExeEleresiUt = "";
            AdatbazisNev = "";
            AdatbazisLoginFelhasznaloiNev = "";
            AdatbazisLoginJelszo = "";
            adatbazisBackupKeszult = false;
            frissitesek = null;
        }

        /// <summary>
        /// A program frissitéseinek a letöltését végzi el a UpdateService webszolgáltatáson keresztül. Közbe események sülnek el a letöltés állapotától függően.
        /// Amennyiben a frissítés végrehajtotta, vagy végrehajtása közben hiba történt (pontosabban volt egy olyan művelet ami hibát okozott) végén is kiséli esemény,
        /// minden esetben meg kell hívni a FrissitesekTelepitese metódust
        /// </summary>
        public void FrissitesekLetoltese()
        {
            // Any exception is shown in a message box and reported through OnError instead of
            // being thrown, so the caller learns of a failure only from the event;
            // OnAllDownloadingFinished is then not raised.
            try
            {
                frissitesek = FrissitesAdatokLekerdezese();
                FireAllDownloadingFinished();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FireOnError(e);
            }
        }

        /// <summary>
        /// A letöltött frissítéseken végig iterálva azokat telepíti egymás után
        /// Betelepítési ciklusonként biztonsági mentést készít a fájlokról (az első alkalommal egy teljes SQL BACKUP-ot is), majd ezután másolja be a fájlokat és futtatja a SQL szkripteket.
        /// </summary>
        public void FrissitesekTelepitese()
        {
            // Without a successful download nothing happens and no event fires.
            if (frissitesek != null)
            {
                // Computed once over all updates, so every update asks for a database backup if
                // any one of them has SQL files; adatbazisBackupKeszult then lets only the first
                // update with a database type take it.
                Boolean AdatbazisBackupKell = VanSqlFrissites(frissitesek);
                foreach (FrissitesElem f in frissitesek)
                {
                    try
                    {
                        FireBackupStarted(f.Verzio);
                        // The backup comes before copying, so the old files are saved before
                        // FrissitesElvegzese overwrites them.
                        BiztonsagiMentesKeszitese(f, AdatbazisBackupKell);
                        FireUpdatingStarted(f.Verzio);
                        FrissitesElvegzese(f);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FireOnError(e);
                        // The first failing update ends the loop: later updates are not installed
                        // and OnFinished is not raised, while the files and scripts of earlier
                        // updates stay applied.
                        return;
                    }
                }
                FireFinished();
            }
        }

        #region Frissítések adatainak lekérdezése gyári metódusok

        /// <summary>
        /// One service session covers the listing, while each file's details and contents are
        /// fetched through their own sessions in FajlLetoltese. The result keeps the order in which
        /// the service returns the ids.
        /// </summary>
        private List<FrissitesElem> FrissitesAdatokLekerdezese()
        {
            List<FrissitesElem> visszateres = new List<FrissitesElem>(); // Válasz objektum
            UpdateService.Client.GetUpdateService.UpdateServiceClient UpdateClient = new UpdateService.Client.GetUpdateService.UpdateServiceClient();
            UpdateClient.Open();
            if (UpdateClient.Hello())
            {
                // The count for OnInitFinished comes from a separate service call, not from the id
                // list below.
                FireInitFinished(UpdateClient.FrissitesekSzamanakLekerdezese(ProgramNev, AktualisVerzio.Verzio1, AktualisVerzio.Verzio2, AktualisVerzio.Verzio3, AktualisVerzio.Verzio4));

                foreach (Int32 fId in UpdateClient.FrissitesAzonositokLekerdezese(ProgramNev, AktualisVerzio.Verzio1, AktualisVerzio.Verzio2, AktualisVerzio.Verzio3, AktualisVerzio.Verzio4))
                {
                    FrissitesElem frissites = new FrissitesElem();
                    frissites.Id = fId;
                    frissites.Verzio = UpdateClient.FrissitesVerzioLekerdezese(fId);
                    FireUpdateDownloadStarted(frissites.Verzio);

                    frissites.Mappa = Path.GetDirectoryName(TeljesExeEleresiUt) + "\\updates\\V" + frissites.Verzio;
                    // The version string comes from the service, so the folder is checked to
                    // resolve inside updates before anything is created there.
                    MappanBelulEllenorzese(Path.GetDirectoryName(TeljesExeEleresiUt) + "\\updates", frissites.Mappa);
                    frissites.AdatbazisSzerverTipus = (AdatbazisSzerverTipusok)UpdateClient.FrissitesAdatbazisTipusLekerdezese(fId);
                    if (!Directory.Exists(frissites.Mappa))
                        Directory.CreateDirectory(frissites.Mappa);

                    FireFilesDownloadingStarted(UpdateClient.FajlokSzamossaganakLekerdezese(fId));
                    // The three lists are downloaded in turn into the same folder; each entry
                    // keeps the names and server path returned for that file.
                    foreach (Int32 fajlId in UpdateClient.FrissitesitendoFajlokLekerdezese(fId))
                    {
                        // A fájlok ID-jéből kiszedjük nevet és egyéb infókat, és elindítjuk a letöltését is.
                        frissites.FrissitendoFajlok.Add(FajlLetoltese(fajlId, frissites.Mappa));
                    }

                    foreach (Int32 fajlId in UpdateClient.FuttatandoFajlokLekerdezese(fId))
                        frissites.FuttatandoFajlok.Add(FajlLetoltese(fajlId, frissites.Mappa));

                    foreach (Int32 fajlId in UpdateClient.SqlFajlokLekerdezese(fId))
                        frissites.SqlFajlok.Add(FajlLetoltese(fajlId, frissites.Mappa));

                    visszateres.Add(frissites);
                    FireUpdateDownloadEnded();
                }
                UpdateClient.Bye();
            }
            else
            {
                // A failed Hello aborts the whole download, and the exception reaches
                // FrissitesekLetoltese.
                throw new Exception("A klienset a szolgáltatás nem autentikálta.");
            }
            UpdateClient.Close();
            return visszateres;
        }

        /// <summary>
        /// The service returns a string array with fixed positions: 0 the name the file is stored
        /// under locally, 1 the name it is installed under, 2 its subfolder below the install root,
        /// 3 its path on the server.
        /// </summary>
        private FajlElem FajlAdatokLekerdezese(Int32 FajlId)
        {
            FajlElem result = new FajlElem();
            UpdateService.Client.GetUpdateService.UpdateServiceClient UpdateClient = new UpdateService.Client.GetUpdateService.UpdateServiceClient();
            UpdateClient.Open();
            if (UpdateClient.Hello())
            {
                String[] Output = UpdateClient.FajlAdatokLekerdezese(FajlId);
                result.AktualisNev = Output[0];
                result.EredetiNev = Output[1];
                result.Mappa = Output[2];
                result.TeljesEleresiUtAServeren = Output[3];
                UpdateClient.Bye();
            }
            else
            {
                throw new Exception("A klienset a szolgáltatás nem autentikálta.");
            }
            UpdateClient.Close();
            return result;
        }

        #endregion

        #region Fájl letöltő metódusok

        /// <summary>
        /// Fetches the file's details, writes its chunks one by one to Mappa under AktualisNev, and
        /// returns the details for the install step.
        /// </summary>
        private FajlElem FajlLetoltese(Int32 FajlId, string Mappa)
        {
            FajlElem FajlAdatok = FajlAdatokLekerdezese(FajlId); // Előre lekéri a fájl adatait.
            // The local name comes from the service, so it must resolve inside the update folder.
            MappanBelulEllenorzese(Mappa, Mappa + "\\" + FajlAdatok.AktualisNev);
            UpdateService.Client.FileStreamingService.FileDownloadServiceClient FileDownloadClient = new UpdateService.Client.FileStreamingService.FileDownloadServiceClient();
            // A leftover copy from an earlier run is removed, so the first chunk can create the
            // file anew.
            if (File.Exists(Mappa + "\\" + FajlAdatok.AktualisNev))
                File.Delete(Mappa + "\\" + FajlAdatok.AktualisNev);

            FileDownloadClient.Open();
            FireFileDownloadingStarted((int)FileDownloadClient.FajlMeret(FajlAdatok.TeljesEleresiUtAServeren), FajlAdatok.EredetiNev);
            // The chunk count is asked from the service again at the start of each pass.
            for (Int32 i = 0; i < FileDownloadClient.FajlDarabokSzama(FajlAdatok.TeljesEleresiUtAServeren); i++)
            {
                Byte[] ByteArray = FileDownloadClient.FajlLetoltese(FajlAdatok.TeljesEleresiUtAServeren, i);
                // After the delete above, the first chunk creates the file with CreateNew and each
                // later chunk appends; the stream is opened and closed once per chunk.
                FileMode Mode = File.Exists(Mappa + "\\" + FajlAdatok.AktualisNev) ? FileMode.Append : FileMode.CreateNew;
                FileStream Stream = new FileStream(Mappa + "\\" + FajlAdatok.AktualisNev, Mode, FileAccess.Write);
                Stream.Write(ByteArray, 0, ByteArray.Length);
                Stream.Close();
                // Reports the bytes received so far, counting every earlier chunk as a full
                // BUFFER_SIZE: chunk index 2 holding 1000 bytes gives 2 * 262144 + 1000 = 525288.
                FireFileDownloadingPacketReceived(i * BUFFER_SIZE + ByteArray.Length);
            }
            FireFileDownloadingFinished();
            FileDownloadClient.Close();
            return FajlAdatok;
        }

        #endregion

        #region Frissítés előtti biztonsági mentések készítése

        /// <summary>
        /// True as soon as any update carries at least one SQL file; false for an empty list.
        /// </summary>
        private bool VanSqlFrissites(List<FrissitesElem> Frissitesek)
        {
            foreach (FrissitesElem f in Frissitesek)
            {
                if (f.SqlFajlok.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Files are saved under BackupMappa, keeping their subfolder; a file that is not installed
        /// yet has nothing to save and is skipped.
        /// </summary>
        private void BiztonsagiMentesKeszitese(FrissitesElem Frissites, Boolean AdatbazisBackup)
        {
            if (!Directory.Exists(Frissites.BackupMappa))
                Directory.CreateDirectory(Frissites.BackupMappa);

            string Mappa = Path.GetDirectoryName(TeljesExeEleresiUt);
            foreach (FajlElem f in Frissites.FrissitendoFajlok)
            {
                // Both the installed file and its backup folder are checked to resolve within
                // their base folder before any copy.
                MappanBelulEllenorzese(Mappa, Mappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + f.EredetiNev);
                MappanBelulEllenorzese(Frissites.BackupMappa, Frissites.BackupMappa + "\\" + f.Mappa);
                if (File.Exists(Mappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + f.EredetiNev))
                {
                    if (!Directory.Exists(Frissites.BackupMappa + "\\" + f.Mappa))
                        Directory.CreateDirectory(Frissites.BackupMappa + "\\" + f.Mappa);

                    FileInfo Fajl = new FileInfo(Mappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + f.EredetiNev);
                    // Overwrites an earlier backup of the same file.
                    Fajl.CopyTo(Frissites.BackupMappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + Fajl.Name, true);
                }
            }

            // SQL Backup
            if (AdatbazisBackup && Frissites.AdatbazisSzerverTipus != AdatbazisSzerverTipusok.Semmi && !adatbazisBackupKeszult)
            {
                // Reached only when backups were asked for, the update names a database type and
                // no backup was taken yet.
                string ConnectionString = "";
                IDbCommand SqlParancs = null;

                switch (Frissites.AdatbazisSzerverTipus)
                {
                    case AdatbazisSzerverTipusok.MsSql2000:
                    case AdatbazisSzerverTipusok.MsSql2005:
                    case AdatbazisSzerverTipusok.MsSql2008:
                    case AdatbazisSzerverTipusok.MsSql2008R2:
                    case AdatbazisSzerverTipusok.MsSql2012:
                        // MsSql2000 gets a .dat file and the others a .bak file. The old file is
                        // deleted because BACKUP DATABASE adds to an existing file by default, so
                        // the file ends up holding only this backup.
                        if (File.Exists(Frissites.BackupMappa + "\\db_backup." + (Frissites.AdatbazisSzerverTipus == AdatbazisSzerverTipusok.MsSql2000 ? "dat" : "bak")))
                            File.Delete(Frissites.BackupMappa + "\\db_backup." + (Frissites.AdatbazisSzerverTipus == AdatbazisSzerverTipusok.MsSql2000 ? "dat" : "bak"));

                        // An empty login name selects Windows integrated authentication; otherwise
                        // a SQL login with the given password is used. Connection Timeout is
                        // counted in seconds.
                        if (AdatbazisLoginFelhasznaloiNev == "")
                            ConnectionString = "Server='" + AdatbazisSzerver + "';Integrated Security='SSPI';Initial Catalog='" + AdatbazisNev + "';Connection Timeout=5000";
                        else
                        {
                            ConnectionString = "Server='" + AdatbazisSzerver + "';User ID=" + AdatbazisLoginFelhasznaloiNev +
                                ";Password=" + AdatbazisLoginJelszo + ";Trusted_Connection=False;Initial Catalog='" + AdatbazisNev + "';Connection Timeout=5000";
                        }

                        // The database name and target file go in as parameters rather than into
                        // the command text.
                        SqlCommand BackupParancs = new SqlCommand("BACKUP DATABASE @AdatbazisNev TO DISK = @BackupFajl", new SqlConnection(ConnectionString));
                        BackupParancs.Parameters.AddWithValue("@AdatbazisNev", AdatbazisNev);
                        BackupParancs.Parameters.AddWithValue("@BackupFajl", Frissites.BackupMappa + "\\db_backup." + (Frissites.AdatbazisSzerverTipus == AdatbazisSzerverTipusok.MsSql2000 ? "dat" : "bak"));
                        SqlParancs = BackupParancs;
                        // The connection opens before the try, and the finally closes it whether
                        // or not the backup succeeds; a failure propagates to
                        // FrissitesekTelepitese.
                        SqlParancs.Connection.Open();
                        try
                        {
                            SqlParancs.ExecuteNonQuery();
                        }
                        finally
                        {
                            SqlParancs.Connection.Close();
                        }
                        break;


                }
                // Set only after the switch completes without throwing, so a failed backup leaves
                // it false.
                adatbazisBackupKeszult = true;
            }
        }

        /// <summary>
        /// Throws unless Utvonal, once resolved to a full path, lies inside Alap or is Alap itself,
        /// ignoring case. The separator added to the base keeps C:\App from accepting C:\AppX, and
        /// C:\App\..\Other\x resolves to C:\Other\x and throws.
        /// </summary>
        private static void MappanBelulEllenorzese(string Alap, string Utvonal)
        {
            string AlapTeljes = Path.GetFullPath(Alap).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string Teljes = Path.GetFullPath(Utvonal);
            if (!Teljes.StartsWith(AlapTeljes, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(Teljes.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, AlapTeljes, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Az elérési út kívül esik a megengedett mappán: " + Utvonal);
        }

        /// <summary>
        /// Wraps the value in double quotes and puts a backslash before each quote inside it; null
        /// gives an empty quoted argument. For example ab"c becomes "ab\"c".
        /// </summary>
        private static string ArgumentumIdezese(string Ertek)
        {
            return "\"" + (Ertek ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Dumps the database with mysqldump into db_backup.sql in the backup folder, including
        /// triggers and routines.
        /// </summary>
        private void BackupMySql(FrissitesElem Frissites)
        {
            if (File.Exists(Frissites.BackupMappa + "\\db_backup.sql"))
                File.Delete(Frissites.BackupMappa + "\\db_backup.sql");

            string Parameterek = string.Format(" --databases {0} --user={1} --hex-blob --result-file={2} --triggers --routines", ArgumentumIdezese(AdatbazisNev), ArgumentumIdezese(AdatbazisLoginFelhasznaloiNev), ArgumentumIdezese(Frissites.BackupMappa + "\\db_backup.sql"));
            ProcessStartInfo Info = new ProcessStartInfo("mysqldump");
            Info.Arguments = Parameterek;
            // The password reaches the child through the MYSQL_PWD environment variable, not the
            // argument list; UseShellExecute must be false for environment changes to apply.
            Info.EnvironmentVariables["MYSQL_PWD"] = AdatbazisLoginJelszo ?? "";
            Info.UseShellExecute = false;
            Info.CreateNoWindow = true;
            Info.RedirectStandardError = true;

            Process Folyamat = new Process();
            Folyamat.StartInfo = Info;

            Folyamat.Start();
            // Read before the wait, so a full error stream can't stop the child.
            string Hiba = Folyamat.StandardError.ReadToEnd();
            Folyamat.WaitForExit();
            // A non-zero exit code throws with the captured error text.
            if (Folyamat.ExitCode != 0)
                throw new Exception(Hiba);
        }

        #endregion

        #region Frissítés elvégzése

        /// <summary>
        /// Works in a fixed order: copy the plain files, run the SQL scripts, then start the
        /// downloaded programs, so a started program finds the new files and database changes
        /// already in place.
        /// </summary>
        private void FrissitesElvegzese(FrissitesElem Frissites)
        {
            String Mappa = Path.GetDirectoryName(TeljesExeEleresiUt);
            String MappaletoltesFolder = Frissites.Mappa;

            // Futatáas nélküli fájlok másolása
            foreach (FajlElem f in Frissites.FrissitendoFajlok)
            {
                // The subfolder, the target file and the downloaded source are each checked
                // against their base folder, since all three names come from the service.
                MappanBelulEllenorzese(Mappa, Mappa + "\\" + f.Mappa);
                MappanBelulEllenorzese(Mappa, Mappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + f.EredetiNev);
                MappanBelulEllenorzese(MappaletoltesFolder, MappaletoltesFolder + "\\" + f.AktualisNev);
                if (!Directory.Exists(Mappa + "\\" + f.Mappa))
                    Directory.CreateDirectory(Mappa + "\\" + f.Mappa);

                FileInfo Fajl = new FileInfo(MappaletoltesFolder + "\\" + f.AktualisNev);
                // The file downloaded as AktualisNev is installed under EredetiNev, overwriting
                // the current file.
                Fajl.CopyTo(Mappa + "\\" + (f.Mappa != "" ? f.Mappa + "\\" : "") + f.EredetiNev, true);
            }

            // SQL fájlok futatása
            foreach (FajlElem f in Frissites.SqlFajlok)
            {
                MappanBelulEllenorzese(MappaletoltesFolder, MappaletoltesFolder + "\\" + f.AktualisNev);
                // Each script is read whole and joined with Environment.NewLine, so the text
                // begins with a line break.
                TextReader sr = new StreamReader(MappaletoltesFolder + "\\" + f.AktualisNev);
                string Szkript = "";
                string olvasottSor = "";
                // Lines stay lines, so a "--" comment ends with its line.
                while ((olvasottSor = sr.ReadLine()) != null)
                    Szkript += Environment.NewLine + olvasottSor;
                sr.Close();

                // With type Semmi the script is read but not run.
                if (Frissites.AdatbazisSzerverTipus != AdatbazisSzerverTipusok.Semmi)
                {
                    string ConnectionString = "";
                    IDbCommand SqlParancs = null;
                    switch (Frissites.AdatbazisSzerverTipus)
                    {
                        case AdatbazisSzerverTipusok.MsSql2000:
                        case AdatbazisSzerverTipusok.MsSql2005:
                        case AdatbazisSzerverTipusok.MsSql2008:
                        case AdatbazisSzerverTipusok.MsSql2008R2:
                        case AdatbazisSzerverTipusok.MsSql2012:
                            if (AdatbazisLoginFelhasznaloiNev == "")
                                ConnectionString = "Server='" + AdatbazisSzerver + "';Integrated Security='SSPI';Initial Catalog='" + AdatbazisNev + "';Connection Timeout=5000";
                            else
                            {
                                ConnectionString = "Server='" + AdatbazisSzerver + "';User ID=" + AdatbazisLoginFelhasznaloiNev +
                                    ";Password=" + AdatbazisLoginJelszo + ";Trusted_Connection=False;Initial Catalog='" + AdatbazisNev + "';Connection Timeout=5000";
                            }
                            // The command starts with the whole script, but its text is replaced
                            // by each batch below; one connection serves all batches of a script.
                            SqlParancs = new SqlCommand(Szkript, new SqlConnection(ConnectionString));
                            break;
                    }

                    SqlParancs.Connection.Open();
                    try
                    {
                        // A "GO" line ends a batch, and each batch runs as a command of its own.
                        foreach (string Koteg in Regex.Split(Szkript, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                        {
                            // Blank batches, such as the text after a trailing GO, are skipped,
                            // and so is an empty script.
                            if (Koteg.Trim() == "")
                                continue;
                            SqlParancs.CommandText = Koteg;
                            // A failing batch throws and stops the script, while batches already
                            // run stay applied.
                            SqlParancs.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        SqlParancs.Connection.Close();
                    }
                }
            }

            // Futatandó fajlok futatása
            foreach (FajlElem f in Frissites.FuttatandoFajlok)
            {
                // Both the original and the download name must resolve inside the download folder.
                MappanBelulEllenorzese(MappaletoltesFolder, MappaletoltesFolder + "\\" + f.EredetiNev);
                MappanBelulEllenorzese(MappaletoltesFolder, MappaletoltesFolder + "\\" + f.AktualisNev);
                if (File.Exists(MappaletoltesFolder + "\\" + f.EredetiNev))
                    File.Delete(MappaletoltesFolder + "\\" + f.EredetiNev);

                // The program is renamed in place from its download name to its original name,
                // replacing any file of that name, and started from there.
                File.Move(MappaletoltesFolder + "\\" + f.AktualisNev, MappaletoltesFolder + "\\" + f.EredetiNev);

                ProcessStartInfo Info = new ProcessStartInfo(MappaletoltesFolder + "\\" + f.EredetiNev);
                Info.UseShellExecute = false;
                // The program gets a console window, but its error output is read and discarded.
                Info.CreateNoWindow = false;
                Info.RedirectStandardError = true;
                Process Folyamat = new Process();
                Folyamat.StartInfo = Info;
                Folyamat.Start();
                // Read before the wait, so a full error stream can't stop the program.
                Folyamat.StandardError.ReadToEnd();
                // Each program is waited for before the next one starts.
                Folyamat.WaitForExit();
            }
        }

        /// <summary>
        /// Returns the module names of running processes whose main module matches, ignoring case,
        /// an installed file name of any downloaded update or a name in TovabbiBezarandoFajlNevek.
        /// A process whose module can't be read is skipped. If nothing was downloaded, the null
        /// list throws inside the try, so every process is skipped and the result is empty. A name
        /// is added once per matching process and file entry, so duplicates can occur.
        /// </summary>
        public List<String> BezarandoFutoProgramok(List<String> TovabbiBezarandoFajlNevek)
        {
            List<String> visszateres = new List<string>();
            foreach (Process p in Process.GetProcesses())
            {
                string FajlNev = "";
                try
                {
                    FajlNev = p.MainModule.ModuleName.ToUpper();
                    foreach (FrissitesElem f in frissitesek)
                    {
                        foreach (FajlElem fElem in f.FrissitendoFajlok)
                        {
                            if (fElem.EredetiNev.ToUpper() == FajlNev)
                            {
                                // Adds the process's own spelling of the name, while the loop
                                // below adds the caller's spelling.
                                visszateres.Add(p.MainModule.ModuleName);
                            }
                        }
                    }

                    foreach (String s in TovabbiBezarandoFajlNevek)
                    {
                        if (s.ToUpper() == FajlNev)
                        {
                            visszateres.Add(s);
                        }
                    }
                }
                catch { }
            }
            return visszateres;
        }

        #endregion

        #region Belső osztályok.

        /// <summary>
        /// One downloaded update: its service id, version, download folder and the three file lists
        /// the install step walks through.
        /// </summary>
        public sealed class FrissitesElem
        {
            public int Id { get; set; }
            public string Verzio { get; set; }
            public string Mappa { get; set; }
            /// <summary>
            /// Derived from Mappa, so backups sit in a backup subfolder of the update's download
            /// folder.
            /// </summary>
            public string BackupMappa { get { return Mappa + "\\backup\\"; } }
            public AdatbazisSzerverTipusok AdatbazisSzerverTipus { get; set; }
            public List<FajlElem> FrissitendoFajlok { get; set; }
            public List<FajlElem> FuttatandoFajlok { get; set; }
            public List<FajlElem> SqlFajlok { get; set; }

            public FrissitesElem()
            {
                Id = -1;
                Verzio = "";
                Mappa = "";
                FrissitendoFajlok = new List<FajlElem>();
                FuttatandoFajlok = new List<FajlElem>();
                SqlFajlok = new List<FajlElem>();
                AdatbazisSzerverTipus = AdatbazisSzerverTipusok.Semmi;
            }
        }

        /// <summary>
        /// One file of an update: AktualisNev is its name in the download folder, EredetiNev the
        /// name it is installed under, Mappa its subfolder below the install root (empty for the
        /// root), and TeljesEleresiUtAServeren the path the streaming service is asked for.
        /// </summary>
        public sealed class FajlElem
        {
            public string AktualisNev { get; set; }
            public string EredetiNev { get; set; }
            public string Mappa { get; set; }
            public string TeljesEleresiUtAServeren { get; set; }

            public FajlElem()
            {
                AktualisNev = "";
                EredetiNev = "";
                Mappa = "";
                TeljesEleresiUtAServeren = "";
            }

            public FajlElem(string AktualisNev, string EredetiNev, string Mappa, string TeljesEleresiUtAServeren)
            {
                this.AktualisNev = AktualisNev;
                this.EredetiNev = EredetiNev;
                this.Mappa = Mappa;
                this.TeljesEleresiUtAServeren = TeljesEleresiUtAServeren;
            }
        }

        #endregion

    }
}
