/*
 * Element proxy for a structural connection handler. It stores the native pointer through the
 * ElementProxy base and casts it back on request, and its dispose runs an overridable release hook
 * before the base dispose.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class StructuralConnectionHandlerProxy : ElementProxy
	{
		/// <summary>
		/// The handler pointer and the ownership flag go to ElementProxy as an Element pointer.
		/// </summary>
		internal unsafe StructuralConnectionHandlerProxy(StructuralConnectionHandler* @object, bool owned) : base((Element*)@object, owned)
		{
		}
		internal unsafe StructuralConnectionHandler* getNativeObjectAsStructuralConnectionHandler()
		{
			// Casts the base element pointer back to the handler type. This relies on the pointer
			// having come from this constructor.
			return (StructuralConnectionHandler*)getNativeObjectAsElement();
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseUnmanagedResources(true);
				}
				finally
				{
					// The base dispose sits in finally, so it still runs if the hook throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanagedResources(false);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
	}
}
