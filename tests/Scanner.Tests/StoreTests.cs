/*
 * Round-trips the general settings, the connections and the log through their static save and load
 * methods, and checks that exporting the log reports an error through its event when Excel can't
 * be started. The first test moves the process working directory to a fresh temporary folder
 * before it saves anything.
 */
using GARRETRA.Scanner.Utils;
using GARRETRA.Scanner.Utils.Printers;
using GARRETRA.Scanner.Utils.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace GARRETRA.Scanner.Tests
{
    public class StoreTests
    {
        [Fact]
        public void SettingsConnectionsAndLogLoadBackWhatWasSaved()
        {
            Directory.SetCurrentDirectory(SplitTests.TempRoot());

            GeneralSettings.SaveSettings(new GeneralSettings.GeneralSettingsItem { UploadPath = "/tmp/be", PrinterName = "PDF", EnablePrint = true, UpdateDays = 3, BarcodeType = PrinterProvider.BarcodeTypes.Image, BarcodeKind = PrinterProvider.BarcodeKinds.Code128, Deadline = true });
            var settings = GeneralSettings.LoadSettings();
            // EnableUpload and Stamper are left unset, so false is expected for both; comparing
            // two object arrays checks every field in one assertion, in the order listed.
            Assert.Equal(new object[] { "/tmp/be", "PDF", true, false, 3, PrinterProvider.BarcodeTypes.Image, PrinterProvider.BarcodeKinds.Code128, true, false },
                new object[] { settings.UploadPath, settings.PrinterName, settings.EnablePrint, settings.EnableUpload, settings.UpdateDays, settings.BarcodeType, settings.BarcodeKind, settings.Deadline, settings.Stamper });

            ConnectionSettings.SaveSettings(new List<ConnectionSettings.ConnectionItem> { new ConnectionSettings.ConnectionItem { Id = 2, BarcodeURL = "http://b", UploadURL = "http://u", LoginName = "kj", Password = "titok" } });
            var connection = Assert.Single(ConnectionSettings.LoadSettings());
            // Joining the five fields with spaces checks them in one string, including the
            // password coming back exactly as saved.
            Assert.Equal("2 http://b http://u kj titok", string.Join(" ", connection.Id, connection.BarcodeURL, connection.UploadURL, connection.LoginName, connection.Password));

            Log.SaveLog(new List<Log.LogItem> { new Log.LogItem("AB12~345.pdf", "Befejezve", "2026-12-14 10:00:00", "/tmp/uploaded/AB12~345.pdf") });
            var item = Assert.Single(Log.LoadLog());
            // The order of the joined fields matches the four constructor arguments, so a swapped
            // argument shows up here.
            Assert.Equal("AB12~345.pdf Befejezve 2026-12-14 10:00:00 /tmp/uploaded/AB12~345.pdf", string.Join(" ", item.FileName, item.Status, item.Date, item.ArchiveFilePath));
        }

        [NotOnMonoX64Fact]
        public void LogExportReportsThatExcelCantRun()
        {
            string error = null;
            Log log = new Log();
            log.OnErrorOccured += (s, e) => error = e;

            // A single default item is enough for Export to try to start Excel, and the handler
            // keeps the last message raised.
            log.Export(new List<Log.LogItem> { new Log.LogItem() });

            Assert.False(string.IsNullOrEmpty(error));
        }
    }

    /// <summary>
    /// A test skipped under Mono on x86-64, where Mono 6.8 aborts the process instead of throwing
    /// when a COM object can't be made.
    /// </summary>
    public class NotOnMonoX64FactAttribute : FactAttribute
    {
        public NotOnMonoX64FactAttribute()
        {
            // Type.GetType("Mono.Runtime") is non-null only under Mono; in a 64-bit process there,
            // a non-null Skip makes xUnit report the test as skipped instead of running it.
            if (Type.GetType("Mono.Runtime") != null && RuntimeInformation.ProcessArchitecture == Architecture.X64)
            {
                Skip = "Mono 6.8 on x86-64 aborts the process instead of throwing when the Excel COM object can't be made";
            }
        }
    }
}
