/*
 * Wraps a native StructuralConnectionTypeInfoData object that is either owned or referenced
 * through a StructuralConnectionTypeInfoDataWeakHandle. The owned flag given to the constructor
 * decides which one. getNativeObject returns the owned pointer if set, otherwise the weak handle's
 * validated target. Explicit dispose deletes an owned object at once and then disposes the weak
 * handle. Finalization releases only the owned object, through the hospice or directly.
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
	internal class StructuralConnectionTypeInfoDataProxy : IDisposable
	{
		internal unsafe StructuralConnectionTypeInfoDataProxy(Autodesk.Revit.DB.Structure.StructuralConnectionTypeInfoData* @object, bool owned)
		{
			// Created for every instance, so Dispose(true) always has a handle to dispose.
			m_wpRefObject = new StructuralConnectionTypeInfoDataWeakHandle();
			// Not owned: assign makes a weak link to the object, and this proxy never deletes it.
			if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
		}
		protected readonly StructuralConnectionTypeInfoDataWeakHandle m_wpRefObject;

		protected unsafe StructuralConnectionTypeInfoData* m_pOwnedObject;

		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// An owned pointer counts as valid. Otherwise validity comes from the weak
				// handle's isValid.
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
				// Finalization skips disposing the weak handle.
				ReleaseUnmanagedResources(false);
			}
		}

		protected unsafe StructuralConnectionTypeInfoData* getNativeObject()
		{
			// For a referenced object this validates on each call through getValidPtr.
			return m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
		}

		internal unsafe StructuralConnectionTypeInfoData* getNativeObjectAsStructuralConnectionTypeInfoData()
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
			StructuralConnectionTypeInfoData* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				StructuralConnectionTypeInfoData* ptr;
				// Explicit dispose destructs the object and deletes its memory right away.
				if (disposing)
				{
					StructuralConnectionTypeInfoData* ptr2 = pOwnedObject;
					Module1.destructStructuralConnectionTypeInfoData(ptr2);
					Module1.delete(ptr2, 104uL);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// A present hospice holder receives the object during finalization.
					Module1.discardStructuralConnectionTypeInfoData(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					// Reached only without a hospice and when freeing on the finalizer thread is
					// allowed.
					pOwnedObject = m_pOwnedObject;
					ptr = pOwnedObject;
					if (ptr != null)
					{
						Module1.destructStructuralConnectionTypeInfoData(ptr);
						Module1.delete(ptr, 104uL);
					}
				}
				// Nulled in all branches, so the release runs at most once.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
