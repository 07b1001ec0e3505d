/*
 * Loads the wizard's configuration from XML and later fills template placeholders with the user's
 * choices. LoadWizardSettings runs the base LoadSettings on a "Configuration" folder and then on a
 * culture folder. OnParse sends each XML node it receives, by name, to one of the ParseSettings*
 * methods, which fill the public lists and dictionaries. Reference paths are resolved against the
 * Windows registry while parsing, and only folders that exist are kept. Once the module fields are
 * set, ReplaceTexts rewrites each ProjectFile's translation table by swapping placeholder targets
 * for those values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Autodesk.REX.Framework;
using REX.Common;
using Microsoft.Win32;

namespace REX.ProjectWizard
{
	class WizardSettings : REXExtensionBaseSettings
	{
		/// <summary>
		/// Culture folder loaded second by LoadWizardSettings; the first language marked
		/// "environment" sets it, but only while it is still empty.
		/// </summary>
		public string CurrentCultureInfoName = "";
		/// <summary>
		/// Follows every "environment" language, so the last one parsed wins.
		/// </summary>
		public string BaseCultureInfoName = "";
		public string DefaultCultureInfoName = "";
		/// <summary>
		/// Replaces $REXSDKVersion$ in registry key and value names in
		/// ParseSettingsReferencesPaths.
		/// </summary>
		public string VersionName;
		public string ProjectName = "";
		public string ProjectGUID = "";
		public string ModuleDescription = "";
		public string ModuleFullDescription = "";
		public string ModuleVendorId = "";
		public string ModuleVendorDescription = "";
		public string ModuleRevitVisibility = "";

		public string ModuleCategoryDescription = "";
		public string ModuleCategoryName = "";
		public string SourceExtensionLayoutOptions = "";
		public string SourceExtensionLayouts = "";
		public string SourceExtensionSubControlsConstruction = "";
		public string SourceExtensionSubControlsDeclaration = "";
		public string ProjectBinFolder = "";
		public string GeneralContexts = "";
		public string CompillationConditionsDefines = "";
		public string RevitAddinPath = "";
		public string ApplicationPluginsPath = "";
		public string UIType = "";
		/// <summary>
		/// Created once per instance, so every file gets the same $REXAppStoreGUID$ value, unlike
		/// the $REXNewGUIDn$ placeholders.
		/// </summary>
		public Guid AppStoreAddInGuid;
		public string AppStoreProductCode = "";
		public string AppStoreUpgradeCode = "";
		public bool AddSetupProject;
		public bool AddStartProject;
		public bool AppStoreProject;

		/// <summary>
		/// Category name to description; a later node with the same name overwrites the
		/// description.
		/// </summary>
		public Dictionary<string, string> Categories = new Dictionary<string, string>();
		public Dictionary<string, string> SupportedLanguages = new Dictionary<string, string>();
		/// <summary>
		/// One entry per translation file node, each with its own source-to-target text map;
		/// cleared on each LoadWizardSettings.
		/// </summary>
		public List<ProjectFile> ProjectFiles = new List<ProjectFile>();
		/// <summary>
		/// One entry per distinct context name; repeated definitions are merged into the first
		/// object by ParseSettingsContexts.
		/// </summary>
		public List<ContextData> Contexts = new List<ContextData>();
		public List<ProjectTemplate> Templates = new List<ProjectTemplate>();
		public List<ProjectOption> Options = new List<ProjectOption>();
		/// <summary>
		/// Keyed by the name attribute of each defaults node; nodes with the same name share one
		/// ProjectDefaults.
		/// </summary>
		public Dictionary<string, ProjectDefaults> Defaults = new Dictionary<string, ProjectDefaults>();
		public List<ProjectToolbox> Toolboxes = new List<ProjectToolbox>();
		public Dictionary<string, string> Texts = new Dictionary<string, string>();
		/// <summary>
		/// Lower-cased reference name to existing folders, each ending in a backslash; repeated
		/// names append, so a folder can appear more than once.
		/// </summary>
		public Dictionary<string, List<string>> ReferencesPaths = new Dictionary<string, List<string>>();

		/// <summary>
		/// VersionName must come from the context here, because reference path parsing substitutes
		/// it into registry keys.
		/// </summary>
		public WizardSettings(REXContext Ctx)
			: base(Ctx)
		{
			VersionName = Ctx.Product.VersionName;
			AppStoreAddInGuid = Guid.NewGuid();
		}

		/// <summary>
		/// Options, Contexts, Templates, Defaults, Toolboxes and Texts are not cleared here, so
		/// calling this again appends to them, while the four collections below start empty.
		/// </summary>
		public void LoadWizardSettings(string SDKPath)
		{
			SupportedLanguages.Clear();
			ProjectFiles.Clear();
			Categories.Clear();
			ReferencesPaths.Clear();
			// Order matters: a languages node in the Configuration folder can set
			// CurrentCultureInfoName, which the next line reads after this call returns. If it is
			// still empty, Path.Combine returns SDKPath itself.
			LoadSettings(System.IO.Path.Combine(SDKPath, "Configuration"));
			LoadSettings(System.IO.Path.Combine(SDKPath, CurrentCultureInfoName));
		}

		/// <summary>
		/// The checks are independent ifs, and a node goes to the parser whose name it matches. A
		/// false result from a parser stops with false, though every parser shown returns true.
		/// </summary>
		public override bool OnParse(XmlNode Node)
		{
			if (REXXMLHelper.IsNode(Node, "languages"))
				if (!ParseSettingsLanguages(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "options"))
				if (!ParseSettingsOptions(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "defaults"))
				if (!ParseSettingsDefaults(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "categories"))
				if (!ParseSettingsCategories(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "contexts"))
				if (!ParseSettingsContexts(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "projects"))
				if (!ParseSettingsProjects(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "references.paths"))
				if (!ParseSettingsReferencesPaths(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "translation"))
				if (!ParseSettingsTranslation(Node))
					return false;
			if (REXXMLHelper.IsNode(Node, "texts"))
				if (!ParseSettingsTexts(Node))
					return false;

			if (REXXMLHelper.IsNode(Node, "toolbox"))
			{
				// Each toolbox node creates a new ProjectToolbox, even if its name repeats. It is
				// added to Toolboxes before its items are parsed.
				ProjectToolbox TBX = new ProjectToolbox();
				TBX.Name = REXXMLHelper.GetAttributeAsString(Node, "name");
				Toolboxes.Add(TBX);
				if (!ParseSettingsToolbox(Node, TBX))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Depth-first search for a value name. It returns the first key, this one or any
		/// descendant, that holds the value, or null if none does. On a 64-bit OS, subkeys are
		/// opened through REXRegistry with the 64-bit registry view.
		/// </summary>
		RegistryKey FindValue(RegistryKey key, string name)
		{
			List<string> values = new List<string>(key.GetValueNames());
			if (values.Contains(name))
				return key;
			foreach (string subkeyname in key.GetSubKeyNames())
			{
				RegistryKey subKey;
				if (Wow.Is64BitOperatingSystem)
					subKey = REXRegistry.OpenSubKey(key, subkeyname, false, REXRegistry.RegWow64Options.KEY_WOW64_64KEY);
				else
					subKey = key.OpenSubKey(subkeyname);

				subKey = FindValue(subKey, name);
				if (subKey != null)
					return subKey;
			}
			return null;
		}

		/// <summary>
		/// Each child's registry attribute is a ';'-separated list of entries, each of the form
		/// location:key:value[:subfolder]. For example, "HKEY_LOCAL_MACHINE:SOFTWARE\Vendor\App
		/// $REXSDKVersion$:*Dir:Bin" with VersionName "V" opens "SOFTWARE\Vendor\App V", searches
		/// it and its subkeys for "Dir", and, if that holds "C:\Prog", keeps "C:\Prog\Bin\" only if
		/// the folder exists.
		/// </summary>
		public bool ParseSettingsReferencesPaths(XmlNode Node)
		{
			//<references.paths>
			//	<path name="Autodesk.Revit.Interop" registry="HKEY_LOCAL_MACHINE:SOFTWARE\Autodesk\Revit\Revit $REXSDKVersion$:*InstallationLocation:;HKEY_CURRENT_USER\Software\Microsoft\Visual Studio\8.0:InstallDir:PublicAssemblies"/>
			//</references.paths>

			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
				{
					// Unlike the other parsers, every child node is read here whatever its element
					// name. The name is lower-cased to form the ReferencesPaths key.
					string pathname = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name").ToLower();
					string path = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "registry");
					List<string> origpaths = new List<string>();
					if (!String.IsNullOrEmpty(path))
					{
						string[] paths = path.Split(';');
						foreach (string p in paths)
						{
							string[] infos = p.Split(':');
							// Entries with fewer than three ':' parts are skipped silently.
							// Because ':' is the separator, key and value names cannot contain it.
							if (infos.Length >= 3)
							{
								string location = infos[0];
								string key = infos[1].Replace("$REXSDKVersion$", VersionName);
								string value = infos[2].Replace("$REXSDKVersion$", VersionName);
								string subkey = "";
								if (infos.Length > 3)
								{
									subkey = infos[3];
								}

								// Any location text other than exactly "HKEY_LOCAL_MACHINE" reads
								// from HKEY_CURRENT_USER.
								RegistryKey baseRegKey = Registry.CurrentUser;
								if (location == "HKEY_LOCAL_MACHINE")
									baseRegKey = Registry.LocalMachine;
								RegistryKey openedsubkey;
								if (Wow.Is64BitOperatingSystem)
									openedsubkey = REXRegistry.OpenSubKey(baseRegKey, key, false, REXRegistry.RegWow64Options.KEY_WOW64_64KEY);
								else
									openedsubkey = baseRegKey.OpenSubKey(key);

								if (openedsubkey != null)
								{
									// A leading '*' means the value may sit in any subkey, so the
									// star is stripped and FindValue picks the key that actually
									// holds it.
									if (value.StartsWith("*"))
									{
										value = value.Remove(0, 1);
										openedsubkey = FindValue(openedsubkey, value);
									}

									object openedvalue = openedsubkey != null ? openedsubkey.GetValue(value) : null;
									if (openedvalue != null)
									{
										// Only string registry values become paths; other value
										// types are ignored.
										if (openedvalue is string)
										{
											string endPath = openedvalue as string;
											if (!String.IsNullOrEmpty(subkey))
											{
												if (!endPath.EndsWith("\\")) endPath += "\\";
												endPath += subkey;
											}

											// Every stored path ends in a backslash, so callers
											// can append file names directly.
											if (!endPath.EndsWith("\\")) endPath += "\\";

											if (System.IO.Directory.Exists(endPath))
												origpaths.Add(endPath);
										}
									}
								}
							}
						}
					}

					// The name gets a ReferencesPaths entry only when at least one folder was
					// found.
					if (origpaths.Count > 0)
					{
						List<string> pList;
						if (ReferencesPaths.ContainsKey(pathname))
							pList = ReferencesPaths[pathname];
						else
						{
							pList = new List<string>();
							ReferencesPaths.Add(pathname, pList);
						}
						pList.AddRange(origpaths);
					}
				}

			return true;
		}

		public bool ParseSettingsLanguages(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "language"))
					{
						string key = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");

						// A later language with the same name overwrites its description.
						if (SupportedLanguages.ContainsKey(key))
							SupportedLanguages[key] = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description");
						else
							SupportedLanguages.Add(key, REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description"));

						string attr = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "attribute");
						// "default" and "environment" are exclusive values of one attribute, so a
						// single language node can set only one of them.
						if (attr == "default")
							DefaultCultureInfoName = key;

						if (attr == "environment")
						{
							if (CurrentCultureInfoName == "")
								CurrentCultureInfoName = key;
							BaseCultureInfoName = key;
						}
					}
			return true;
		}

		public bool ParseSettingsTexts(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "text"))
					{
						// Same merge rule as languages: a later text with the same name replaces
						// the description.
						string key = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");

						if (Texts.ContainsKey(key))
							Texts[key] = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description");
						else
							Texts.Add(key, REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description"));
					}
			return true;
		}

		public bool ParseSettingsOptions(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
				{
					// Options are appended without checking names, so each option node adds one
					// entry. Its Tag later serves as a placeholder in ReplaceTexts.
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "option"))
					{
						ProjectOption po = new ProjectOption();
						po.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						po.Tag = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "tag");
						po.Description = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description");
						po.Supported = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "supported");
						po.ValueTrue = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "true");
						po.ValueFalse = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "false");
						po.And = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "and");
						po.Value = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "value");
						po.Context = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "context");
						// Hide is assigned only when the attribute is present, so otherwise
						// ProjectOption keeps its own initial value.
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[child], "hide"))
							po.Hide = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "hide");
						Options.Add(po);
					}
				}
			return true;
		}

		public bool ParseSettingsDefaults(XmlNode Node)
		{
			// A defaults node without children is not registered at all.
			if (Node.HasChildNodes)
			{
				string DefName = REXXMLHelper.GetAttributeAsString(Node, "name");
				ProjectDefaults Def;
				// For an existing name, the context and hide values from the first definition are
				// kept, and only the options below are appended.
				if (Defaults.ContainsKey(DefName))
					Def = Defaults[DefName];
				else
				{
					Def = new ProjectDefaults();
					Def.Context = REXXMLHelper.GetAttributeAsString(Node, "contexts");
					Def.Hide = REXXMLHelper.GetAttributeAsString(Node, "hide");
					Defaults.Add(DefName, Def);
				}

				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "option"))
					{
						ProjectDefault d = new ProjectDefault();
						d.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						d.Supported = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "supported");
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[child], "hide"))
							d.Hide = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "hide");

						Def.Options.Add(d);
					}
			}
			return true;
		}

		public bool ParseSettingsCategories(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "category"))
					{
						string key = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");

						if (Categories.ContainsKey(key))
							Categories[key] = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description");
						else
							Categories.Add(key, REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description"));
					}

			return true;
		}

		/// <summary>
		/// Templates are appended in document order with no name check. The defaults attribute is
		/// stored as text.
		/// </summary>
		public bool ParseSettingsProjects(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "project"))
					{
						ProjectTemplate prjtmp = new ProjectTemplate();
						prjtmp.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						prjtmp.Wizard = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "wizard");
						prjtmp.Defaults = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "defaults");

						Templates.Add(prjtmp);
					}

			return true;
		}

		public bool ParseSettingsContexts(XmlNode Node)
		{
			if (Node.HasChildNodes)
			{
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "context"))
					{
						// The new object is built first and may be swapped below for an existing
						// context with the same name. In that case the type and code flags read
						// from this node are lost with the new object.
						bool New = true;
						ContextData CtxData = new ContextData();

						CtxData.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						if (REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "type") == "wizard")
							CtxData.WizardType = true;

						if (REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "code") == "checked")
							CtxData.WizardTypeChecked = true;

						for (int i = 0; i < Contexts.Count; i++)
							if (Contexts[i].Name == CtxData.Name)
							{
								CtxData = Contexts[i];
								New = false;
								break;
							}

						// Description and condition always follow the latest definition, while
						// Checked is read only when the context is new.
						CtxData.Description = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "description");
						CtxData.Condition = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "condition");
						if (New)
							CtxData.Checked = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "checked");

						// Files, folders, references and code from a repeated definition are added
						// to the existing context's lists.
						ParseContextData(Node.ChildNodes[child], CtxData);
						if (New)
							Contexts.Add(CtxData);
					}
			}

			return true;
		}

		/// <summary>
		/// Recurses into files, folders and references wrappers, so items may be nested at any
		/// depth inside them. File, folder and reference names are lower-cased and appended.
		/// </summary>
		public bool ParseContextData(XmlNode Node, ContextData CtxData)
		{

			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
				{
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "files"))
						ParseContextData(Node.ChildNodes[child], CtxData);
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "folders"))
						ParseContextData(Node.ChildNodes[child], CtxData);
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "references"))
						ParseContextData(Node.ChildNodes[child], CtxData);
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "file"))
						CtxData.Files.Add(REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name").ToLower());
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "folder"))
						CtxData.Folders.Add(REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name").ToLower());
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "reference"))
						CtxData.References.Add(REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name").ToLower());
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "code"))
					{
						string srcName = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						CodeDataSource src = new CodeDataSource();
						// Code sources are merged by name: an existing source is updated in place,
						// and a new one is added only after it is parsed.
						if (CtxData.Sources.ContainsKey(srcName))
							src = CtxData.Sources[srcName];
						ParseSettingsCodeDataSource(Node.ChildNodes[child], src);
						if (!CtxData.Sources.ContainsKey(srcName))
							CtxData.Sources.Add(srcName, src);
					}
				}

			return true;
		}

		/// <summary>
		/// Child order matters. "checked" sets both the Forms and WPF text, while "checked.forms"
		/// or "checked.wpf" sets one. A plain "checked" after "checked.forms" therefore overwrites
		/// the Forms text again.
		/// </summary>
		public bool ParseSettingsCodeDataSource(XmlNode Node, CodeDataSource Source)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
				{
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "checked"))
						Source.CheckedForms = Source.CheckedWPF = Node.ChildNodes[child].InnerText;
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "unchecked"))
						Source.UncheckedForms = Source.UncheckedWPF = Node.ChildNodes[child].InnerText;

					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "checked.forms"))
						Source.CheckedForms = Node.ChildNodes[child].InnerText;
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "unchecked.forms"))
						Source.UncheckedForms = Node.ChildNodes[child].InnerText;

					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "checked.wpf"))
						Source.CheckedWPF = Node.ChildNodes[child].InnerText;
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "unchecked.wpf"))
						Source.UncheckedWPF = Node.ChildNodes[child].InnerText;

				}
			return true;
		}

		public bool ParseSettingsTranslation(XmlNode Node)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "file"))
					{
						// Each file node makes a new ProjectFile even if the name repeats. Name,
						// extension and path are lower-cased.
						ProjectFile PrjFile = new ProjectFile();
						PrjFile.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name").ToLower();
						PrjFile.Extension = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "extension").ToLower();
						PrjFile.SubPath = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "path").ToLower();
						PrjFile.ASCII = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "ascii");
						PrjFile.Project = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[child], "project");
						ProjectFiles.Add(PrjFile);
						ParseSettingsTranslationFile(Node.ChildNodes[child], PrjFile);
					}
			return true;
		}

		public bool ParseSettingsToolbox(XmlNode Node, ProjectToolbox TBX)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
				{
					// Control and html items are read the same way and differ only in Type.
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "control"))
					{
						ProjectToolboxItem TBXItem = new ProjectToolboxItem();
						TBXItem.Type = ProjectToolboxItemType.Control;
						TBXItem.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						TBXItem.Assembly = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "assembly");
						TBX.Items.Add(TBXItem);
					}

					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "html"))
					{
						ProjectToolboxItem TBXItem = new ProjectToolboxItem();
						TBXItem.Type = ProjectToolboxItemType.Html;
						TBXItem.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "name");
						TBXItem.Assembly = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "assembly");
						TBX.Items.Add(TBXItem);
					}
				}
			return true;
		}

		/// <summary>
		/// For a repeated source text, the first target is kept and later ones are ignored. This is
		/// the reverse of the overwrite rule used for Texts.
		/// </summary>
		public bool ParseSettingsTranslationFile(XmlNode Node, ProjectFile PrjFile)
		{
			if (Node.HasChildNodes)
				for (int child = 0; child < Node.ChildNodes.Count; child++)
					if (REXXMLHelper.IsNode(Node.ChildNodes[child], "text"))
						if (!PrjFile.Translation.ContainsKey(REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "source")))
							PrjFile.Translation.Add(
								REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "source"),
								REXXMLHelper.GetAttributeAsString(Node.ChildNodes[child], "target"));
			return true;
		}

		/// <summary>
		/// Placeholders are matched against translation targets, not sources. After the first call,
		/// replaced targets no longer hold their placeholders, so a second call finds nothing to
		/// swap.
		/// </summary>
		public void ReplaceTexts()
		{
			foreach (ProjectFile pf in ProjectFiles)
			{
				ReplaceText(pf, "$REXModuleDescription$", ModuleDescription);
				ReplaceText(pf, "$REXModuleFullDescription$", ModuleFullDescription);
				ReplaceText(pf, "$REXModuleCategoryName$", ModuleCategoryName);
				ReplaceText(pf, "$REXModuleCategoryDescription$", ModuleCategoryDescription);
				ReplaceText(pf, "$REXModuleName$", ProjectName);
				ReplaceText(pf, "$REXProjectGUID$", ProjectGUID);
				// Both project GUID placeholders receive the same ProjectGUID value.
				ReplaceText(pf, "$REXNewProjectGUID$", ProjectGUID);
				// Called again for each file, so the same $REXNewGUIDn$ gets a different GUID in
				// every file. The default Guid format has no braces, so the Trim leaves it
				// unchanged before upper-casing.
				ReplaceText(pf, "$REXNewGUID1$", Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper());
				ReplaceText(pf, "$REXNewGUID2$", Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper());
				ReplaceText(pf, "$REXNewGUID3$", Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper());
				ReplaceText(pf, "$REXNewGUID4$", Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper());
				ReplaceText(pf, "$REXNewGUID5$", Guid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper());
				ReplaceText(pf, "$REXAppStoreGUID$", AppStoreAddInGuid.ToString().Trim("{}".ToCharArray()).ToUpper());

				ReplaceText(pf, "$AppStoreProductCode$", AppStoreProductCode);
				ReplaceText(pf, "$AppStoreUpgradeCode$", AppStoreUpgradeCode);
				ReplaceText(pf, "$ApplicationInitializedEventArgs$", "<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs>");
				

				// Each option's Tag becomes ValueTrue or ValueFalse depending on Supported.
				for (int i = 0; i < Options.Count; i++)
					ReplaceText(pf, Options[i].Tag, Options[i].Supported ? Options[i].ValueTrue : Options[i].ValueFalse);
			}
		}

		/// <summary>
		/// Only the first entry whose target equals Src is rewritten. Breaking right after the
		/// write also stops enumerating Keys of a dictionary that has just been changed.
		/// </summary>
		public void ReplaceText(ProjectFile pf, string Src, string Dst)
		{
			if (pf.Translation.ContainsValue(Src))
			{
				foreach (string key in pf.Translation.Keys)
				{
					if (pf.Translation[key] == Src)
					{
						pf.Translation[key] = Dst;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Linear search by exact, case-sensitive name; returns null when no context matches.
		/// </summary>
		public ContextData GetContext(string Name)
		{
			for (int i = 0; i < Contexts.Count; i++)
				if (Contexts[i].Name == Name)
					return Contexts[i];
			return null;
		}
	}
}
