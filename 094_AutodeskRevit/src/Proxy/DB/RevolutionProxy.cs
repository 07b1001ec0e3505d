/*
 * Wraps a native revolution element for the generic-form base by casting it to GenSweep, with
 * optional ownership, and returns it typed as RevolutionElem through getRevolutionElem.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class RevolutionProxy : GenericFormProxy
  {
    internal RevolutionProxy(global::RevolutionElem* pObject, bool owned) : base((global::GenSweep*)pObject, owned) { }
    internal RevolutionProxy(global::RevolutionElem* pObject) : base((global::GenSweep*)pObject) { }
    internal global::RevolutionElem* getNativeObjectAsRevolutionElem()
    {
      return getRevolutionElem();
    }
  }
}
