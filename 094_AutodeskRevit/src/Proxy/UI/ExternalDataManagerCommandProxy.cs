/*
 * Owns one native ExternalDataManagerCommand, created either with defaults or from another proxy.
 * Both accessors return m_pOwnedObject directly, so they yield null after release. Dispose
 * forwards its flag to ReleaseUnmanagedResources and suppresses finalization.
 */
namespace Autodesk.Revit.Proxy.UI
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe partial class ExternalDataManagerCommandProxy : IDisposable
	{
		protected unsafe ExternalDataManagerCommand* m_pOwnedObject;
		internal unsafe ExternalDataManagerCommandProxy()
		{
			this.m_pOwnedObject = NativeModule.createExternalDataManagerCommand();
		}
		/// <summary>
		/// The other proxy is passed straight to the native create call, and the returned pointer
		/// becomes this proxy's owned object.
		/// </summary>
		internal unsafe ExternalDataManagerCommandProxy(ExternalDataManagerCommandProxy other)
		{
			this.m_pOwnedObject = NativeModule.createExternalDataManagerCommand(other);
		}
		/// <summary>
		/// When disposing, the command is destroyed and then passed to NativeModule.delete.
		/// Otherwise it is handed to the discarded-objects hospice if a lifetime manager exists, or
		/// released directly when canReleaseImmediately allows. The field is cleared in every case,
		/// which makes repeated calls no-ops.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ExternalDataManagerCommand* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					ExternalDataManagerCommand* unowned = ptr;
					NativeModule.destroyExternalDataManagerCommand(unowned);
					NativeModule.delete(unowned, 48UL);
				}
				else if (NativeModule.getLifetimeManager() != null)
				{
					DiscardedObjectsHospice* hospice = NativeModule.getDiscardedObjectsHospice(NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					NativeModule.discardExternalDataManagerCommand(hospice, ptr);
				}
				else if (NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					ExternalDataManagerCommand* unowned = ptr;
					if (unowned != null)
					{
						NativeModule.destroyExternalDataManagerCommand(unowned);
						NativeModule.delete(unowned, 48UL);
					}
				}
				this.m_pOwnedObject = null;
			}
		}
		protected unsafe ExternalDataManagerCommand* getNativeObject()
		{
			return this.m_pOwnedObject;
		}
		internal unsafe ExternalDataManagerCommand* getNativeObjectAsExternalDataManagerCommand()
		{
			return this.m_pOwnedObject;
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseUnmanagedResources(disposing);
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
