/*
 * Base class for an extension hosted by the REX framework, driving it from creation through setup,
 * runs, commands and closing. The constructor only stores the application and access objects.
 * Create builds the system, UI and layout objects and asks subclasses for window, control, data
 * and results. Run calls Setup the first time a user interface is present, then dispatches to the
 * update, clear, template or user-run hooks. The shared errors collection in SystemRef signals
 * failure between steps, while the CanCloseVal and Closed flags coordinate the Command, Close and
 * OnCanClose paths. Subclasses customise behaviour through the virtual On* hooks.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Autodesk.REX.Framework;

namespace REX.Common
{
	/// <summary>
	/// Implements the framework extension interface and calls the overridable On* hooks at fixed
	/// points in Create, Setup, Run and Close.
	/// </summary>
	public class REXExtension : Autodesk.REX.Framework.IREXExtension3
	{
		#region Parameters

		private REXLayout LayoutRef;
		private REXUI UIRef;
		private REXSystem SystemRef;
		/// <summary>
		/// Created at construction, unlike the UI, layout and data objects built in Create, so
		/// ExtensionContext can be read before Create runs.
		/// </summary>
		private REXExtensionContext ExtensionContextRef = new REXExtensionContext();
		private REXApplication ApplicationRef;
		private REXData DataRef;
		private REXResults ResultsRef;
		/// <summary>
		/// Close gate read by OnCanClose. Run sets it to false when errors remain, RunQuestion sets
		/// it to false when the user answers No, and OnCanClose resets it to true after refusing
		/// one non-Check request.
		/// </summary>
		private bool CanCloseVal;
		private REXAccess AccessRef;
		private REXExtensionSettings ExtensionSettingsRef;
		private Autodesk.REX.Framework.REXEnvironment EnvRef;
		private ResourceDictionary StyleRef;
		/// <summary>
		/// Makes Setup run at most once per instance, however often Run calls it.
		/// </summary>
		private bool SetupDone;
		/// <summary>
		/// Stops OnClose from running twice when both the CloseClick command and Close reach it.
		/// </summary>
		private bool Closed;
		private REXDFM DFMRef;
		/// <summary>
		/// Created on the first ROHTMLDocument call and cleared by ROHTMLReleaseDocument.
		/// </summary>
		private REX.Common.ROHTML.XHTMLDocumentClass DocumentClassRef;

		#endregion

		#region Properties

		public REXApplication ThisApplication
		{
			get { return ApplicationRef; }
		}
		/// <summary>
		/// Yields null when no application is attached, and ThisProduct then falls back to
		/// REXInterfaceType.None.
		/// </summary>
		public Autodesk.REX.Framework.REXContext ThisContext
		{
			get
			{
				if (ThisApplication != null)
					return ThisApplication.Context2;
				return null;
			}
		}
		public REXInterfaceType ThisProduct
		{
			get
			{
				if (ThisContext != null)
					return ThisContext.Product.Type;
				return REXInterfaceType.None;
			}
		}
		public REXExtensionContext.REXStandardRunContext ThisRunContext
		{
			get { return ExtensionContext.Control.StandardRunContext; }
		}
		public REXUI UI
		{
			get { return UIRef; }
		}
		public REXLayout Layout
		{
			get { return LayoutRef; }
		}
		/// <summary>
		/// Creates a REXSystem on first access, but Create replaces it with a fresh instance, so
		/// anything obtained before Create belongs to the discarded one.
		/// </summary>
		public REXSystem System
		{
			get 
			{
				if (SystemRef == null)
					SystemRef = new REXSystem(this);
				return SystemRef;
			}
		}
		/// <summary>
		/// Reads the field rather than the System property, so SystemRef must already exist, either
		/// after Create or after a first System access.
		/// </summary>
		public REXPreferences Preferences
		{
			get { return SystemRef.Preferences; }
		}
		public REXUnits Units
		{
			get { return SystemRef.Units; }
		}
		public REXExtensionContext ExtensionContext
		{
			get { return ExtensionContextRef; }
		}
		public REXContext Context
		{
			get { return ThisApplication.Context2; }
		}
		public Autodesk.REX.Framework.IREXProgress Progress
		{
			// Also reads the field directly, so it has the same precondition as Preferences.
			get { return SystemRef.SystemBase.Tools.Progress; }
		}
		public REXAccess MainAccess
		{
			get { return AccessRef; }
		}
		/// <summary>
		/// Access objects are looked up by key, and the "as" cast yields null when the entry is
		/// missing or of another type.
		/// </summary>
		public REXCivil3DAccess Civil3D
		{
			get { return AccessRef.Access("Civil3D") as REXCivil3DAccess; }
		}
		public REXInventorAccess Inventor
		{
			get { return AccessRef.Access("Inventor") as REXInventorAccess; }
		}
		/// <summary>
		/// RCAD and ASD both use the "ASD" key, so they return the same object.
		/// </summary>
		public REXASDAccess RCAD
		{
			get { return AccessRef.Access("ASD") as REXASDAccess; }
		}
		public REXASDAccess ASD
		{
			get { return AccessRef.Access("ASD") as REXASDAccess; }
		}
		public REXRevitAccess Revit
		{
			get { return AccessRef.Access("Revit") as REXRevitAccess; }
		}
		public REXRobotAccess Robot
		{
			get { return AccessRef.Access("Robot") as REXRobotAccess; }
		}
        /// <summary>
        /// Created on first access and kept for the life of the extension.
        /// </summary>
        public REXDFM DFM
        {
            get {
                if (DFMRef == null)
                    DFMRef = new REXDFM(this);
                return DFMRef;
            }
        }
		#endregion

		/// <summary>
		/// Builds only the access wrapper. UI, layout, system, data and results stay unset until
		/// Create, and closing is allowed from the start.
		/// </summary>
		public REXExtension(REXApplication App)
		{
			ApplicationRef = App;
			AccessRef = new REXAccess(App);
			CanCloseVal = true;
			SetupDone = false;
		}

		#region Virtual Functions
		
		//////////////////////////
		// REXExtension function
		//////////////////////////

		public void SetContext()
		{
			// Passes ThisContext unchanged, which can be null when there is no application.
			OnSetContext(ThisContext);
		}

		public void Initialize()
		{
			MainAccess.Initialize();
		}
		/// <summary>
		/// Order matters here: OnInitialize runs before any window exists, GetWindow and GetControl
		/// before data, and OnCreate before OnCreateDialogs. Errors raised in these hooks decide
		/// the result.
		/// </summary>
		public virtual bool Create()
		{
			Closed = false;
			SystemRef = new REXSystem(this);
			UIRef = new REXUI();
			LayoutRef = new REXLayout(UIRef);

			// The base OnInitialize creates the access objects. A false result stops Create before
			// windows, data or the error handler are set up.
			if (!OnInitialize())
				return false;

			//Management of the windows
			UIRef.MainWindow = GetWindow();
			UIRef.MainControl = GetControl();

			//Data and Results
			DataRef = GetData();
			ResultsRef = GetResults();
			// GetData and GetResults return null in this class, so a subclass must override both
			// to return objects, because SetDefaults is called on each.
			DataRef.SetDefaults();
			ResultsRef.SetDefaults();

			//Errors 
			SystemRef.SystemBase.Errors.ErrorsEventHandler += new Autodesk.REX.Framework.REXErrorsEventHandler(ErrorHandler);
			// The handler attached above forwards error selection to OnErrorSelected. Clearing and
			// tagging with the Create context means only errors from OnCreate and OnCreateDialogs
			// count.
			SystemRef.SystemBase.Errors.Clear();
			SystemRef.SystemBase.Errors.Context = REXErrorContext.Create;

			OnCreate();

			// OnCreateDialogs is skipped when OnCreate already recorded an error, and the dialog
			// is shown only if the run context allows it.
			if (!System.SystemBase.Errors.Is)
			{
				OnCreateDialogs();

				if (!System.SystemBase.Errors.Is)	
					return true;
			}

			//Errors
			if (System.SystemBase.Errors.Is)
			{
				if (ExtensionContext.Control.ShowErrorsDialog)
					System.SystemBase.Errors.Show(true, GetWindowForParent());
				return false;
			}
			else
				return true;
		}
		/// <summary>
		/// File save, save-as, print and close are always hidden. API mode also hides help, run,
		/// about and preferences, while other modes hide close and calculate. SetupCommands may
		/// later show any of these again.
		/// </summary>
		public virtual void SetupDefaultCommands()
		{
			//Preferences
			UI.HideCommand(REXUI.CommandOptions.ToolMenuFileSave);
			UI.HideCommand(REXUI.CommandOptions.ToolMenuFileSaveAs);
			UI.HideCommand(REXUI.CommandOptions.ToolMenuFilePrint);
			UI.HideCommand(REXUI.CommandOptions.ToolMenuFileClose);
			UI.HideCommand(REXUI.CommandOptions.MenuFileSave);
			UI.HideCommand(REXUI.CommandOptions.MenuFileSaveAs);
			UI.HideCommand(REXUI.CommandOptions.MenuFilePrint);
			UI.HideCommand(REXUI.CommandOptions.MenuFileClose);

			//Close (API)
			if (ThisContext.Control.Mode == REXMode.API)
			{
				UI.HideCommand(REXUI.CommandOptions.ToolMenuHelpFeedback);
				UI.HideCommand(REXUI.CommandOptions.ToolMenuHelpRun);
				UI.HideCommand(REXUI.CommandOptions.ToolMenuHelpAbout);
				UI.HideCommand(REXUI.CommandOptions.ToolStripRun);
				UI.HideCommand(REXUI.CommandOptions.ToolStripHelp);
				UI.HideCommand(REXUI.CommandOptions.ToolStripAbout);
				UI.HideCommand(REXUI.CommandOptions.ToolStripPreferences);
				UI.HideCommand(REXUI.CommandOptions.MenuHelpFeedback);
				UI.HideCommand(REXUI.CommandOptions.MenuHelpRun);
				UI.HideCommand(REXUI.CommandOptions.MenuHelpAbout);
			}
			//Calculation (Manager)
			else
			{
				UI.HideCommand(REXUI.CommandOptions.ToolMenuFileClose);
				UI.HideCommand(REXUI.CommandOptions.ToolStripCalculate);
				UI.HideCommand(REXUI.CommandOptions.MenuFileClose);
			}

			//Test preferences
			REXContext Context = ThisContext;
			// A local copy is needed because GetProductData takes the context by ref. About is
			// hidden when the product has no support-about data, whether null or empty.
			if (string.IsNullOrEmpty(REXController.GetProductData(ref Context, "REX_ProductSupportAbout")))
			{
				UI.HideCommand(REXUI.CommandOptions.ToolMenuHelpAbout);
				UI.HideCommand(REXUI.CommandOptions.MenuHelpAbout);
			}
		}
		public virtual void SetupCommands()
		{
			//API mode
			if (ThisContext.Control.Mode == Autodesk.REX.Framework.REXMode.API)
			{
				// In API mode this ORs 32 into the layout's constant options, leaving the other
				// bits as they were.
				Layout.ConstOptions |= 32L;
				// In API mode both progress reporters write into the UI's status bar progress bar
				// and labels.
				System.SystemBase.Tools.Progress.ConnectExternal(UI.GetStatusProgress(), 
					UI.GetStatusHeaderLabel(), UI.GetStatusLabel());
				System.SystemBase.Tools.ProgressTask.ConnectExternal(UI.GetStatusProgress(), 
					UI.GetStatusHeaderLabel(), UI.GetStatusLabel());
			}

            // Runs in every mode, after the API-only wiring above.
            SetupCommandsEnumBased();
		}
        private void SetupCommandsEnumBased()
        {
            // Enum-based implementation
            if (Layout.CommandsOptionsByEnum != REXUI.CommandOptions.None)  // We use the enum-based implementation only if the user explicitly chooses an enum-based command option
            {                                                               // as opposed to using a bitmask (CommandsOptions)
                foreach (REXUI.CommandOptions option in Enum.GetValues(typeof(REXUI.CommandOptions)))
                {
                    // Every enum value is tested against the CommandsOptions bitmask and hidden or
                    // shown. For example, with CommandsOptions = 5, an option valued 4 gives 5 & 4
                    // = 4 and is shown, while one valued 2 gives 0 and is hidden.
                    if ((Layout.CommandsOptions & (long)option) == 0)
                        UI.HideCommand(option);
                    else
                        UI.ShowCommand(option);
                }
                // Separators are worked out only after every command's visibility is final,
                // because they depend on which neighbours stay visible.
                SetSeparatorsVisibility();
            }
        }
        /// <summary>
        /// This method only hides separators and never shows them. It handles the tool menu, the
        /// main menu and the toolbar in turn, using the same grouping logic for each.
        /// </summary>
        private void SetSeparatorsVisibility()
        {
            // Visibility of menu separators and toolStrip separators
            bool OpenCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuFileOpen);
            bool SaveCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuFileSave);
            bool SaveAsCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuFileSaveAs);
            bool PrintCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuFilePrint);
            bool CloseCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuFileClose);
            // The separator between the open/save/save-as group and the print/close group is
            // hidden when either group is wholly hidden. For example, if Open, Save and SaveAs are
            // all hidden, the left side is false and the separator goes.
            if (!(OpenCommand || SaveCommand || SaveAsCommand) || !(PrintCommand || CloseCommand))
                UI.HideCommand("ToolStripMenuSeparatorPreferencesBottom");
            // This separator stays only when both Print and Close are visible.
            if (!PrintCommand || !CloseCommand)
                UI.HideCommand("ToolStripMenuSeparatorCloseTop");
            bool RunCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuHelpRun);
            bool AboutCommand = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolMenuHelpAbout);
            if (!RunCommand || !AboutCommand)
            {
                UI.HideCommand("toolStripSeparator13");
                UI.HideCommand("ToolStripSeparatorBeforeAbout");
            }
            // Repeats the tool-menu checks for the main menu's own command entries.
            bool OpenCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuFileOpen);
            bool SaveCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuFileSave);
            bool SaveAsCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuFileSaveAs);
            bool PrintCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuFilePrint);
            bool CloseCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuFileClose);
            if (!(OpenCommand2 || SaveCommand2 || SaveAsCommand2) || !(PrintCommand2 || CloseCommand2))
                UI.HideCommand("MenuSeparatorPreferencesBottom");
            if (!PrintCommand2 || !CloseCommand2)
                UI.HideCommand("MenuSeparatorCloseTop");
            bool RunCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuHelpRun);
            bool AboutCommand2 = !UI.FindHiddenCommand(REXUI.CommandOptions.MenuHelpAbout);
            if (!RunCommand2 || !AboutCommand2)
            {
                UI.HideCommand("toolStripSeparator9");
                UI.HideCommand("ToolStripMenuSeparatorBeforeAbout");
            }
            // Toolbar separators follow the same pattern for the open/save and calculate/help
            // button groups.
            bool OpenButton = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolBarOpen);
            bool SaveButton = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolBarSave);
            bool CalculateButton = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolBarCalculate);
            bool HelpButton = !UI.FindHiddenCommand(REXUI.CommandOptions.ToolBarHelp);
            if(!(OpenButton || SaveButton) || !(CalculateButton || HelpButton))
                UI.HideCommand("ToolStripSeparatorPreferencesRight");
            if (!CalculateButton || !HelpButton)
                UI.HideCommand("ToolStripSeparatorAC");
        }

		/// <summary>
		/// Adds a regional settings entry to the toolbar, menu bar and menu only when the run
		/// context supports regional settings. Setup calls this once per instance, so the entries
		/// are added once.
		/// </summary>
		public virtual void AddCommands()
		{
			//Regional Settings
			if (ExtensionContext.Control.RegionalSettingsSupport)
			{
				string Caption = (string)System.RegionalSettings.RegionalSettingsBase.GetData("CommandDescription");
				string Hint = (string)System.RegionalSettings.RegionalSettingsBase.GetData("CommandDescription");
				ImageSource ImageSmall;
				// Uses the image from regional settings when it is an ImageSource, otherwise the
				// bundled toolbar image from the assembly holding the window's type.
				if (System.RegionalSettings.RegionalSettingsBase.GetData("CommandImage") is ImageSource)
					ImageSmall = (ImageSource)System.RegionalSettings.RegionalSettingsBase.GetData("CommandImage");
				else
					ImageSmall = REXLibrary.GetResourceImage(UI.GetWindow().GetType().Assembly, "Resources/Other/Images/TOOLBAR_rs.png");

				{
					// Each of the three blocks adds an item with the same caption and image and
					// wires its Click to ShowPreferencesDialog.
					Button oButton = REXUISupport.AddToolStripItem(UI.GetToolBar(), "ToolStripButtonSave", "ToolStripButtonRS", Caption, ImageSmall, true, true, null, UI.HideCommands) as Button;
					oButton.Click += new RoutedEventHandler(RegionalSettings_Click);
				}

				{
					MenuItem oMenu = REXUISupport.AddToolStripItem(UI.GetMenuBar(), "ToolStripMenuItemSaveAs", "ToolStripMenuItemRS", Caption, ImageSmall, true, true, null, UI.HideCommands) as MenuItem;
					oMenu.Click += new RoutedEventHandler(RegionalSettings_Click);
				}

				{
					MenuItem oMenu = REXUISupport.AddToolStripItem(UI.GetMenu(), "MenuItemSaveAs", "MenuItemRS", Caption, ImageSmall, true, true, null, UI.HideCommands) as MenuItem;
					oMenu.Click += new RoutedEventHandler(RegionalSettings_Click);
				}

			}
		}

		/// <summary>
		/// Forces the WPF presentation technology while the dialog is open, then restores the
		/// previous value. The event handler is attached only for this modal showing, so
		/// RegionalSettingsForm_Event reacts to this dialog alone.
		/// </summary>
		public void ShowPreferencesDialog()
		{
			//Show the form
			REXPresentationTechnologyType rptType = ThisContext.Control.PresentationTechnology;
			ThisContext.Control.PresentationTechnology = REXPresentationTechnologyType.WPF;
			REXRegionalSettingsFormEventHandler handler = new REXRegionalSettingsFormEventHandler(RegionalSettingsForm_Event);
			System.RegionalSettings.Form.Event += handler;
			System.RegionalSettings.Form.ShowDialog(GetWindowForParent());
			System.RegionalSettings.Form.Event -= handler;
			ThisContext.Control.PresentationTechnology = rptType;
		}

		private void RegionalSettings_Click(object sender, RoutedEventArgs e)
		{
			ShowPreferencesDialog();
		}
		private void RegionalSettingsForm_Event(object sender, REXRegionalSettingsFormEventArgs e)
		{
			// Only an OK result saves regional settings through the access layer and then notifies
			// the subclass. Other results change nothing.
			if (e.DialogResult == REXDialogResult.OK)
			{
				MainAccess.Event(REXAccess.REXAccessEvent.SaveRegionalSettings);
				OnRegionalSettingsChanged();
			}
		}

		/// <summary>
		/// Runs once, and only when the run context has a user interface. The early returns come
		/// before the cursor changes, so no cursor needs restoring on those paths.
		/// </summary>
		public virtual void Setup()
		{
			if (SetupDone)
				return;

			//Special case: ribbon mode
			if (!ExtensionContext.Control.UserInterface)
				return;

			//Set wait cursor
			Cursor PrevCursor = Mouse.OverrideCursor;
			// The previous override cursor is kept so the wait cursor can be replaced by it at the
			// end.
			Mouse.OverrideCursor = Cursors.Wait;

			//Converts form
			if (ThisContext.Control.ControlMode != REXControlMode.InternalControl)
				UI.SetupForm(this.GetControl());

			//Setup Commands
			SetupDefaultCommands();
			// Default commands are hidden first. OnCreateLayout then lets the subclass set layout
			// options, and SetupCommands applies them, so enum-based options can show commands the
			// defaults hid.
			OnCreateLayout();
			SetupCommands();

			//Pre-Setup Control
			UI.PreSetupControl();

			//Setup Layout
			Layout.Setup();

			//Load Journaling Data
			OnLoadJournalingData();

			//Setup environment with calculation data
			OnSetDialogs();

			//API Template Opening
			if (ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationEditTemplate)
				OnLoadTemplate();

			//Add Commands
			AddCommands();

			//Done
			SetupDone = true;
			// Restores whatever cursor override existed before Setup, including none.
			Mouse.OverrideCursor = PrevCursor;
		}

        /// <summary>
        /// Assigning a dictionary here makes ApplyStyle skip the file lookup and reuse it.
        /// </summary>
        public ResourceDictionary Style
        {
            get { return StyleRef; }
            set { StyleRef = value; }
        }
        /// <summary>
        /// Without a cached style, the Styles folder under the engine path is searched. A
        /// product-specific assembly named after ThisProduct is tried first, then the style named
        /// in the product's settings. The first file that exists is loaded through the other
        /// overload, and the method returns.
        /// </summary>
        public void ApplyStyle(System.Windows.Window window)
        {
            if (window == null)
                return;

            if (StyleRef == null)
            {
                string AssemblyPath = GetREXEnvironment().GetPath(REXEnvironment.PathType.Engine);
                AssemblyPath = global::System.IO.Path.Combine(AssemblyPath, "Styles");
                // A product with no settings entry gets a default settings context, so its Style
                // and StyleName values are used.
                REXExtensionSettingsContext SettingsContext = GetSettings().FindContext(ThisProduct.ToString());
                if (SettingsContext == null)
                    SettingsContext = new REXExtensionSettingsContext();
                List<string> AssemblyPaths = new List<string>();

                // Specific by Product Name (Eg, REX.RCAD.dll)
                AssemblyPaths.Add(global::System.IO.Path.Combine(AssemblyPath, "REX." + ThisProduct.ToString() + ".dll"));

                // Default Style
                AssemblyPaths.Add(global::System.IO.Path.Combine(AssemblyPath, SettingsContext.Style));

                foreach (string AssemblyPathItem in AssemblyPaths)
                {
                    if (global::System.IO.File.Exists(AssemblyPathItem))
                    {
                        ApplyStyle(window, AssemblyPathItem, SettingsContext.StyleName);
                        return;
                    }
                }
            }

            // A cached style is removed and re-added so it ends up last in MergedDictionaries,
            // where WPF resource lookup gives it priority. If no candidate file existed, StyleRef
            // is still null and nothing is applied.
            if (StyleRef != null)
            {
                if (window.Resources.MergedDictionaries.Contains(StyleRef))
                    window.Resources.MergedDictionaries.Remove(StyleRef);
                window.Resources.MergedDictionaries.Add(StyleRef);
            }
        }
        /// <summary>
        /// Loads the assembly at the given path and merges its resource dictionary into the window,
        /// replacing the previously cached style. Exceptions from loading the assembly or the
        /// component propagate to the caller.
        /// </summary>
        public void ApplyStyle(System.Windows.Window window, string assemblyFullPath, string stylesName)
        {
            if (window == null)
                return;

            if (StyleRef != null && window.Resources.MergedDictionaries.Contains(StyleRef))
                window.Resources.MergedDictionaries.Remove(StyleRef);

            // Extract Key from a DLL Assembly
            // First: Load External Assembly
            Assembly SourceAssembly = global::System.Reflection.Assembly.LoadFrom(assemblyFullPath);

            // Load Resource Directory in Assembly DLL
            Uri ResourceLocater = new Uri(string.Format(@"/{0};component/{1}", new object[] { SourceAssembly.GetName().Name, stylesName }), UriKind.Relative);

            // For example, an assembly named REX.X with stylesName "Theme.xaml" resolves to
            // "/REX.X;component/Theme.xaml". A non-dictionary result leaves StyleRef null, and the
            // window then has no style, since the old one was already removed.
            StyleRef = global::System.Windows.Application.LoadComponent(ResourceLocater) as ResourceDictionary;
            if (StyleRef != null)
                window.Resources.MergedDictionaries.Add(StyleRef);
        }

        public virtual REXResults GetResults()
		{
			return null;
		}
		public virtual REXData GetData()
		{
			return null;
		}
		/// <summary>
		/// Created on first use and then cached.
		/// </summary>
		public virtual REXExtensionSettings GetSettings()
		{
			if (ExtensionSettingsRef == null)
				ExtensionSettingsRef = new REXExtensionSettings(this);
			return ExtensionSettingsRef;
		}
		/// <summary>
		/// Created on first use with a fixed version name from REXConst and then cached.
		/// </summary>
		public virtual Autodesk.REX.Framework.REXEnvironment GetREXEnvironment()
		{
			if (EnvRef == null)
				EnvRef = new Autodesk.REX.Framework.REXEnvironment(REX.Common.REXConst.ENG_DedicatedVersionName);
			return EnvRef;
		}
		public virtual string GetCaption()
		{
			return System.GetCaption();
		}
		public virtual string GetCaption(string AdditionalText)
		{
			return System.GetCaption(AdditionalText);
		}
		/// <summary>
		/// Picks the subscription icon when the product's settings enable that option. Otherwise it
		/// tries the engine icon named after the extension, then the engine's default icon for
		/// external modules or the subscription icon for others. The result is converted from an
		/// HICON to a WPF image.
		/// </summary>
		public virtual ImageSource GetIcon()
		{
			//Subscription
			bool HaveSubscription = false;
			Icon Ico = null;
			REXExtensionSettingsContext SettingsContext = GetSettings().FindContext(Context.Product.Type.ToString());
			if (SettingsContext != null)
				HaveSubscription = SettingsContext.CheckOption(REXExtensionSettingsContext.OptionList.Subscription);
			if (HaveSubscription)
				Ico = Context.Engine.System.Resources.EngineIcon("SubscriptionIcon") as Icon;

			//Product Icon
			if (Ico == null)
			{
				Ico = Context.Engine.System.Resources.EngineIcon(OnGetExtensionName(REXExtensionNameContext.Icon)) as Icon;
				if (Ico == null)
					//For External Modules
					if (REXAccessibility.IsExternalModule(OnGetExtensionName(REXExtensionNameContext.Icon)))
						Ico = Context.Engine.System.Resources.EngineIcon() as Icon;
					else
						Ico = Context.Engine.System.Resources.EngineIcon("SubscriptionIcon") as Icon;
			}

			//Convert
			ImageSource IcoBitmap = null;
			// Returns null when no icon was found at any step.
			if (Ico != null)
				IcoBitmap = global::System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(Ico.Handle,
					global::System.Windows.Int32Rect.Empty,
					global::System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
			return IcoBitmap;
		}
		public virtual REXExtensionWindow GetWindow()
		{
			return null;
		}
		public virtual REXExtensionWindow GetForm()
		{
			return GetWindow();
		}
		public virtual REXExtensionControl GetControl()
		{
			return null;
		}
		public virtual object GetAPI()
		{
			return null;
		}
		/// <summary>
		/// Preference changes trigger OnPreferencesChanged first, and every event, that one
		/// included, is then passed to OnEvent.
		/// </summary>
		public virtual object Event(ref Autodesk.REX.Framework.REXEvent EventStruct)
		{
			//Preferences global
			if (EventStruct.Event == REXEventType.PreferencesChange)
				OnPreferencesChanged();

			//Neutral event
			return OnEvent(ref EventStruct);
		}
		/// <summary>
		/// Reports a status only in Manager mode. Windowed control modes use the extension window's
		/// status, and other control modes map control visibility to Visible or Hidden. Anything
		/// else is Unknown.
		/// </summary>
		public virtual object Status()
		{
			if (Context.Control.Mode == REXMode.Manager)
			{
				if (Context.Control.ControlMode == REXControlMode.ExternalWindow ||
				    Context.Control.ControlMode == REXControlMode.InternalWindow)
				{
					if (GetWindow() != null)
						return GetWindow().WindowStatus;
					else
						return REXStatusType.Unknown;
				}
				else
				{
					if (GetControl() != null)
					{
						if (GetControl().Visibility == Visibility.Visible)
							return REXStatusType.Visible;
						else
							return REXStatusType.Hidden;
					}
					else
						return REXStatusType.Unknown;
				}
			}
			else
				return REXStatusType.Unknown;
		}
		/// <summary>
		/// Status, CloseClick, RunWithContextClick and the APIInterface query return directly.
		/// Every other command, including About, Help, RunClick and RunAndCloseClick, also reaches
		/// OnCommand, whose result is returned.
		/// </summary>
		public virtual object Command(ref Autodesk.REX.Framework.REXCommand CommandStruct)
		{
			//About
			if (CommandStruct.Command == REXCommandType.AboutClick)
				System.About();

			//Help
			else if (CommandStruct.Command == REXCommandType.HelpClick)
				System.Help();
			
			//Status
			else if (CommandStruct.Command == REXCommandType.Status)
				return Status();
			
			//Close
			else if (CommandStruct.Command == REXCommandType.CloseClick)
			{
				// CommandObject acts as a flag. Null or false closes the application and returns
				// true. True closes and returns false, unless the control mode is InternalWindow,
				// where nothing is closed and true is returned.
				if (OnCanClose(REXCanCloseType.Close))
				{
                    if (!Closed)
                    {
                        OnClose();
                        Closed = true;
                    }

					//Close Extension
                    if ((CommandStruct.CommandObject == null) || ((bool)CommandStruct.CommandObject == false))
                        ThisApplication.Close();

					//Hide manager
                    if ((CommandStruct.CommandObject != null) && ((bool)CommandStruct.CommandObject == true) && (Context.Control.ControlMode != REXControlMode.InternalWindow))
					{
						ThisApplication.Close();
						return false;
					}
					else
						return true;
				}
				else
				{
					// A refused close resets the window status to Unknown, so GetWindow must
					// return a window on this path.
					GetWindow().WindowStatus = REXStatusType.Unknown;
					return false;
				}
			}

			//Run context
			else if (CommandStruct.Command == REXCommandType.RunClick)
				Run();

			//Run and close
			else if (CommandStruct.Command == REXCommandType.RunAndCloseClick)
			{
				Run();
				// If Run left errors, CanCloseVal is false, so this Close is refused once and
				// OnCanClose resets the flag to true.
				Close(true, ExtensionContext.Control.ForceHideManager);
			}

			//Set Run Context
			else if (CommandStruct.Command == REXCommandType.RunWithContextClick)
			{
				// Only a string object replaces the run context, and SetStandardContext is then
				// called on the application before Run.
				if (CommandStruct.CommandObject != null && CommandStruct.CommandObject.GetType() == typeof(string))
				{
					ExtensionContext.Control.RunContext = (string)CommandStruct.CommandObject;
					ThisApplication.SetStandardContext();
				}

				return Run();
			}

			//API Interface
			else if (CommandStruct.Command == REXCommandType.GetString)
			{
				// The InteractiveCommandQuery string sets the flag that makes OnClose detach
				// rather than destroy the access objects, then closes the extension window.
				if (CommandStruct.CommandObject.GetType().Equals(typeof(string)))
				{
					if ((string)CommandStruct.CommandObject == "APIInterface")
						return GetAPI();
					else if ((string)CommandStruct.CommandObject == "REX_InteractiveCommandQuery")
					{
						ExtensionContext.Control.InteractiveCommand = true;
						GetWindow().Close();
					}
				}
			}

			//Neutral command
			return OnCommand(ref CommandStruct);
		}

		/// <summary>
		/// Setup runs on the first call that has a UI. An update request ends early and returns
		/// true, skipping data collection, journaling, the error dialog and results. Other requests
		/// collect data, save journaling and run only if OnCanRun agrees and no errors exist.
		/// </summary>
		public virtual bool Run()
		{
			//Clear Errors
			System.SystemBase.Errors.Clear();
			// Errors raised during setup and data collection are tagged EventChange. The tag
			// becomes Calculation once the run itself starts.
			SystemRef.SystemBase.Errors.Context = REXErrorContext.EventChange;

			//Setup
			if (ExtensionContext.Control.UserInterface)
				Setup();

			//Update extension
			if (ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationUpdate)
			{
				bool Implemented;
				bool Result = OnUpdate(out Implemented);
                // NotImplemented, OK or Fail is stored in the context for the host to read, while
                // Run itself still returns true.
                if (!Implemented)
                    ThisContext.Extension.Result = REXResultType.NotImplemented;
                else
                    if (Result)
                        ThisContext.Extension.Result = REXResultType.OK;
                    else
                        ThisContext.Extension.Result = REXResultType.Fail;
				return true;
			}

			//Get Data
			OnSetData();

			//Save journaling data
			OnSaveJournalingData();

			//Check Data
			if (OnCanRun() && !System.SystemBase.Errors.Is)
			{
				//Set error context
				SystemRef.SystemBase.Errors.Context = REXErrorContext.Calculation;

				//Clear environment and extension
				if (ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationClear)
				{
					bool Implemented;
					bool Result = OnClear(out Implemented);
                    if (!Implemented)
                        ThisContext.Extension.Result = REXResultType.NotImplemented;
                    else
                        if (Result)
                            ThisContext.Extension.Result = REXResultType.OK;
                        else
                            ThisContext.Extension.Result = REXResultType.Fail;
				}

				//Save API template
				else if (ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationEditTemplate)
					OnSaveTemplate();
					

				//User defined
				else
					OnRun();
			}

			//Errors
			if (System.SystemBase.Errors.Is)
			{
				// OnCanClose(Check) only queries the flag, so showing the dialog does not reset
				// CanCloseVal.
				if (ExtensionContext.Control.ShowErrorsDialog)
					System.SystemBase.Errors.Show(OnCanClose(REXCanCloseType.Check), GetWindowForParent());
			}

			//Show results
			OnShowResults();

			//Cancendo la creación
			if (System.SystemBase.Errors.Is)
			{
				// Blocks the next non-Check close request, so a failed run keeps the window open
				// once.
				CanCloseVal = false;
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// With no pending errors this returns true. Otherwise the user is asked, and Yes clears
		/// the errors and allows closing, while No refuses closing and returns false.
		/// </summary>
		public virtual bool RunQuestion(string Caption, string Text)
		{
			CanCloseVal = true;
			if (System.SystemBase.Errors.Is)
			{
				if (MessageBox.Show(Text, Caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
				{
					System.SystemBase.Errors.Clear();
					CanCloseVal = true;
				}
				else
				{
					CanCloseVal = false;
					return false;
				}
			}

			return true;
		}
		public virtual void Close()
		{
			Close(true, true);
		}
		/// <summary>
		/// HideManager is stored first because OnClose reads ForceHideManager. A refused close
		/// resets the window status, so a window must exist on that path.
		/// </summary>
		public virtual void Close(bool? Result, bool HideManager)
		{
			ExtensionContext.Control.ForceHideManager = HideManager;

			//Can close?
			if (OnCanClose(REXCanCloseType.OK))
			{
                if (!Closed)
                {
                    OnClose();
                    Closed = true;
                }

				//Close
				ThisApplication.Close();
			}
			else
				GetWindow().WindowStatus = REXStatusType.Unknown;
		}
		/// <summary>
		/// Leaves exactly one error, so Create's checks return false. A null or empty message also
		/// turns off the error dialog, making the failure silent.
		/// </summary>
		public virtual void SetCreateFail(string Error)
		{
			System.SystemBase.Errors.Clear();
			System.SystemBase.Errors.AddError("REXE1", Error, null, REXErrorLevel.Error);

			//Ocultando
			if (Error == null || Error == "")
				ExtensionContext.Control.ShowErrorsDialog = false;
		}
		public virtual void SetCreateFail()
		{
		    SetCreateFail("");   
		}
		public virtual void SetCanClose(bool CanClose)
		{
			CanCloseVal = CanClose;
		}
		/// <summary>
		/// An internal control uses its parent when that parent is a WPF window, else the
		/// application's main window. Other modes use the visible extension window, or the
		/// library's main-window lookup when it is hidden or absent.
		/// </summary>
		public virtual System.Windows.Window GetWindowForParent() 
		{
			if (ThisContext.Control.ControlMode == REXControlMode.InternalControl)
			{
				if (ThisContext.Control.Parent != null && ThisContext.Control.Parent is System.Windows.Window)
					return (System.Windows.Window)ThisContext.Control.Parent;
				else
					return global::System.Windows.Application.Current.MainWindow;
			}
			else
			{
				if (GetWindow() != null && GetWindow().IsVisible)
					return GetWindow();
				else
					return REXLibrary.GetMainWindowForParent(ThisContext);
			}
        }
        /// <summary>
        /// Uses the first active window of the current WPF application. It falls back to
        /// GetWindowForParent when none is active or when there is no WPF application.
        /// </summary>
        public virtual System.Windows.Window GetTopWindowForParent()
        {
            Window TopWindow = null;
            if (global::System.Windows.Application.Current != null)
            {
                foreach (Window Wnd in global::System.Windows.Application.Current.Windows)
                {
                    if (Wnd.IsActive)
                    {
                        TopWindow = Wnd;
                        break;
                    }
                }
            }
            if (TopWindow != null)
                return TopWindow;
            else
                return GetWindowForParent();
        }
        /// <summary>
        /// An internal control uses a parent that implements IWin32Window, otherwise the current
        /// process's main window handle.
        /// </summary>
        public virtual System.Windows.Interop.IWin32Window GetWindowHandleForParent()
		{
			if (ThisContext.Control.ControlMode == REXControlMode.InternalControl)
			{
				if (ThisContext.Control.Parent != null && ThisContext.Control.Parent is IWin32Window)
					return (System.Windows.Interop.IWin32Window)ThisContext.Control.Parent;
				else
					return new HWnd(Process.GetCurrentProcess().MainWindowHandle);
			}
			else
				return REXLibrary.GetMainWindowHandleForParent(ThisContext);
        }
        public virtual System.Windows.Interop.IWin32Window GetTopWindowHandleForParent()
        {
            return GetWindowHandleForParent();
        }
        public MessageBoxResult ShowMessageBox(string text)
        {
            return ShowMessageBox(GetTopWindowForParent(), text);
        }
        public MessageBoxResult ShowMessageBox(Window owner, string text)
        {
            return ShowMessageBox(owner, text, MessageBoxButton.OK);
        }
        public MessageBoxResult ShowMessageBox(string text, MessageBoxButton buttons)
        {
            return ShowMessageBox(GetTopWindowForParent(), text, buttons);
        }
        /// <summary>
        /// With NoUI, nothing is shown. Yes/No and Yes/No/Cancel prompts answer No, and other
        /// button sets return None.
        /// </summary>
        public MessageBoxResult ShowMessageBox(Window owner, string text, MessageBoxButton buttons)
        {
            if (ExtensionContext.Control.NoUI)
            {
                if (buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel)
                    return MessageBoxResult.No;
                else
                    return MessageBoxResult.None;
            }
            else
                if (owner != null)
                    return MessageBox.Show(owner, text, this.GetCaption(), buttons);
                else
                    return MessageBox.Show(text, this.GetCaption(), buttons);
        }
        #endregion

        #region User Functions

        //////////////////
		// Virtual functions for the extension
		//////////////////
        
		public virtual void OnSetContext(REXContext context)
		{ }
		/// <summary>
		/// The base implementation creates the access objects before Create builds any windows.
		/// </summary>
		public virtual bool OnInitialize()
		{
			AccessRef.Create();
			return true;
		}
		public virtual  void OnCreate() {}
		public virtual void OnCreateDialogs() {}
		public virtual void  OnCreateLayout() {}
		public virtual bool OnCanRun() { return true; }
		public virtual void OnRun() {}
		public virtual void OnUpdateDialogs() {}
		public virtual void  OnSetDialogs() {}
		public virtual void  OnSetData() {}
		public virtual void OnShowResults() {}
		/// <summary>
		/// Journaling data is loaded and saved through access events, during Setup and before each
		/// run respectively.
		/// </summary>
		public virtual void OnLoadJournalingData()
		{
			MainAccess.Event(REXAccess.REXAccessEvent.LoadJournalingData);
		}
		public virtual void OnSaveJournalingData()
		{
			MainAccess.Event(REXAccess.REXAccessEvent.SaveJournalingData);
		}
		/// <summary>
		/// A case-insensitive mismatch between the assembly name and the context's extension name
		/// is only logged. The context name is returned either way and is used by GetIcon to find
		/// the product icon.
		/// </summary>
		public virtual string OnGetExtensionName(REXExtensionNameContext nameContext)
		{
			if (String.Compare(this.GetType().Assembly.GetName().Name, ThisContext.Extension.Name, true) != 0)
			{
				REXLogger.Set("");
				REXLogger.Log(REXLogger.Level.Alert, "Assembly name differs from the ThisContext.Extension.Name. \nAssembly name: " + this.GetType().Assembly.GetName().Name + " / ThisContext.Extension.Name: " + ThisContext.Extension.Name);
			}

			return ThisContext.Extension.Name;
		}

		public virtual bool OnCanActivateLayout(REXLayoutItem LItem)
		{
			return true;
		}

		public virtual void OnActivateLayout(REXLayoutItem LItem, bool Activate)
		{ }
		public virtual void OnErrorSelected(REXErrorsEventArgs e)
		{}
		public virtual bool OnCanClose()
		{
			return OnCanClose(REXCanCloseType.Check);
		}
		/// <summary>
		/// ExitOnly is always allowed. When CanCloseVal is false, every other type is refused, and
		/// any type other than Check also resets the flag. So after a failed Run, the first Close
		/// is refused and the second succeeds.
		/// </summary>
		public virtual bool OnCanClose(REXCanCloseType Type)
		{
			if (Type == REXCanCloseType.ExitOnly)
				return true;

			if (!CanCloseVal)
			{
				if (Type != REXCanCloseType.Check)
					CanCloseVal = true;

				return false;
			}

			return CanCloseVal;
		}
		/// <summary>
		/// In InternalWindow mode without an interactive command the access objects are destroyed,
		/// otherwise only detached. A forced manager hide leaves a placeholder error and suppresses
		/// the error dialog.
		/// </summary>
		public virtual void OnClose()
		{
			//External access
			if (Context.Control.ControlMode == REXControlMode.InternalWindow && !ExtensionContext.Control.InteractiveCommand)
				AccessRef.Destroy();
			else
				AccessRef.Detach();

			//Forzado el ocultamiento manual del manager
			if (ExtensionContext.Control.ForceHideManager)
			{
				//Add temp error (only in Manager)
				System.SystemBase.Errors.AddError("ManagerCommand_Hide", "ManagerCommand_Hide", null);
				ExtensionContext.Control.ShowErrorsDialog = false;
			}
		}
		public virtual void OnPreferencesChanged()
		{
			// Forwards global preference changes to the access layer.
			MainAccess.Update();
		}
		public virtual void OnRegionalSettingsChanged()
		{ }
		public virtual object OnCommand(ref Autodesk.REX.Framework.REXCommand CommandStruct)
		{
			return null;
		}
		public virtual object OnEvent(ref Autodesk.REX.Framework.REXEvent EventStruct)
		{
			return null;
		}
		public virtual string OnGetText(string Name)
		{
			return "";
		}
		public virtual void OnDataSaved(bool Result)
		{ }
		public virtual bool OnDataSave()
		{
			return true;
		}
		public virtual void OnDataLoaded(bool Result)
		{ }
		public virtual bool OnDataLoad()
		{
			return true;
		}
		/// <summary>
		/// The base reports not implemented, so Run stores NotImplemented for clear requests unless
		/// a subclass overrides this.
		/// </summary>
		public virtual bool OnClear(out bool Implemented)
		{
            Implemented = false;
			return false;
		}
		public virtual bool OnUpdate(out bool Implemented)
		{
            Implemented = false;
			return false;
		}
		/// <summary>
		/// A missing or empty template path returns true without loading anything.
		/// </summary>
		public virtual bool OnLoadTemplate()
		{
			//Get file
			string FilePath = "";
			if (Context.Extension.References.ContainsKey("REX_TemplatePath"))
				FilePath = (string)Context.Extension.References["REX_TemplatePath"];

			if (FilePath != "")
				return SystemRef.LoadFromFile(FilePath);

			return true;
		}
		/// <summary>
		/// With a path, all data is saved there. Without one, the data goes to a temporary file
		/// whose path is stored under REX_TemplatePath, so later loads and saves use that file.
		/// </summary>
		public virtual bool OnSaveTemplate()
		{
			//Get file
			string FilePath = "";
			if (Context.Extension.References.ContainsKey("REX_TemplatePath"))
				FilePath = (string)Context.Extension.References["REX_TemplatePath"];

			//Save
			if (FilePath != "")
				return SystemRef.SaveToFile(FilePath, REXSystem.DataOperationType.All);
			else
			{
				FilePath = SystemRef.SaveToTempFile();
				if (Context.Extension.References.ContainsKey("REX_TemplatePath"))
					Context.Extension.References["REX_TemplatePath"] = FilePath;
				else
					Context.Extension.References.Add("REX_TemplatePath", FilePath);
				return true;
			}
		}
		/// <summary>
		/// Three-way result: true for external modules and non-utility products, and null for
		/// utilities.
		/// </summary>
		public virtual bool? OnCheckValidity()
		{
			//1) External modules
			if (REXAccessibility.IsExternalModule(this.ThisContext.Extension.Name))
				return true;

			//2) Engine modules
			if (ThisProduct != REXInterfaceType.Utility)
				return true;

			//3) Utilities
			return null;
        }
        #endregion

		private void ErrorHandler(object sender, Autodesk.REX.Framework.REXErrorsEventArgs e)
		{
			OnErrorSelected(e);
		}

		#region HTML Document

		/// <summary>
		/// Created once and given the control's language. Any exception makes this return null
		/// instead of a document.
		/// </summary>
		public ROHTMLLib.IXHTMLDocument ROHTMLDocument()
		{
			try
			{
				if (DocumentClassRef == null)
				{
					DocumentClassRef = new REX.Common.ROHTML.XHTMLDocumentClass();
					REX.Common.HTML.ROHTMLAccess.NewDocument(DocumentClassRef.Object);
					DocumentClassRef.Interface.Language = (short)ThisContext.Control.Language;
				}
				return DocumentClassRef.Interface;
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Clearing the field makes the next ROHTMLDocument call build a new document.
		/// </summary>
		public void ROHTMLReleaseDocument()
		{
			if (DocumentClassRef != null)
			{
				DocumentClassRef.Release();
				DocumentClassRef = null;
			}
		}

		#endregion
    }
}
