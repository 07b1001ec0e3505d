/*
 * Defines three attributes that mark extension code for the runtime: two go on an assembly and
 * carry a Type, and one goes on methods and carries command naming, flags and help data.
 * ExtensionApplicationAttribute names the entry-point type that ASNetModuleLoader.LoadModule
 * reads, constructs and initializes. The attributes only store constructor arguments and expose
 * them through read-only properties. Any value a constructor does not take stays null, or stays
 * the default CommandFlags value for Flags.
 */
using System;

namespace Autodesk.AdvanceSteel.Runtime
{
    /// <summary>
    /// May appear several times on one assembly, each instance naming one type through Type; it is
    /// not inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited=false, AllowMultiple=true)]
    public sealed class CommandClassAttribute: System.Attribute
    {
        private Type m_Type;

        public CommandClassAttribute(Type name) 
        {
            m_Type = name;
        }
        public Type Type
        {
            get 
            {
                return m_Type;
            }
        }
    }
    /// <summary>
    /// Repeatable on a method, so one method can carry several command entries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=true)]
    public sealed class CommandMethodAttribute : System.Attribute
    {
        private string m_GlobalName;
        private CommandFlags m_Flags;
        private string m_GroupName;
        private string m_LocalizedNameId;
        private string m_HelpTopic;
        private Type m_ContextMenuExtensionType;
        private string m_HelpFileName;

        /// <summary>
        /// The overloads differ only in which fields they fill; with this one, GroupName,
        /// LocalizedNameId, HelpTopic, HelpFileName and ContextMenuExtensionType stay null and
        /// Flags stays default(CommandFlags).
        /// </summary>
        public CommandMethodAttribute(string globalName)
        {
            m_GlobalName = globalName;
        }
        public CommandMethodAttribute(string globalName, CommandFlags flags)
        {
            m_GlobalName = globalName;
            m_Flags = flags;
        }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            m_GroupName = groupName;
            m_GlobalName = globalName;
            m_Flags = flags;
        }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            m_GroupName = groupName;
            m_GlobalName = globalName;
            m_LocalizedNameId = localizedNameId;
            m_Flags = flags;
        }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags, string helpTopic)
        {
            m_GroupName = groupName;
            m_GlobalName = globalName;
            m_LocalizedNameId = localizedNameId;
            m_Flags = flags;
            m_HelpTopic = helpTopic;
        }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags, Type contextMenuExtensionType)
        {
            m_GroupName = groupName;
            m_GlobalName = globalName;
            m_LocalizedNameId = localizedNameId;
            m_Flags = flags;
            m_ContextMenuExtensionType = contextMenuExtensionType;
        }
        /// <summary>
        /// Here helpFileName comes before helpTopic, so helpTopic is the last argument in both this
        /// overload and the five-argument one that takes a help topic.
        /// </summary>
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags, Type contextMenuExtensionType, string helpFileName, string helpTopic)
        {
            m_GroupName = groupName;
            m_GlobalName = globalName;
            m_LocalizedNameId = localizedNameId;
            m_Flags = flags;
            m_ContextMenuExtensionType = contextMenuExtensionType;
            m_HelpFileName = helpFileName;
            m_HelpTopic = helpTopic;
        }
        
        /// <summary>
        /// Null unless one of the two overloads taking contextMenuExtensionType was used.
        /// </summary>
        public Type ContextMenuExtensionType
        {
            get
            {
                return m_ContextMenuExtensionType;
            }
        }
        public CommandFlags Flags
        {
            get
            {
                return m_Flags;
            }
        }
        public string GlobalName
        {
            get
            {
                return m_GlobalName;
            }
        }
        public string GroupName
        {
            get
            {
                return m_GroupName;
            }
        }
        public string HelpFileName
        {
            get
            {
                return m_HelpFileName;
            }
        }
        public string HelpTopic
        {
            get
            {
                return m_HelpTopic;
            }
        }
        public string LocalizedNameId
        {
            get
            {
                return m_LocalizedNameId;
            }
        }
    }
    /// <summary>
    /// AllowMultiple is false, so an assembly holds at most one; LoadModule still treats zero as a
    /// failure.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited=false, AllowMultiple=false)]
    public sealed class ExtensionApplicationAttribute : System.Attribute
    {
        /// <summary>
        /// The type LoadModule constructs through its parameterless constructor and casts to
        /// IExtensionApplication.
        /// </summary>
        private Type m_EntryPointType;
        public ExtensionApplicationAttribute(Type entryPointType)
        {
            m_EntryPointType = entryPointType;
        }
        public Type Type
        {
            get
            {
                return m_EntryPointType;
            }
        }

    }
}
