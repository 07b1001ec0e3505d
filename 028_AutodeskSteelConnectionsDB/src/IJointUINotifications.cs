/*
 * Callbacks that refresh the joint user interface after a code check or presize, a design module
 * change, or a change to detailed torsors, passing report file names where given.
 */
namespace Autodesk.SteelConnectionsDB;

internal interface IJointUINotifications
{
    void UpdateUIAfterCheckOrPresize(bool codeCheckPassed, string reportFileName, string shortReportFileName);
    void UpdateUIAfterDesignModuleChanged(bool useAutomaticValues, bool useDetailedTorsors, string reportFileName, string shortReportFileName);
    void UpdateUIAfterUseDetailedTorsorsChanged(int useDetailedTorsors);
}
