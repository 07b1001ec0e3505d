/*
 * Holds a connection's material, module, report, weld and effort settings and writes them to, or
 * reads them from, a filer as named items. The constructor takes weld type, continuity and
 * thickness from static defaults, and the other values start empty or zero. Save writes version 2,
 * then each item under its key, then the effort list. Load reads the same keys and keeps the
 * current integer or double value wherever an item comes back null; it reads efforts only when the
 * stored version is above 1.
 */
using System.Collections.Generic;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;
using Autodesk.AdvanceSteel.StructuralAnalysis;

namespace Autodesk.SteelConnectionsDB
{
    internal class ConnectionSettings
    {
        internal ConnectionSettings()
        {
            BeamMaterial = string.Empty;
            PlateMaterial = string.Empty;
            ModuleName = string.Empty;
            ReportPath = string.Empty;
            // Saved and loaded under the "RvtParam_UseLoadCases" key rather than a key that
            // matches this property's name.
            UseDetailedTorsors = 0;
            WeldType = _weldType;
            WeldContinuous = _weldContinuous;
            CalculationStatus = 0;
            WeldThickness = _weldThickness;
            WeldLength = 0.0;
            Efforts = new List<Effort>();
        }

        internal string BeamMaterial { get; set; }

        internal string PlateMaterial { get; set; }

        internal string ModuleName { get; set; }

        internal string ReportPath { get; set; }

        internal int UseDetailedTorsors { get; set; }

        internal int WeldType { get; set; }

        internal int WeldContinuous { get; set; }

        internal int CalculationStatus { get; set; }

        internal double WeldThickness { get; set; }

        internal double WeldLength { get; set; }

        internal List<Effort> Efforts { get; set; }

        internal IFiler Save()
        {
            var filer = new Filer();

            // Load reads efforts only when the version is above 1, so any change to this number or
            // to the items written needs a matching change in Load.
            filer.WriteVersion(2);
            filer.WriteItem(BeamMaterial, "RvtParam_BeamMaterial");
            filer.WriteItem(PlateMaterial, "RvtParam_PlateMaterial");
            filer.WriteItem(ModuleName, "RvtParam_ModuleName");
            filer.WriteItem(ReportPath, "RvtParam_ReportPath");
            filer.WriteItem(UseDetailedTorsors, "RvtParam_UseLoadCases");
            filer.WriteItem(WeldType, "RvtParam_WeldType");
            filer.WriteItem(WeldContinuous, "RvtParam_WeldContinuous");
            filer.WriteItem(CalculationStatus, "RvtParam_CalculationStatus");
            filer.WriteItem(WeldThickness, "RvtParam_WeldThickness");
            filer.WriteItem(WeldLength, "RvtParam_WeldLength");
            // The efforts follow every keyed item, so Load reads them after the last scalar value.
            Efforts.WriteEfforts(ref filer);

            return filer;
        }

        internal void Load(IFiler filer)
        {
            // A null filer leaves every property at its current value.
            if (filer == null)
                return;

            try
            {
                var version = filer.ReadVersion();

                // String items are cast directly, so a null read sets the property to null instead
                // of keeping the empty-string default.
                BeamMaterial = (string)filer.ReadItem("RvtParam_BeamMaterial");
                PlateMaterial = (string)filer.ReadItem("RvtParam_PlateMaterial");
                ModuleName = (string)filer.ReadItem("RvtParam_ModuleName");
                ReportPath = (string)filer.ReadItem("RvtParam_ReportPath");
                object value = null;
                value = filer.ReadItem("RvtParam_UseLoadCases");
                // The null checks let data that lacks an item keep the constructor default. A
                // boxed value of a different type, such as a double here, makes the unboxing cast
                // throw, and the catch below takes it.
                if (value != null)
                    UseDetailedTorsors = (int)value;
                value = filer.ReadItem("RvtParam_WeldType");
                if(value != null)
                    WeldType = (int)value;
                value = filer.ReadItem("RvtParam_WeldContinuous");
                if(value != null)
                    WeldContinuous = (int)value;
                value = filer.ReadItem("RvtParam_CalculationStatus");
                if(value != null)
                    CalculationStatus = (int)value;
                value = filer.ReadItem("RvtParam_WeldThickness");
                if(value != null)
                    WeldThickness = (double)value;
                value = filer.ReadItem("RvtParam_WeldLength");
                if(value != null)
                    WeldLength = (double)value;
                // Version 1 data has no efforts, so the list stays as it was, which is empty after
                // construction.
                if (version > 1)
                    Efforts = filer.ReadEfforts();
            }
            catch (System.Exception ex)
            {
                // A read failure is reported through the assertion helper and swallowed.
                // Properties set before the failure keep their new values.
                SCAssert.Assert(false, ex);
            }
        }

        /// <summary>
        /// Static initializers run once for the type, so every instance starts from the same
        /// default weld values.
        /// </summary>
        private static int _weldType = AstorSettings.Instance.GetDefaultInt(800, "UpperSeam");
        private static int _weldContinuous = AstorSettings.Instance.GetDefaultInt(800, "Closed");
        private static double _weldThickness = AstorSettings.Instance.GetDefaultDouble(800, "Thickness");
    }
}
