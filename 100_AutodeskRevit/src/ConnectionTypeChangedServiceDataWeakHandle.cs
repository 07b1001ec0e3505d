/*
 * Wraps a native weak pointer to a ConnectionTypeChangedServiceData object. getValidPtr resolves
 * it in three steps: it validates the weak pointer, reads the proxy-link target, and validates
 * that target. The destroy, finalize and dispose paths all go through deleteWeakPointer, which
 * nulls the field after deleting, so any later release call is a no-op.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class ConnectionTypeChangedServiceDataWeakHandle : IDisposable
	{
		private unsafe NativeConnectionTypeChangedWeakPointer* m_weakPtr;

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		internal unsafe ConnectionTypeChangedServiceData* getValidPtr()
		{
			Module1.validateManagedInstance(m_weakPtr);
			// The target comes from the proxy link that the weak pointer holds, not from a cached
			// copy. Each call therefore sees the link's current target.
			ConnectionTypeChangedServiceData* cPtr = (ConnectionTypeChangedServiceData*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
			Module1.validateNativeInstance(cPtr);
			return cPtr;
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeConnectionTypeChangedWeakPointer* ptr = m_weakPtr;
				// The null check makes repeated releases harmless. After the first release the
				// finally block has already nulled the field.
				if (ptr != null)
				{
					Module1.deleteConnectionTypeChangedWeakPointer(ptr, 1u);
				}
			}
			finally
			{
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
