/*
 * Middle layer of the intersects-filter proxies: it passes a raw native pointer and an ownership
 * flag, false unless given, to ElementSlowFilterProxy. Its Dispose runs its own empty release step
 * and then base.Dispose with the same disposing value, inside a finally so base cleanup still
 * happens if the step throws.
 */
namespace Autodesk.Revit.Proxy.DB
{
	using System.Runtime.InteropServices;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe partial class ElementIntersectsFilterProxy : ElementSlowFilterProxy
	{
		internal unsafe ElementIntersectsFilterProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
		private void ReleaseOnDispose()
		{
			this.ReleaseUnmanagedResources(true);
		}
		private void ReleaseOnFinalize()
		{
			this.ReleaseUnmanagedResources(false);
		}
		internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseOnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.ReleaseOnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
