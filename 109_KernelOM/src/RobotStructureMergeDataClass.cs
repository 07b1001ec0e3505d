/*
 * Exposes a creatable COM object, marked with TypeLibTypeFlags.FCanCreate, with two entry points
 * that each report their outcome as a bool: one takes a project type and the other a file path
 * passed as a BSTR.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
        [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("274EA117-8EBA-4F46-8EFF-5F894BADCDF4")]
        public class RobotStructureMergeDataClass : IRobotStructureMergeData, RobotStructureMergeData
        {
            // Methods
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743809)]
            public virtual extern bool CreateStructure([In] IRobotProjectType _type);
            /// <summary>
            /// The result is a plain bool, so a false return has to be checked by the caller rather
            /// than caught.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
            public virtual extern bool LoadStructure([In, MarshalAs(UnmanagedType.BStr)] string _rtd_fpath);
        }
}
