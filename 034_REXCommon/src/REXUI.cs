using REX.Controls.WPF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace REX.Common
{
    #region Class Public - create REXUI
    /// <summary>
    /// Class for creating dialog layouts. 
    /// </summary>
    /// <remarks>
    /// This is REX.Foundation.WPF object class.
    /// </remarks>
    public class REXUI
    {
        #region Enum Public - SetupOptions
        /// <summary>
        /// Set up options to REXUI Class of Foundation.WPF object. Describes different combinations of controls on the root form. This needs to be done before calls "SetupControl" and "SetupForm" with "REX.Common.REXLayoutItem" and "REX.Common.REXExtensionControl" objects. 
        /// </summary>
        [Flags]
        public enum SetupOptions
        {
            /// <summary>
            /// No possition in options. There are no option plased onto root form.
            /// </summary>
            None = 0,
            /// <summary>
            /// Adds "List" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods.
            /// </summary>
            List = 1,
            /// <summary>
            /// Adds "TabDialog" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            TabDialog = 2,
            /// <summary>
            /// Adds "TabView" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            TabView = 4,
            /// <summary>
            /// Adds "TabNote" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            TabNote = 8,
            /// <summary>
            /// Adds "DialogBottom" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            DialogBottom = 16,
            /// <summary>
            /// Adds "Status" control onto root form. 
            /// </summary>
            Status = 32,
            /// <summary>
            /// Adds "Menu" control onto root form. 
            /// </summary>
            Menu = 64,
            /// <summary>
            /// Adds "ToolBar" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            ToolBar = 128,
            /// <summary>
            /// Adds "ToolBarInner" control onto LayoutItem object when "REX.Common.REXLayoutItem" is defined and is added to "REX.Common.REXExtensionControl" by using "REX.Common.REXUI" setup methods. 
            /// </summary>
            ToolBarInner = 256,
            /// <summary>
            /// Adds "ToolMenu" control onto root form. 
            /// </summary>
            ToolMenu = 512,
            /// <summary>
            /// Activates defined controls. 
            /// </summary>
            ActivateControl = 1024,
            /// <summary>
            /// Form is fixed. No re-sizing of add-in window by dragin edges. 
            /// </summary>
            FormFixed = 2048,
            /// <summary>
            /// Vertical splitter used to re-size REX Dialog and Viewer is fixed. 
            /// </summary>
            VSplitFixed = 4096,
            /// <summary>
            /// Horizontal splitter used to re-size REX Dialog and Note is fixed. 
            /// </summary>
            HSplitFixed = 8192,
            /// <summary>
            /// Disable REX Dialog and Viewer docking. If used, these controls stay onto defined posstion in add-in window. 
            /// </summary>
            DisableDocking = 16384,
            /// <summary>
            /// Toolbars height (menu, ToolMenu, tool bar and tool bar inner) is added to AddInWindow height size. 
            /// </summary>
            ToolbarIncrementForm = 32768,
            /// <summary>
            /// Automaticaly calculates add-in window size when the window is loaded. 
            /// </summary>
            AutoSizeForm = 65536,
        }
        #endregion
        #region Enum Public - CommandOptions
        /// <summary>
        /// Toolbar and ToolMenu items options. Determines which items on Menu, ToolMenu, ToolBar or ToolBarInner in REX add-in window are referred to. These controls (Menu, ToolMenu, ToolBar and ToolBarInner) are defined in "REX.Common.REXUI.SetupOptions". This options are used with "REX.Common.REXUI" methods HideCommand, ShowCommand and FindHiddenCommand. 
        /// </summary>
        [Flags]
        public enum CommandOptions
        {
            None = 0,
            /// <summary>
            /// Item "Open" on Toolbar.
            /// </summary>
            ToolBarOpen = 1,
            /// <summary>
            /// Item "Save" on Toolbar.
            /// </summary>
            ToolBarSave = 2,
            /// <summary>
            /// Item "Calculate" on Toolbar.
            /// </summary>
            ToolBarCalculate = 4,
            /// <summary>
            /// Item "Help" on Toolbar.
            /// </summary>
            ToolBarHelp = 8,
            /// <summary>
            /// Item "File" on main window ToolMenu.
            /// </summary>
            ToolMenuFile = 16,
            /// <summary>
            /// Item "Open" on main window ToolMenu.
            /// </summary>
            ToolMenuFileOpen = 32,
            /// <summary>
            /// Item "Save" on main window ToolMenu.
            /// </summary>
            ToolMenuFileSave = 64,
            /// <summary>
            /// Item "Save As" on main window ToolMenu.
            /// </summary>
            ToolMenuFileSaveAs = 128,
            /// <summary>
            /// Item "Print" on main window ToolMenu.
            /// </summary>
            ToolMenuFilePrint = 256,
            /// <summary>
            /// Item "Close" on main window ToolMenu.
            /// </summary>
            ToolMenuFileClose = 512,
            /// <summary>
            /// Item "Calculations" on main window ToolMenu.
            /// </summary>
            ToolMenuCalculation = 1024,
            /// <summary>
            /// Item "Calculate" on main window ToolMenu.
            /// </summary>
            ToolMenuCalculationRun = 2048,
            /// <summary>
            /// Item "Help" on main window ToolMenu.
            /// </summary>
            ToolMenuHelp = 4096,
            /// <summary>
            /// Item "Help Index" on main window ToolMenu.
            /// </summary>
            ToolMenuHelpRun = 8192,
            /// <summary>
            /// Item "About" on main window ToolMenu.
            /// </summary>
            ToolMenuHelpAbout = 16384,
            // Menu section
            /// <summary>
            /// Item "File" on main window Menu.
            /// </summary>
            MenuFile = 32768,
            /// <summary>
            /// Item "Open" on main window Menu.
            /// </summary>
            MenuFileOpen = 65536,
            /// <summary>
            /// Item "Save" on main window Menu.
            /// </summary>
            MenuFileSave = 131072,
            /// <summary>
            /// Item "Save As" on main window Menu.
            /// </summary>
            MenuFileSaveAs = 262144,
            /// <summary>
            /// Item "Print" on main window Menu.
            /// </summary>
            MenuFilePrint = 524288,
            /// <summary>
            /// Item "Close" on main window Menu.
            /// </summary>
            MenuFileClose = 1048576,
            /// <summary>
            /// Item "Calculations" on main window Menu.
            /// </summary>
            MenuCalculation = 2097152,
            /// <summary>
            /// Item "Calculate" on main window Menu.
            /// </summary>
            MenuCalculationRun = 4194304,
            /// <summary>
            /// Item "Help" on main window Menu.
            /// </summary>
            MenuHelp = 8388608,
            /// <summary>
            /// Item "Help Index" on main window Menu.
            /// </summary>
            MenuHelpRun = 16777216,
            /// <summary>
            /// Item "About" on main window Menu.
            /// </summary>
            MenuHelpAbout = 33554432,
            // Names the module base class hides in API mode: the toolbar's calculate and help buttons under
            // their control names, and items this window has no control for (hiding them does nothing).
            ToolStripCalculate = ToolBarCalculate,
            ToolStripHelp = ToolBarHelp,
            ToolStripRun = 67108864,
            ToolStripAbout = 134217728,
            ToolStripPreferences = 268435456,
            ToolMenuHelpFeedback = 536870912,
            MenuHelpFeedback = 1073741824,
        }
        #endregion
        #region Class fields, properities, enums, etc...
        #region Class public - outline names for defined control
        /// <summary>
        /// Every lookup in this class searches by these names, so each must match the Name of an
        /// element in the window or root form.
        /// </summary>
        public static string NameHSplit = "HSplit";
        public static string NameVSplit = "VSplit";
        public static string NameHSplitGrid = "HSplitGrid";
        public static string NameVSplitGrid = "VSplitGrid";
        public static string NameHSplitGridTop = "HSplitGridTop";
        public static string NameHSplitGridBottom = "HSplitGridBottom";
        public static string NameVSplitGridLeft = "VSplitGridLeft";
        public static string NameVSplitGridRight = "VSplitGridRight";
        public static string NameList = "ListView";
        public static string NameToolbox = "Toolbox";
        public static string NameListImageListLarge = "ListImageListLarge";
        public static string NameListImageListSmall = "ListImageListSmall";
        public static string NameStatus = "Status";
        public static string NameStatusProgress = "StatusProgress";
        public static string NameStatusLabel = "StatusLabel";
        public static string NameStatusHeaderLabel = "StatusHeaderLabel";
        public static string NameMenu = "Menu";
        public static string NameToolBar = "ToolBar";
        public static string NameToolMenu = "ToolMenu";
        public static string NameToolBarInner = "ToolBarInner";
        public static string NameTabControl = "TabControl";
        public static string NameTabView = "TabView";
        public static string NameTabDialog = "TabDialog";
        public static string NameTabNote = "TabNote";
        public static string NameDialog = "DialogContainer";
        public static string NameView = "ViewContainer";
        public static string NameNote = "NoteContainer";
        public static string NameMainPanel = "MainPanel";
        public static string NameLogo = "Logo";
        public static string NameRightContainer = "ToolStripContainerInner";
        #endregion
        #region Class private - properities
        /// <summary>
        /// Bit mask of TabDialog, TabView and TabNote from the last SetupControl call; a change
        /// forces the tabs to be rebuilt.
        /// </summary>
        private long SetupControlLastTabOptions;
        private REXSetFormStruct SetFormData;

        private Window WindowRef;
        private REXExtensionControl ControlRef;

        private System.Windows.Controls.Panel DialogRef;
        private System.Windows.Controls.Panel ViewRef;
        private System.Windows.Controls.Panel NoteRef;

        private REXWebBrowser WB;

        /// <summary>
        /// Set once the toolbar height has been added, so later calls do not enlarge the window
        /// again.
        /// </summary>
        private bool FormIncremented;
        private bool FormAutoSized;

        /// <summary>
        /// True until the first SetupControl call completes. It forces the tab rebuild and the
        /// writes of the resize mode and IsEnabled.
        /// </summary>
        private bool SetupControlFirst = true;
        private int SetupControlLastTabCounter = -1;

        /// <summary>
        /// Name of the last layout item set up; a repeat call with the same non-empty name is
        /// skipped.
        /// </summary>
        private string LastLeyoutItemName = "";
        #endregion
        #region Class private structure - NamedControl
        /// <summary>
        /// Links a setup option to the element name it controls; ObjectRef keeps the element once
        /// found.
        /// </summary>
        private struct NamedControl
        {
            public string Name;
            public long Option;
            public object ObjectRef;
            public long LongParam;

            public NamedControl(SetupOptions id, string control)
            {
                Name = control;
                Option = (long)id;
                ObjectRef = null;

                LongParam = 0L;
            }
        }
        #endregion
        /// <summary>
        /// Order matters. SetupControl walks this array in sequence, and the tab positions depend
        /// on TabView being handled before TabDialog and TabNote. SetupControl compares Option
        /// against the literals 1, 2, 4, 8 and 16, so changing those enum values means changing
        /// these checks too.
        /// </summary>
        private NamedControl[] NamedControls = new NamedControl[]
        {
        new NamedControl(SetupOptions.TabView, NameTabView),
        new NamedControl(SetupOptions.TabDialog, NameTabDialog),
        new NamedControl(SetupOptions.TabNote, NameTabNote),
        new NamedControl(SetupOptions.DialogBottom, NameDialog),
        new NamedControl(SetupOptions.Status, NameStatus),
        new NamedControl(SetupOptions.ToolBar, NameToolBar),
        new NamedControl(SetupOptions.ToolBarInner, NameToolBarInner),
        new NamedControl(SetupOptions.Menu, NameMenu),
        new NamedControl(SetupOptions.ToolMenu, NameToolMenu),
        new NamedControl(SetupOptions.List, NameList),
        };
        /// <summary>
        /// Names of commands to collapse; HideCommand keeps them free of duplicates.
        /// </summary>
        internal List<string> HideCommands = new List<string>();
        internal List<string> ToolStrips = new List<string>();
        #endregion
        #region Class public - constructor REXUI()
        /// <summary>
        /// Constructor for REXUI class.
        /// </summary>
        public REXUI()
        {
            DialogRef = null;
            ViewRef = null;
            NoteRef = null;

            // ToolMenu and ToolBar are registered as tool strips from the start.
            AddToolStrip(REXUI.NameToolMenu);
            AddToolStrip(REXUI.NameToolBar);
        }
        #endregion
        #region Class public - GetLogo()
        /// <summary>
        /// Method "GetLogo" that provides for getting an access to the logo image. Type of method is "Image".
        /// </summary>
        public Image GetLogo()
        {
            // Returns null when no window is set or no image named Logo exists.
            if (MainWindow != null)
            {
                var control = GetControl(MainWindow, REXUI.NameLogo);
                if (control != null && control is Image)
                {
                    return control as Image;
                }
            }
            return null;
        }
        #endregion
        #region Class public - SetLogo(ImageSource LogoImage)
        /// <summary>
        /// Method for setting the logo.
        /// </summary>
        public void SetLogo(ImageSource LogoImage)
        {
            var img = GetLogo();
            // Does nothing when no logo image is found.
            if (img != null) img.Source = LogoImage;
        }
        #endregion
        #region Class public property - Window MainWindow

        /// <summary>
        /// Main add-in window object property.
        /// </summary>
        /// <remarks>
        /// Examples for "MainWindow" property. 
        /// </remarks>
        /// <example>
        /// RESULT This property shows object of actuall active AddInWindow.
        /// <code lang="C#">
        /// Window MainWindow = REXUI.MainWindow;
        /// </code>
        /// </example>
        public Window MainWindow
        {
            get
            {
                return this.WindowRef;
            }
            set
            {
                this.WindowRef = value;
                if (this.WindowRef != null)
                {
                    // The Loaded handler applies AutoSizeForm. SetFormSize has to be called before
                    // the window loads, since the handler reads the options stored there.
                    this.WindowRef.Loaded += new RoutedEventHandler(this.WindowRef_Loaded);
                }
            }
        }
        #endregion
        #region Class public property - REXExtensionControl MainControl
        /// <summary>
        /// Root form containing controls onto AddInWindow. 
        /// </summary>
        /// <remarks>
        /// Examples for "MainControl" property. 
        /// </remarks>
        /// <example>
        /// RESULT This property shows a object of defined MainControl control.
        /// <code lang="C#">
        /// REXExtensionControl MainControl = REXUI.MainControl;
        /// </code>
        /// </example>
        public REXExtensionControl MainControl
        {
            get
            {
                return this.ControlRef;
            }
            set
            {
                this.ControlRef = value;
            }
        }
        #endregion
        #region Class public - FindHiddenCommand(string Name)
        /// <summary>
        /// Checks whether an item with the given name is in the Hide Commands list.
        /// </summary>
        /// <remarks>
        /// Examples for "FindHiddenCommand" method with string Name parameter. 
        /// </remarks>
        /// <example>
        /// RESULT This method returns TRUE if the item was set to REXUI.HideCommand method.
        /// <code lang="C#">
        /// string HideCommandsItem = "ToolStripMenuItemFile";
        /// Boolean existHideCommandsItem = REXUI.FindHiddenCommand(HideCommandsItem);
        /// </code>
        /// </example>
        public bool FindHiddenCommand(string Name)
        {
            bool ret = false;

            foreach (string str in this.HideCommands)
            {
                // Exact, case-sensitive comparison.
                if (str == Name)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        #endregion
        #region Class public - FindHiddenCommand(CommandOptions command)
        /// <summary>
        /// Checks whether the item of the given command is in the Hide Commands list.
        /// </summary>
        /// <remarks>
        /// Examples for "FindHiddenCommand" method with CommandOptions command parameter. 
        /// </remarks>
        /// <example>
        /// RESULT This method returns TRUE if the item was set to REXUI.HideCommand method.
        /// <code lang="C#">
        /// REXUI.CommandOptions HideCommandsItem = REXUI.CommandOptions.ToolMenuFile;
        /// Boolean existHideCommandsItem = REXUI.FindHiddenCommand(HideCommandsItem);
        /// </code>
        /// </example>
        public bool FindHiddenCommand(CommandOptions command)
        {
            // A combined or unmapped value always returns false.
            string name = this.MapCommand(command);
            return (!string.IsNullOrEmpty(name) && this.FindHiddenCommand(name));
        }
        #endregion
        #region Class public - HideCommand(string Name)
        /// <summary>
        /// Hide commands from Toolbar and ToolMenu by name.
        /// </summary>
        /// <remarks>
        /// Examples for "HideCommand" method with string Name parameter. 
        /// </remarks>
        /// <example>
        /// RESULT This method add's a item to the Hide Commands list.
        /// <code lang="C#">
        /// string HideCommandName = "ToolStripMenuItemFile";
        /// REXUI.HideCommand(HideCommandName);
        /// </code>
        /// </example>
        public void HideCommand(string Name)
        {
            // Each name is kept only once, so a single ShowCommand is enough to unhide it.
            if (!this.FindHiddenCommand(Name))
            {
                this.HideCommands.Add(Name);
            }
        }
        #endregion
        #region Class public - HideCommand(CommandOptions command)
        /// <summary>
        /// Hide commands from Toolbar or Menu on root form by using CommandOptions type.
        /// </summary>
        /// <remarks>
        /// Examples for "HideCommand" method with CommandOptions command parameter. These commands
        /// represents Toolbars and Menu item. 
        /// </remarks>
        /// <example>
        /// RESULT This method add's a item to the Hide Commands list.
        /// <code lang="C#">
        /// REXUI.CommandOptions HideCommandsItem = REXUI.CommandOptions.ToolMenuFile;
        /// REXUI.HideCommand(HideCommandsItem);
        /// </code>
        /// </example>
        public void HideCommand(CommandOptions command)
        {
            // Combined flags are ignored without error; hide each command with its own call.
            string name = this.MapCommand(command);
            if (!string.IsNullOrEmpty(name))
            {
                this.HideCommand(name);
            }
        }
        #endregion
        #region Class public - ShowCommand(string Name)
        /// <summary>
        /// Removes a item from HideCommands list.
        /// </summary>
        /// <remarks>
        /// Examples for "ShowCommand" method with string Name parameter. 
        /// </remarks>
        /// <example>
        /// <code lang="C#">
        /// string HideCommandsItem = "ToolStripButtonOpen";
        /// REXUI.ShowCommand(HideCommandsItem);
        /// </code>
        /// </example>
        public void ShowCommand(string Name)
        {
            if (this.FindHiddenCommand(Name))
            {
                this.HideCommands.Remove(Name);
            }
        }
        #endregion
        #region Class public - ShowCommand(CommandOptions command)
        /// <summary>
        /// Removes the item of the given command from HideCommands list.
        /// </summary>
        /// <remarks>
        /// Examples for "ShowCommand" method with CommandOptions command parameter. 
        /// </remarks>
        /// <example>
        /// <code lang="C#">
        /// REXUI.CommandOptions HideCommandsItem = REXUI.CommandOptions.ToolBarOpen;
        /// REXUI.ShowCommand(HideCommandsItem);
        /// </code>
        /// </example>
        public void ShowCommand(CommandOptions command)
        {
            string name = this.MapCommand(command);
            if (!string.IsNullOrEmpty(name))
            {
                this.ShowCommand(name);
            }
        }
        #endregion
        #region Class private - MapCommand(CommandOptions command)
        /// <summary>
        /// Only single flags are mapped. None, or a combination such as ToolBarOpen | ToolBarSave
        /// (3), returns an empty string, which the public callers treat as no command.
        /// </summary>
        private string MapCommand(CommandOptions command)
        {
            switch (command)
            {
                case CommandOptions.ToolBarOpen:
                    return "ToolStripButtonOpen";

                case CommandOptions.ToolBarSave:
                    return "ToolStripButtonSave";

                case CommandOptions.ToolBarCalculate:
                    return "ToolStripCalculate";

                case CommandOptions.ToolBarHelp:
                    return "ToolStripButtonHelp";

                case CommandOptions.ToolMenuFile:
                    return "ToolStripMenuItemFile";

                case CommandOptions.ToolMenuFileOpen:
                    return "ToolStripMenuItemOpen";

                case CommandOptions.ToolMenuFileSave:
                    return "ToolStripMenuItemSave";

                case CommandOptions.ToolMenuFileSaveAs:
                    return "ToolStripMenuItemSaveAs";

                case CommandOptions.ToolMenuFilePrint:
                    return "ToolStripMenuItemPrint";

                case CommandOptions.ToolMenuFileClose:
                    return "ToolStripMenuItemClose";

                case CommandOptions.ToolMenuCalculation:
                    return "ToolStripMenuItemCalculations";

                case CommandOptions.ToolMenuCalculationRun:
                    return "ToolStripMenuItemCalc";

                case CommandOptions.ToolMenuHelp:
                    return "ToolStripMenuItemHelp";

                case CommandOptions.ToolMenuHelpRun:
                    return "ToolStripMenuItemHelpIndex";

                case CommandOptions.ToolMenuHelpAbout:
                    return "ToolStripMenuItemAbout";

                case CommandOptions.MenuFile:
                    return "MenuItemFile";

                case CommandOptions.MenuFileOpen:
                    return "MenuItemOpen";

                case CommandOptions.MenuFileSave:
                    return "MenuItemSave";

                case CommandOptions.MenuFileSaveAs:
                    return "MenuItemSaveAs";

                case CommandOptions.MenuFilePrint:
                    return "MenuItemPrint";

                case CommandOptions.MenuFileClose:
                    return "MenuItemClose";

                case CommandOptions.MenuCalculation:
                    return "MenuItemCalculations";

                case CommandOptions.MenuCalculationRun:
                    return "MenuItemCalc";

                case CommandOptions.MenuHelp:
                    return "MenuItemHelp";

                case CommandOptions.MenuHelpRun:
                    return "MenuItemHelpIndex";

                case CommandOptions.MenuHelpAbout:
                    return "MenuItemAbout";
            }
            return "";
        }
        #endregion
        #region Class public - AddToolStrip(string Name)
        /// <summary>
        /// Adds a tool strip name to the list of tool strips.
        /// </summary>
        public void AddToolStrip(string Name)
        {
            this.ToolStrips.Add(Name);
        }
        #endregion
        #region Class public - RememberControl(long Options, REXLayoutItem LayoutItem)
        /// <summary>
        /// Stores the selected tab index only while the tab control is visible, so SetupControl can
        /// restore it later; LayoutItem must not be null in that case.
        /// </summary>
        public void RememberControl(long Options, REXLayoutItem LayoutItem)
        {
            var TabControlRef = (System.Windows.Controls.TabControl)this.GetControl(REXUI.NameTabControl);
            if (TabControlRef == null) return;
            if (TabControlRef.Visibility == Visibility.Visible)
            {
                LayoutItem.ActiveTabPage = TabControlRef.SelectedIndex;
            }
        }
        #endregion
        #region Class private - HideSubMenuItems(System.Windows.Controls.MenuItem itm)
        /// <summary>
        /// HideSubMenuItems method that allows you to turn off secondary menu items in the main window.
        /// </summary>
        private void HideSubMenuItems(System.Windows.Controls.MenuItem itm)
        {
            // A collapsed menu item hides its whole submenu, so its children are not visited.
            if (this.FindHiddenCommand(itm.Name))
            {
                itm.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                System.Windows.Controls.MenuItem item = itm as System.Windows.Controls.MenuItem;
                if (item != null)
                {
                    if (FindHiddenCommand(itm.Name))
                    {
                        itm.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        foreach (object obj in LogicalTreeHelper.GetChildren(item))
                        {
                            if (obj is System.Windows.Controls.MenuItem)
                            {
                                this.HideSubMenuItems(obj as System.Windows.Controls.MenuItem);
                            }
                            else
                            {
                                // Children that are not menu items, such as separators, are
                                // collapsed by name only.
                                System.Windows.FrameworkElement element = obj as System.Windows.FrameworkElement;
                                if ((element != null) && this.FindHiddenCommand(element.Name))
                                {
                                    element.Visibility = System.Windows.Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Class internal - PreSetupControl()
        /// <summary>
        /// Collapses the menu and toolbar items that are in the Hide Commands list.
        /// </summary>
        internal void PreSetupControl()
        {
            // This only collapses items; an item later dropped from the list is not made visible
            // again by this method. Nothing is done when the list is empty.
            if (this.HideCommands.Count > 0)
            {
                System.Windows.Controls.Menu menu = this.GetMenu();
                if (menu != null)
                {
                    foreach (object obj in LogicalTreeHelper.GetChildren(menu))
                    {
                        if (obj is System.Windows.Controls.MenuItem)
                        {
                            this.HideSubMenuItems(obj as System.Windows.Controls.MenuItem);
                        }
                    }
                }

                // Applies the same collapsing to the items of the ToolMenu bar, the tool bar and
                // the inner tool bar, including menus placed inside them.
                for (int i = 0; i < 3; i++)
                {
                    ToolBar toolbar;
                    if (i == 0) toolbar = this.GetMenuBar();
                    else if (i == 1) toolbar = this.GetToolBar();
                    else toolbar = this.GetToolBarInner();

                    if (toolbar != null)
                    {
                        foreach (object obj in LogicalTreeHelper.GetChildren(toolbar))
                        {
                            if (obj is FrameworkElement)
                            {
                                FrameworkElement fe = obj as FrameworkElement;

                                if (fe is System.Windows.Controls.Menu)
                                {
                                    foreach (var fetmp in LogicalTreeHelper.GetChildren(fe as System.Windows.Controls.Menu))
                                    {
                                        FrameworkElement feItem = fetmp as FrameworkElement;

                                        if (this.FindHiddenCommand(feItem.Name))
                                        {
                                            feItem.Visibility = System.Windows.Visibility.Collapsed;
                                        }
                                        if (feItem is System.Windows.Controls.MenuItem)
                                        {
                                            this.HideSubMenuItems(feItem as System.Windows.Controls.MenuItem);
                                        }
                                    }
                                }
                                if (fe is System.Windows.Controls.MenuItem)
                                {
                                    this.HideSubMenuItems(fe as System.Windows.Controls.MenuItem);
                                }
                                if (this.FindHiddenCommand(fe.Name))
                                {
                                    fe.Visibility = System.Windows.Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Class public - SetupControl(long Options)
        /// <summary>
        /// Beginning of creating RESULT of initial AddInWindow.
        /// </summary>
        public void SetupControl(long Options)
        {
            this.SetupControl(Options, null);
        }
        #endregion
        #region Class public - SetupControl(long Options, REXLayoutItem LayoutItem)
        public void SetupControl(long Options, REXLayoutItem LayoutItem)
        {
            // -1 sets every bit; here it means leave the layout unchanged, not enable everything.
            if (Options == -1) return;

            // Passing the same layout item again skips all work; an empty name never triggers the
            // skip.
            if (LayoutItem != null && (LastLeyoutItemName == LayoutItem.Name) && (LastLeyoutItemName != "")) return;

            var TabControlRef = this.GetControl(REXUI.NameTabControl) as System.Windows.Controls.TabControl;
            var SplitHRef = this.GetControl(REXUI.NameHSplit) as System.Windows.Controls.GridSplitter;
            var SplitVRef = this.GetControl(REXUI.NameVSplit) as System.Windows.Controls.GridSplitter;
            var SplitHGridRef = this.GetControl(REXUI.NameHSplitGrid);
            var SplitVGridRef = this.GetControl(REXUI.NameVSplitGrid);
            var SplitHGridTopRef = this.GetControl(REXUI.NameHSplitGridTop);
            var SplitHGridBottomRef = this.GetControl(REXUI.NameHSplitGridBottom) as Panel;
            var SplitVGridLeftRef = this.GetControl(REXUI.NameVSplitGridLeft);
            var SplitVGridRightRef = this.GetControl(REXUI.NameVSplitGridRight) as Panel;
            var ToolboxRef = this.GetToolbox();

            // The containers are looked up on first use and then reused on later calls.
            if (this.DialogRef == null) this.DialogRef = this.GetControl(REXUI.NameDialog) as System.Windows.Controls.Panel;
            if (this.ViewRef == null) this.ViewRef = this.GetControl(REXUI.NameView) as System.Windows.Controls.Panel;
            if (this.NoteRef == null) this.NoteRef = this.GetControl(REXUI.NameNote) as System.Windows.Controls.Panel;
            var DialogRef = this.DialogRef;
            var ViewRef = this.ViewRef;
            var NoteRef = this.NoteRef;

            // If any of these parts is missing the method returns early. SetupControlFirst and the
            // remembered tab state then stay unchanged, so the next call still counts as the
            // first.
            if (TabControlRef == null || SplitHRef == null ||
                SplitVRef == null || DialogRef == null ||
                ViewRef == null || NoteRef == null ||
                SplitVGridRightRef == null) return;

            bool NeedTabAdjust = false;

            int TabCount = 0;
            long TabCheckCurrent = 0;
            for (int i = 0; i < this.NamedControls.GetLength(0); i++)
            {
                // First pass: counts the requested tabs and collects their bits. Example:
                // TabDialog | TabView gives TabCount 2 and mask 6.
                bool Param = (Options & this.NamedControls[i].Option) != 0;
                if (this.NamedControls[i].Option == 4 || this.NamedControls[i].Option == 8 || this.NamedControls[i].Option == 2)
                {
                    if (Param)
                    {
                        TabCount++;
                        TabCheckCurrent |= this.NamedControls[i].Option;
                    }
                }
            }

            // Second pass: applies each option to its control. A tab item is looked up once and
            // kept in ObjectRef. A TabItem removed from the tab control has no logical parent any
            // more, so the name search would not find it again, and the tab could not be re-added
            // on a later call.
            for (int i = 0; i < this.NamedControls.GetLength(0); i++)
            {
                bool Param = (Options & this.NamedControls[i].Option) != 0;
                var ControlRef = this.GetControl(this.NamedControls[i].Name) as System.Windows.Controls.Control;

                if (this.NamedControls[i].ObjectRef == null)
                {
                    this.NamedControls[i].ObjectRef = ControlRef;
                }
                else
                {
                    ControlRef = (Control)this.NamedControls[i].ObjectRef;
                }

                // Tabs are rebuilt when more than one tab is requested, on the first call, or when
                // the requested set differs from the previous call. Otherwise a tab item falls
                // through to the last branch below, which only toggles its visibility.
                if ((this.NamedControls[i].Option == 4 || this.NamedControls[i].Option == 8 || this.NamedControls[i].Option == 2) &&
                    (TabCount > 1 || this.SetupControlFirst || this.SetupControlLastTabOptions != TabCheckCurrent))
                {
                    if (ControlRef == null) continue;
                    var TabItemRef = (System.Windows.Controls.TabItem)ControlRef;
                    if (!this.SetupControlFirst && Param)
                    {
                        // On later calls, a requested tab that is already present is kept together
                        // with its content.
                        if (TabControlRef.Items.Contains(TabItemRef)) continue;
                    }
                    NeedTabAdjust = true;
                    // Content is detached before the item is removed or reinserted. A WPF element
                    // can have only one logical parent, and the dialog, view and note are moved
                    // into other containers further down.
                    TabItemRef.Content = null;
                    if (!Param)
                    {
                        TabControlRef.Items.Remove(TabItemRef);
                    }
                    else
                    {
                        // Target index: dialog 0, view 1, note 2, each only when the tab control
                        // already holds enough items; otherwise the item is appended. Example with
                        // an empty tab control and all three requested, in array order: View
                        // appended gives [View], Dialog inserted at 0 gives [Dialog, View], and
                        // Note, with only 2 items present, is appended to give [Dialog, View,
                        // Note].
                        int Location = -1;
                        if (this.NamedControls[i].Option == 2 && TabControlRef.Items.Count > 0) Location = 0;
                        if (this.NamedControls[i].Option == 4 && TabControlRef.Items.Count > 1) Location = 1;
                        if (this.NamedControls[i].Option == 8 && TabControlRef.Items.Count > 2) Location = 2;
                        if (!TabControlRef.Items.Contains(TabItemRef))
                        {
                            if (Location >= 0)
                            {
                                TabControlRef.Items.Insert(Location, TabItemRef);
                            }
                            else
                            {
                                TabControlRef.Items.Add(TabItemRef);
                            }
                        }
                    }
                }
                else if (this.NamedControls[i].Option == 16)
                {
                    // DialogBottom toggles the horizontal splitter here, not the dialog container;
                    // the container is handled after the loop.
                    if (!Param)
                    {
                        if (SplitHRef.Visibility != Visibility.Collapsed)
                        {
                            SplitHRef.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else if (Param && SplitHRef.Visibility != Visibility.Visible)
                    {
                        SplitHRef.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else if (this.NamedControls[i].Option == 1)
                {
                    // List toggles the vertical splitter and the toolbox, not the list control
                    // itself.
                    if (!Param)
                    {
                        if (SplitVRef.Visibility != Visibility.Collapsed)
                        {
                            SplitVRef.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else if (Param && SplitVRef.Visibility != Visibility.Visible)
                    {
                        SplitVRef.Visibility = System.Windows.Visibility.Visible;
                    }

                    if (ToolboxRef != null)
                    {
                        if (!Param)
                        {
                            if (ToolboxRef.Visibility != Visibility.Collapsed)
                            {
                                ToolboxRef.Visibility = System.Windows.Visibility.Collapsed;
                            }
                        }
                        else if (Param && ToolboxRef.Visibility != Visibility.Visible)
                        {
                            ToolboxRef.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                else if (ControlRef != null)
                {
                    // Remaining options, and tab items that are not being rebuilt, only have their
                    // visibility switched. An element that was not found is skipped.
                    if (!Param)
                    {
                        if (ControlRef.Visibility != Visibility.Collapsed)
                        {
                            ControlRef.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else if (Param && ControlRef.Visibility != System.Windows.Visibility.Visible)
                    {
                        ControlRef.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }

            // With fewer than two tabs the tab control is hidden and emptied. Each tab's content
            // is cleared first so the element can be placed into the plain dialog, view or note
            // containers.
            if (NeedTabAdjust)
            {
                if (TabControlRef.Items.Count < 2)
                {
                    TabControlRef.Visibility = System.Windows.Visibility.Collapsed;
                    foreach (System.Windows.Controls.TabItem item in TabControlRef.Items)
                    {
                        item.Content = null;
                    }
                    TabControlRef.Items.Clear();
                }
                else
                {
                    TabControlRef.Visibility = System.Windows.Visibility.Visible;
                }
            }

            // Without DialogBottom, the dialog is taken out of the bottom grid and out of the
            // dialog tab. It is then put alone into the dialog container, because Clear removes
            // whatever was there. With no dialog, the container is emptied.
            if (LayoutItem != null && LayoutItem.Dialog != null)
            {
                if ((Options & (long)REXUI.SetupOptions.DialogBottom) == 0L)
                {
                    if (SplitHGridBottomRef.Children.Contains(LayoutItem.Dialog))
                    {
                        SplitHGridBottomRef.Children.Remove(LayoutItem.Dialog);
                    }
                    var ItemDialogRef = this.GetControl(TabControlRef, REXUI.NameTabDialog) as System.Windows.Controls.TabItem;
                    if (ItemDialogRef != null && ItemDialogRef.Content == LayoutItem.Dialog)
                    {
                        ItemDialogRef.Content = null;
                    }
                    this.SetControl(DialogRef, LayoutItem.Dialog, true);
                }
            }
            else if (DialogRef.Children.Count > 0)
            {
                DialogRef.Children.Clear();
            }

            // The view first replaces the view container's children; the TabView step below may
            // move it into a tab.
            if (LayoutItem != null && LayoutItem.View != null)
            {
                this.SetControl(ViewRef, LayoutItem.View, true);
            }
            else if (ViewRef.Children.Count > 0)
            {
                ViewRef.Children.Clear();
            }

            // These checks run after the loop, so a fixed splitter stays collapsed even when
            // DialogBottom or List has just made it visible.
            if ((Options & (long)REXUI.SetupOptions.HSplitFixed) != 0L)
            {
                if (SplitHRef.Visibility == Visibility.Visible)
                {
                    SplitHRef.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            if ((Options & (long)REXUI.SetupOptions.VSplitFixed) != 0L)
            {
                if (SplitVRef.Visibility == Visibility.Visible)
                {
                    SplitVRef.Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            if (this.WindowRef != null && (Options & (long)REXUI.SetupOptions.FormFixed) != 0L)
            {
                // On the first call the resize mode is written even when it already matches.
                if ((this.WindowRef.ResizeMode != ResizeMode.NoResize) || this.SetupControlFirst)
                {
                    this.WindowRef.ResizeMode = System.Windows.ResizeMode.NoResize;
                }
            }
            else if (this.WindowRef != null && ((this.WindowRef.ResizeMode != ResizeMode.CanResize) || this.SetupControlFirst))
            {
                this.WindowRef.ResizeMode = System.Windows.ResizeMode.CanResize;
            }

            if ((Options & (long)REXUI.SetupOptions.DialogBottom) == 0L)
            {
                SplitHGridBottomRef.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Runs after the dialog was placed in the dialog container above. It moves the dialog
            // into the dialog tab only when the tab control holds at least two items; with one or
            // none the dialog stays in the container.
            if ((Options & (long)REXUI.SetupOptions.TabDialog) != 0L)
            {
                if (LayoutItem != null && TabControlRef.Items.Count > 1)
                {
                    if (DialogRef.Children.Contains(LayoutItem.Dialog))
                    {
                        DialogRef.Children.Remove(LayoutItem.Dialog);
                    }
                    var ItemDialogRef = this.GetControl(TabControlRef, REXUI.NameTabDialog) as System.Windows.Controls.TabItem;
                    if (ItemDialogRef != null)
                    {
                        this.SetControl(ItemDialogRef, LayoutItem.Dialog);
                    }
                }
            }
            else if ((Options & (long)REXUI.SetupOptions.DialogBottom) != 0L)
            {
                // The dialog is removed from the dialog container and from the dialog tab before
                // it goes into the bottom grid, since it can have only one parent.
                if (LayoutItem != null && DialogRef.Children.Contains(LayoutItem.Dialog))
                {
                    DialogRef.Children.Remove(LayoutItem.Dialog);
                }
                var ItemDialogRef = this.GetControl(TabControlRef, REXUI.NameTabDialog) as System.Windows.Controls.TabItem;
                if (LayoutItem != null && ItemDialogRef != null && ItemDialogRef.Content == LayoutItem.Dialog)
                {
                    ItemDialogRef.Content = null;
                }
                if (LayoutItem != null) this.SetControl(SplitHGridBottomRef, LayoutItem.Dialog);
            }
            else
            {
                // With neither the tab nor the bottom option, both the dialog container and the
                // bottom grid are hidden.
                DialogRef.Visibility = System.Windows.Visibility.Collapsed;
                SplitHGridBottomRef.Visibility = System.Windows.Visibility.Collapsed;
            }

            if ((Options & (long)REXUI.SetupOptions.TabView) != 0L && LayoutItem != null)
            {
                // The view leaves the view container before it is placed in the tab or the
                // right-hand grid.
                if (ViewRef.Children.Contains(LayoutItem.View))
                {
                    ViewRef.Children.Remove(LayoutItem.View);
                }
                // If the tab control was emptied above, this lookup finds no view tab and the view
                // goes into the right-hand grid instead.
                var ItemViewRef = this.GetControl(TabControlRef, REXUI.NameTabView) as System.Windows.Controls.TabItem;
                if (ItemViewRef != null)
                {
                    this.SetControl(ItemViewRef, LayoutItem.View);
                }
                else
                {
                    this.SetControl(SplitVGridRightRef, LayoutItem.View);
                }
            }
            else
            {
                ViewRef.Visibility = System.Windows.Visibility.Collapsed;
            }

            if ((Options & (long)REXUI.SetupOptions.TabNote) != 0L)
            {
                // The note container itself moves into the note tab, or into the right-hand grid
                // when no note tab is present.
                var ItemNoteRef = this.GetControl(TabControlRef, REXUI.NameTabNote) as System.Windows.Controls.TabItem;
                if (ItemNoteRef != null)
                {
                    this.SetControl(ItemNoteRef, NoteRef);
                }
                else
                {
                    this.SetControl(SplitVGridRightRef, NoteRef);
                }
            }
            else
            {
                NoteRef.Visibility = System.Windows.Visibility.Collapsed;
            }

            // The saved tab index is restored only when tabs were rebuilt in this call and the tab
            // control is shown.
            if (LayoutItem != null && TabControlRef.Visibility == Visibility.Visible && NeedTabAdjust)
            {
                TabControlRef.SelectedIndex = LayoutItem.ActiveTabPage;
            }

            if (this.WindowRef != null)
            {
                // FormIncremented limits the height growth to once per REXUI instance.
                if (((Options & (long)REXUI.SetupOptions.ToolbarIncrementForm) != 0L) && !this.FormIncremented)
                {
                    double H = 0;

                    if ((Options & (long)REXUI.SetupOptions.Menu) != 0) H = this.GetMenu().Height;
                    if ((Options & (long)REXUI.SetupOptions.ToolMenu) != 0) H = this.GetMenuBar().Height;
                    if ((Options & (long)REXUI.SetupOptions.ToolBar) != 0) H = this.GetToolBar().Height;
                    if ((Options & (long)REXUI.SetupOptions.ToolBarInner) != 0) H = this.GetToolBarInner().Height;

                    if (H > 0)
                    {
                        WindowRef.Height += H;
                        this.FormIncremented = true;
                    }
                }

                // When a menu is shown, the help and about links are hidden; Hidden keeps their
                // layout space. The logo's left margin is set to 10 and its other margins are
                // kept.
                if (((Options & (long)REXUI.SetupOptions.ToolMenu) != 0) || ((Options & (long)REXUI.SetupOptions.Menu) != 0))
                {
                    FrameworkElement helpFE = GetHelpLink();
                    if (helpFE != null) helpFE.Visibility = System.Windows.Visibility.Hidden;

                    helpFE = GetAboutLink();
                    if (helpFE != null) helpFE.Visibility = System.Windows.Visibility.Hidden;

                    var l = GetLogo();
                    if (l != null) l.Margin = new System.Windows.Thickness(10, l.Margin.Top, l.Margin.Right, l.Margin.Bottom);
                }

                if (((Options & (long)REXUI.SetupOptions.AutoSizeForm) != 0) && !this.FormAutoSized)
                {
                    this.FormAutoSized = true;
                }
            }

            // Names listed in DisableCommands are disabled; every other top-level menu item and
            // toolbar item is enabled. On the first call IsEnabled is written for every item.
            if (LayoutItem != null && LayoutItem.DisableCommands != null)
            {
                foreach (object menu in (IEnumerable)this.GetMenu().Items)
                {
                    bool disable = true;

                    FrameworkElement menuItem = menu as FrameworkElement;

                    foreach (string item in LayoutItem.DisableCommands)
                    {
                        if (item == menuItem.Name)
                        {
                            disable = false;
                            break;
                        }
                    }
                    if (menuItem.IsEnabled != disable || SetupControlFirst)
                    {
                        menuItem.IsEnabled = disable;
                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    ToolBar toolbar;
                    if (i == 0) toolbar = this.GetMenuBar();
                    else if (i == 1) toolbar = this.GetToolBar();
                    else toolbar = this.GetToolBarInner();

                    if (toolbar != null)
                    {
                        foreach (object obj in toolbar.Items)
                        {
                            bool disable = true;

                            FrameworkElement menuItem = obj as FrameworkElement;
                            // Toolbar items not in the hide list are made visible again, so a
                            // command removed with ShowCommand reappears on the next call that
                            // passes DisableCommands.
                            if (!this.FindHiddenCommand(menuItem.Name))
                            {
                                menuItem.Visibility = System.Windows.Visibility.Visible;
                            }
                            foreach (string item in LayoutItem.DisableCommands)
                            {
                                if (item == menuItem.Name)
                                {
                                    disable = false;
                                    break;
                                }
                            }
                            if (menuItem.IsEnabled != disable || SetupControlFirst)
                            {
                                menuItem.IsEnabled = disable;
                            }

                            // Only the direct items of a menu inside a toolbar are checked; deeper
                            // submenu items keep their state.
                            if (obj is Menu)
                            {
                                foreach (object menu in (IEnumerable)(obj as Menu).Items)
                                {
                                    FrameworkElement feMenu = menu as FrameworkElement;
                                    disable = true;

                                    foreach (string item in LayoutItem.DisableCommands)
                                    {
                                        if (item == feMenu.Name)
                                        {
                                            disable = false;
                                            break;
                                        }
                                    }
                                    if (feMenu.IsEnabled != disable || SetupControlFirst)
                                    {
                                        feMenu.IsEnabled = disable;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // State for the next call. The tab mask drives the rebuild check, and the layout item
            // name drives the repeat skip; the name is updated only when a layout item is given.
            SetupControlFirst = false;

            this.SetupControlLastTabCounter = TabCount;
            if (LayoutItem != null) LastLeyoutItemName = LayoutItem.Name;
            this.SetupControlLastTabOptions = TabCheckCurrent;

            // UpdateLayout forces a measure and arrange pass, so ActualWidth and ActualHeight
            // reflect the new layout right away.
            this.ControlRef.UpdateLayout();
        }
        #endregion
        #region Class internal - SetupForm(System.Windows.Controls.UserControl Control)
        internal void SetupForm(System.Windows.Controls.UserControl Control)
        {
            // The control is added only when the main panel exists and is a Panel; otherwise
            // nothing happens.
            var FormPanel = GetFormPanel();
            if (FormPanel != null && FormPanel is System.Windows.Controls.Panel)
            {
                (FormPanel as System.Windows.Controls.Panel).Children.Add(Control);
                // NaN width and height mean Auto in WPF, so the control takes its size from the
                // main panel.
                Control.Width = Double.NaN;
                Control.Height = Double.NaN;
                Control.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion
        #region Class internal - SetFormSize(REXSetFormStruct setFormData)
        /// <summary>
        /// SetFormSize method for set form dimensions to add-in window.
        /// </summary>
        internal void SetFormSize(REXSetFormStruct setFormData)
        {
            // Only stores the data; WindowRef_Loaded applies it when the window loads.
            this.SetFormData = setFormData;
        }
        #endregion
        #region Class private - WindowRef_Loaded(object sender, System.Windows.RoutedEventArgs e)
        /// <summary>
        /// Handles the Loaded event of the main window. 
        /// </summary>
        private void WindowRef_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The size is left alone without AutoSizeForm, or when the tab control or the
            // right-hand grid is missing.
            if ((this.SetFormData.Options & (long)REXUI.SetupOptions.AutoSizeForm) == 0L) return;
            var TabControlRef = (System.Windows.Controls.TabControl)this.GetControl(REXUI.NameTabControl);
            if (TabControlRef == null) return;
            var ViewSpaceRef = (Panel)this.GetControl(REXUI.NameVSplitGridRight);
            if (ViewSpaceRef == null) return;
            int TabCount = 0;
            if ((this.SetFormData.Options & (long)REXUI.SetupOptions.TabDialog) != 0) TabCount++;
            if ((this.SetFormData.Options & (long)REXUI.SetupOptions.TabView) != 0) TabCount++;
            if ((this.SetFormData.Options & (long)REXUI.SetupOptions.TabNote) != 0) TabCount++;
            double TaWidth = 0;
            double TaHeight = 0;
            // With two or more tabs the tab control is the space to fill, otherwise the right-hand
            // grid. The tab padding is counted on both sides, plus 2.
            if (TabCount > 1)
            {
                // Example: AllControlsSize.Width 600, tab control ActualWidth 500, left padding 4
                // gives 600 - 500 + 8 + 2 = 110, so the window grows by 110.
                TaWidth = this.SetFormData.AllControlsSize.Width - TabControlRef.ActualWidth + TabControlRef.Padding.Left * 2 + 2;
                TaHeight = this.SetFormData.AllControlsSize.Height - TabControlRef.ActualHeight + TabControlRef.Padding.Top * 2 + 2;
            }
            else
            {
                TaWidth = this.SetFormData.AllControlsSize.Width - ViewSpaceRef.ActualWidth;
                TaHeight = this.SetFormData.AllControlsSize.Height - ViewSpaceRef.ActualHeight;
            }
            if ((this.SetFormData.Options & (long)REXUI.SetupOptions.DialogBottom) != 0)
            {
                var SplitHGridBottomRef = (this.GetControl(REXUI.NameHSplitGridBottom) as Panel);
                if (SplitHGridBottomRef != null)
                {
                    // The bottom grid can only widen the window: a wanted width of 300 against an
                    // actual 250 adds 50, and against 400 adds 0. The height difference is added
                    // with its sign, so a larger bottom grid reduces TaHeight.
                    TaWidth += this.SetFormData.BottomAllControlsSize.Width - SplitHGridBottomRef.ActualWidth > 0 ? this.SetFormData.BottomAllControlsSize.Width - SplitHGridBottomRef.ActualWidth : 0;
                    TaHeight += this.SetFormData.BottomAllControlsSize.Height - SplitHGridBottomRef.ActualHeight;
                }
            }
            // The differences are added to the current size; a negative difference shrinks the
            // window.
            WindowRef.Width = WindowRef.Width + TaWidth;
            WindowRef.Height = WindowRef.Height + TaHeight;
        }
        #endregion
        #region Class public - GetToolbox()
        /// <summary>
        /// GetToolbox method simplifies obtaining access to toolbox object. 
        /// </summary>
        public REXToolbox GetToolbox()
        {
            return (REXToolbox)this.GetControl(REXUI.NameToolbox);
        }
        #endregion
        #region Class public - HideAboutControls()
        /// <summary>
        /// HideAboutControls method simplifies hiding form about link, as well as "about" element from menu and tool menu.
        /// </summary>
        public void HideAboutControls()
        {
            // The about link is hidden at once. The menu entries and separators are only added to
            // the hide list and collapse when PreSetupControl runs.
            this.HideAboutLink();
            this.HideCommand(REXUI.CommandOptions.MenuHelpAbout);
            this.HideCommand(REXUI.CommandOptions.ToolMenuHelpAbout);
            this.HideCommand("ToolStripSeparatorBeforeAbout");
            this.HideCommand("ToolStripMenuSeparatorBeforeAbout");
        }
        #endregion
        #region Class public - HideHelpLink()
        /// <summary>
        /// HideHelpLink method simplifies hiding form help link.
        /// </summary>
        public void HideHelpLink()
        {
            var control = this.GetHelpLink();
            if (control != null) control.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        #region Class public - HideAboutLink()
        /// <summary>
        /// HideAboutLink method simplifies hiding form about link.
        /// </summary>
        public void HideAboutLink()
        {
            var control = this.GetAboutLink();
            if (control != null) control.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
        #region Class public - GetHelpLink()
        /// <summary>
        /// GetHelpLink method simplifies obtaining access to form help link. 
        /// </summary>
        public FrameworkElement GetHelpLink()
        {
            // Help and About are searched in the window, not in MainControl.
            return this.GetControl(this.WindowRef, "Help");
        }
        #endregion
        #region Class public - GetAboutLink()
        /// <summary>
        /// GetAboutLink method simplifies obtaining access to form about link. 
        /// </summary>
        public FrameworkElement GetAboutLink()
        {
            return this.GetControl(this.WindowRef, "About");
        }
        #endregion
        #region Class public - GetDialog()
        /// <summary>
        /// GetDialog method simplifies obtaining access to dialog container object. 
        /// </summary>
        public FrameworkElement GetDialog()
        {
            return this.GetControl(REXUI.NameDialog);
        }
        #endregion
        #region Class public - GetNote()
        /// <summary>
        /// GetNote method simplifies obtaining access to note container object. 
        /// </summary>
        public FrameworkElement GetNote()
        {
            return this.GetControl(REXUI.NameNote);
        }
        #endregion
        #region Class public - GetNoteWebBrowser()
        /// <summary>
        /// GetNoteWebBrowser method simplifies obtaining access to note browser object.
        /// </summary>
        public WebBrowser GetNoteWebBrowser()
        {
            // The note container is a Panel; the browser is the one it holds, added on first use.
            var Note = this.GetNote() as Panel;
            if (Note == null) return null;
            foreach (UIElement Child in Note.Children)
            {
                if (Child is WebBrowser) return (WebBrowser)Child;
            }
            var Browser = new WebBrowser();
            Note.Children.Add(Browser);
            return Browser;
        }
        #endregion
        #region Class public - GetViewer()
        /// <summary>
        /// GetViewer method simplifies obtaining access to viewer object. 
        /// </summary>
        public FrameworkElement GetViewer()
        {
            return this.GetControl(REXUI.NameView);
        }
        #endregion
        #region Class public - GetMenu()
        /// <summary>
        /// GetMenu method simplifies obtaining access to menu object. 
        /// </summary>
        public System.Windows.Controls.Menu GetMenu()
        {
            // Explicit cast: a missing element gives null, and an element of another type throws
            // InvalidCastException.
            return (System.Windows.Controls.Menu)this.GetControl(REXUI.NameMenu);
        }
        #endregion
        #region Class public - GetMenuBar()
        /// <summary>
        /// GetMenuBar method simplifies obtaining access to menu bar object. 
        /// </summary>
        public System.Windows.Controls.ToolBar GetMenuBar()
        {
            return (System.Windows.Controls.ToolBar)this.GetControl(REXUI.NameToolMenu);
        }
        #endregion
        #region Class public - GetToolBar()
        /// <summary>
        /// GetToolBar method simplifies obtaining access to tool bar object. 
        /// </summary>
        public System.Windows.Controls.ToolBar GetToolBar()
        {
            return (System.Windows.Controls.ToolBar)this.GetControl(REXUI.NameToolBar);
        }
        #endregion
        #region Class public - GetToolBarInner()
        /// <summary>
        /// GetToolBarInner method simplifies obtaining access to inner tool bar object. 
        /// </summary>
        public System.Windows.Controls.ToolBar GetToolBarInner()
        {
            return (System.Windows.Controls.ToolBar)this.GetControl(REXUI.NameToolBarInner);
        }
        #endregion
        #region Class public - GetStatus()
        /// <summary>
        /// GetStatus method simplifies obtaining access to status object. 
        /// </summary>
        public System.Windows.Controls.Primitives.StatusBar GetStatus()
        {
            return (System.Windows.Controls.Primitives.StatusBar)this.GetControl(REXUI.NameStatus);
        }
        #endregion
        #region Class public - GetStatusProgress()
        /// <summary>
        /// GetStatusProgress method simplifies obtaining access to status progress bar object. 
        /// </summary>
        public System.Windows.Controls.ProgressBar GetStatusProgress()
        {
            // Searched only inside the status bar element.
            return this.GetControl(this.GetStatus(), REXUI.NameStatusProgress) as System.Windows.Controls.ProgressBar;
        }
        #endregion
        #region Class public - GetStatusLabel()
        /// <summary>
        /// GetStatusLabel method simplifies obtaining access to main label object.
        /// </summary>
        public System.Windows.Controls.Label GetStatusLabel()
        {
            return this.GetControl(this.GetStatus(), REXUI.NameStatusLabel) as System.Windows.Controls.Label;
        }
        #endregion
        #region Class public - GetStatusHeaderLabel()
        /// <summary>
        /// GetStatusHeaderLabel method simplifies obtaining access to header label object.
        /// </summary>
        public System.Windows.Controls.Label GetStatusHeaderLabel()
        {
            return this.GetControl(this.GetStatus(), REXUI.NameStatusHeaderLabel) as System.Windows.Controls.Label;
        }
        #endregion
        #region Class public - GetWindow()
        /// <summary>
        /// GetWindow method simplifies obtaining access to window object. 
        /// </summary>
        public Window GetWindow()
        {
            return this.WindowRef;
        }
        #endregion
        #region Class public - LoadNoteUrl(string URL)
        /// <summary>
        /// LoadNoteUrl method that allows you to load the URL in the page notes.
        /// </summary>
        public void LoadNoteUrl(string URL)
        {
            // One REXWebBrowser is created on first use and reused for later URLs.
            if (WB == null) WB = new REXWebBrowser();
            WB.URL = URL;
            WB.WB = this.GetNoteWebBrowser();
            WB.Start();
        }
        #endregion
        #region Class private - GetFormPanel()
        /// <summary>
        /// Method that gets the panel with add-in window root controls.
        /// </summary>
        private FrameworkElement GetFormPanel()
        {
            return this.GetControl(WindowRef, NameMainPanel);
        }
        #endregion
        #region Class private - GetControl(string Name)
        /// <summary>
        /// GetControl method for obtaining access to control with given name.
        /// </summary>
        private FrameworkElement GetControl(string Name)
        {
            // Searches below MainControl, so named parts are found only inside the root form.
            return this.GetControl(this.ControlRef, Name);
        }
        #endregion
        #region Class private - GetControl(Window Window, string Name)
        /// <summary>
        /// GetControl method (overloaded) for obtaining access to control with given name.
        /// </summary>
        private FrameworkElement GetControl(Window Window, string Name)
        {
            return this.GetControl((FrameworkElement)Window, Name);
        }
        #endregion
        #region Class private - GetControl(FrameworkElement frameworkElement, string Name)
        /// <summary>
        /// GetControl method (overloaded) for obtaining access to control with given name.
        /// </summary>
        private FrameworkElement GetControl(FrameworkElement frameworkElement, string Name)
        {
            // Searches the logical tree first. Failing that, the items of an ItemsControl are
            // compared by name and searched recursively. Returns null when nothing matches.
            var items = LogicalTreeHelper.FindLogicalNode(frameworkElement as System.Windows.DependencyObject, Name);
            if (items is FrameworkElement && items != null) return items as FrameworkElement;
            if (frameworkElement is ItemsControl)
            {
                foreach (object tab in (IEnumerable)(frameworkElement as ItemsControl).Items)
                {
                    if (tab is FrameworkElement)
                    {
                        FrameworkElement feTabItem = tab as FrameworkElement;
                        if (feTabItem.Name == Name) return feTabItem;
                        items = GetControl(feTabItem, Name);
                        if (items is FrameworkElement && items != null) return items as FrameworkElement;
                    }
                }
            }
            return null;
        }
        #endregion
        #region Class private - SetControl(FrameworkElement ControlFill)
        private void SetControl(FrameworkElement ControlFill)
        {
            this.SetControl(ControlRef, ControlFill);
        }
        #endregion
        #region Class private - SetControl(FrameworkElement ControlParent, FrameworkElement ControlFill)
        private void SetControl(FrameworkElement ControlParent, FrameworkElement ControlFill)
        {
            SetControl(ControlParent, ControlFill, false);
        }
        #endregion
        #region Class private - SetControl(FrameworkElement ControlParent, FrameworkElement ControlFill, bool Clear)
        /// <summary>
        /// SetControl method to add new control to the given control.
        /// </summary>
        private void SetControl(FrameworkElement ControlParent, FrameworkElement ControlFill, bool Clear)
        {
            // Both parent and child are made visible, since earlier steps may have collapsed
            // either one.
            if (ControlFill.Visibility != Visibility.Visible)
            {
                ControlFill.Visibility = System.Windows.Visibility.Visible;
            }
            if (ControlParent.Visibility != Visibility.Visible)
            {
                ControlParent.Visibility = System.Windows.Visibility.Visible;
            }
            if (ControlFill.Width != Double.NaN)
            {
                ControlFill.Width = Double.NaN;
            }
            if (ControlFill.Height != Double.NaN)
            {
                ControlFill.Height = Double.NaN;
            }
            // An ItemsControl gets the child added once; a ContentControl such as a TabItem has
            // its content replaced; a Panel gets the child appended. Clear empties the panel
            // first, and only when the child is not already in it.
            if (ControlParent is ItemsControl)
            {
                var cntr = ControlParent as ItemsControl;
                if (!cntr.Items.Contains(ControlFill))
                {
                    cntr.Items.Add(ControlFill);
                }
                return;
            }
            if (ControlParent is ContentControl)
            {
                (ControlParent as ContentControl).Content = ControlFill;
                return;
            }
            if (ControlParent is Panel)
            {
                var cntr = ControlParent as Panel;
                if (!cntr.Children.Contains(ControlFill))
                {
                    if (Clear) cntr.Children.Clear();
                    cntr.Children.Add(ControlFill);
                }
            }
        }
        #endregion
    }
    #endregion
}
