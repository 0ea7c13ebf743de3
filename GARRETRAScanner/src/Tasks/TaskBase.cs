using System;
using System.ComponentModel;
using System.IO;

namespace GARRETRA.Scanner.Tasks
{
    /// <summary>
    /// Base for background file tasks. Holds the file path and last error and raises change
    /// notifications.
    /// </summary>
    public abstract class TaskBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler StatusChanged;

        protected string fileName;
        protected Exception error;

        /// <summary>
        /// The file counts as locked while an exclusive read/write open fails with IOException, for
        /// example while the file is still being written. A missing file is not locked. Other
        /// exceptions, such as UnauthorizedAccessException, propagate.
        /// </summary>
        protected bool IsFileLocked()
        {
            FileStream stream = null;

            try
            {
                stream = new FileInfo(fileName).Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (FileNotFoundException)
            {
                // A missing file is not locked; the task's next step reports it.
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return false;
        }

        protected void FirePropertyChangedEvent(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        protected void FireStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new EventArgs());
            }
        }
    }
}
