/*
 * Wraps a native IExtElemChangeBeamSection, either owned or reached through a weak handle, and
 * exposes it under the managed base interface. getNativeObject prefers the owned pointer and
 * otherwise returns the weak handle's validated target. Dispose(true) releases unmanaged resources
 * and then disposes the weak handle, while the finalize path only releases.
 */
using Autodesk.Revit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal partial class IExtElemChangeBeamSectionNativeWrapper : IExtElemChangeBeamSectionBase, IDisposable
	{
		/// <summary>
		/// Reference to a native object this wrapper does not own. It is used only when
		/// m_pOwnedObject is null.
		/// </summary>
		private readonly IExtElemChangeBeamSectionWeakHandle m_wpRefObject;

		private unsafe IExtElemChangeBeamSection* m_pOwnedObject;

		private void OnDestroy()
		{
			ReleaseUnmanagedResources(true);
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}

		protected unsafe IExtElemChangeBeamSection* getNativeObject()
		{
			// The weak-handle branch validates the weak pointer and its target on every call.
			return m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
		}

		internal unsafe IExtElemChangeBeamSection* getNativeObjectAsIExtElemChangeBeamSection()
		{
			return getNativeObject();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseUnmanagedResources(true);
				}
				finally
				{
					((IDisposable)m_wpRefObject).Dispose();
				}
			}
			else
			{
				// Finalization does not dispose the weak handle.
				ReleaseUnmanagedResources(false);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
