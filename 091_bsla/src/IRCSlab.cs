/*
 * Declares a COM dual interface that .NET code calls into. Each method is an InternalCall stub
 * whose body lives in the COM server and is reached through the DispId listed above it. String
 * arguments cross the boundary as BSTRs, and StartWizard hands back its wizard object marshalled
 * as a COM interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsla
{
	[Guid("9D5A301F-3046-11D3-B0A4-0080C86BDF8D")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IRCSlab
	{
		/// <summary>
		/// The DispIds skip values (6, 8 to 10, 17), so each one must be kept exactly as the server
		/// defines it rather than renumbered in sequence.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void RunCalculations([In] int nMode, [In][MarshalAs(UnmanagedType.BStr)] string strOutputFile, [In] bool bMakeNote);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void ImportFromStructure();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void ImportDDC([In][MarshalAs(UnmanagedType.BStr)] string file);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void ExportDDC([In][MarshalAs(UnmanagedType.BStr)] string file);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void Save();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		bool CreateFromObjects([In][MarshalAs(UnmanagedType.BStr)] string selText);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Activate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RCSlabWizard StartWizard();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool CreateCalculationNoteRtf([In][MarshalAs(UnmanagedType.BStr)] string _fileName);
	}
}
