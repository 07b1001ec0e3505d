/*
 * Wraps a native weak pointer to an IExtElemChangeBeamSection object. getValidPtr validates the
 * weak pointer, reads the proxy-link target, and validates the target before returning it.
 * Destroy, finalize and dispose all end in deleteWeakPointer, which deletes the native pointer if
 * present and then nulls the field, so a later release does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class IExtElemChangeBeamSectionWeakHandle : IDisposable
	{
		private unsafe NativeExtElemSectionWeakPointer* m_weakPtr;

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		internal unsafe IExtElemChangeBeamSection* getValidPtr()
		{
			Module1.validateManagedInstance(m_weakPtr);
			// The interface pointer is the proxy link's current target, read through the weak
			// pointer each time.
			IExtElemChangeBeamSection* cPtr = (IExtElemChangeBeamSection*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
			Module1.validateNativeInstance(cPtr);
			return cPtr;
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeExtElemSectionWeakPointer* ptr = m_weakPtr;
				if (ptr != null)
				{
					Module1.deleteExtElemSectionWeakPointer(ptr, 1u);
				}
			}
			finally
			{
				// Cleared in finally, so the handle is empty even if the delete call throws.
				m_weakPtr = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				deleteWeakPointer();
			}
			else
			{
				deleteWeakPointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void OnFinalize()
		{
			deleteWeakPointer();
		}
	}
}
