/*
 * Wraps a failure-resolution proxy and adds a release hook that runs before the base class
 * disposes.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.DB.Structure
{
	internal class AcceptImportedElementsProxy : FailureResolutionProxy
	{
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseUnmanagedResources(true);
				}
				finally
				{
					// The base dispose runs in finally, so it still happens if
					// ReleaseUnmanagedResources, here empty but overridable, throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanagedResources(false);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// Empty hook for subclasses. It is called with the same flag the base dispose receives.
		/// </summary>
		internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
	}
}
