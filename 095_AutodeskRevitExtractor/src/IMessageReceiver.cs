using Autodesk.ExtractorUtility;

namespace Autodesk.RevitExtractor
{
    /// <summary>Takes the status messages that the extraction's clients report.</summary>
    public interface IMessageReceiver
    {
        void Receive(Message msg);
    }
}
