/*
 * Stages of an upload task, ending in Completed or Error.
 */
namespace GARRETRA.Scanner.Tasks
{
    public enum UploadTaskStatuses
    {
        WaitingToStart,
        UploadInProgress,
        Completed,
        Error
    }
}
