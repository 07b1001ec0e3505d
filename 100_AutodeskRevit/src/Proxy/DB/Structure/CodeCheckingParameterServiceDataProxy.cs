/*
 * Gives managed access to a native CodeCheckingParameterServiceData object, either owned directly
 * or reached through a weak handle. getNativeObject prefers the owned pointer and falls back to
 * the weak handle's validated target. Releasing only touches the owned object. An explicit dispose
 * deletes it at once, while finalization passes it to the discarded-objects hospice when one
 * exists, or deletes it if freeing on the finalizer thread is allowed.
 */
using Autodesk.Revit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class CodeCheckingParameterServiceDataProxy : IDisposable
	{
		/// <summary>
		/// Used when the native object is not owned. getNativeObject and IsValidObject fall back to
		/// it when m_pOwnedObject is null.
		/// </summary>
		protected readonly CodeCheckingParameterServiceDataWeakHandle m_wpRefObject;

		/// <summary>
		/// Non-null only while this proxy owns the native object. ReleaseUnmanagedResources
		/// destroys it and then nulls it.
		/// </summary>
		protected unsafe CodeCheckingParameterServiceData* m_pOwnedObject;

		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// An owned object counts as valid without asking the weak handle.
				return m_pOwnedObject != null || m_wpRefObject.isValid();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseUnmanagedResources(true);
				}
				finally
				{
					((IDisposable)m_wpRefObject).Dispose();
				}
			}
			else
			{
				// The finalizer path does not dispose the weak handle. Only the owned object is
				// released.
				ReleaseUnmanagedResources(false);
			}
		}

		protected unsafe CodeCheckingParameterServiceData* getNativeObject()
		{
			// With an owned pointer present the weak handle is never consulted. Otherwise
			// getValidPtr's checks run on every call.
			return m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
		}

		internal unsafe CodeCheckingParameterServiceData* getNativeObjectAsCodeCheckingParameterServiceData()
		{
			return getNativeObject();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void OnDestroy()
		{
			ReleaseUnmanagedResources(true);
		}

		internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			CodeCheckingParameterServiceData* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				CodeCheckingParameterServiceData* ptr;
				// On explicit dispose the object is destructed and its memory deleted right away,
				// on the calling thread.
				if (disposing)
				{
					CodeCheckingParameterServiceData* ptr2 = pOwnedObject;
					Module1.destructCodeCheckingParameterServiceData(ptr2);
					Module1.delete(ptr2, 40uL);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// If a hospice holder exists, the finalizer hands the object to the
					// discarded-objects hospice instead of freeing it.
					Module1.discardCodeCheckingParameterServiceData(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					// Re-reads the field. This branch runs only when no hospice exists and freeing
					// on the finalizer thread is allowed.
					pOwnedObject = m_pOwnedObject;
					ptr = pOwnedObject;
					if (ptr != null)
					{
						Module1.destructCodeCheckingParameterServiceData(ptr);
						Module1.delete(ptr, 40uL);
					}
				}
				// Nulled in every branch, so a later release call skips the whole block.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
