// The common library's system object of a module (REX.Common), missing from its sources: the module's
// view of the engine (errors, tools, resources through SystemBase), its units, preferences and regional
// settings, and the saving/loading of the module's data and results (binary, as base64 strings or files).
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// The engine's system component as a module sees it: the errors are the engine's extended errors.
    /// </summary>
    public class REXSystemBase
    {
        private readonly IREXSystem SystemRef;

        public REXSystemBase(IREXSystem System)
        {
            SystemRef = System;
        }

        public IREXSystem Base { get { return SystemRef; } }
        public IREXSystemErrors4 Errors { get { return (IREXSystemErrors4)SystemRef.Errors; } }
        public IREXSystemTools Tools { get { return SystemRef.Tools; } }
        public IREXSystemResources Resources { get { return SystemRef.Resources; } }
        public IREXSystemModules Modules { get { return SystemRef.Modules; } }
    }

    /// <summary>The module's regional settings: the engine preferences' service and its dialog.</summary>
    public class REXRegionalSettings : REXExtensionObject
    {
        public REXRegionalSettings(REXExtension Ext) : base(Ext) { }

        public IREXRegionalSettings RegionalSettingsBase
        {
            get
            {
                IREXPreferences2 Preferences = ThisExtension.Context.Engine.Preferences as IREXPreferences2;
                return Preferences == null ? null : Preferences.RegionalSettings;
            }
        }

        public IREXRegionalSettingsForm Form
        {
            get { return RegionalSettingsBase == null ? null : RegionalSettingsBase.Form; }
        }
    }

    /// <summary>
    /// System object of a module.
    /// </summary>
    public class REXSystem : REXExtensionObject
    {
        public enum SystemMesageType { Validity }

        /// <summary>What a save or load takes: the data, the results or both; SerializationToBase64 is
        /// the form the host parameters store (both, as base64 text).</summary>
        public enum DataOperationType { All, Data, Results, SerializationToBase64 }

        private REXUnits UnitsRef;
        private REXPreferences PreferencesRef;
        private REXRegionalSettings RegionalSettingsRef;

        public REXSystem(REXExtension Ext) : base(Ext)
        {
            UnitsRef = new REXUnits(Ext);
            PreferencesRef = new REXPreferences(Ext);
            RegionalSettingsRef = new REXRegionalSettings(Ext);
            IREXPreferences Preferences = Ext.Context == null ? null : Ext.Context.Engine.Preferences;
            if (Preferences != null)
            {
                PreferencesRef.PreferencesBase = Preferences;
                UnitsRef.UnitsBase = Preferences.Units();
            }
        }

        public REXSystemBase SystemBase
        {
            get
            {
                IREXSystem System = ThisExtension.Context == null ? null : ThisExtension.Context.Engine.System;
                return System == null ? null : new REXSystemBase(System);
            }
        }

        public REXUnits Units { get { return UnitsRef; } }
        public REXPreferences Preferences { get { return PreferencesRef; } }
        public REXRegionalSettings RegionalSettings { get { return RegionalSettingsRef; } }

        /// <summary>The level the engine grants the module (free when the licence service refuses).</summary>
        public REXLevel Level
        {
            get { return SystemBase.Modules.Level(ThisExtension.Context.Extension.Name); }
        }

        /// <summary>The engine text for a system message ("" when the engine has none).</summary>
        public string SystemMessage(SystemMesageType Type)
        {
            string Text = SystemBase == null ? null : SystemBase.Resources.Text("REXSystemMessage" + Type.ToString());
            return Text ?? "";
        }

        /// <summary>The window caption: the module's description, else its name.</summary>
        public string GetCaption()
        {
            string Caption = ThisExtension.OnGetText("REX_ModuleDescription");
            if (string.IsNullOrEmpty(Caption))
            {
                object Description;
                if (ThisExtension.Context.Extension.References.TryGetValue("REX_ModuleDescription", out Description) && Description is string)
                    Caption = (string)Description;
            }
            if (string.IsNullOrEmpty(Caption)) Caption = ThisExtension.Context.Extension.Name;
            return Caption;
        }

        /// <summary>The caption followed by " - " and the additional text (the caption alone when it is empty).</summary>
        public string GetCaption(string AdditionalText)
        {
            if (string.IsNullOrEmpty(AdditionalText)) return GetCaption();
            return GetCaption() + " - " + AdditionalText;
        }

        public void About()
        {
            SystemBase.Modules.About(ThisExtension.Context.Extension.Name);
        }

        public void Help()
        {
            SystemBase.Modules.Help(ThisExtension.Context.Extension.Name, 0);
        }

        private IEnumerable<REXExtensionData> Parts(DataOperationType OperationType)
        {
            if (OperationType != DataOperationType.Results && ThisExtension.GetData() != null) yield return ThisExtension.GetData();
            if (OperationType != DataOperationType.Data && ThisExtension.GetResults() != null) yield return ThisExtension.GetResults();
        }

        /// <summary>Writes the data and/or results into one binary stream, each part in its data mode.</summary>
        public bool Save(BinaryWriter Writer, DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
        {
            bool Result = ThisExtension.OnDataSave();
            foreach (REXExtensionData Part in Parts(OperationType))
            {
                if (!Result) break;
                Part.Mode = DataModeSet;
                Result = Part.OnSave(ref Writer, OperationType, DataModeSet);
            }
            ThisExtension.OnDataSaved(Result);
            return Result;
        }

        /// <summary>Reads the data and/or results back from a binary stream written by Save.</summary>
        public bool Load(BinaryReader Reader, DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
        {
            bool Result = ThisExtension.OnDataLoad();
            try
            {
                foreach (REXExtensionData Part in Parts(OperationType))
                {
                    if (!Result) break;
                    Part.Mode = DataModeSet;
                    Result = Part.OnLoad(ref Reader, OperationType, DataModeSet);
                }
            }
            catch (EndOfStreamException)
            {
                Result = false;
            }
            ThisExtension.OnDataLoaded(Result);
            return Result;
        }

        public bool SaveToStringEx(ref string[] Strings, DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
        {
            BinaryWriter Writer = REXSerialization.CreateBinaryWriter();
            if (!Save(Writer, OperationType, DataModeSet)) return false;
            return REXSerialization.SaveToString(ref Strings, Writer);
        }

        public bool LoadFromStringEx(ref string[] Strings, DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
        {
            BinaryReader Reader = null;
            if (Strings == null || !REXSerialization.LoadFromString(ref Strings, ref Reader)) return false;
            return Load(Reader, OperationType, DataModeSet);
        }

        public bool SaveToString(ref string[] Strings, DataOperationType OperationType)
        {
            return SaveToStringEx(ref Strings, OperationType, REXExtensionData.DataMode.Extension);
        }

        public bool LoadFromString(ref string[] Strings, DataOperationType OperationType)
        {
            return LoadFromStringEx(ref Strings, OperationType, REXExtensionData.DataMode.Extension);
        }

        /// <summary>True when the strings hold data this module can read; the module's data is left as it was.</summary>
        public bool CheckExtensionModuleDataEx(ref string[] Strings, DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
        {
            string[] Current = null;
            if (!SaveToStringEx(ref Current, OperationType, DataModeSet)) return false;
            bool Result = LoadFromStringEx(ref Strings, OperationType, DataModeSet);
            LoadFromStringEx(ref Current, OperationType, DataModeSet);
            return Result;
        }

        public bool CheckExtensionModuleData(ref string[] Strings, DataOperationType OperationType)
        {
            return CheckExtensionModuleDataEx(ref Strings, OperationType, REXExtensionData.DataMode.Extension);
        }

        /// <summary>Saves to a text file: one base64 line per string.</summary>
        public bool SaveToFile(string FilePath, DataOperationType OperationType)
        {
            string[] Strings = null;
            if (!SaveToString(ref Strings, OperationType)) return false;
            File.WriteAllLines(FilePath, Strings);
            return true;
        }

        public bool LoadFromFile(string FilePath)
        {
            if (!File.Exists(FilePath)) return false;
            string[] Strings = File.ReadAllLines(FilePath);
            return LoadFromString(ref Strings, DataOperationType.All);
        }

        /// <summary>Saves everything to a new temporary file and gives its path.</summary>
        public string SaveToTempFile()
        {
            string FilePath = Path.GetTempFileName();
            SaveToFile(FilePath, DataOperationType.All);
            return FilePath;
        }
    }
}
