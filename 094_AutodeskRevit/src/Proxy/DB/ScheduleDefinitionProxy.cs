/*
 * Exposes a native ScheduleSchema through either an owned pointer or the weak reference
 * m_wpRefObject, preferring the owned pointer whenever it is non-null. IsValidObject reports true
 * for an owned object and otherwise asks the weak reference, and getNativeObject falls back to the
 * weak reference's getValidPtr. An owned schema is released at most once, since the field is
 * cleared afterwards.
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
	internal unsafe class ScheduleDefinitionProxy : IDisposable
	{
		/// <summary>
		/// Stores pObject only when owned is true, so the only schemas this proxy ever destroys are
		/// ones it owns.
		/// </summary>
		internal unsafe ScheduleDefinitionProxy(global::ScheduleSchema* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
		protected readonly WeakScheduleSchemaReference m_wpRefObject;
		protected unsafe global::ScheduleSchema* m_pOwnedObject;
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
		internal unsafe global::ScheduleSchema* getNativeObjectAsScheduleSchema()
		{
			return this.getNativeObject();
		}
		protected unsafe global::ScheduleSchema* getNativeObject()
		{
			global::ScheduleSchema* pOwnedObject = this.m_pOwnedObject;
			global::ScheduleSchema* result;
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
		/// <summary>
		/// On the disposing path, the schema is destroyed and freed at once. Otherwise it goes to
		/// the hospice when a lifetime manager exists, or is released directly if
		/// canReleaseImmediately allows.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::ScheduleSchema* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::ScheduleSchema* unowned = ptr;
					global::NativeModule.destroyScheduleSchema(unowned);
					global::NativeModule.freeScheduleSchema(unowned);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardScheduleSchema(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::ScheduleSchema* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyScheduleSchema(unowned);
						global::NativeModule.freeScheduleSchema(unowned);
					}
				}
				this.m_pOwnedObject = null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit path disposes the weak reference, in a finally so it runs even if
			// the release throws. The finalizer path leaves that managed object alone.
			if (disposing)
			{
				try
				{
					this.ReleaseUnmanagedResources(true);
				}
				finally
				{
					((IDisposable)this.m_wpRefObject).Dispose();
				}
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
