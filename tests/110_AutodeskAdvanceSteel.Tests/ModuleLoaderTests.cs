/*
 * Checks that ASNetModuleLoader loads an assembly by name only when that assembly declares an
 * ExtensionApplication entry point. This assembly names TestModule, whose static counter shows
 * whether Initialize ran.
 */
using Autodesk.AdvanceSteel;
using Autodesk.AdvanceSteel.Runtime;
using Xunit;

// This test assembly is itself the module that the loader starts.
[assembly: ExtensionApplication(typeof(AdvanceSteel.Tests.TestModule))]

namespace AdvanceSteel.Tests
{
    public class TestModule : IExtensionApplication
    {
        public static int Initialized;

        public void Initialize() { Initialized++; }

        public void Terminate() { }
    }

    public class ModuleLoaderTests
    {
        [Fact]
        public void LoadModuleByNameCreatesTheEntryPointAndInitializesIt()
        {
            int before = TestModule.Initialized;
            // Comparing with the count read beforehand keeps the check valid even if the module
            // was already initialized earlier in the run.
            Assert.True(ASNetModuleLoader.Instance.LoadModule(typeof(TestModule).Assembly.GetName().Name));
            Assert.Equal(before + 1, TestModule.Initialized);
        }

        [Fact]
        public void AssemblyWithoutEntryPointOrUnknownNameIsNotLoaded()
        {
            // The loader's own assembly has no entry point and "NoSuchModule" cannot be found, so
            // both calls return false.
            Assert.False(ASNetModuleLoader.Instance.LoadModule(typeof(ASNetModuleLoader).Assembly.GetName().Name));
            Assert.False(ASNetModuleLoader.Instance.LoadModule("NoSuchModule"));
        }
    }
}
