/*
 * Wraps a native object pointer as a Path3d sketch proxy, passing the ownership flag to the base,
 * and returns the native Path3d through getPath3d.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class Path3dProxy : SketchBaseProxy
  {
    internal unsafe Path3dProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    internal global::Path3d* getNativeObjectAsPath3d()
    {
      return getPath3d();
    }
  } // internal unsafe class Path3dProxy : SketchBaseProxy
}
