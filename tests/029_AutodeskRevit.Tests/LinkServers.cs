/*
 * An external application registers two servers with the host's external services on startup. The
 * type server describes and versions external data links, and the manager server lists those links
 * as rows and runs commands on them. The manager finds links through ExternalDataTypeManager using
 * the type server's Id and turns each one into an extensible-storage Entity whose id field holds
 * the element id; OnCommand reads that id back to reload or remove the link. The Version property
 * decides status: "2" is Ok and anything else is OutOfDate, and GetLatestVersion returns a copy
 * set to "2".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace AutodeskRevit.Tests
{
    /// <summary>
    /// The add-in the tests load into the host: on start it registers an external data type server
    /// (links whose Version property 1 is out of date, 2 the latest) and a data manager server whose
    /// rows are those links and whose commands add, reload and remove them through the public API.
    /// </summary>
    public class LinkApplication : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            // Each server goes to the built-in service whose id its own GetServiceId returns.
            ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataTypeService).AddServer(new LinkTypeServer());
            ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataManagerService).AddServer(new LinkManagerServer());
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application) => Result.Succeeded;
    }

    /// <summary>
    /// This is the shared base: the vendor is fixed and the description repeats the name, so
    /// subclasses supply only their ids and name.
    /// </summary>
    public abstract class TestServer : IExternalServer
    {
        public abstract Guid GetServerId();
        public abstract ExternalServiceId GetServiceId();
        public abstract string GetName();
        public string GetVendorId() => "TEST";
        public string GetDescription() => GetName();
    }

    public class LinkTypeServer : TestServer, IExternalDataTypeServer
    {
        /// <summary>
        /// Links in a model name this id as their server, and the manager looks links up by it.
        /// </summary>
        public static readonly Guid Id = new Guid("6f1c2a9e-5b7d-4c11-9a0e-3d2f8b4e7a01");
        public override Guid GetServerId() => Id;
        public override ExternalServiceId GetServiceId() => ExternalServices.BuiltInExternalServices.ExternalDataTypeService;
        public override string GetName() => "Link server";

        /// <summary>
        /// KeyName is the key into each instance's properties, and DisplayName is the label shown
        /// beside it, as in "ModelName (Model)".
        /// </summary>
        public IList<ExternalDataPropertyInfo> GetTypePropertiesNames() => new List<ExternalDataPropertyInfo>
        {
            new ExternalDataPropertyInfo { KeyName = "ModelName", DisplayName = "Model" },
            new ExternalDataPropertyInfo { KeyName = "Version", DisplayName = "Version" },
        };

        /// <summary>
        /// Each call makes a new link with a new guid that is already at Version 2, so it is listed
        /// as Ok.
        /// </summary>
        public ExternalDataInstance AddData(Document doc)
        {
            ExternalDataInstance data = new ExternalDataInstance(Guid.NewGuid(), Id, new Dictionary<string, string> { ["ModelName"] = "B", ["Version"] = "2" });
            data.DataSource = "urn:b";
            data.DisplayName = "Model B";
            return data;
        }

        /// <summary>
        /// Only the exact string "2" counts as Ok, so "1", "3" or "02" are all OutOfDate.
        /// </summary>
        public ExternalDataInstanceStatus GetStatus(ExternalDataInstance data) =>
            data.GetPropertiesInformation()["Version"] == "2" ? ExternalDataInstanceStatus.Ok : ExternalDataInstanceStatus.OutOfDate;

        public ExternalDataInstance GetLatestVersion(ExternalDataInstance data)
        {
            // The old properties are copied first and then Version is overwritten, so the rest are
            // kept; for example, ModelName=A;Version=1 becomes ModelName=A;Version=2.
            Dictionary<string, string> properties = new Dictionary<string, string>(data.GetPropertiesInformation()) { ["Version"] = "2" };
            // The copy keeps the input's instance id, uses this server's Id, and takes the source
            // and display name from the input.
            ExternalDataInstance latest = new ExternalDataInstance(data.Id, Id, properties);
            latest.DataSource = data.DataSource;
            latest.DisplayName = data.DisplayName;
            return latest;
        }

        /// <summary>
        /// This prints the link's element id, which the reload test looks for.
        /// </summary>
        public void UpdateToLatestVersion(Document doc, ElementId handleId, ExternalDataInstance data) => Console.WriteLine("[Test] updated " + handleId);
        public void DataRemoved(Document doc, ExternalDataInstance data) => Console.WriteLine("[Test] removed " + data.DisplayName);
        public void RequestUpdateToLatestVersion(Document doc, ElementId handleId, ExternalDataInstance data) { }
        /// <summary>
        /// This member and the ones after it return empty or neutral results: nothing drawn, no
        /// outline, no picked objects, no overrides and no parameters.
        /// </summary>
        public void Draw(Document doc, View view, DisplayStyle displayStyle, ExternalDataInstance data, ElementId elementlInstanceId) { }
        public Outline GetOutline(Document doc, View view, ExternalDataInstance data) => null;
        public IList<int> PickPoint(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int xCoord, int yCoord, double pickEps) => new List<int>();
        public IList<int> PickBox(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int xCoordMin, int yCoordMin, int xCoordMax, int yCoordMax) => new List<int>();
        public bool OverrideGraphicsColor(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds, Color color) => false;
        public IList<ExternalDataPropertyInfo> GetAllParameters(ExternalDataInstance data) => GetTypePropertiesNames();
        public bool ResetGraphicsColorOverride(Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds) => false;
        public bool Selected(bool selected, Document doc, ExternalDataInstance data, ElementId elementInstanceId, IList<int> objectIds) => false;
        public bool Preselected(bool preselected, Document doc, View view, ExternalDataInstance data, ElementId elementInstanceId, int objectId) => false;
        public IList<ExternalDataPropertyInfo> GetObjectParameters(ExternalDataInstance data, int objectKey) => new List<ExternalDataPropertyInfo>();
        public string GetParameterValue(ExternalDataInstance data, int objectKey, string paramCategory, string paramInternalName) => "";
        public string GetExternalObjectId(ExternalDataInstance data, int objectKey) => "";
        public string GetExternalObjectOriginalId(ExternalDataInstance data, int objectKey) => "";
        /// <summary>
        /// It returns -1 because this server exposes no objects, so no external id maps to a key.
        /// </summary>
        public int GetObjectKey(ExternalDataInstance data, string externalObjectId) => -1;
    }

    public class LinkManagerServer : TestServer, IExternalDataManagerServer
    {
        /// <summary>
        /// This guid identifies the row schema; RowSchema looks it up before building, so one
        /// schema is reused for every row.
        /// </summary>
        static readonly Guid RowSchemaId = new Guid("0b7e2d4c-8a3f-4e6d-b1c9-5f2a7e9d3c02");
        public override Guid GetServerId() => new Guid("2c9d4e1f-7a3b-4f5e-8d6c-1b0a9e8f7d03");
        public override ExternalServiceId GetServiceId() => ExternalServices.BuiltInExternalServices.ExternalDataManagerService;
        public override string GetName() => "Link manager";
        public string GetTitle() => "Links";
        public IDictionary<string, string> GetColumnsNames() => new Dictionary<string, string> { ["name"] = "Name", ["model"] = "Model" };
        /// <summary>
        /// The column keys match the schema's name and model fields; the id field is stored but
        /// never displayed.
        /// </summary>
        public IList<string> GetDisplayColumns() => new List<string> { "name", "model" };

        /// <summary>
        /// Add is not item based and runs without rows, while Reload and Remove are item based and
        /// act on the rows passed to OnCommand.
        /// </summary>
        public IList<ExternalDataManagerCommand> GetCommands() => new List<ExternalDataManagerCommand>
        {
            new ExternalDataManagerCommand { Name = "Add", ServerId = GetServerId(), ItemBased = false },
            new ExternalDataManagerCommand { Name = "Reload", ServerId = GetServerId(), ItemBased = true },
            new ExternalDataManagerCommand { Name = "Remove", ServerId = GetServerId(), ItemBased = true },
        };

        static Schema RowSchema()
        {
            // The schema is built only when Lookup finds nothing, so later calls get the schema
            // finished by the first call.
            Schema schema = Schema.Lookup(RowSchemaId);
            if (schema != null) return schema;
            SchemaBuilder builder = new SchemaBuilder(RowSchemaId).SetSchemaName("LinkRow");
            builder.AddSimpleField("id", typeof(int));
            builder.AddSimpleField("name", typeof(string));
            builder.AddSimpleField("model", typeof(string));
            return builder.Finish();
        }

        public IList<Entity> GetData(Document document)
        {
            List<Entity> rows = new List<Entity>();
            // There is one row for each link belonging to the type server.
            foreach (KeyValuePair<ElementId, ExternalDataInstance> pair in ExternalDataTypeManager.GetExternalDataInstances(document, LinkTypeServer.Id))
            {
                Entity row = new Entity(RowSchema());
                // The element id is stored as an int so that OnCommand can rebuild the ElementId
                // from the row.
                row.Set<int>("id", pair.Key.IntegerValue);
                row.Set<string>("name", pair.Value.DisplayName);
                // Every link needs a ModelName property, and both the model line and AddData set
                // one.
                row.Set<string>("model", pair.Value.GetPropertiesInformation()["ModelName"]);
                rows.Add(row);
            }
            return rows;
        }

        public void OnCommand(Document document, string commandName, IList<Entity> rows)
        {
            // Add ignores the rows, and the loop below does nothing for it because neither of the
            // loop's names matches.
            if (commandName == "Add")
                ExternalDataTypeManager.OnAddLink_Click(document, LinkTypeServer.Id);
            foreach (Entity row in rows)
            {
                // Each row's id field gives back the element id that GetData stored for the link.
                ElementId id = new ElementId(row.Get<int>("id"));
                if (commandName == "Reload") ExternalDataTypeManager.UpdateLinkToLatestVersion(document, id);
                if (commandName == "Remove") ExternalDataTypeManager.RemoveLink(document, id);
            }
        }

        public void OnCellDataChanged(Document document, Entity row, string column) { }
    }
}
