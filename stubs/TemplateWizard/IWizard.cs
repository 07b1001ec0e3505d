// Stand-in for the development environment's template-wizard interface (Microsoft.VisualStudio.TemplateWizard):
// the calls the environment makes on a template's wizard while it creates a project from the template.
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    /// <summary>What the template is being run for.</summary>
    public enum WizardRunKind
    {
        AsNewProject
    }

    /// <summary>A template's wizard, called by the environment before, while and after it creates the project.</summary>
    public interface IWizard
    {
        /// <summary>Before the files are made: the template's replacements, the automation object (DTE) and the template's custom parameters (its file first).</summary>
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
        /// <summary>Asked for each file of the template before it is added to the project.</summary>
        bool ShouldAddProjectItem(string filePath);
        void ProjectFinishedGenerating(Project project);
        void ProjectItemFinishedGenerating(ProjectItem projectItem);
        void BeforeOpeningFile(ProjectItem projectItem);
        void RunFinished();
    }
}
