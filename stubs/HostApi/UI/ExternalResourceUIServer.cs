// Stand-in for the host API's external resource UI server (Autodesk.Revit.UI.IExternalResourceUIServer,
// ExternalResourceUIBrowseResultType): the UI half that the host hands load results to.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.UI
{
    public enum ExternalResourceUIBrowseResultType { Success, Failure, Cancelled }

    public interface IExternalResourceUIServer : IExternalServer
    {
        /// <summary>The DB server whose loads this UI server reports.</summary>
        Guid GetDBServerId();
        void HandleLoadResourceResults(Document doc, IList<ExternalResourceLoadData> loadDataList);
        void HandleBrowseResult(ExternalResourceUIBrowseResultType resultType, string browsingItemPath);
    }
}
