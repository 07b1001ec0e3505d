/*
 * Holds a native weak pointer to a Leader and deletes it on Dispose. The disposing flag is
 * ignored, so both paths do the same work.
 */
namespace Autodesk.Revit
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using Autodesk.Revit.Proxy;
	using Autodesk.Revit.Proxy.Exceptions;
	internal unsafe partial class WeakLeaderReference : IDisposable
	{
		private unsafe NativeLeaderWeakPtr* m_weakPtr;
		private unsafe void deleteWeakPointer()
		{
			// Clearing m_weakPtr in the finally makes repeated disposal a no-op, even after a
			// failed delete.
			try
			{
				NativeLeaderWeakPtr* weakPtr = this.m_weakPtr;
				if (weakPtr != null)
				{
					NativeModule.deleteLeaderWeakPtr(weakPtr, 1U);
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
