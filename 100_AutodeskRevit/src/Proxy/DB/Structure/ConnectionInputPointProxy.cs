/*
 * Wraps an owned native ConnectionInputPoint. It is either given a pointer, with null rejected, or
 * created natively from a point, a point plus a Guid, or no arguments. getNativeObject returns the
 * owned pointer without checks. Releasing uses a single native delete call on explicit dispose. On
 * finalization the object goes to the discarded-objects hospice when a holder exists, or is
 * deleted directly when the finalizer thread may release it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class ConnectionInputPointProxy : IDisposable
	{
		protected unsafe ConnectionInputPoint* m_pOwnedObject;

		internal unsafe ConnectionInputPointProxy(ConnectionInputPoint* @object)
		{
			// Assigned before the null check, so a null pointer leaves the field null when the
			// exception is thrown.
			m_pOwnedObject = @object;
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\gensrc\\APIStructuralConnectionHandlerProxy.cpp", 38, "Autodesk::Revit::Proxy::DB::Structure::ConnectionInputPointProxy::ConnectionInputPointProxy"), "object");
			}
		}

		internal unsafe ConnectionInputPointProxy(XYZProxy pt)
		{
			// The XYZProxy is passed to native creation, and the result is owned here.
			m_pOwnedObject = Module1.createConnectionInputPoint(pt);
		}

		internal unsafe ConnectionInputPointProxy(XYZProxy pt, Guid uid)
		{
			// Same as the point-only constructor, except a Guid is also passed to native creation.
			m_pOwnedObject = Module1.createConnectionInputPoint(pt, uid);
		}

		internal unsafe ConnectionInputPointProxy()
		{
			m_pOwnedObject = Module1.createConnectionInputPoint();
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

		protected unsafe ConnectionInputPoint* getNativeObject()
		{
			// Returns the owned pointer unchecked. It is null once the object has been released.
			return m_pOwnedObject;
		}

		internal unsafe ConnectionInputPoint* getNativeObjectAsConnectionInputPoint()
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
			ConnectionInputPoint* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					// One native call both destructs and frees this type.
					Module1.deleteConnectionInputPoint(pOwnedObject);
				}
				else if (Module1.getHospiceHolder() != null)
				{
					// The finalizer defers the delete to the hospice when one is available.
					Module1.discardConnectionInputPoint(Module1.getDiscardedObjectsHospice(Module1.getHospiceHolder()), m_pOwnedObject);
				}
				else if (Module1.canReleaseOnFinalizerThread())
				{
					// Reached only when there is no hospice and freeing on the finalizer thread is
					// allowed.
					Module1.deleteConnectionInputPoint(m_pOwnedObject);
				}
				// Cleared after whichever branch ran, so the release does not repeat.
				m_pOwnedObject = null;
			}
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}
	}
}
