// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the interfaces that the
// engine components implement and that modules, the loader and the manager call.
using System;
using System.Collections.Generic;

namespace Autodesk.REX.Framework
{
    public delegate void REXErrorsEventHandler(object sender, REXErrorsEventArgs e);
    public delegate void REXProgressEventHandler(object sender, REXProgressEventArgs e);

    public partial class REXErrorsEventArgs : EventArgs
    {
        public string Name;
        public string Description;
        public object Tag;
    }

    public partial class REXProgressEventArgs : EventArgs
    {
        public IREXProgress Progress;
        public bool Break;
    }

    /// <summary>The system component (REX.Engine).</summary>
    public partial interface IREXSystem
    {
        REXContext Context { get; set; }
        IREXSystemModules Modules { get; }
        IREXSystemTools Tools { get; }
        IREXSystemResources Resources { get; }
        IREXSystemErrors Errors { get; }
    }

    public partial interface IREXSystemModules
    {
        REXLevel Level(string Name);
        void Help(string Name, long Context);
        void About(string Name);
    }

    public partial interface IREXSystemTools
    {
        IREXProgress Progress { get; }
        IREXProgressThread ProgressThread { get; }
        IREXProgress Prograss { get; }
        IREXProgress ProgressTask { get; }
    }

    public partial interface IREXSystemResources
    {
        string Text(string Name);
        object Image(string Name);
        object Icon(string Name);
        object ModuleIcon(string Name);
        object EngineIcon();
        bool IsExternalModule(string ModuleName);
    }

    public partial interface IREXSystemErrors
    {
        event REXErrorsEventHandler ErrorsEventHandler;
        void AddError(string Name, string Description, object Tag);
        void AddError(string Name, string Description, object Tag, REXErrorLevel Level);
        void Clear();
        void Close();
        void Show(bool Modal, object Parent);
        int Count { get; }
        bool Is { get; }
        string Caption { get; set; }
        string GetDescription(string Name);
        object GetTag(string Name);
    }

    public partial interface IREXSystemErrors2 : IREXSystemErrors
    {
        REXErrorContext Context { get; set; }
        string Information { get; set; }
    }

    public partial interface IREXSystemErrors3 : IREXSystemErrors2
    {
        void AddError(string Source, string Name, string Description, object Tag);
        void AddError(string Source, string Name, string Description, object Tag, REXErrorLevel Level);
        void Clear(string Source);
        bool IsError(string Source);
    }

    public partial interface IREXSystemErrors4 : IREXSystemErrors3
    {
        IREXSystemErrors3 CreateNewInstance();
        void RemoveError(string Name);
    }

    public partial interface IREXProgress
    {
        bool Visible { get; set; }
        void Show(object Parent);
        void Show(object Parent, int Steps);
        void Hide();
        int Steps { get; set; }
        int Position { get; set; }
        string Header { get; set; }
        string Text { get; set; }
        void Step();
        void Step(string Text);
        void Step(string Header, string Text);
        long Buttons { get; set; }
        event REXProgressEventHandler ProgressEventHandler;
    }

    public partial interface IREXProgress2 : IREXProgress
    {
        void SetButtonText(long Button, string Text);
    }

    public partial interface IREXProgressThread
    {
        event REXProgressEventHandler ProgressEventHandler;
        void Run();
    }

    /// <summary>The preferences component (REX.Preferences).</summary>
    public partial interface IREXPreferences
    {
        IREXSystem System { get; set; }
    }

    public partial interface IREXPreferences2 : IREXPreferences { }

    /// <summary>The manager component (REX.Manager).</summary>
    public partial interface IREXManager
    {
        REXResultType Run(REXContext context);
    }

    public partial interface IREXManager2 : IREXManager
    {
        List<IREXExtensionModule> Extensions(REXContext context);
    }

    /// <summary>One module the manager lists.</summary>
    public partial interface IREXExtensionModule
    {
        string Name { get; }
        string Description { get; }
        string FullDescription { get; }
        string CategoryName { get; }
        string CategoryDescription { get; }
        string ImageLargePath { get; }
        string ImagePath { get; }
        long ImageLarge { get; }
        long Image { get; }
        string ProductContextName { get; }
        string VersionName { get; }
        Version Version { get; }
        string FullPath { get; }
        bool IsExternal { get; }
        REXResultType Run(string Context);
    }

    /// <summary>The engine loader a host program calls.</summary>
    public partial interface IREXLoader
    {
        int Init(ref object root, long appHWND, string appName);
        int Run(string name, string context);
    }

    /// <summary>The licence service that the product's local common object gives.</summary>
    public partial interface IREXLicenseService
    {
        void Initialize();
        void UnInitialize();
        void Refresh();
        REXLevel Level(string feature);
        void About(int parent, string artwork, string trademarks, string language);
    }

    public partial interface IREXLocalCommon { }

    public partial interface IREXLocalCommon2 : IREXLocalCommon
    {
        IREXLicenseService LicenseService { get; }
    }
}
