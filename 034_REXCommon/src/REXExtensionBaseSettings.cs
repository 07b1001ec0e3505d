using System;
using System.IO;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Runtime.InteropServices;
using System.Xml;
using System.Resources;

namespace REX.Common
{
	/// <summary>
	/// Basic parser class for extension settings.
	/// </summary>
	public class REXExtensionBaseSettings
	{
		/// <summary>
		/// Languages settings for this extension.
		/// </summary>
		public REXExtensionSettingsLanguages Languages = new REXExtensionSettingsLanguages();
		
		/// <summary>
		/// User interface settings for this extension.
		/// </summary>
		public REXExtensionSettingsUserInterface UserInterface = new REXExtensionSettingsUserInterface();
		
		/// <summary>
		/// Control context settings for this extension.
		/// </summary>
		private List<REXExtensionSettingsContext> Contexts = new List<REXExtensionSettingsContext>();

		// helper
		private REXEnvironment EnvRef;
		/// <summary>
		/// The context is kept only so LoadSettings() can read the extension name later.
		/// </summary>
		private REXContext CtxRef;

		/// <summary>
		/// Constructor.
		/// </summary>
		public REXExtensionBaseSettings(REXContext Ctx)
		{
			CtxRef = Ctx;
			EnvRef = new REXEnvironment(Ctx.Product.VersionName);
		}
		
		/// <summary>
		/// Loads settings pre-defined for an extension.
		/// </summary>
		/// <returns>
		/// true if successful, false otherwise
		/// </returns>
		public virtual bool LoadSettings()
		{
			return LoadContextSettings(CtxRef.Extension.Name);
		}

		/// <summary>
		/// Loads settings pre-defined for application context.
		/// </summary>
		/// <returns>
		/// true if successful, false otherwise
		/// </returns>
		public virtual bool LoadContextSettings(string CtxName)
		{
			// Folders load in a fixed order: the assembly's own Configuration folder, then shared
			// local, local and global module paths. Later files append more contexts and overwrite
			// Languages, UserInterface, Visibility and Updater, so the last folder read wins for
			// those fields.
			bool res = LoadSettings(Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Configuration"));
			// The && chain stops at the first failing folder, so a broken file keeps the folders
			// after it from loading.
			res = res && LoadSettings(EnvRef.GetModulePath(REXEnvironment.PathType.pt_shared_local, CtxName));
			res = res && LoadSettings(EnvRef.GetModulePath(REXEnvironment.PathType.pt_local, CtxName));
			res = res && LoadSettings(EnvRef.GetModulePath(REXEnvironment.PathType.pt_global, CtxName));
			
			return res;
		}
		
		/// <summary>
		/// Loads settings from xml data.
		/// </summary>
		/// <param name="Folder">path to load the settings from</param>
		/// <returns>
		/// true if successful, false otherwise
		/// </returns>
		public bool LoadSettings(string Folder)
		{
			try
			{
				string Path = Folder;
				// An empty folder path counts as a failure, while a folder without settings.xml
				// counts as success, so only a missing path stops the chain.
				if (Path == "")
				{
					return false;
				}
				
				// The file name is always settings.xml directly inside the folder.
				string Filename = Path + "\\settings.xml";
				if (!System.IO.File.Exists(Filename))
				{
					return true;
				}
				return LoadSettingsXML(Filename);
			}
			catch (Exception Ex)
			{
				REXLogger.Log("Load settings xml data exception!", Ex);
				return false;
			}
		}

		/// <summary>
		/// Find context settings.
		/// </summary>
		/// <param name="Name">name of the context e.g. "Revit"</param>
		/// <returns>
		/// context settings if found otherwise null
		/// </returns>
		public REXExtensionSettingsContext FindContext(string Name)
		{
			foreach(REXExtensionSettingsContext Context in Contexts)
			{
				// Names compare case-insensitively, and the first matching context in load order
				// is returned.
				if (Context.Name.ToLower() == Name.ToLower())
				{
					return Context;
				}
			}
			return null;
		}

		/// <summary>
		/// Find context settings.
		/// </summary>
		/// <param name="Name">name of the context e.g. "Revit"</param>
		/// <param name="SubName">name of the sub context e.g. "Document"</param>
		/// <returns>
		/// context settings if found otherwise null
		/// </returns>
		public REXExtensionSettingsContext FindContext(string Name, string SubName)
		{
			foreach(REXExtensionSettingsContext Context in Contexts)
			{
				// Both the name and the sub name must match, ignoring case. A context read without
				// a subname attribute is compared using whatever GetAttributeAsString returned for
				// it.
				if (Context.Name.ToLower() == Name.ToLower() && Context.SubName.ToLower() == SubName.ToLower())
				{
					return Context;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the instance of an REX environment.
		/// </summary>
		/// <returns>
		/// returns the instance of the REXEnvironment
		/// </returns>
		/// <remarks>
		/// This Function can be used to read the environment settings.
		/// </remarks>
		public REXEnvironment GetREXEnvironment
		{
			get
			{
				return EnvRef;
			}
		}

		/// <summary>
		/// Perform parser notification.
		/// </summary>
		/// <remarks>
		/// This gets called for elements not processed internally.
		/// </remarks>
		/// <param name="Node">current xml node</param>
		/// <returns>
		/// true if parsed, false if the element is not known
		/// </returns>
		public virtual bool OnParse(XmlNode Node)
		{
			// The base parser accepts every unknown element. Overrides return false to make the
			// whole load report failure.
			return true;
		}

		/// <summary>
		/// Property to filter the updater manager
		/// </summary>
		/// <returns>
		/// <para>
		/// true or false
		/// </para>
		/// <para>
		/// true: extension should be listed in updater manager
		/// </para>
		/// </returns>
		public bool Updater { get; set; }

		/// <summary>
		/// Property to filter context/sub context visibility.
		/// </summary>
		/// <returns>
		/// <para>
		/// comma separated list of context/sub context
		/// </para>
		/// </returns>
		public string Visibility { get; set; }

		#region private
		
		/// <summary>
		/// Loads settings from xml data.
		/// </summary>
		/// <param name="FullPath">file name including path to load the settings from</param>
		/// <returns>true if successful
		/// </returns>
		protected bool LoadSettingsXML(string FullPath)
		{
			bool Result = true;
			try
			{
				XmlDocument XMLDoc = new XmlDocument();
				// With no resolver, external entities and DTDs are not fetched while the file
				// loads.
				XMLDoc.XmlResolver = null;
				XMLDoc.Load(FullPath);

				if (XMLDoc.HasChildNodes == true)
				{
					for(int i = 0; i < XMLDoc.ChildNodes.Count; i++)
					{
						// Only top-level ROXML nodes are parsed here. Every other top-level node,
						// including the XML declaration, goes to OnParse.
						if (XMLDoc.ChildNodes[i].Name == "ROXML")
						{
							if (!ParseSettingsXMLROXML(XMLDoc.ChildNodes[i]))
							{
								// A failing ROXML block returns at once, but a false from OnParse
								// only marks the result and parsing goes on.
								return false;
							}
						}
						else
						{
							// External parser
							Result &= OnParse(XMLDoc.ChildNodes[i]);
						}
					}
				}
			}
			catch (System.Xml.XmlException Ex)
			{
				// Only XmlException is caught here. Other exceptions reach the catch in
				// LoadSettings(string).
				REXLogger.Set("Engine");
				REXLogger.Log("Parse settings xml data exception!", Ex);
				return false;
			}
			return Result;
		}
		
		/// <summary>
		/// Parse the top level node of an ROXML file.
		/// </summary>
		/// <param name="Node">top level node of an ROXML file</param>
		/// <returns>true if successful, otherwise false
		/// </returns>
		private bool ParseSettingsXMLROXML(XmlNode Node)
		{
			bool Result = true;
			if (Node.HasChildNodes == true)
			{
				for(int i = 0; i < Node.ChildNodes.Count; i++)
				{
					if (Node.ChildNodes[i].Name == "settings")
					{
						if (!ParseSettingsXMLSettings(Node.ChildNodes[i]))
						{
							return false;
						}
					}
					else
					{
						// External parser
						Result &= OnParse(Node.ChildNodes[i]);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Parse the settings node of an ROXML file.
		/// </summary>
		private bool ParseSettingsXMLSettings(XmlNode Node)
		{
			bool Result = true;

			if (Node.HasChildNodes == true)
			{
				for(int i = 0; i < Node.ChildNodes.Count; i++)
				{
					// Control nodes
					if (Node.ChildNodes[i].Name == "control")
					{
						if (!ParseSettingsControl(Node.ChildNodes[i]))
						{
							return false;
						}
					}
					else
					{
						// External parser
						Result &= OnParse(Node.ChildNodes[i]);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns false when any rule in the semicolon-separated list matches the running system,
		/// meaning the context is disabled. Each rule is "operator version [architecture]", e.g.
		/// "&gt;= 6.2 x64" disables on Windows 6.2 or later in a 64-bit process.
		/// </summary>
		public bool CheckOperatingSystem(string osDisable)
		{
			if (!string.IsNullOrEmpty(osDisable))
			{
				string[] osDisableArray = osDisable.Split(';');
				foreach (string os in osDisableArray)
				{
					if (!string.IsNullOrEmpty(os))
					{
						string[] osSplit = os.Split(' ');
						// Until a rule's version is parsed, this holds the running OS version.
						Version osVersion = Environment.OSVersion.Version;
						string osArchitecture = "";
						string osOperator = "=";
						if (osSplit.Length > 0)
						{
							osOperator = osSplit[0];
						}
						if (osSplit.Length > 1)
						{
							// The Version constructor throws on malformed text such as "6" or
							// "abc", and nothing in this method catches it.
							osVersion = new Version(osSplit[1]);
						}
						else
						{
							// A rule with no version stops the whole scan, so rules after it are
							// never checked.
							break;
						}
						if (osSplit.Length > 2)
						{
							osArchitecture = osSplit[2];
						}
						bool osValid = false;
						// The version is compared as a whole, so "=" needs every component the
						// rule gives to match. An unknown operator never matches.
						if (osOperator == "=" && Environment.OSVersion.Version == osVersion)
						{
							osValid = true;
						}
						if (osOperator == "<" && Environment.OSVersion.Version < osVersion)
						{
							osValid = true;
						}
						if (osOperator == ">" && Environment.OSVersion.Version > osVersion)
						{
							osValid = true;
						}
						if (osOperator == "<=" && Environment.OSVersion.Version <= osVersion)
						{
							osValid = true;
						}
						if (osOperator == ">=" && Environment.OSVersion.Version >= osVersion)
						{
							osValid = true;
						}
						if (osValid)
						{
							// Without an architecture the rule disables on version alone. With
							// one, both the version and the process architecture must match.
							if (!string.IsNullOrEmpty(osArchitecture))
							{
								if (REXLibrary.GetProcessArchitecture() == osArchitecture)
								{
									return false;
								}
							}
							else
							{
								return false;
							}
						}
					}
				}
			}
			return true;
		}
		
		
		/// <summary>
		/// Parse a single control node of an ROXML file.
		/// </summary>
		/// <param name="Node">current control node</param>
		/// <returns>true if successful
		/// </returns>
		private bool ParseSettingsControl(XmlNode Node)
		{
			// Do parsing of the xml data nodes
			if (Node.HasChildNodes == true)
			{
				for(int i = 0; i < Node.ChildNodes.Count; i++)
				{
					// Check for languages
					if (Node.ChildNodes[i].Name == "languages")
					{
						// Languages and UserInterface are only marked Valid once their element has
						// appeared.
						Languages.Supported = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[i], "supported");
						Languages.Valid = true;
					}
					// Check for userinterface
					if (Node.ChildNodes[i].Name == "userinterface")
					{
						UserInterface.Supported = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[i], "supported");
						UserInterface.Valid = true;
					}
					// Check for visibility
					if (Node.ChildNodes[i].Name.ToLower() == "visibility")
					{
						Visibility = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "contexts");
					}
					// Check for updater
					if (Node.ChildNodes[i].Name.ToLower() == "updater")
					{
						Updater = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[i], "supported");
					}
					// Check for context
					if (Node.ChildNodes[i].Name == "context")
					{
						REXExtensionSettingsContext Context = new REXExtensionSettingsContext();
						Context.Name = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "name");
						Context.SubName = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "subname");
						Context.MinVersion = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "version");
						Context.Options = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "optionlist");
						Context.Supported = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[i], "supported");
						Context.Languages = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "languages");
						Context.Architecture = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "architecture");
						Context.OperatingSystem = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "os.disable");
						// Style and StyleName change only when the attribute is present and not
						// empty, so the context's defaults stay otherwise.
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[i], "style"))
						{
							string Style = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "style");
							if (!string.IsNullOrEmpty(Style))
							{
								Context.Style = Style;
							}
						}
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[i], "xaml"))
						{
							string StyleName = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "xaml");
							if (!string.IsNullOrEmpty(StyleName))
							{
								Context.StyleName = StyleName;
							}
						}
						// Check if parameters
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[i], "parameters") == false)
						{
							Context.Parameters = true;
						}
						else
						{
							Context.ReadStatus.Parameters = true;
							Context.Parameters = REXXMLHelper.GetAttributeAsBool(Node.ChildNodes[i], "parameters");
						}
						// An architecture mismatch disables the context before the OS rules are
						// checked. The OS check runs only while the context is still supported.
						if (Context.Architecture != "" && REXLibrary.GetProcessArchitecture() != Context.Architecture)
						{
							Context.Supported = false;
						}
						if (Context.Supported)
						{
							Context.Supported = CheckOperatingSystem(Context.OperatingSystem);
						}
						// Check if form mode
						if (REXXMLHelper.IsAttribute(Node.ChildNodes[i], "form"))
						{
							Context.ReadStatus.ControlMode = true;
							string Mode = REXXMLHelper.GetAttributeAsString(Node.ChildNodes[i], "form");
							// Any form value other than "non-modal" or "control" gives a modal
							// form.
							Context.ControlMode = REXControlMode.crm_Modal;
							if (Mode == "non-modal")
							{
								Context.ControlMode = REXControlMode.crm_Modeless;
							}
							if (Mode == "control")
							{
								Context.ControlMode = REXControlMode.crm_Embedded;
							}
						}
						
						// Contexts only ever grow. The same name loaded from several folders adds
						// several entries, and FindContext returns the first one.
						Contexts.Add(Context);
					}
				}
			}
			return true;
		}

		#endregion
	}
}
