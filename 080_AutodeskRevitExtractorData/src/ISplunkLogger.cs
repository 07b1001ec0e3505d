/*
 * Declares a single logging call that takes one plain message string.
 */
namespace Autodesk.RevitExtractor.Data
{
    public interface ISplunkLogger
    {
        void Log(string message);
    }
}
