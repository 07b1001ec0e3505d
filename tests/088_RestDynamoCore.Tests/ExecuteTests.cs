/*
 * Integration tests for ExecuteController against one shared DynamoRunnerService. RunnerFixture
 * redirects Console.Out, starts the runner once per test class and waits until it prints "Server
 * Ready", recording the thread that printed it so Dispose can shut down that thread's WPF
 * dispatcher. Each test builds a small JSON graph in which a number input feeds a code block node
 * marked as output, posts it through a new controller, and reads the ExecuteResponse inside the
 * JsonResult; refusals come back as an ObjectResult with an HTTP status code. The output is
 * expected to echo the input value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using IO.Swagger.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json.Linq;
using RestDynamoCore.Controllers;
using RestDynamoCore.Services;
using Xunit;

namespace RestDynamoCoreTests
{
    /// <summary>
    /// Minimal IApplicationLifetime for the controller: its tokens never cancel and StopApplication
    /// only records the call in Stopped.
    /// </summary>
    internal sealed class Lifetime : IApplicationLifetime
    {
        public bool Stopped { get; private set; }
        public CancellationToken ApplicationStarted => CancellationToken.None;
        public CancellationToken ApplicationStopping => CancellationToken.None;
        public CancellationToken ApplicationStopped => CancellationToken.None;
        public void StopApplication() { Stopped = true; }
    }

    /// <summary>Starts the runner once, as its server does, and waits for its "Server Ready" line.</summary>
    public sealed class RunnerFixture : IDisposable
    {
        private sealed class ReadyWriter : StringWriter
        {
            public readonly ManualResetEventSlim Ready = new ManualResetEventSlim();
            public Thread RunnerThread;
            public override void WriteLine(string value)
            {
                base.WriteLine(value);
                // The thread that writes the ready line is the runner's thread, so capturing it
                // lets Dispose find that thread's Dispatcher; Ready is set after RunnerThread is
                // assigned, so the constructor's wait sees the thread already stored.
                if (value == "Server Ready") { RunnerThread = Thread.CurrentThread; Ready.Set(); }
            }
        }

        /// <summary>
        /// Kept so Dispose can put back the console writer that was in place before the fixture's
        /// redirect.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly ReadyWriter writer = new ReadyWriter();
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "rdc-" + Guid.NewGuid().ToString("N"));
        public IDynamoRunnerService Runner { get; }
        public string Output => writer.ToString();

        public RunnerFixture()
        {
            WpfTypeShim.Resolver.Install();
            Directory.CreateDirectory(Folder);
            // On Linux, per-user application-data paths follow XDG_CONFIG_HOME, so this keeps them
            // inside Folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            // The redirect must come before Init, because the ready line is only caught through
            // this writer.
            Console.SetOut(writer);
            Runner = NewRunner();
            Runner.Init(false);
            // Blocks up to 30 seconds for the ready line; a timeout fails construction, and with
            // it every test in the class.
            Assert.True(writer.Ready.Wait(TimeSpan.FromSeconds(30)), "the runner did not get ready");
        }

        /// <summary>Made after the WPF answer is installed: the runner's class holds WPF fields.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static IDynamoRunnerService NewRunner() => new DynamoRunnerService(NullLogger<DynamoRunnerService>.Instance);

        public void Dispose()
        {
            Console.SetOut(console);
            // FromThread may return null, which the ?. calls allow; shutdown is queued onto the
            // dispatcher so it runs on its own thread, and Join then waits at most 5 seconds.
            Dispatcher dispatcher = Dispatcher.FromThread(writer.RunnerThread);
            dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(() => dispatcher.InvokeShutdown()));
            writer.RunnerThread?.Join(5000);
            // An IOException on removal is swallowed so disposal still finishes.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    public class ExecuteTests : IClassFixture<RunnerFixture>
    {
        private readonly RunnerFixture fixture;
        public ExecuteTests(RunnerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Node ids fixed for the whole class, so every Graph call uses the same nodes and outputs
        /// can be matched by id.
        /// </summary>
        private static readonly Guid Input = Guid.NewGuid(), Output = Guid.NewGuid();

        /// <summary>A number input feeding a node set as output.</summary>
        private static JObject Graph(string inputValue)
        {
            // Port ids are new on each call; the connector links the input's output port p1 to the
            // code block's input port p2.
            string p1 = Guid.NewGuid().ToString("N"), p2 = Guid.NewGuid().ToString("N"), p3 = Guid.NewGuid().ToString("N");
            return JObject.Parse(@"{
  'Uuid': 'a1', 'Name': 'Sum',
  'Nodes': [
    { 'ConcreteType': 'CoreNodeModels.Input.DoubleInput, CoreNodeModels', 'Id': '" + Input + @"', 'InputValue': '2', 'Outputs': [ { 'Id': '" + p1 + @"' } ] },
    { 'ConcreteType': 'Dynamo.Graph.Nodes.CodeBlockNodeModel, DynamoCore', 'Id': '" + Output + @"', 'Inputs': [ { 'Id': '" + p2 + @"' } ], 'Outputs': [ { 'Id': '" + p3 + @"' } ] } ],
  'Connectors': [ { 'Start': '" + p1 + "', 'End': '" + p2 + @"' } ],
  'Inputs': [ { 'Id': '" + Input + "', 'Name': 'width', 'Value': '" + inputValue + @"' } ],
  'Outputs': [ { 'Id': '" + Output + @"', 'Name': 'result' } ],
  'View': { 'NodeViews': [
    { 'Id': '" + Input + @"', 'IsSetAsOutput': false, 'ShowGeometry': true, 'Excluded': false },
    { 'Id': '" + Output + @"', 'IsSetAsOutput': true, 'ShowGeometry': false, 'Excluded': false } ] }
}");
        }

        private ExecuteController Controller(IDynamoRunnerService runner = null) => new ExecuteController(runner ?? fixture.Runner, new Lifetime());

        /// <summary>
        /// Fails the test unless the action returned a JsonResult, then casts its value.
        /// </summary>
        private static ExecuteResponse Response(IActionResult result) => (ExecuteResponse)Assert.IsType<JsonResult>(result).Value;

        [Fact]
        public void A_posted_graph_runs_with_its_inputs_and_answers_its_outputs()
        {
            Assert.Contains("DynamoService Loaded", fixture.Output);
            ExecuteResponse response = Response(Controller().Execute(Graph("7.5")));
            InputOutputData output = Assert.Single(response.Outputs);
            // Output ids come back in the 32-digit "N" form, not the hyphenated one.
            Assert.Equal(Output.ToString("N"), output.Id);
            Assert.Equal("7.5", output.Value);
            Assert.Empty(response.Geometry);

            // The same graph again is run with the new input value.
            Assert.Equal("3", Assert.Single(Response(Controller().Execute(Graph("3"))).Outputs).Value);
        }

        [Fact]
        public void A_graph_and_its_dependency_folder_run_and_a_body_without_graph_is_refused()
        {
            string dependency = Path.Combine(fixture.Folder, "dependency");
            Directory.CreateDirectory(Path.Combine(dependency, "Packages", "pkg", "dyf"));
            // An empty manifest inside Packages/pkg gives the dependency folder a package layout.
            File.WriteAllText(Path.Combine(dependency, "Packages", "pkg", "pkg.json"), "{}");
            var body = new JObject { ["graph"] = Graph("4"), ["dependency"] = dependency };
            Assert.Equal("4", Assert.Single(Response(Controller().ExecuteDependency(body)).Outputs).Value);

            var refused = Assert.IsType<ObjectResult>(Controller().ExecuteDependency(new JObject { ["dependency"] = dependency }));
            // A body with a dependency folder but no graph is answered with 501.
            Assert.Equal(501, refused.StatusCode);
        }

        [Fact]
        public void Unsupported_graph_options_are_refused_with_each_reason()
        {
            var body = new ExecuteParametersGraph
            {
                Graph = new Graph(),
                ExcludedNodes = new List<string> { "x" },
                Folder = "f",
                ResultsType = ExecuteParametersGraph.ResultsTypeEnum.Deferred,
                ResultPolicy = ExecuteParametersGraph.ResultPolicyEnum.None,
            };
            var result = Assert.IsType<ObjectResult>(Controller().ExecuteGraph(body));
            Assert.Equal(501, result.StatusCode);
            // The refusal message holds one reason per line; this body gives three, and two are
            // checked by text.
            string[] reasons = ((string)result.Value).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(3, reasons.Length);
            Assert.Contains("Excluded Nodes are not supported.", reasons);
            Assert.Contains("Only Immediate results are supported, Results Type must be omitted or set as 'Immediate'.", reasons);
        }

        [Fact]
        public void A_runner_not_ready_is_busy_and_a_broken_graph_is_an_error()
        {
            // A runner that was never given Init is treated as busy and answered with HTTP 429.
            var notStarted = RunnerFixture.NewRunner();
            var busy = Assert.IsType<ObjectResult>(Controller(notStarted).Execute(Graph("1")));
            Assert.Equal(429, busy.StatusCode);

            JObject broken = Graph("1");
            // Removing Uuid breaks the graph and gives 500; the final call shows that the failure
            // does not leave the runner blocked.
            broken.Remove("Uuid");
            var error = Assert.IsType<ObjectResult>(Controller().Execute(broken));
            Assert.Equal(500, error.StatusCode);
            // The runner is free again after the error.
            Assert.Equal("1", Assert.Single(Response(Controller().Execute(Graph("1"))).Outputs).Value);
        }
    }
}
