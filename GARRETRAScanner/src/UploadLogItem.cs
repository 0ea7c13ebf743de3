/*
 * Holds one upload log entry as four string fields: file name, status, date and archive file path.
 */
namespace GARRETRA.Scanner
{
    public class UploadLogItem
    {
        public string FileName { get; set; }
        public string Status { get; set; }
        public string Date { get; set; }
        public string ArchiveFilePath { get; set; }
        /// <summary>
        /// Sets every field to an empty string instead of null, so readers of a new item need no
        /// null checks.
        /// </summary>
        public UploadLogItem()
        {
            FileName = "";
            Status = "";
            Date = "";
            ArchiveFilePath = "";
        }
        public UploadLogItem(string FileName, string Status, string Date, string ArchiveFilePath)
        {
            this.FileName = FileName;
            this.Status = Status;
            this.Date = Date;
            this.ArchiveFilePath = ArchiveFilePath;
        }
    }
}
