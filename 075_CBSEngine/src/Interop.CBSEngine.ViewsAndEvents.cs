/*
 * COM interop declarations for a native engine: creatable view classes and the dispatch event
 * interfaces and delegates that carry its callbacks. Each method is an extern stub that the
 * runtime forwards to the underlying COM object, called through IDispatch by the DispId on its
 * attribute. RobinViewClass is the one class linked to an event source: it names _IRobinViewEvents
 * so managed handlers can subscribe to ObjectShined. The delegates are hidden from COM and exist
 * only so managed code can attach handlers.
 */
namespace CBSEngine {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Security;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means no class interface is generated, so callers
    /// reach these members only through the implemented interfaces. The double null ends the list
    /// of source interface names, and here that list holds one entry.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("738AA22B-7A99-11E6-ADA6-2C27D7430252")]
    [ComSourceInterfacesAttribute("CBSEngine._IRobinViewEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class RobinViewClass : IRobinView, CBSEngine.RobinView, CBSEngine._IRobinViewEvents_Event {
        
        /// <summary>
        /// The DispId is the member number a late-bound caller sends, so changing it would call a
        /// different member of the COM object. InternalCall with extern means the runtime supplies
        /// the body.
        /// </summary>
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void VisibleObjectsSet(int Type, bool bResetExisting);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool VisibleObjectsCheck(int Type);
        
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int VisibleObjectsGet();
        
        /// <summary>
        /// SelectObject and SelectOneObject share the same parameters but use distinct DispIds 12
        /// and 16, so they are separate members on the COM side.
        /// </summary>
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SelectObject(int UniqueNumber, bool deselectExisting);
        
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool MakeScreenShot([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string path);
        
        [DispIdAttribute(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SelectOneObject(int UniqueNumber, bool deselectExisting);
        
        [DispIdAttribute(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GroupSelection();
        
        [DispIdAttribute(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void UngroupSelection();
        /// <summary>
        /// The handler receives one int; subscribing goes through the _IRobinViewEvents_Event
        /// interface that the class implements.
        /// </summary>
        public virtual extern event _IRobinViewEvents_ObjectShinedEventHandler ObjectShined;
    }

    /// <summary>
    /// A dispatch-only event interface: a sink implementing it is called through IDispatch, so only
    /// the DispId and parameter types matter to the caller.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("738AA21A-7A99-11E6-ADA6-2C27D7430252")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IGeoCalculationsEvents {
        
        /// <summary>
        /// The reserved argument is marshalled as a VARIANT. pCancelled is an out value, so the
        /// handler must assign it and the event source reads it after the call returns.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ProgressStep([InAttribute()] CBSEngine.IGeoCalculationsProgressType Type, [InAttribute()] int step, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object reserved, out bool pCancelled);
    }
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IGeoCalculationsEvents_ProgressStepEventHandler([InAttribute()] CBSEngine.IGeoCalculationsProgressType Type, [InAttribute()] int step, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object reserved, out bool pCancelled);

    /// <summary>
    /// Both methods take IGeoObjects collections as COM interface pointers, not as managed copies.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("738AA22E-7A99-11E6-ADA6-2C27D7430252")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class RobinViewDisplayClass : IRobinViewDisplay, CBSEngine.RobinViewDisplay {
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowObjectsCollection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CBSEngine.IGeoObjects collection, [InAttribute()] bool negative);
        
        /// <summary>
        /// Two separate collections are passed, one for objects and one for shadows.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowObjectsAndShadows([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CBSEngine.IGeoObjects Objects, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CBSEngine.IGeoObjects shadows);
    }

    [ComImportAttribute()]
    [GuidAttribute("738AA237-7A99-11E6-ADA6-2C27D7430252")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class RobinViewLoadsDisplayClass : IRobinViewLoadsDisplay, CBSEngine.RobinViewLoadsDisplay {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowAllNatures();
        
        /// <summary>
        /// The nature travels as an IGeoLoadNature value, and the subnature name as a BSTR.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowNature([InAttribute()] CBSEngine.IGeoLoadNature Nature, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string subnatureName);
    }

    [ComImportAttribute()]
    [GuidAttribute("738AA31C-7A99-11E6-ADA6-2C27D7430252")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class RobinViewResultsDisplayClass : IRobinViewResultsDisplay, CBSEngine.RobinViewResultsDisplay {
        
        /// <summary>
        /// Animate takes no arguments and returns nothing, so no result or failure reaches managed
        /// code through its signature.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Animate();
    }

    /// <summary>
    /// Five notifications, with DispIds 1 to 5; only SingleObjectAdded carries data, an int.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("738AA219-7A99-11E6-ADA6-2C27D7430252")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IRobinDocEvents {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnUpdateAll();
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SelectionModeEntered();
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SelectionChanged();
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SingleObjectAdded([InAttribute()] int Number);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ObjectListChanged();
    }
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinDocEvents_ObjectListChangedEventHandler();
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinDocEvents_OnUpdateAllEventHandler();
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinDocEvents_SelectionChangedEventHandler();
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinDocEvents_SelectionModeEnteredEventHandler();
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinDocEvents_SingleObjectAddedEventHandler([InAttribute()] int Number);

    /// <summary>
    /// The interface named in RobinViewClass's ComSourceInterfaces attribute, so its single member
    /// is what the ObjectShined event delivers.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("738AA218-7A99-11E6-ADA6-2C27D7430252")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IRobinViewEvents {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ObjectShined([InAttribute()] int Number);
    }
    
    /// <summary>
    /// Delegate declaration
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IRobinViewEvents_ObjectShinedEventHandler([InAttribute()] int Number);
}
