/*
 * Reads the selection configuration from selection.xml in the user's Configuration folder and
 * turns it into filters. The XML nests ROXML, settings, categories with a context attribute,
 * category with name and geometry, and module with name, options, multiselection and type. Parsing
 * fills a context, category and module dictionary tree built from the small data classes here.
 * GetFilter then copies one context into new filter, category and module objects. LoadSettings
 * must run before GetFilter, or every lookup returns null.
 */
using System;
using System.Collections.Generic;

using REX.Common;


using Autodesk.REX.Framework;
using System.Xml;



namespace REX.Selection
{
	/// <summary>
	/// Module attributes as read from XML; Type is the OR of the listed enum names.
	/// </summary>
	internal class REXSelectionContextModuleData
	{
		public string Options { get; set; }
		public bool Multiselection { get; set; }
		public API.ElementType Type { get; set; }
	}

	internal class REXSelectionContextData
	{
		private Dictionary<string, REXSelectionContextModuleData> modules = new Dictionary<string, REXSelectionContextModuleData>();
		public Dictionary<string, REXSelectionContextModuleData> Modules
		{
			get { return this.modules; }
		}

		public string GeometryType { get; set; }
	}

	internal class REXSelectionContext
	{
		private Dictionary<string, REXSelectionContextData> data = new Dictionary<string, REXSelectionContextData>();
		public Dictionary<string, REXSelectionContextData> Data
		{
			get { return this.data; }
		}

		public string Name { get; set; }
	}

	internal class REXSelectionSettings
	{
		#region Fields

		/// <summary>
		/// Keyed by the context attribute with the default case-sensitive comparer.
		/// </summary>
		private Dictionary<string, REXSelectionContext> contexts = new Dictionary<string, REXSelectionContext>();
		public Dictionary<string, REXSelectionContext> Contexts
		{
			get { return this.contexts; }
		}

		#endregion

		#region Support

		/// <summary>
		/// Builds new objects on each call, with REXDataExist false, so a caller's changes never
		/// reach the stored settings. Each category's ElementType is the OR of its module types:
		/// modules typed A and A|B give A|B.
		/// </summary>
		public REXSelectionFilter GetFilter(string mainContext, string context)
		{
			// A non-empty context wins, and no fallback to the main context is tried when it is
			// missing.
			if (!string.IsNullOrEmpty(context))
				mainContext = context;
			if (!this.Contexts.ContainsKey(mainContext))
				return null;

			REXSelectionContext searchContext = this.Contexts[mainContext];

			REXSelectionFilter filter = new REXSelectionFilter();
			foreach (string cat in searchContext.Data.Keys)
			{
				REXSelectionCategory newCat = new REXSelectionCategory();
				newCat.Name = cat;
				newCat.ElementType = 0;
				foreach (string mod in searchContext.Data[cat].Modules.Keys)
				{
					newCat.Modules.Add(new REXSelectionModule(mod,
					searchContext.Data[cat].Modules[mod].Options,
					searchContext.Data[cat].Modules[mod].Multiselection, 
					false,
					searchContext.Data[cat].Modules[mod].Type));
					newCat.ElementType |= searchContext.Data[cat].Modules[mod].Type;
				}
				newCat.GeometryType = searchContext.Data[cat].GeometryType;
				filter.Categories.Add(newCat);
			}
			return filter;
		}



		#endregion
		#region Save/Load

		internal struct XMLTags
		{
			public const string SETTINGS = "settings";

			public const string MODULES = "modules";
			public const string MODULE = "module";

			public const string CONTEXT = "context";


			public const string ANAME = "name";
			public const string AOPTIONS = "options";

			public const string AVERSION = "version";
			public const string ADESCRIPTION = "description";

			public const string CATEGORY = "category";
			public const string CATEGORIES = "categories";

			public const string DESIGN = "design";
			public const string DRAWINGS = "drawings";

			public const string ATYPE = "type";
			public const string AGEOMETRY = "geometry";
			public const string AMULTISELECTION = "multiselection";
		}

		internal static string XMLFileName = "selection.xml";

		public bool LoadSettings()
		{
			Autodesk.REX.Framework.REXEnvironment rexEnv = new Autodesk.REX.Framework.REXEnvironment(Common.REXVersionControl.ENG_DedicatedVersionName);
			// The user path is joined to "Configuration" without adding a separator.
			return LoadSettings(rexEnv.GetPath(REXEnvironment.PathType.User) + "Configuration");
		}
		/// <summary>
		/// Returns false for an empty folder, which is logged with an error code, or for a failed
		/// parse. It returns true when the file is absent, which leaves Contexts empty. Other
		/// exceptions are logged and give false, and any contexts parsed before the failure stay
		/// loaded.
		/// </summary>
		public bool LoadSettings(string Folder)
		{
			try
			{
				string path = Folder;
				if (path == "")
				{
					REXLogger.Set("");
					REXLogger.Log(REXErrors.ErrorCode._2008, Environment.StackTrace.ToString());
					return false;
				}
				string fileNameProperties = path + "\\" + XMLFileName;
				if (!System.IO.File.Exists(fileNameProperties))
				{
					return true;
				}


				if (!LoadSettingsXML(fileNameProperties))
				{
					return false;
				}
			}
			catch (Exception e)
			{
				REXLogger.Set("Engine");
				REXLogger.Log("Load " + XMLFileName + " data exception!", e);
				return false;
			}

			return true;
		}

		private bool LoadSettingsXML(string FullPath)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			doc.XmlResolver = null;
			try
			{
				doc.Load(FullPath);

				if (doc.HasChildNodes)
				{
					for (int i = 0; i < doc.ChildNodes.Count; i++)
					{
						// Only top-level ROXML nodes are parsed; a document without one loads as
						// success with no contexts.
						if (doc.ChildNodes[i].Name == "ROXML")
							if (!ParseSettingsXMLROXML(doc.ChildNodes[i]))
								return false;
					}
				}
			}
			catch (XmlException e)
			{
				REXLogger.Set("Engine");
				REXLogger.Log("Parse " + XMLFileName + " data exception!", e);
				return false;
			}
			return true;
		}
		private bool ParseSettingsXMLROXML(XmlNode Node)
		{
			if (Node.HasChildNodes)
			{
				for (int i = 0; i < Node.ChildNodes.Count; i++)
				{
					if (Node.ChildNodes[i].Name == XMLTags.SETTINGS)
						if (!ParseSettingsXMLSettings(Node.ChildNodes[i]))
							return false;
				}
			}
			return true;
		}

		private bool ParseSettingsXMLSettings(XmlNode Node)
		{
			if (Node.HasChildNodes)
			{
				for (int i = 0; i < Node.ChildNodes.Count; i++)
				{
					if (Node.ChildNodes[i].Name == XMLTags.CATEGORIES)
					{
						string context = Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.CONTEXT);
						REXSelectionContext data =new REXSelectionContext();
						if (!ParseSettingsCategories(Node.ChildNodes[i],data))
							return false;
						// Dictionary.Add throws on a repeated context name, and LoadSettings'
						// catch then ends loading with false.
						Contexts.Add(context, data);
					}
				}
			}
			return true;
		}
		private bool ParseSettingsCategories(XmlNode Node,REXSelectionContext ctx)
		{
			if (Node.HasChildNodes)
			{
				for (int i = 0; i < Node.ChildNodes.Count; i++)
				{
					if (Node.ChildNodes[i].Name == XMLTags.CATEGORY)
					{
						string catName = Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.ANAME);
						// A repeated category name keeps the first definition.
						if (!ctx.Data.ContainsKey(catName))
						{
							REXSelectionContextData data = new REXSelectionContextData();
							ParseSettingsCategory(Node.ChildNodes[i], data);
							data.GeometryType= Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.AGEOMETRY);
							
							ctx.Data.Add(catName,data);
						}
					}
				}
			}
			return true;
		}

		private bool ParseSettingsCategory(XmlNode Node, REXSelectionContextData data)
		{
			if (Node.HasChildNodes)
			{
				for (int i = 0; i < Node.ChildNodes.Count; i++)
				{
					if (Node.ChildNodes[i].Name == XMLTags.MODULE)
					{
						string modName = Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.ANAME);
						// Unnamed modules are skipped, and a repeated name keeps the first
						// definition.
						if (!string.IsNullOrEmpty(modName))
						{
							if (!data.Modules.ContainsKey(modName))
							{
								REXSelectionContextModuleData moduleData = new REXSelectionContextModuleData();
								moduleData.Options = Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.AOPTIONS);
								moduleData.Multiselection = Common.XML.REXXML.GetAttributeAsBool(Node.ChildNodes[i], XMLTags.AMULTISELECTION);
								moduleData.Type = 0;
								// Each ';'-separated piece is parsed as an ElementType name and
								// ORed in; pieces Enum.Parse rejects, including empty ones, add
								// nothing.
								foreach (string eltype in Common.XML.REXXML.GetAttributeAsString(Node.ChildNodes[i], XMLTags.ATYPE).Split(';'))
								{
									try
									{
										moduleData.Type |= (API.ElementType)Enum.Parse(typeof(API.ElementType), eltype);
									}
									catch
									{

									}
								}
								data.Modules.Add(modName, moduleData);
							}
						}
					}
				}
			}
			return true;
		}

		#endregion
	}
}
