/*
 * Wraps an owned native ConnectionInputPointInfo object. The object is either passed in, with null
 * rejected, or created natively from a selection text, an input member index and a restriction
 * type, or from no arguments. There is no weak handle, so getNativeObject returns the owned
 * pointer as it is, and after release that pointer is null. On explicit dispose the object is
 * destructed and freed at once. On finalization it goes to the discarded-objects hospice if one
 * exists, or is freed directly if the finalizer thread may release it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class ConnectionInputPointInfoProxy : IDisposable
	{
		protected unsafe ConnectionInputPointInfo* m_pOwnedObject;

		internal unsafe ConnectionInputPointInfoProxy(ConnectionInputPointInfo* @object)
		{
			// The field is set before the null check, so a null argument leaves it null when the
			// exception is thrown.
			m_pOwnedObject = @object;
			if (@object == null)
			{
				// Null input raises ArgumentNullExceptionProxy naming the parameter "object".
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\gensrc\\APIStructuralConnectionHandlerTypeProxy.cpp", 35, "Autodesk::Revit::Proxy::DB::Structure::ConnectionInputPointInfoProxy::ConnectionInputPointInfoProxy"), "object");
			}
		}

		internal unsafe ConnectionInputPointInfoProxy(string ptSelectionText, int inputMemberIndex, string restrictionType)
		{
			// The native object is built from these three values and owned by this proxy from now
			// on.
			m_pOwnedObject = Module1.createConnectionInputPointInfo(ptSelectionText, inputMemberIndex, restrictionType);
		}

		internal unsafe ConnectionInputPointInfoProxy()
		{
			m_pOwnedObject = Module1.createConnectionInputPointInfo();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseUnmanagedResources(true);
			}
			else
			{
				ReleaseUnmanagedResources(false);
			}
		}

		protected unsafe ConnectionInputPointInfo* getNativeObject()
		{
			// No fallback and no validation here. After ReleaseUnmanagedResources this returns
			// null.
			return m_pOwnedObject;
		}

		internal unsafe ConnectionInputPointInfo* getNativeObjectAsConnectionInputPointInfo()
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
			ConnectionInputPointInfo* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				ConnectionInputPointInfo* ptr;
				if (disposing)
				{
					ConnectionInputPointInfo* ptr2 = pOwnedObject;
					Module1.destructConnectionInputPointInfo(ptr2);
					// This type is released with destruct plus freeMemory, not with the sized
					// delete used by the service-data proxies.
					Module1.freeMemory(ptr2);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// During finalization a present hospice holder takes the object, and this
					// thread does not free it.
					Module1.discardConnectionInputPointInfo(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					pOwnedObject = m_pOwnedObject;
					ptr = pOwnedObject;
					if (ptr != null)
					{
						Module1.destructConnectionInputPointInfo(ptr);
						Module1.freeMemory(ptr);
					}
				}
				// The field is cleared in all three branches, so repeated releases do nothing.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
