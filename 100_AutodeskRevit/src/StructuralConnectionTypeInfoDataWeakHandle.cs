/*
 * Holds a native weak pointer to a StructuralConnectionTypeInfoData object. assign builds a fresh
 * weak-pointer block linked to the object. getValidPtr validates that block, reads its link
 * target, and validates the target. Each assign first deletes the previous weak pointer, and every
 * release path uses deleteWeakPointer, which nulls the field, so at most one weak pointer is held
 * at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit
{
	internal partial class StructuralConnectionTypeInfoDataWeakHandle : IDisposable
	{
		private unsafe NativeStructuralConnectionTypeInfoWeakPointer* m_weakPtr;

		internal unsafe StructuralConnectionTypeInfoDataWeakHandle()
		{
			// Starts empty, and any release before assign does nothing.
			m_weakPtr = null;
		}

		private void OnDestroy()
		{
			deleteWeakPointer();
		}

		internal unsafe void assign(StructuralConnectionTypeInfoData* pObject)
		{
			// Releases the current weak pointer before building a new one, so reassigning does not
			// keep two.
			deleteWeakPointer();
			// An 8-byte native block is allocated and then used as a ProxyLink.
			NativeStructuralConnectionTypeInfoWeakPointer* ptr = (NativeStructuralConnectionTypeInfoWeakPointer*)Module1.@new(8uL);
			bool flag = false;
			NativeStructuralConnectionTypeInfoWeakPointer* weakPtr;
			try
			{
				if (ptr != null)
				{
					// A null object leaves the link target null. A non-null one is first
					// registered through feedWeakPtr as a ReferenceableClass.
					ReferenceableClass* pObject2 = ((pObject == null) ? null : Module1.feedWeakPtr((ReferenceableClass*)pObject));
					Module1.setProxyLinkTarget((ProxyLink*)ptr, pObject2);
					weakPtr = ptr;
				}
				else
				{
					weakPtr = null;
				}
				// Set only after linking succeeds. If feedWeakPtr or setProxyLinkTarget throws,
				// the flag stays false.
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					// On failure the new block is deleted, m_weakPtr is not set, and the exception
					// goes on.
					Module1.delete(ptr, 8uL);
				}
			}
			// If the allocation returned null, the field stays null, just as deleteWeakPointer
			// left it.
			m_weakPtr = weakPtr;
		}

		internal unsafe StructuralConnectionTypeInfoData* getValidPtr()
		{
			Module1.validateManagedInstance(m_weakPtr);
			// For a handle made by assign(null), the target read here is null, and that null is
			// what gets passed to validateNativeInstance.
			StructuralConnectionTypeInfoData* cPtr = (StructuralConnectionTypeInfoData*)Module1.getProxyLinkTarget((ProxyLink*)m_weakPtr);
			Module1.validateNativeInstance(cPtr);
			return cPtr;
		}

		private unsafe void deleteWeakPointer()
		{
			try
			{
				NativeStructuralConnectionTypeInfoWeakPointer* ptr = m_weakPtr;
				if (ptr != null)
				{
					Module1.deleteStructuralConnectionTypeInfoWeakPointer(ptr, 1u);
				}
			}
			finally
			{
				// Cleared in finally, so a throwing delete still leaves the handle empty.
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
