/*
 * Each file operation produces two SDK events: the generic category/action event from the base
 * tracker, then a content event with size and extension.
 */
using Autodesk.Analytics.Core;
using Autodesk.Analytics.Events;

namespace Analytics.NET.ADP
{
    class FileTracker : ADPEventTracker
    {
        protected override void Track(IAnalyticsEvent @event, IAnalyticsClient client)
        {
            var file = this.ValidateInput<FileOperationEvent>(@event, "@event");

            base.Track(file, client);

            client.TrackFileEvent(file.FileSize, file.FilePath, file.FileAction);
        }
    }
}
