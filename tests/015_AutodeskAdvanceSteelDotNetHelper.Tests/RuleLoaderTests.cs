/*
 * Tests AstNetRuleLoader11 against a rule DLL built at run time with Reflection.Emit: two public
 * classes with default constructors, RuleA then RuleB, each marked with its own GuidAttribute.
 * WriteRuleDll saves the DLL under a unique name in a new temp folder and returns its path.
 * GetRule returns an instance of the class whose GUID matches. GetNSAModule, given a GUID no class
 * has, returns an instance of the first class.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using Autodesk.AdvanceSteel.DotNetHelper;
using Xunit;

namespace AdvanceSteelDotNetHelper.Tests
{
    public class RuleLoaderTests
    {
        static readonly Guid FirstGuid = new Guid("11111111-0000-0000-0000-000000000001");
        static readonly Guid SecondGuid = new Guid("22222222-0000-0000-0000-000000000002");

        /// <summary>
        /// Writes a rule DLL to a temp folder holding two public classes, RuleA then RuleB, each with
        /// its own GUID.
        /// </summary>
        static string WriteRuleDll()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rules_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string name = "Rules_" + Guid.NewGuid().ToString("N");
            // The assembly gets a random name on each call, so every test writes and loads a
            // differently named DLL. AssemblyBuilderAccess.Save is what allows the module to be
            // written to disk.
            var asm = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, dir);
            var mod = asm.DefineDynamicModule(name, name + ".dll");
            var guidCtor = typeof(GuidAttribute).GetConstructor(new[] { typeof(string) });
            // RuleA is emitted first, and the fallback test relies on that order.
            foreach (var t in new[] { Tuple.Create("RuleA", FirstGuid), Tuple.Create("RuleB", SecondGuid) })
            {
                var tb = mod.DefineType(t.Item1, TypeAttributes.Public | TypeAttributes.Class);
                // The GUID is given through GuidAttribute's string constructor, which is how the
                // loader can tell the two classes apart.
                tb.SetCustomAttribute(new CustomAttributeBuilder(guidCtor, new object[] { t.Item2.ToString() }));
                // A public parameterless constructor is needed so the loader can create an
                // instance.
                tb.DefineDefaultConstructor(MethodAttributes.Public);
                tb.CreateType();
            }
            asm.Save(name + ".dll");
            return Path.Combine(dir, name + ".dll");
        }

        [Fact]
        public void GetRuleCreatesTheTypeWithTheGivenGuid()
        {
            object rule = new AstNetRuleLoader11().GetRule(WriteRuleDll(), SecondGuid);
            Assert.Equal("RuleB", rule.GetType().Name);
        }

        [Fact]
        public void GetNSAModuleFallsBackToTheFirstTypeForAnUnknownGuid()
        {
            // A new GUID matches neither class, so the result is RuleA, the first class in the
            // DLL.
            object module = new AstNetRuleLoader11().GetNSAModule(WriteRuleDll(), Guid.NewGuid());
            Assert.Equal("RuleA", module.GetType().Name);
        }
    }
}
