// Stand-in for the engine's host integration (Dynamo.Applications.DynamoRevitApp, DynamoRevit,
// DynamoRevitCommandData; Dynamo.Nodes.ElementSelection): the add-in application keeps the host's UI
// application; the command starts (or, with "dynModelShutDown", restarts) the engine's model, headless
// unless "dynShowUI" is "true". The model's samples folder is "samples" beside this assembly, trusted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using CoreNodeModels;
using Dynamo.Configuration;
using Dynamo.Models;
using Dynamo.ViewModels;

namespace Dynamo.Applications
{
    public class DynamoRevitApp : IExternalApplication
    {
        public static UIControlledApplication UIControlledApplication { get; private set; }

        /// <summary>
        /// Startup only keeps the application in this stub and adds no ribbon entry, unlike
        /// Dynamo's Revit add-in, which creates its ribbon button during startup.
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            UIControlledApplication = application;
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            DynamoRevit.RevitDynamoModel?.ShutDown();
            return Result.Succeeded;
        }
    }

    public class DynamoRevitCommandData
    {
        public UIApplication Application { get; set; }
        public IDictionary<string, string> JournalData { get; set; }
    }

    public class DynamoRevit
    {
        public static DynamoModel RevitDynamoModel { get; private set; }
        public static DynamoViewModel RevitDynamoViewModel { get; private set; }
        internal static UIApplication HostApplication { get; private set; }

        public Result ExecuteCommand(DynamoRevitCommandData commandData)
        {
            IDictionary<string, string> journal = commandData?.JournalData ?? new Dictionary<string, string>();
            if (commandData?.Application == null) return Result.Failed;
            bool Flag(string key) => journal.TryGetValue(key, out string value) && string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);

            if (RevitDynamoModel != null && RevitDynamoModel.State != DynamoModel.DynamoModelState.NotStarted)
            {
                if (!Flag("dynModelShutDown")) return Result.Succeeded;
                RevitDynamoModel.ShutDown();
            }

            string samples = Path.Combine(Path.GetDirectoryName(typeof(DynamoRevit).Assembly.Location), "samples");
            var preferences = new PreferenceSettings();
            preferences.AddTrustedLocation(samples);
            RevitDynamoModel = new DynamoModel(new DynamoModel.StartConfiguration
            {
                IsHeadless = !Flag("dynShowUI"),
                Preferences = preferences,
                SamplesDirectory = samples,
                PreferenceFilePath = Path.Combine(Path.GetTempPath(), "DynamoRevit.Preferences.xml"),
            });
            // Only the model and its view model are built in this stub, so no window opens even
            // when dynShowUI is true, whereas Dynamo for Revit shows its main window in that case.
            RevitDynamoViewModel = new DynamoViewModel(RevitDynamoModel);
            HostApplication = commandData.Application;
            return Result.Succeeded;
        }
    }
}

namespace Dynamo.Nodes
{
    /// <summary>Picks the elements selected in the host's open model.</summary>
    public class ElementSelection<T> : SelectionBase<T, T> where T : Element
    {
        public IEnumerable<T> SelectionResults => Selection;

        protected override IEnumerable<T> SelectItems(object parameters)
        {
            UIDocument uiDocument = Dynamo.Applications.DynamoRevit.HostApplication?.ActiveUIDocument;
            if (uiDocument == null) return Enumerable.Empty<T>();
            return uiDocument.Selection.GetElementIds().Select(id => uiDocument.Document.GetElement(id)).OfType<T>().ToList();
        }

        protected override string GetIdentifier(T item) => item.Id.ToString();
    }
}
