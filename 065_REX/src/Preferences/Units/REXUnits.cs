/*
 * Converts values between base units and the display or interface units of named categories, and
 * exposes per-category formatting settings such as precision, display type and exponential
 * notation. Each call passes the current unit system, lowercased, to a REXUnitEngine from a shared
 * cache. Display work uses the default engine. Interface conversions use a per-interface engine
 * that is created on demand. The Calculate family copies a category's definition, swaps in parsed
 * unit strings and converts through base units without touching the stored definition.
 * SetCategories lets an event subscriber adjust each externally mapped category and records the
 * category-to-external-id mapping that GetExternalUnitId reads.
 */
using System;
using System.Collections.Generic;

using Autodesk.REX.Framework;
using REX.Common;
using REX.Preferences;

namespace REX.Preferences.Units
{
	public partial class REXUnits : IREXUnits2
	{
		/// <summary>
		/// Metric is the starting system; every lookup below uses the lowercased name of
		/// UnitsSytemVal, so changing UnitsSystem later switches which definitions all calls read
		/// and write.
		/// </summary>
		public REXUnits() { UnitsSytemVal = REXUnitsSystemType.Metric; }

		#region IREXUnits Members

		/// <summary>
		/// Power is passed to the engine unchanged and defaults to 1; it lets one category serve
		/// derived quantities, for example 2 for an area built from a length category.
		/// </summary>
		public double Base(double DisplayValue, string CategoryName) { return Base(DisplayValue, CategoryName, 1.0); }
		/// <summary>
		/// Uses GetEngine() with no null check, so it relies on the default engine already being in
		/// the shared cache, normally put there by Initialize.
		/// </summary>
		public double Base(double DisplayValue, string CategoryName, double Power) { return (GetEngine().Base(DisplayValue, CategoryName, Power, UnitsSytemVal.ToString().ToLower())); }

		public double Base(double InterfaceValue, string CategoryName, string InterfaceName) { return (Base(InterfaceValue, CategoryName, 1.0, InterfaceName)); }
		public double Base(double InterfaceValue, string CategoryName, REXInterfaceType Interface) { return (Base(InterfaceValue, CategoryName, 1.0, Interface)); }

		/// <summary>
		/// The engine for InterfaceName is created and loaded on first use; if loading fails, the
		/// error is logged and the input value comes back unconverted instead of throwing.
		/// </summary>
		public double Base(double InterfaceValue, string CategoryName, double Power, string InterfaceName)
		{
			REXUnitEngine UnitEngine = GetEngine(InterfaceName, true);

			if (UnitEngine != null)
			{
				return (UnitEngine.Base(InterfaceValue, CategoryName, Power, UnitsSytemVal.ToString().ToLower())); 
			} else
			{
				REXLogger.Set("Engine");
				REXLogger.Log(REXErrors.ErrorCode.ePREFS_NO_INT_UNITS, InterfaceName);

				return (InterfaceValue);
			} 
		}

		/// <summary>
		/// The enum member name is lowercased to form the engine key, matching the string
		/// overloads.
		/// </summary>
		public double Base(double InterfaceValue, string CategoryName, double Power, REXInterfaceType Interface) { return (Base(InterfaceValue, CategoryName, Power, Interface.ToString().ToLower())); }

		public double Display(double BaseValue, string CategoryName) { return Display(BaseValue, CategoryName, 1.0); }
		/// <summary>
		/// Inverse of Base: converts a base value into the category's display units through the
		/// engine's Output.
		/// </summary>
		public double Display(double BaseValue, string CategoryName, double Power) { return (GetEngine().Output(BaseValue, CategoryName, Power, UnitsSytemVal.ToString().ToLower())); }

		public double Interface(double BaseValue, string CategoryName, REXInterfaceType InterfaceType) { return (Interface(BaseValue, CategoryName, 1.0, InterfaceType)); }
		public double Interface(double BaseValue, string CategoryName, string InterfaceName) { return (Interface(BaseValue, CategoryName, 1.0, InterfaceName)); }
		public double Interface(double BaseValue, string CategoryName, double Power, REXInterfaceType InterfaceType) { return (Interface(BaseValue, CategoryName, Power, InterfaceType.ToString().ToLower())); }
		/// <summary>
		/// Same fallback as the interface Base overload: with no engine the base value is returned
		/// unconverted and the error is logged.
		/// </summary>
		public double Interface(double BaseValue, string CategoryName, double Power, string InterfaceName)
		{
			REXUnitEngine UnitEngine = GetEngine(InterfaceName, true);

			if (UnitEngine != null)
			{
				return (UnitEngine.Output(BaseValue, CategoryName, Power, UnitsSytemVal.ToString().ToLower()));
			} else
			{
				REXLogger.Set("Engine");
				REXLogger.Log(REXErrors.ErrorCode.ePREFS_NO_INT_UNITS, InterfaceName);

				return (BaseValue);
			} 
		}

		/// <summary>
		/// Converts Value between two unit strings of one category, passing through base units.
		/// When a unit string fails to parse (null list), that step keeps the category's own units;
		/// with an unparseable ToDefinition, for example, the result is Value in the category's
		/// configured display units. A missing engine or category logs and returns Value unchanged.
		/// </summary>
		public double Calculate(double Value, double Power, string CategoryName, string FromDefinition, string ToDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXDefinition Definition = Engine.GetDefinition(CategoryName, UnitsSytemVal.ToString().ToLower());

				if (Definition != null)
				{
					REXDefinition NewDefinition = new REXDefinition();

					// The copy is needed because SetFrom changes the definition it is called on;
					// working on Definition directly would alter the category for every later
					// call.
					Definition.CopyTo(ref NewDefinition);

					List<REXUnitSet> Units = (Engine.ParseUnits(FromDefinition));
					if (Units != null) { NewDefinition.SetFrom(ref Units); }

					// The power is applied on the way to base and again on the output step.
					Value = NewDefinition.Base(Value, Power);

					Units = (Engine.ParseUnits(ToDefinition));
					if (Units != null) { NewDefinition.SetFrom(ref Units); }

					return (NewDefinition.Output(Value, Power));
				}
			}

			REXLogger.Set("Engine");
			REXLogger.Log(REXErrors.ErrorCode.ePREFS_NO_INT_UNITS, "Calculate method.");

			return (Value);
		}

		/// <summary>
		/// The category is inferred from FromDefinition, so that string must belong to a category
		/// the engine can find; unlike the overload above, an unknown category returns Value
		/// unchanged without logging.
		/// </summary>
		public double Calculate(double Value, double Power, string FromDefinition, string ToDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXCategory Category = Engine.FindCategory(FromDefinition, UnitsSytemVal.ToString().ToLower());

				if (Category != null)
				{
					return (Calculate(Value, Power, Category.Name, FromDefinition, ToDefinition));
				}
			}

			return (Value);
		}

		/// <summary>
		/// Base-to-target half of Calculate: only ToDefinition is applied to the copied definition
		/// before output, so Value must already be in base units.
		/// </summary>
		public double CalculateFromBase(double Value, double Power, String CategoryName, String ToDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXDefinition Definition = Engine.GetDefinition(CategoryName, UnitsSytemVal.ToString().ToLower());

				if (Definition != null)
				{
					REXDefinition NewDefinition = new REXDefinition();

					Definition.CopyTo(ref NewDefinition);

					List<REXUnitSet> Units = (Engine.ParseUnits(ToDefinition));
					if (Units != null) { NewDefinition.SetFrom(ref Units); }

					return (NewDefinition.Output(Value, Power));
				}
			}

			REXLogger.Set("Engine");
			REXLogger.Log(REXErrors.ErrorCode.ePREFS_NO_INT_UNITS, "Calculate method.");

			return (Value);
		}

		/// <summary>
		/// Category is inferred from ToDefinition; when none matches, Value comes back unchanged
		/// and nothing is logged.
		/// </summary>
		public double CalculateFromBase(double Value, double Power, String ToDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXCategory Category = Engine.FindCategory(ToDefinition, UnitsSytemVal.ToString().ToLower());

				if (Category != null)
				{
					return (CalculateFromBase(Value, Power, Category.Name, ToDefinition));
				}
			}

			return (Value);
		}

		/// <summary>
		/// Source-to-base half of Calculate, using a copy of the category definition with the units
		/// parsed from FromDefinition swapped in.
		/// </summary>
		public double CalculateToBase(double Value, double Power, String CategoryName, String FromDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXDefinition Definition = Engine.GetDefinition(CategoryName, UnitsSytemVal.ToString().ToLower());

				if (Definition != null)
				{
					REXDefinition NewDefinition = new REXDefinition();

					Definition.CopyTo(ref NewDefinition);

					List<REXUnitSet> FromUnits = (Engine.ParseUnits(FromDefinition));
					if (FromUnits != null) { NewDefinition.SetFrom(ref FromUnits); }

					return (NewDefinition.Base(Value, Power));
				}
			}

			REXLogger.Set("Engine");
			REXLogger.Log(REXErrors.ErrorCode.ePREFS_NO_INT_UNITS, "Calculate method.");

			return (Value);
		}

		/// <summary>
		/// Category inferred from FromDefinition, with the same silent fallback as the other
		/// inferring overloads.
		/// </summary>
		public double CalculateToBase(double Value, double Power, String FromDefinition)
		{
			REXUnitEngine Engine = GetEngine();

			if (Engine != null)
			{
				REXCategory Category = Engine.FindCategory(FromDefinition, UnitsSytemVal.ToString().ToLower());

				if (Category != null)
				{
					return (CalculateToBase(Value, Power, Category.Name, FromDefinition));
				}
			}

			return (Value);
		}

		public string DisplayName(string CategoryName) { return (DisplayName(CategoryName, 1.0)); }
		public string DisplayName(string CategoryName, double Power) { return (GetEngine().OutputName(CategoryName, Power, UnitsSytemVal.ToString().ToLower())); }

		public string DisplayName(string CategoryName, bool ForceReturn) { return (DisplayName(CategoryName, 1.0, ForceReturn)); }
		/// <summary>
		/// Returns an empty string for a category unknown to the default engine. DisplayNameVisible
		/// is forced on only around OutputName and then restored, so the label is produced even for
		/// categories whose name is normally hidden, while the stored setting stays as it was.
		/// </summary>
		public string DisplayName(string CategoryName, double Power, bool ForceReturn)
		{
			REXDefinition Def = GetEngine().GetDefinition(CategoryName, UnitsSytemVal.ToString().ToLower());

			if (Def == null) { return (""); }

			bool Visible = Def.DisplayNameVisible;
			Def.DisplayNameVisible = true;
			string S = Def.OutputName(Power);
			Def.DisplayNameVisible = Visible;

			return (S);
		}

		public string BaseName(string CategoryName) { return (BaseName(CategoryName, 1.0)); }
		/// <summary>
		/// Name of the category's base unit at the given power, taken from the default engine.
		/// </summary>
		public string BaseName(string CategoryName, double Power) { return (GetEngine().BaseName(CategoryName, Power, UnitsSytemVal.ToString().ToLower())); }

		public string FormatDisplayValue(string CategoryName, double Value) { return(FormatDisplayValue(CategoryName, Value, 1.0)); }
		/// <summary>
		/// The engine takes the system name before Power here, the reverse of the order used by
		/// Display.
		/// </summary>
		public string FormatDisplayValue(string CategoryName, double Value, double Power) { return(GetEngine().FormatOutputValue(CategoryName, Value, UnitsSytemVal.ToString().ToLower(), Power)); }

		public double Precision(string CategoryName) { return (Precision(CategoryName, 1.0)); }
		public double Precision(string CategoryName, double Power) { return (GetEngine().Precision(CategoryName, UnitsSytemVal.ToString().ToLower(), Power)); }

		public bool Exponential(string CategoryName) { return(GetEngine().Exponential(CategoryName, UnitsSytemVal.ToString().ToLower())); }

		public REXUnitsDisplayTypes DisplayType(string CategoryName) { return(GetEngine().DisplayType(CategoryName, UnitsSytemVal.ToString().ToLower())); }

		public REXUnitsSystemType DisplayUnitSystem(string CategoryName)
		{ 
			return (GetEngine().DisplaySystem(CategoryName, UnitsSytemVal.ToString().ToLower())); 
		}

		/// <summary>
		/// These setters pass the current system name, so they target that system's definition in
		/// the default engine.
		/// </summary>
		public bool SetDisplayType(string CategoryName, REXUnitsDisplayTypes DisplayType) { return (GetEngine().SetDisplayType(CategoryName, DisplayType, UnitsSytemVal.ToString().ToLower())); }

		public bool SetPrecision(string CategoryName, double Precision) { return (GetEngine().SetPrecision(CategoryName, Precision, UnitsSytemVal.ToString().ToLower())); }

		public bool SetExponential(string CategoryName, bool Exponential) { return (GetEngine().SetExponential(CategoryName, Exponential, UnitsSytemVal.ToString().ToLower())); }
        
		/// <summary>
		/// Unlike the other setters, no unit system is passed here.
		/// </summary>
		public bool SetDisplayName(string CategoryName, string Definition) { return (GetEngine().SetDisplayName(CategoryName, Definition)); }

        /// <summary>
        /// Loads an engine for InterfaceName from the XML file only if none is cached yet; a cached
        /// engine is reused and the path ignored. Then it runs the category callback pass.
        /// </summary>
        public bool SetCategories(string PathXML, String InterfaceName) { return (GetEngine(PathXML, InterfaceName) != null && SetCategories(InterfaceName)); }
        public bool SetCategories(REXInterfaceType InterfaceType) { return (SetCategories(InterfaceType.ToString().ToLower())); }
        /// <summary>
        /// Reads the external id recorded by SetCategories; categories not recorded give an empty
        /// string.
        /// </summary>
        public String GetExternalUnitId(String CategoryName) 
        { 
            if(UnitMapping.ContainsKey(CategoryName)){
                return UnitMapping[CategoryName];
            } else
            {
                return "";
            }
        }
        /// <summary>
        /// Subscribers receive each mapped category's settings by ref and may change them;
        /// SetCategories does nothing while there is no subscriber.
        /// </summary>
        public event REXUnitsCategorySettingsHandler CategoryEventHandler;

		/// <summary>
		/// Each category of the interface engine that has an ExternalUnitId is offered to the
		/// handler, but the definition handed over and updated is the default engine's one for that
		/// category. The mapping is cleared and rebuilt on each run that has a subscriber.
		/// </summary>
		public bool SetCategories(string InterfaceName)
		{
            if (CategoryEventHandler != null)
            {
                UnitMapping.Clear();

                REXUnitEngine UnitEngine = GetEngine(InterfaceName, true);

                if (UnitEngine != null)
                {
                    foreach (REXCategory Category in UnitEngine.Categories)
                    {
                        if (Category.ExternalUnitId != null)
                        {
                            // Context category keyed by the external id; when it is null, all the
                            // context-based steps below are skipped.
                            REXContextCategory C = UnitEngine.GetContextCategory(Category.ExternalUnitId);

                            REXDefinition Definition = GetEngine().GetDefinition(Category.Name, UnitsSytemVal.ToString().ToLower());

                            if (Definition != null)
                            {
                                REXUnitsCategorySettingsEventArgs Args = new REXUnitsCategorySettingsEventArgs();

                                Args.ExternalUnitId = Category.ExternalUnitId;
                                Args.Exponential = Definition.Exponential;
                                Args.Name = Category.Name;
                                Args.Precision = Definition.Precision;
                                Args.DisplayType = Definition.DisplayType;
                                // A definition without its own display system is reported to the
                                // handler as Default.
                                if (Definition.DisplaySystem != null) 
                                {
                                    Args.DisplaySystem = UnitEngine.ParseSystem(Definition.DisplaySystem.Name);
                                } else
                                {
                                    Args.DisplaySystem = REXUnitsSystemType.Default;
                                }

                                // Preloading Id lets the handler keep, replace or remove it; the
                                // later TryGetValue reads whatever the handler left there.
                                if (C != null)
                                {
                                    (Args.Data as Dictionary<string, object>).Add("Id", C.Id);
                                    (Args.Data as Dictionary<string, object>).Add("Data", C.Data);
                                }

                                // The handler may replace Args, so every value below is read from
                                // what it hands back.
                                CategoryEventHandler(this, ref Args);

                                Definition.Exponential = Args.Exponential;
                                Definition.Precision = Args.Precision;
                                Definition.DisplayType = Args.DisplayType;
                                // The handler's chosen system is written back through a lookup by
                                // its lowercased enum name.
                                Definition.DisplaySystem = UnitEngine.FindSystem(Args.DisplaySystem.ToString().ToLower());

                                // A non-empty definition string from the handler takes precedence
                                // over all the context data below.
                                if (Args.Definition != null && Args.Definition != "")
                                {
                                    REXDefinition DefinitionLocal = UnitEngine.ParseDefinition(Args.Definition);
                                    Definition.SetFrom(ref DefinitionLocal);
                                } else
                                {
                                    object Id;
                                    if (C != null && (Args.Data as Dictionary<string, object>).TryGetValue("Id", out Id))
                                    {
                                        // Context definition selected by the Id left in Data,
                                        // possibly changed by the handler, for the current system.
                                        REXContextDefinition C2 = UnitEngine.GetContextDefinition(C.Id, Id, UnitsSytemVal.ToString().ToLower());

                                        object InterfaceUnits = null;
                                        // InterfaceUnits and IdInterface adjust the interface
                                        // engine's own definition of the category, so they change
                                        // interface conversions; the default-engine definition is
                                        // handled by the steps further down.
                                        if (C2 != null && (Args.Data as Dictionary<string, object>).TryGetValue("InterfaceUnits", out InterfaceUnits) 
                                            && InterfaceUnits != null)
                                        {
                                            REXDefinition D = UnitEngine.GetDefinition(Category.Name, UnitsSytemVal.ToString().ToLower());

                                            if (D != null)
                                            {
                                                List<REXUnitSet> Units = GetEngine().ParseUnits((string)InterfaceUnits);
                                                if (Units != null) { D.SetFrom(ref Units); }
                                            }
                                        }

                                        object IdInterface = null;
                                        if (C2 != null && (Args.Data as Dictionary<string, object>).TryGetValue("IdInterface", out IdInterface)
                                            && IdInterface != null)
                                        {
                                            REXContextDefinition C2_Interface = UnitEngine.GetContextDefinition(C.Id, IdInterface, UnitsSytemVal.ToString().ToLower());

                                            if (C2_Interface != null)
                                            {
                                                REXDefinition D = UnitEngine.GetDefinition(Category.Name, UnitsSytemVal.ToString().ToLower());

                                                if (D != null)
                                                {
                                                    REXDefinition D2 = C2_Interface;
                                                    D.SetFrom(ref D2);
                                                }
                                            }
                                        }

                                        // Explicit Units override the rest. Otherwise the context
                                        // definition is merged depending on whether both sides
                                        // lack item lists or both have them; a mixed pair leaves
                                        // the units as they are.
                                        object ExplicitUnits = null;

                                        if ((Args.Data as Dictionary<string, object>).TryGetValue("Units", out ExplicitUnits) && ExplicitUnits != null)
                                        {
                                            List<REXUnitSet> Units = GetEngine().ParseUnits((string)ExplicitUnits);
                                            if (Units != null) { Definition.SetFrom(ref Units); }
                                        } else if (C2 != null && Definition.First.Items == null && C2.First.Items == null)
                                        {
                                            object DataObject = null;

                                            // Handling of the Suffix key: a null or non-string
                                            // value hides the display name, an empty string shows
                                            // the existing name, and any other string becomes the
                                            // new display name.
                                            if ((Args.Data as Dictionary<string, object>).ContainsKey("Suffix"))
                                            {
                                                String Suffix = null;

                                                (Args.Data as Dictionary<string, object>).TryGetValue("Suffix", out DataObject);
                                                if (DataObject != null) { Suffix = DataObject as String; }
                                                if (Suffix == null)
                                                {
                                                    Definition.DisplayNameVisible = false;
                                                }
                                                else
                                                {
                                                    Definition.DisplayNameVisible = true;
                                                    if (Suffix != "") { Definition.DisplayName = Suffix; }
                                                }
                                            }

                                            Definition.MainCoefficient = C2.MainCoefficient;
                                            Definition.DisplayType = C2.DisplayType;

                                            // A unit is copied only when both sides use the same
                                            // unit group, for example both lengths, so a
                                            // definition never picks up a unit of another kind.
                                            if (Definition.First != null && Definition.First.Unit != null && C2.First != null && C2.First.Unit != null)
                                                if (Definition.First.Unit.Group.Name == C2.First.Unit.Group.Name)
                                                    { Definition.First.Unit.Unit = C2.First.Unit.Unit; }

                                            if (Definition.Second != null && Definition.Second.Unit != null && C2.Second != null && C2.Second.Unit != null)
                                                if (Definition.Second.Unit.Group.Name == C2.Second.Unit.Group.Name)
                                                    { Definition.Second.Unit.Unit = C2.Second.Unit.Unit; }
                                        } else if (C2 != null && Definition.First.Items != null && C2.First.Items != null)
                                        {
                                            REXDefinition D = C2;

                                            Definition.SetFrom(ref D);
                                        }

                                        // The context display system overrides the one the handler
                                        // chose.
                                        if(C2 != null && C2.DisplaySystem != null)
                                        {
                                            Definition.DisplaySystem = GetEngine().FindSystem(C2.DisplaySystem.Name.ToString().ToLower());
                                        }
                                    }
                                }

                                // The key is Args.Name as returned by the handler; if two
                                // categories end up with the same name, the first external id is
                                // kept.
                                if (!UnitMapping.ContainsKey(Args.Name))
                                {
                                    UnitMapping.Add(Args.Name, Args.ExternalUnitId.ToString());
                                }
                            }
                        }
                    }
                }
            } //end if(CategoryEventHandler != null)

			return (false);
		}

		public REXUnitsSystemType UnitsSystem { get { return (UnitsSytemVal); } set { UnitsSytemVal = value; } }

		/// <summary>
		/// Settings come from the default engine, which this getter uses without a null check.
		/// </summary>
		public REXUnitsSettings Settings { get { return (GetEngine().Settings); } }

        #endregion

        #region NO INTERFACE

        /// <summary>
        /// Fixed conversion helpers: 0.01745329251994 is pi/180, 0.3048 is metres per foot, and
        /// dividing by 0.001 multiplies by 1000.
        /// </summary>
        double deg2rad(double v) { return (v * 0.01745329251994); }
        double ft2m(double v) { return (v * 0.3048); }
        double m2ft(double v) { return (v / 0.3048); }
        double m2mm(double v) { return (v / 0.001); }
        double mm2m(double v) { return (v * 0.001); }
        double rad2deg(double v) { return (v / 0.01745329251994); }

        #endregion

        /// <summary>
        /// Both separators are static members of REXUnitEngine, so every instance and engine sees
        /// the same values.
        /// </summary>
        public string DecimalSeparatorConversion { get { return (REXUnitEngine.DecimalSeparatorConversion); } }
        public string DecimalSeparatorDisplay { get { return (REXUnitEngine.DecimalSeparatorDisplay); } }

        /// <summary>
        /// Backing field for UnitsSystem.
        /// </summary>
        REXUnitsSystemType UnitsSytemVal;

        bool ForceDecimalVal = true;

        /// <summary>
        /// Set by Initialize and given to each engine this instance creates.
        /// </summary>
        REXPreferences PreferencesRef;

        /// <summary>
        /// Maps a category name to its external unit id; it is filled only by SetCategories.
        /// </summary>
        Dictionary<String, String> UnitMapping = new Dictionary<String, String>();
    }
}
