/*
 * Four COM-backed classes for reports. A report item can create a view and return its page
 * template, a list returns items by index, an RTF element loads, saves and restores its content,
 * and a manager looks templates up by index and by name. RobotReportItemListClass.Get returns the
 * same RobotReportItem interface that RobotReportItemClass implements, so items taken from the
 * list are used through that interface. All methods are extern and run in the COM object named by
 * each class's Guid.
 */
#pragma warning disable 1591

namespace KernelOM
{    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0C0A1EF4-BAFE-4ADD-BBFE-AFA639738231")]
    public class RobotReportItemClass : IRobotReportItem, RobotReportItem
    {

        /// <summary>
        /// The view comes back as an IDispatch pointer typed as object, so its members are reached
        /// only by late binding, for example through dynamic, or after a cast to an interface the
        /// COM object supports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateView();
        
        /// <summary>
        /// Returns the template as a managed string converted from a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetPageTemplate();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E26F5AE4-5AD6-41E2-9FD3-9F03E89E0056")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotReportItemListClass : IRobotReportItemList, RobotReportItemList
    {

        /// <summary>
        /// _idx is passed straight to the COM list, and its base and valid range are not checked in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotReportItem Get([System.Runtime.InteropServices.InAttribute()] int _idx);
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("03A3732E-C104-4E55-9DD2-079CD9B18AB0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotReportStdElementRtfClass :  IRobotReportStdElementRtf, RobotReportStdElementRtf
    {

        /// <summary>
        /// The path is sent as a BSTR and the bool return carries the COM object's answer. A
        /// failing HRESULT still surfaces as a COMException, because the method is not marked
        /// PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect shows only when the element is
        /// read or saved afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaults();
        
        /// <summary>
        /// Unlike LoadFromFile, this method also needs an IRobotOutputFileFormat, so the caller
        /// must name a format along with the path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _fpath, [System.Runtime.InteropServices.InAttribute()] IRobotOutputFileFormat _format);
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3FC37D7E-36ED-4F73-9895-1521305FEA58")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotReportTemplateMngrClass :  IRobotReportTemplateMngr, RobotReportTemplateMngr
    {

        /// <summary>
        /// Maps an int index to a template name, while Find maps a name to an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string Get([System.Runtime.InteropServices.InAttribute()] int idx);
        
        /// <summary>
        /// Removes by name rather than by index, so a caller that holds only an index first gets
        /// the name from Get.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tmpl_name);
        
        /// <summary>
        /// Returns an int for the given template name. The value that marks a missing template is
        /// decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Find([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tmpl_name);
    }
}
