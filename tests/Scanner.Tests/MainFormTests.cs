/*
 * Drives the scanner's forms end to end. Each test writes settings, opens a form, then polls with
 * DocumentServer.WaitUntil for results: rows in its list views, files in storage, or PDFs in the
 * printer's output folder. The print tests expect a printer named PDF that writes into $HOME/PDF.
 * They read the PDFs with pdftotext and use lpstat to wait for an empty print queue, so those
 * tools must be installed. The update test reads /proc and runs the scanner under mono, so it
 * needs Linux.
 */
using GARRETRA.Scanner.Forms;
using GARRETRA.Scanner.Utils;
using GARRETRA.Scanner.Utils.Printers;
using GARRETRA.Scanner.Utils.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GARRETRA.Scanner.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void DroppedPdfIsSplitUploadedAndLogged()
        {
            // Both codes contain '/', which the asserts below expect to appear as '~' in the
            // stored and uploaded file names.
            using (DocumentServer server = new DocumentServer("{ 'Users': [], 'Codes': [ " +
                "{ 'Code': 'AB12/345', 'ControllerName': 'Iktato', 'Id': '17', 'StorageServer': 'http://localhost:{PORT}', 'Database': 'DB1', 'Description': 'Levél' }, " +
                "{ 'Code': 'X-1-2/3', 'ControllerName': 'Iktato', 'Id': '18', 'StorageServer': 'http://localhost:{PORT}', 'Database': 'DB1', 'Description': 'Számla' } ] }"))
            {
                server.UseAsWorkingDirectory(true, server.Url);
                string folder = Path.Combine(server.Root, "be");
                GeneralSettings.SaveSettings(new GeneralSettings.GeneralSettingsItem { EnableUpload = true, UploadPath = folder });

                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Three pages are given: a page with the first code, a page with no code, and
                    // a page with the second code.
                    SplitTests.MakePdf(folder, "scan.pdf", "AB12/345", null, "X-1-2/3");
                    // A file that is not a PDF is expected in the error-file list, not in the
                    // upload log.
                    File.WriteAllText(Path.Combine(folder, "broken.pdf"), "no pdf");
                    string uploaded = Path.Combine(folder, "uploaded", DateTime.Now.ToString("yyyy-MM-dd"));
                    ListView log = Find<ListView>(form, "listViewLog");
                    ListView errors = Find<ListView>(form, "listViewErrorFiles");
                    // Two log rows, one per code, plus one error file mark the end of the first
                    // drop.
                    DocumentServer.WaitUntil(() => log.Items.Count == 2 && errors.Items.Count == 1);
                    // The same code scanned again under the same name is split and uploaded anew.
                    SplitTests.MakePdf(folder, "scan.pdf", "AB12/345", null, null);
                    DocumentServer.WaitUntil(() => log.Items.Count == 3);

                    // The second drop has three pages and no other code, so this count shows that
                    // the stored AB12~345.pdf now holds the second scan.
                    Assert.Equal(3, SplitTests.Pages(Path.Combine(server.Storage, "DB1", "Iktato", "17", "AB12~345.pdf")));
                    Assert.Equal("Számla", File.ReadAllText(Path.Combine(server.Storage, "DB1", "Iktato", "18", "X-1-2~3.pdf.description.txt")));
                    Assert.True(File.Exists(Path.Combine(uploaded, "AB12~345.pdf")) && File.Exists(Path.Combine(uploaded, "X-1-2~3.pdf")));
                    // Befejezve is the log status of a finished upload. Three entries show that
                    // the repeated code was uploaded again rather than skipped.
                    Assert.Equal(new[] { "Befejezve", "Befejezve", "Befejezve" }, Log.LoadLog().Select(i => i.Status));
                    Assert.Equal("Befejezve", log.Items[1].SubItems[3].Text);
                    Assert.Equal(6, Find<ListView>(form, "listViewTasks").Items.Count);
                    Assert.Equal(Path.Combine(folder, "broken.pdf"), errors.Items[0].Text);
                }
            }
        }

        [Fact]
        public void WaitingBarcodeAndLabelArePrintedAsPdf()
        {
            // One barcode request and one label request wait for login scanner, and the test waits
            // for exactly one new PDF per request.
            using (DocumentServer server = new DocumentServer("{ 'Users': [ { 'Loginname': 'scanner', 'Password': 'titok' } ], 'Codes': [], " +
                "'Barcodes': { 'scanner': [ { 'id': 'AB12/346', 'Date': '2026-12-14T10:00:00', 'Monogram': 'KJ', 'DeadlineDate': '2026-12-20T00:00:00' } ] }, " +
                "'Etiquettes': { 'scanner': [ { 'id': '1', 'Date': '2026-12-14T10:00:00', 'Sender': 'Kiss János', 'Address': 'Budapest, Kossuth tér 1.' } ] } }"))
            {
                server.UseAsWorkingDirectory(true, server.Url);
                GeneralSettings.SaveSettings(new GeneralSettings.GeneralSettingsItem { EnablePrint = true, PrinterName = "PDF", Stamper = true, UserCode = true, Deadline = true, ShowLabelClientDetails = true });
                string output = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                Directory.CreateDirectory(output);
                string[] before = Directory.GetFiles(output);

                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // lpstat -o prints nothing only when the queue is empty, so both jobs have
                    // finished writing before pdftotext reads them.
                    DocumentServer.WaitUntil(() => Directory.GetFiles(output).Except(before).Count() == 2 && Run("lpstat", "-o") == "");
                }
                // With "-" as its output, pdftotext writes the text to standard output, which Run
                // returns.
                string text = string.Join("\n", Directory.GetFiles(output).Except(before).Select(f => Run("pdftotext", "\"" + f + "\" -")));

                // The code must appear inside these exact characters. The second check wants the
                // request's date, monogram and deadline in yyyy-MM-dd form around HI:.
                Assert.Contains("*$AB12/346*", text);
                Assert.Contains("2026-12-14 KJ HI: 2026-12-20", text);
                Assert.Contains("Kiss János", text);
                Assert.Contains("Budapest, Kossuth tér 1.", text);
            }
        }

        [Fact]
        public void PrintingToAMissingPrinterFailsWithItsMessage()
        {
            string message;
            // A printer name that does not exist must make PrintLabel return false with a
            // non-empty message.
            Assert.False(PrinterProvider.PrintLabel("Nincs ilyen nyomtató", "Budapest", out message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void SettingsDialogShowsTheSavedSettingsPrintsTheTestPageAndSavesOnOk()
        {
            Directory.SetCurrentDirectory(SplitTests.TempRoot());
            GeneralSettings.SaveSettings(new GeneralSettings.GeneralSettingsItem { EnablePrint = true, PrinterName = "PDF", BarcodeType = PrinterProvider.BarcodeTypes.Image, BarcodeKind = PrinterProvider.BarcodeKinds.Code128, Stamper = true, UserCode = true, Deadline = true, EnableUpdate = true, UpdateDays = 3 });
            string output = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(output);
            string[] before = Directory.GetFiles(output);

            using (GeneralSettingsForm form = new GeneralSettingsForm())
            {
                form.Show();
                // Checks that the form loaded the saved values: printer PDF, barcode kind at index
                // 1, update days shown as the text "3", and the upload panel disabled because
                // EnableUpload was left false.
                Assert.Equal(new object[] { "PDF", 1, "3", false }, new object[] { Find<ComboBox>(form, "comboBoxPrinter").SelectedItem,
                    Find<ComboBox>(form, "comboBoxBarcodeKind").SelectedIndex, Find<TextBox>(form, "textBoxUpdateDays").Text, Find<Panel>(form, "panelUpload").Enabled });

                Find<Button>(form, "buttonPrintTestPage").PerformClick();
                // Same wait as in the label test: one new file and an empty print queue.
                DocumentServer.WaitUntil(() => Directory.GetFiles(output).Except(before).Count() == 1 && Run("lpstat", "-o") == "");

                Find<CheckBox>(form, "checkBoxEnableUpload").Checked = true;
                // The label's text is set directly; the assert below expects OK to save this shown
                // path as UploadPath.
                Find<Control>(form, "labelUploadPath").Text = "/tmp/be";
                Find<Button>(form, "buttonOK").PerformClick();
            }
            string text = Run("pdftotext", "\"" + Directory.GetFiles(output).Except(before).Single() + "\" -");
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            GeneralSettings.GeneralSettingsItem saved = GeneralSettings.LoadSettings();

            Assert.Contains("TESZTOLDAL", text.Replace(" ", ""));
            // The test page is expected to carry today's date, then T, then HI: followed by
            // today's date again.
            Assert.Contains(today + " T HI: " + today, text);
            // UpdateDays must come back as the number 3, although the form showed it as the text
            // "3".
            Assert.Equal(new object[] { true, "/tmp/be", "PDF", PrinterProvider.BarcodeKinds.Code128, 3 }, new object[] { saved.EnableUpload, saved.UploadPath, saved.PrinterName, saved.BarcodeKind, saved.UpdateDays });
        }

        [Fact]
        public void ConnectionEditorShowsTheSavedConnectionsAndSavesAnAddedRow()
        {
            Directory.SetCurrentDirectory(SplitTests.TempRoot());
            ConnectionSettings.SaveSettings(new List<ConnectionSettings.ConnectionItem> { new ConnectionSettings.ConnectionItem { Id = 1, BarcodeURL = "http://b", UploadURL = "http://u", LoginName = "kj", Password = "titok" } });

            using (ConnectionSettingsForm form = new ConnectionSettingsForm())
            {
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dataGridViewConnections");
                // The saved row is expected in grid row 0, with UploadURL in cell 2.
                Assert.Equal("http://u", grid.Rows[0].Cells[2].Value);
                // Adding the row in code stands in for typing it. OK must then save both rows, in
                // grid order.
                grid.Rows.Add(2, "http://b2", "http://u2", "nj", "jelszo");
                Find<Button>(form, "buttonOK").PerformClick();
            }

            // Each connection is joined into one space-separated line, so Id and all four strings
            // are compared at once.
            Assert.Equal(new[] { "1 http://b http://u kj titok", "2 http://b2 http://u2 nj jelszo" },
                ConnectionSettings.LoadSettings().Select(c => string.Join(" ", c.Id, c.BarcodeURL, c.UploadURL, c.LoginName, c.Password)));
        }

        [Fact]
        public void UpdateSearchStartsTheWizardForTheScanner()
        {
            string root = SplitTests.TempRoot();
            Directory.SetCurrentDirectory(root);
            GeneralSettings.SaveSettings(new GeneralSettings.GeneralSettingsItem { EnableUpdate = true, UpdateDays = 1 });
            // The scanner's exe is expected next to the test assembly, and mono runs it as a
            // separate process with root as its working directory.
            string scanner = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GARRETRAScanner.exe");
            Process wizard = null;

            // The scanner as a user starts it; the wizard lies beside its exe.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + scanner + "\"") { UseShellExecute = false, WorkingDirectory = root }))
            {
                // Polls the process list until a command line mentions UpdateServiceClient.exe.
                // The assignment inside the lambda keeps that process for the checks below.
                DocumentServer.WaitUntil(() => (wizard = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains("UpdateServiceClient.exe"))) != null);
                program.Kill();
            }
            Assert.NotNull(wizard);
            string commandLine = CommandLine(wizard);
            // The command line is read first, then the wizard is killed so it does not outlive the
            // test.
            Process.GetProcessById(wizard.Id).Kill();

            // EndsWith lets the line start with the mono host. The trailing space comes from the
            // final NUL byte that CommandLine turns into a space.
            Assert.EndsWith(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServiceClient.exe") +
                " /fullname=jalriVo Scanner /name=GARRETRAScanner /path=" + scanner + " /skipfirstpage ", commandLine);
        }

        private static string CommandLine(Process Process)
        {
            try
            {
                // /proc/<id>/cmdline separates the arguments with NUL bytes; here each NUL becomes
                // a space. A process with no readable entry gives "" through the IOException
                // catch.
                return File.ReadAllText("/proc/" + Process.Id + "/cmdline").Replace('\0', ' ');
            }
            catch (IOException)
            {
                return "";
            }
        }

        private static T Find<T>(Form Form, string Name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has the name,
            // and the cast throws if that control has another type.
            return (T)Form.Controls.Find(Name, true).Single();
        }

        private static string Run(string Program, string Arguments)
        {
            // ReadToEnd returns only once the program closes its standard output, so the call
            // waits for the program's output to finish.
            return Process.Start(new ProcessStartInfo(Program, Arguments) { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
        }
    }
}
