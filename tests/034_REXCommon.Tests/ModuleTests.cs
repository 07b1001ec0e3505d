extern alias shim;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.REX.Framework;
using Xunit;

namespace REXCommon.Tests
{
    /// <summary>
    /// A module (an application class deriving from the common library's REXApplication, with its extension and
    /// data) compiled at test time, created and run the way the engine does: a context from the framework's
    /// LoadEngine, then Create and Show. The module classes are not in this assembly: WPF's types come from the
    /// test shim, which must be installed before anything loads the library's module classes.
    /// </summary>
    public class ModuleTests : IDisposable
    {
        private const string Source = @"
using System.IO;
using Autodesk.REX.Framework;
using REX.Common;

namespace REX.Demo
{
    public class DemoData : REXData
    {
        public DemoData(REXExtension ext) : base(ext) { }
        public double Span;
        public override void SetDefaults() { Span = 6.0; }
        public override bool OnSave(ref BinaryWriter Data, REXSystem.DataOperationType Operation, DataMode DataModeSet) { Data.Write(Span); return true; }
        public override bool OnLoad(ref BinaryReader Data, REXSystem.DataOperationType Operation, DataMode DataModeSet) { Span = Data.ReadDouble(); return true; }
    }

    public class DemoExtension : REXExtension
    {
        public DemoData Data;
        public REXResults Results;
        public string Done = """";
        public DemoExtension(REXApplication app) : base(app) { Data = new DemoData(this); Results = new REXResults(this); }
        public override REXData GetData() { return Data; }
        public override REXResults GetResults() { return Results; }
        public override void OnRun() { Done += ""run;""; }
        public override bool OnUpdate(out bool Implemented) { Implemented = true; Done += ""update;""; return Data.Span > 0; }
    }

    public class Application : REXApplication
    {
        private DemoExtension ext;
        public override REXExtension GetExtension() { return ext ?? (ext = new DemoExtension(this)); }
        public override string GetVersion(REXVersionType Version) { return ""1.0""; }
        public override string GetText(string Name) { return """"; }
    }
}";

        private readonly string root = Path.Combine(Path.GetTempPath(), "rex034-" + Guid.NewGuid().ToString("N"));
        private REXContext context = new REXContext();
        private static Assembly module;

        public ModuleTests()
        {
            shim::WpfTypeShim.Resolver.Install();
            Environment.SetEnvironmentVariable("REX_ROOT", root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "user"));
            REXEnvironment env = new REXEnvironment("2015");
            string clientData = env.GetPath(REXEnvironment.PathType.ClientData);
            Directory.CreateDirectory(clientData);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "units.xml"), Path.Combine(clientData, "units.xml"));
            context.Control.CultureInfoName = "en-US";
            Assert.True(env.LoadEngine(ref context));
            context.Extension.Name = "REX.Demo";
            if (module == null) module = Compile();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("REX_ROOT", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private static Assembly Compile()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "rex034-module-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "REX.Demo.dll");
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", Path.Combine(bin, "REX.Common.dll"), Path.Combine(bin, "Autodesk.REX.Framework.dll") }, file);
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, Source);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return Assembly.LoadFrom(file);
        }

        private IREXApplication2 NewModule()
        {
            return (IREXApplication2)Activator.CreateInstance(module.GetType("REX.Demo.Application"));
        }

        private static dynamic Extension(IREXApplication2 app)
        {
            return app.GetType().GetMethod("GetExtension").Invoke(app, null);
        }

        // The engine creates the module, then shows it; with the update run context the module runs
        // without its window and reports its result in the context.
        [Fact]
        public void Module_runs_its_update_without_a_window()
        {
            IREXApplication2 app = NewModule();
            context.Extension.References["REX_RunContext"] = "OperationUpdate";
            Assert.True(app.Create(ref context));
            Assert.True(app.Show());
            Assert.Equal("update;", (string)Extension(app).Done);
            Assert.Equal(REXResultType.OK, context.Extension.Result);
        }
    
        // Without a run context the module needs its window; a module that has none is not shown and runs nothing.
        [Fact]
        public void Module_without_a_run_context_needs_its_window()
        {
            IREXApplication2 app = NewModule();
            app.Create(ref context);   // with a user interface it also asks the engine for the window icon (WPF)
            Assert.False(app.Show());
            Assert.Equal("", (string)Extension(app).Done);
        }

        // The clear operation runs the module's OnClear; a module that does not implement it reports so.
        [Fact]
        public void Clear_operation_of_a_module_without_it_is_not_implemented()
        {
            IREXApplication2 app = NewModule();
            context.Extension.References["REX_RunContext"] = "OperationClear";
            Assert.True(app.Create(ref context));
            Assert.True(app.Show());
            Assert.Equal(REXResultType.NotImplemented, context.Extension.Result);
        }

        // A template saves the module's data to the file the context names; loading it restores the data.
        [Fact]
        public void Template_saves_and_restores_the_module_data()
        {
            IREXApplication2 app = NewModule();
            context.Extension.References["REX_RunContext"] = "OperationUpdate";
            Assert.True(app.Create(ref context));
            dynamic ext = Extension(app);
            string template = Path.Combine(root, "demo.rxd");
            context.Extension.References["REX_TemplatePath"] = template;
            ext.Data.Span = 7.5;
            Assert.True(ext.OnSaveTemplate());
            ext.Data.Span = 1.0;
            Assert.True(ext.OnLoadTemplate());
            Assert.Equal(7.5, (double)ext.Data.Span);
        }

        // A refused close is refused once for OK/Close and then allowed again; a check keeps the refusal.
        [Fact]
        public void Refused_close_is_reset_by_the_next_close_request()
        {
            IREXApplication2 app = NewModule();
            context.Extension.References["REX_RunContext"] = "OperationUpdate";
            Assert.True(app.Create(ref context));
            dynamic ext = Extension(app);
            Type closeType = Type.GetType("REX.Common.REXCanCloseType, REX.Common");
            object check = Enum.Parse(closeType, "Check"), ok = Enum.Parse(closeType, "OK");
            ext.SetCanClose(false);
            Assert.False((bool)ext.OnCanClose((dynamic)check));
            Assert.False((bool)ext.OnCanClose((dynamic)check));
            Assert.False((bool)ext.OnCanClose((dynamic)ok));
            Assert.True((bool)ext.OnCanClose((dynamic)ok));
        }
}
}
