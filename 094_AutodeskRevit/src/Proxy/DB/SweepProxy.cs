/*
 * Wraps a native sweep element for the generic-form base by casting it to GenSweep, with optional
 * ownership, and returns it typed as SweepElem through getSweepElem.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class SweepProxy : GenericFormProxy
  {
    internal SweepProxy(global::SweepElem* pObject, bool owned) : base((global::GenSweep*)pObject, owned) { }
    internal SweepProxy(global::SweepElem* pObject) : base((global::GenSweep*)pObject) { }
    internal global::SweepElem* getNativeObjectAsSweepElem()
    {
      return getSweepElem();
    }
  } // internal unsafe class SweepProxy : GenericFormProxy
}
