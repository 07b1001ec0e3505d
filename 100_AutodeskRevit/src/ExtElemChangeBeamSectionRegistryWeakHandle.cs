/*
 * Wraps a native weak pointer to an extension-element registry and releases it on destroy,
 * finalize or dispose. Every path calls deleteWeakPointer, which deletes the native pointer only
 * while the field is non-null and always nulls it afterwards. This makes a second release do
 * nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class ExtElemChangeBeamSectionRegistryWeakHandle : IDisposable
	{
		private unsafe NativeExtElemRegistryWeakPointer* m_weakPtr;

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeExtElemRegistryWeakPointer* ptr = m_weakPtr;
				if (ptr != null)
				{
					Module1.deleteExtElemRegistryWeakPointer(ptr, 1u);
				}
			}
			finally
			{
				// The field is nulled in finally, even when the native delete throws.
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
