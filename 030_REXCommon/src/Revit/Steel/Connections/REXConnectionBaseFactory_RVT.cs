/*
 * Revit-side base for steel connection factories. It takes the active document, the current
 * selection and helper objects from Revit command data, then has subclasses build the connection
 * object and its Revit data. OnCreate and CreateConnectionOnSelection both fill the connection
 * from the selection and then set data parameters, while ReadConnectionFromSelection only reads
 * it. CreateConnection turns the connection's solids into a Revit family symbol by copying a
 * template family into a temporary folder and generating on that copy. Material lookups and
 * database loading go to the Revit data object, which must be initialized before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.API.Steel;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;
using REX.Common.Steel.Connections;
using REX.Foundation;

namespace REX.Common.Revit.Steel.Connections
{
    public abstract class
        REXConnectionBaseFactory_RVT<T_Data, T_RevitData, T_Connection, T_Extension> : REXConnectionBaseFactory<T_Data,
        T_Extension>
    {
        #region variables

        protected ICollection<ElementId> SelectedElements;
        protected Document ActiveDocument;
        protected ExternalCommandData CommandData;
        protected RexRevitConnectionAnalyzer ConnectionAnalyzer;

        /// <summary>
        /// Created once in the constructor and kept across Reset; Initialize and LoadDB refill it
        /// from the document.
        /// </summary>
        private REXRevitData _RevitData;
        protected REXRvtSteelConnection<T_Data, T_RevitData, T_Connection, T_Extension> _Connection;
        protected REXFamilyFactory FamilyFactory;

        #endregion

        #region abstract methods

        public abstract REXRvtSteelConnection<T_Data, T_RevitData, T_Connection, T_Extension> CreateConnectionObject();
        public abstract REXRevitData CreateRevitDataObject();
        public abstract void SetConnectionFromSelection(bool CreateNewIfNotExist);
        public abstract void SetDataParameters();
        public abstract string GetModuleDescription();
        public abstract string GetGenerationDescription();

        public T_RevitData RevitData
        {
            // The cast goes through object because the type parameter is unconstrained, so it
            // throws InvalidCastException if the Revit data object is not a T_RevitData.
            get { return (T_RevitData) (object) _RevitData; }
        }

        public T_Connection Connection
        {
            get { return (T_Connection) (object) _Connection; }
        }

        #endregion

        public REXConnectionBaseFactory_RVT(REXExtension Ext) : base(Ext)
        {
            // SetApplication runs before the two factory methods, so overrides of
            // CreateConnectionObject and CreateRevitDataObject can already use the document and
            // selection. Because they are virtual calls from a base constructor, they run before
            // any derived constructor body.
            SetApplication(Ext.Revit.CommandData());
            _Connection = CreateConnectionObject();
            _RevitData = CreateRevitDataObject();
        }

        public override void OnCreate()
        {
            try
            {
                // Skipped for the preferences run context or the API interface, and in those cases
                // no document data is read and no connection is built.
                if (ThisExtension.ExtensionContext.Control.StandardRunContext !=
                    REXExtensionContext.REXStandardRunContext.REXStandardRunPreferences && !IsAPIContext())
                {
                    _RevitData.Initialize();
                    SetConnectionFromSelection(true);
                    SetDataParameters();
                }
            }
            catch (ConnectionGenerationException e)
            {
                // A generation failure is shown to the user and recorded as an error entry. The
                // errors dialog is then switched off so it is not shown on top of the message box;
                // exceptions of other types propagate.
                System.Windows.MessageBox.Show(ThisExtension.GetWindowForParent(), e.Message, GetModuleDescription());
                ThisExtension.System.SystemBase.Errors.AddError("", "error", null);
                ThisExtension.ExtensionContext.Control.ShowErrorsDialog = false;
            }
        }

        public override void SetApplication(object app)
        {
            // Any other argument type is ignored and leaves the fields unchanged.
            if (app is ExternalCommandData)
            {
                CommandData = (ExternalCommandData) app;
                SelectedElements = CommandData.Application.ActiveUIDocument.Selection.GetElementIds();
                ActiveDocument = CommandData.Application.ActiveUIDocument.Document;
                ConnectionAnalyzer = new RexRevitConnectionAnalyzer(CommandData);
                FamilyFactory = new REXFamilyFactory(CommandData);
            }
        }

        /// <summary>
        /// Replaces the selection with ids taken from Element objects or from values
        /// Convert.ToInt32 accepts, such as 42 or "42". A value that cannot be converted, or an id
        /// with no element in the active document, is skipped silently. The id branch needs
        /// CommandData already set; otherwise the lookup fails inside the try and the item is
        /// dropped.
        /// </summary>
        public override void SetSelection(object[] selection, bool elements)
        {
            SelectedElements = new List<ElementId>();
            foreach (var o in selection)
            {
                var el = o as Element;
                if (el != null)
                {
                    SelectedElements.Add(el.Id);
                }
                else
                {
                    try
                    {
                        var id = new ElementId(Convert.ToInt32(o));
                        var element = CommandData.Application.ActiveUIDocument.Document.GetElement(id);
                        if (element != null)
                        {
                            SelectedElements.Add(element.Id);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Any exception from building the connection or setting parameters is swallowed and
        /// reported only as false.
        /// </summary>
        public override bool CreateConnectionOnSelection()
        {
            try
            {
                SetConnectionFromSelection(true);
                SetDataParameters();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same as CreateConnectionOnSelection but passes false for the creation flag and skips
        /// SetDataParameters; exceptions give false.
        /// </summary>
        public override bool ReadConnectionFromSelection()
        {
            try
            {
                SetConnectionFromSelection(false);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Only the connection object is rebuilt; the Revit data and the selection stay as they
        /// are.
        /// </summary>
        public override void Reset()
        {
            _Connection = CreateConnectionObject();
        }

        /// <summary>
        /// Rebuilds the document caches and then pushes databases to the data, with the
        /// non-regional pass first and the regional pass second.
        /// </summary>
        public override void LoadDB()
        {
            _RevitData.Initialize();
            _RevitData.SetDatabasesToData();
        }

        public override void LoadDB(EContentType type, string dbName)
        {
            _RevitData.LoadDB(type, dbName);
        }

        public override void ClearDB(EContentType type)
        {
            _RevitData.ClearDB(type);
        }

        #region common functions

        /// <summary>
        /// The element's GetMaterial(false) result is looked up among the steel materials, and
        /// GetMaterial(true) names the instance parameter to set. Nothing happens if the material
        /// is not found, and only the first parameter with that name is set.
        /// </summary>
        protected void SetMaterial(FamilyInstance fi, REXRvtConnectionElement<T_Data, T_RevitData, T_Connection, T_Extension> el)
        {
            var material = _RevitData.GetMaterial(el.GetMaterial(false));
            var parName = el.GetMaterial(true);
            if (material == null)
                return;
            foreach (Parameter par in fi.Parameters)
            {
                if (par.Definition.Name == parName)
                {
                    var elemI = new ElementId(material.Id.IntegerValue);
                    par.Set(elemI);
                    return;
                }
            }
        }

        protected void Step()
        {
            ThisExtension.System.SystemBase.Tools.Progress.Step();
        }

        /// <summary>
        /// Converts each point in place from interface to base length units.
        /// </summary>
        protected void Recalculate2Base(List<REXxyz> l)
        {
            foreach (var o in l)
            {
                o.x = ThisExtension.Units.Base(o.x, EUnitType.Length);
                o.y = ThisExtension.Units.Base(o.y, EUnitType.Length);
                o.z = ThisExtension.Units.Base(o.z, EUnitType.Length);
            }
        }

        /// <summary>
        /// Dedicated module folder for the running application's context name; CreateConnection
        /// expects REXConnection.rfa there.
        /// </summary>
        protected string GetConfigPath()
        {
            var env = new REXEnvironment(REXConst.ENG_DedicatedVersionName);
            return env.GetModulePath(REXEnvironment.PathType.DedicatedFolders, ThisExtension.ThisApplication.Context.Name);
        }

        protected FamilySymbol CreateConnection(string family, string type, bool progress)
        {
            // f is the interface-unit length of one base unit, and it is handed to every solid's
            // Recalculate before generation.
            double f = ThisExtension.Units.Interface(1, EUnitType.Length);
            var solids = _Connection.GetSolidList();

            var pr = ThisExtension.System.SystemBase.Tools.Progress;
            if (progress)
            {
                pr.Show(ThisExtension.GetForm());
                // The step count comes from the family factory, so the bar fills as its generation
                // events call Step.
                pr.Steps = FamilyFactory.GetStepsCount(solids);
                pr.Header = GetModuleDescription();
                pr.Text = GetGenerationDescription();
                FamilyFactory.EventGenerationStep += Step;
            }

            foreach (var d in solids)
            {
                d.Recalculate(f);
            }

            // A new GUID names the template copy so repeated generations do not collide on the
            // file name; File.Copy throws if the template is missing.
            var guid = Guid.NewGuid();
            var s = GetConfigPath() + "\\REXConnection.rfa";
            var tempFolder = FamilyFactory.getTempFolder(true);
            var newFName = tempFolder + "\\" + guid + ".rfa";

            File.Copy(s, newFName);

            // Generation works on the copy, leaving the template file untouched.
            var ret = FamilyFactory.GenerateConnectionFamily(solids, newFName, type, family);

            if (progress)
            {
                pr.Hide();
            }

            // A cleanup failure is ignored and the generated symbol is still returned.
            try
            {
                Directory.Delete(tempFolder, true);
            }
            catch
            {
            }

            return ret;
        }

        #endregion
    }
}
