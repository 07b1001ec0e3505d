/*
 * Declares a callback that receives progress updates as text messages.
 */
namespace Autodesk.ExtractorUtility
{
    public delegate void ReportProgressDelegate(string message);
}
