/*
 * Asks a chosen extension to clear what it created by running its "OperationClear" command. Run
 * initialises Settings and Configuration and prunes Modules to names with an existing assembly. It
 * lets the user choose one: a dialog for several names, a yes/no prompt for one. It then records
 * the choice in the history and loads the extension under a separate context marked with the clear
 * run context. Finally it reports the command's result. Every completed path returns eOK. Run has
 * no catch, so exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.REX.Framework;
using System.IO;
using Autodesk.Common;
using System.Windows.Forms;
using REX.Manager.Resources.Dialogs;
using REX.Common.Manager;
using REX.Common;

namespace REX.Manager
{
  public class Remover
  {
    private Settings settingsRef = new Settings();
    private Configuration configRef = new Configuration();

    private List<String> modulesRef;
    public List<String> Modules
    {
      set { modulesRef = value; }
      get { return modulesRef; }
    }

    internal Configuration Configuration
    {
      get { return configRef; }
    }

    internal Settings Settings
    {
      get { return settingsRef; }
    }

    /// <summary>
    /// Run for Remover interface
    /// </summary>
    public REXResultType Run(REXContext context)
    {
      Cursor.Current = Cursors.WaitCursor;

      Settings settings = settingsRef;
      settings.Initialize(context);

      Configuration configuration = configRef;
      configuration.Load(settings.getConfigFilename());

      // nacteni resources AResourcesControl
      AResourcesControlCultureManager.Get(context.Control.CultureInfoName);

      if (Modules != null && Modules.Count == 1 && Modules[0] == "")
      {
        MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strNoData, REX.Manager.Resources.Strings.Texts.strExtensions);
        return REXResultType.eOK;
      }

      if (Modules != null)
      {
        // Same in-place pruning as in Modifier: i-- rechecks the index that the next name has
        // shifted into.
        for (int i = 0; i < Modules.Count; i++)
        {
          String modulespath = REXAccessibility.GetStandardExtensionFullPath(settings.GetEnv(), Modules[i]);
          if (modulespath == null || !File.Exists(modulespath))
          {
            Modules.RemoveAt(i);
            i--;
          }
        }
      }

      if (Modules == null || Modules.Count == 0)
      {
        MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strNoSelection, REX.Manager.Resources.Strings.Texts.strExtensions);
        return REXResultType.eOK;
      }

      XMLStructure structure = new XMLStructure();
      structure.ReadExtensionsXMLData(settings.getModulesFilename(), settings.getBaseManagerXMLFile(), settings.getBaseManagerXMLResourceFile());

      String name;
      if (Modules.Count > 1)
      {
        DModifier dialogModifier = new DModifier();
        dialogModifier.Create(settingsRef);
        // An empty selection ends the run without removing anything.
        name = dialogModifier.SelectModule(structure, Modules.ToArray());
        if (name == "")
          return REXResultType.eOK;
      }
      else
      {
        REXManagerXMLItem module = structure.GetItemsDictionary()[Modules[0]];
        // A single module is confirmed with a yes/no prompt; No ends the run.
        if (MessageBox.Show(REX.Manager.Resources.Strings.Texts.strRemoveElementAsk.Replace("%s", module.Description), REX.Manager.Resources.Strings.Texts.strExtensions, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          name = Modules[0];
        }
        else return REXResultType.eOK;
      }
      // find module
      REXManagerXMLItem info = structure.GetItemsDictionary()[name];
      // vypočítám URL k rozšíření v local
      String exe = ((REXManagerXMLItemRunnable)info).GetAssemblyPath(this.Settings.GetEnv());
      // A missing assembly is logged as an execute failure, and the run ends without a message to
      // the user.
      if (!File.Exists(exe))
      {
        REXLogger.Log(REXErrors.ErrorCode.eMANAGER_EXECUTE_FAIL, "Could not launch extension: " + exe);
        return REXResultType.eOK;
      }

      // The history is updated before the extension is loaded, so it is recorded even if loading
      // or the command fails later.
      String cls = ((REXManagerXMLItemRunnable)info).Class;

      // update history
      configuration.actualizeHistory(((REXManagerXMLItemRunnable)info).Name);

      REXApplicationInstance extInstance = new REXApplicationInstance();
      if (extInstance.LoadExtension(exe, cls))
      {
        IREXApplication2 extension = extInstance.Extension;
        if (extension == null)
        {
          // Not caught in this method, so it propagates to the caller of Run.
          throw new Exception("Extension does not implement IREXApplication2 interface!");
        }

        // creating arguments for extension application
        REXContext moduleContext = new REXContext();
        // moduleContext is filled from the caller's context via REXContext.Set. REX_RunContext is
        // then set on moduleContext, and an existing entry is overwritten rather than added a
        // second time.
        REXContext.Set(ref moduleContext, ref context);

        if (moduleContext.Extension.References.ContainsKey("REX_RunContext"))
        {
          moduleContext.Extension.References["REX_RunContext"] = "OperationClear";
        }
        else
        {
          moduleContext.Extension.References.Add("REX_RunContext", "OperationClear");
        }
        // The clear command is sent only if Create succeeds; its outcome is read afterwards from
        // moduleContext.Extension.Result.
        if (extension.Create(ref moduleContext))
        {
          // command for ExtClear operation
          REXCommand commandApp = new REXCommand(REXCommandType.eCommandMenu);
          commandApp.CommandObject = "OperationClear";

          extension.Command(ref commandApp);

          // eRetry shows the not-implemented text and eCancel the failure text; eOK and any other
          // result show nothing.
          switch (moduleContext.Extension.Result)
          {
            case REXResultType.eOK:
              // do nothing
              break;
            case REXResultType.eRetry:
              MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strRemoveElementsNotImplemented, REX.Manager.Resources.Strings.Texts.strExtensions);
              break;
            case REXResultType.eCancel:
              MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strRemoveElementsFailed, REX.Manager.Resources.Strings.Texts.strExtensions);
              break;
          }
        }
      }
      return REXResultType.eOK;
    }
  }
}
