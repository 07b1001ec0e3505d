/*
 * Declares a COM dual interface for reading and writing a set of member parameters held by a
 * native object. The runtime forwards each property get and set to that object, so nothing is
 * stored on the managed side. Callers get an instance by casting a COM object that implements the
 * Guid below. Properties can then be used in any order, since no call sequence is enforced here.
 * They can be reached early-bound through the vtable or late-bound through IDispatch by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
   /// <summary>
   /// The Guid is what a cast from a COM object is checked against, so it must stay identical to
   /// the native interface id. The dual and dispatchable flags let the same members be called
   /// through the vtable or through IDispatch.
   /// </summary>
   [ComImport, Guid("E1FCCA3F-58E7-4D3A-87A0-9BF408D36A97"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
   public interface IRDimMembParamsEC3
   {
      /// <summary>
      /// For a ComImport interface the vtable slots follow declaration order, getter then setter
      /// for each property. Inserting, removing or reordering members shifts every later slot and
      /// misroutes early-bound calls.
      /// </summary>
      [DispId(1610743808)]
      IRDimBuckDiagramEC3 BucklingDiagramY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)] [param:In] set; }
      [DispId(1610743810)]
      IRDimBuckDiagramEC3 BucklingDiagramZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)] [param:In] set; }
      /// <summary>
      /// LoadTypeY and LoadTypeZ follow the Y and Z buckling diagram pair above, one property per
      /// axis. Each has its own DispId, which advances by 2 from the previous member.
      /// </summary>
      [DispId(1610743812)]
      IRDimLoadTypeEC3 LoadTypeY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)] [param:In] set; }
      [DispId(1610743814)]
      IRDimLoadTypeEC3 LoadTypeZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)] [param:In] set; }
      [DispId(1610743816)]
      IRDimLoadLevelEC3 LoadLevel { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)] [param:In] set; }
      [DispId(1610743818)]
      double LoadLevelValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)] [param:In] set; }
      /// <summary>
      /// Flange settings come as two kinds of property, one typed IRDimLatBuckCoeffDiagramEC3 and
      /// one double with Value in its name. Each is a separate get and set on the native side, and
      /// this interface does not link them.
      /// </summary>
      [DispId(1610743820)]
      IRDimLatBuckCoeffDiagramEC3 LatCoeffLowerFlange { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)] [param:In] set; }
      [DispId(1610743822)]
      IRDimLatBuckCoeffDiagramEC3 LatCoeffUpperFlange { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)] [param:In] set; }
      [DispId(1610743824)]
      double LatCoeffLowerFlangeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743824)] [param:In] set; }
      [DispId(1610743826)]
      double LatCoeffUpperFlangeValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743826)] [param:In] set; }
      [DispId(1610743828)]
      IRDimLaterBuckTypeEC3 LatBuckType { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743828)] [param:In] set; }
      [DispId(1610743830)]
      double TensAreaNetGros { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743830)] [param:In] set; }
      [DispId(1610743832)]
      double YieldStrengthValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743832)] [param:In] set; }
      [DispId(1610743834)]
      double MaterCoeffGamma0 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743834)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743834)] [param:In] set; }
      [DispId(1610743836)]
      double MaterCoeffGamma1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743836)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743836)] [param:In] set; }
      /// <summary>
      /// TubeControl is bool here, while the same-named property in the LRFD and NS34 interfaces is
      /// int, so shared code cannot assign it the same way for all three.
      /// </summary>
      [DispId(1610743838)]
      bool TubeControl { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743838)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743838)] [param:In] set; }
      [DispId(1610743840)]
      double BuckLengthCoeffY { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743840)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743840)] [param:In] set; }
      [DispId(1610743842)]
      double BuckLengthCoeffZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743842)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743842)] [param:In] set; }
      [DispId(1610743844)]
      double RelLimitDeflUy { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743844)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743844)] [param:In] set; }
      [DispId(1610743846)]
      double RelLimitdeflUz { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743846)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743846)] [param:In] set; }
      [DispId(1610743848)]
      IRDimYieldStrengthTypeEC3 YieldStrengthType { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743848)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743848)] [param:In] set; }
      [DispId(1610743850)]
      bool HotRolledPipes { [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743850)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743850)] [param:In] set; }
   }
}
