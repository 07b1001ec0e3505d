// The common library's module storage on host elements (REX.Common.Revit.Storage), missing from its
// sources: the list of modules that keep data on an element (name -> id of the module's data, whose
// header is REXStorageExtensionHeader), and the document's general storage of the dynamic update switches
// (one for all modules and one per module), kept on the project information element of the document
// (none given: of the application's open document).
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace REX.Common.Revit.Storage
{
    /// <summary>The modules with data on an element: module name -> id of its data. Saved on Dispose unless read-only.</summary>
    [REXSchemaAttribute("6f1d5b8e-2f0a-4c55-9a43-3c1a8f2e7b01", "REXStorageExtensions")]
    public class REXStorageExtensions : REXSchemaClass, IDisposable
    {
        private readonly bool remove;

        public REXStorageExtensions()
        {
            Extensions = new Dictionary<string, string>();
            ReadOnly = true;
        }

        public REXStorageExtensions(Element element, bool remove = false) : this()
        {
            this.element = element;
            this.remove = remove;
            if (element == null) return;
            if (remove) Remove(element);
            else Load(element);
        }

        public bool ReadOnly { get; set; }

        [REXSchemaPropertyAttribute(typeof(string), typeof(string))]
        public IDictionary<string, string> Extensions { get; set; }

        public void Dispose()
        {
            if (!ReadOnly && !remove && element != null) Save();
        }
    }

    /// <summary>The dynamic update switches of a document: one for all modules and one per module.</summary>
    [REXSchemaAttribute("6f1d5b8e-2f0a-4c55-9a43-3c1a8f2e7b02", "REXStorageGeneral")]
    public class REXStorageGeneral : REXSchemaClass
    {
        public REXStorageGeneral()
        {
            Modules = new Dictionary<string, bool>();
        }

        public Application App { get; private set; }

        /// <summary>Keeps the application; false without one.</summary>
        public bool Setup(Application App)
        {
            this.App = App;
            return App != null;
        }

        [REXSchemaPropertyAttribute]
        public bool GlobalDisabled { get; set; }

        [REXSchemaPropertyAttribute]
        public bool GlobalSet { get; set; }

        [REXSchemaPropertyAttribute(typeof(string), typeof(bool))]
        public IDictionary<string, bool> Modules { get; set; }

        /// <summary>The element the switches are kept on: the project information of the document (none given: the application's open document).</summary>
        private Element Holder(Document document)
        {
            if (document == null && App != null)
                foreach (Document open in App.Documents) { document = open; break; }
            return document == null ? null : new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_ProjectInformation).FirstElement();
        }

        private bool Read(Document document)
        {
            GlobalDisabled = false;
            GlobalSet = false;
            Modules = new Dictionary<string, bool>();
            Element info = Holder(document);
            return info != null && Load(info);
        }

        private void Write(Document document)
        {
            Element info = Holder(document);
            if (info != null) Save(info);
        }

        public bool IsGlobalDynamicUpdateEnabled(Document document, bool defaultValue)
        {
            if (!Read(document) || !GlobalSet) return defaultValue;
            return !GlobalDisabled;
        }

        public void EnableGlobalDynamicUpdate(bool enable, Document document)
        {
            Read(document);
            GlobalSet = true;
            GlobalDisabled = !enable;
            Write(document);
        }

        public bool IsGlobalDynamicUpdateEnabled(string extensionName, Document document, bool defaultValue)
        {
            if (!Read(document) || extensionName == null || !Modules.TryGetValue(extensionName, out bool enabled)) return defaultValue;
            return enabled;
        }

        public void EnableGlobalDynamicUpdate(string extensionName, bool enable, Document document)
        {
            if (extensionName == null) return;
            Read(document);
            Modules[extensionName] = enable;
            Write(document);
        }

        /// <summary>The per-module switches and the global one (true when never set).</summary>
        public Dictionary<string, bool> GetDynamicUpdateSettings(out bool enableDynamicUpdate, Document document)
        {
            Read(document);
            enableDynamicUpdate = !GlobalSet || !GlobalDisabled;
            return new Dictionary<string, bool>(Modules);
        }

        public void SetDynamicUpdateSettings(Dictionary<string, bool> extensionsSettings, bool enableDynamicUpdate, Document document)
        {
            Read(document);
            Modules = new Dictionary<string, bool>(extensionsSettings ?? new Dictionary<string, bool>());
            GlobalSet = true;
            GlobalDisabled = !enableDynamicUpdate;
            Write(document);
        }
    }
}
