// Stand-in for the host CAD program: what it asks of the servers that add-ins add to its external services.
//  - External resources: a model element whose category is a resource type (KeynoteTable, AssemblyCodeTable,
//    RevitLink, CADLink, IFCLink, Image, PointCloud, ...) references a resource of a server:
//      5 | KeynoteTable | Keynotes | | Server=<server guid>;Path=/some/keynotes.txt;PathType=Absolute |
//    Its parameters other than Server and Version are the reference information; Path is the saved path.
//    The host loads every such resource when it opens the model (automatic load) and again on the command
//    HOST_RELOAD_RESOURCES (explicit reload), asking the server named by the reference, then hands the loads
//    to the UI servers paired with that server (GetDBServerId). A loaded resource's version is kept in its
//    Version parameter. A loaded model link is opened from the local path the server's link operations give.
//  - Pressure drops: the command HOST_PRESSURE_DROP asks, for each element of category PipeFitting,
//    PipeAccessory, DuctFitting or DuctAccessory with a Server parameter, that server of the pipe or duct
//    fitting-and-accessory pressure drop service for the loss coefficient:
//      50 | PipeFitting | Elbow | | Server=<guid>;Part Type=Elbow;Diameter=1.5;Velocity Pressure=12 |
//    The fitting's entity of the server's schema is read from parameters named like the schema's fields
//    (all fields present: the fitting has the entity); Diameter gives the connectors (one value per
//    connector, separated by ','). The host writes Coefficient and Pressure Drop (coefficient x velocity
//    pressure) back, and applies the server's default entity to a fitting that has none.
//  - Entitlement: the command HOST_OPEN_CLOUD_MODEL asks the entitlement server for the cloud model
//    entitlements before opening a cloud model; without them the cloud model is not opened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Collaborate.Interface;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;

namespace Host
{
    public partial class Session
    {
        private static readonly string[] ReferenceKeys = { "Server", "Version" };

        /// <summary>The entries of the key-based tables loaded so far, by element id.</summary>
        internal readonly Dictionary<long, IList<KeyBasedTreeEntry>> LoadedEntries = new Dictionary<long, IList<KeyBasedTreeEntry>>();

        /// <summary>Runs a command of the host's own servers part; false when the name is none of them.</summary>
        private bool TryServerCommand(string name, out bool ok)
        {
            ok = true;
            switch (name)
            {
                case "HOST_RELOAD_RESOURCES": ok = LoadExternalResources(LoadOperationType.Explicit); return true;
                case "HOST_PRESSURE_DROP": ok = CalculatePressureDrops(); return true;
                case "HOST_OPEN_CLOUD_MODEL": ok = OpenCloudModel(); return true;
                default: return TryExternalDataCommand(name, out ok) || TryPathOfTravelCommand(name, out ok) || TryTranslationCommand(name, out ok)
                    || TryImportCommand(name, out ok) || TrySiteLinkCommand(name, out ok) || TryUIServiceCommand(name, out ok);
            }
        }

        /// <summary>Loads every external resource of the open model; false when one failed.</summary>
        public bool LoadExternalResources(LoadOperationType operation)
        {
            if (Document == null) return true;
            bool ok = true;
            ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalResourceService);
            Dictionary<Guid, List<ExternalResourceLoadData>> loads = new Dictionary<Guid, List<ExternalResourceLoadData>>();
            foreach (Element element in Document.AllElements.ToList())
            {
                ExternalResourceType type = ExternalResourceTypes.BuiltInExternalResourceTypes.FromName(element.Category.Name);
                if (type == null) continue;
                string where = "[Resource] " + type + " '" + element.Name + "' (" + element.Id + ")";
                Guid.TryParse(element.GetValue("Server") ?? "", out Guid serverId);
                IExternalResourceServer server = service.GetServer(serverId) as IExternalResourceServer;
                if (server == null || !server.SupportsExternalResourceType(type))
                {
                    Console.WriteLine(where + ": no server for it");
                    ok = false;
                    continue;
                }
                Dictionary<string, string> information = element.Values.Where(v => !ReferenceKeys.Contains(v.Key)).ToDictionary(v => v.Key, v => v.Value);
                string savedPath = element.GetValue("Path") ?? "";
                ExternalResourceReference reference = new ExternalResourceReference(serverId, information, element.GetValue("Version"), savedPath);
                reference.InSessionPath = server.GetInSessionPath(reference, savedPath);

                bool keyBased = type == ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable || type == ExternalResourceTypes.BuiltInExternalResourceTypes.AssemblyCodeTable;
                ExternalResourceLoadContent content = keyBased ? new KeyBasedTreeEntriesLoadContent() : (ExternalResourceLoadContent)new LinkLoadContent();
                ExternalResourceLoadContext context = new ExternalResourceLoadContext(operation);
                ExternalResourceLoadData data = new ExternalResourceLoadData(type, reference, context, content);
                if (operation == LoadOperationType.Explicit && LoadedEntries.ContainsKey(element.Id.Value)
                    && server.GetResourceVersionStatus(reference) == ResourceVersionStatus.Current)
                {
                    data.LoadStatus = ExternalResourceLoadStatus.ResourceAlreadyCurrent;
                    Console.WriteLine(where + ": already current");
                }
                else
                {
                    server.LoadResource(Guid.NewGuid(), type, reference, context, content);
                    data.LoadStatus = content.LoadStatus;
                    Console.WriteLine(where + " from " + server.GetName() + ": " + content.LoadStatus);
                    if (content.LoadStatus == ExternalResourceLoadStatus.Success)
                    {
                        element.Values["Version"] = content.Version;
                        if (content is KeyBasedTreeEntriesLoadContent entries)
                        {
                            LoadedEntries[element.Id.Value] = entries.Entries;
                            foreach (KeyBasedTreeEntry entry in entries.Entries)
                                Console.WriteLine("  " + entry.Key + " | " + entry.ParentKey + " | " + entry.Text);
                        }
                        else if (content is LinkLoadContent link)
                        {
                            Console.WriteLine("  link path " + ModelPathUtils.ConvertModelPathToUserVisiblePath(link.LinkDataPath));
                            if (type == ExternalResourceTypes.BuiltInExternalResourceTypes.RevitLink)
                            {
                                ExternalResourceServerExtensions extensions = new ExternalResourceServerExtensions();
                                server.GetTypeSpecificServerOperations(extensions);
                                IGetLocalPathForOpenCallback open = extensions.GetRevitLinkOperations().GetLocalPathForOpenCallback;
                                if (open != null) Console.WriteLine("  link opened from " + open.GetLocalPathForOpen(reference));
                            }
                        }
                    }
                    else ok = false;
                }
                if (!loads.ContainsKey(serverId)) loads[serverId] = new List<ExternalResourceLoadData>();
                loads[serverId].Add(data);
            }

            ExternalService uiService = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalResourceUIService);
            foreach (KeyValuePair<Guid, List<ExternalResourceLoadData>> pair in loads)
                foreach (IExternalResourceUIServer ui in uiService.Servers.OfType<IExternalResourceUIServer>().Where(s => s.GetDBServerId() == pair.Key))
                    ui.HandleLoadResourceResults(Document, pair.Value);
            return ok;
        }

        /// <summary>Asks the pressure drop servers of the fittings of the open model; false when one failed.</summary>
        public bool CalculatePressureDrops()
        {
            if (Document == null) return true;
            bool ok = true;
            foreach (Element fitting in Document.AllElements.ToList())
            {
                string category = fitting.Category.Name;
                bool pipe = category == "PipeFitting" || category == "PipeAccessory";
                if (!pipe && category != "DuctFitting" && category != "DuctAccessory") continue;
                if (!Guid.TryParse(fitting.GetValue("Server") ?? "", out Guid serverId)) continue;
                ExternalService service = ExternalServiceRegistry.GetService(pipe
                    ? ExternalServices.BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService
                    : ExternalServices.BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService);
                IExternalServer server = service.GetServer(serverId);
                string where = "[PressureDrop] " + category + " '" + fitting.Name + "' (" + fitting.Id + ")";
                if (server == null)
                {
                    Console.WriteLine(where + ": no server " + serverId);
                    ok = false;
                    continue;
                }

                double velocityPressure = Number(fitting.GetValue("Velocity Pressure"));
                List<double> diameters = (fitting.GetValue("Diameter") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToList();
                Schema schema = pipe ? ((IPipeFittingAndAccessoryPressureDropServer)server).GetDataSchema() : ((IDuctFittingAndAccessoryPressureDropServer)server).GetDataSchema();
                Entity entity = ReadEntity(fitting, schema);

                bool calculated;
                double coefficient;
                FittingAndAccessoryPressureDropData asked;
                if (pipe)
                {
                    IPipeFittingAndAccessoryPressureDropServer s = (IPipeFittingAndAccessoryPressureDropServer)server;
                    PipeFittingAndAccessoryPressureDropItem item = new PipeFittingAndAccessoryPressureDropItem(velocityPressure);
                    PipeFittingAndAccessoryPressureDropData data = new PipeFittingAndAccessoryPressureDropData((int)PressureDropCalculationType.Calculation,
                        new PipeFittingAndAccessoryData(fitting, entity, diameters), new List<PipeFittingAndAccessoryPressureDropItem> { item });
                    calculated = s.IsApplicable(data) && s.Calculate(data);
                    coefficient = item.Coefficient;
                    asked = data;
                }
                else
                {
                    IDuctFittingAndAccessoryPressureDropServer s = (IDuctFittingAndAccessoryPressureDropServer)server;
                    DuctFittingAndAccessoryPressureDropItem item = new DuctFittingAndAccessoryPressureDropItem(velocityPressure);
                    DuctFittingAndAccessoryPressureDropData data = new DuctFittingAndAccessoryPressureDropData((int)PressureDropCalculationType.Calculation,
                        new DuctFittingAndAccessoryData(fitting, entity, diameters), new List<DuctFittingAndAccessoryPressureDropItem> { item });
                    calculated = s.IsApplicable(data) && s.Calculate(data);
                    coefficient = item.Coefficient;
                    asked = data;
                }

                if (entity == null && asked.DefaultEntity != null && asked.DefaultEntity.IsValid())
                    foreach (Field field in asked.DefaultEntity.Schema.ListFields().Where(f => f.ValueType == typeof(string)))
                        fitting.Values[field.FieldName] = asked.DefaultEntity.Get<string>(field.FieldName);
                if (!calculated)
                {
                    Console.WriteLine(where + " by " + server.GetName() + ": not calculated");
                    ok = false;
                    continue;
                }
                fitting.Values["Coefficient"] = coefficient.ToString("R", CultureInfo.InvariantCulture);
                fitting.Values["Pressure Drop"] = (coefficient * velocityPressure).ToString("R", CultureInfo.InvariantCulture);
                Console.WriteLine(where + " by " + server.GetName() + ": coefficient " + fitting.Values["Coefficient"] + ", pressure drop " + fitting.Values["Pressure Drop"]);
            }
            return ok;
        }

        private static double Number(string text)
        {
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d);
            return d;
        }

        /// <summary>The fitting's entity of the schema: present when the fitting has a value for every string field.</summary>
        private static Entity ReadEntity(Element fitting, Schema schema)
        {
            if (schema == null) return null;
            IList<Field> fields = schema.ListFields();
            if (fields.Count == 0 || fields.Any(f => f.ValueType != typeof(string) || fitting.GetValue(f.FieldName) == null)) return null;
            Entity entity = new Entity(schema);
            foreach (Field field in fields) entity.Set(field.FieldName, fitting.GetValue(field.FieldName));
            return entity;
        }

        /// <summary>Opening a cloud model needs the cloud model entitlements, which the entitlement server is asked for.</summary>
        public bool OpenCloudModel()
        {
            ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.EntitlementExternalService);
            IEntitlementExternalServer server = service.Servers.OfType<IEntitlementExternalServer>().FirstOrDefault();
            if (server == null)
            {
                Console.WriteLine("[Entitlement] no entitlement server: the cloud model is not opened");
                return false;
            }
            bool cloud = server.HasCloudModelEntitlement(false);
            bool workshared = server.HasWorksharedCloudModelEntitlement(false);
            Console.WriteLine("[Entitlement] " + server.GetName() + ": cloud model " + (cloud ? "granted" : "refused") + ", workshared cloud model " + (workshared ? "granted" : "refused"));
            if (!cloud || !workshared)
            {
                Console.WriteLine("[Entitlement] the cloud model is not opened");
                return false;
            }
            Console.WriteLine("[Entitlement] the cloud model is opened");
            return true;
        }
    }
}
