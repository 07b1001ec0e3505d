/*
 * Declares the COM dual interface for another set of member parameters on a native object. It uses
 * the same access pattern as the EC3 interface: every property get and set is an InternalCall that
 * the runtime routes to the object identified by the Guid below.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
   [ComImport, Guid("4F5F7ED8-A290-4F4F-9A43-9CC21142BA0E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
   public interface IRDimMembParamsLRFD
   {
      /// <summary>
      /// DispIds restart at the same base as in the EC3 interface. DispIds are scoped to an
      /// interface, so reuse is allowed, but one id names different members in each: 1610743812 is
      /// BuckLenghtCoeffY here and LoadTypeY in EC3.
      /// </summary>
      [DispId(1610743808)]
      IRDimBuckDiagramLRFD BucklingDiagramY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] [param:In] set; }
      [DispId(1610743810)]
      IRDimBuckDiagramLRFD BucklingDiagramZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] [param:In] set; }
      [DispId(1610743812)]
      double BuckLenghtCoeffY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] [param:In] set; }
      [DispId(1610743814)]
      double BuckLenghtCoeffZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] [param:In] set; }
      /// <summary>
      /// LatBuck is a plain int rather than a named type, so the values it accepts are decided by
      /// the native implementation and are not checked by this interface.
      /// </summary>
      [DispId(1610743816)]
      int LatBuck { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] [param:In] set; }
      [DispId(1610743818)]
      IRDimLatBuckCoefDiagramLRFD LatBuckCoef_UppFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] [param:In] set; }
      [DispId(1610743820)]
      IRDimLatBuckCoefDiagramLRFD LatBuckCoef_LowFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] [param:In] set; }
      [DispId(1610743822)]
      double UserDefLatBuckCoef_UppFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] [param:In] set; }
      [DispId(1610743824)]
      double UserDefLatBuckCoef_LowFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] [param:In] set; }
      /// <summary>
      /// The Cb coefficient is exposed twice, as a diagram-typed property and as a plain double,
      /// and each is read and written independently.
      /// </summary>
      [DispId(1610743826)]
      IRDimLatBuckCbCoeffDiagramLRFD LatBuckCbCoeffDiagram { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] [param:In] set; }
      [DispId(1610743828)]
      double LatBuckCbCoeff { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] [param:In] set; }
      [DispId(1610743830)]
      double FactAnetto { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] [param:In] set; }
      /// <summary>
      /// TubeControl is int here but bool in EC3. Any int, including values other than 0 or 1, is
      /// marshalled unchanged to the native side.
      /// </summary>
      [DispId(1610743832)]
      int TubeControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] [param:In] set; }
   }
}
