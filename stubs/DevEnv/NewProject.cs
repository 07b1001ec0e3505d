// Stand-in for the development environment's new project: the project made from the template (its references,
// its files, its build properties) and the environment's UI state, with the automation objects (DTE, Project,
// VSProject and their collections) that the template's wizard is given to read and change them.
using System;
using System.Collections.Generic;
using System.IO;
using EnvDTE;
using VSLangProj;

namespace DevEnv
{
    /// <summary>
    /// The automation objects are built over the plain lists and dictionaries in these classes, so
    /// each change the wizard makes through them lands in those fields. In this stub they serve
    /// only a few members, and any other member throws NotSupportedException, unlike the
    /// environment's objects. ExecuteCommand and Activate do nothing, and Windows.Item knows one
    /// window key. ToolBoxItems.Add keeps only its first argument and returns null, where the
    /// environment returns the new item. ProjectItems.Item takes only a number, not a name, and
    /// Properties can only be enumerated. ProjectItem.Delete only drops the item from its list,
    /// whereas the environment also deletes the file.
    /// </summary>
    public class ReferenceData
    {
        public string Name;
        public string Path;
        public bool CopyLocal;
    }

    public class ItemData
    {
        public string FullPath;
        public bool IsLink;
        public List<ItemData> Items = new List<ItemData>();
    }

    public class NewProject
    {
        public string Name;
        public string FullName;
        public string TemplatePath;
        public List<ReferenceData> References = new List<ReferenceData>();
        public List<ItemData> Items = new List<ItemData>();
        public Dictionary<string, object> Properties = new Dictionary<string, object> { { "PostBuildEvent", "" } };
        /// <summary>The environment's SuppressUI, as the wizard last set it.</summary>
        public bool SuppressUI;
        /// <summary>The toolbox tabs and the names of their items.</summary>
        public Dictionary<string, List<string>> Toolbox = new Dictionary<string, List<string>>();

        /// <summary>The environment (DTE): UI suppression, the toolbox window, commands (none run here).</summary>
        public DTE Dte()
        {
            Window toolbox = Automation.Make<Window>(new Dictionary<string, Func<object[], object>> {
                { "get_Object", a => Automation.Make<ToolBox>(new Dictionary<string, Func<object[], object>> { { "get_ToolBoxTabs", b => ToolBoxTabs() } }) } });
            return Automation.Make<DTE>(new Dictionary<string, Func<object[], object>> {
                { "get_SuppressUI", a => SuppressUI },
                { "set_SuppressUI", a => SuppressUI = (bool)a[0] },
                { "get_Windows", a => Automation.Make<Windows>(new Dictionary<string, Func<object[], object>> {
                    { "Item", b => (string)b[0] == "{B1E99781-AB81-11D0-B683-00AA00A3EE26}" ? toolbox : throw new ArgumentException("No window " + b[0]) } }) },
                { "ExecuteCommand", a => null } });
        }

        private ToolBoxTabs ToolBoxTabs()
        {
            return Automation.Make<ToolBoxTabs>(new Dictionary<string, Func<object[], object>> {
                { "GetEnumerator", a => { List<ToolBoxTab> tabs = new List<ToolBoxTab>(); foreach (string name in Toolbox.Keys) tabs.Add(ToolBoxTab(name)); return tabs.GetEnumerator(); } },
                { "Add", a => { Toolbox[(string)a[0]] = new List<string>(); return ToolBoxTab((string)a[0]); } } });
        }

        private ToolBoxTab ToolBoxTab(string name)
        {
            ToolBoxItems items = Automation.Make<ToolBoxItems>(new Dictionary<string, Func<object[], object>> {
                { "GetEnumerator", a => Toolbox[name].ConvertAll(item => Automation.Make<ToolBoxItem>(new Dictionary<string, Func<object[], object>> { { "get_Name", b => item } })).GetEnumerator() },
                { "Add", a => { Toolbox[name].Add((string)a[0]); return null; } } });
            return Automation.Make<ToolBoxTab>(new Dictionary<string, Func<object[], object>> {
                { "get_Name", a => name }, { "Activate", a => null }, { "get_ToolBoxItems", a => items } });
        }

        /// <summary>The project (Project, with its VSProject as Object).</summary>
        public Project Project()
        {
            VSProject vsProject = Automation.Make<VSProject>(new Dictionary<string, Func<object[], object>> {
                { "get_TemplatePath", a => TemplatePath }, { "get_References", a => ReferencesObject() } });
            return Automation.Make<Project>(new Dictionary<string, Func<object[], object>> {
                { "get_Name", a => Name }, { "get_FullName", a => FullName },
                { "get_Object", a => vsProject },
                { "get_ProjectItems", a => ItemsObject(Items) },
                { "get_Properties", a => PropertiesObject(Properties) } });
        }

        private References ReferencesObject()
        {
            return Automation.Make<References>(new Dictionary<string, Func<object[], object>> {
                { "GetEnumerator", a => References.ConvertAll(ReferenceObject).GetEnumerator() },
                { "Add", a => { ReferenceData added = new ReferenceData { Name = Path.GetFileNameWithoutExtension((string)a[0]), Path = (string)a[0] }; References.Add(added); return ReferenceObject(added); } } });
        }

        private Reference ReferenceObject(ReferenceData reference)
        {
            return Automation.Make<Reference>(new Dictionary<string, Func<object[], object>> {
                { "get_Name", a => reference.Name }, { "get_Path", a => reference.Path },
                { "get_CopyLocal", a => reference.CopyLocal }, { "set_CopyLocal", a => reference.CopyLocal = (bool)a[0] },
                { "Remove", a => References.Remove(reference) } });
        }

        private ProjectItems ItemsObject(List<ItemData> items)
        {
            return Automation.Make<ProjectItems>(new Dictionary<string, Func<object[], object>> {
                { "get_Count", a => items.Count },
                { "Item", a => ItemObject(items, items[Convert.ToInt32(a[0]) - 1]) },
                { "AddFromFile", a => { ItemData added = new ItemData { FullPath = (string)a[0] }; items.Add(added); return ItemObject(items, added); } } });
        }

        private ProjectItem ItemObject(List<ItemData> parent, ItemData item)
        {
            return Automation.Make<ProjectItem>(new Dictionary<string, Func<object[], object>> {
                { "get_Properties", a => PropertiesObject(new Dictionary<string, object> { { "FullPath", item.FullPath }, { "IsLink", item.IsLink } }) },
                { "get_ProjectItems", a => ItemsObject(item.Items) },
                { "Delete", a => parent.Remove(item) } });
        }

        private Properties PropertiesObject(Dictionary<string, object> values)
        {
            return Automation.Make<Properties>(new Dictionary<string, Func<object[], object>> {
                { "GetEnumerator", a => new List<string>(values.Keys).ConvertAll(name => Automation.Make<Property>(new Dictionary<string, Func<object[], object>> {
                    { "get_Name", b => name }, { "get_Value", b => values[name] }, { "set_Value", b => values[name] = b[0] } })).GetEnumerator() } });
        }
    }
}
