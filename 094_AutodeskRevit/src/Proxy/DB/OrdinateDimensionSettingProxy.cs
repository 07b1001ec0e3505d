/*
 * Owns one native OrdinateDimSetting, adopted from a pointer or created by
 * NativeModule.createOrdinateDimSetting with no arguments. The pointer sits in m_pOwnedObject,
 * which both accessors return as is. Dispose passes its flag to ReleaseUnmanagedResources, which
 * releases the native object once and leaves the field null.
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
	internal unsafe class OrdinateDimensionSettingProxy : IDisposable
	{
		protected unsafe global::OrdinateDimSetting* m_pOwnedObject;
		/// <summary>
		/// The assignment comes before the null check, so when the argument is null the exception
		/// is thrown with the field already null and nothing to release.
		/// </summary>
		internal unsafe OrdinateDimensionSettingProxy(global::OrdinateDimSetting* @object)
		{
			this.m_pOwnedObject = @object;
			if (@object == null)
			{
				throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\gensrc\\APIOrdinateDimensionSettingProxy.cpp", 29, "Autodesk::Revit::Proxy::DB::OrdinateDimensionSettingProxy::OrdinateDimensionSettingProxy"), "object");
			}
		}
		internal unsafe OrdinateDimensionSettingProxy()
		{
			this.m_pOwnedObject = global::NativeModule.createOrdinateDimSetting();
		}
		internal unsafe global::OrdinateDimSetting* getNativeObjectAsOrdinateDimSetting()
		{
			return this.getNativeObject();
		}
		protected unsafe global::OrdinateDimSetting* getNativeObject()
		{
			return this.m_pOwnedObject;
		}
		/// <summary>
		/// With disposing true, the object is destroyed and then freed immediately. On the other
		/// path, a live lifetime manager means the object goes to the discarded-objects hospice.
		/// Without one, it is released immediately only if canReleaseImmediately returns true;
		/// otherwise no native call is made. Clearing the field last turns later calls into no-ops.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::OrdinateDimSetting* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::OrdinateDimSetting* unowned = ptr;
					global::NativeModule.destroyOrdinateDimSetting(unowned);
					global::NativeModule.freeOrdinateDimSetting(unowned);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardOrdinateDimSetting(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::OrdinateDimSetting* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyOrdinateDimSetting(unowned);
						global::NativeModule.freeOrdinateDimSetting(unowned);
					}
				}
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
