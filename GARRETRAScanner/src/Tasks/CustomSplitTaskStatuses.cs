/*
 * Stages of a custom split task, ending in Completed or Error.
 */
namespace GARRETRA.Scanner.Tasks
{
    public enum CustomSplitTaskStatuses
    {
        WaitingToStart,
        CustomSplitInProgress,
        Completed,
        Error
    }
}
