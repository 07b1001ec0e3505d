/*
 * Hosts a COM ActiveX control, named by the CLSID passed to the base constructor, as a Windows
 * Forms AxHost so a form can place it and call into it. When AxHost creates the control it calls
 * AttachInterfaces, which stores the control's _DROOLEAX interface in ocx. It then calls
 * CreateSink, which connects an AxROOLEAXEventMulticaster to the control's _DROOLEAXEvents
 * connection point, and DetachSink later releases that connection. Each public method checks ocx
 * and passes its arguments and result through unchanged. Warning 1591, for public members without
 * XML comments, is off for the whole file and restored after the namespace.
 */
#pragma warning disable 1591

namespace AxRentaRia
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches this sink only
    /// through the _DROOLEAXEvents interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxROOLEAXEventMulticaster : RentaRia._DROOLEAXEvents
    {
        /// <summary>
        /// Back-reference to the hosting control, set once in the constructor; nothing in this
        /// class reads it.
        /// </summary>
        private AxROOLEAX parent;

        /// <summary>
        /// Created by AxROOLEAX.CreateSink with the host itself as parent, just before being
        /// registered with the connection point.
        /// </summary>
        public AxROOLEAXEventMulticaster(AxROOLEAX parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// Axhost class for the ActiveX control
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{22eacb6c-c3f7-48fe-88e0-dca19ee2f476}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxROOLEAX : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed COM interface to the live control; it stays null until AttachInterfaces succeeds,
        /// and every wrapper method tests it before forwarding.
        /// </summary>
        private RentaRia._DROOLEAX ocx;

        /// <summary>
        /// Kept in a field so the sink object the connection point was given lives as long as the
        /// connection does.
        /// </summary>
        private AxROOLEAXEventMulticaster eventMulticaster;

        /// <summary>
        /// Handle to the advise connection made in CreateSink; DetachSink disconnects through it,
        /// and it stays null if CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The base class receives the CLSID as a bare GUID string, the same value the
        /// ClsidAttribute carries in braces; the two must match for the designer and the runtime to
        /// create the same control.
        /// </summary>
        public AxROOLEAX() : 
                base("22eacb6c-c3f7-48fe-88e0-dca19ee2f476")
        {
            // Registers AboutBox as the about-box handler, so AxHost can offer it at design time;
            // it throws like the other wrappers if the control is not yet attached.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// The int is handed to the control as is; this class gives its values no meaning.
        /// </summary>
        public virtual void ActivateUI(int activate)
        {
            // ocx is null before the control's handle is created, or when the cast in
            // AttachInterfaces failed; the exception names the method and marks it as a method
            // invoke.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ActivateUI", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ActivateUI(activate);

        }
        public virtual void ShowToolbars(int show)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowToolbars", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowToolbars(show);

        }
        public virtual void ShowMenu(int show)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowMenu", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowMenu(show);

        }
        /// <summary>
        /// Returns the control's int result unchanged, so the caller must read any success or
        /// failure code itself.
        /// </summary>
        public virtual int Open(string fullPath)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Open", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.Open(fullPath);

            return returnValue;
        }
        /// <summary>
        /// Takes no arguments and returns whatever int the control reports, without conversion.
        /// </summary>
        public virtual int IsESOP()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsESOP", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.IsESOP();

            return returnValue;
        }
        public virtual void Close()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Close();

        }
        /// <summary>
        /// The window handle travels as a 32-bit int, matching the interface signature, so a wider
        /// handle value must fit in 32 bits to be passed.
        /// </summary>
        public virtual void SetHWND(int hWnd)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHWND", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetHWND(hWnd);

        }
        /// <summary>
        /// Sends the command string unchanged and returns the control's int result.
        /// </summary>
        public virtual int Command(string command)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Command", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.Command(command);

            return returnValue;
        }
        /// <summary>
        /// All three arguments are passed by reference, so values the control writes into arg1,
        /// arg2 or arg3 are visible to the caller after the call returns.
        /// </summary>
        public virtual void Event(string ev, ref System.Object arg1, ref System.Object arg2, ref System.Object arg3)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Event", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Event(ev, ref arg1, ref arg2, ref arg3);

        }
        /// <summary>
        /// The object goes to the control through COM interop marshalling; this wrapper does not
        /// check its type.
        /// </summary>
        public virtual void SetExternal(System.Object pDispatch)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetExternal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExternal(pDispatch);

        }
        public virtual int IsESOPProtected()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsESOPProtected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.IsESOPProtected();

            return returnValue;
        }
        public virtual int IsESOPFile()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsESOPFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.IsESOPFile();

            return returnValue;
        }
        /// <summary>
        /// Returns the object the control gives back, with no cast; the caller decides what
        /// interface to use on it.
        /// </summary>
        public virtual System.Object ESOPSystem()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ESOPSystem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.Object returnValue = this.ocx.ESOPSystem();

            return returnValue;
        }
        /// <summary>
        /// pIStream is passed as a plain object and save as an int flag; both reach the control
        /// unchanged and its int result comes back as is.
        /// </summary>
        public virtual int Archive(System.Object pIStream, int save)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Archive", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.Archive(pIStream, save);

            return returnValue;
        }
        public virtual int SaveAs(string file)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveAs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SaveAs(file);

            return returnValue;
        }
        public virtual int Save()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Save", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.Save();

            return returnValue;
        }
        /// <summary>
        /// Passes the int straight to the control; no value is checked or mapped here.
        /// </summary>
        public virtual void QuerySave(int query)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("QuerySave", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.QuerySave(query);

        }
        /// <summary>
        /// Returns the control's int as is, with no mapping to bool.
        /// </summary>
        public virtual int Changed()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Changed", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.Changed();

            return returnValue;
        }
        public virtual void InitZoom(int zoom)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InitZoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InitZoom(zoom);

        }
        public virtual void Print()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Print", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Print();

        }
        public virtual void PrintPreview()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPreview", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrintPreview();

        }
        public virtual void LoadExcel()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadExcel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadExcel();

        }
        public virtual void FreeExcel()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FreeExcel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FreeExcel();

        }
        /// <summary>
        /// Forwards a call with no arguments and no result; any error the control raises surfaces
        /// to the caller.
        /// </summary>
        public virtual void ResetChanged()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetChanged", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetChanged();

        }
        public virtual int CheckRegistryAccess()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckRegistryAccess", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CheckRegistryAccess();

            return returnValue;
        }
        public virtual int CheckExcelRuning()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckExcelRuning", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CheckExcelRuning();

            return returnValue;
        }
        /// <summary>
        /// The int argument and the int result both pass through unchanged.
        /// </summary>
        public virtual int VerifyCurrentExcel(int messages)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyCurrentExcel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.VerifyCurrentExcel(messages);

            return returnValue;
        }
        public virtual int CheckExcelVersion()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckExcelVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CheckExcelVersion();

            return returnValue;
        }
        /// <summary>
        /// Like Open but with an extra int passed to the control; the result comes back unchanged.
        /// </summary>
        public virtual int OpenEx(string fullPath, int verify)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.OpenEx(fullPath, verify);

            return returnValue;
        }
        public virtual void Activate(int activate)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Activate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Activate(activate);

        }
        public virtual void EnableESOPContext(int eSOPContext)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableESOPContext", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableESOPContext(eSOPContext);

        }
        /// <summary>
        /// Returns the control's object result without a cast, as GetObjectApplication does.
        /// </summary>
        public virtual System.Object GetObject()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.Object returnValue = this.ocx.GetObject();

            return returnValue;
        }
        public virtual System.Object GetObjectApplication()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectApplication", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            System.Object returnValue = this.ocx.GetObjectApplication();

            return returnValue;
        }
        public virtual void InstallDynamicActivation()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InstallDynamicActivation", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InstallDynamicActivation();

        }
        public virtual void SetExcelToolbar(string name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetExcelToolbar", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetExcelToolbar(name);

        }
        /// <summary>
        /// Reached both by direct calls and through the delegate set in the constructor, and
        /// guarded by the same null check in both cases.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();

        }
        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx should already hold the control when
        /// the connection point is looked up.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created before the cookie because ConnectionPointCookie needs
                // the sink object at construction.
                this.eventMulticaster = new AxROOLEAXEventMulticaster(this);
                // ConnectionPointCookie finds the control's connection point for _DROOLEAXEvents
                // and advises it with the sink. If that throws, the catch below drops the
                // exception, cookie stays null and the control runs with no event connection.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RentaRia._DROOLEAXEvents));
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// AxHost calls this on teardown to undo the connection made in CreateSink.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // When CreateSink failed, cookie is null and this call throws; the catch below
                // absorbs that along with any disconnect error.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the control exists, and it must run before CreateSink, which uses
        /// ocx.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the control's object, and the cast asks COM for _DROOLEAX. If the
                // cast fails, the exception is discarded and ocx stays null, so every wrapper call
                // then throws InvalidActiveXStateException.
                this.ocx = ((RentaRia._DROOLEAX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
#pragma warning restore 1591
