/*
 * Provides access to a native ExtElemChangeBeamSectionRegistry, either owned or referenced through
 * a weak handle. getNativeObject uses the owned pointer when present, otherwise the weak handle's
 * validated target. Only the owned object is ever destructed: on explicit dispose it is deleted at
 * once and the weak handle disposed afterwards, while on finalization it goes to the hospice or is
 * deleted if the finalizer thread may release it.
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
	internal class ExtElemChangeBeamSectionRegistryProxy : IDisposable
	{
		/// <summary>
		/// Fallback reference used whenever m_pOwnedObject is null.
		/// </summary>
		protected readonly ExtElemChangeBeamSectionRegistryWeakHandle m_wpRefObject;

		protected unsafe ExtElemChangeBeamSectionRegistry* m_pOwnedObject;

		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// An owned pointer makes the proxy valid without checking the weak handle.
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
				// The weak handle is not disposed on this path.
				ReleaseUnmanagedResources(false);
			}
		}

		protected unsafe ExtElemChangeBeamSectionRegistry* getNativeObject()
		{
			// Checks the owned pointer first, then falls back to the weak handle's getValidPtr,
			// which validates on each call.
			return m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
		}

		internal unsafe ExtElemChangeBeamSectionRegistry* getNativeObjectAsExtElemChangeBeamSectionRegistry()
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
			ExtElemChangeBeamSectionRegistry* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				ExtElemChangeBeamSectionRegistry* ptr;
				// Explicit dispose frees the registry right away, on the current thread.
				if (disposing)
				{
					ExtElemChangeBeamSectionRegistry* ptr2 = pOwnedObject;
					Module1.destructExtElemChangeBeamSectionRegistry(ptr2);
					Module1.delete(ptr2, 32uL);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// The hospice takes the registry during finalization when a holder exists.
					Module1.discardExtElemChangeBeamSectionRegistry(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					// Used only without a hospice and when release on the finalizer thread is
					// permitted.
					pOwnedObject = m_pOwnedObject;
					ptr = pOwnedObject;
					if (ptr != null)
					{
						Module1.destructExtElemChangeBeamSectionRegistry(ptr);
						Module1.delete(ptr, 32uL);
					}
				}
				// Cleared after any branch, so a second release is a no-op.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
