/*
 * Runs a wizard that checks for, downloads and installs updates for another program whose names,
 * executable path and database settings arrive as command-line arguments. Tab headers are hidden,
 * so pages change only by index: 0 welcome, 1 searching, 2 update list, 3 download and install
 * progress, 4 final result, 5 programs still running. Long work runs on new threads through
 * Frissitesek and FrissitesTelepites, and their events are passed to the UI thread with
 * BeginInvoke before any control is touched. The bezarhato flag is cleared while a thread works
 * and set again when a page waits for the user, so FormClosing can refuse to close the form
 * mid-operation. Installation starts from page 5, which is reached only after all downloads
 * finish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace UpdateService.Client
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Command-line values parsed in UpdateForm_Load; programMegjelenitettNev, programNev and
        /// teljesExeEleresiUt must all be non-empty or the form closes itself.
        /// </summary>
        private string programMegjelenitettNev;
        private string programNev;
        private string teljesExeEleresiUt;
        private string adatbazisNev;
        private string adatbazisLoginFelhasznaloiNev;
        private string adatbazisLoginJelszo;
        /// <summary>
        /// Unlike the other strings, port and server are not set in the constructor and stay null
        /// unless their arguments are given.
        /// </summary>
        private string adatbazisPort;
        private string adatbazisSzerver;
        /// <summary>
        /// Filled from the semicolon-separated /restricted argument and passed to
        /// BezarandoFutoProgramok on page 5.
        /// </summary>
        private List<string> tovabbiBezarandoFajlNevek;
        /// <summary>
        /// Created when the download starts and reused for the running-program check and for
        /// installation, so page 5 and buttonTovabb6_Click depend on it being set first.
        /// </summary>
        private FrissitesTelepites frissitesTelepito;

        /// <summary>
        /// Checked in UpdateForm_FormClosing; false cancels any close, including Close() calls made
        /// from code.
        /// </summary>
        private bool bezarhato;

        /// <summary>
        /// Outcome handed to BefejezesTabAktivalasa to choose the final page's text; Semmi falls to
        /// the default branch and leaves the label's designer text in place.
        /// </summary>
        private enum Eredmenyek { Semmi, Siker, Hiba, NincsFrissites };

        #region [ Konstruktorok ]

        public UpdateForm()
        {
            InitializeComponent();
             
            programMegjelenitettNev = "";
            programNev = "";
            adatbazisNev = "";
            adatbazisLoginFelhasznaloiNev = "";
            adatbazisLoginJelszo = "";
            teljesExeEleresiUt = "";
            // Starts closable so the early Close() in UpdateForm_Load is not blocked by
            // FormClosing.
            tovabbiBezarandoFajlNevek = new List<string>();
            bezarhato = true;
        }

        #endregion


        #region [ Űrlap eseménykezelői ]

        private void UpdateForm_Load(object sender, EventArgs e)
        {
            // FlatButtons with a fixed item size of 0 by 1 pixel hides the tab headers, so the
            // user can move between pages only through the wizard's buttons.
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.Multiline = false;
            tabControl1.SizeMode = TabSizeMode.Fixed;
            tabControl1.ItemSize = new Size(0, 1);


            bool skipFirstPage = false;

            // Each argument is matched by substring and its prefix is removed with Replace, e.g.
            // "/dbname=sales" gives "sales"; the element holding the executable's own path is
            // checked the same way.
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                // "/fullname" must be tested before "/name", because "/fullname=..." also contains
                // "/name" and would otherwise be stored as programNev.
                if (arg.IndexOf("/fullname") != -1)
                    programMegjelenitettNev = arg.Replace("/fullname=", "");
                else if (arg.IndexOf("/name") != -1)
                    programNev = arg.Replace("/name=", "");
                else if (arg.IndexOf("/path") != -1)
                {
                    // Quotes are stripped so a quoted path such as "\"C:\\App\\app.exe\"" can be
                    // checked; a path to a file that does not exist is reset to empty and fails
                    // the check below.
                    teljesExeEleresiUt = arg.Replace("/path=", "").Replace("\"", "");
                    if (!File.Exists(teljesExeEleresiUt))
                        teljesExeEleresiUt = "";
                }
                else if (arg.IndexOf("/dbname") != -1)
                    adatbazisNev = arg.Replace("/dbname=", "");
                else if (arg.IndexOf("/dbport") != -1)
                    adatbazisPort = arg.Replace("/dbport=", "");
                else if (arg.IndexOf("/dbserver") != -1)
                    adatbazisSzerver = arg.Replace("/dbserver=", "");
                else if (arg.IndexOf("/dblogin_uid") != -1)
                    adatbazisLoginFelhasznaloiNev = arg.Replace("/dblogin_uid=", "");
                else if (arg.IndexOf("/dblogin_pwd") != -1)
                    adatbazisLoginJelszo = arg.Replace("/dblogin_pwd=", "");
                else if (arg.IndexOf("/restricted") != -1)
                {
                    // "/restricted=a.exe;b.exe" adds two names; a trailing semicolon would add an
                    // empty entry.
                    foreach (var item in arg.Replace("/restricted=", "").Split(';'))
                    {
                        tovabbiBezarandoFajlNevek.Add(item);
                    }
                }
                else if (arg.IndexOf("/skipfirstpage") != -1)
                    skipFirstPage = true;
            }
            // Fills the {0} placeholder in the designer text with the display name.
            labelWelcome2.Text = labelWelcome2.Text.Replace("{0}", programMegjelenitettNev);

            if (programMegjelenitettNev == ""
                || programNev  == ""
                || teljesExeEleresiUt  == ""
                )
            {
                // Missing display name, program name or existing executable means the wizard was
                // not started correctly, so it reports this and closes; bezarhato is still true
                // here, so the close goes through.
                MessageBox.Show(
                      "A frissítési varázsló nem megfelelően lett elindítva!" + Environment.NewLine
                    + "Frissítések kereséséhez a varázslót a frissítendő programból indítsa el!",
                    "Frissítés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            if (skipFirstPage)
            {
                // With /skipfirstpage the welcome page is passed over and the search starts
                // straight from Load.
                buttonTovabb0_Click(this, new EventArgs());
            }

        }


        private void buttonTovabb0_Click(object sender, EventArgs e)
        {
            FrissitesekKereseseTabAktivalasa();
        }


        private void buttonTovabb2_Click(object sender, EventArgs e)
        {
            FrissitesekLetolteseTabAktivalasa();
        }


        private void buttonBezaras_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion [ Űrlap eseménykezelői ]

        #region [ Általános műveletek ]

        private void FrissitesekKereseseTabAktivalasa()
        {
            // Index 1 is the searching page with the marquee bar.
            tabControl1.SelectedIndex = 1;

            // Blocks closing until the search ends in EredmenyMegmutatasa or HibaKiirasa.
            bezarhato = false;

            // The installed version comes from the executable's file version resource; a file
            // without one yields null, which becomes an empty string for VerzioSzam.
            var fileinfo = FileVersionInfo.GetVersionInfo(teljesExeEleresiUt);

            var f = new Frissitesek(programNev, new VerzioSzam(fileinfo.FileVersion ?? "") );
            // Handlers are attached before the thread starts so no result or error event can be
            // raised without a listener.
            f.OnError += new Frissitesek.ErrorHandler(frissitesek_OnError);
            f.OnUpdateListGetFinished += new Frissitesek.UpdateListGetFinishedHandler(frissitesek_OnUpdateListGetFinished);


            // The query runs off the UI thread so the form stays responsive; a new Thread is a
            // foreground thread by default, so the process stays alive until it returns.
            new Thread(new ThreadStart(
                () => {
                    f.FrissitesekLekerdezese();
                })
            ).Start();
        }



        private delegate void DlgFrissitesListaKiirasa(List<string> e);

        private void frissitesek_OnUpdateListGetFinished(List<string> Result)
        {
            // BeginInvoke queues EredmenyMegmutatasa on the UI thread, because this handler may be
            // raised on the worker thread and controls must be used only from the thread that
            // created them.
            BeginInvoke(new DlgFrissitesListaKiirasa(EredmenyMegmutatasa), Result);
        }

        private delegate void DlgHibaKiirasa(Exception e);

        private void frissitesek_OnError(Exception e)
        {
            // Shared by the search and the installer, so any error from either thread ends in
            // HibaKiirasa on the UI thread.
            BeginInvoke(new DlgHibaKiirasa(HibaKiirasa), e);
        }


        private void HibaKiirasa(Exception e)
        {
            MessageBox.Show(e.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Must be set before Close(), otherwise FormClosing would cancel the close and the
            // form would stay open.
            bezarhato = true;
            Close();
        }


        private void EredmenyMegmutatasa(List<string> e)
        {
            textBoxFrissitesek.Text = "";
            // Joins the items with line breaks, e.g. ["1.2", "1.3"] gives "1.2", a newline, then
            // "1.3", with no leading break.
            if (e.Count > 0)
            {
                foreach (var item in e)
                {
                    if (textBoxFrissitesek.Text == "")
                        textBoxFrissitesek.Text = item;
                    else
                        textBoxFrissitesek.Text += Environment.NewLine + item;
                }
                // Index 2 is the review page holding the list and the download button.
                tabControl1.SelectedIndex = 2;
                // Clears any selection and puts the caret at the start, so the list shows from its
                // first line.
                textBoxFrissitesek.SelectionStart = 0;
                textBoxFrissitesek.SelectionLength = 0;
                bezarhato = true;
            }
            else
            {
                MessageBox.Show("Nincs elérhető frissítés a(z) " + programMegjelenitettNev + " szoftverhez.", "Frissítés", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // An empty list skips download entirely and goes to the final page.
                BefejezesTabAktivalasa(Eredmenyek.NincsFrissites);
            }
        }


        private void FrissitesekLetolteseTabAktivalasa()
        {
            bezarhato = false;

            // Index 3 is the download page; its detail bars stay hidden until InitFinished.
            tabControl1.SelectedIndex = 3;

            var fileinfo = FileVersionInfo.GetVersionInfo(teljesExeEleresiUt);

            // A fresh installer object receives every setting parsed in Load, including the
            // database login and the current version, before any work begins.
            frissitesTelepito = new FrissitesTelepites();
            frissitesTelepito.AdatbazisLoginFelhasznaloiNev = adatbazisLoginFelhasznaloiNev;
            frissitesTelepito.AdatbazisLoginJelszo = adatbazisLoginJelszo;
            frissitesTelepito.AdatbazisNev = adatbazisNev;
            frissitesTelepito.AktualisVerzio = new VerzioSzam(fileinfo.FileVersion ?? "");
            frissitesTelepito.ProgramNev = programNev;
            frissitesTelepito.TeljesExeEleresiUt = teljesExeEleresiUt;

            frissitesTelepito.AdatbazisPort = adatbazisPort;
            frissitesTelepito.AdatbazisSzerver = adatbazisSzerver;

            // Errors go through the same path as search errors and close the form.
            frissitesTelepito.OnError += new FrissitesTelepites.ErrorHandler(frissitesek_OnError);

            frissitesTelepito.OnFileDownloadingFinished += new EventHandler(frissitesTelepito_OnFileDownloadingFinished);
            frissitesTelepito.OnFileDownloadingPacketReceived += new FrissitesTelepites.FileDownloadingPacketReceived(frissitesTelepito_OnFileDownloadingPacketReceived);
            frissitesTelepito.OnFileDownloadingStarted += new FrissitesTelepites.FileDownloadingStarted(frissitesTelepito_OnFileDownloadingStarted);
            frissitesTelepito.OnFilesDownloadingStarted += new FrissitesTelepites.FilesDownloadingStarted(frissitesTelepito_OnFilesDownloadingStarted);
            frissitesTelepito.OnInitFinished += new FrissitesTelepites.InitFinishedHandler(frissitesTelepito_OnInitFinished);
            frissitesTelepito.OnUpdateDownloadFinished += new EventHandler(frissitesTelepito_OnUpdateDownloadFinished);
            frissitesTelepito.OnUpdateDownloadStarted += new FrissitesTelepites.UpdateDownloadStartedHandler(frissitesTelepito_OnUpdateDownloadStarted);
            frissitesTelepito.OnAllDownloadingFinished += new EventHandler(frissitesTelepito_OnAllDownloadingFinished);
            frissitesTelepito.OnFinished += new EventHandler(frissitesTelepito_OnFinished);
            frissitesTelepito.OnBackupStarted += new FrissitesTelepites.BackupStartedHandler(frissitesTelepito_OnBackupStarted);
            frissitesTelepito.OnUpdatingStarted += new FrissitesTelepites.UpdatingStartedHandler(frissitesTelepito_OnUpdatingStarted);


            // All event handlers are attached above, before this thread starts, so no progress
            // event is lost.
            new Thread(new ThreadStart(
                () =>
                {
                    frissitesTelepito.FrissitesekLetoltese();
                })
            ).Start();

        }

        #region [ Threadből hívott függvények ]

        private delegate void DlgAllDownloadingFinished(object sender, EventArgs e);

        private void AllDownloadingFinished(object sender, EventArgs e)
        {
            LetoltesKeszTabAktivalasa();
        }

        private void frissitesTelepito_OnAllDownloadingFinished(object sender, EventArgs e)
        {
            // All downloads done: switch to page 5 on the UI thread.
            BeginInvoke(new DlgAllDownloadingFinished(AllDownloadingFinished), sender, e);
        }

        private delegate void DlgUpdatingStarted(string Verzio);

        private void UpdatingStarted(string Verzio)
        {
            // Installing an update reuses the download page: the title shows the version, the
            // overall bar becomes a marquee and the per-file details are hidden.
            this.labelFrissitesFeldolgozas.Text = "Frissítés feldolgozása - V" + Verzio;

            this.progressBarFrissitesek.Style = ProgressBarStyle.Marquee;
            progressBarFajlLetoltes.Visible = progressBarLetoltottFajlok.Visible = false;
            labelAktualisFrissites.Visible = labelLetoltottAdatMennyiseg.Visible = labelLetoltesAlattAlloFajl.Visible = false;
        }


        private void frissitesTelepito_OnUpdatingStarted(string Verzio)
        {
            BeginInvoke(new DlgUpdatingStarted(UpdatingStarted), Verzio);
        }


        private delegate void DlgBackupStarted(string Verzio);

        private void BackupStarted(string Verzio)
        {
            // Same layout change as UpdatingStarted, with a backup title for the given version.
            this.labelFrissitesFeldolgozas.Text = "Biztonsági mentés készítése - V" + Verzio;

            this.progressBarFrissitesek.Style = ProgressBarStyle.Marquee;
            progressBarFajlLetoltes.Visible = progressBarLetoltottFajlok.Visible = false;
            labelAktualisFrissites.Visible = labelLetoltottAdatMennyiseg.Visible = labelLetoltesAlattAlloFajl.Visible = false;
        }


        private void frissitesTelepito_OnBackupStarted(string Verzio)
        {
            BeginInvoke(new DlgBackupStarted(BackupStarted), Verzio);
        }


        private delegate void DlgFinished(object sender, EventArgs e);

        private void Finished(object sender, EventArgs e)
        {
            // A normal end of installation shows the success text on the final page.
            BefejezesTabAktivalasa(Eredmenyek.Siker);
        }

        private void frissitesTelepito_OnFinished(object sender, EventArgs e)
        {
            BeginInvoke(new DlgFinished(Finished), sender, e);
        }


        private delegate void DlgInitFinished(int FrissitesekSzama);

        private void InitFinished(int FrissitesekSzama)
        {
            // The overall bar switches from marquee to a count of updates, e.g. 3 updates gives
            // Maximum 3, and each UpdateDownloadFinished adds 1 until it is full.
            progressBarFrissitesek.Style = ProgressBarStyle.Continuous;
            progressBarFrissitesek.Maximum = FrissitesekSzama;
            progressBarFrissitesek.Value = 0;

            progressBarFajlLetoltes.Visible = true;
            progressBarLetoltottFajlok.Visible = true;
            labelLetoltesAlattAlloFajl.Visible = true;
            labelLetoltottAdatMennyiseg.Visible = true;
        }


        private void frissitesTelepito_OnInitFinished(int FrissitesekSzama)
        {
            BeginInvoke(new DlgInitFinished(InitFinished), FrissitesekSzama);
        }


        private delegate void DlgUpdateDownloadStarted(string Verzio);

        private void UpdateDownloadStarted(string Verzio)
        {
            // Resets the per-file bars and labels for the next update, whose version is shown
            // above them.
            labelAktualisFrissites.Text = Verzio;
            labelLetoltesAlattAlloFajl.Text = "";
            labelLetoltottAdatMennyiseg.Text = "";
            progressBarLetoltottFajlok.Value = 0;
            progressBarFajlLetoltes.Value = 0;
        }

        private void frissitesTelepito_OnUpdateDownloadStarted(string Verzio)
        {
            BeginInvoke(new DlgUpdateDownloadStarted(UpdateDownloadStarted), Verzio);
        }


        private delegate void DlgUpdateDownloadFinished(object sender, EventArgs e);

        private void UpdateDownloadFinished(object sender, EventArgs e)
        {
            // ProgressBar throws ArgumentOutOfRangeException if Value goes past Maximum, so this
            // relies on at most FrissitesekSzama finish events.
            progressBarFrissitesek.Value++;
        }

        private void frissitesTelepito_OnUpdateDownloadFinished(object sender, EventArgs e)
        {
            BeginInvoke(new DlgUpdateDownloadFinished(UpdateDownloadFinished), sender, e);
        }


        private delegate void DlgFilesDownloadingStarted(int FajlokSzama);

        private void FilesDownloadingStarted(int FajlokSzama)
        {
            // The file-count bar is sized to this update's file count and counted up in
            // FileDownloadingFinished.
            progressBarLetoltottFajlok.Maximum = FajlokSzama;
            progressBarLetoltottFajlok.Value = 0;
            progressBarFajlLetoltes.Value = 0;
            labelLetoltesAlattAlloFajl.Text = "";
            labelLetoltottAdatMennyiseg.Text = "";
        }

        private void frissitesTelepito_OnFilesDownloadingStarted(int FajlokSzama)
        {
            BeginInvoke(new DlgFilesDownloadingStarted(FilesDownloadingStarted), FajlokSzama);
        }


        private delegate void DlgFileDownloadingStarted(int FajlMeret, string FajlNev);

        private void FileDownloadingStarted(int FajlMeret, string FajlNev)
        {
            labelLetoltesAlattAlloFajl.Text = FajlNev;
            // The per-file bar's maximum is the file size, so packet values must stay within 0 to
            // FajlMeret.
            progressBarFajlLetoltes.Maximum = FajlMeret;
            progressBarFajlLetoltes.Value = 0;
            labelLetoltottAdatMennyiseg.Text = "0 KB";
        }

        private void frissitesTelepito_OnFileDownloadingStarted(int FajlMeret, string FajlNev)
        {
            BeginInvoke(new DlgFileDownloadingStarted(FileDownloadingStarted), FajlMeret, FajlNev);
        }


        private delegate void DlgFileDownloadingPacketReceived(int LetoltottMeret);

        private void FileDownloadingPacketReceived(int LetoltottMeret)
        {
            progressBarFajlLetoltes.Value = LetoltottMeret;
            // Integer division rounds down to whole kilobytes, e.g. 1536 shows "1 KB" and 1023
            // shows "0 KB".
            labelLetoltottAdatMennyiseg.Text = (LetoltottMeret / 1024).ToString() + " KB";
        }

        private void frissitesTelepito_OnFileDownloadingPacketReceived(int LetoltottMeret)
        {
            BeginInvoke(new DlgFileDownloadingPacketReceived(FileDownloadingPacketReceived), LetoltottMeret);
        }


        private delegate void DlgFileDownloadingFinished(object sender, EventArgs e);

        private void FileDownloadingFinished(object sender, EventArgs e)
        {
            // One step per finished file, bounded by the Maximum set in FilesDownloadingStarted.
            progressBarLetoltottFajlok.Value++;
        }

        private void frissitesTelepito_OnFileDownloadingFinished(object sender, EventArgs e)
        {
            BeginInvoke(new DlgFileDownloadingFinished(FileDownloadingFinished), sender, e);
        }

        #endregion

        private void BefejezesTabAktivalasa(Eredmenyek Eredmeny)
        {
            switch (Eredmeny)
            {
                case Eredmenyek.Hiba:
                    labelBefejezes2.Text = "A frissítések telepítése közben hiba történt." + Environment.NewLine + Environment.NewLine + "A varázsló befejezéséhez kattintson a Bezárás gombra";
                    break;
                case Eredmenyek.NincsFrissites:
                    labelBefejezes2.Text = "Nincs elérhető frissítés a(z) " + programMegjelenitettNev + " szoftverhez." + Environment.NewLine + Environment.NewLine + "A varázsló befejezéséhez kattintson a Bezárás gombra";
                    break;
                case Eredmenyek.Siker:
                    labelBefejezes2.Text = "A frissítések sikeresen telepítésre kerültek." + Environment.NewLine + Environment.NewLine + "A varázsló befejezéséhez kattintson a Bezárás gombra";
                    break;
                default:
                    break;
            }
            // Index 4 is the final page; closing is allowed again so the Bezárás button works.
            tabControl1.SelectedIndex = 4;
            bezarhato = true;
        }

        private void LetoltesKeszTabAktivalasa()
        {
            // Index 5 lists the programs that must be closed before installation.
            tabControl1.SelectedIndex = 5;

            BezarandoProgramokMegjelenitese();

            bezarhato = true;
        }

        private void BezarandoProgramokMegjelenitese()
        {
            // The query runs on the UI thread, so the button is disabled and a wait cursor shown
            // until it returns.
            this.buttonFutoFolyamatokFrissites.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            listBoxFutoFolyamatok.Items.Clear();
            // Asks the installer which running programs, including the extra names from
            // /restricted, must be closed; the list is cleared first so a refresh does not
            // duplicate entries.
            foreach (var item in frissitesTelepito.BezarandoFutoProgramok(tovabbiBezarandoFajlNevek))
                listBoxFutoFolyamatok.Items.Add(item);
            
            if (listBoxFutoFolyamatok.Items.Count == 0)
            {
                labelFolytatas6.Text = "A frissítések telepítéséhez kattintson a Tovább gombra.";
                listBoxFutoFolyamatok.Visible = false;
                buttonFutoFolyamatokFrissites.Visible = false;
            }
            else
            {
                labelFolytatas6.Text = "A frissítések telepítéséhez zárja be a lenti listában szereplő programokat, majd kattintson a Frissítés gombra.";
                listBoxFutoFolyamatok.Visible = true;
                buttonFutoFolyamatokFrissites.Visible = true;
            }

            // Tovább is enabled only when nothing is left running; otherwise the user closes the
            // listed programs and presses Frissítés to check again.
            this.buttonTovabb6.Enabled = listBoxFutoFolyamatok.Items.Count == 0;
            this.buttonFutoFolyamatokFrissites.Enabled = true;
            this.Cursor = Cursors.Default;

        }

        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close while bezarhato is false, from the title bar or from code, is cancelled
            // with a warning.
            if (!bezarhato)
            {
                MessageBox.Show("A frissítés varázsló jelenleg nem megszakítható tevékenységet végez, így nem zárható be.", "Bezárás", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        #endregion

        private void buttonFutoFolyamatokFrissites_Click(object sender, EventArgs e)
        {
            // Re-runs the running-program check, which may enable Tovább once the list is empty.
            BezarandoProgramokMegjelenitese();
        }

        private void buttonTovabb6_Click(object sender, EventArgs e)
        {
            // Goes back to the progress page at index 3, where BackupStarted and UpdatingStarted
            // events show installation progress and OnFinished finally leads to page 4.
            bezarhato = false;
            tabControl1.SelectedIndex = 3;

            new Thread(new ThreadStart(
                () =>
                {
                    frissitesTelepito.FrissitesekTelepitese();
                })
            ).Start();
        }
    }
}
