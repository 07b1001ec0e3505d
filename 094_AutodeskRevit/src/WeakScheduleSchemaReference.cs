/*
 * Holds a native weak pointer to a ScheduleSchema. getValidPtr checks the weak pointer, fetches
 * its linked object and checks that object before returning it. Dispose deletes the weak pointer
 * and clears the field.
 */
namespace Autodesk.Revit
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe partial class WeakScheduleSchemaReference : IDisposable
	{
		private unsafe NativeScheduleSchemaWeakPtr* m_weakPtr;
		internal unsafe ScheduleSchema* getValidPtr()
		{
			NativeModule.validateManagedInstance(this.m_weakPtr);
			ScheduleSchema* @object = (ScheduleSchema*)NativeModule.getLinkedObject((ProxyLink*)this.m_weakPtr);
			NativeModule.validateNativeInstance(@object);
			return @object;
		}
		private unsafe void deleteWeakPointer()
		{
			// The field is set to null in the finally, so a second Dispose, or one after a failed
			// delete, skips the native call.
			try
			{
				NativeScheduleSchemaWeakPtr* weakPtr = this.m_weakPtr;
				if (weakPtr != null)
				{
					NativeModule.deleteScheduleSchemaWeakPtr(weakPtr, 1U);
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
