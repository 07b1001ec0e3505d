/*
 * Declares one call that creates an ExternalDataInstance for a document and server Guid.
 */
using System;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
    public interface IBIM360ModelBrowserUIProxy
    {
        ExternalDataInstance GetNewExternalDataInstance(Document doc, Guid serverId);
    }
}
