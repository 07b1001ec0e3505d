/*
 * Declares the creatable COM class behind IRCSlab. Every method is extern with InternalCall, so
 * the runtime forwards each call to the COM object, and the DispIds repeat those on the interface.
 * ComSourceInterfaces names the events interface as a null-separated list ending in a double null,
 * which is the string format that attribute expects. The class holds no fields of its own, so all
 * state lives in the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsla
{
	[Guid("9D5A3020-3046-11D3-B0A4-0080C86BDF8D")]
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("bsla._IRCSlabEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class RCSlabClass : IRCSlab, RCSlab, _IRCSlabEvents_Event
	{
		/// <summary>
		/// Virtual extern members have no body here, and a changed signature or DispId would no
		/// longer match what the server exposes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void RunCalculations([In] int nMode, [In][MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void ImportFromStructure();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void ImportDDC([In][MarshalAs(UnmanagedType.BStr)] string file);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void ExportDDC([In][MarshalAs(UnmanagedType.BStr)] string file);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void Save();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern bool CreateFromObjects([In][MarshalAs(UnmanagedType.BStr)] string selText);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Activate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RCSlabWizard StartWizard();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern bool CreateCalculationNoteRtf([In][MarshalAs(UnmanagedType.BStr)] string _fileName);
		/// <summary>
		/// Each event uses one of the parameterless delegates from the events file, so a handler
		/// learns which event fired but receives no data about what changed.
		/// </summary>
		public virtual extern event _IRCSlabEvents_GeometryModifiedEventHandler GeometryModified;
		public virtual extern event _IRCSlabEvents_LoadsModifiedEventHandler LoadsModified;
		public virtual extern event _IRCSlabEvents_ReinforcementModifiedEventHandler ReinforcementModified;
		public virtual extern event _IRCSlabEvents_ResultsModifiedEventHandler ResultsModified;
	}
}
