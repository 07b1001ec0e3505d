using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;

using Autodesk.REX.Framework;
using Autodesk.Common;

namespace REX.Common
{
    /// <summary>
    /// The REXApplication is the base class which all REX Extension applications must derive (directly or indirectly) from.
    /// </summary>
    public abstract class REXApplication : IREXApplication4, IREXThisExtension
    {
        private REXContext ContextRef;
        private REXApplicationContext AppContextRef;

        /// <summary>
        /// The application method is called by the REX Engine To ask the assembly for a version string to display within the software product.
        /// </summary>
        /// <param name="Version">Identification of the version</param>
        /// <returns>The string containing the version</returns>
        public abstract string GetVersion(REXVersionType Version);

        /// <summary>
        /// The application method is called by the REX Engine for a local text (or language resource text).
        /// </summary>
        /// <param name="Name">Specified name for the text</param>
        /// <returns>The text string</returns>
        /// <remarks>
        /// <para>Text resources is managed by the REX Engine through a automated overloading of the necessary language resources.</para>
        /// <para>The text resources is only managed properly when the application uses this method for all texts.</para>
        /// </remarks>
        public abstract string GetText(string Name);

        /// <summary>
        /// Constructor
        /// </summary>
        public REXApplication()
        {
            try
            {
                AppContextRef = null;
                ContextRef = null;

                // Registered for the whole AppDomain, so an unhandled exception anywhere in the
                // host process is logged under this assembly's name; Close removes it again.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                REXSharedAssemblies.Initialize();
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "REXApplication construct critical error. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exc = (e.ExceptionObject as Exception);
            if(exc != null)
            {
                REXLogger.Set("Engine");
                REXLogger.Log(REXLogger.Level.Critical, "Unhandled exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, exc, true);
            }
            // Hides any engine progress bars left open, so they do not stay visible after a crash.
            TryHideProgress();
        }

        internal void SetStandardContext()
        {
            string em = ThisExtension.ExtensionContext.Control.RunContext;
            if(em == "RCad")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.RCad;
            else if(em == "Robot")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.Robot;
            else if(em == "ESOP")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.ESOP;
            else if(em == "CBSPro")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.CBS;
            else if(em == "Revit")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.Revit;
            else if(em == "OperationClear")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.OperationClear;
            else if(em == "OperationUpdate")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.OperationUpdate;
            else if(em == "OperationEditTemplate")
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.OperationEditTemplate;
            else if(em != "" && em != null)
                ThisExtension.ExtensionContext.Control.StandardRunContext = REXExtensionContext.REXStandardRunContext.Other;

            string emt = ThisExtension.Context.Product.Type.ToString();
            // The run is treated as an API call when the run context names the current product
            // type itself.
            if(ThisExtension.ExtensionContext.Control.RunContext == emt)
                ThisExtension.ExtensionContext.Control.APIContext = true;
            else
                ThisExtension.ExtensionContext.Control.APIContext = false;

            // The derived UserInterface value is applied only when no explicit setting is flagged;
            // the flag is then cleared so the next run derives it again unless set anew.
            if(!ThisExtension.ExtensionContext.Control.Flags.UserInterface)
            {
                // Rule order matters: no run context means show the UI; a clear operation, an API
                // call or an update operation runs without UI; any other context shows it.
                if(ThisExtension.ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.None)
                    ThisExtension.ExtensionContext.Control.UserInterface = true;
                else if(ThisExtension.ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationClear)
                    ThisExtension.ExtensionContext.Control.UserInterface = false;
                else if(ThisExtension.ExtensionContext.Control.APIContext)
                    ThisExtension.ExtensionContext.Control.UserInterface = false;
                else if(ThisExtension.ExtensionContext.Control.StandardRunContext == REXExtensionContext.REXStandardRunContext.OperationUpdate)
                    ThisExtension.ExtensionContext.Control.UserInterface = false;
                else ThisExtension.ExtensionContext.Control.UserInterface = true;

                ThisExtension.ExtensionContext.Control.Flags.UserInterface = false;
            }
        }

        internal void SetExtensionContextData()
        {
            string tmp = ThisExtension.OnGetText("REX_ModuleDescription");
            // Falls back to the extension's description name when no localized module description
            // text exists.
            if(tmp == "" || tmp == null) tmp = ThisExtension.OnGetExtensionName(REXExtensionNameContext.Description);
            // Update or add keeps the reference key unique, so repeated calls do not throw on a
            // duplicate key.
            if(ThisContext.Extension.References.ContainsKey("REX_ModuleDescription"))
                ThisContext.Extension.References["REX_ModuleDescription"] = tmp;
            else ThisContext.Extension.References.Add("REX_ModuleDescription", tmp);

            // The stored references are cast directly, so a value of the wrong type under these
            // keys throws an InvalidCastException.
            if(ThisContext.Extension.References.ContainsKey("REX_RunContext"))
                ThisExtension.ExtensionContext.Control.RunContext = (string)ThisContext.Extension.References["REX_RunContext"];
            else ThisExtension.ExtensionContext.Control.RunContext = "";

            if(ThisContext.Extension.References.ContainsKey("REX_VerifySelection"))
                ThisExtension.ExtensionContext.Control.VerifySelection = (bool)ThisContext.Extension.References["REX_VerifySelection"];
            else ThisExtension.ExtensionContext.Control.VerifySelection = false;

            if(ThisContext.Extension.References.ContainsKey("REX_NoUI"))
                ThisExtension.ExtensionContext.Control.NoUI = (bool)ThisContext.Extension.References["REX_NoUI"];
            else ThisExtension.ExtensionContext.Control.NoUI = false;

            SetStandardContext();
        }

        /// <summary>
        /// The application modal method is called by the REX Engine when the application is opened in modal mode.
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public virtual bool Modal(ref REXContext AppContext)
        {
            try
            {
                if(!Create(ref AppContext)) return false;

                return Show();
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Modal method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                return false;
            }
        }

        /// <summary>
        /// The application method will revert to the original cultureinfo.
        /// </summary>
        public void RestoreCultureInfo()
        {
            AResourcesControlCultureManager.Get(ThisContext.Control.CultureInfoName);
        }

        private void NewEngineSequence(string Sequence)
        {
            if(Sequence == "ResourcesGet")
            {
                // The product's language setting, when present, replaces the culture name before
                // resources are loaded for it.
                if(ThisContext.Product.Data.ContainsKey("REX_Language"))
                    ThisContext.Control.CultureInfoName = (string)ThisContext.Product.Data["REX_Language"];

                AResourcesControlCultureManager.CurrentThreadCultureSet(ThisContext.Control.CultureInfoName);
                AResourcesControlCultureManager.ReGet(ThisContext.Control.CultureInfoName);
            }
            else if(Sequence == "ResourcesStatus")
            {
                bool mr = true;
                object tmp1 = ThisExtension.GetREXEnvironment().GetRegistryData("ShowLanguageResourcesException");
                // On first use the registry value is created as 1, and the warning below is shown
                // for this run.
                if(tmp1 == null) ThisExtension.GetREXEnvironment().SetRegistryData("ShowLanguageResourcesException", 1);
                else
                {
                    // Only an int equal to 1 enables the warning; with it disabled,
                    // MonitorAllExceptions set to 1 still enables it.
                    if(tmp1 is int) mr = ((int)tmp1 == 1);
                    if(mr == false)
                    {
                        tmp1 = ThisExtension.GetREXEnvironment().GetRegistryData("MonitorAllExceptions");
                        if((tmp1 != null) && (tmp1 is int)) mr = ((int)tmp1 == 1);
                    }
                }

                // No warning is issued for en-US.
                if((mr == true) && (ThisContext.Control.CultureInfoName != "en-US"))
                    REXLogger.Log(REXLogger.Level.Warning, string.Format("Language resources ({0}) is not loaded. \nAssembly name: " + this.GetType().Assembly.GetName().Name, ThisContext.Control.CultureInfoName));
            }
        }

        /// <summary>
        /// Gets a system message when an extension is initializing.
        /// </summary>
        /// <returns>True for successful or false for to cancel</returns>
        /// <remarks>
        /// <para>Method can be used on a global extension id.</para>
        /// <para>Contents can be set for all products in the default settings xml file.</para>
        /// </remarks>
        public virtual bool OnCreate()
        {
            return true;
        }

        /// <summary>
        /// Check whether the Extension version is still valid
        /// </summary>
        /// <returns>True (the Extension version is still valid) or False (the Extension version is expired)</returns>
        public virtual bool CheckValidity()
        {
            // A non-null answer from the extension overrides the built-in expiry check entirely;
            // only null falls through to the version-control date.
            bool? result = ThisExtension.OnCheckValidity();
            if(result != null) return (bool)result;

            DateTime? mResult = REXVersionControl.ENG_Validity;
            // No expiry date configured means the extension never expires.
            if(mResult == null) return true;

            // An expiry date counts as expired from that day on: with a date of 2024-03-10 the
            // check fails on 2024-03-10 itself, not only after it.
            if(DateTime.Now.Date >= ((DateTime)mResult).Date)
            {
                string msg = ThisExtension.System.SystemMessage(REXSystem.SystemMesageType.Validity);
                // The fallback text expects {0} as the expiry date and {1} as the version name,
                // matching the argument order of the Format call below.
                if(string.IsNullOrEmpty(msg)) msg = "The Beta version of Extensions {1} has expired on {0}";
                msg = string.Format(msg, ((DateTime)mResult).Date.ToShortDateString(), REXVersionControl.ENG_DedicatedVersionName);
                MessageBox.Show(ThisExtension.GetWindowForParent(), msg, ThisExtension.GetCaption(), MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Create the Extension user interface.
        /// <para>There are two possibilities for an Extension to represent itself in the user interface:
        /// <list type="bullet"><item>As a Modal user interface via a call to the Create method followed by the Modal method call.</item>
        /// <item>If the Extension is exposed as an UserControl, it will be displayed by means of the Interface method.</item></list></para>
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public virtual bool Create(ref REXContext AppContext)
        {
            WaitCursor wait = new WaitCursor();
            try
            {
                AppContext.Control.PresentationTechnology = REXPresentationTechnologyType.WPF;

                // A second call with a context already stored and a mode other than Modal returns
                // at once, so a modeless or embedded extension is set up only once.
                if(ThisContext != null && (ThisContext.Control.ControlMode != REXControlMode.Modal))
                {
                    wait.Default();
                    return true;
                }

                if(!OnCreate())
                {
                    wait.Default();
                    return false;
                }

                AResourcesControlCultureManager.MainAssembly = this.GetType().Assembly;

                // ThisContext reads ContextRef, so every use of ThisContext before this line still
                // sees the previous context, or null on the first call.
                ContextRef = AppContext;

                if(ThisContext.Extension.Name == null || ThisContext.Extension.Name == "")
                {
                    REXLogger.Log(REXLogger.Level.Constraint, "Name of Extension has not set. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                    ThisContext.Extension.Name = this.GetType().Assembly.GetName().Name;
                }

                if(ThisContext.Engine.System == null) 
                {
                    REXLogger.Log(REXLogger.Level.Critical, "REX Engine is not loaded. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                    wait.Default();
                    return false;
                }

                ThisExtension.Initialize();

                List<string> services = new List<string>();
                // The first check runs silently, only to choose how language resources are loaded;
                // the failing case is reported by the second call with the last argument true,
                // after settings and resource status have been processed.
                bool tmpContext = REXAccessibility.VerifyEngineVersion(this, AppContext, ref services, false);
                if(tmpContext) NewEngineSequence("ResourcesGet");
                else AResourcesControlCultureManager.Get((long)ThisContext.Control.Language);

                ThisExtension.GetSettings().LoadSettings();

                if(ThisExtension.GetSettings().Languages.Valid)
                    ThisExtension.ExtensionContext.Control.LanguagesSupport = ThisExtension.GetSettings().Languages.Supported;
                if(ThisExtension.GetSettings().UserInterface.Valid)
                    if(!ThisExtension.ExtensionContext.Control.Flags.UserInterface)
                        ThisExtension.ExtensionContext.Control.UserInterface = ThisExtension.GetSettings().UserInterface.Supported;

                // A product-specific settings entry may override the control mode, but only when
                // that entry actually read a control mode.
                REXExtensionSettingsContext em2 = ThisExtension.GetSettings().FindContext(ThisContext.Product.Type.ToString());
                if(em2 != null)
                    if(em2.ReadStatus.ControlMode)
                        ThisContext.Control.ControlMode = em2.ControlMode;

                if(ThisExtension.ExtensionContext.Control.LanguagesSupport)
                {
                    if(!((Autodesk.Common.AResourcesControl.Manager)AResourcesControlCultureManager.Get()).Loaded())
                    {
                        // The missing-resources warning is only considered when the engine version
                        // check passed.
                        if(tmpContext) NewEngineSequence("ResourcesStatus");
                    }
                }

                if(!tmpContext)
                {
                    REXAccessibility.VerifyEngineVersion(this, AppContext, ref services, true);
                    wait.Default();
                    return false;
                }

                // GetExtension is already called several times above, so a null extension fails
                // earlier with an exception caught below; this check only guards later overrides.
                if(ThisExtension == null)
                {
                    REXLogger.Log(REXLogger.Level.Critical, "Method ThisExtension is not implemented. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                    wait.Default();
                    return false;
                }

                // Must follow settings loading and precede CheckValidity and ThisExtension.Create,
                // which rely on the run context and user-interface flags set here.
                SetExtensionContextData(); // ExtensionContext OK

                if(!CheckValidity())
                {
                    wait.Default();
                    return false;
                }

                if(!ThisExtension.Create())
                {
                    // When the engine already holds errors, the failure has been reported there,
                    // so no second critical entry is logged.
                    if(ThisContext.Engine.System.Errors.Is)
                    {
                        wait.Default();
                        return false;
                    }
                    else
                    {
                        REXLogger.Log(REXLogger.Level.Critical, "Method ThisExtension.Create() failed. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                        wait.Default();
                        return false;
                    }
                }

                if(!REXAccessibility.VerifyMainContext(this, AppContext, true))
                {
                    wait.Default();
                    return false;
                }

                // Extensions of level type RSA refuse to start when the system level is Low.
                if(ThisExtension.ExtensionContext.Control.LevelType == REXExtensionContext.REXLevelType.RSA)
                {
                    if(ThisExtension.System.Level == REXLevel.Low)
                    {
                        REXLogger.Log(REXLogger.Level.Warning, "Method ThisExtension.Create() RSA level low. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                        wait.Default();
                        return false;
                    }
                }

                if(ThisExtension.ExtensionContext.Control.UserInterface)
                {
                    // A missing window is only logged; the icon assignment just below then throws
                    // and the catch block returns false.
                    if(ThisExtension.GetWindow() == null)
                    {
                        REXLogger.Log(REXLogger.Level.Critical, "Method GetForm() is not implemented. \nAssembly name: " + this.GetType().Assembly.GetName().Name);
                    }

                    ImageSource icon = ThisExtension.GetIcon();
                    if(icon != null) ThisExtension.GetWindow().Icon = icon;

                    if(ThisContext.Control.ControlMode == REXControlMode.UserControl)
                    {
                        if(ThisExtension.GetControl() == null)
                            REXLogger.Log(REXLogger.Level.Critical, "Method GetControl() is not implemented. \nAssembly name: " + this.GetType().Assembly.GetName().Name);

                        // In user-control mode Setup runs here, because Show returns false
                        // immediately for that mode and never reaches its own Setup call.
                        ThisExtension.Setup();
                    }
                }

                wait.Default();
                return true;
            }
            catch(Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Create method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                TryHideProgress();
                wait.Default();
                return false;
            }
        }

        /// <summary>
        /// Create the Extension user interface.
        /// <para>There are two possibilities for an Extension to represent itself in the user interface:
        /// <list type="bullet"><item>As a Modal user interface via a call to the Create method followed by the Modal method call.</item>
        /// <item>If the Extension is exposed as an UserControl, it will be displayed by means of the Interface method.</item></list></para>
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public bool Create(ref REXApplicationContext AppContext)
        {
            // Converts the application context to a REXContext so that all creation logic lives in
            // one overload.
            REXContext _AppContext = new REXContext();
            REXContext.Set(ref _AppContext, ref AppContext);
            return Create(ref _AppContext);
        }

        /// <summary>
        /// The application modal method is called by the REX Engine when the application is opened in modal mode.
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public bool Modal(ref REXApplicationContext AppContext)
        {
            REXContext _AppContext = new REXContext();
            REXContext.Set(ref _AppContext, ref AppContext);
            return Modal(ref _AppContext);
        }

        /// <summary>
        /// Show an opened Extension user interface.
        /// </summary>
        /// <returns>True for successful or false for unsuccessful</returns>
        public virtual bool Show()
        {
            try
            {
                // Returns false in user-control mode, because that mode is displayed through
                // Control rather than a window.
                if((ThisExtension == null) || ((ThisExtension.GetWindow() == null) && ThisExtension.ExtensionContext.Control.UserInterface) || (ThisContext.Control.ControlMode == REXControlMode.UserControl)) 
                    return false;

                ThisExtension.Setup();

                bool? ret = false;

                if(ThisExtension.ExtensionContext.Control.UserInterface)
                {
                    Window actWnd = ThisExtension.GetWindowForParent();
                    if(actWnd == null)
                    {
                        // With no WPF parent window, the owner is set through the native handle so
                        // the dialog still stays above the host application.
                        var wnd = ThisExtension.GetWindowHandleForParent();
                        if(wnd != null)
                        {
                            var hlpWnd = new System.Windows.Interop.WindowInteropHelper(ThisExtension.GetWindow());
                            hlpWnd.Owner = wnd.Handle;
                        }
                    }
                    else
                    {
                        ThisExtension.GetWindow().Owner = actWnd;
                    }

                    if(ThisContext.Control.ControlMode == REXControlMode.Modal)
                    {
                        ThisExtension.GetWindow().UpdateLayout();
                        ret = ThisExtension.GetWindow().ShowDialog();
                        // Engine errors during the dialog force a true result, so the caller does
                        // not treat an engine-reported failure as a cancelled window.
                        if(ThisExtension.System.SystemBase.Errors.Is) ret = true;
                        else if(ThisExtension.ExtensionContext.Control.InteractiveCommand)
                        {
                            ThisExtension.ExtensionContext.Control.InteractiveCommand = false;
                            REXCommand mrC = new REXCommand(REXCommandType.WPFWindow, "REX_InteractiveCommandCall");
                            if((bool)ThisExtension.Command(ref mrC)) Show();
                        }
                    }
                    else
                    {
                        ThisExtension.GetWindow().Show();
                        ret = true;
                    }
                }
                else
                {
                    // Without a user interface the extension's work runs synchronously through
                    // Run, and the result is always true.
                    ret = true;
                    ThisExtension.Run();
                }

                // ShowDialog yields null when it has no result; that is reported as false.
                return ret==null ? false : (bool)ret;
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Show method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                TryHideProgress();
                return false;
            }
        }
        
        /// <summary>
        /// Close an opened Extension user interface.
        /// </summary>
        public virtual void Close()
        {
            try
            {
                if((ThisExtension == null) || (ThisExtension.GetWindow() == null) || (ThisContext.Control.ControlMode == REXControlMode.UserControl)) 
                    return;
                
                // In Mono mode the window is only hidden, so it can be shown again; other modes
                // close it and dispose its layout controls.
                if(ThisContext.Control.ControlMode == REXControlMode.Mono)
                {
                    ThisExtension.GetWindow().Hide();
                }
                else
                {
                    ThisExtension.GetWindow().Close();
                    ThisExtension.Layout.DisposeControls();
                } 

                AResourcesControlCultureManager.CurrentThreadCultureRestore();
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Close method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
            }

            // Detached even when closing fails, so the handler is not left on the AppDomain after
            // the extension closes.
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Gets the Extension user interface which is an UserControl object.
        /// </summary>
        /// <returns>The Extension user interface (UserControl)</returns>
        public virtual object Control()
        {
            try
            {
                if(ThisExtension == null || ThisExtension.GetControl() == null || ThisContext.Control.ControlMode != REXControlMode.UserControl) 
                    return null;
                
                return ThisExtension.GetControl();
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Control method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                return null;
            }
        }

        /// <summary>
        /// The Application Event method is called by the REX Engine.
        /// </summary>
        /// <param name="EventStruct">Incoming REXEvent structure</param>
        /// <returns>The return object depends on the type of event</returns>
        public virtual object Event(ref REXEvent EventStruct)
        {
            try
            {
                if(ThisExtension == null) 
                    return null;
                
                return ThisExtension.Event(ref EventStruct);
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Event method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                return null;
            }
        }

        /// <summary>
        /// The Application Command method is called to execute a command.
        /// </summary>
        /// <param name="CommandStruct">Incoming REXCommand structure</param>
        /// <returns>The return object depends on the type of command</returns>
        public virtual object Command(ref REXCommand CommandStruct)
        {
            try
            {
                if(ThisExtension == null) return null;

                object tmp = ThisExtension.Command(ref CommandStruct);
                // The reply to a "UserInterface" query updates the UI flag: a null reply means UI
                // enabled unless a setting is flagged, a bool reply sets it directly.
                if(CommandStruct.CommandObject != null && CommandStruct.CommandObject.GetType().Equals(typeof(System.String)) && (string)CommandStruct.CommandObject == "UserInterface")
                {
                    if(tmp == null)
                    {
                        if(!ThisExtension.ExtensionContext.Control.Flags.UserInterface)
                        {
                            ThisExtension.ExtensionContext.Control.UserInterface = true;
                            ThisExtension.ExtensionContext.Control.Flags.UserInterface = false;
                        }
                        return true;
                    }
                    else if(tmp.GetType().Equals(typeof(System.Boolean)))
                    {
                        ThisExtension.ExtensionContext.Control.UserInterface = (bool)tmp;
                    }
                }

                return tmp;
            }
            catch (Exception e)
            {
                REXLogger.Set();
                REXLogger.Log(REXLogger.Level.Critical, "Command method exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                return null;
            }
        }

        /// <summary>
        /// Indicates whether the application user interface is visible or not.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                try
                {
                    if(ThisExtension == null || ThisExtension.GetWindow() == null || ThisContext.Control.ControlMode == REXControlMode.UserControl)
                        return false;
                    
                    return ThisExtension.GetWindow().Visibility == Visibility.Visible;
                }
                catch (Exception e)
                {
                    REXLogger.Set();
                    REXLogger.Log(REXLogger.Level.Critical, "Visible property get exception. \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                    return false;
                }
            }
            set
            {
                try
                {
                    if(ThisExtension == null || ThisExtension.GetWindow() == null || ThisContext.Control.ControlMode == REXControlMode.UserControl)
                        return;
                    
                    ThisExtension.GetWindow().Visibility = value ? Visibility.Visible : Visibility.Hidden;
                }
                catch (Exception e)
                {
                    REXLogger.Set();
                    REXLogger.Log(REXLogger.Level.Critical, "Visible property set exception \nAssembly name: " + this.GetType().Assembly.GetName().Name, e);
                }
            }
        }

        /// <summary>
        /// The application method will return the REXExtension object.
        /// </summary>
        /// <returns>The REXExtension object</returns>
        public virtual REXExtension GetExtension()
        {
            return null;
        }

        /// <summary>
        /// Application REXApplicationContext
        /// </summary>
        public REXApplicationContext Context
        {
            get
            {
                // Built lazily from the REXContext and cached; it stays null while no context
                // exists.
                if(AppContextRef == null && ThisContext != null)
                {
                    AppContextRef = new REXApplicationContext();
                    REXContext.Set(ref AppContextRef, ref ContextRef);
                }
                return AppContextRef;
            }
        }

        /// <summary>
        /// Application REXContext
        /// </summary>
        public REXContext Context2
        {
            get
            {
                // The reverse conversion, used when only an application context was supplied.
                if(ContextRef == null && AppContextRef != null)
                {
                    ContextRef = new REXContext();
                    REXContext.Set(ref ContextRef, ref AppContextRef);
                }
                return ContextRef;
            }
        }

        /// <summary>
        /// Application REXProduct
        /// </summary>
        public REXProduct ContextProduct
        {
            get { return Context.Product; }
        }
        /// <summary>
        /// Application REXContextProduct
        /// </summary>
        public REXContextProduct ContextProduct2
        {
            get { return Context2.Product; }
        }

        private void TryHideProgress()
        {
            try
            {
                // Errors are swallowed, because this runs from exception handlers where a second
                // failure must not escape.
                if(ThisContext.Engine.System != null)
                {
                    ThisContext.Engine.System.Tools.Progress.Hide();
                    ThisContext.Engine.System.Tools.ProgressTask.Hide();
                }
            }
            catch {}
        }

        #region interface implementation - IREXThisExtension
        /// <summary>
        /// Application ThisExtension object
        /// </summary>
        public REXExtension ThisExtension
        {
            get { return GetExtension(); }
            // The extension always comes from GetExtension; assignment is not supported.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Application ThisApplication object
        /// </summary>
        public REXApplication ThisApplication
        {
            get { return this; }
        }
        /// <summary>
        /// Application REXContext
        /// </summary>
        public REXContext ThisContext
        {
            get { return ContextRef; }
        }
        #endregion interface implementation - IREXThisExtension

        #region extended interface implementation IREXApplication3

        /// <summary>
        /// Get the service interface of the application. All interfaces defined in REXServices are supported. Assembly shall support the at the SUPPORTED IREXServiceT
        /// interface, the REXServices contains empty definitions for the other interfaces.
        /// This method is called by the program REX Engine. The program environment must have a valid REX Engine version installed. 
        /// Service interfaces can be used in class definitions or in the local methods. 
        /// </summary>
        /// <returns>Service interface object or 0 (zero) if no service interface is provided</returns>
        public virtual object GetService()
        {
            return null;
        }

        /// <summary>
        /// Get the unique GUID of the extension (must be unique amongst all products). This method is called by the REX Engine. 
        /// The program environment must have a valid REX Engine version installed. 
        /// </summary>
        /// <returns>Unique guid or whole zero if not defined</returns>
        public virtual Guid GetUniqueId()
        {
            return Guid.Empty;
        }

        #endregion extended interface implementation IREXApplication3

        #region extended interface implementation IREXApplication4

        /// <summary>
        /// Application modal method is called by the REX Engine when the application is opened in modal mode.
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public bool Create(REXContext AppContext)
        {
            return Create(ref AppContext);
        }

        /// <summary>
        /// Application modal method is called by the REX Engine when the application is opened in modal mode.
        /// </summary>
        /// <param name="AppContext">Interaction context between REX Engine and REX Extension Assembly</param>
        /// <returns>True for successful or false for unsuccessful</returns>
        public bool Modal(REXContext AppContext)
        {
            return Modal(ref AppContext);
        }

        #endregion extended interface implementation IREXApplication4

    }

    /// <summary>
    /// REXExtensionObject
    /// <para>Base class of these classes: REXSettings,REXFileControl,REXDialogControl,REXColorSelector</para>
    /// </summary>
    public class REXExtensionObject : IREXThisExtension
    {
        private REXExtension ExtensionRef;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Extension">Extension object</param>
        public REXExtensionObject(REXExtension Extension)
        {
            ExtensionRef = Extension;
        }

        /// <summary>
        /// Application ThisExtension object
        /// </summary>
        public REXExtension ThisExtension
        {
            get { return ExtensionRef; }
            set { ExtensionRef = value; }
        }

        /// <summary>
        /// Application ThisApplication object
        /// </summary>
        public REXApplication ThisApplication
        {
            get 
            {
                if(ExtensionRef != null)
                    return ExtensionRef.ThisApplication;
                return null; 
            }
        }
        /// <summary>
        /// Application REXContext
        /// </summary>
        public REXContext ThisContext
        {
            get 
            {
                // Returns the owning application's REXContext, built on demand from its
                // application context.
                if(ExtensionRef != null)
                    return ExtensionRef.ThisApplication.Context2;
                return null; 
            }
        }
        /// <summary>
        /// Application REXProduct (current product)
        /// </summary>
        public REXInterfaceType ThisProduct
        {
            get
            {
                if(ThisContext != null)
                    return ThisContext.Product.Type;
                return REXInterfaceType.Unknown;
            }
        }
        /// <summary>
        /// Application REXRunContext (current context)
        /// </summary>
        public REXExtensionContext.REXStandardRunContext ThisRunContext
        {
            get 
            {
                if(ThisExtension != null)
                    return ThisExtension.ExtensionContext.Control.StandardRunContext;
                return REXExtensionContext.REXStandardRunContext.None;
            }
        }
    }

    /// <summary>
    /// REXSettings
    /// <para>Base class for these classes: REXFileControl,REXDialogControl</para>
    /// </summary>
    public class REXExtensionSettings : REXExtensionBaseSettings, IREXThisExtension
    {
        private REXExtension ExtensionRef;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Ctx">Context object</param>
        public REXExtensionSettings(REXContext Ctx) : base(Ctx) {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Ext">Extension object</param>
        public REXExtensionSettings(REXExtension Ext) : base(Ext.Context)
        {
            ExtensionRef = Ext;
        }

        /// <summary>
        /// Load potential extension product settings
        /// </summary>
        /// <returns>True, if settings has been loaded</returns>
        public override bool LoadSettings()
        {
            return LoadContextSettings(ThisExtension.OnGetExtensionName(REXExtensionNameContext.Name));
        }

        /// <summary>
        /// Application ThisExtension object
        /// </summary>
        public REXExtension ThisExtension
        {
            get { return ExtensionRef; }
            set { ExtensionRef = value; }
        }

        /// <summary>
        /// Application ThisApplication object
        /// </summary>
        public REXApplication ThisApplication
        {
            get
            {
                if(ExtensionRef != null)
                    return ExtensionRef.ThisApplication;
                return null;
            }
        }
        /// <summary>
        /// Application REXContext
        /// </summary>
        public REXContext ThisContext
        {
            get
            {
                if(ExtensionRef != null)
                    return ExtensionRef.ThisApplication.Context2;
                return null;
            }
        }
    }

    /// <summary>
    /// REXExtensionDataSerializable class is a base class for objects that are serialized with the System Serializable object.
    /// <para>Classes REXSettings and REXExtensionDataStructure are the major elements. These classes are derived with the new interface.</para>
    /// </summary>
    [Serializable]
    public class REXExtensionDataSerializable : ISerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public REXExtensionDataSerializable() {}

        internal REXExtensionDataSerializable(SerializationInfo info, StreamingContext ctx) {}

        /// <summary>
        /// Get for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctx"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctx) {}
    }
}
