/*
 * Declares a synchronous check that reports via bool whether changes were committed, and an
 * asynchronous check returning a Task.
 */
using System.Threading.Tasks;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
    public interface ILightboxProxy
    {
        bool CheckForChangesAndCommit(Document doc, ElementId instanceId, ExternalDataInstance edi);
        Task CheckForChangesAsync(Document doc, ElementId instId, ExternalDataInstance edi);
    }
}
