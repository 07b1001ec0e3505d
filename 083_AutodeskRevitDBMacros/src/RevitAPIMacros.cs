/*
 * Managed wrappers for macros, macro modules, module settings and the macro manager each hold a
 * proxy from Autodesk.Revit.Proxy.DB.Macros and forward validity checks and disposal to it.
 * MacroManager enumerates MacroModule objects via GetMacroManagerIterator, and each MacroModule
 * enumerates Macro objects via GetMacroModuleIterator, so iteration runs from manager to module to
 * macro. Every wrapper uses the same release path: Dispose() calls Dispose(true), which disposes
 * the proxy, and then suppresses finalization. Around these sit the macro enums, module-load
 * exception types, a stack of unload handlers run at domain unload or process exit, and opaque
 * fixed-size structs marked as native C++ classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using Autodesk.Revit.Proxy.DB.Macros;

#pragma warning disable 1591

namespace Autodesk.Revit.DB.Macros
{
	/// <summary>
	/// Values follow declaration order from zero: EnableMacros is 0 and DisableMacros is 1, the
	/// same numbering DocumentMacroOptions uses.
	/// </summary>
	public enum ApplicationMacroOptions
	{
		EnableMacros,
		DisableMacros
	}

	public enum DocumentMacroOptions
	{
		EnableMacros,
		DisableMacros
	}

	/// <summary>
	/// Numbering starts at 1, so DB is 1 and UI is 2, and no member has the value 0; a
	/// default-initialized MacroEnvironment therefore matches neither name.
	/// </summary>
	public enum MacroEnvironment
	{
		DB = 1,
		UI
	}

	/// <summary>
	/// Explicit values: CSharp is 1, VBNet takes 2 by increment and Python is set to 4, so no
	/// member has 3; any integer stored or compared against these must use these exact numbers.
	/// </summary>
	public enum MacroLanguageType
	{
		CSharp = 1,
		VBNet,
		Python = 4
	}

	/// <summary>
	/// Application is 1 and Document is 2; as with MacroEnvironment, 0 is not a named level.
	/// </summary>
	public enum MacroLevel
	{
		Application = 1,
		Document
	}

	/// <summary>
	/// Implicit numbering from zero: Loaded 0, BuildFailed 1, LoadFailed 2, Disabled 3, Corrupt 4,
	/// NotBuild 5.
	/// </summary>
	public enum ModuleStatus
	{
		Loaded,
		BuildFailed,
		LoadFailed,
		Disabled,
		Corrupt,
		NotBuild
	}

	public partial class Macro : IDisposable
	{
		/// <summary>
		/// The wrapped proxy; every member here reads or disposes it, and it is null when the
		/// constructor receives an object of another type.
		/// </summary>
		internal MacroProxy m_proxy;

		/// <summary>
		/// Reports the proxy's own validity flag rather than any state kept in the wrapper.
		/// </summary>
		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// The "as" cast never throws: an argument that is not a MacroProxy leaves m_proxy null,
		/// and release then skips it.
		/// </summary>
		internal Macro(Object proxy)
		{
			this.m_proxy = (proxy as MacroProxy);
		}

		/// <summary>
		/// Both branches pass the flag straight on, so release behaviour depends only on
		/// ReleaseUnmanagedResources.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		/// <summary>
		/// Releases the proxy as an explicit dispose would.
		/// </summary>
		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		/// <summary>
		/// Passes false, and since only the disposing branch touches the proxy, this call releases
		/// nothing.
		/// </summary>
		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		/// <summary>
		/// The proxy is disposed only when disposing is true; on the false path, another object may
		/// already have been collected, so it is left alone.
		/// </summary>
		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Disposal goes through the IDisposable view of the proxy, with a null check
				// guarding a wrapper built from a proxy of the wrong type.
				IDisposable macroProxy = this.m_proxy;
				if (macroProxy != null)
				{
					macroProxy.Dispose();
				}
			}
		}

		/// <summary>
		/// Both accessors return the same field; neither copies or checks it.
		/// </summary>
		internal MacroProxy getProxy()
		{
			return this.m_proxy;
		}

		internal MacroProxy getProxyAsMacroProxy()
		{
			return this.m_proxy;
		}

		/// <summary>
		/// Disposes the proxy through Dispose(true), then tells the garbage collector not to
		/// finalize this object because its resources are already released.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class MacroModuleIterator : Object, IDisposable, IEnumerator<Macro>
	{
		/// <summary>
		/// Same proxy handling as Macro, but for the iterator proxy that yields Macro items.
		/// </summary>
		internal MacroModuleIteratorProxy m_proxy;

		/// <summary>
		/// Set only through SetReference; holding it keeps the referenced object reachable for as
		/// long as the iterator lives.
		/// </summary>
		private object m_reference;

		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// Delegates to GetCurrent; the non-generic IEnumerator.Current below routes here, so both
		/// views return the same Macro.
		/// </summary>
		public virtual Macro Current
		{
			get
			{
				return this.GetCurrent();
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}

		/// <summary>
		/// As in Macro, a proxy of another type leaves m_proxy null.
		/// </summary>
		internal MacroModuleIterator(Object proxy)
		{
			this.m_proxy = (proxy as MacroModuleIteratorProxy);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				IDisposable macroModuleIteratorProxy = this.m_proxy;
				if (macroModuleIteratorProxy != null)
				{
					macroModuleIteratorProxy.Dispose();
				}
			}
		}

		/// <summary>
		/// Replaces any earlier reference; passing null drops the hold on the previous object.
		/// </summary>
		internal void SetReference(Object reference)
		{
			this.m_reference = reference;
		}

		internal MacroModuleIteratorProxy getProxy()
		{
			return this.m_proxy;
		}

		internal MacroModuleIteratorProxy getProxyAsMacroModuleIteratorProxy()
		{
			return this.m_proxy;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class MacroModule : IEnumerable<Macro>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Proxy for the module; enumeration and disposal both work through it.
		/// </summary>
		internal MacroModuleProxy m_proxy;

		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// The non-generic enumerator is the generic one, so foreach over either interface walks
		/// the same Macro sequence.
		/// </summary>
		internal virtual System.Collections.IEnumerator GetBasicIEnumerator()
		{
			return this.GetEnumerator();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetBasicIEnumerator();
		}

		/// <summary>
		/// Each call asks GetMacroModuleIterator for a fresh iterator, so separate enumerations do
		/// not share position.
		/// </summary>
		public virtual IEnumerator<Macro> GetEnumerator()
		{
			return this.GetMacroModuleIterator();
		}

		internal MacroModule(Object proxy)
		{
			this.m_proxy = (proxy as MacroModuleProxy);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				IDisposable macroModuleProxy = this.m_proxy;
				if (macroModuleProxy != null)
				{
					macroModuleProxy.Dispose();
				}
			}
		}

		internal MacroModuleProxy getProxy()
		{
			return this.m_proxy;
		}

		internal MacroModuleProxy getProxyAsMacroModuleProxy()
		{
			return this.m_proxy;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class MacroManagerIterator : Object, IDisposable, IEnumerator<MacroModule>
	{
		/// <summary>
		/// Proxy for an iterator that yields MacroModule items; handled the same way as the
		/// MacroModuleIterator proxy.
		/// </summary>
		internal MacroManagerIteratorProxy m_proxy;

		/// <summary>
		/// Kept alive through SetReference in the same way as in MacroModuleIterator.
		/// </summary>
		private object m_reference;

		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// Delegates to GetCurrent; the object-typed Current below returns this same value.
		/// </summary>
		public virtual MacroModule Current
		{
			get
			{
				return this.GetCurrent();
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}

		internal MacroManagerIterator(Object proxy)
		{
			this.m_proxy = (proxy as MacroManagerIteratorProxy);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				IDisposable macroManagerIteratorProxy = this.m_proxy;
				if (macroManagerIteratorProxy != null)
				{
					macroManagerIteratorProxy.Dispose();
				}
			}
		}

		internal void SetReference(Object reference)
		{
			this.m_reference = reference;
		}

		internal MacroManagerIteratorProxy getProxy()
		{
			return this.m_proxy;
		}

		internal MacroManagerIteratorProxy getProxyAsMacroManagerIteratorProxy()
		{
			return this.m_proxy;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Unlike the other wrappers, this one is not partial and has a public constructor, so callers
	/// can create settings directly.
	/// </summary>
	public class ModuleSettings : IDisposable
	{
		internal ModuleSettingsProxy m_proxy;

		/// <summary>
		/// Builds a new proxy by passing the name and language type to Module1.dq; the internal
		/// constructor below instead wraps a proxy that already exists.
		/// </summary>
		public ModuleSettings(string name, MacroLanguageType macroLanguageType)
		{
			this.m_proxy = Module1.dq(name, macroLanguageType);
		}

		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// Wraps an existing proxy; an object of another type leaves m_proxy null.
		/// </summary>
		internal ModuleSettings(Object proxy)
		{
			this.m_proxy = (proxy as ModuleSettingsProxy);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				IDisposable moduleSettingsProxy = this.m_proxy;
				if (moduleSettingsProxy != null)
				{
					moduleSettingsProxy.Dispose();
				}
			}
		}

		internal ModuleSettingsProxy getProxy()
		{
			return this.m_proxy;
		}

		internal ModuleSettingsProxy getProxyAsModuleSettingsProxy()
		{
			return this.m_proxy;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class MacroManager : IEnumerable<MacroModule>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Proxy for the macro manager, the root of the manager-to-module-to-macro iteration.
		/// </summary>
		internal MacroManagerProxy m_proxy;

		public bool IsValidObject
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_proxy.IsValidObject;
			}
		}

		/// <summary>
		/// Routes the non-generic enumeration through GetEnumerator so both interfaces yield the
		/// same MacroModule sequence.
		/// </summary>
		internal virtual System.Collections.IEnumerator GetBasicIEnumerator()
		{
			return this.GetEnumerator();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetBasicIEnumerator();
		}

		/// <summary>
		/// Each call returns a new iterator from GetMacroManagerIterator.
		/// </summary>
		public virtual IEnumerator<MacroModule> GetEnumerator()
		{
			return this.GetMacroManagerIterator();
		}

		/// <summary>
		/// Same cast rule as the other wrappers: a mismatched proxy type gives a null m_proxy.
		/// </summary>
		internal MacroManager(Object proxy)
		{
			this.m_proxy = (proxy as MacroManagerProxy);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseUnmanagedResources(true);
			}
			else
			{
				this.ReleaseUnmanagedResources(false);
			}
		}

		private void Destruct()
		{
			this.ReleaseUnmanagedResources(true);
		}

		private void FinalizeUnmanaged()
		{
			this.ReleaseUnmanagedResources(false);
		}

		protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				IDisposable macroManagerProxy = this.m_proxy;
				if (macroManagerProxy != null)
				{
					macroManagerProxy.Dispose();
				}
			}
		}

		internal MacroManagerProxy getProxy()
		{
			return this.m_proxy;
		}

		internal MacroManagerProxy getProxyAsMacroManagerProxy()
		{
			return this.m_proxy;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Serializable so the exception can cross serialization boundaries; the protected constructor
	/// restores it from SerializationInfo.
	/// </summary>
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Public text constant describing the nested-failure case; nothing in this class reads it.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		public ModuleLoadException(string message)
			: base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// The same pattern ToString passes literally to string.Format; slot 0 is the type name, 1
		/// the message, 2 the primary exception and 3 the nested one.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		/// <summary>
		/// Carries the second exception alongside InnerException, which holds the primary one.
		/// </summary>
		private Exception m_nestedException;

		public Exception NestedException
		{
			get
			{
				return m_nestedException;
			}
			set
			{
				m_nestedException = value;
			}
		}

		/// <summary>
		/// The primary failure goes to the base as InnerException; the later failure is stored
		/// separately in NestedException.
		/// </summary>
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			// Missing exceptions become empty strings, so the formatted text keeps all its marker
			// lines even when a section is blank.
			string innerText = (InnerException != null) ? InnerException.ToString() : string.Empty;
			string nestedText = (NestedException != null) ? NestedException.ToString() : string.Empty;
			// With a null Message and no nested exception, slots 1 and 3 are empty, and the output
			// still shows both start and end markers around nothing.
			string[] obj = new string[4]
			{
				this.GetType().ToString(),
				(Message != null) ? Message : string.Empty,
				innerText ?? string.Empty,
				nestedText ?? string.Empty
			};
			return string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", obj);
		}

		/// <summary>
		/// Adds NestedException to the serialized data after the base fields; the key
		/// "NestedException" must match the one read back in the deserializing constructor.
		/// </summary>
		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads back the value GetObjectData stored under the same key and casts it to
			// Exception.
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}
	}

	/// <summary>
	/// A Stack of EventHandler delegates run when the application domain unloads or the process
	/// exits; the single instance is created by the static constructor.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// One shared lock guards both pushing handlers and running them, so a handler cannot be
		/// added while the stack is being walked.
		/// </summary>
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// lockTaken is set only after Monitor.Enter acquires the lock, so the finally block
			// releases it only if it was actually taken.
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the delegate for constrained execution before it is stored, so it is
				// ready when the unload path runs it.
				RuntimeHelpers.PrepareDelegate(handler);
				// Pushing onto the Stack means handlers later run in reverse order of
				// registration.
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		/// <summary>
		/// The lock is created before the singleton, so it exists before anything can reach
		/// AddHandler through _ModuleUninitializer.
		/// </summary>
		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// The same handler is attached to both events, so the registered handlers may run once
			// for each event that fires.
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Stack enumeration runs from top to bottom: for handlers added as A, B, C, the
				// calls go C, B, A.
				IEnumerator enumerator = GetEnumerator();
				try
				{
					// Each entry is cast back to EventHandler and given the original sender and
					// event arguments; an exception from one handler stops the loop, but the
					// finally blocks still dispose the enumerator and release the lock.
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					// The non-generic enumerator is disposed only if it implements IDisposable.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}

	/// <summary>
	/// Opaque value type whose only field is private; StructLayout Size fixes its byte size at 8
	/// regardless of the single declared field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
	internal struct LanguageSupport
	{
		private long data;
	}
}
namespace std
{
	/// <summary>
	/// The std structs below reserve their stated sizes the same way, exposing no members to
	/// managed code.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
	internal struct exception
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
	internal struct bad_alloc
	{
		private long data;
	}

	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
	internal struct bad_array_new_length
	{
		private long data;
	}
}
namespace ATL
{
	/// <summary>
	/// ATL structs sized by StructLayout; managed code can copy or hold them but not read their
	/// contents.
	/// </summary>
	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 96)]
	internal struct CAtlBaseModule
	{
		private long data;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct CAtlComModule
	{
		private long data;
	}

	[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct _ATL_OBJMAP_ENTRY110
	{
		private long data;
	}
}

/// <summary>
/// The global structs that follow use the same pattern: one private field, with the total size
/// taken from StructLayout Size.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct EHExceptionRecord
{
	private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct AFX_EXTENSION_MODULE
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICorRuntimeHost
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HINSTANCE__
{
	private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
	private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICLRRuntimeHost
{
	private long data;
}

/// <summary>
/// UnsafeValueType is also applied here, as it is on several structs below.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType]
internal struct _GUID
{
	private int data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct __s_GUID
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36), UnsafeValueType, NativeCppClass]
internal struct NativeLayout36
{
	private long data;
}

/// <summary>
/// Size is 47 bytes as declared, although the only field is a long.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 47), UnsafeValueType, NativeCppClass]
internal struct NativeLayout47
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct NativeLayout28
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct NativeLayout20
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct NativeLayout28Ext
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct NativeLayout12
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct EoaType
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct ForeignElemRef
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType]
internal struct _IMAGE_DOS_HEADER
{
	private short data;
}

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass, UnsafeValueType]
internal struct _IMAGE_TLS_DIRECTORY64
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct __std_exception_data
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct _s__CatchableType
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct _s__ThrowInfo
{
	private int data;
}

/// <summary>
/// The last opaque struct, reserving 8 bytes with a single long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeLayout8
{
	private long data;
}
