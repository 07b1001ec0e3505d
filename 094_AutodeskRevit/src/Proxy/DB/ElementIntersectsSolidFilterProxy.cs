/*
 * Proxies a native element-intersects-solid filter, either wrapping an existing native pointer or
 * creating one from a SolidProxy with an optional inverted flag. Pointers are cast to
 * ElementIntersectsFilter* and held by the base class. Disposal runs this level's empty release
 * step, then chains to ElementIntersectsFilterProxy.Dispose inside a finally.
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
	internal unsafe class ElementIntersectsSolidFilterProxy : ElementIntersectsFilterProxy
	{
		internal unsafe ElementIntersectsSolidFilterProxy(global::ElementIntersectsSolidFilter* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base((global::ElementIntersectsFilter*)@object, owned)
		{
		}
		internal unsafe ElementIntersectsSolidFilterProxy(global::ElementIntersectsSolidFilter* @object) : base((global::ElementIntersectsFilter*)@object)
		{
		}
		/// <summary>
		/// The created filter is passed to the base as owned, so base disposal is responsible for
		/// releasing it.
		/// </summary>
		internal unsafe ElementIntersectsSolidFilterProxy(SolidProxy solid, [MarshalAs(UnmanagedType.U1)] bool inverted) : base((global::ElementIntersectsFilter*)global::NativeModule.createElementIntersectsSolidFilter(solid, inverted), true)
		{
		}
		internal unsafe ElementIntersectsSolidFilterProxy(SolidProxy solid) : base((global::ElementIntersectsFilter*)global::NativeModule.createElementIntersectsSolidFilter(solid), true)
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
		/// Starts a new virtual slot that hides the base member of the same name rather than
		/// overriding it; it holds no state of its own.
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
