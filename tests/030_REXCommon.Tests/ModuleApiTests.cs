/*
 * Compiles a small connection module from source against the library assemblies in the test's
 * output folder, loads it, and drives it only through the ISteelConnection object that its
 * extension hands out. The constructor installs the WPF type resolver before compiling, because
 * the module's classes derive from library classes that need it to load. The compiled assembly is
 * kept in a static field, so later test instances reuse the first compile. Api builds a fresh
 * Application, asks it for its extension and calls GetAPI by reflection, so each test starts with
 * its own extension and data.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.REX.Framework;
using REX.API.Steel;
using Xunit;

namespace REXCommonSteel.Tests
{
    /// <summary>
    /// A connection module (compiled at test time: its classes derive from the library's WPF-holding module
    /// classes, which load only once the WPF test shim is installed) driven through the API it gives other
    /// programs (ISteelConnection).
    /// </summary>
    public class ModuleApiTests
    {
        /// <summary>
        /// The extension picks a factory by context: Robot gives a factory whose Host is
        /// "analysis", Revit one whose Host is "model", and any other context null. Execute reports
        /// the host and the data's Gap, which SetDefaults starts at 0.01, so a fresh Robot factory
        /// returns "analysis joint, gap 0.01". SetConnectionData unboxes its argument as double, so
        /// a value of another type throws InvalidCastException.
        /// </summary>
        private const string Source = @"
using Autodesk.REX.Framework;
using REX.API.Steel;
using REX.Common;
using REX.Common.Steel.Connections;

namespace REX.Joint
{
    public class JointData : REXData
    {
        public JointData(REXExtension ext) : base(ext) { }
        public double Gap;
        public override void SetDefaults() { Gap = 0.01; }
    }

    public class JointFactory : REXConnectionBaseFactory<JointData, JointExtension>
    {
        public string Host;
        public JointFactory(REXExtension ext, string host) : base(ext) { Host = host; }
        public override void OnCreate() { }
        public override void OnRun() { }
        public override object GetConnectionData() { return ThisData.Gap; }
        public override bool SetConnectionData(object data) { ThisData.Gap = (double)data; return true; }
        public override void SetApplication(object app) { }
        public override void SetSelection(object[] selection, bool elements) { }
        public override object Execute() { return Host + "" joint, gap "" + ThisData.Gap; }
        public override bool CreateConnectionOnSelection() { return true; }
        public override bool ReadConnectionFromSelection() { return true; }
        public override object[] GetConnectionElements() { return new object[0]; }
        public override void Reset() { }
        public override void RemoveConnection() { }
    }

    public class JointExtension : ConnectionExtension<JointData, JointExtension>
    {
        public JointExtension(REXApplication app) : base(app) { }
        public override JointData CreateEmptyData() { return new JointData(this); }
        public override REXConnectionBaseFactory<JointData, JointExtension> InitFactory(ESteelConnectionContext context)
        {
            if (context == ESteelConnectionContext.Robot) return new JointFactory(this, ""analysis"");
            if (context == ESteelConnectionContext.Revit) return new JointFactory(this, ""model"");
            return null;
        }
    }

    public class Application : REXApplication
    {
        private JointExtension ext;
        public override REXExtension GetExtension() { return ext ?? (ext = new JointExtension(this)); }
        public override string GetVersion(REXVersionType Version) { return ""1.0""; }
        public override string GetText(string Name) { return """"; }
    }
}";

        /// <summary>
        /// Shared by all instances of the test class; it stays null until the first constructor run
        /// compiles the module.
        /// </summary>
        private static Assembly module;

        public ModuleApiTests()
        {
            // Must run before Compile and before any module type loads.
            WpfTypeShim.Resolver.Install();
            if (module == null) module = Compile();
        }

        private static Assembly Compile()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // A new GUID-named folder per compile keeps the output file name from colliding with a
            // file left by another run.
            string dir = Path.Combine(Path.GetTempPath(), "rex030-module-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "REX.Joint.dll");
            // References are System plus three library assemblies taken from the test's bin
            // folder; a missing one shows up as compile errors.
            var parameters = new CompilerParameters(new[] { "System.dll", Path.Combine(bin, "REX.Common.dll"), Path.Combine(bin, "REX.Common.Steel.dll"), Path.Combine(bin, "Autodesk.REX.Framework.dll") }, file);
            CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, Source);
            // On failure, every compiler error goes into the assertion message, one per line.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return Assembly.LoadFrom(file);
        }

        private static ISteelConnection Api()
        {
            // A new Application has no extension until GetExtension creates and caches one on that
            // instance, so each Api call gets a separate extension with its own data.
            object app = Activator.CreateInstance(module.GetType("REX.Joint.Application"));
            object ext = app.GetType().GetMethod("GetExtension").Invoke(app, null);
            // GetAPI is not declared in Source, so it is looked up on the extension's runtime
            // type, where the library's base class supplies it.
            return (ISteelConnection)ext.GetType().GetMethod("GetAPI").Invoke(ext, null);
        }

        // Another program sets the host context; the module's factory for that host does the work, on fresh
        // default data; the steel name of a host is the same context.
        [Fact]
        public void Connection_api_works_through_the_factory_of_the_chosen_host()
        {
            ISteelConnection api = Api();
            // The test expects RobotStructuralAnalysis to select the factory that InitFactory
            // builds for Robot, hence the "analysis" host in the result.
            api.SetContext(ESteelConnectionContext.RobotStructuralAnalysis);
            Assert.Equal("analysis joint, gap 0.01", api.Execute());

            // The boxed double reaches the factory's SetConnectionData, which unboxes it into Gap.
            api.SetConnectionData(0.02);
            Assert.Equal(0.02, api.GetConnectionData());
            // Switching hosts builds the Revit factory on fresh default data, so the 0.02 set
            // above does not carry over and the gap reads 0.01 again.
            api.SetContext(ESteelConnectionContext.Revit);
            Assert.Equal("model joint, gap 0.01", api.Execute());
        }

        // A host the module has no factory for leaves it without a current factory: the API's calls fail.
        [Fact]
        public void Host_without_a_factory_cannot_be_driven()
        {
            ISteelConnection api = Api();
            // InitFactory returns null for SteelDesign, and the assertion expects SetContext
            // itself to throw NullReferenceException on that missing factory.
            Assert.Throws<NullReferenceException>(() => api.SetContext(ESteelConnectionContext.SteelDesign));
        }
    }
}
