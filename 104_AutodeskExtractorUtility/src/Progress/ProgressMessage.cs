/*
 * Contracts for titled progress messages and for receivers of numeric progress values.
 */
namespace Autodesk.ExtractorUtility.Progress
{
    public interface IProgressMessage
    {
        string GetMessage();
        string GetTitle();
    }

    public interface IProgressReceiver
    {
        void UpdateProgress(double value);
    }
}
