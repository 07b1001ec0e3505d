/*
 * Entry point of the extension manager: it rebuilds the module catalogue, then either shows the
 * manager dialog or returns module descriptors. Run and Extensions share one preparation sequence.
 * They store the context and register with the engine, initialise Settings, load Configuration,
 * delete the merged modules XML, rebuild it with FindNewModules and read it into an XMLStructure.
 * Run then checks protection and shows the dialog, while Extensions turns the entries into
 * IREXExtensionModule objects. RunPreferences and the regional-settings methods need contextRef
 * set first, and they report to listeners through ManagerEvent.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.IO;
using Autodesk.Common;
using System.Windows.Forms;
using REX.Common;
using REX.Common.Manager;
using REX.Manager.Resources.Dialogs;

namespace REX.Manager
{
  public class Manager : IREXManager2
  {
    /// <summary>
    /// These instances are shared by every entry point; each run re-initialises them in place
    /// instead of creating new ones.
    /// </summary>
    private Settings settingsRef = new Settings();
    private Configuration configRef = new Configuration();

    /// <summary>
    /// Assigned by RunPreferences, Run and Extensions. ShowRegionalSettings dereferences it, so one
    /// of those must run first.
    /// </summary>
    private REXContext contextRef = null;

    private string message = string.Empty;

    public event REXManagerHandler ManagerEvent;

    public Manager()
    {
      REXSharedAssemblies.Initialize();
    }

    public String Message
    {
      set { message = value; }
      get { return message; }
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
    /// Run Preferences for IREXManager interface
    /// </summary>
    public REXResultType RunPreferences(REXContext context)
    {
      //inicializace managera
      contextRef = context;
      contextRef.Engine.Manager = this;

      // Raises the load event, then shows the preferences form modally; only a confirmed form
      // raises the changed event.
      ShowRegionalSettings();

      return REXResultType.eOK;
    }

    /// <summary>
    /// Run for IREXManager interface
    /// </summary>
    public REXResultType Run(REXContext context)
    {
      try
      {
        //inicializace managera
        contextRef = context;
        contextRef.Engine.Manager = this;

        // The wait cursor covers the folder scan and XML parsing and is reset only just before
        // ShowDialog.
        Cursor.Current = Cursors.WaitCursor;

        Settings settings = settingsRef;
        settings.Initialize(context);

        Configuration configuration = configRef;
        // Configuration must be loaded before REXLogger.Set below, which takes its log file,
        // format and level from it.
        configuration.Load(settings.getConfigFilename());

        //smaze xml hlavniho managera -- z duvodu zmen v prostredi a pridane linkmanageru do XML
        try
        {
          // Deleting the merged modules file makes FindNewModules rebuild it. Read-only is cleared
          // first so File.Delete does not refuse the file. A missing file raises
          // FileNotFoundException, which is an IOException, so it is only logged.
          string filenameXML = settings.getModulesFilename();

          FileAttributes attributes = File.GetAttributes(filenameXML);
          File.SetAttributes(filenameXML, attributes & ~(FileAttributes.ReadOnly));
          File.Delete(filenameXML);
        }
        catch (IOException)
        {
          REXLogger.Log(REXLogger.Level.LOG, "Cannot unlink modules file");
        }
        settings.CheckModulesFilenameVer();

        REXLogger.Set("Revit", configuration.LogFile, configuration.LogFormat, (REXLogger.Level)configuration.LogLevel);
        REXLogger.Log(REXLogger.Level.LOG, "REXManager started");

        // nacteni resources AResourcesControl
        AResourcesControlCultureManager.Get(context.Control.CultureInfoName);

        //prohledani adresaru a jejich priprava na zobrazeni
        FindNewModules(contextRef, settingsRef);

        //nacteni XML dat
        XMLStructure xmlstruct = new XMLStructure();
        xmlstruct.ReadExtensionsXMLData(settingsRef.getModulesFilename(), settingsRef.getBaseManagerXMLFile(), settingsRef.getBaseManagerXMLResourceFile());

        xmlstruct.CheckProtection();

        DMngr dialogManager = new DMngr();
        dialogManager.Create(xmlstruct, context, this);
        dialogManager.Init();

        Cursor.Current = Cursors.Default;
        // A Retry result from the dialog reruns the whole preparation and dialog. The outcome
        // below is taken from context.Extension.Result.
        if (dialogManager.ShowDialog(settings.getParentWindow()) == DialogResult.Retry)
        {
          // restart dialogu
          Run(context);
        }
        // v Run() je nutné použít výsledek standardního Run managera - i v případě RunPreference
        if (context.Extension.Result == REXResultType.eCancel)
        {
          return REXResultType.eCancel;
        }

        return REXResultType.eOK;
      }
      catch (Exception e)
      {
        // Any exception during preparation or the dialog is logged as critical and reported as
        // eCancel.
        REXLogger.Log(REXLogger.Level.ERROR, "Manager exception catched: " + e.Message, e, REXLogger.LogCategory.CRITICAL);
        return REXResultType.eCancel;
      }
    }
    /// <summary>
    /// Extensions for IREXManager2 interface
    /// </summary>
    public List<IREXExtensionModule> Extensions(REXContext context)
    {
      try
      {
        //inicializace managera
        contextRef = context;
        contextRef.Engine.Manager = this;

        Cursor.Current = Cursors.WaitCursor;

        Settings settings = settingsRef;
        settings.Initialize(context);

        configRef.Load(settings.getConfigFilename());

        //smaze xml hlavniho managera -- z duvodu zmen v prostredi a pridane linkmanageru do XML
        try
        {
          string filenameXML = settings.getModulesFilename();

          FileAttributes attributes = File.GetAttributes(filenameXML);
          File.SetAttributes(filenameXML, attributes & ~(FileAttributes.ReadOnly));
          File.Delete(filenameXML);
        }
        catch (IOException)
        {
          REXLogger.Log(REXLogger.Level.LOG, "Cannot unlink modules file");
        }
        settings.CheckModulesFilenameVer();

        // nacteni resources AResourcesControl
        AResourcesControlCultureManager.Get(context.Control.CultureInfoName);

        //prohledani adresaru a jejich priprava na zobrazeni
        FindNewModules(contextRef, settingsRef);

        //nacteni XML dat
        XMLStructure xmlstruct = new XMLStructure();
        xmlstruct.ReadExtensionsXMLData(settingsRef.getModulesFilename(), settingsRef.getBaseManagerXMLFile(), settingsRef.getBaseManagerXMLResourceFile());

        // Only extension and shell entries become modules; the logger setup, protection check and
        // dialog from Run are skipped.
        return xmlstruct.BuildExtensionModuleList(settingsRef);
      }
      catch (Exception e)
      {
        REXLogger.Log(REXLogger.Level.ERROR, "Manager.Extensions exception catched: " + e.Message, e, REXLogger.LogCategory.CRITICAL);
        // Callers get null, not an empty list, when preparation fails.
        return null;
      }
    }

    private void Settings_SettingsInitialize(out REXContext context)
    {
      context = contextRef;
    }

    /// <summary>
    /// Scans every module folder the environment lists and picks one XML description per module. It
    /// decides whether each module is supported for the current product and merges the supported
    /// ones into the modules file. It returns how many were merged. A failure on one module is
    /// logged and the scan continues; the merged document is saved after the loop either way.
    /// </summary>
    public static int FindNewModules(REXContext context, Settings settings)
    {
      XMLMerger created = new XMLMerger();
      // Run and Extensions delete this file just before calling here.
      created.LoadBaseDoc(settings.getModulesFilename());

      string productName = REXController.GetProductName(ref context);
      string productSubName = REXController.GetProductSubName(ref context);
      string productSubNameDefault = REXController.GetProductSubNameDefault(ref context);

      Dictionary<string, string> moduleDictionary = settings.GetEnv().GetAllModulesList();
      int count = 0;
      foreach (string key in moduleDictionary.Keys)
      {
        try
        {
          /* cesta k rex.xml + hledani REX.xml v Configuration - neumoznuje pokryt mnozstvi aplikaci */

          string moduleSettingsDir = Path.Combine(moduleDictionary[key], context.Control.CultureInfoName);
          string moduleConfigDir = Path.Combine(moduleDictionary[key], "Configuration");

          /* ROZLISOVANI POD APLIKACE */
          List<string> xmlNameList = new List<string>();
          xmlNameList.Add("REX.xml");                                                // REX.xml
          xmlNameList.Add(Path.GetFileName(key) + "_" + productName + ".xml");   // modul_<aplikace> napr. CMModel_4_3.xml
          xmlNameList.Add("REX_" + productName + ".xml");                   // REX_<aplikace> napr. REX_4_3.xml
          xmlNameList.Add("REX_revit.xml"); // novejsi format
          xmlNameList.Add(Path.GetFileName(key) + "_revit.xml");   // modul_revit napr. CMModel_revit.xml
          /* --------------------- */

          string modulesFilename = "";
          // Candidate names are tried in list order, and for each name the culture folder is
          // checked before the Configuration folder; the first existing file wins. For key
          // "CMModel" and product "4_3", the order starts REX.xml, CMModel_4_3.xml, REX_4_3.xml.
          // So a generic REX.xml takes precedence over the product-specific files.
          foreach (string xmlName in xmlNameList)
          {
            string path = Path.Combine(moduleSettingsDir, xmlName);
            if (!File.Exists(path))
            {
              path = Path.Combine(moduleConfigDir, xmlName);
            }
            if (File.Exists(path))
            {
              modulesFilename = path;
              break;
            }
          }

          if (!String.IsNullOrEmpty(modulesFilename))
          {
            // The default depends only on the product type; a matching context in the module
            // settings overrides it either way.
            bool supported = true;
            if (context.Product.Type != REXInterfaceType.eProductWindows)
            {
              supported = false;
            }

            // Settings are loaded under a new context built from the current one, with the module
            // key as the extension name.
            REXExtensionBaseSettings bs = new REXExtensionBaseSettings(new REXContext(context) { Extension = { Name = key } });
            if (bs.LoadSettings())
            {
              // REX_4_3
              REXExtensionSettingsContext contextSettings = bs.FindContext(productName, "");

              // SPA_4_3_PF_SPC
              if (contextSettings == null)
              {
                // Without a product-wide context, the sub-product context decides.
                contextSettings = bs.FindContext(productName, productSubName);
              }
              // SPA_4_3_PF_SPC pokud je available = true je povinna situace, kdyz je FALSE je podrizena situace pro spravnou application REX_4_3
              else if (contextSettings.Supported)
              {
                // When the product-wide context is supported, a sub-product context, if present,
                // takes precedence. For example, a supported REX_4_3 with an unsupported
                // sub-product entry gives supported = false. An unsupported product-wide context
                // is kept as it is.
                REXExtensionSettingsContext subProductContextSettings = bs.FindContext(productName, productSubName);
                if (subProductContextSettings != null)
                {
                  contextSettings = subProductContextSettings;
                }
              }

              if (contextSettings != null)
              {
                supported = contextSettings.Supported;
              }
              // pokud je nadefinovano productSubName a neni REX_4_3_CIVIL nebo PF_SPC
              else if (!(String.IsNullOrEmpty(productSubNameDefault) || String.IsNullOrEmpty(productSubName) || productSubNameDefault == productSubName))
              {
                // Reached when no context was found and the host runs a sub-product other than its
                // default; the module is then unsupported. If either name is empty or the two
                // match, the product-type default stands.
                supported = false;
              }
            }

            if (supported)
            {
              count++;

              Dictionary<string, string> att = new Dictionary<string, string>();
              // Attribute values are lower-cased, and visibility is added only when the settings
              // define one.
              att.Add("updater", bs.Updater.ToString().ToLower());
              if (bs.Visibility != null)
              {
                att.Add("visibility", bs.Visibility.ToString().ToLower());
              }
              // Whether the module is external is decided from the module folder name alone.
              created.LoadSourceDoc(modulesFilename, REXAccessibility.IsExternalModule(Path.GetFileName(key)));
              created.Merge("name", att);
            }
          }
        }
        catch (Exception e)
        {
          REXLogger.Log(REXErrors.ErrorCode.eIO_EXCEPTION, e);
        }
      }
      created.Save();
      return count;
    }

    #region Regional Settings
    public void RegionalSettingsChanged()
    {
      REXManagerEventArgs e = new REXManagerEventArgs();
      e.Type = REXManagerEventType.eRegionalSettingsChanged;
      e.Object = null;

      // Listeners get the args by reference, and the Type field tells them which phase occurred.
      if (ManagerEvent != null) ManagerEvent(this, ref e);
    }

    public void RegionalSettingsLoad()
    {
      REXManagerEventArgs e = new REXManagerEventArgs();
      e.Type = REXManagerEventType.eRegionalSettingsLoad;
      e.Object = null;

      if (ManagerEvent != null) ManagerEvent(this, ref e);
    }

    internal void ShowRegionalSettings()
    {
      RegionalSettingsLoad();

      // The handler is attached only while the modal form is open and is removed afterwards, so
      // repeated calls do not stack handlers on the shared form.
      REXRegionalSettingsFormEventHandler handler = new REXRegionalSettingsFormEventHandler(RegionalSettingsForm_Event);
      ((IREXPreferences2)contextRef.Engine.Preferences).RegionalSettings.Form.Event += handler;

      ((IREXPreferences2)contextRef.Engine.Preferences).RegionalSettings.Form.ShowDialog(this);

      ((IREXPreferences2)contextRef.Engine.Preferences).RegionalSettings.Form.Event -= handler;
    }

    private void RegionalSettingsForm_Event(object sender, REXRegionalSettingsFormEventArgs e)
    {
      // Only eOK raises the changed event; any other dialog result is ignored.
      switch (e.DialogResult)
      {
        case REXDialogResult.eOK:
          RegionalSettingsChanged();
          break;
      }
    }
    #endregion
  }
}
