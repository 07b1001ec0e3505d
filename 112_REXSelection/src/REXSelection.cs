/*
 * Forwards selection and data storage to a platform implementation picked by the interface type,
 * either Revit API or Robot OM. Each public method first calls Initialize, which creates that
 * implementation and loads the XML selection settings, and returns null or false when no
 * implementation matches. Lists returned by the platform pass through PrepareSelection with the
 * caller's options. The string-context overloads turn a context name into a filter from the
 * settings and then reuse the filter overloads, while the static helpers merge category modules
 * into an element or reduce it to one module.
 */
using System;
using System.Linq;


using Autodesk.REX.Framework.Types;
using Autodesk.REX.Framework;
using REX.API;



using REX.Common;
using REX.Selection.Revit;
using REX.Selection.RSA;

namespace REX.Selection
{
	//REXSelection is class which select all relevant elements or only element which user chous
	public class REXSelection : IREXSelection
	{
		private IREXSelection selection;
		private REXInterfaceType type;
		private object application;

		/// <summary>
		/// Non-null whenever Initialize has returned true, which GetFilter relies on.
		/// </summary>
		private REXSelectionSettings settings;

		public REXSelection(REXInterfaceType interfaceType, object application)
		{
			this.type = interfaceType;
			this.application = application;
		}


		#region Initialize
		/// <summary>
		/// Settings are created only together with a selection, so an unsupported type leaves both
		/// null and each call retries and returns false. LoadSettings' result is not checked;
		/// without a loaded file, context lookups return null.
		/// </summary>
		private bool Initialize()
		{
			if (this.selection == null || this.settings == null)
			{
				if (this.type == REXInterfaceType.RevitAPI)
					this.selection = new Revit.REXRevitSelection(this.application);
				else if (this.type == REXInterfaceType.RobotOM)
					this.selection = new RSA.REXRSASelection(this.application);

				if (this.selection != null && settings == null)
				{
						this.settings = new REXSelectionSettings();
						this.settings.LoadSettings();
				}

				if (this.selection != null)
					return true;
				else return false;
			}
			return true;
		}
		#endregion

		#region Selection of elements

		/// <summary>
		/// Null when initialization fails or the platform returns null.
		/// </summary>
		public REXSelectionElements Get(REXSelectionOptions options, REXSelectionFilter filter)
		{
			if (Initialize())
			{
				REXSelectionElements elements = this.selection.Get(options, filter);
				if(elements!=null)
					elements.PrepareSelection(options);
				return elements;
			}
			else
				return null;
		}


		public REXSelectionElements GetAll(REXSelectionOptions options, REXSelectionFilter filter)
		{
			if (Initialize())
			{
				REXSelectionElements elements = this.selection.GetAll(options, filter);
				if (elements != null)
					elements.PrepareSelection(options);
				return elements;
			}
			else
				return null;
		}
		#endregion


		#region Save/Load

		

		public bool SaveAdditionalData(object element, REXSelectionElement selectedElement)
		{
			if (Initialize())
				return this.selection.SaveAdditionalData(element, selectedElement);
			else
				return false;
		}


		#region Save/Load REX data
		//<remarks>Save data in element with name dataName</remarks>
		public bool SaveData(object element, string dataName, object data)
		{
			if (Initialize())
				return this.selection.SaveData(element, dataName, data);
			else
				return false;
		}

		//<remarks>Load data in element with name dataName</remarks>
		public object LoadData(object element, string dataName)
		{
			if (Initialize())
				return this.selection.LoadData(element, dataName);
			else
				return null;
		}
		#endregion



		#endregion

		#region Non Static support
		public REXSelectionElements Get(REXSelectionOptions options, string context)
		{
			if (Initialize())
			{
				REXSelectionFilter contextFilter = GetFilter(context);

				if (contextFilter != null)
					return Get(options, contextFilter);
				else
					return null;
			}
			else
				return null;
		}

		public REXSelectionElements GetAll(REXSelectionOptions options, string context)
		{
			if (Initialize())
			{
				REXSelectionFilter contextFilter = GetFilter(context);

				if (contextFilter != null)
					return GetAll(options, contextFilter);
				else
					return null;
			}
			else
				return null;
		}
		#endregion

		#region Support

		#region Set settings to the selected element

		/// <summary>
		/// Matches modules by case-insensitive name: a match takes the category's Options,
		/// Multiselection and Type but keeps its own REXDataExist, and other modules are added as
		/// the category's own instances.
		/// </summary>
		internal static void SetModules(REXSelectionElement selectedElement, REXSelectionCategory sc)
		{
			if (selectedElement.Modules.Count > 0)
			{
				foreach (REXSelectionModule mod in sc.Modules)
				{
					if (selectedElement.Modules.Find(x => x.Name.ToLower() == mod.Name.ToLower()) == null)
						selectedElement.Modules.Add(mod);
					else
					{
						REXSelectionModule module = selectedElement.Modules.Find(x => x.Name.ToLower() == mod.Name.ToLower());
						module.Options = mod.Options;
						module.Multiselection = mod.Multiselection;
						module.Type = mod.Type;
					}
				}
			}
			else //first module
			{
				foreach (REXSelectionModule mod in sc.Modules)
					selectedElement.Modules.Add(mod);
			}
		}
		#endregion

		#region Modules 
		/// <summary>
		/// Keeps the first module with REXData, or the first module when OnlyIfDataExists is false
		/// and none has data, and sets ElementType to its Type; with OnlyIfDataExists true and no
		/// data, nothing changes.
		/// </summary>
		public static void ForceOneElementType(REXSelectionElement selectedElement, 
			bool OnlyIfDataExists)
		{
			if (selectedElement.Modules == null)
				return;
			if (selectedElement.Modules.Count == 0)
				return;
			REXSelectionModule module = selectedElement.Modules.Find(x => x.REXDataExist);

			if (!OnlyIfDataExists && module==null)
				module = selectedElement.Modules[0];

			if (module != null)
			{
				selectedElement.Modules.Clear();
				selectedElement.Modules.Add(module);
				selectedElement.ElementType = module.Type;
			}
		}
		#endregion
		#region Get settings from XML file

		private REXSelectionFilter GetFilter(string context)
		{
			// The default key is the lower-cased type name, e.g. RevitAPI gives "revitapi", and a
			// non-empty context replaces it. Keys compare case-sensitively, so the XML attribute
			// must match exactly; a context with no categories counts as no filter.
			REXSelectionFilter filter = this.settings.GetFilter(this.type.ToString().ToLower(), context); ;
			if (filter == null)
				return null;
			if (filter.Categories.Count == 0)
				return null;
			return filter;
		}

		#endregion

		#endregion
	}
}
