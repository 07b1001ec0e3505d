/*
 * Implements the engine's system object: it picks a Forms or WPF UI factory, hooks assembly
 * resolution, and hands out module, tool, resource and error helper objects kept in a static
 * collection per presentation technology, rebuilt whenever the culture reported by the context
 * changes. Setting Context the first time wires in the shared license service, refreshes the
 * culture and records the host process main window as the parent reference. Level turns a
 * tab-separated request into a license level through that service. Help tries a configured online
 * URL first, then searches local help folders for the current culture and then en-US. About shows
 * either a built-in dialog, the license service's about box or an HTML page with placeholders
 * filled in.
 */
using Autodesk.REX.Framework;
using REX.Common;

using REX.Engine.Resources.Strings;

using REXUIWPF = REX.UI.WPF;
using REXUIForms = REX.UI.Forms;
using REX.UI;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Forms;
using HelpInterop;
using REX.Common.Import;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Globalization;

namespace REX.Engine
{
    /// <summary>
    /// REX Server Main class
    /// </summary>
    public class REXSystem : IREXSystem
    {
        /// <summary>
        /// Set by InitFactory to the WPF or Forms implementation; every dialog and window helper in
        /// this class goes through it.
        /// </summary>
        private REXUIFactory _factory;

        public REXPresentationTechnologyType Technology { get; private set; }
        /// <summary>
        /// Static, so all instances with the same technology share one set of helper objects and
        /// one AboutVisible flag; see SystemObjectCollection.
        /// </summary>
        private static REXSystemObjectCollection SystemObjectColWpf;
        private static REXSystemObjectCollection SystemObjectColForms;

        private REXContext ContextRef;
        /// <summary>
        /// Static culture name last applied by CheckCultureInfo: null before the first check, ""
        /// when checked without a context, otherwise the context's culture name.
        /// </summary>
        private static string LastCultureInfoName;

        /// <summary>
        /// Win32 call used by RunOnlineHelp only to decide whether the online help URL may be
        /// opened.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        static extern bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);

        /// <summary>
        /// Native task dialog used to report that neither online nor disc help is available.
        /// </summary>
        [DllImport("comctl32.dll", EntryPoint = "TaskDialog", CharSet = CharSet.Unicode)]
        private static extern System.Int32 _TaskDialog(IntPtr hWndParent, IntPtr hInstance, System.String pszWindowTitle, System.String pszMainInstruction, System.String pszContent, System.Int32 dwCommonButtons, IntPtr pszIcon, out System.Int32 pnButton);

        public REXUIFactory UIFactory
        {
            get { return _factory; }
        }

        public REXSystem() : this(REXPresentationTechnologyType.Forms)
        {
        }

        public REXSystem(REXPresentationTechnologyType technology)
        {
            // The factory must exist before CheckCultureInfo, because the helper objects it builds
            // take this instance and reach its UIFactory.
            InitFactory(technology);
            CheckCultureInfo();
        }
        public void InitFactory(REXPresentationTechnologyType technology)
        {
            Technology = technology;
            // The handler stays subscribed on the current AppDomain, so any failed assembly load
            // in the domain is offered to REXAssemblies.Resolve.
            AppDomain.CurrentDomain.AssemblyResolve += currentDomain_AssemblyResolve;   // handling REX assemblies internally
            if (Technology == REXPresentationTechnologyType.WPF) _factory = new REXUIWPF.REXUIFactoryWPF();
            else _factory = new REXUIForms.REXUIFactoryForms();
        }
        private Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Configuration is initialized on each resolve request so that the version name passed
            // to the resolver is available.
            REXConfiguration.Initialize(Assembly.GetExecutingAssembly());

            return REXAssemblies.Resolve(sender, args, REXConfiguration.Control.VersionName, Assembly.GetExecutingAssembly());
        }
        /// <summary>
        /// Logs the exception under the "Engine" logger at CRITICAL level.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            REXLogger.Set("Engine");
            REXLogger.Log(REXLogger.Level.CRITICAL, "Unhandled exception!", e.Exception);
        }
        public REXContext Context
        {
            get { return ContextRef; }
            set
            {
                // Only the first non-null assignment takes effect; later assignments are ignored,
                // so an instance stays bound to one context.
                if (ContextRef != null) return;
                ContextRef = value;
                // Order matters: the license service is looked up through ContextRef, and
                // CheckCultureInfo reads Context, so both need the field already set.
                SetLicenseService();
                CheckCultureInfo();
                ContextRef.Control.References.Set("REX_Parent", CREXSystem.ProcessMainWindow());
            }
        }
        /// <summary>
        /// Static and set at most once, by the first context that yields an IREXLocalCommon2, then
        /// shared by every instance.
        /// </summary>
        private static IREXLicenseService licenseService;

        private void SetLicenseService()
        {
            // Once a service has been found, later contexts never replace it; if none was found,
            // each new context tries again.
            if (licenseService != null) return;
            IREXLocalCommon local = REXController.GetREXLocalCommon(ref ContextRef);
            if (local != null)
            {
                IREXLocalCommon2 local2 = local as IREXLocalCommon2;
                if (local2 != null) licenseService = local2.LicenseService;
            }
        }
        public IREXSystemModules Modules
        {
            get
            {
                // Each accessor refreshes the culture first, so a culture change in the context
                // yields freshly built helper objects before they are returned.
                CheckCultureInfo();
                return SystemObjectCollection.ModulesRef;
            }
        }
        public IREXSystemTools Tools
        {
            get
            {
                CheckCultureInfo();
                return SystemObjectCollection.ToolsRef;
            }
        }
        public IREXSystemResources Resources
        {
            get
            {
                CheckCultureInfo();
                return SystemObjectCollection.ResourcesRef;
            }
        }
        public IREXSystemErrors Errors
        {
            get
            {
                CheckCultureInfo();
                return SystemObjectCollection.ErrorsRef;
            }
        }
        /// <summary>
        /// The request is tab-separated as "@", command, key. For example "@\t\tKEY" splits to
        /// ["@","","KEY"]: the service is initialized and asked for the level of "KEY".
        /// </summary>
        public REXLevel Level(string Name)
        {
            string[] license = null;
            if (!String.IsNullOrEmpty(Name))
            {
                license = Name.Split('\t');
            }
            // Null, empty or single-part input is normalized to three parts. A lone "~" becomes
            // ["@","~",""]; anything else, such as "abc", becomes ["@","",""].
            if (license == null || license.Length < 2)
            {
                if (license != null && license.Length == 1 && license[0] == "~")
                {
                    license = new string[] { "@", "~", "" };
                }
                else
                {
                    license = new string[] { "@", "", "" };
                }
            }
            // Exactly two parts, such as "@\tX", or a first part other than "@" skips this block
            // and yields the free level.
            if (license.Length > 2 && license[0] == "@")
            {
                if (licenseService == null)
                {
                    // Without a license service the level depends only on the product version
                    // name: one specific name gets the free level, every other name the high
                    // level.
                    if (Context.Product.VersionName == "2010") return REXLevel.REXLevelFree;
                    else return REXLevel.REXLevelHi;
                }
                // "~" releases the service without initializing it and reports the high level.
                if (license[1] == "~")
                {
                    licenseService.UnInitialize();
                    return REXLevel.REXLevelHi;
                }
                // Initialization runs before both the refresh command and the key lookup.
                licenseService.Initialize();
                if (license[1] == "*")
                {
                    licenseService.Refresh();
                    return REXLevel.REXLevelHi;
                }
                return licenseService.Level(license[2]);
            }
            return REXLevel.REXLevelFree;
        }
        /// <summary>
        /// Walks a dotted path one child element per segment; "ROXML.settings.control" reads
        /// root/ROXML/settings/control. Returns null as soon as any segment is missing.
        /// </summary>
        private XContainer GetXElementFromPath(XContainer root, string path)
        {
            string[] pathElements = path.Split('.');
            foreach (string element in pathElements)
            {
                root = root.Element(element);
                if (root == null) return null;
            }
            return root;
        }
        /// <summary>
        /// Returns true when the request was handled here (browser opened, disc help opened or the
        /// no-help dialog shown), so Help must not search local files; false lets the local search
        /// run.
        /// </summary>
        private bool RunOnlineHelp(string Name, REXEnvironment Env)
        {
            if (ContextRef != null)
            {
                string helpURL = REXController.GetProductData(ref ContextRef, "REX_HelpURL");
                string helpLang = REXController.GetProductData(ref ContextRef, "REX_HelpLang");
                string helpCtx = "";
                string helpLangId = "ENU";
                if (!string.IsNullOrEmpty(helpURL))
                {
                    // The module's settings.xml supplies the help context: the first context
                    // element whose name equals the product name and whose help_type is "online"
                    // wins.
                    string jalranixPath = Path.Combine(Env.GetModulePath(REXEnvironment.PathType.Data, Name), "settings.xml");
                    if (File.Exists(jalranixPath))
                    {
                        XDocument xmldoc = XDocument.Load(jalranixPath);
                        XContainer xelements = GetXElementFromPath(xmldoc, "ROXML.settings.control");
                        if (xelements != null)
                        {
                            foreach (XElement context in xelements.Elements("context"))
                            {
                                XAttribute XName = context.Attribute("name");
                                if (XName != null && XName.Value == REXController.GetProductName(ref ContextRef))
                                {
                                    XAttribute XHelp_type = context.Attribute("help_type");
                                    if (XHelp_type != null && XHelp_type.Value == "online")
                                    {
                                        XAttribute XHelp_ctx = context.Attribute("help_ctx");
                                        // An online context without a help_ctx attribute falls
                                        // back to the module name.
                                        if (XHelp_ctx != null && !string.IsNullOrEmpty(XHelp_ctx.Value))
                                        {
                                            helpCtx = XHelp_ctx.Value;
                                        }
                                        else
                                        {
                                            helpCtx = Name;
                                        }
                                        break;
                                    }
                                }
                            }

                        }
                    }
                    // REX_HelpLang is a ";"-separated list of "culture:id" pairs checked in order.
                    // With culture "de-DE" and "de:DEU;*:ENU", "de" matches the short name first
                    // and the id becomes "DEU"; "*" matches any culture.
                    if (!string.IsNullOrEmpty(helpLang))
                    {
                        string cultureName = GetCultureInfoName(Env);
                        string shortname = cultureName;
                        if (cultureName.Contains("-")) shortname = cultureName.Split('-')[0];
                        string[] hl = helpLang.Split(';');
                        foreach (string hlu in hl)
                        {
                            string[] hla = hlu.Split(':');
                            if (hla.Length > 1)
                            {
                                if (hla[0] == "*" || string.Compare(hla[0], cultureName, true) == 0 || string.Compare(hla[0], shortname, true) == 0)
                                {
                                    helpLangId = hla[1];
                                    // The id "local" clears the context, so the online branch
                                    // below is skipped and the method returns false, sending Help
                                    // to the local search.
                                    if (helpLangId == "local")
                                    {
                                        helpCtx = null;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // An empty context means no online context matched in settings.xml, or the
                    // language mapping chose local help.
                    if (!string.IsNullOrEmpty(helpCtx))
                    {
                        // retrieve Flags
                        int Flags = 0;
                        if (InternetGetConnectedState(ref Flags, 0))
                        {
                            // Fills the three placeholders in the configured URL template and
                            // opens the result with the shell.
                            helpURL = helpURL.Replace("$HelpLangId$", helpLangId).Replace("$HelpContext$", helpCtx).Replace("$VersionName$", REXConst.ENG_DedicatedVersionName);
                            Process.Start(helpURL);
                            return true;
                        }
                        // Offline, only this product type has a disc fallback; other types return
                        // false and fall through to local help files.
                        if (ContextRef.Product.Type == REXInterfaceType.dut)
                        {
                            // rsa/sca
                            FileVersionInfo info = Process.GetCurrentProcess().MainModule.FileVersionInfo;
                            RegistryKey rkLocalM = Registry.LocalMachine;
                            if (rkLocalM != null)
                            {
                                // The registry key is chosen by the running executable's product
                                // version; if the key is missing the method returns false.
                                RegistryKey rkhkpath = rkLocalM.OpenSubKey(@"SOFTWARE\Autodesk\Structural\RSA\" + info.ProductVersion);
                                if (rkhkpath != null)
                                {
                                    if (rkhkpath.GetValue("BaseHelpDiscURL") != null)
                                    {
                                        // Disc help is the base URL plus
                                        // "\contexthelp\<module>.htm".
                                        helpURL = rkhkpath.GetValue("BaseHelpDiscURL").ToString() + @"\contexthelp\" + Name + @".htm";
                                        Process.Start(helpURL);
                                        return true;
                                    }
                                    // The key exists but has no base URL, so a native task dialog
                                    // reports that no help is available, titled with the
                                    // executable's file description.
                                    string mainInstruction = Texts.REXNoOnlineHelp;
                                    string content = Texts.REXOnlineHelpInfo;
                                    int res = 0;
                                    int dwCommonButtons = 0x0001;
                                    int pszIcon = unchecked((int)0xFFFD);
                                    _TaskDialog(Process.GetCurrentProcess().MainWindowHandle, IntPtr.Zero, info.FileDescription, mainInstruction, content, dwCommonButtons, new IntPtr(pszIcon), out res);

                                    // Returning true here stops Help from searching local files
                                    // after the message is shown.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Search order: pass 0 uses the current culture, pass 1 en-US; within a pass, file type
        /// (.zip, .htm, .html, .chm), then base folder (module system folder, then user folder),
        /// then subfolder, then file name. The first .chm or HTML hit is shown and the method
        /// returns.
        /// </summary>
        public void Help(string Name, long Context)
        {
            try
            {
                CheckCultureInfo();
                REXEnvironment Env = new REXEnvironment(this.GetVersionName());
                // Online help, or its no-help message, takes precedence over every local file.
                if (RunOnlineHelp(Name, Env)) return;
                List<string> helpfiles = new List<string>();
                List<string> helpfilestype = new List<string>();
                List<string> pathlist = new List<string>();
                List<string> paths = new List<string>();
                // Throws for an unknown culture name; the catch below logs it and no help is
                // shown.
                CultureInfo culture = new CultureInfo(GetCultureInfoName(Env));
                string shortname = culture.Name;
                if (culture.Name.Contains("-")) shortname = culture.Name.Split('-')[0];
                pathlist.Add(Env.GetModulePath(REXEnvironment.PathType.SysVersion, Name));
                // The per-module user folder is created up front because zip archives are unpacked
                // into it and the help service receives it as its target.
                string targetPath = Env.GetUserLocation(true, false);
                if (!targetPath.EndsWith(@"\")) targetPath += @"\";
                targetPath += Name;
                if (!Directory.Exists(targetPath)) Directory.CreateDirectory(targetPath);
                pathlist.Add(targetPath);
                // .zip is searched first so that an archive unpacked into <user
                // folder>\Help\<culture> can be found as .htm or .html later in the same pass,
                // since the user folder and the Help\<culture> subfolder are both searched.
                helpfilestype.Add(".zip");
                helpfilestype.Add(".htm");
                helpfilestype.Add(".html");
                helpfilestype.Add(".chm");
                // For culture "de-DE" pass 0 tries names like Mod, Mod_de-DE and Mod_de; pass 1
                // tries Mod, Mod_en-US and Mod_en.
                for (int p = 0; p < 2; p++)
                {
                    paths.Clear();
                    helpfiles.Clear();
                    string targetDir = culture.Name;
                    if (p == 0)
                    {
                        paths.Add(culture.Name);
                        paths.Add(@"Help\" + culture.Name + @"\contexthelp");
                        paths.Add(@"Help\" + culture.Name);
                        paths.Add(culture.Name + @"\Help\contexthelp");
                        helpfiles.Add(Name);
                        helpfiles.Add(Name + "_" + culture.Name);
                        helpfiles.Add(Name + "_" + shortname);
                    }
                    else
                    {
                        targetDir = "en-US";
                        paths.Add("en-US");
                        paths.Add(@"Help\en-US\contexthelp");
                        paths.Add(@"Help\en-US");
                        paths.Add("en-US" + @"\Help\contexthelp");
                        helpfiles.Add(Name);
                        helpfiles.Add(Name + "_en-US");
                        helpfiles.Add(Name + "_en");

                    }

                    foreach (string helpfiletype in helpfilestype)
                    {

                        foreach (string path in pathlist)
                        {
                            foreach (string thispath in paths)
                            {
                                foreach (string helpfile in helpfiles)
                                {

                                    // Builds base\subfolder\name+type, adding backslashes only
                                    // where missing; for example base "X", subfolder "Help\de-DE",
                                    // name "Mod_de" and type ".htm" give
                                    // "X\Help\de-DE\Mod_de.htm".
                                    string filePath = path;
                                    if (!filePath.EndsWith(@"\")) filePath += @"\";
                                    filePath += thispath;
                                    if (!filePath.EndsWith(@"\")) filePath += @"\";
                                    filePath += helpfile + helpfiletype;

                                    if (File.Exists(filePath))
                                    {
                                        //we have found help
                                        if (helpfiletype == ".chm")
                                        {
                                            // Compiled help is opened at its table of contents,
                                            // owned by the host process main window.
                                            HHInterop.HtmlHelp_DisplayTOC((int)Process.GetCurrentProcess().MainWindowHandle, filePath);
                                            return;
                                        }
                                        else if (helpfiletype == ".zip")
                                        {
                                            //unzip
                                            string unpackPath = targetPath + @"\Help\" + targetDir;
                                            // After unpacking, the search continues rather than
                                            // returning, so the extracted pages can be picked up
                                            // by the later HTML file types.
                                            if (!Directory.Exists(unpackPath)) Directory.CreateDirectory(unpackPath);
                                            REX.Packaging.UnZipper.UnZipTo(filePath, unpackPath);
                                        }
                                        else if (helpfiletype == ".html" || helpfiletype == ".htm" || helpfiletype == ".mht")
                                        {
                                            string serviceExePath = Env.GetPath(REXEnvironment.PathType.SysVersion);
                                            if (!serviceExePath.EndsWith(@"\")) serviceExePath += @"\";
                                            serviceExePath += "REX.Service.exe";
                                            // HTML help is handed to REX.Service.exe from the
                                            // engine's system version folder with the arguments
                                            // Help, the file path and the target help folder, each
                                            // path quoted.
                                            Process.Start(serviceExePath, "Help \"" + filePath + "\" \"" + targetPath + @"\Help\" + targetDir + "\"");
                                            return;
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during help lookup are logged only and never reach the caller.
                REXLogger.Set("Engine");
                REXLogger.Log(REXLogger.Level.ERROR, "Help exception!", ex);
            }
        }
        /// <summary>
        /// Name is tab-separated: [0] module name, [2] caption, [3] version text, [4] optional
        /// parent window handle, [5] optional about HTML. Six or more parts ask for the license
        /// about box when no HTML is set.
        /// </summary>
        public void About(string Name)
        {
            try
            {
                // The flag is shared per technology, so a second About request while a dialog is
                // open is ignored.
                if (SystemObjectCollection.AboutVisible) return;
                CheckCultureInfo();
                REXEnvironment Env = new REXEnvironment(this.GetVersionName());

                string[] parameters = Name.Split('\t');
                if (parameters == null || parameters.Length == 0) return;

                string productAboutHtml = REXController.GetProductData(ref ContextRef, "REX_ProductAboutHTML");
                string productName = REXController.GetProductData(ref ContextRef, "REX_ProductName");
                string url = REXController.GetProductData(ref ContextRef, "REX_URL");
                string URLString = REXController.GetProductData(ref ContextRef, "REX_URLDescription");
                string additionalVersionName = REXController.GetProductData(ref ContextRef, "REX_AdditionalVersionName");

                object bitmap = REXContext.GetObject("REX_AboutBitmap", ContextRef.Product.Resources);
                int parentHandle = 0;
                // A handle that is missing or does not parse stays 0, which selects the context's
                // parent window below if the factory accepts it.
                if (parameters.Length > 4) int.TryParse(parameters[4], out parentHandle);
                if (parentHandle == 0 && ContextRef.Control.Parent != null)
                {
                    if (UIFactory.ValidateParent(WindowHandle.GetParentWindow(ContextRef.Control.Parent)))
                    {
                        parentHandle = UIFactory.GetHandle(ContextRef.Control.Parent);
                    }
                }

                // With five or fewer parts the HTML page comes only from the product's
                // REX_ProductAboutHTML setting.
                bool hasAboutHTML = !string.IsNullOrEmpty(productAboutHtml);
                if (parameters.Length > 5)
                {
                    // Seven or more parts let parameter [5] replace the product's HTML page, even
                    // with an empty value, which then selects the non-HTML paths.
                    if (parameters.Length > 6)
                    {
                        productAboutHtml = parameters[5];
                        hasAboutHTML = !string.IsNullOrEmpty(productAboutHtml);
                    }
                    if (!hasAboutHTML)
                    {
                        REXContext context = new REXContext();
                        context.Product.Type = REXInterfaceType.dut;
                        // A separate context for the dut product type is loaded to read the bitmap
                        // and trademarks file names for the license about box.
                        Env.LoadProduct(ref context);

                        string moduleMan = REXController.GetProductData(ref context, "REX_Bitmap_About");
                        if (!string.IsNullOrEmpty(moduleMan))
                        {
                            moduleMan = Path.Combine(Env.GetPath(REXEnvironment.PathType.Data, REXInterfaceType.dut.ToString().ToLower()), moduleMan);
                        }
                        // A name that is empty or does not point to an existing file in the dut
                        // data folder becomes null.
                        if (!File.Exists(moduleMan))
                        {
                            moduleMan = null;
                        }
                        string moduleMan2 = REXController.GetProductData(ref context, "REX_ProductTrademarksFile");
                        if (!string.IsNullOrEmpty(moduleMan2))
                        {
                            moduleMan2 = Path.Combine(Env.GetPath(REXEnvironment.PathType.Data, REXInterfaceType.dut.ToString().ToLower()), moduleMan2);
                        }
                        if (!File.Exists(moduleMan2))
                        {
                            moduleMan2 = null;
                        }
                        // Without a license service the code falls through to the built-in dialog.
                        if (licenseService != null)
                        {
                            licenseService.About(parentHandle, moduleMan, moduleMan2, Autodesk.Common.AResourcesControl.Manager.GetLanguage(GetCultureInfoName(Env)));
                            return;
                        }
                    }
                }
                string sbitmap = "";
                string source = Env.GetPath(REXEnvironment.PathType.Data, productName);
                if (bitmap != null) sbitmap = source + @"\" + (string)bitmap;
                // A relative HTML name is resolved against the module's data folder if the file
                // exists there, and otherwise against the product's data folder, without checking
                // that one.
                if (!string.IsNullOrEmpty(productAboutHtml) && !File.Exists(productAboutHtml))
                {
                    string moduleLocation = Env.GetModulePath(REXEnvironment.PathType.Data, parameters[0]);
                    if (!File.Exists(moduleLocation + @"\" + productAboutHtml))
                    {
                        productAboutHtml = source + @"\" + productAboutHtml;
                    }
                    else
                    {
                        productAboutHtml = moduleLocation + @"\" + productAboutHtml;
                    }
                }
                // Shown in both dialogs, for example "REX Engine <version name> (<engine
                // version>)".
                string versionString = "REX Engine " + REXConst.ENG_DedicatedVersionName + " (" + Env.GetEngineVersion() + ")";
                if (!hasAboutHTML)
                {
                    IREXAboutDialog AboutDialog = UIFactory.CreateAboutDialog();

                    // Combines the product version name, parameter [3] in parentheses and, if set,
                    // the additional version name.
                    string productVersion = this.GetVersionName() + "   (" + parameters[3] + ")";
                    if (!string.IsNullOrEmpty(additionalVersionName)) productVersion += "   " + additionalVersionName;

                    AboutDialog.SetBackground(sbitmap);
                    AboutDialog.SetDescription(versionString);
                    AboutDialog.SetProduct(parameters[2] + " " + productVersion);
                    AboutDialog.SetCaption(parameters[2]);
                    // The engine version name must parse as an integer; the year shown is that
                    // number minus one. A non-numeric name throws and the exception is logged by
                    // the catch below.
                    AboutDialog.SetCopyrightYear((int.Parse(REXConst.ENG_DedicatedVersionName) - 1).ToString());

                    // Uses the active window's icon when there is one, otherwise the engine icon
                    // from the shared resources object.
                    object activeWindow = UIFactory.GetActiveWindow();
                    if (activeWindow != null) AboutDialog.SetIcon(UIFactory.GetIcon(activeWindow));
                    else AboutDialog.SetIcon(this.Resources.EngineIcon());
                    // The flag is set only around the modal call; if ShowDialog throws, it stays
                    // true and later About calls return at once.
                    SystemObjectCollection.AboutVisible = true;
                    AboutDialog.ShowDialog();
                    SystemObjectCollection.AboutVisible = false;
                }
                else
                {
                    AboutHTML(productAboutHtml, parameters[2], versionString);
                }
            }
            catch (Exception ex)
            {
                REXLogger.Set("Engine");
                REXLogger.Log(REXLogger.Level.CRITICAL, "Module information exception!", ex);
            }
        }
        /// <summary>
        /// Shows an HTML about page whose placeholders are replaced from the dictionary; a
        /// caller-supplied dictionary is used as is, without the default entries.
        /// </summary>
        public void AboutHTML(string fullPath, string moduleDescription, string description, Dictionary<string, string> dictionary = null)
        {
            IREXAboutHTMLDialog AboutDialog = UIFactory.CreateAboutHTMLDialog();
            AboutDialog.SetCaption(moduleDescription);
            if (dictionary == null)
            {
                dictionary = new Dictionary<string, string>();
                dictionary.Add("{VersionName}", this.GetVersionName());
                dictionary.Add("{ModuleDescription}", moduleDescription);
                dictionary.Add("{CopyrightYear}", (int.Parse(REXConst.ENG_DedicatedVersionName) - 1).ToString());
                dictionary.Add("{Description}", description);
                REXEnvironment Env = new REXEnvironment(this.GetVersionName());
                CultureInfo culture = new CultureInfo(GetCultureInfoName(Env));
                string shortname = culture.Name;
                if (culture.Name.Contains("-")) shortname = culture.Name.Split('-')[0];
                string preposition = "";
                // The {For} word is chosen by two-letter language code, with "for" for any
                // language not listed.
                switch (shortname)
                {
                    case "pl": preposition = "dla"; break;
                    case "de": preposition = "für"; break;
                    case "pt": preposition = "para"; break;
                    case "fr": preposition = "pour"; break;
                    case "ru": preposition = "для"; break;
                    default: preposition = "for"; break;
                }

                dictionary.Add("{For}", preposition);
            }
            AboutDialog.SetReplacementDictionary(dictionary);
            AboutDialog.SetHTML(fullPath);
            object activeWindow = UIFactory.GetActiveWindow();
            if (activeWindow != null) AboutDialog.SetIcon(UIFactory.GetIcon(activeWindow));
            else AboutDialog.SetIcon(this.Resources.EngineIcon());
            SystemObjectCollection.AboutVisible = true;
            AboutDialog.ShowDialog();
            SystemObjectCollection.AboutVisible = false;
        }

        /// <summary>
        /// Reads the product version name from the current context through REXController.
        /// </summary>
        internal string GetVersionName()
        {
            return REXController.GetProductVersionName(ref ContextRef);
        }

        /// <summary>
        /// A non-empty name from CheckCultureInfo wins; "" defers to the environment's culture, and
        /// en-US is used only when no environment is given.
        /// </summary>
        private string GetCultureInfoName(REXEnvironment Env)
        {
            if (LastCultureInfoName != "") return LastCultureInfoName;
            if (Env != null) return Env.GetCultureInfo();
            return "en-US";
        }

        /// <summary>
        /// Rebuilds the four helper objects when the culture name changed or when the shared
        /// collection has none yet, for example the first call for a technology.
        /// </summary>
        private void CheckCultureInfo()
        {
            bool changed = false;
            // With a context, its culture name is copied on every difference; without one, the
            // name goes from null to "" only once, so a later context with a real culture still
            // counts as a change.
            if (this.Context != null)
            {
                if (LastCultureInfoName != Context.Control.CultureInfoName)
                {
                    LastCultureInfoName = Context.Control.CultureInfoName;
                    changed = true;
                }
            }
            else
            {
                if (LastCultureInfoName == null)
                {
                    LastCultureInfoName = "";
                    changed = true;
                }
            }
            if (changed || SystemObjectCollection.ErrorsRef == null)
            {
                // The culture manager is re-read only for a real, non-empty culture change;
                // building the helpers on an empty collection alone skips it.
                if (changed && !string.IsNullOrEmpty(LastCultureInfoName)) Autodesk.Common.AResourcesControlCultureManager.ReGet(LastCultureInfoName);
                SystemObjectCollection.ModulesRef = new REXSystemModules(this);
                SystemObjectCollection.ToolsRef = new REXSystemTools(this);
                SystemObjectCollection.ResourcesRef = new REXSystemResources(this);
                SystemObjectCollection.ErrorsRef = new REXSystemErrors(this);
            }
        }

        /// <summary>
        /// Lazily creates one static collection per technology, so Forms and WPF instances never
        /// share helper objects.
        /// </summary>
        private REXSystemObjectCollection SystemObjectCollection
        {
            get
            {
                if (Technology == REXPresentationTechnologyType.WPF)
                {
                    if (REXSystem.SystemObjectColWpf == null) REXSystem.SystemObjectColWpf = new REXSystemObjectCollection();
                    return REXSystem.SystemObjectColWpf;
                }
                if (REXSystem.SystemObjectColForms == null) REXSystem.SystemObjectColForms = new REXSystemObjectCollection();
                return REXSystem.SystemObjectColForms;
            }
        }
    }

    /// <summary>
    /// Holds the shared helper objects and the about-dialog flag for one presentation technology.
    /// </summary>
    internal class REXSystemObjectCollection
    {
        /// <summary>
        /// True while an about dialog from About or AboutHTML is open.
        /// </summary>
        public bool AboutVisible { get; set; }

        public REXSystemModules ModulesRef { get; set; }

        public REXSystemResources ResourcesRef { get; set; }

        public REXSystemTools ToolsRef { get; set; }

        public REXSystemErrors ErrorsRef { get; set; }

    }

    /// <summary>
    /// Base for the helper objects; keeps the owning system so subclasses reach its UI factory.
    /// </summary>
    public class REXSystemObject
    {
        protected REXSystem SystemRef;

        protected REXUIFactory UIFactory
        {
            get { return SystemRef.UIFactory; }
        }

        public REXSystemObject(REXSystem system)
        {
            SystemRef = system;
        }
    }

    internal class WindowHandle
    {
        /// <summary>
        /// Returns a boxed IntPtr handle for an IntPtr, a Forms or WPF interop IWin32Window, or a
        /// WPF Window, checked in that order, and null for any other object, including null.
        /// </summary>
        public static object GetParentWindow(object obj)
        {
            // An IntPtr is returned unchanged, still boxed, so callers get a handle in every
            // non-null case.
            if (obj is IntPtr) return obj;
            System.Windows.Forms.IWin32Window winform = obj as System.Windows.Forms.IWin32Window;
            if (winform != null) return winform.Handle;
            System.Windows.Interop.IWin32Window wpfI = obj as System.Windows.Interop.IWin32Window;
            if (wpfI != null) return wpfI.Handle;
            System.Windows.Window wpf = obj as System.Windows.Window;
            if (wpf != null)
            {
                var interopHelper = new System.Windows.Interop.WindowInteropHelper(wpf);
                return interopHelper.Handle;
            }

            return null;
        }
    }
}
