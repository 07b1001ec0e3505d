/*
 * Exposes a native ScheduleHeightsOnSheet through an owned pointer or the weak reference
 * m_wpRefObject, with the owned pointer taking precedence in IsValidObject and getNativeObject. An
 * owned object is released once: it is either destroyed and passed to NativeModule.delete with a
 * fixed constant, or handed to the discarded-objects hospice during finalization. Explicit
 * disposal also disposes the weak reference; finalization does not.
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
	internal unsafe class ScheduleHeightsOnSheetProxy : IDisposable
	{
		/// <summary>
		/// The pointer is kept only when owned is true, because m_pOwnedObject is what
		/// ReleaseUnmanagedResources destroys.
		/// </summary>
		internal unsafe ScheduleHeightsOnSheetProxy(global::ScheduleHeightsOnSheet* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
		protected readonly WeakScheduleHeightsOnSheetReference m_wpRefObject;
		protected unsafe global::ScheduleHeightsOnSheet* m_pOwnedObject;
		public unsafe bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// An owned pointer counts as valid without any further check; the weak reference
				// is asked only when the owned pointer is null.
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
		internal unsafe global::ScheduleHeightsOnSheet* getNativeObjectAsScheduleHeightsOnSheet()
		{
			return this.getNativeObject();
		}
		protected unsafe global::ScheduleHeightsOnSheet* getNativeObject()
		{
			global::ScheduleHeightsOnSheet* pOwnedObject = this.m_pOwnedObject;
			global::ScheduleHeightsOnSheet* result;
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
		/// With disposing false and no lifetime manager, release happens only if
		/// canReleaseImmediately returns true. In all branches the field ends up null, so repeated
		/// calls do nothing.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::ScheduleHeightsOnSheet* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::ScheduleHeightsOnSheet* unowned = ptr;
					global::NativeModule.destroyScheduleHeightsOnSheet(unowned);
					global::NativeModule.delete(unowned, 40UL);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardScheduleHeightsOnSheet(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::ScheduleHeightsOnSheet* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyScheduleHeightsOnSheet(unowned);
						global::NativeModule.delete(unowned, 40UL);
					}
				}
				this.m_pOwnedObject = null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The finally ensures the weak reference is disposed even if releasing the owned
			// object throws.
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
