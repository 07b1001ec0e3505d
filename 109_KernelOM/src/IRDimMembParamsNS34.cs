/*
 * Declares the COM dual interface for a third set of member parameters on a native object. Each
 * property get and set is an InternalCall that the runtime forwards to the object behind the Guid.
 * The property set overlaps with the EC3 and LRFD interfaces, but names, types and DispIds differ
 * from both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
   /// <summary>
   /// The attributes are listed in a different order than in the other two interfaces, which has no
   /// effect. What matters is that the Guid value matches the native interface.
   /// </summary>
   [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("6B190B7F-C445-4133-BEC2-680D4CB9696F")]
   public interface IRDimMembParamsNS34
   {
      [DispId(1610743808)]
      IRDimBuckDiagramNS34 BucklingDiagramY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] [param:In] set; }
      [DispId(1610743810)]
      IRDimBuckDiagramNS34 BucklingDiagramZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] [param:In] set; }
      [DispId(1610743812)]
      double BuckLenghtCoeffY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] [param:In] set; }
      [DispId(1610743814)]
      double BuckLenghtCoeffZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] [param:In] set; }
      [DispId(1610743816)]
      int LatBuck { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] [param:In] set; }
      /// <summary>
      /// LoadLevel has DispId 1610743818 here but 1610743816 in EC3. A late-bound caller must
      /// therefore look up ids for each interface rather than reuse them.
      /// </summary>
      [DispId(1610743818)]
      IRDimLoadLevelNS34 LoadLevel { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] [param:In] set; }
      [DispId(1610743820)]
      double LoadLevelValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] [param:In] set; }
      /// <summary>
      /// The lower flange is declared before the upper flange here, the reverse of the LRFD order.
      /// The same-named members therefore sit in different vtable slots in the two interfaces.
      /// </summary>
      [DispId(1610743822)]
      IRDimLatBuckCoefDiagramNS34 LatBuckCoef_LowFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] [param:In] set; }
      [DispId(1610743824)]
      IRDimLatBuckCoefDiagramNS34 LatBuckCoef_UppFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] [param:In] set; }
      [DispId(1610743826)]
      double UserDefLatBuckCoef_LowFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] [param:In] set; }
      [DispId(1610743828)]
      double UserDefLatBuckCoef_UppFlan { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] [param:In] set; }
      [DispId(1610743830)]
      IRDimLoadTypeNS34 LoadTypeY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] [param:In] set; }
      [DispId(1610743832)]
      IRDimLoadTypeNS34 LoadTypeZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] [param:In] set; }
      [DispId(1610743834)]
      double TensAreaNetGros { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743834)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743834)] [param:In] set; }
      /// <summary>
      /// TubeControl is int, as in LRFD, and not bool as in EC3.
      /// </summary>
      [DispId(1610743836)]
      int TubeControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743836)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743836)] [param:In] set; }
      /// <summary>
      /// MatCoeffGammaM1 and MatCoeffGammaM2 are int here, whereas EC3's MaterCoeffGamma0 and
      /// MaterCoeffGamma1 are double. A fractional value cannot pass through this interface, and
      /// assigning a double needs an explicit cast, which truncates toward zero (1.05 becomes 1).
      /// </summary>
      [DispId(1610743838)]
      int MatCoeffGammaM1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743838)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743838)] [param:In] set; }
      [DispId(1610743840)]
      int MatCoeffGammaM2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743840)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743840)] [param:In] set; }
   }
}
