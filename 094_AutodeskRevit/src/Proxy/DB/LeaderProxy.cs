/*
 * Gives managed access to a native Leader that is either owned through m_pOwnedObject or reached
 * through the weak reference m_wpRefObject. The owned pointer wins whenever it is non-null:
 * IsValidObject and getNativeObject consult the weak reference only when it is null. Disposal
 * frees an owned Leader once; on the explicit path it then also runs the base Dispose and disposes
 * the weak reference.
 */
namespace Autodesk.Revit.Proxy.DB
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe class LeaderProxy : APIObjectProxy
	{
		/// <summary>
		/// Only an owned pointer is stored, because whatever sits in m_pOwnedObject is destroyed by
		/// ReleaseUnmanagedResources.
		/// </summary>
		internal unsafe LeaderProxy(global::Leader* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
		protected readonly WeakLeaderReference m_wpRefObject;
		protected unsafe global::Leader* m_pOwnedObject;
		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if (this.m_pOwnedObject != null)
				{
					result = true;
				}
				else
				{
					result = this.m_wpRefObject.isValid();
				}
				return result;
			}
		}
		internal unsafe global::Leader* getNativeObjectAsLeader()
		{
			return this.getNativeObject();
		}
		protected unsafe global::Leader* getNativeObject()
		{
			global::Leader* pOwnedObject = this.m_pOwnedObject;
			global::Leader* result;
			if (pOwnedObject != null)
			{
				result = pOwnedObject;
			}
			else
			{
				result = this.m_wpRefObject.getValidPtr();
			}
			return result;
		}
		private void ReleaseOnDispose()
		{
			this.ReleaseUnmanagedResources(true);
		}
		private void ReleaseOnFinalize()
		{
			this.ReleaseUnmanagedResources(false);
		}
		/// <summary>
		/// Follows the same release policy as the other owned proxies: an immediate destroy and
		/// free when disposing, otherwise a hospice handoff or a guarded immediate release. The
		/// field is set to null in every branch.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::Leader* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::Leader* unowned = ptr;
					global::NativeModule.destroyLeader(unowned);
					global::NativeModule.freeLeader(unowned);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardLeader(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::Leader* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyLeader(unowned);
						global::NativeModule.freeLeader(unowned);
					}
				}
				this.m_pOwnedObject = null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseOnDispose();
				}
				finally
				{
					// Nested finally blocks make base.Dispose and the weak reference's Dispose
					// each run even if an earlier step throws. The finalizer path does not touch
					// the weak reference, which is a managed object.
					try
					{
						base.Dispose(true);
					}
					finally
					{
						((IDisposable)this.m_wpRefObject).Dispose();
					}
				}
			}
			else
			{
				try
				{
					this.ReleaseOnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
