/*
 * The Sample methods are compiled into this test assembly, and the assembly inspector reads them
 * back from that same file to check call graphs, assembly references and return types. Each test
 * names this assembly, the Sample type and a method in FunctionDetails, wraps them in inspections
 * and calls Check with a loader built on one RuntimeAssemblyResolver, which Dispose releases.
 * AllOf and AnyOf combine results, and the expected outcomes pin down how empty lists, null
 * entries, missing methods, recursion and missing assemblies behave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dynamo.Graph.Workspaces;
using GenerativeDesign.AssemblyInspector;
using GenerativeDesign.AssemblyInspector.Inspections;
using GenerativeDesign.AssemblyInspector.Interfaces;
using GenerativeDesign.AssemblyInspector.Loaders;
using GenerativeDesign.AssemblyInspector.Resolvers;
using Xunit;

namespace InspectorSamples
{
    /// <summary>
    /// These are the inspection targets: Area reaches Console.WriteLine only through Helper.Log,
    /// Make returns a Sample, and Loop calls itself.
    /// </summary>
    public class Sample
    {
        public static double Area(double w, double h) => Helper.Log(w * h);
        public static Sample Make() => new Sample();
        /// <summary>
        /// Loop calls nothing but itself, so a search for Console.WriteLine from it finds nothing
        /// and has to end despite the cycle.
        /// </summary>
        public static int Loop(int n) => n <= 0 ? 0 : Loop(n - 1);
    }

    /// <summary>
    /// Log puts the WriteLine call one level below Area, so UsesMethodInspection must follow calls
    /// into other methods of the assembly for the first test to pass.
    /// </summary>
    internal static class Helper
    {
        internal static double Log(double value) { Console.WriteLine(value); return value; }
    }
}

namespace AssemblyInspectorTests
{
    public class InspectionTests : IDisposable
    {
        /// <summary>
        /// There is one resolver per test instance, shared by the loader and released in Dispose.
        /// </summary>
        private readonly RuntimeAssemblyResolver resolver = new RuntimeAssemblyResolver();
        private readonly IAssemblyDefinitionLoader loader;
        /// <summary>
        /// This is the full path of this test assembly, the file that contains the Sample methods.
        /// </summary>
        private static readonly string Self = typeof(InspectionTests).Assembly.Location;

        public InspectionTests() { loader = new AssemblyDefinitionLoader(resolver); }
        public void Dispose() => resolver.Dispose();

        /// <summary>
        /// This builds the details with the full path, while the first test passes only the file
        /// name.
        /// </summary>
        private static FunctionDetails Function(string name) => new FunctionDetails(Self, "InspectorSamples.Sample", name);

        [Fact]
        public void A_function_is_inspected_for_host_calls_dependencies_and_output_type()
        {
            // The assembly is named by file name only: it is found among the loaded assemblies.
            var area = new FunctionDetails(Path.GetFileName(Self), "InspectorSamples.Sample", "Area");
            // AllOf passes here because each part holds: Area reaches WriteLine through Log, the
            // assembly references xunit, and the output type suits a plain NodeModel.
            var inspection = new AllOfInspection(new List<IAssemblyInspection>
            {
                new UsesMethodInspection(area, "Console", "WriteLine"),
                new DependsOnAssembly(area, new List<string> { "xunit" }),
                new ReturnsValidOutputType(area, new Dynamo.Graph.Nodes.NodeModel()),
            });
            Assert.True(inspection.Check(loader));
        }

        [Fact]
        public void A_call_graph_without_the_method_or_with_a_cycle_fails()
        {
            // Area never calls Path.Combine, Loop never calls WriteLine, and there is no method
            // named Missing, so all three return false without throwing.
            Assert.False(new UsesMethodInspection(Function("Area"), "Path", "Combine").Check(loader));
            Assert.False(new UsesMethodInspection(Function("Loop"), "Console", "WriteLine").Check(loader));
            Assert.False(new UsesMethodInspection(Function("Missing"), "Console", "WriteLine").Check(loader));
        }

        [Fact]
        public void A_missing_assembly_fails_every_inspection_and_LoadFromPath_throws()
        {
            // For a path that does not exist, the inspections return false, while the loader
            // called directly throws FileNotFoundException.
            var missing = new FunctionDetails("/nowhere/None.dll", "X", "Y");
            Assert.False(new DependsOnAssembly(missing, new List<string> { "" }).Check(loader));
            Assert.False(new UsesMethodInspection(missing, "Console", "WriteLine").Check(loader));
            Assert.Throws<FileNotFoundException>(() => loader.LoadFromPath("/nowhere/None.dll"));
        }

        [Fact]
        public void AllOf_and_AnyOf_fail_when_empty_and_AnyOf_skips_null_entries()
        {
            var yes = new DependsOnAssembly(Function("Area"), new List<string> { "xunit" });
            var no = new DependsOnAssembly(Function("Area"), new List<string> { "NotReferenced" });
            // An empty list fails for both composites, so neither one treats having no checks as a
            // pass.
            Assert.False(new AllOfInspection(new List<IAssemblyInspection>()).Check(loader));
            Assert.False(new AnyOfInspection(new List<IAssemblyInspection>()).Check(loader));
            Assert.False(new AllOfInspection(new List<IAssemblyInspection> { yes, no }).Check(loader));
            // With null, no, yes, AnyOf skips the null and passes on yes; with yes, null, AllOf
            // fails, so a null entry counts against AllOf.
            Assert.True(new AnyOfInspection(new List<IAssemblyInspection> { null, no, yes }).Check(loader));
            Assert.False(new AllOfInspection(new List<IAssemblyInspection> { yes, null }).Check(loader));
        }

        [Fact]
        public void An_unsupported_return_type_falls_back_to_the_nodes_computed_value()
        {
            // This is a workspace with one DoubleInput node whose value is 2.5, built from JSON
            // with new node and output ids.
            var workspace = HomeWorkspaceModel.FromJson("{\"Nodes\":[{\"ConcreteType\":\"CoreNodeModels.Input.DoubleInput, CoreNodeModels\"," +
                "\"Id\":\"" + Guid.NewGuid() + "\",\"InputValue\":\"2.5\",\"Outputs\":[{\"Id\":\"" + Guid.NewGuid() + "\"}]}]}");
            var node = System.Linq.Enumerable.First(workspace.Nodes);
            var make = Function("Make");
            // No value yet: the check passes; a computed number is a supported value.
            Assert.True(new ReturnsValidOutputType(make, node).Check(loader));
            // Running the workspace evaluates the node, so CachedValue holds 2.5 and the second
            // check passes on that number.
            workspace.Run();
            Assert.Equal(2.5, node.CachedValue.Data);
            Assert.True(new ReturnsValidOutputType(make, node).Check(loader));
        }
    }
}
