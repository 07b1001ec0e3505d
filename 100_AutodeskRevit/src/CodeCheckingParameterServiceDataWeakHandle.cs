/*
 * Keeps a native weak pointer to a CodeCheckingParameterServiceData object and turns it into a
 * checked native pointer when asked. getValidPtr validates the weak pointer, reads its proxy-link
 * target and validates that target before returning it. OnDestroy, OnFinalize and both Dispose
 * branches all release through deleteWeakPointer, which leaves the field null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class CodeCheckingParameterServiceDataWeakHandle : IDisposable
	{
		/// <summary>
		/// Native weak pointer. It is also read as a ProxyLink whose target is the referenced
		/// native object.
		/// </summary>
		private unsafe NativeCodeCheckingWeakPointer* m_weakPtr;

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		internal unsafe CodeCheckingParameterServiceData* getValidPtr()
		{
			Module1.validateManagedInstance(m_weakPtr);
			// The weak pointer is cast to ProxyLink so that its current target can be read. This
			// target is what the caller gets back.
			CodeCheckingParameterServiceData* cPtr = (CodeCheckingParameterServiceData*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
			Module1.validateNativeInstance(cPtr);
			return cPtr;
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeCodeCheckingWeakPointer* ptr = m_weakPtr;
				if (ptr != null)
				{
					Module1.deleteCodeCheckingWeakPointer(ptr, 1u);
				}
			}
			finally
			{
				// The field is cleared in finally, so it is null even if the native delete throws.
				// A second release then skips the delete.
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
