/*
 * Launches one extension chosen from a caller-supplied list of module names. Run initialises
 * Settings and Configuration and drops names whose assembly file is missing. It then starts the
 * single remaining module directly, or lets the user pick one in a selection dialog. LaunchItem
 * loads the assembly, creates the extension and shows it. Modules must be assigned before Run, and
 * Run prunes that list in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.REX.Framework;
using System.IO;
using Autodesk.Common;
using System.Windows.Forms;
using REX.Manager.Resources.Dialogs;
using REX.Common;
using REX.Common.Manager;

namespace REX.Manager
{
  public class Modifier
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
    /// Run for Modifier interface
    /// </summary>
    public REXResultType Run(REXContext context)
    {
      // Registers a domain-wide handler so that unhandled exceptions, including ones raised later
      // inside the launched extension, are logged.
      try
      {
        // Nahrání observeru do AppDomain pro odchtageni excpetion ve spousteny aplikaci a predani logovaci funkonalite
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        Cursor.Current = Cursors.WaitCursor;

        Settings settings = settingsRef;
        settings.Initialize(context);

        Configuration configuration = configRef;
        configuration.Load(settings.getConfigFilename());

        // nacteni resources AResourcesControl
        AResourcesControlCultureManager.Get(context.Control.CultureInfoName);


        // A list holding only an empty string means the caller had no data. That case gets its own
        // message instead of the no-selection one.
        if (Modules != null && Modules.Count == 1 && Modules[0] == "")
        {
          MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strNoData, REX.Manager.Resources.Strings.Texts.strExtensions);
          return REXResultType.eOK;
        }

        if (Modules != null)
        {
          // Entries without an existing assembly are removed, and i-- re-examines the index after
          // the shift. For [A, B, C] with B missing, B is removed at i = 1, i drops to 0, and the
          // increment then checks C at index 1.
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

        // Also reached when every name was pruned above.
        if (Modules == null || Modules.Count == 0)
        {
          MessageBox.Show(settings.getParentWindow(), REX.Manager.Resources.Strings.Texts.strNoSelection, REX.Manager.Resources.Strings.Texts.strExtensions);
          return REXResultType.eOK;
        }

        //don't open the dialog when there is only one module selected
        if (Modules.Count == 1)
        {
          // With a single module no tree is built and no dialog is shown; the item is taken
          // straight from the flat dictionary.
          REXManagerXML modXML = new REXManagerXML();
          modXML.ReadExtensionsXMLData(settings.getModulesFilename(), settings.getBaseManagerXMLFile(), settings.getBaseManagerXMLResourceFile());

          REXManagerXMLItem item = modXML.GetItemsDictionary()[Modules[0]];
          return LaunchItem(context, item);
        }
        else
        {
          // For several modules, the category tree and both manager XML files are loaded for the
          // selection dialog.
          XMLStructure structure = new XMLStructure();
          structure.ReadXMLTree(settings.getModulesFilename());
          structure.ReadManagerXML(settings.getBaseManagerXMLFile());
          structure.ReadManagerXML(settingsRef.getBaseManagerXMLResourceFile());

          DModifier dialogModifier = new DModifier();
          dialogModifier.Create(settingsRef);
          String name = dialogModifier.SelectModule(structure, Modules.ToArray());

          // An empty name from the dialog ends the run without launching anything.
          if (name == "")
            return REXResultType.eOK;

          REXManagerXMLItem item = structure.GetItemsDictionary()[name];
          return LaunchItem(context, item);
        }
      }
      catch (Exception e)
      {
        REXLogger.Log(REXLogger.Level.ERROR, "Modifier exception catched: " + e.Message);
        return REXResultType.eCancel;
      }
    }


    /// <summary>
    /// Exception observer pro všechny potomky aplikačního domény
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
    {
      // ExceptionObject can be any object; values that are not an Exception are not logged.
      Exception ex = e.ExceptionObject as Exception;

      if (ex != null)
      {
        REXLogger.Set("Engine");
        REXLogger.Log(REXLogger.Level.CRITICAL, "Unhandled exception!", ex, true);
      }
    }

    /// <summary>
    /// Launches only items whose runtime type is exactly REXManagerXMLItemExtension and whose
    /// assembly exists; shells and other items fall through. Every path returns eOK. Failures while
    /// creating the extension are shown in a message box and logged, not propagated.
    /// </summary>
    protected REXResultType LaunchItem(REXContext ctx, REXManagerXMLItem info)
    {
      Cursor.Current = Cursors.Default;

      if (info != null && info.GetType().Equals(typeof(REXManagerXMLItemExtension))
        && File.Exists(((REXManagerXMLItemRunnable)info).GetAssemblyPath(this.Settings.GetEnv())))
      {
        REXApplicationInstance extInstance = new REXApplicationInstance();
        if (extInstance.LoadExtension(((REXManagerXMLItemRunnable)info).GetAssemblyPath(this.Settings.GetEnv()), ((REXManagerXMLItemRunnable)info).Class))
        {
          try
          {
            IREXApplication2 extension = extInstance.Extension;
            if (extension == null)
            {
              // Thrown inside the try, so it ends in the message box and log below.
              throw new Exception("Extension does not implement IREXApplication2 interface!");
            }

            // The extension name is set on the context before Create, so the extension receives
            // the name of the item that launched it.
            ctx.Extension.Name = info.Name;
            if (extension.Create(ref ctx))
            {
              extension.Show();
              return REXResultType.eOK;            // nechci nacitat nic z aplikace managera (vyhodnoceni v aplikaci)
            }
          }
          catch (Exception e)
          {
            MessageBox.Show(settingsRef.getParentWindow(), e.Message, REX.Manager.Resources.Strings.Texts.strExtensions);
            REXLogger.Log(REXErrors.ErrorCode.eMANAGER_EXECUTE_FAIL, e);
          }
        }

      }

      return REXResultType.eOK;
    }
  }
}
