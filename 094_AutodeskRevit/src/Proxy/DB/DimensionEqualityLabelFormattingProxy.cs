/*
 * Owns one native DimensionEqualityLabelFormatting object, either adopted from a caller-supplied
 * pointer or created natively from leading spaces, prefix, label type, suffix and format options.
 * The pointer lives in m_pOwnedObject, and both accessors return it unchanged. Dispose routes to
 * ReleaseUnmanagedResources, which frees the native object at most once and then clears the field,
 * so the accessors return null afterwards.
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
	internal unsafe class DimensionEqualityLabelFormattingProxy : IDisposable
	{
		protected unsafe global::DimensionEqualityLabelFormatting* m_pOwnedObject;
		/// <summary>
		/// The pointer is stored before the null check, so a null argument throws
		/// ArgumentNullExceptionProxy with the field already null and nothing to release.
		/// </summary>
		internal unsafe DimensionEqualityLabelFormattingProxy(global::DimensionEqualityLabelFormatting* @object)
		{
			this.m_pOwnedObject = @object;
			if (@object == null)
			{
				throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\gensrc\\APIDimensionEqualityLabelFormattingProxy.cpp", 28, "Autodesk::Revit::Proxy::DB::DimensionEqualityLabelFormattingProxy::DimensionEqualityLabelFormattingProxy"), "object");
			}
		}
		internal unsafe DimensionEqualityLabelFormattingProxy(int leadingSpaces, string prefix, LabelTypeProxy labelType, string suffix, FormatOptionsProxy formatOptions)
		{
			this.m_pOwnedObject = global::NativeModule.createDimensionEqualityLabelFormatting(leadingSpaces, prefix, labelType, suffix, formatOptions);
		}
		internal unsafe global::DimensionEqualityLabelFormatting* getNativeObjectAsDimensionEqualityLabelFormatting()
		{
			return this.getNativeObject();
		}
		protected unsafe global::DimensionEqualityLabelFormatting* getNativeObject()
		{
			return this.m_pOwnedObject;
		}
		/// <summary>
		/// With disposing true, the object is destroyed and freed at once. Otherwise it goes to the
		/// discarded-objects hospice when a lifetime manager exists, or is destroyed and freed if
		/// canReleaseImmediately allows; if neither holds, no native call is made. In every branch
		/// the field is set to null, so a second call does nothing.
		/// </summary>
		internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			global::DimensionEqualityLabelFormatting* ptr = this.m_pOwnedObject;
			if (ptr != null)
			{
				if (disposing)
				{
					global::DimensionEqualityLabelFormatting* unowned = ptr;
					global::NativeModule.destroyDimensionEqualityLabelFormatting(unowned);
					global::NativeModule.freeDimensionEqualityLabelFormatting(unowned);
				}
				else if (global::NativeModule.getLifetimeManager() != null)
				{
					global::DiscardedObjectsHospice* hospice = global::NativeModule.getDiscardedObjectsHospice(global::NativeModule.getLifetimeManager());
					ptr = this.m_pOwnedObject;
					global::NativeModule.discardDimensionEqualityLabelFormatting(hospice, ptr);
				}
				else if (global::NativeModule.canReleaseImmediately())
				{
					ptr = this.m_pOwnedObject;
					global::DimensionEqualityLabelFormatting* unowned = ptr;
					if (unowned != null)
					{
						global::NativeModule.destroyDimensionEqualityLabelFormatting(unowned);
						global::NativeModule.freeDimensionEqualityLabelFormatting(unowned);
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
