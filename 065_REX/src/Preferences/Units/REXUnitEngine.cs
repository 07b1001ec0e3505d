/*
 * Loads a units XML file into in-memory lists of systems, unit groups, category groups, categories
 * and context categories, then answers unit lookups and conversions against them. Loading runs
 * LoadUnitsFromXML or LoadUnits, then LoadUnitsXML, ParseXMLROXML and ParseXMLUnits, which hands
 * each child section to its own parser. Names are resolved while parsing, so an element can only
 * refer to systems, groups or categories that appear earlier in the document. Query methods find a
 * category by name through a one-entry cache, take the first definition that fits the requested
 * system, and delegate to REXDefinition, logging and returning a fallback value when anything
 * fails. UnitGroups is static and shared by every engine instance, while the other lists belong to
 * one instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using REX.Common.XML;

using Autodesk.Common;
using Autodesk.REX.Framework;

namespace REX.Preferences.Units
{
	internal class REXUnitEngine
	{
		/// <summary>
		/// Static, so groups added by any engine are visible to all of them; FindUnit(string),
		/// FindUnitGroup and the Groups property all search this one list.
		/// </summary>
		internal static List<REXUnitGroup> UnitGroups = new List<REXUnitGroup>();

		/// <summary>
		/// Filled by ParseXMLContext in document order and searched by FindContextCategory, which
		/// compares Id values through REXXML.CompareObjectsValues.
		/// </summary>
		private List<REXContextCategory> ContextCategoriesRef = new List<REXContextCategory>();
		/// <summary>
		/// Filled by ParseXMLCategories in document order; FindCategory returns the first name
		/// match, so a later category with a duplicate name is never found by name.
		/// </summary>
		private List<REXCategory> CategoriesRef = new List<REXCategory>();
		private List<REXCategoryGroup> CategoryGroups = new List<REXCategoryGroup>();
		/// <summary>
		/// Filled from "system" elements; FindSystem matches names exactly, so a unit or conversion
		/// that names a system before the "systems" section has been parsed gets null.
		/// </summary>
		private List<REXSystem> Systems = new List<REXSystem>();
		private REXUnitsSettings SettingsRef = new REXUnitsSettings();
		/// <summary>
		/// Empty for the main engine; LoadUnits and LoadUnitsFromXML set it, and any non-empty
		/// value makes ParseXMLCategoryDefinitionData resolve systems through the engine held by
		/// PrefsRef.
		/// </summary>
		private string InterfaceName = "";
		/// <summary>
		/// Single-entry cache for GetCategory; it holds the last result, including null after a
		/// miss, and a null entry never counts as a hit.
		/// </summary>
		private REXCategory CachedCategory = null;
		private REXContextCategory ContextCachedCategory = null;
		/// <summary>
		/// True after LoadUnitsFromXML and false after LoadUnits, recording which loader ran last.
		/// </summary>
		private bool FromFile = false;
		private REXPreferences PrefsRef = null;

		internal REXUnitEngine(REXPreferences Prefs)
		{
			PrefsRef = Prefs;
		}

		/// <summary>
		/// Separator of the current thread culture, as used when numbers are converted to and from
		/// text.
		/// </summary>
		public static string DecimalSeparatorConversion
		{
			get
			{
				return System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			}
		}

		/// <summary>
		/// Separator of the user's UI culture for display; it can differ from
		/// DecimalSeparatorConversion, for example "," here and "." there.
		/// </summary>
		public static string DecimalSeparatorDisplay
		{
			get
			{
				return Autodesk.Common.AResourcesControlCultureManager.UserCurrentUICulture.NumberFormat.NumberDecimalSeparator;
			}
		}

		/// <summary>
		/// Loads an explicit file path; a missing file is logged with ePREFS_LOAD_UNITS and returns
		/// false before any state changes.
		/// </summary>
		public bool LoadUnitsFromXML(string PathXML)
		{
			try
			{
				if (!File.Exists(PathXML))
				{
					REX.Common.REXLogger.Set("Engine");
					REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , PathXML);
					return false;
				}

				// The full path is stored as the interface name, so it is never empty here, and
				// definition systems are then looked up in the engine from PrefsRef.Units().
				this.InterfaceName = PathXML;

				this.FromFile = true;
				return LoadUnitsXML(PathXML);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Load units xml data exception!" , Ex);
				return false;
			}
		}

		/// <summary>
		/// Locates the units file for an interface from the product's client-data folders and loads
		/// it; returns false if no candidate file exists or loading throws.
		/// </summary>
		public bool LoadUnits(string InterfaceName)
		{
			try
			{
				string ProductName = "";
				// The product name picks the REXEnvironment whose paths are searched; without
				// preferences or a system context the dedicated engine name is used.
				if ((PrefsRef != null) && (PrefsRef.System != null))
				{
					REXContext Context = PrefsRef.System.Context;
					ProductName = REX.Common.REXController.GetProductVersionName(ref Context);
				}

				if (String.IsNullOrEmpty(ProductName))
				{
					ProductName = REX.Common.REXConst.ENG_DedicatedVersionName;
				}

				REXEnvironment Environment = new REXEnvironment(ProductName);

				// Candidates are tried in order: the interface-specific client-data folder first,
				// then the general one, and the first existing file wins.
				List<string> Paths = new List<string>();
				Paths.Add(Environment.GetPath(REXEnvironment.PathType.ClientData, InterfaceName));
				Paths.Add(Environment.GetPath(REXEnvironment.PathType.ClientData));

				for (int Index = 0; Index < Paths.Count; Index++)
				{
					string Path = Paths[Index];
					if (!String.IsNullOrEmpty(Path))
					{
						// For InterfaceName "Beam" this builds "<folder>/units_Beam.xml"; for an
						// empty name it builds "<folder>/units.xml".
						string FullPath = Path + System.IO.Path.DirectorySeparatorChar + "units" + ((InterfaceName != "") ? "_" + InterfaceName + ".xml" : ".xml");
						if (File.Exists(FullPath))
						{
							this.InterfaceName = InterfaceName;

							this.FromFile = false;
							return LoadUnitsXML(FullPath);
						}
					}
				}

				// Reached only when neither folder holds the file; the stack trace is logged with
				// eENGINE_BAD_ENV to show which caller asked.
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.eENGINE_BAD_ENV , System.Environment.StackTrace.ToString());
				return false;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Load units xml data exception!" , Ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the cached category when the name matches the last lookup; otherwise scans
		/// Categories and stores the result, null included, as the new cache entry.
		/// </summary>
		public REXCategory GetCategory(string CategoryName)
		{
			if ((CachedCategory != null) && (CachedCategory.Name == CategoryName))
			{
				return CachedCategory;
			}

			return (CachedCategory = FindCategory(CategoryName));
		}

		/// <summary>
		/// Same one-entry caching as GetCategory, but keyed on the context Id and compared through
		/// REXXML.CompareObjectsValues instead of string equality.
		/// </summary>
		public REXContextCategory GetContextCategory(object Id)
		{
			REXContextCategory RetCategory;
			try
			{
				if ((ContextCachedCategory != null) && REXXML.CompareObjectsValues(ContextCachedCategory.Id , Id))
				{
					return ContextCachedCategory;
				}
				return (RetCategory = ContextCachedCategory = FindContextCategory(Id));
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("GetContextCategory error!" + Id.ToString() , Ex);
				return RetCategory = null;
			}
		}

		/// <summary>
		/// Finds the context category by CategoryId, then the first definition in it whose system
		/// fits and whose Id matches; null when either step finds nothing.
		/// </summary>
		public REXContextDefinition GetContextDefinition(object CategoryId , object Id , string System)
		{
			try
			{
				REXContextCategory RetCategory = GetContextCategory(CategoryId);
				if (RetCategory == null)
				{
					return null;
				}

				return FindContextDefinition(RetCategory , Id , System);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("GetContextDefinition error!" + CategoryId.ToString() + " / " +Id.ToString() , Ex);
				return null;
			}
		}

		/// <summary>
		/// Central lookup behind every query and setter below: category by name, then
		/// FindDefinition for the system; null when either is missing.
		/// </summary>
		public REXDefinition GetDefinition(string CategoryName , string System)
		{
			try
			{
				REXCategory Category = GetCategory(CategoryName);
				if (Category == null)
				{
					return null;
				}

				return FindDefinition(Category , System);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("GetDefinition error!" + CategoryName , Ex);
				return null;
			}
		}

		/// <summary>
		/// Converts a value to base units through the matching definition; with no definition or on
		/// an exception the value is returned unchanged, so unknown categories pass through
		/// unconverted.
		/// </summary>
		public double Base(double Value , string CategoryName , double Power , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return Value;
				}

				return RetDefinition.Base(Value , Power);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Base error!" + CategoryName , Ex);
				return Value;
			}
		}

		/// <summary>
		/// Mirror of Base for converting to the output unit, with the same pass-through on a
		/// missing definition or an error.
		/// </summary>
		public double Output(double Value , string CategoryName , double Power , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return Value;
				}

				return RetDefinition.Output(Value , Power);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Output error!" + CategoryName , Ex);
				return Value;
			}
		}

		/// <summary>
		/// Unit label for output at the given power; empty string when no definition matches or on
		/// error.
		/// </summary>
		public string OutputName(string CategoryName , double Power , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return "";
				}

				return RetDefinition.OutputName(Power);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("OutputName error!" + CategoryName , Ex);
				return "";
			}
		}

		/// <summary>
		/// Base-unit counterpart of OutputName, with the same empty-string fallbacks.
		/// </summary>
		public string BaseName(string CategoryName , double Power , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return "";
				}

				return RetDefinition.BaseName(Power);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("BaseName error!" + CategoryName , Ex);
				return "";
			}
		}

		/// <summary>
		/// Note the argument order (category, system, power), which differs from the conversion
		/// methods.
		/// </summary>
		public double Precision(string CategoryName , string System , double Power)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					//If there are no parameters the default precision is 0.001
					return 0.001;
				}

				// For powers other than 1 with fractional imperial display, the precision read
				// from XML is used instead of the current one; for example XML precision 0.0625
				// and SetPrecision to 0.125 give 0.125 at power 1 but 0.0625 at power 2.
				if (Power != 1 )
				{
					if ((RetDefinition.DisplayType == REXUnitsDisplayTypes.ImperialFractionalFeetInches)
						|| (RetDefinition.DisplayType == REXUnitsDisplayTypes.ImperialFractionalInches))
					{
						return RetDefinition.DefaultPrecision;
					}
				}

				return RetDefinition.Precision;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Precision error!" + CategoryName , Ex);
				// This works as a error code. To handle error cases differently from the 0.001 value set on start, we should transform this into a string.
				//Currently is working this way in order to avoid backward compatibility issues
				return 1;
			}
		}

		/// <summary>
		/// Reports the definition's exponential flag; false when nothing matches or on error.
		/// </summary>
		public bool Exponential(string CategoryName , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return false;
				}

				return RetDefinition.Exponential;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("Exponential error!" + CategoryName , Ex);
				return false;
			}
		}

		/// <summary>
		/// Maps the definition's display system name to the enum; a missing definition, a null
		/// display system, an unparsable name and an exception all end in Metric.
		/// </summary>
		public REXUnitsSystemType DisplaySystem(string CategoryName , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return REXUnitsSystemType.Metric;
				}

				if (RetDefinition.DisplaySystem != null)
				{
					return ParseSystem(RetDefinition.DisplaySystem.Name);
				}
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("DisplayType error!" + CategoryName , Ex);
			}

			return REXUnitsSystemType.Metric;
		}

		/// <summary>
		/// Returns the definition's display type, falling back to Decimal when nothing matches or
		/// on error.
		/// </summary>
		public REXUnitsDisplayTypes DisplayType(string CategoryName , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return REXUnitsDisplayTypes.Decimal;
				}

				return RetDefinition.DisplayType;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("DisplayType error!" + CategoryName , Ex);
				return REXUnitsDisplayTypes.Decimal;
			}
		}

		/// <summary>
		/// Changes the matched REXDefinition in place, so every later lookup for this category and
		/// system sees the new display type; false when no definition matched.
		/// </summary>
		public bool SetDisplayType(string CategoryName , REXUnitsDisplayTypes DisplayType , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return false;
				}

				RetDefinition.DisplayType = DisplayType;
				return true;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("SetDisplayType error!" + CategoryName , Ex);
				return false;
			}
		}

		/// <summary>
		/// Writes only Precision, leaving DefaultPrecision as read from XML, which Precision still
		/// returns for non-unit powers with fractional imperial display.
		/// </summary>
		public bool SetPrecision(string CategoryName , double Precision , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return false;
				}

				RetDefinition.Precision = Precision;
				return true;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("SetPrecision error!" + CategoryName , Ex);
				return false;
			}
		}

		/// <summary>
		/// Changes the matched definition's own flag, which Exponential reports; FormatOutputValue
		/// reads Settings.Exponential instead.
		/// </summary>
		public bool SetExponential(string CategoryName , bool Exponential , string System)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					return false;
				}

				RetDefinition.Exponential = Exponential;
				return true;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("SetExponential error!" + CategoryName , Ex);
				return false;
			}
		}

		/// <summary>
		/// Ignores both arguments and reports success.
		/// </summary>
		public bool SetDisplayName(string CategoryName , string Definition)
		{
			// Not neccessary !
			return true;
		}

		/// <summary>
		/// Formats a value for display through the matched definition, passing the engine-wide
		/// Settings.Exponential flag rather than the definition's own flag.
		/// </summary>
		public string FormatOutputValue(string CategoryName , double Value , string System , double Power)
		{
			try
			{
				REXDefinition RetDefinition = GetDefinition(CategoryName , System);
				if (RetDefinition == null)
				{
					// With no definition, the user UI culture formats three decimals with
					// grouping, e.g. 1234.5 becomes "1,234.500" in an English culture.
					return String.Format(Autodesk.Common.AResourcesControlCultureManager.UserCurrentUICulture.NumberFormat , "{0:#,###0.000}" , Value);
				}

				return RetDefinition.FormatOutputValue(Value , Settings.Exponential , Power);
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("FormatOutputValue error!" + CategoryName , Ex);
				return "";
			}
		}



		// ------------------------------------------------------

		public REXUnitsSettings Settings
		{
			get
			{
				return SettingsRef;
			}
		}

		/// <summary>
		/// Returns the static list itself, so additions through this property are visible to every
		/// engine instance.
		/// </summary>
		public List<REXUnitGroup> Groups
		{
			get
			{
				return UnitGroups;
			}
		}

		/// <summary>
		/// The live list rather than a copy; callers that add or remove entries change what
		/// FindCategory sees.
		/// </summary>
		public List<REXCategory> Categories
		{
			get
			{
				return CategoriesRef;
			}
		}

		public List<REXContextCategory> ContextCategories
		{
			get
			{
				return ContextCategoriesRef;
			}
		}

		#region Parse

		/// <summary>
		/// Parses a list such as "m,2;s" into unit sets: m with Power 2 and IsPower true, then s
		/// with Power 1 and IsPower false.
		/// </summary>
		internal List<REXUnitSet> ParseUnits(string UnitsList)
		{
			List<REXUnitSet> Collection = null;

			// String.Split always returns at least one element, so for any non-null input a list
			// is returned, possibly empty.
			string[] Units = UnitsList.Split(new char[]{';'});
			if (Units.Length != 0)
			{
				Collection = new List<REXUnitSet>();

				foreach (string Unit in Units)
				{
					int Power = 1;
					bool IsPower = false;
					string Name ="";

					string[] Parameters = Unit.Split(new char[]{','});
					if (Parameters.Length != 0)
					{
						Name = Parameters[0];
					}

					if (Parameters.Length > 1)
					{
						// A power that is not an integer, as in "m,x", falls back to 1 and leaves
						// IsPower false, exactly like a unit with no power.
						if (!int.TryParse(Parameters[1] , out Power))
						{
							Power = 1;
						}
						else
						{
							IsPower = true;
						}
					}

					// Unit names that match no group are skipped silently; the first match across
					// all groups wins, so a name copied into a derived group resolves to the group
					// declared earlier.
					REXUnit RetUnit = FindUnit(Name);
					if (RetUnit != null)
					{
						REXUnitSet NewSet = new REXUnitSet();
						NewSet.Group = RetUnit.Group;
						NewSet.Unit = RetUnit;
						NewSet.Power = Power;
						NewSet.IsPower = IsPower;

						Collection.Add(NewSet);
					}
				}
			}

			return Collection;
		}

		/// <summary>
		/// Matches the lowercased enum name, e.g. Metric becomes "metric", against the system name
		/// exactly, so this finds a system only when its XML name is lowercase.
		/// </summary>
		internal REXSystem FindSystem(REXUnitsSystemType SystemType)
		{
			foreach (REXSystem iSystem in Systems)
			{
				if (SystemType.ToString().ToLower() == iSystem.Name)
				{
					return iSystem;
				}
			}

			return null;
		}

		/// <summary>
		/// Case-insensitive parse of a system name into the enum; null, empty or unparsable names
		/// give Metric.
		/// </summary>
		internal REXUnitsSystemType ParseSystem(string SystemName)
		{
			try
			{
				if (!String.IsNullOrEmpty(SystemName))
				{
					return (REXUnitsSystemType)Enum.Parse(typeof(REXUnitsSystemType) , SystemName , true);
				}
			}
			catch
			{
			}

			return REXUnitsSystemType.Metric;
		}

		/// <summary>
		/// Exact, case-sensitive match; an unknown name gives null, which callers store as "no
		/// system".
		/// </summary>
		internal REXSystem FindSystem(string Name)
		{
			foreach (REXSystem iSystem in Systems)
			{
				if (iSystem.Name == Name)
				{
					return iSystem;
				}
			}

			return null;
		}

		internal REXUnit FindUnit(REXUnitGroup Group , string Name)
		{
			if (Group == null)
			{
				return null;
			}

			foreach (REXUnit iUnit in Group.Units)
			{
				if (iUnit.Name == Name)
				{
					return iUnit;
				}
			}

			return null;
		}

		/// <summary>
		/// Searches every group in declaration order and returns the first unit with this name.
		/// </summary>
		internal REXUnit FindUnit(string Name)
		{
			foreach (REXUnitGroup iGroup in Groups)
			{
				foreach (REXUnit iUnit in iGroup.Units)
				{
					if (iUnit.Name == Name)
					{
						return iUnit;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first definition with no system, an empty system name, or the requested
		/// system, so a system-less definition listed first wins over a system-specific one listed
		/// later.
		/// </summary>
		internal REXDefinition FindDefinition(REXCategory Category , string System)
		{
			if (Category == null)
			{
				return null;
			}

			foreach (REXDefinition iDefinition in Category.Definitions)
			{
				if ((iDefinition.System == null) || (iDefinition.System.Name == System) || (iDefinition.System.Name == ""))
				{
					return iDefinition;
				}
			}

			return null;
		}

		internal REXCategory FindCategory(string Name)
		{
			foreach (REXCategory iCategory in Categories)
			{
				if (iCategory.Name == Name)
				{
					return iCategory;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the first category whose definition for the given system is equal, through
		/// EqualsTo, to the unit list parsed from Definition in ParseUnits format.
		/// </summary>
		internal REXCategory FindCategory(string Definition , string System)
		{
			foreach (REXCategory iCategory in Categories)
			{
				REXDefinition RetDefinition = FindDefinition(iCategory , System);
				if (RetDefinition != null)
				{
					REXDefinition TemporaryDef = new REXDefinition();
					RetDefinition.CopyTo(ref TemporaryDef);

					List<REXUnitSet> PreListUnits = ParseUnits(Definition);
					if (RetDefinition.EqualsTo(ref PreListUnits))
					{
						return iCategory;
					}
				}
			}

			return null;
		}
		internal REXContextCategory FindContextCategory(object Id)
		{
			foreach (REXContextCategory iCategory in ContextCategories)
			{
				if (REXXML.CompareObjectsValues(iCategory.Id, Id))
				{
					return iCategory;
				}
			}

			return null;
		}

		/// <summary>
		/// Applies the same system filter as FindDefinition, then also requires the definition Id
		/// to match, so a system-less definition with another Id does not stop the search.
		/// </summary>
		internal REXContextDefinition FindContextDefinition(REXContextCategory Category, object Id, string System)
		{
			if (Category == null)
			{
				return null;
			}

			foreach (REXContextDefinition iDefinition in Category.Definitions)
			{
				if ((iDefinition.System == null) || (iDefinition.System.Name == System) || (iDefinition.System.Name == ""))
				{
					if (REXXML.CompareObjectsValues(iDefinition.Id, Id, true))
						return iDefinition;
				}
			}

			return null;
		}

		internal REXUnitGroup FindUnitGroup(string Name)
		{
			foreach (REXUnitGroup iGroup in Groups)
			{
				if (iGroup.Name == Name)
				{
					return iGroup;
				}
			}

			return null;
		}

		internal REXCategoryGroup FindCategoryGroup(string Name)
		{
			foreach (REXCategoryGroup iGroup in CategoryGroups)
			{
				if (iGroup.Name == Name)
				{
					return iGroup;
				}
			}

			return null;
		}

		#endregion

		#region XML

		/// <summary>
		/// Loads the whole file and parses only top-level "ROXML" elements; a file with none still
		/// returns true with nothing loaded.
		/// </summary>
		private bool LoadUnitsXML(string FullPath)
		{
			try
			{
				XmlDocument Xmldoc = new XmlDocument();

				// Only XmlException is handled in this method; other exceptions reach the
				// catch-all in LoadUnits or LoadUnitsFromXML.
				Xmldoc.Load(FullPath);

				if (Xmldoc.HasChildNodes)
				{
					for (int LevelOne=0; LevelOne < Xmldoc.ChildNodes.Count; LevelOne++)
					{
						if (Xmldoc.ChildNodes[LevelOne].Name == "ROXML")
						{
							// A failed section stops loading, but anything already added to the
							// lists stays there.
							if (!ParseXMLROXML(Xmldoc.ChildNodes[LevelOne]))
							{
								return false;
							}
						}
					}
				}
			}
			catch (XmlException Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , Ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Parses a standalone XML string whose root element is "definition" into a new
		/// REXDefinition that is not added to any category; returns null for any other root or on
		/// error.
		/// </summary>
		public REXDefinition ParseDefinition(string Definition)
		{
			try
			{
				XmlDocument Xmldoc = new XmlDocument();

				Xmldoc.LoadXml(Definition);

				if (Xmldoc.HasChildNodes)
				{
					for (int LevelOne=0; LevelOne < Xmldoc.ChildNodes.Count; LevelOne++)
					{
						if (Xmldoc.ChildNodes[LevelOne].Name == "definition")
						{
							REXDefinition TempDefinition = new REXDefinition();

							ParseXMLCategoryDefinitionData(Xmldoc.ChildNodes[LevelOne] , TempDefinition);
							ParseXMLDefinitionItems(Xmldoc.ChildNodes[LevelOne] , TempDefinition);

							return TempDefinition;
						}
					}
				}

				return null;
			}
			catch (Exception Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log("ParseDefinition error!" + Definition , Ex);
				return null;
			}
		}

		/// <summary>
		/// Hands each "units" child to ParseXMLUnits and stops at the first one that fails.
		/// </summary>
		private bool ParseXMLROXML(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelTwo=0; LevelTwo < Node.ChildNodes.Count; LevelTwo++)
					{
						if (Node.ChildNodes[LevelTwo].Name == "units")
						{
							if (!ParseXMLUnits(Node.ChildNodes[LevelTwo]))
							{
								return false;
							}
						}
					}
				}
			}
			catch (XmlException Ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , Ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Dispatches children in document order; since references are resolved while parsing,
		/// "systems" and "unitgroups" must precede the "categories" that name them, or those
		/// references come out null.
		/// </summary>
		private bool ParseXMLUnits(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelThree=0; LevelThree < Node.ChildNodes.Count; LevelThree++)
					{
						if (Node.ChildNodes[LevelThree].Name == "context")
						{
							if (!ParseXMLContext(Node.ChildNodes[LevelThree]))
							{
								return false;
							}
						}

						if (Node.ChildNodes[LevelThree].Name == "systems")
						{
							if (!ParseXMLSystems(Node.ChildNodes[LevelThree]))
							{
								return false;
							}
						}

						if (Node.ChildNodes[LevelThree].Name == "unitgroups")
						{
							if (!ParseXMLUnitGroups(Node.ChildNodes[LevelThree]))
							{
								return false;
							}
						}

						if (Node.ChildNodes[LevelThree].Name == "categories")
						{
							if (!ParseXMLCategoryGroups(Node.ChildNodes[LevelThree]))
							{
								return false;
							}
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Adds a REXSystem for each "system" child, keeping only its name attribute.
		/// </summary>
		private bool ParseXMLSystems(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "system")
						{
							REXSystem SystemObj = new REXSystem();

							SystemObj.Name = GetAttributeAsString(Node.ChildNodes[LevelFour] , "name");

							Systems.Add(SystemObj);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each "category" child becomes a context category keyed by its "id" string; a
		/// "definition" attribute copies the definitions of an earlier context category whose id
		/// equals that value.
		/// </summary>
		private bool ParseXMLContext(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "category")
						{
							REXContextCategory Category = new REXContextCategory();

							Category.Id = GetAttributeAsString(Node.ChildNodes[LevelFour] , "id");

							Category.Data = GetAttributeAsString(Node.ChildNodes[LevelFour] , "data");
							string Definition = GetAttributeAsString(Node.ChildNodes[LevelFour] , "definition");
							if (!String.IsNullOrEmpty(Definition))
							{
								foreach (REXContextCategory iCategory in ContextCategories)
								{
									// The string cast holds because context category Ids are
									// always set from GetAttributeAsString in this method.
									if ((string)iCategory.Id == Definition)
									{
										Category.Definitions.AddRange(iCategory.Definitions);
										break;
									}
								}
							}

							ContextCategories.Add(Category);

							// Child definition elements are parsed only when nothing was
							// inherited, so a category that inherits definitions ignores its own
							// children.
							if (Category.Definitions != null && Category.Definitions.Count == 0)
								ParseXMLContextCategory(Node.ChildNodes[LevelFour] , Category);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Builds one context definition per "definition" child: display data first, then the Id,
		/// then the operand tree.
		/// </summary>
		private bool ParseXMLContextCategory(XmlNode Node , REXContextCategory Category)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "definition")
						{
							REXContextDefinition Definition = new REXContextDefinition();

							ParseXMLCategoryDefinitionData(Node.ChildNodes[LevelFour] , Definition);

							// "idvalue" takes precedence; "id" is read only when "idvalue" yields
							// null.
							Definition.Id = GetAttributeAsObject(Node.ChildNodes[LevelFour] , "idvalue");
							if (Definition.Id == null)
								Definition.Id = GetAttributeAsObject(Node.ChildNodes[LevelFour] , "id");
							
							Category.Definitions.Add(Definition);

							ParseXMLDefinitionItems(Node.ChildNodes[LevelFour] , Definition);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds unit groups; a group with "uses" first gets copies of every unit of the named
		/// earlier group, scaled by its "power" attribute, and then its own "unit" and "conversion"
		/// children.
		/// </summary>
		private bool ParseXMLUnitGroups(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "unitgroup")
						{
							REXUnitGroup Group = new REXUnitGroup();

							Group.Name = GetAttributeAsString(Node.ChildNodes[LevelFour] , "name");

							string NewName = GetAttributeAsString(Node.ChildNodes[LevelFour] , "uses");
							if (!String.IsNullOrEmpty(NewName))
							{
								// If the used group is unknown or declared later, the derived
								// group gets no copied units and Power is not read.
								REXUnitGroup OldGroup = FindUnitGroup(NewName);
								if (OldGroup != null)
								{
									Group.Power = GetAttributeAsDouble(Node.ChildNodes[LevelFour] , "power");

									foreach (REXUnit iUnit in OldGroup.Units)
									{
										REXUnit NewUnit = new REXUnit();
										NewUnit.Group = Group;
										NewUnit.UsesGroup = OldGroup;
										// Coefficients are raised to the group power, e.g. a unit
										// with coefficient 0.01 in a group used with power 2 gets
										// 0.0001.
										NewUnit.Coefficient = Math.Pow(iUnit.Coefficient , Group.Power);
										if (!String.IsNullOrEmpty(iUnit.Formula))
										{
											// Formulas are wrapped and raised to the same power,
											// e.g. "f" becomes "(f)^2", and this happens only when
											// the source unit has a formula.
											NewUnit.RevFormula = "(" + iUnit.RevFormula + ")^" + Group.Power.ToString();
											NewUnit.Formula = "(" + iUnit.Formula + ")^" + Group.Power.ToString();
										}
										NewUnit.Name = iUnit.Name;

										Group.Units.Add(NewUnit);
									}
								}
							}
								
							// The group is added before its own units are parsed, so its own units
							// follow the copied ones in Group.Units.
							Groups.Add(Group);

							ParseXMLUnits(Node.ChildNodes[LevelFour] , Group);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads "conversion" and "unit" children of one group; system names are resolved against
		/// the systems loaded so far.
		/// </summary>
		private bool ParseXMLUnits(XmlNode Node , REXUnitGroup Group)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "conversion")
						{
							REXSystemConversion Conversion = new REXSystemConversion();

							Conversion.Formula = GetAttributeAsString(Node.ChildNodes[LevelFour] , "formula");
							Conversion.RevFormula = GetAttributeAsString(Node.ChildNodes[LevelFour] , "revformula");
							Conversion.Coefficient = GetAttributeAsDouble(Node.ChildNodes[LevelFour] , "coefficient");
							Conversion.System = FindSystem(GetAttributeAsString(Node.ChildNodes[LevelFour] , "system"));
							Conversion.ToSystem = FindSystem(GetAttributeAsString(Node.ChildNodes[LevelFour] , "tosystem"));

							Group.Conversions.Add(Conversion);
						}

						if (Node.ChildNodes[LevelFour].Name == "unit")
						{
							REXUnit Unit = new REXUnit();

							Unit.Group = Group;
							Unit.Name = GetAttributeAsString(Node.ChildNodes[LevelFour] , "name");
							Unit.Formula = GetAttributeAsString(Node.ChildNodes[LevelFour] , "formula");
							Unit.RevFormula = GetAttributeAsString(Node.ChildNodes[LevelFour] , "revformula");
							Unit.System = FindSystem(GetAttributeAsString(Node.ChildNodes[LevelFour] , "system"));
							Unit.Display = GetAttributeAsString(Node.ChildNodes[LevelFour] , "display");
							Unit.Coefficient = GetAttributeAsDouble(Node.ChildNodes[LevelFour] , "coefficient");

							Group.Units.Add(Unit);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Creates a category group for each "categorygroup" child and parses its categories.
		/// </summary>
		private bool ParseXMLCategoryGroups(XmlNode Node)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int Level=0; Level < Node.ChildNodes.Count; Level++)
					{
						if (Node.ChildNodes[Level].Name == "categorygroup")
						{
							REXCategoryGroup Group = new REXCategoryGroup();

							Group.Name = GetAttributeAsString(Node.ChildNodes[Level] , "name");

							CategoryGroups.Add(Group);

							ParseXMLCategories(Node.ChildNodes[Level] , Group);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds categories; a "definition" attribute copies, through CopyTo, every definition of
		/// an earlier category with that name, otherwise the child definition elements are parsed.
		/// </summary>
		private bool ParseXMLCategories(XmlNode Node , REXCategoryGroup CatGroup)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelFour=0; LevelFour < Node.ChildNodes.Count; LevelFour++)
					{
						if (Node.ChildNodes[LevelFour].Name == "category")
						{
							REXCategory Category = new REXCategory();

							// "idvalue" takes precedence for the external unit id; "id" is read
							// only when "idvalue" yields null.
							Category.ExternalUnitId = GetAttributeAsObject(Node.ChildNodes[LevelFour] , "idvalue");
							if (Category.ExternalUnitId == null)
								Category.ExternalUnitId = GetAttributeAsObject(Node.ChildNodes[LevelFour] , "id");

							Category.Data = GetAttributeAsString(Node.ChildNodes[LevelFour] , "data");
							Category.Name = GetAttributeAsString(Node.ChildNodes[LevelFour] , "name");
							Category.Group = CatGroup;
							Category.Power = GetAttributeAsInteger(Node.ChildNodes[LevelFour] , "power");
							Category.ToPower = GetAttributeAsInteger(Node.ChildNodes[LevelFour] , "topower");

							string Definition = GetAttributeAsString(Node.ChildNodes[LevelFour] , "definition");
							if (Definition != "")
							{
								// An unknown or later-declared name leaves the category with no
								// definitions, and GetDefinition then returns null for it.
								REXCategory UsedCategory = FindCategory(Definition);
								if (UsedCategory != null)
								{
									foreach (REXDefinition iDefinition in UsedCategory.Definitions)
									{
										REXDefinition SelectedDefinition = new REXDefinition();
										iDefinition.CopyTo(ref SelectedDefinition);

										Category.Definitions.Add(SelectedDefinition);
									}
								}
							}
							else
							{
								ParseXMLCategoryDefinition(Node.ChildNodes[LevelFour] , Category);
							}
							
							// Added only after its definitions are built, so a category cannot
							// find itself through its own "definition" attribute.
							Categories.Add(Category);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Fills the display attributes shared by category and context definitions: systems,
		/// precision, exponential flag, display name, coefficient and display type.
		/// </summary>
		private void ParseXMLCategoryDefinitionData(XmlNode Node , REXDefinition Def)
		{
			REXUnitEngine UnitEngine = this;

			// An engine loaded for an interface resolves system names in the main engine from
			// PrefsRef.Units(), so its file can name systems it does not declare itself.
			if (InterfaceName != "")
			{
				UnitEngine = ((REXUnits)PrefsRef.Units()).GetEngine();
			}
			Def.System = UnitEngine.FindSystem(GetAttributeAsString(Node , "system"));
			Def.DisplaySystem = UnitEngine.FindSystem(GetAttributeAsString(Node , "display_system"));

			Def.Precision = GetAttributeAsDouble(Node , "precision");
			// A zero precision leaves DefaultPrecision untouched, so only a non-zero XML value
			// becomes the fallback used by Precision.
			if (Def.Precision != 0)
			{
				Def.DefaultPrecision = Def.Precision;
			}
			
			Def.Exponential = GetAttributeAsBool(Node , "exponential");
			Def.DisplayName = GetAttributeAsString(Node , "name");
			Def.MainCoefficient = GetAttributeAsDouble(Node , "coefficient");

			// Matching is case-insensitive because of ToLower; any unrecognised value falls back
			// to Decimal.
			string Display = GetAttributeAsString(Node , "display").ToLower();

			if (Display == "decimal")
			{
				Def.DisplayType = REXUnitsDisplayTypes.Decimal;
			}
			else if (Display == "imperial_fractional_feet_inches")
			{
				Def.DisplayType = REXUnitsDisplayTypes.ImperialFractionalFeetInches;
			}
			else if (Display == "imperial_fractional_inches")
			{
				Def.DisplayType = REXUnitsDisplayTypes.ImperialFractionalInches;
			}
			else if (Display == "text")
			{
				Def.DisplayType = REXUnitsDisplayTypes.Text;
			}
			else
			{
				Def.DisplayType = REXUnitsDisplayTypes.Decimal;
			}
		}

		/// <summary>
		/// Adds a REXDefinition to the category for each "definition" child, in document order, so
		/// the first listed is the one FindDefinition prefers.
		/// </summary>
		private bool ParseXMLCategoryDefinition(XmlNode Node , REXCategory Category)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int Level=0; Level < Node.ChildNodes.Count; Level++)
					{
						if (Node.ChildNodes[Level].Name == "definition")
						{
							REXDefinition TempDefinition = new REXDefinition();

							ParseXMLCategoryDefinitionData(Node.ChildNodes[Level] , TempDefinition);

							Category.Definitions.Add(TempDefinition);

							ParseXMLDefinitionItems(Node.ChildNodes[Level] , TempDefinition);
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds a binary operand tree: each level holds at most two operands, First and Second,
		/// each either a nested definition or a unit set, plus the "name" of an "operator" child.
		/// </summary>
		private bool ParseXMLDefinitionItems(XmlNode Node , REXDefinitionItems Definition)
		{
			try
			{
				if (Node.HasChildNodes)
				{
					for (int LevelSeven=0; LevelSeven < Node.ChildNodes.Count; LevelSeven++)
					{
						if (Node.ChildNodes[LevelSeven].Name == "definition")
						{
							// Operands fill First, then Second; any further "definition" or
							// "unitset" child is ignored.
							if (Definition.First == null)
							{
								Definition.First = new REXDefinitionItem();
								Definition.First.Items = new REXDefinitionItems();
								// Nested definitions get only operand items, so system, precision
								// or display attributes on a nested element are not read.
								ParseXMLDefinitionItems(Node.ChildNodes[LevelSeven] , Definition.First.Items);
							}
							else if (Definition.Second == null)
							{
								Definition.Second = new REXDefinitionItem();
								Definition.Second.Items = new REXDefinitionItems();
								ParseXMLDefinitionItems(Node.ChildNodes[LevelSeven] , Definition.Second.Items);
							}
						}

						if (Node.ChildNodes[LevelSeven].Name == "unitset")
						{
							if (Definition.First == null)
							{
								Definition.First = new REXDefinitionItem();
								Definition.First.Unit = new REXUnitSet();
								ParseXMLUnitSet(Node.ChildNodes[LevelSeven] , Definition.First.Unit);
							}
							else if (Definition.Second == null)
							{
								Definition.Second = new REXDefinitionItem();
								Definition.Second.Unit = new REXUnitSet();
								ParseXMLUnitSet(Node.ChildNodes[LevelSeven] , Definition.Second.Unit);
							}
						}

						if (Node.ChildNodes[LevelSeven].Name == "operator")
						{
							// A later "operator" child overwrites an earlier one at the same
							// level.
							Definition.Operator = GetAttributeAsString(Node.ChildNodes[LevelSeven] , "name");
						}
					}
				}
			}
			catch (XmlException ex)
			{
				REX.Common.REXLogger.Set("Engine");
				REX.Common.REXLogger.Log(REX.Common.REXErrors.ErrorCode.ePREFS_LOAD_UNITS , ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resolves a unit set by group name, then by unit name within that group; an unknown group
		/// gives a null group and a null unit.
		/// </summary>
		private void ParseXMLUnitSet(XmlNode Node , REXUnitSet UnitSet)
		{
			UnitSet.Group = FindUnitGroup(GetAttributeAsString(Node , "group"));
			UnitSet.Power = GetAttributeAsInteger(Node , "power");
			UnitSet.Unit = FindUnit(UnitSet.Group , GetAttributeAsString(Node , "unit"));

			string Definition = GetAttributeAsString(Node , "definition");
			// A "definition" attribute overrides group, power and unit with the first operand of
			// the named category's first definition, but only when that operand is a unit set.
			if (Definition != "")
			{
				REXCategory UsedCategory = FindCategory(Definition);
				if ((UsedCategory != null) && (UsedCategory.Definitions.Count > 0) && (UsedCategory.Definitions[0].First != null) && (UsedCategory.Definitions[0].First.Unit != null))
				{
					UnitSet.Group = UsedCategory.Definitions[0].First.Unit.Group;
					UnitSet.Power = UsedCategory.Definitions[0].First.Unit.Power;
					UnitSet.Unit = UsedCategory.Definitions[0].First.Unit.Unit;
				}
			}
		}

		/// <summary>
		/// Attribute readers delegate to REXXML, which decides the value returned for missing or
		/// malformed attributes.
		/// </summary>
		private string GetAttributeAsString(XmlNode Node , string Name)
		{
			return REX.Common.XML.REXXML.GetAttributeAsString(Node, Name);
		}

		private int GetAttributeAsInteger(XmlNode Node , string Name)
		{
			return REX.Common.XML.REXXML.GetAttributeAsInteger(Node, Name);
		}

		private double GetAttributeAsDouble(XmlNode Node , string Name)
		{
			return REX.Common.XML.REXXML.GetAttributeAsDouble(Node, Name);
		}

		private bool GetAttributeAsBool(XmlNode Node , string Name)
		{
			return REX.Common.XML.REXXML.GetAttributeAsBool(Node, Name);
		}

		private object GetAttributeAsObject(XmlNode Node , string Name)
		{
			return REX.Common.XML.REXXML.GetAttributeAsObject(Node, Name);
		}

		#endregion
	}
}
