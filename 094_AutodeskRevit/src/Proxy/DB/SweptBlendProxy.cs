/*
 * Wraps a native swept blend element for the generic-form base by casting it to GenSweep, with
 * optional ownership, and returns it typed as SweptBlendElem through getSweptBlendElem.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class SweptBlendProxy : GenericFormProxy
  {
    internal SweptBlendProxy(global::SweptBlendElem* pObject, bool owned) : base((global::GenSweep*)pObject, owned) { }
    internal SweptBlendProxy(global::SweptBlendElem* pObject) : base((global::GenSweep*)pObject) { }
    internal global::SweptBlendElem* getNativeObjectAsSweptBlendElem()
    {
      return getSweptBlendElem();
    }
  } // internal unsafe class SweptBlendProxy : GenericFormProxy
}
