using System;

namespace GARRETRA.Scanner.Tasks
{
    /// <summary>
    /// A background file task as the main window's task list sees it.
    /// </summary>
    public interface ITask
    {
        event EventHandler StatusChanged;

        string FileName { get; }
        string StatusName { get; }
        Exception Error { get; }

        void Start();
    }
}
