/*
 * Holds a native weak pointer to an ExternalDataManagerUtils object. getValidPtr validates the
 * weak pointer, reads the object linked to it and validates that object before returning it.
 * Dispose deletes the weak pointer once and clears the field.
 */
namespace Autodesk.Revit
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe partial class WeakExternalDataManagerUtilsReference : IDisposable
	{
		private unsafe NativeExternalDataManagerUtilsWeakPtr* m_weakPtr;
		internal unsafe ExternalDataManagerUtils* getValidPtr()
		{
			NativeModule.validateManagedInstance(this.m_weakPtr);
			ExternalDataManagerUtils* @object = (ExternalDataManagerUtils*)NativeModule.getLinkedObject((ProxyLink*)this.m_weakPtr);
			NativeModule.validateNativeInstance(@object);
			return @object;
		}
		private unsafe void deleteWeakPointer()
		{
			// The finally clears m_weakPtr even if the native delete throws, so a later Dispose
			// never deletes it twice.
			try
			{
				NativeExternalDataManagerUtilsWeakPtr* weakPtr = this.m_weakPtr;
				if (weakPtr != null)
				{
					NativeModule.deleteExternalDataManagerUtilsWeakPtr(weakPtr, 1U);
				}
			}
			finally
			{
				this.m_weakPtr = null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.deleteWeakPointer();
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
