/*
 * Wraps an optional FileInfo and exposes its full path and file name, giving empty strings instead
 * of null when no file is set.
 */
using System.IO;

namespace GARRETRA.Scanner
{
    public class ErrorFileItem
    {
        public FileInfo File { get; set; }
        public string Path
        {
            get
            {
                if (File != null)
                {
                    return File.FullName;
                }
                return "";
            }
        }

        public string Name
        {
            get
            {
                if (File != null)
                {
                    return File.Name;
                }
                return "";
            }
        }

        public ErrorFileItem()
        {
            File = null;
        }

        /// <summary>
        /// Builds a FileInfo from the path string, so the file does not need to exist yet.
        /// </summary>
        public ErrorFileItem(string File)
        {
            this.File = new FileInfo(File);
        }


        public ErrorFileItem(FileInfo File)
        {
            this.File = File;
        }
    }

}
