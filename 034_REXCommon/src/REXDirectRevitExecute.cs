/*
 * Runs a REX application from several Revit entry points: an updater callback, a document with an
 * element list, or a standard external command call. Every overload funnels into the
 * seven-argument Execute. That overload prepares a REXContext, loads the engine, creates and shows
 * the application held in AppRef, and maps the extension's result to a Revit Result. The document
 * overload also swaps the user's selection for the given elements during the run and restores it
 * afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using System.Runtime.Serialization;

namespace REX.Common
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction around the command, so any model
    /// changes must be made in transactions the application opens itself.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    public class REXDirectRevitExecute : IExternalCommand
    {
        /// <summary>
        /// Application that the runs create and show; it is set once in the constructor and shared
        /// by all Execute overloads.
        /// </summary>
        private REX.Common.REXApplication AppRef;

        public REXDirectRevitExecute(REXApplication application)
        {
            AppRef = application;
        }

        /// <summary>
        /// Updater entry: the UpdaterData reaches the application through the context objects under
        /// the key UpdaterData, with run context OperationUpdate and an empty element set.
        /// </summary>
        public Result Execute(UpdaterData updaterData)
        {
            Autodesk.Revit.DB.Document d = updaterData.GetDocument();

            // The object is created without running a constructor, and only Application is filled
            // in.
            Autodesk.Revit.UI.ExternalCommandData commandData = (Autodesk.Revit.UI.ExternalCommandData)FormatterServices.GetUninitializedObject(typeof(Autodesk.Revit.UI.ExternalCommandData));
            Autodesk.Revit.UI.UIApplication application = new Autodesk.Revit.UI.UIApplication(d.Application);
            commandData.Application = application;

            string message = "";
            Dictionary<string, object> objects = new Dictionary<string, object>();
            objects.Add("UpdaterData", updaterData);

            return Execute(commandData, ref message, new ElementSet(), REXMode.Default, REXControlMode.Default, "OperationUpdate", objects); 
        }

        public Result Execute(Document doc, string runContext, List<Element> elements)
        {
            return Execute(doc, REXMode.Default, REXControlMode.Default, runContext, elements);
        }

        /// <summary>
        /// Elements reach the application only through the document selection, since the ElementSet
        /// passed on is empty. For example, with one wall selected and elements holding two beams,
        /// the beams are selected during the run and the wall is reselected afterwards. When
        /// elements is null the current selection stays in place for the run.
        /// </summary>
        public Result Execute(Document doc, REXMode mode, REXControlMode controlMode, string runContext, List<Element> elements)
        {
            Autodesk.Revit.UI.ExternalCommandData commandData = (Autodesk.Revit.UI.ExternalCommandData)FormatterServices.GetUninitializedObject(typeof(Autodesk.Revit.UI.ExternalCommandData));
            Autodesk.Revit.UI.UIApplication application = new Autodesk.Revit.UI.UIApplication(doc.Application);
            commandData.Application = application;

            string message = "";
            Autodesk.Revit.DB.ElementSet elementSet = new Autodesk.Revit.DB.ElementSet();

            //Conserva gli elementi attualmente selezionati
            List<Element> selElems = new List<Element>();
            Autodesk.Revit.UI.UIDocument document = new Autodesk.Revit.UI.UIDocument(doc);
            // Selected ids that no longer resolve to an element are dropped, so they are not
            // reselected later.
            foreach (ElementId elemId in document.Selection.GetElementIds())
            {
                Element elem = document.Document.GetElement(elemId);
                if (elem != null)
                {
                    selElems.Add(elem);
                }
            }

            List<ElementId> elemIds = new List<ElementId>();
            if (elements != null)
            {
                elements.ForEach(o => elemIds.Add(o.Id));

                document.Selection.SetElementIds(elemIds);
            }

            Result result = Execute(commandData, ref message, elementSet, mode, controlMode, runContext, null);

            // Ripristina gli eventuali elementi selezionati
            elemIds.Clear();
            // The inner Execute turns exceptions into Failed, so this restore is reached even when
            // the run fails.
            selElems.ForEach(o => elemIds.Add(o.Id));
            document.Selection.SetElementIds(elemIds);

            return result;
        }

        public Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Execute(commandData, ref message, elements, REXMode.Default, REXControlMode.Default, "", null);
        }

        /// <summary>
        /// Returns Succeeded for Completed or Resolved, Cancelled for UserCancelled, and Failed for
        /// any other result or any exception, whose message is copied into message.
        /// </summary>
        public Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements, REXMode mode, REXControlMode controlMode, string runContext, Dictionary<string, object> objects)
        {
            try
            {
                REXContext context = new REXContext();

                // Preset Context.
                context.Control.Mode = mode;
                context.Control.ControlMode = controlMode;
                REXDirectRevitAccess remoteAccess = new REXDirectRevitAccess();
                // Every argument is passed by ref, so commandData, message, elements and context
                // may all be replaced before they are used below.
                remoteAccess.PresetContext(ref commandData, ref message, ref elements, ref context);
                if (objects != null)
                {
                    foreach (string key in objects.Keys)
                    {
                        context.Product.Objects.Add(key, objects[key]);
                    }
                }

                // Parent stays null unless the loaded engine supplies a REX_Parent handle.
                context.Control.Parent = null;

                // Includes Run Context if it's passed.
                if (!string.IsNullOrEmpty(runContext))
                {
                    REXController.SetRunContext(ref context, runContext);

                    // The ContainsKey check keeps a repeated run from adding REX_RunContext twice;
                    // the newest value overwrites the old one.
                    if (context.Extension.References.ContainsKey("REX_RunContext"))
                    {
                        context.Extension.References["REX_RunContext"] = runContext;
                    }
                    else
                    {
                        context.Extension.References.Add("REX_RunContext", runContext);
                    }
                }

                REXEnvironment environment = new REXEnvironment(REXConst.ENG_DedicatedVersionName);

                if (environment.LoadEngine(ref context))
                {
                    object parentHandle;
                    // The REX_Parent reference must hold a boxed IntPtr window handle for the cast
                    // to succeed.
                    if (context.Control.References.TryGetValue("REX_Parent", out parentHandle))
                    {
                        context.Control.Parent = new HWnd((IntPtr)parentHandle);
                    }

                    // Create and Show APP.
                    if (AppRef.Create(ref context))
                    {
                        AppRef.Show();
                    }
                }

                if (context.Extension.Result == REXResultType.Completed || context.Extension.Result == REXResultType.Resolved)
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                else if (context.Extension.Result == REXResultType.UserCancelled)
                {
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                else
                {
                    return Autodesk.Revit.UI.Result.Failed;
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
        }
    }
}
