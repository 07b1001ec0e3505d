/*
 * Maps between Revit ElementIds, external handle strings and external Guids in each direction, and
 * removes links by either id kind. GetExtHandle, GetRevitId and GetExtUniqueId each accept one of
 * the other two keys, and GetAllExternalIds enumerates the external Guids.
 */
namespace Autodesk.SteelConnectionsDB;

using System;
using System.Collections.Generic;

using Autodesk.AdvanceSteel.ExternalDb;

using ElementId = Autodesk.Revit.DB.ElementId;

internal interface RvtExtLink
{
    UidDictionary ExtUidDictionary { get; }

    void RemoveLink(ElementId rvtId);
    void RemoveLink(Guid uid);
    void RemoveLinks(IEnumerable<ElementId> ids);
    void RemoveLinks(IEnumerable<Guid> uids);

    string GetExtHandle(ElementId rvtId);

    string GetExtHandle(Guid extUid);

    ElementId GetRevitId(string strHandle);

    ElementId GetRevitId(Guid uid);

    Guid GetExtUniqueId(string strHandle);

    Guid GetExtUniqueId(ElementId rvtId);

    IEnumerable<Guid> GetAllExternalIds();
}
