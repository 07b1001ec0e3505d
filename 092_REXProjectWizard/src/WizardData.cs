// The project wizard's settings data (REX.ProjectWizard), missing from its sources: what WizardSettings reads
// from the wizard's settings file (contexts, options, defaults, templates, translated files, toolboxes) and
// the wizard and its dialogs use.
using System.Collections.Generic;

namespace REX.ProjectWizard
{
	/// <summary>The code a context gives a source placeholder, checked or not, for each presentation technology.</summary>
	class CodeDataSource
	{
		public string CheckedForms;
		public string UncheckedForms;
		public string CheckedWPF;
		public string UncheckedWPF;
	}

	/// <summary>A feature of the generated project: its files, folders, references, compile conditions and code.</summary>
	class ContextData
	{
		public string Name = "";
		public string Description = "";
		public string Condition = "";
		public bool Checked;
		public bool Hide;
		/// <summary>type="wizard": driven by the dialog, not compiled in.</summary>
		public bool WizardType;
		/// <summary>code="checked": its code is used only when the dialog checked it.</summary>
		public bool WizardTypeChecked;
		/// <summary>The dialog drives this context.</summary>
		public bool WizardSupport;
		public bool WizardChecked;
		public List<string> Files = new List<string>();
		public List<string> Folders = new List<string>();
		public List<string> References = new List<string>();
		public Dictionary<string, CodeDataSource> Sources = new Dictionary<string, CodeDataSource>();
	}

	/// <summary>A switch of the project: the replacement tag and its value when supported or not.</summary>
	class ProjectOption
	{
		public string Name = "";
		public string Tag = "";
		public string Description = "";
		public bool Supported;
		public bool Hide;
		public string ValueTrue = "";
		public string ValueFalse = "";
		public string And = "";
		public string Value = "";
		public string Context = "";
	}

	/// <summary>An option's default in a template's defaults.</summary>
	class ProjectDefault
	{
		public string Name = "";
		public bool Supported;
		public bool Hide;
	}

	/// <summary>A template's defaults: the contexts checked and hidden, and option defaults.</summary>
	class ProjectDefaults
	{
		public string Context = "";
		public string Hide = "";
		public List<ProjectDefault> Options = new List<ProjectDefault>();
	}

	/// <summary>A project template the wizard serves: the name found in the template's path, its dialog and its defaults.</summary>
	class ProjectTemplate
	{
		public string Name = "";
		public string Wizard = "";
		public string Defaults = "";
	}

	/// <summary>A file (by name or extension) whose texts are translated after generation.</summary>
	class ProjectFile
	{
		public string Name = "";
		public string Extension = "";
		public string SubPath = "";
		public bool ASCII;
		/// <summary>The file is a project that joins the solution.</summary>
		public bool Project;
		/// <summary>Where the file was found in the generated project.</summary>
		public string FullPath;
		public Dictionary<string, string> Translation = new Dictionary<string, string>();
	}

	enum ProjectToolboxItemType
	{
		Control,
		Html,
		assembly
	}

	class ProjectToolboxItem
	{
		public ProjectToolboxItemType Type;
		public string Name = "";
		public string Assembly = "";
	}

	/// <summary>A toolbox tab and the items it gets.</summary>
	class ProjectToolbox
	{
		public string Name = "";
		public List<ProjectToolboxItem> Items = new List<ProjectToolboxItem>();
	}
}
