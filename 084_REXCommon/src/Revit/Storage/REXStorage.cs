// The common library's module storage on host elements (REX.Common.Revit.Storage), missing from its
// sources: finds which modules keep data on an element, from the storage headers (REXStorageExtensionHeader)
// the modules save on it.
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using REX.Common.Parameters;

namespace REX.Common.Revit.Storage
{
    public partial class REXStorage
    {
        public Application App { get; private set; }
        public DelegateGetExtensionName GetExtensionName { get; private set; }

        /// <summary>Keeps the application and the naming delegate; false without an application.</summary>
        public bool Setup(Application App, DelegateGetExtensionName GetExtensionName)
        {
            this.App = App;
            this.GetExtensionName = GetExtensionName;
            return App != null;
        }

        /// <summary>
        /// The names of the modules with a storage header on the element, in the order the element holds them;
        /// the element is added to the hosts when it has any.
        /// </summary>
        public List<string> GetExtensionsIdFromElement(Element Element, ref List<Element> Hosts)
        {
            List<string> ids = new List<string>();
            if (Element == null) return ids;
            foreach (System.Guid schemaGuid in Element.GetEntitySchemaGuids())
            {
                Schema schema = Schema.Lookup(schemaGuid);
                if (schema == null || schema.SchemaName != "REXStorageExtensionHeader") continue;
                REXStorageExtensionHeader header = new REXStorageExtensionHeader();
                if (header.Load(Element, schemaGuid) && !string.IsNullOrEmpty(header.Name) && !ids.Contains(header.Name))
                    ids.Add(header.Name);
            }
            if (ids.Count > 0 && Hosts != null && !Hosts.Contains(Element)) Hosts.Add(Element);
            return ids;
        }
    }
}
