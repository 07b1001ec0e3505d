/*
 * Wraps a native object pointer as a project information element proxy, owned only when asked, and
 * returns its native ProjectInfo through getProjectInfo.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ProjectInfoProxy : ElementProxy
  {
    internal unsafe ProjectInfoProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::ProjectInfo* getNativeObjectAsProjectInfo()
    {
      return getProjectInfo();
    }
  } // internal unsafe class ProjectInfoProxy : ElementProxy
}
