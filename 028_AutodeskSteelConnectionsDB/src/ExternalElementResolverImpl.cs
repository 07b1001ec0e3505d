/*
 * Resolves an Advance Steel object GUID to its Revit element. The database's attachments provide
 * the Revit link, which maps the GUID to an external handle and the handle to an element id. The
 * element is then wrapped together with its Revit document.
 */
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DatabaseServices;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System;

namespace Autodesk.SteelConnectionsDB
{
  class ExternalElementResolverImpl : IExternalElementResolver
  {
    public ExternalElementResolverImpl()
    {

    }
    /// <summary>
    /// Returns null when the database has no attachments, the attachments have no Revit link, or
    /// the handle maps to no valid element id.
    /// </summary>
    public IExternalElement getElement(Guid uid, Database currentDb)
    {
      SteelAttDocument attached = SteelModelManager.Instance.GetAttachments(currentDb);
      if (attached == null)
        return null;

      RvtExtLink revitLinkObj = attached.RevitLink;
      if (null != revitLinkObj)
      {
        string handle = revitLinkObj.GetExtHandle(uid);
        ElementId elemId = revitLinkObj.GetRevitId(handle);
        if (elemId != null && elemId != ElementId.InvalidElementId)
        {
          Element rvtElement = attached.RvtDoc.GetElement(elemId);
          ExternalConElemenImpl externalElementImpl = new ExternalConElemenImpl(rvtElement, attached.RvtDoc);
          return externalElementImpl;
        }
      }

      return null;
    }
  }
}
