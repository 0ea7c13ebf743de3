/*
 * Keeps a list of log entries in a local binary file and can export such a list to a new worksheet
 * in a hidden Excel instance. LoadLog and SaveLog are static and share one file format, so each
 * must mirror the other. Export is an instance method: it builds the sheet, writes a header row
 * and then one row per entry, formats it, and only then shows Excel. It reports progress and the
 * outcome through events instead of return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.Excel;

namespace GARRETRA.Scanner.Utils
{
    public class Log
    {
        /// <summary>
        /// A relative path, so the file is resolved against the process's current working
        /// directory.
        /// </summary>
        private static string DataFile
        {
            get
            {
                return "log.bin";
            }
        }

        /// <summary>
        /// Returns an empty list when the file is missing or cannot be read, so callers never get
        /// null.
        /// </summary>
        public static List<LogItem> LoadLog()
        {
            List<LogItem> l = new List<LogItem>();

            if (File.Exists(DataFile))
                try
                {
                    using (FileStream fs = new FileStream(DataFile, FileMode.Open))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            // The file holds a single length-prefixed string from BinaryWriter:
                            // Base64 of the UTF-16 bytes of the serialized list. This must match
                            // the steps in SaveLog, in reverse.
                            l = Serialization.Deserialize<List<LogItem>>(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(br.ReadString())));
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("A naplófájl betöltése során hiba történt." + Environment.NewLine + " A fájl valószínüleg sérült.", "jalriVo Scanner", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    try
                    {
                        // Removing the unreadable file stops later loads from failing the same
                        // way; the next SaveLog creates it again. Errors from the delete are
                        // ignored.
                        File.Delete(DataFile);
                    }
                    catch
                    {
                    }
                }

            return l;
        }

        public static void SaveLog(List<LogItem> Log)
        {
            // FileMode.Create truncates any existing file, so each save rewrites the whole log.
            using (FileStream fs = new FileStream(DataFile, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    bw.Write(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(Serialization.Serialize<List<LogItem>>(Log))));
                    bw.Flush();
                }
            }
        }

        public event EventHandler OnItemExported;
        public event EventHandler OnExportFinished;
        public delegate void ExportErrorOccuredHandler(object sender, string e);
        public event ExportErrorOccuredHandler OnErrorOccured;
        /// <summary>
        /// Raises OnItemExported once per entry and OnExportFinished only if every step succeeds.
        /// Any exception is passed to OnErrorOccured as its message text instead, and
        /// OnExportFinished is then not raised.
        /// </summary>
        public void Export(List<LogItem> Datas)
        {
            try
            {
                // Starts a COM object from a fixed class id and casts it to the Excel Application
                // interface. It stays hidden while the cells are filled.
                Application ExcelApp = (Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                ExcelApp.Visible = false;
                Worksheet Worksheet = CreateWorksheet(ExcelApp);

                AddExportHeader(Worksheet);

                // Row 1 holds the header, so entry n (counting from 0) goes to row n + 2. For
                // example, the third entry goes to row 4.
                int CurrRow = 2;
                foreach (LogItem Current in Datas)
                {
                    Worksheet.Cells[CurrRow, 1].Value2 = Current.FileName;
                    Worksheet.Cells[CurrRow, 2].Value2 = Current.ArchiveFilePath;
                    Worksheet.Cells[CurrRow, 3].Value2 = Current.Date;
                    Worksheet.Cells[CurrRow, 4].Value2 = Current.Status;
                    Worksheet.Rows[CurrRow].Style.Font.Size = 9;

                    CurrRow++;

                    FireOnItemExported();
                }

                FormatWorksheet(Worksheet);

                ExcelApp.Visible = true;
                FireOnExportFinished();
            }
            catch (Exception ex)
            {
                FireOnErrorOccured(ex.Message);
            }
        }

        /// <summary>
        /// A workbook cannot lose its last sheet. So when the old sheet of the same name is the
        /// only one, a blank sheet is added before deleting it. The new sheet is then inserted
        /// before the first sheet, so index 1 refers to it.
        /// </summary>
        private Worksheet CreateWorksheet(Application ExcelApp)
        {
            if (ExcelApp.Workbooks.Count == 0) ExcelApp.Workbooks.Add();

            foreach (Worksheet wsh in ExcelApp.Workbooks[1].Worksheets)
            {
                if (wsh.Name == "jalriVo Scanner napló")
                {
                    if (ExcelApp.Workbooks[1].Worksheets.Count == 1) ExcelApp.Workbooks[1].Worksheets.Add();
                    wsh.Delete();
                }
            }

            ExcelApp.Workbooks[1].Worksheets.Add(ExcelApp.Workbooks[1].Worksheets[1]);
            ExcelApp.Workbooks[1].Worksheets[1].Name = "jalriVo Scanner napló";
            return ExcelApp.Workbooks[1].Worksheets[1];
        }

        private void AddExportHeader(Worksheet Worksheet)
        {
            Worksheet.Cells[1, 1].Value2 = "Fájl";
            Worksheet.Cells[1, 2].Value2 = "Archív fájl elérési útja";
            Worksheet.Cells[1, 3].Value2 = "Dátum";
            Worksheet.Cells[1, 4].Value2 = "Státusz";
            Worksheet.Cells[1, 5].Value2 = "URL";
            Worksheet.Rows[1].Style.Font.Size = 9;
        }

        /// <summary>
        /// Acts through ActiveWindow, so it depends on the newly added sheet being the active one.
        /// </summary>
        private void FormatWorksheet(Worksheet Worksheet)
        {
            Worksheet.Application.ActiveWindow.SplitRow = 1;
            Worksheet.Application.ActiveWindow.FreezePanes = true;

            Range rng = Worksheet.Rows[1];
            rng.Activate();
            rng.Select();
            // Puts filter drop-downs on the header row.
            rng.AutoFilter(1, Type.Missing, XlAutoFilterOperator.xlAnd, Type.Missing, true);
            Worksheet.Cells[1, 1].EntireRow.Font.Bold = true;
            Worksheet.Columns[1].AutoFit();
            Worksheet.Columns[2].AutoFit();
            Worksheet.Columns[3].AutoFit();
            Worksheet.Columns[4].AutoFit();
            Worksheet.Columns[5].AutoFit();

            // Leaves the selection on the first data cell.
            rng = Worksheet.Cells[2, 1];
            rng.Activate();
            rng.Select();
        }

        private void FireOnItemExported()
        {
            // The null check lets Export run with no subscribers attached.
            if (OnItemExported != null)
            {
                OnItemExported(this, new EventArgs());
            }
        }

        private void FireOnErrorOccured(string Error)
        {
            if (OnErrorOccured != null)
            {
                OnErrorOccured(this, Error);
            }
        }

        private void FireOnExportFinished()
        {
            if (OnExportFinished != null)
            {
                OnExportFinished(this, new EventArgs());
            }
        }

        #region hasznalt osztalyok
        /// <summary>
        /// All fields are strings. The parameterless constructor sets each one to an empty string,
        /// so none is null.
        /// </summary>
        public class LogItem
        {
            public string FileName { get; set; }
            public string Status { get; set; }
            public string Date { get; set; }
            public string ArchiveFilePath { get; set; }

            public LogItem()
            {
                FileName = "";
                Status = "";
                Date = "";
                ArchiveFilePath = "";
            }

            public LogItem(string FileName, string Status, string Date, string ArchiveFilePath)
            {
                this.FileName = FileName;
                this.Status = Status;
                this.Date = Date;
                this.ArchiveFilePath = ArchiveFilePath;
            }
        }
        #endregion
    }
}
