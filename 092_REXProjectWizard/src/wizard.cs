/*
 * Implements a Visual Studio template wizard that collects project options in a dialog, fills the
 * template replacement dictionary, and then fixes up the generated project. RunStarted resolves
 * the SDK folders, picks an unused drive letter as a placeholder root, loads WizardSettings and
 * adds toolbox items. For the matching template it also shows the dialog and writes names, GUIDs,
 * option values and context code snippets into the replacements. ProjectFinishedGenerating then
 * removes or redirects references and project items according to the checked contexts and the SDK
 * paths. RunFinished saves the project, rewrites files by text substitution and adds optional
 * setup and start projects. All three share Settings, the SDK path fields and the Cancel flag,
 * which stops the later callbacks after a cancelled dialog.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using Microsoft.VisualStudio.TemplateWizard;

using EnvDTE;
using VSLangProj;

using REX.Common;

using Autodesk.REX.Framework;

namespace REX.ProjectWizard
{
  /// <summary>
  /// Project Wizard
  /// </summary>
  public class Wizard : IWizard
  {
    public Wizard()
    {
    }

    #region Variables

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Current Application
    /// </summary>
    private EnvDTE.DTE vsApp;
    /// <summary>
    /// Current REX Environment
    /// </summary>
    private REXEnvironment REXEnv;
    /// <summary>
    /// SDK Folder
    /// </summary>
    private string SDKPath = "";
    /// <summary>
    /// SDK Folder
    /// </summary>
    private string SDKCfgPath = "";
    /// <summary>
    /// SDK Drive
    /// </summary>
    private string SDKDrv = "";
    /// <summary>
    /// SDK Development Environment
    /// </summary>
    private bool SDKDevEnv = false;
    /// <summary>
    /// Public SDK Folder
    /// </summary>
    private const string SDKPublic = "Public";
    /// <summary>
    /// Extensions SDK Folder
    /// </summary>
    private const string SDKExtensions = "Extensions";
    /// <summary>
    /// Current Version Name
    /// </summary>
    public static string CurrentVersionName = "";

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Wizard Settings
    /// </summary>
    private WizardSettings Settings = null;

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Project Replacements
    /// </summary>
    private Dictionary<string, string> replacementsDictionaryRef = null;
    /// <summary>
    /// Project Reference
    /// </summary>
    private Project PrjRef = null;
    /// <summary>
    /// Cancel Command
    /// </summary>
    private bool Cancel = false;

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Replace Strings in File
    /// </summary>
    /// <param name="FilePath">File Path</param>
    /// <param name="Translation">MetaData</param>
    public static void ReplaceStrings(string FilePath, Dictionary<string, string> Translation)
    {
      // An empty translation leaves the file untouched, so its attributes and line endings are not
      // rewritten.
      if (Translation.Count == 0)
        return;
      // Setting only the Archive attribute clears flags such as read-only, so the later write can
      // replace the file.
      File.SetAttributes(FilePath, FileAttributes.Archive);
      string[] strs = File.ReadAllLines(FilePath);
      // Every key is applied to every line in dictionary order, so text produced by one
      // replacement can be changed again by a later key.
      for (int i = 0; i < strs.GetLength(0); i++)
      {
        foreach (string key in Translation.Keys)
          strs[i] = strs[i].Replace(key, Translation[key]);
      }
      // The whole file is rewritten line by line, even when no key matched.
      File.WriteAllLines(FilePath, strs);
    }

    #endregion

    #region IWizard Members

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Before Opening File
    /// </summary>
    /// <param name="projectItem">ProjectItem</param>
    public void BeforeOpeningFile(ProjectItem projectItem)
    {
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Project Finished Generation
    /// </summary>
    /// <param name="project">Project Name</param>
    public void ProjectFinishedGenerating(Project project)
    {
      // When RunStarted recorded a cancellation, the project is left exactly as the template
      // produced it.
      if (Cancel)
        return;
      // UI suppression is lifted only while the project is fixed up, and it is set back to true
      // before returning.
      vsApp.SuppressUI = false;
      PrjRef = project;
      Cursor.Current = Cursors.WaitCursor;
      VSProject VSPrj = ((VSProject)project.Object);
      string VSPrjPath = VSPrj.TemplatePath;
      // References are fixed before items, and both depend on Settings.Contexts as the dialog left
      // them.
      UpdateReferences(VSPrj.References);
      UpdateProjectItems(project.ProjectItems);
      // Outside the SDK development environment the template's post-build step is cleared, but
      // only when the project exposes that property.
      if (!SDKDevEnv && (GetProperty(project.Properties, "PostBuildEvent") != null))
        SetProperty(project.Properties, "PostBuildEvent", "");
      vsApp.SuppressUI = true;
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Looks for AssemblyName.dll in five reference folders, chosen by SDKDevEnv. In each folder it
    /// first tries the plain file, and then the subfolder named after a checked context that lists
    /// the assembly. It stops at the first folder where the file exists. If none exists, it returns
    /// the last path tried, so callers must test it with File.Exists.
    /// </summary>
    private string FindSDKReference(string AssemblyName)
    {
      string ReferencePath = "";
      List<string> ReferencesSDK = new List<string>();
      if (SDKDevEnv)
      {
        ReferencesSDK.Add("q:\\ref\\");
        ReferencesSDK.Add("q:\\ref\\Interop\\");
        ReferencesSDK.Add("q:\\ref\\Engine\\");
        ReferencesSDK.Add("n:\\references\\");
        ReferencesSDK.Add("n:\\references\\Interop\\");
      }
      else
      {
        ReferencesSDK.Add(SDKPath + "Extensions\\ref\\");
        ReferencesSDK.Add(SDKPath + "Extensions\\ref\\Interop\\");
        ReferencesSDK.Add(SDKPath + "Extensions\\ref\\Engine\\");
        ReferencesSDK.Add(SDKPath + "Public\\references\\");
        ReferencesSDK.Add(SDKPath + "Public\\references\\Interop\\");
      }
      foreach (string ReferenceSDK in ReferencesSDK)
      {
        ReferencePath = ReferenceSDK + AssemblyName + ".dll";
        if (!File.Exists(ReferencePath))
        {
          foreach (ContextData CtxData in Settings.Contexts)
          {
            // Only contexts that are not wizard types, or that the wizard supports, may redirect
            // the lookup, matching the filter used in CheckReferenceInContexts.
            if (!CtxData.WizardType || CtxData.WizardSupport)
            {
              // Context reference lists are compared in lower case, so the assembly name is
              // lowered before the lookup.
              if (CtxData.Checked && CtxData.References.Contains(AssemblyName.ToLower()))
              {
                ReferencePath = ReferenceSDK + CtxData.Name + "\\" + AssemblyName + ".dll";
                break;
              }
            }
          }
        }
        // The path may have been replaced by a context subfolder path above, so existence is
        // checked again before stopping.
        if (File.Exists(ReferencePath))
          break;
      }
      return ReferencePath;
    }

    /// <summary>
    /// Asks REXAssemblies.Resolve first, using the SDK version name, and returns the loaded
    /// assembly's location when it succeeds. Otherwise it probes every folder from all groups in
    /// Settings.ReferencesPaths. It returns the first existing match, or else the last candidate
    /// tried, which is empty when no folders are configured.
    /// </summary>
    private string FindSystemReference(string AssemblyName)
    {
      Assembly LocAssembly = REXAssemblies.Resolve(this, new ResolveEventArgs(AssemblyName), REXEnv.GetVersionName(), GetType().Assembly);
      if (LocAssembly != null)
        return LocAssembly.Location;
      string ReferencePath = "";
      List<string> ReferencesSys = new List<string>();
      foreach (List<string> sys_refs in Settings.ReferencesPaths.Values)
        ReferencesSys.AddRange(sys_refs);
      foreach (string ReferenceSys in ReferencesSys)
      {
        ReferencePath = ReferenceSys + AssemblyName + ".dll";
        if (File.Exists(ReferencePath))
          break;
      }
      return ReferencePath;
    }

    /// <summary>
    /// The search order depends on the environment: the development environment prefers SDK folders
    /// and falls back to system locations, while an installed SDK does the reverse. The result may
    /// still be a missing path.
    /// </summary>
    private string FindReference(string AssemblyName)
    {
      string ReferencePath;
      if (SDKDevEnv)
      {
        ReferencePath = FindSDKReference(AssemblyName);
        if (!File.Exists(ReferencePath))
          ReferencePath = FindSystemReference(AssemblyName);
      }
      else
      {
        ReferencePath = FindSystemReference(AssemblyName);
        if (!File.Exists(ReferencePath))
          ReferencePath = FindSDKReference(AssemblyName);
      }
      return ReferencePath;
    }

    /// <summary>
    /// Reports whether any eligible context in the given checked state lists the name in its
    /// reference list. Callers ask for both states, so that a reference shared by a checked and an
    /// unchecked context is kept.
    /// </summary>
    private bool CheckReferenceInContexts(string Name, bool Checked)
    {
      foreach (ContextData Context in Settings.Contexts)
      {
        if (Context.WizardSupport || !Context.WizardType)
        {
          if (Context.Checked == Checked && Context.References.Contains(Name.ToLower()))
            return true;
        }
      }
      return false;
    }

    private void UpdateReferences(References Refs)
    {
      // The references are copied to a list first, because Remove and Add change the collection
      // being enumerated.
      List<Reference> RefList = new List<Reference>();
      foreach (Reference R in Refs)
        RefList.Add(R);
      foreach (Reference Ref in RefList)
      {
        // A reference is dropped only when some unchecked context owns it and no checked context
        // does.
        if (CheckReferenceInContexts(Ref.Name, false) && !CheckReferenceInContexts(Ref.Name, true))
        {
          Ref.Remove();
          continue;
        }
        // The start-up assembly reference is kept only for App Store projects.
        if (!Settings.AppStoreProject && (Ref.Name.ToLower() == "arexrevitstart"))
        {
          Ref.Remove();
          continue;
        }

        string PrjPath = Ref.Path;
        string SysPath = FindReference(Ref.Name);
        if (!File.Exists(SysPath))
          SysPath = PrjPath;

        // A reference is re-added from the resolved location only when that path exists and
        // differs from the current one. Otherwise the template's reference is left as it was.
        if (SysPath != PrjPath && File.Exists(SysPath))
        {
          // CopyLocal is read before Remove, because the old Reference object can't be queried
          // after it is removed.
          bool flg = Ref.CopyLocal;
          Ref.Remove();
          Reference NewRef = Refs.Add(SysPath);
          string AssemblyName = Path.GetFileNameWithoutExtension(SysPath).ToLower();
          // Interop assemblies are always copied locally. For example, a resolved Interop.Foo.dll
          // gives "interop.foo", which starts with "interop", so CopyLocal becomes true whatever
          // the old setting was.
          if (AssemblyName.IndexOf("interop") == 0 || AssemblyName.IndexOf("axinterop") == 0)
            NewRef.CopyLocal = true;
          else
            NewRef.CopyLocal = flg;
        }
      }
    }

    private void UpdateProjectItems(ProjectItems Items)
    {
      // The loop walks backwards over the 1-based DTE collection, because UpdateProperties may
      // delete an item or replace it through AddFromFile. Counting down keeps the lower indices
      // valid, and items appended during the loop are not visited.
      for (int i = Items.Count; i > 0; i--)
      {
        ProjectItem projectItem = Items.Item(i);
        // A false result means the item was deleted or replaced, so its old children are not
        // visited.
        if (UpdateProperties(projectItem.Properties, Items, projectItem))
          if ((projectItem.ProjectItems is ProjectItems) && (projectItem.ProjectItems.Count > 0))
            UpdateProjectItems(projectItem.ProjectItems);
      }
    }

    /// <summary>
    /// Walks the project directory recursively and sends every file to TranslateItem, so text
    /// substitution also reaches files that are not in the project.
    /// </summary>
    private void TranslateProjectItems(string Path)
    {
      string[] Entries = Directory.GetFileSystemEntries(Path);
      foreach (string Entry in Entries)
      {
        if (Directory.Exists(Entry))
        {
          TranslateProjectItems(System.IO.Path.Combine(Path, System.IO.Path.GetFileName(Entry)));
          continue;
        }
        TranslateItem(System.IO.Path.Combine(Path, Entry));
      }
    }

    /// <summary>
    /// Looks for the first ProjectFiles entry that matches the file's lower-case name or lower-case
    /// extension, and applies that entry's translation. Only entries flagged as Project record the
    /// file's FullPath, which RunFinished needs to move the setup and start projects.
    /// </summary>
    private void TranslateItem(string OrgPath)
    {
      string ItemExt = Path.GetExtension(OrgPath);
      string ItemName = Path.GetFileName(OrgPath).ToLower();
      foreach (ProjectFile PrjFile in Settings.ProjectFiles)
      {
        if (PrjFile.Name == ItemName)
        {
          ReplaceStrings(OrgPath, PrjFile.Translation);
          // A non-project match stops the search with break, so at most one entry's translation is
          // applied to each file.
          if (!PrjFile.Project)
            break;
          PrjFile.FullPath = OrgPath;
          return;
        }
        if (PrjFile.Extension == ItemExt.ToLower())
        {
          ReplaceStrings(OrgPath, PrjFile.Translation);
          if (!PrjFile.Project)
            break;
          PrjFile.FullPath = OrgPath;
          return;
        }
      }
    }

    /// <summary>
    /// Matches the lower-case item path, by substring, against context folder names when the path
    /// has no extension and against context file names otherwise. For example, a path containing
    /// "\\forms\\" matches a context folder "Forms". Only eligible contexts in the requested
    /// checked state are considered.
    /// </summary>
    private bool CheckFileInContexts(string Path, bool Checked)
    {
      foreach (ContextData Context in Settings.Contexts)
      {
        if (!Context.WizardType || Context.WizardSupport)
        {
          if (Context.Checked == Checked)
          {
            if (System.IO.Path.GetExtension(Path) == "")
            {
              foreach (string Folder in Context.Folders)
              {
                if (Path.IndexOf(Folder.ToLower()) >= 0)
                  return true;
              }
              continue;
            }
            foreach (string File in Context.Files)
            {
              if (Path.IndexOf(File.ToLower()) >= 0)
                return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns true when the caller should go on into the item's children, and false when the item
    /// was deleted or replaced. Items without a FullPath property are left alone.
    /// </summary>
    private bool UpdateProperties(EnvDTE.Properties Properties, ProjectItems Items, ProjectItem projectItem)
    {
      object PathObj = GetProperty(Properties, "FullPath");
      if (PathObj != null)
      {
        string Path = (string)PathObj;

        string PrjPath = Path.ToLower();
        // As with references, an item is removed only when an unchecked context claims it and no
        // checked context does.
        if (CheckFileInContexts(PrjPath, false) && !CheckFileInContexts(PrjPath, true))
        {
          projectItem.Delete();
          return false;
        }

        object IsLinkObj = GetProperty(Properties, "IsLink");
        if (IsLinkObj != null)
        {
          // Non-linked items end at the return below, so the SDK-drive remapping further down
          // applies only to links or to items with no IsLink property.
          if (!(bool)IsLinkObj)
          {
            string RLName = System.IO.Path.GetFileName(Path);
            // Files listed under an "@" key are renamed. For example, "@Main.cs" mapped to
            // "$safeprojectname$Main.cs" with the project name Foo gives FooMain.cs in the same
            // folder, and the item is re-added from that file.
            if (replacementsDictionaryRef.ContainsKey("@" + RLName))
            {
              string RLNewName = replacementsDictionaryRef["@" + RLName].Replace("$safeprojectname$", replacementsDictionaryRef["$safeprojectname$"]);
              PrjPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PrjPath), RLNewName);
              File.Move(Path, PrjPath);
              try
              {
                projectItem.Delete();
                Items.AddFromFile(PrjPath);
                return false;
              }
              catch { }
            }
            return true;
          }
        }

        if (File.Exists(PrjPath))
          return true;

        // Links whose target is under the placeholder drive chosen in RunStarted are remapped. The
        // drive prefix is cut off and replaced by a real root: q:\\ and then n:\\ in the
        // development environment, or SDKPath\\Extensions\\ and then SDKPath\\Public\\ otherwise.
        // For example, a:\\src\\x.cs becomes q:\\src\\x.cs.
        if (PrjPath.IndexOf(SDKDrv) >= 0)
        {
          if (!File.Exists(PrjPath))
          {
            if (SDKDevEnv)
            {
              PrjPath = Path;
              PrjPath = "q:\\" + PrjPath.Substring(SDKDrv.Length, PrjPath.Length - SDKDrv.Length);
              if (!File.Exists(PrjPath))
              {
                PrjPath = Path;
                PrjPath = "n:\\" + PrjPath.Substring(SDKDrv.Length, PrjPath.Length - SDKDrv.Length);
              }
            }
            else
            {
              PrjPath = Path;
              PrjPath = SDKPath + "Extensions\\" + PrjPath.Substring(SDKDrv.Length, PrjPath.Length - SDKDrv.Length);
              if (!File.Exists(PrjPath))
              {
                PrjPath = Path;
                PrjPath = SDKPath + "Public\\" + PrjPath.Substring(SDKDrv.Length, PrjPath.Length - SDKDrv.Length);
              }
            }
          }
          // The item is replaced only when one of the remapped paths exists. Otherwise the broken
          // link stays, and the method returns true.
          if (File.Exists(PrjPath))
          {
            try
            {
              projectItem.Delete();
              Items.AddFromFile(PrjPath);
              return false;
            }
            catch { }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// A linear search by name. It returns null when the property does not exist, which callers use
    /// to detect unsupported properties.
    /// </summary>
    private object GetProperty(EnvDTE.Properties Properties, string Name)
    {
      foreach (Property prop in Properties)
      {
        if (prop.Name == Name)
          return prop.Value;
      }
      return null;
    }

    /// <summary>
    /// Does nothing when no property has the given name.
    /// </summary>
    private void SetProperty(EnvDTE.Properties Properties, string Name, object Value)
    {
      foreach (Property prop in Properties)
      {
        if (prop.Name == Name)
        {
          prop.Value = Value;
          break;
        }
      }
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Project Item Finished Generation
    /// </summary>
    /// <param name="projectItem">Project Name</param>
    public void ProjectItemFinishedGenerating(ProjectItem projectItem)
    {
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Wizard Execution Finished
    /// </summary>
    public void RunFinished()
    {
      // Nothing is done after a cancelled dialog. PrjRef would not have been set in that case
      // anyway.
      if (Cancel)
        return;
      // The project is saved before its folder is scanned, so the files on disk match what Visual
      // Studio generated.
      PrjRef.Save(PrjRef.FullName);
      CSProj CS = new CSProj(new REXContext() { Product = { VersionName = CurrentVersionName } });
      CS.Load(PrjRef.FullName);
      // ReplaceTexts runs before translation, so the Translation dictionaries that
      // TranslateProjectItems applies are already complete.
      Settings.ReplaceTexts();
      TranslateProjectItems(System.IO.Path.GetDirectoryName(PrjRef.FullName));
      foreach (ProjectFile PrjFile in Settings.ProjectFiles)
      {
        if (PrjFile.Project)
        {
          // A setup project is only added when the user asked for one and translation actually
          // found arexsetup.vdproj. It is renamed after the main project, for example
          // FooSetup.vdproj for a project named Foo.
          if ((string.Compare(PrjFile.Name, "arexsetup.vdproj") == 0) && Settings.AddSetupProject && (PrjFile.FullPath != null))
          {
            string NewPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PrjFile.FullPath), string.Format("{0}Setup{1}", PrjRef.Name, System.IO.Path.GetExtension(PrjFile.FullPath)));
            File.Move(PrjFile.FullPath, NewPath);
            PrjRef.DTE.Solution.AddFromFile(NewPath, false);
          }
          // The start project is handled the same way, for example as FooStart.csproj. It is then
          // made the only startup project of the solution.
          if ((string.Compare(PrjFile.Name, "arexstart.csproj") == 0) && Settings.AddStartProject && (PrjFile.FullPath != null))
          {
            string NewPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(PrjFile.FullPath), string.Format("{0}Start{1}", PrjRef.Name, System.IO.Path.GetExtension(PrjFile.FullPath)));
            File.Move(PrjFile.FullPath, NewPath);
            Project NewPrj = PrjRef.DTE.Solution.AddFromFile(NewPath, false);
            PrjRef.DTE.Solution.SolutionBuild.StartupProjects = new object[] { NewPrj.UniqueName };
          }
        }
      }
      // The reference is cleared, so the next run doesn't see this run's project.
      PrjRef = null;
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Add Toolboxes
    /// </summary>
    /// <param name="dte">DTE</param>
    private void AddToolbox(DTE dte)
    {
      // Finds or creates each configured toolbox tab and adds the items it is missing. Any
      // exception ends the whole method silently, so a toolbox problem never stops the wizard.
      ToolBoxTab tbt = null;
      ToolBoxTabs tbs = null;

      try
      {
        // The window found by this identifier is cast to ToolBox. If the lookup or the cast fails,
        // control goes to the catch block.
        ToolBox CT = (ToolBox)(dte.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}")).Object;
        tbs = CT.ToolBoxTabs;
        foreach (ProjectToolbox PrjTB in Settings.Toolboxes)
        {
          tbt = null;
          foreach (ToolBoxTab TB in tbs)
          {
            if (PrjTB.Name == TB.Name)
            {
              tbt = TB;
              break;
            }
          }
          // A tab is matched by exact name and created when none exists, so repeated runs don't
          // duplicate tabs.
          if (tbt == null)
            tbt = tbs.Add(PrjTB.Name);
          tbt.Activate();
          dte.ExecuteCommand("View.PropertiesWindow", "");
          foreach (ProjectToolboxItem PrjTI in PrjTB.Items)
          {
            // An item already present in the tab, matched by name, is skipped.
            bool flg = true;
            foreach (ToolBoxItem TI in tbt.ToolBoxItems)
            {
              if (TI.Name == PrjTI.Name)
              {
                flg = false;
                break;
              }
            }
            if (flg)
            {
              // The SDK path tokens are replaced before the existence check. When the resulting
              // file is missing, the assembly is looked up by the item name through FindReference.
              PrjTI.Assembly = PrjTI.Assembly.Replace("$REXSDKPath$", SDKCfgPath);
              PrjTI.Assembly = PrjTI.Assembly.Replace("$REXSDKSourcesPath$", SDKPath);
              AssemblyName AsmName = new AssemblyName(PrjTI.Assembly);
              if (!File.Exists(PrjTI.Assembly))
                PrjTI.Assembly = FindReference(PrjTI.Name);

              // Items whose type is neither assembly nor Html are not added.
              if (PrjTI.Type == ProjectToolboxItemType.assembly)
                tbt.ToolBoxItems.Add(PrjTI.Name, PrjTI.Assembly, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
              if (PrjTI.Type == ProjectToolboxItemType.Html)
                tbt.ToolBoxItems.Add(PrjTI.Name, PrjTI.Assembly, vsToolBoxItemFormat.vsToolBoxItemFormatHTML);
            }
          }
        }
      }
      catch { }
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Wizard Execution Started
    /// </summary>
    /// <param name="automationObject">AutomationObject</param>
    /// <param name="replacementsDictionary">MetaData Replacements Dictionary</param>
    /// <param name="runKind">Wizard RunKind</param>
    /// <param name="customParams">Wizard Parameters</param>
    public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
    {
      // The flag is reset because the same instance may see several runs. Later callbacks read it
      // to skip their work.
      Cancel = false;
      replacementsDictionaryRef = replacementsDictionary;
      string RVersionName = "";
      // TryGetValue sets RVersionName to null when the template does not define the version key.
      // That value is then used for the context, CurrentVersionName and REXEnvironment.
      replacementsDictionary.TryGetValue("$REXSDKVersion$", out RVersionName);
      REXContext Context = new REXContext();
      CurrentVersionName = Context.Product.VersionName = RVersionName;
      Settings = new WizardSettings(Context);
      vsApp = (EnvDTE.DTE)automationObject;
      vsApp.SuppressUI = false;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        REXEnv = new REXEnvironment(RVersionName);
        SDKPath = REXEnv.GetPath(REXEnvironment.PathType.Sources);
        SDKCfgPath = REXEnv.GetPath(REXEnvironment.PathType.Root);
        // The development environment is assumed when its marker file exists on q:, or when the
        // installed sources folder is missing.
        SDKDevEnv = File.Exists("q:\\src\\cs\\Engine\\version.cfg") || !Directory.Exists(SDKPath);
        DriveInfo[] DrvsInfo = DriveInfo.GetDrives();
        if (DrvsInfo.Length > 0)
        {
          string AvailableDrv = "";
          // Finds the first drive letter from a to z that no mounted drive uses. For example, with
          // only C: and D: mounted, 'a' is free and SDKDrv becomes "a:\\". If every letter is
          // taken, the loop ends with an empty letter.
          for (char chrDrv = 'a'; chrDrv <= 'z'; chrDrv++)
          {
            AvailableDrv = chrDrv.ToString();
            for (int i = 0; i < DrvsInfo.Length; i++)
            {
              if (DrvsInfo[i].Name.ToLower()[0] == chrDrv)
              {
                AvailableDrv = "";
                break;
              }
            }
            if (AvailableDrv != "")
              break;
          }
          SDKDrv = AvailableDrv + ":\\";
          // Both template drive tokens point to the same unused drive. UpdateProperties later
          // recognises that prefix in linked paths and remaps it to real SDK folders.
          replacementsDictionary["$REXSDKQ$"] = SDKDrv;
          replacementsDictionary["$REXSDKN$"] = SDKDrv;
        }
        // Wizard Settings
        Settings.LoadWizardSettings(SDKCfgPath);
        // Toolboxes
        AddToolbox(vsApp);
        // Enumerate through installed REXTemplates
        foreach (ProjectTemplate template in Settings.Templates)
        {
          // A template matches when its name appears in the first custom parameter after position
          // 0, compared without case. The break at the end means only the first matching template
          // is processed.
          if (customParams[0].ToString().ToLower().IndexOf(template.Name.ToLower()) > 0)
          {
            // Only templates with a non-empty Wizard value are processed. The value "extension"
            // selects REXWizard, and any other value is passed to REXWizardCommon.
            if ((template.Wizard == "extension")
              || !string.IsNullOrEmpty(template.Wizard))
            {
              // Defaults
              ProjectDefaults Defaults = null;
              if (!string.IsNullOrEmpty(template.Defaults))
                Settings.Defaults.TryGetValue(template.Defaults, out Defaults);
              // The template defaults override option support and visibility by name. They also
              // reset every context so that only the listed ones are checked or hidden, with names
              // matched as substrings of the defaults strings.
              if (Defaults != null)
              {
                // Update Options
                foreach (ProjectOption Opt in Settings.Options)
                {
                  foreach (ProjectDefault PrjDflt in Defaults.Options)
                  {
                    if (PrjDflt.Name == Opt.Name)
                    {
                      Opt.Supported = PrjDflt.Supported;
                      Opt.Hide = PrjDflt.Hide;
                      break;
                    }
                  }
                }
                // Update Contexts
                foreach (ContextData CtxData in Settings.Contexts)
                {
                  CtxData.Checked = false;
                  CtxData.Hide = false;
                  if (Defaults.Context.IndexOf(CtxData.Name) >= 0)
                    CtxData.Checked = true;
                  if (Defaults.Hide.IndexOf(CtxData.Name) >= 0)
                    CtxData.Hide = true;
                }
              }
              // Technology
              REXPresentationTechnologyType PresentationTechnology = REXPresentationTechnologyType.Forms;
              if (replacementsDictionary.ContainsKey("$REXSDKTechnology$"))
              {
                // WPF is chosen only for the exact value "WPF". Any other value, or a missing key,
                // keeps Windows Forms.
                if (replacementsDictionary["$REXSDKTechnology$"] == "WPF")
                  PresentationTechnology = REXPresentationTechnologyType.WPF;
              }
              // Creating Wizard
              IREXWizard Wizard = null;
              if (template.Wizard != "extension")
                Wizard = new REXWizardCommon(Settings, template.Wizard, PresentationTechnology);
              else
                Wizard = new REXWizard(Settings);
              Wizard.Text = Wizard.Text.Replace("%version%", RVersionName);
              Wizard.Text = Wizard.Text.Replace("%context%", template.Wizard);
              Wizard.SetFrom(SDKDevEnv, ref replacementsDictionary);
              // The UI is unsuppressed and the wait cursor shown during processing, but the dialog
              // is shown with suppression on and the default cursor.
              vsApp.SuppressUI = true;
              Cursor.Current = Cursors.Default;
              Wizard.ShowDialog();
              vsApp.SuppressUI = false;
              Cursor.Current = Cursors.WaitCursor;
              // Cancelling throws an exception that the catch below swallows, which skips all
              // replacement steps. Because Cancel is set, the exception raised after the catch
              // then aborts template generation.
              if (Wizard.DialogResult == DialogResult.Cancel)
              {
                Cancel = true;
                throw new Exception("");
              }
              // The dialog's choices are written back into the dictionary before the project name
              // keys, which are taken from Settings.
              Wizard.SetTo(ref replacementsDictionary);
              // Project Name
              replacementsDictionary["$safeprojectname$"] = Settings.ProjectName;
              replacementsDictionary["$projectname$"] = Settings.ProjectName;
              // REX Options
              Settings.ProjectGUID = REXGuid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper();
              // Dictionary.Add throws when a key already exists. The outer catch would swallow
              // that and skip every later step, so these keys must not come from the template.
              replacementsDictionary.Add("$REXNewProjectGUID$", Settings.ProjectGUID);
              replacementsDictionary.Add("$REXModuleDescription$", Settings.ModuleDescription);
              replacementsDictionary.Add("$REXModuleFullDescription$", Settings.ModuleFullDescription);
              replacementsDictionary.Add("$REXModuleCategoryName$", Settings.ModuleCategoryName);
              replacementsDictionary.Add("$REXModuleCategoryDescription$", Settings.ModuleCategoryDescription);
              replacementsDictionary.Add("$REXCompillationConditionsDefines$", Settings.CompillationConditionsDefines);
              // The module path is built as destination folder, then bin folder, then
              // ProjectName.dll. For example, C:\\P, bin and Foo give C:\\P\\bin\\Foo.dll.
              replacementsDictionary.Add("$REXModuleFullPath$", replacementsDictionary["$destinationdirectory$"] + "\\" + Settings.ProjectBinFolder + "\\" + Settings.ProjectName + ".dll");
              replacementsDictionary.Add("$REXModuleId$", System.Guid.NewGuid().ToString());
              replacementsDictionary.Add("$REXVisibilityMode$", Settings.ModuleRevitVisibility);
              replacementsDictionary.Add("$REXVendorId$", Settings.ModuleVendorId);
              replacementsDictionary.Add("$REXVendorDescription$", Settings.ModuleVendorDescription);
              replacementsDictionary.Add("$REXSrcExtension.Layouts.AdditionalOptions$", Settings.SourceExtensionLayoutOptions);
              replacementsDictionary.Add("$RevitUserAddinsPath$", Settings.RevitAddinPath);
              replacementsDictionary.Add("$REXUIType$", Settings.UIType);
              replacementsDictionary.Add("$ApplicationPluginsPath$", Settings.ApplicationPluginsPath);
              replacementsDictionary.Add("$REXAppStoreGUID$", Settings.AppStoreAddInGuid.ToString());
              replacementsDictionary.Add("$ApplicationInitializedEventArgs$", "<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs>");

              Settings.AppStoreProductCode = REXGuid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper();
              replacementsDictionary.Add("$AppStoreProductCode$", Settings.AppStoreProductCode);
              Settings.AppStoreUpgradeCode = REXGuid.NewGuid().ToString().Trim("{}".ToCharArray()).ToUpper();
              replacementsDictionary.Add("$AppStoreUpgradeCode$", Settings.AppStoreUpgradeCode);

              // Options
              foreach (ProjectOption Opt in Settings.Options)
              {
                // An option bound to contexts is supported only when a checked, non-wizard-type
                // context's name appears in its Context string. This overrides the value set by
                // the defaults.
                if (!string.IsNullOrEmpty(Opt.Context))
                {
                  Opt.Supported = false;
                  foreach (ContextData CtxData in Settings.Contexts)
                  {
                    if (!CtxData.WizardType && (Opt.Context.IndexOf(CtxData.Name) >= 0) && CtxData.Checked)
                    {
                      Opt.Supported = true;
                      break;
                    }
                  }
                }
                if (string.IsNullOrEmpty(Opt.And))
                  replacementsDictionary.Add(Opt.Tag, Opt.Supported ? Opt.ValueTrue : Opt.ValueFalse);
                else
                {
                  // When an option and its And partner are both supported, both true values are
                  // blanked, so each tag receives an empty string. A partner whose tag was already
                  // added keeps its earlier value.
                  foreach (ProjectOption OptAnd in Settings.Options)
                  {
                    if ((OptAnd.Name == Opt.And) && Opt.Supported && OptAnd.Supported)
                    {
                      Opt.ValueTrue = "";
                      OptAnd.ValueTrue = "";
                      break;
                    }
                  }
                  if (!replacementsDictionary.ContainsKey(Opt.Tag))
                    replacementsDictionary.Add(Opt.Tag, Opt.Supported ? Opt.ValueTrue : Opt.ValueFalse);
                }
              }
              // Settings are loaded again from the configuration folder before the context code
              // sources are read.
              Settings.LoadWizardSettings(SDKCfgPath);

              foreach (ContextData CtxData in Settings.Contexts)
              {
                // A context takes part when it is not a wizard type, when no wizard type is
                // checked, or when it is the checked wizard.
                if ((!CtxData.WizardType) || (!CtxData.WizardTypeChecked) || CtxData.WizardChecked)
                {
                  foreach (string SrcName in CtxData.Sources.Keys)
                  {
                    CodeDataSource Src = CtxData.Sources[SrcName];
                    string Code;
                    // Each source key gets one of four variants, depending on the presentation
                    // technology and the context's checked state. A missing variant becomes an
                    // empty string, and later contexts overwrite earlier ones for the same key.
                    if (PresentationTechnology == REXPresentationTechnologyType.WPF)
                    {
                      if (CtxData.Checked)
                        Code = Src.CheckedWPF;
                      else
                        Code = Src.UncheckedWPF;
                    }
                    else
                    {
                      if (CtxData.Checked)
                        Code = Src.CheckedForms;
                      else
                        Code = Src.UncheckedForms;
                    }
                    if (Code == null)
                      Code = "";
                    if (!replacementsDictionary.ContainsKey(SrcName))
                      replacementsDictionary.Add(SrcName, Code);
                    else
                      replacementsDictionary[SrcName] = Code;
                  }
                }
              }

              // The category description known for the chosen category replaces the value added
              // earlier under the same key.
              if (Settings.Categories.ContainsKey(Settings.ModuleCategoryName))
              {
                Settings.ModuleCategoryDescription = Settings.Categories[Settings.ModuleCategoryName];
                replacementsDictionary["$REXModuleCategoryDescription$"] = Settings.ModuleCategoryDescription;
              }
              break;
            }
          }
        }
      }
      catch { }
      // These steps run on success, on failure and on cancellation alike, because every exception
      // from the try block is swallowed.
      Cursor.Current = Cursors.Default;
      vsApp.SuppressUI = true;
      // Template generation is aborted only after a cancelled dialog. Other errors end RunStarted
      // normally with whatever replacements were already set.
      if (Cancel)
        throw new Exception("Operation aborted by the user.");
    }

    //------------------------------------------------------------------------------------------

    /// <summary>
    /// Should Add Project Item
    /// </summary>
    /// <param name="filePath">File Path</param>
    public bool ShouldAddProjectItem(string filePath)
    {
      // Every template item is added. Filtering happens later in UpdateProperties.
      return true;
    }

    #endregion
  }
}
