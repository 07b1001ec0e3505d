/*
 * Owns one native ViewScheduleExportOptions, created either with defaults or from another proxy
 * passed to NativeModule.createViewScheduleExportOptions. Both accessors return m_pOwnedObject
 * unchanged, so they return null once the object has been released. Dispose forwards its flag to
 * ReleaseUnmanagedResources and suppresses finalization.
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
	internal unsafe class ViewScheduleExportOptionsProxy : IDisposable
	{
		protected unsafe global::ViewScheduleExportOptions* m_pOwnedObject;
		internal unsafe global::ViewScheduleExportOptions* getNativeObjectAsViewScheduleExportOptions()
		{
			return this.getNativeObject();
		}
		protected unsafe global::ViewScheduleExportOptions* getNativeObject()
		{
			return this.m_pOwnedObject;
		}
		internal unsafe ViewScheduleExportOptionsProxy()
		{
			this.m_pOwnedObject = global::NativeModule.createViewScheduleExportOptions();
		}
		/// <summary>
		/// The other proxy is passed straight to the native create call, and the resulting pointer
		/// becomes this proxy's owned object.
		/// </summary>
		internal unsafe ViewScheduleExportOptionsProxy(ViewScheduleExportOptionsProxy other)
		{
			this.m_pOwnedObject = global::NativeModule.createViewScheduleExportOptions(other);
		}
		/// <summary>
		/// Releases the object once: destroy plus NativeModule.delete when disposing; otherwise a
		/// hospice discard if a lifetime manager exists, or a direct release if
		/// canReleaseImmediately permits.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::ViewScheduleExportOptions* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::ViewScheduleExportOptions* unowned = ptr;
					global::NativeModule.destroyViewScheduleExportOptions(unowned);
					global::NativeModule.delete(unowned, 24UL);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardViewScheduleExportOptions(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::ViewScheduleExportOptions* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyViewScheduleExportOptions(unowned);
						global::NativeModule.delete(unowned, 24UL);
					}
				}
				// Setting the field to null here makes a second Dispose a no-op and leaves the
				// accessors returning null.
				this.m_pOwnedObject = null;
			}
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
