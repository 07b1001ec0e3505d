// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the module application
// contract (IREXApplication), commands and events sent to it, and the loading of a module assembly.
using System;
using System.IO;
using System.Reflection;

namespace Autodesk.REX.Framework
{
    public partial class REXCommand
    {
        public REXCommandType Type;
        public object CommandObject;

        public REXCommand(REXCommandType type) { Type = type; }
        public REXCommand(REXCommandType type, object commandObject) { Type = type; CommandObject = commandObject; }
    }

    public partial class REXEvent
    {
        public REXEventType Type;
        public object EventObject;

        public REXEvent(REXEventType type, object eventObject) { Type = type; EventObject = eventObject; }
    }

    /// <summary>The class REX.&lt;Module&gt;.Application of a module assembly.</summary>
    public partial interface IREXApplication
    {
        bool Create(ref REXContext Context);
        bool Show();
        object Control();
        object Command(ref REXCommand Command);
        object Event(ref REXEvent Event);
        void Close();
    }

    public partial interface IREXApplication2 : IREXApplication { }

    /// <summary>Creates classes of assemblies by file and type name.</summary>
    public static partial class REXApplicationCaller
    {
        /// <summary>An instance of InstanceName from the assembly file, or null when either can't be had.</summary>
        public static object CreateAssemblyClass(string File, string InstanceName)
        {
            try
            {
                if (!System.IO.File.Exists(File) || string.IsNullOrEmpty(InstanceName)) return null;
                Assembly assembly = Assembly.LoadFrom(File);
                return assembly.CreateInstance(InstanceName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>One loaded module: its application object.</summary>
    public partial class REXApplicationInstance
    {
        public IREXApplication2 Extension { get; private set; }

        /// <summary>Loads the module assembly and creates its application class; false when it can't.</summary>
        public bool LoadExtension(string File, string ClassName)
        {
            object created = REXApplicationCaller.CreateAssemblyClass(File, ClassName);
            Extension = created as IREXApplication2;
            return Extension != null;
        }
    }
}
