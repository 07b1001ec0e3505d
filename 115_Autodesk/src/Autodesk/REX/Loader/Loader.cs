/*
 * Base loader holding the shared state for one host: Env, built by the VersionName setter, and
 * ExtensionContext, filled by Init. Env stays null until VersionName is assigned, so that must
 * happen before Init, Run or Extension. Subclasses override Name, VersionName and the On* hooks.
 * Run loads a named extension DLL and shows it with ExtensionContext, while Extension returns a
 * COM wrapper that works on a separate context.
 */
using System;
using Autodesk.REX.Framework;
using System.IO;

namespace Autodesk.REX.Loader
{
    internal class Loader : IREXLoader, IDisposable
    {
        protected REXEnvironment Env;
        protected REXContext ExtensionContext = new REXContext();

        public virtual string Name { get { return ""; } }
        public virtual string VersionName
        {
            set { Env = new REXEnvironment(value); }
        }

        /// <summary>
        /// The root object and parent window go into the context first, the hook then sets product
        /// type and version, and only after that does LoadEngine receive the filled context.
        /// </summary>
        public virtual int Init(ref object root, long appHWND, string appName)
        {
            OnSetRootObject(root);

            ExtensionContext.Control.Parent = (IntPtr)appHWND;
            OnPreSetContext(ref ExtensionContext);

            Env.LoadEngine(ref ExtensionContext);

            return 0;
        }

        public virtual int Run(string name, string context)
        {
            // The DLL is named after the extension inside its module folder: name "Foo" gives
            // ".../Foo.dll", and the class loaded from it is "REX.Foo.Application".
            string FilePath = Path.Combine(Env.GetModulePath(REXEnvironment.PathType.REX_PATH_PRODUCT, name), name);
            FilePath = FilePath + ".dll";
            if (File.Exists(FilePath) == true)
            {
                REXApplicationInstance Instance = new REXApplicationInstance();

                if (Instance.LoadExtension(FilePath, "REX." + name + ".Application") == true)
                {
                    // The name and run context are written into the context after loading but
                    // before Create, so Create sees them. A negative hook result is returned as
                    // is.
                    int ret = OnSetContext(name, context);
                    if (ret < 0)
                        return ret;

                    if (Instance.Extension.Create(ref ExtensionContext) == true)
                    {
                        bool Show = true;
                        if (context != "" && context != null)
                        {
                            {
                                REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_USER, "UserInterface");
                                object ReturnValue = ((IREXApplication)Instance.Extension).Command(ref Cmd);
                                if (ReturnValue == null)
                                    Show = false;
                                else
                                {
                                    if (ReturnValue.GetType().Equals(typeof(bool)) == true)
                                        Show = (bool)ReturnValue;
                                }
                            }
                        }
                        if (Show == false)
                        {
                            REXCommand Cmd = new REXCommand(REXCommandType.REX_CMD_SHOW);
                            ((IREXApplication)Instance.Extension).Command(ref Cmd);
                        }
                        else
                            ((IREXApplication)Instance.Extension).Show();
                    }
                    else
                        return (int)REXResultType.REX_R_ERR_RUN_FAIL;
                }
                else
                    return (int)REXResultType.REX_R_ERR_LOAD_FAIL;

            }
            else
                return (int)REXResultType.REX_R_ERR_NOT_FOUND;

            // REX_R_OK is reached only after Create succeeded and the extension was shown. A
            // missing DLL, a failed load and a failed Create return REX_R_ERR_NOT_FOUND,
            // REX_R_ERR_LOAD_FAIL and REX_R_ERR_RUN_FAIL.
            return (int)REXResultType.REX_R_OK;
        }
        public IRexExtensionCOM Extension(string name, string context)
        {
            string FilePath = Path.Combine(Env.GetModulePath(REXEnvironment.PathType.REX_PATH_PRODUCT, name), name);
            FilePath = FilePath + ".dll";
            if (File.Exists(FilePath) == true)
            {
                REXApplicationInstance Instance = new REXApplicationInstance();

                if (Instance.LoadExtension(FilePath, "REX." + name + ".Application") == true)
                {
                    Extension ExtensionRef = new Extension();

                    REXContext Settings = new REXContext();
                    // Settings is a new REXContext set from ExtensionContext through
                    // REXContext.Set. LoadEngine, the name and the run context then go into
                    // Settings, which is what the returned Extension keeps.
                    REXContext.Set(ref Settings, ref ExtensionContext);

                    Env.LoadEngine(ref Settings);
                    // This calls the three-argument overload directly, so subclass overrides of
                    // the two-argument OnSetContext are not used here; a negative result yields
                    // null.
                    int ret = OnSetContext(Settings, name, context);
                    if (ret < 0)
                        return null;

                    ExtensionRef.SetInstance(Instance, Settings, context);

                    return ExtensionRef;
                }
            }
            return null;
        }

        public virtual int OnSetRootObject(object root) { return 0; }
        public virtual void OnPreSetContext(ref REXContext ExtensionContext) { }

        public virtual int OnSetContext(string name, string context)
        {
            return OnSetContext(ExtensionContext, name, context);
        }
        public virtual int OnSetContext(REXContext ctx, string name, string context)
        {
            ctx.Extension.Name = name;

            // Each key is updated when present and added otherwise, so repeated runs on the same
            // context do not add a duplicate key.
            if (ctx.Extension.References.ContainsKey("REX_ModuleDescription") == true)
                ctx.Extension.References["REX_ModuleDescription"] = name;
            else
                ctx.Extension.References.Add("REX_ModuleDescription", name);

            // A null or empty context leaves the run-context entries untouched. With pipes, each
            // piece after the first gets a numbered key: "A|B|C" gives REX_RunContext.1 = "B",
            // REX_RunContext.2 = "C" and REX_RunContext = "A|B|C", so the first piece appears only
            // inside the full string.
            if (context != "" && context != null)
            {
                if (context.Contains("|") == true)
                {
                    string[] ContextArray = context.Split(new char[1] { '|' });
                    if (ContextArray.Length > 1)
                    {
                        for (int i = 1; i < ContextArray.Length; i++)
                        {
                            if (ctx.Extension.References.ContainsKey("REX_RunContext." + i.ToString()) == true)
                                ctx.Extension.References["REX_RunContext." + i.ToString()] = ContextArray[i];
                            else
                                ctx.Extension.References.Add("REX_RunContext." + i.ToString(), ContextArray[i]);
                        }
                    }
                }

                if (ctx.Extension.References.ContainsKey("REX_RunContext") == true)
                    ctx.Extension.References["REX_RunContext"] = context;
                else
                    ctx.Extension.References.Add("REX_RunContext", context);
            }
            return 0;
        }

        public virtual void Dispose()
        {
        }
    }
}
