/*
 * Holds a native weak pointer to a FramingProfileServiceData object. getValidPtr checks the weak
 * pointer, takes its proxy-link target and checks that target before returning it. OnDestroy,
 * OnFinalize and both Dispose branches release through deleteWeakPointer, which nulls the field,
 * so only the first release deletes anything.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class FramingProfileServiceDataWeakHandle : IDisposable
	{
		private unsafe NativeFramingProfileWeakPointer* m_weakPtr;

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		internal unsafe FramingProfileServiceData* getValidPtr()
		{
			Module1.validateManagedInstance(m_weakPtr);
			// Reads the target through the ProxyLink view of the weak pointer. Both this pointer
			// and the target are validated.
			FramingProfileServiceData* cPtr = (FramingProfileServiceData*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
			Module1.validateNativeInstance(cPtr);
			return cPtr;
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeFramingProfileWeakPointer* ptr = m_weakPtr;
				if (ptr != null)
				{
					Module1.deleteFramingProfileWeakPointer(ptr, 1u);
				}
			}
			finally
			{
				// Cleared in finally, so a failed delete still leaves the handle empty rather than
				// pointing at a half-released pointer.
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
