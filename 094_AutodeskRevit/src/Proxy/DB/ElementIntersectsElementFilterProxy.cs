/*
 * Proxies a native element-intersects-element filter, either wrapping an existing native pointer
 * or creating a new one from an ElementProxy with an optional inverted flag. Every pointer is cast
 * up to ElementIntersectsFilter* for the base class, which holds it. Disposal runs this level's
 * release step and then chains into ElementIntersectsFilterProxy.Dispose.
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
	internal unsafe class ElementIntersectsElementFilterProxy : ElementIntersectsFilterProxy
	{
		internal unsafe ElementIntersectsElementFilterProxy(global::ElementIntersectsElementFilter* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base((global::ElementIntersectsFilter*)@object, owned)
		{
		}
		internal unsafe ElementIntersectsElementFilterProxy(global::ElementIntersectsElementFilter* @object) : base((global::ElementIntersectsFilter*)@object)
		{
		}
		/// <summary>
		/// Filters created here are passed to the base as owned (true), so base disposal treats the
		/// newly created native filter as this proxy's to release.
		/// </summary>
		internal unsafe ElementIntersectsElementFilterProxy(ElementProxy element, [MarshalAs(UnmanagedType.U1)] bool inverted) : base((global::ElementIntersectsFilter*)global::NativeModule.createElementIntersectsElementFilter(element, inverted), true)
		{
		}
		internal unsafe ElementIntersectsElementFilterProxy(ElementProxy element) : base((global::ElementIntersectsFilter*)global::NativeModule.createElementIntersectsElementFilter(element), true)
		{
		}
		private void ReleaseOnDispose()
		{
			this.ReleaseUnmanagedResources(true);
		}
		private void ReleaseOnFinalize()
		{
			this.ReleaseUnmanagedResources(false);
		}
		/// <summary>
		/// Declared virtual without override, so it hides rather than overrides
		/// ElementIntersectsFilterProxy's member of the same name; each level's Dispose calls its
		/// own empty version.
		/// </summary>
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
