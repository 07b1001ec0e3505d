/*
 * Exposes a native ConnectionTypeChangedServiceData object that is either owned by the proxy or
 * only referenced through a weak handle. The constructor picks one of the two from the owned flag.
 * getNativeObject returns the owned pointer if set, and otherwise the weak handle's validated
 * target. Dispose(true) deletes an owned object and then disposes the weak handle. Finalization
 * only releases the owned object, through the hospice or directly.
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
	internal class ConnectionTypeChangedServiceDataProxy : IDisposable
	{
		internal unsafe ConnectionTypeChangedServiceDataProxy(Autodesk.Revit.DB.Structure.ConnectionTypeChangedServiceData* @object, bool owned)
		{
			// The weak handle is created even for owned objects, so the dispose path can always
			// dispose it.
			m_wpRefObject = new ConnectionTypeChangedServiceDataWeakHandle();
			// Owned: the proxy keeps and later deletes the pointer. Not owned: the weak handle
			// tracks it, and this proxy never deletes it.
			if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
		}
		protected readonly ConnectionTypeChangedServiceDataWeakHandle m_wpRefObject;

		protected unsafe ConnectionTypeChangedServiceData* m_pOwnedObject;

		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// For a referenced object, validity is whatever the weak handle's isValid reports.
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
				// On finalization the weak handle is left alone and only the owned pointer is
				// handled.
				ReleaseUnmanagedResources(false);
			}
		}

		protected unsafe ConnectionTypeChangedServiceData* getNativeObject()
		{
			// Takes the owned pointer first. For a referenced object, getValidPtr validates both
			// the weak pointer and its target on every call.
			return m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
		}

		internal unsafe ConnectionTypeChangedServiceData* getNativeObjectAsConnectionTypeChangedServiceData()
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
			ConnectionTypeChangedServiceData* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				ConnectionTypeChangedServiceData* ptr;
				// Explicit dispose: destruct, then delete the memory immediately.
				if (disposing)
				{
					ConnectionTypeChangedServiceData* ptr2 = pOwnedObject;
					Module1.destructConnectionTypeChangedServiceData(ptr2);
					Module1.delete(ptr2, 40uL);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// A present hospice holder receives the object during finalization instead of
					// it being freed here.
					Module1.discardConnectionTypeChangedServiceData(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					pOwnedObject = m_pOwnedObject;
					ptr = pOwnedObject;
					if (ptr != null)
					{
						Module1.destructConnectionTypeChangedServiceData(ptr);
						Module1.delete(ptr, 40uL);
					}
				}
				// Nulled in all branches, so IsValidObject for an owned object turns false after
				// release.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
