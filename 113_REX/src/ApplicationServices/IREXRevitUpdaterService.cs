/*
 * Contract for an updater service: it reports its change priority, registers triggers for an
 * updater id and runs on updater data.
 */
using Autodesk.Revit.DB;

namespace REX.ApplicationServices
{
    public interface IREXRevitUpdaterService
    {
        ChangePriority GetChangePriority();
        void AddTriggers(UpdaterId updaterId);
        void Execute(UpdaterData data);
    }
}
