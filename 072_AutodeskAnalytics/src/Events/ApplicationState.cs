namespace Autodesk.Analytics.Events
{
    /// <summary>
    /// Shared by lifecycle, idle and timed events; for timed events the state name becomes the
    /// action.
    /// </summary>
    public enum ApplicationState
    {
        Start,
        End,
        Exception,
        Crash,
        Idle,
        // The ADP provider reads the opening and closing states under these names.
        Begin = Start,
        Complete = End
    }
}
