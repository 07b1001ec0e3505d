// The common library's module storage on host elements (REX.Common.Revit.Storage), missing from its
// sources: an object's data kept on an element as strings (OnSaveToString / OnLoadFromString of the
// subclass), in an entity whose schema id comes from the module's project id (its name for
// REXExtensionNameContext.ContextProject); the element's list of modules and the module's storage header
// name the data, so the module is found on the element (GetExtensionsIdFromElement, dynamic updates).
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace REX.Common.Revit.Storage
{
    public partial class REXStorage
    {
        public virtual bool OnSaveToString(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            return false;
        }

        public virtual bool OnLoadFromString(ref string[] Strings, REXSystem.DataOperationType OperationType)
        {
            return false;
        }

        /// <summary>The module's id: its project name when that is a GUID, else a GUID made from its name.</summary>
        private string ModuleId()
        {
            if (GetExtensionName == null) return null;
            if (Guid.TryParse(GetExtensionName(REXExtensionNameContext.ContextProject), out Guid id)) return id.ToString();
            string name = GetExtensionName(REXExtensionNameContext.Name);
            if (string.IsNullOrEmpty(name)) return null;
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name))).ToString();
        }

        /// <summary>
        /// Saves the object's data on the element; with Overwrite false, data of the module already on the
        /// element is kept and false returned.
        /// </summary>
        public bool SaveToHost(Element Element, REXSystem.DataOperationType OperationType, bool Overwrite)
        {
            string id = ModuleId();
            if (Element == null || id == null) return false;
            REXStorageData data = new REXStorageData(id);
            if (!Overwrite && new REXStorageData(id).Load(Element)) return false;
            string[] strings = null;
            if (!OnSaveToString(ref strings, OperationType) || strings == null) return false;
            data.Data = new List<string>(strings);
            if (!data.Save(Element)) return false;

            string name = GetExtensionName(REXExtensionNameContext.Name);
            using (REXStorageExtensions list = new REXStorageExtensions(Element) { ReadOnly = false })
                list.Extensions[name] = id;
            using (REXStorageExtensionHeader header = new REXStorageExtensionHeader(Element, id, false, true) { ReadOnly = false })
            {
                header.Name = name;
                header.Guid = id;
                header.DataSerialized = true;
            }
            return true;
        }

        /// <summary>Loads the object's data from the element; false when the element has none of this module.</summary>
        public bool LoadFromHost(Element Element, REXSystem.DataOperationType OperationType)
        {
            string id = ModuleId();
            if (Element == null || id == null) return false;
            REXStorageData data = new REXStorageData(id);
            if (!data.Load(Element) || data.Data == null) return false;
            string[] strings = new List<string>(data.Data).ToArray();
            return OnLoadFromString(ref strings, OperationType);
        }

        /// <summary>Removes the module's data, header and list entry from the element; false when it had no data.</summary>
        public bool RemoveFromHost(Element Element)
        {
            string id = ModuleId();
            if (Element == null || id == null) return false;
            REXStorageData data = new REXStorageData(id);
            if (!data.Load(Element)) return false;
            data.Remove(Element);
            new REXStorageExtensionHeader(Element, id, true);
            using (REXStorageExtensions list = new REXStorageExtensions(Element) { ReadOnly = false })
                list.Extensions.Remove(GetExtensionName(REXExtensionNameContext.Name));
            return true;
        }
    }

    /// <summary>A module's data on an element: its strings, in a schema of the module's own id.</summary>
    [REXSchemaAttribute("", "REXStorageData")]
    public class REXStorageData : REXSchemaClass
    {
        public REXStorageData() { Data = new List<string>(); }

        public REXStorageData(string moduleId) : this()
        {
            schemaID = REXGuid.SetDataToGuid(new Guid(moduleId), 1L, 0L, 0L, 1L);
        }

        [REXSchemaPropertyAttribute(typeof(string))]
        public IList<string> Data { get; set; }
    }
}
