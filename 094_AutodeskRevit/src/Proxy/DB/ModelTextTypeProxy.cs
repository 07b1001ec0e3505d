/*
 * Exposes the native Text3dAttrSymbol of a model text type by returning what getText3dAttrSymbol
 * yields.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe partial class ModelTextTypeProxy : ElementTypeProxy
  {
    internal global::Text3dAttrSymbol* getNativeObjectAsText3dAttrSymbol()
    {
      return getText3dAttrSymbol();
    }
  } // internal unsafe class ModelTextTypeProxy : ElementTypeProxy
}
