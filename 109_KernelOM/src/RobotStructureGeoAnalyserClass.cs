/*
 * Exposes a COM object that takes bar and node geometry data. StartCollectInfo and StopCollectInfo
 * form a bracketing pair. DefineIntersection relates two bar numbers through a relationship enum,
 * Correct takes a selection string, and SetNodeSize and SetEdgeSize give a radius to a node or an
 * object number. Every call is forwarded through InternalCall, so any required order among these
 * calls is enforced only by the COM object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, ClassInterface(ClassInterfaceType.None), Guid("F2480C91-C24F-47E3-BED3-E512126E156E")]
        public class RobotStructureGeoAnalyserClass : IRobotStructureGeoAnalyser, RobotStructureGeoAnalyser
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
            public virtual extern void StartCollectInfo();
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743815)]
            public virtual extern void StopCollectInfo();
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
            public virtual extern void DefineIntersection([In] int _bar1, [In] int _bar2, [In] IRobotBarIntersectRelationship _intersect_rel);
            /// <summary>
            /// _bar_sel has a default, so Correct() may be called with no argument; the string
            /// crosses as a BSTR.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743817)]
            public virtual extern void Correct([In, MarshalAs(UnmanagedType.BStr)] string _bar_sel = "");
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
            public virtual extern void SetNodeSize([In] int _node_num, [In] double _radius);
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)]
            public virtual extern void SetEdgeSize([In] int _obj_num, [In] double _radius);
        }
}
