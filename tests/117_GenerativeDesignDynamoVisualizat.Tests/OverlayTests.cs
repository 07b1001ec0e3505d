/*
 * Tests the visualization overlays. A connector overlay shows a marker at its curve's middle while
 * its status is an execution error. A node overlay frames a node and follows its size and
 * position. The view markup and the loose data templates pair each view model with a view.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using System.Windows;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using GenerativeDesign.Dynamo.Visualization.ViewModels;
using Xunit;

namespace VisualizationTests
{
    public class OverlayTests
    {
        /// <summary>
        /// Two nodes joined output to input, with the curve's control points at (0,0), (0,100),
        /// (100,100) and (100,0).
        /// </summary>
        private static ConnectorViewModel Connector()
        {
            var start = new NodeModel();
            var end = new NodeModel();
            var output = new PortModel { Owner = start };
            var input = new PortModel { Owner = end };
            start.OutPorts.Add(output);
            end.InPorts.Add(input);
            return new ConnectorViewModel(new ConnectorModel { Start = output, End = input })
            {
                CurvePoint0 = new Point(0, 0),
                CurvePoint1 = new Point(0, 100),
                CurvePoint2 = new Point(100, 100),
                CurvePoint3 = new Point(100, 0),
            };
        }

        [Fact]
        public void A_failed_connector_gets_a_marker_at_the_middle_of_its_curve_while_it_has_an_execution_error()
        {
            ConnectorViewModel connector = Connector();
            // A headless Dynamo model is enough for the view model that the overlay takes.
            var dynamo = new DynamoViewModel(new DynamoModel(new DynamoModel.StartConfiguration { IsHeadless = true }));
            var overlay = new ExampleConnectorViewModel(connector, dynamo, NodeStatus.CacheInSession);
            Assert.Null(overlay.MarkerViewModel);
            Assert.Equal(connector.ConnectorModel.GUID.ToString(), overlay.GUID);

            var changed = new List<string>();
            overlay.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            overlay.Status = NodeStatus.ExecutionError;
            MarkerViewModel marker = overlay.MarkerViewModel;
            Assert.NotNull(marker);
            Assert.Contains("Status", changed);
            // The curve's point at t = 0.5, less half the marker's size.
            Assert.Equal(new Point(35, 60), marker.MidtPoint);

            // A cubic curve at t = 0.5 is (P0 + 3P1 + 3P2 + P3) / 8. Here y was (0 + 300 + 300 +
            // 0) / 8 = 75, giving 60 after subtracting 15. With P3 at y 80, y becomes 85, giving
            // 70. x stays 50, giving 35.
            connector.CurvePoint3 = new Point(100, 80);
            Assert.Equal(new Point(100, 80), overlay.CurvePoint3);
            Assert.Equal(new Point(35, 70), marker.MidtPoint);

            // The marker exists only while the status is ExecutionError; Warning and Active both
            // drop it.
            overlay.Status = NodeStatus.Warning;
            Assert.Null(overlay.MarkerViewModel);
            overlay.Status = NodeStatus.ExecutionError;
            Assert.NotNull(overlay.MarkerViewModel);
            overlay.Status = NodeStatus.Active;
            Assert.Null(overlay.MarkerViewModel);
        }

        [Fact]
        public void A_node_overlay_frames_the_node_with_its_border_and_follows_its_size()
        {
            var node = new NodeModel { Width = 120, Height = 60 };
            var view = new NodeViewModel(node) { Top = 40, Left = 30 };
            var overlay = new ExampleViewViewModel(view, NodeStatus.NoCache);
            // The overlay adds 20 to the width and height and sits 5 above and 10 left of the
            // node, so a 120 by 60 node at (30, 40) gives 140 by 80 at (20, 35).
            Assert.Equal(140, overlay.Width);
            Assert.Equal(80, overlay.Height);
            Assert.Equal(35, overlay.Top);
            Assert.Equal(20, overlay.Left);
            Assert.Equal(node.GUID.ToString(), overlay.GUID);

            var changed = new List<string>();
            overlay.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            node.Width = 200;
            view.Top = 10;
            // The width change also raises Height, while moving Top raises only Top.
            Assert.Equal(new[] { "Width", "Height", "Top" }, changed);
            Assert.Equal(220, overlay.Width);
            Assert.Equal(5, overlay.Top);
        }

        [Fact]
        public void The_views_markup_is_in_the_assembly_and_the_data_templates_beside_it()
        {
            Assembly assembly = typeof(MarkerViewModel).Assembly;
            var keys = new List<string>();
            // Compiled views sit in the g.resources stream as lower-case .baml entries, which are
            // compared here after sorting.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("GenerativeDesign.Dynamo.Visualization.g.resources")))
                foreach (DictionaryEntry entry in reader) keys.Add((string)entry.Key);
            Assert.Equal(new[] {
                "views/connectorviews/exampleconnectorview.baml", "views/connectorviews/markerview.baml",
                "views/nodeviews/exampleview.baml", "views/zoomstateoverlayviews/examplenodeoverlayview.baml" }, keys.OrderBy(k => k));

            // The template file is loose markup read at run time: each template names a view model of this
            // assembly and one of the views above (WPF types do not load under Mono, so views go by their markup).
            XDocument templates = XDocument.Load(Path.Combine(Path.GetDirectoryName(new System.Uri(assembly.CodeBase).LocalPath), "VisualizationDataTemplate.xaml"));
            foreach (XElement template in templates.Root.Elements())
            {
                // This takes the third ':' piece of DataType and trims '}', so "{x:Type
                // vm:MarkerViewModel}" gives MarkerViewModel.
                string viewModel = ((string)template.Attribute("DataType")).Split(':')[2].TrimEnd('}');
                Assert.NotNull(assembly.GetType("GenerativeDesign.Dynamo.Visualization.ViewModels." + viewModel));
                // The template's single child element names the view, and its lower-cased name
                // must end one of the .baml keys.
                Assert.Contains(keys, k => k.EndsWith("/" + template.Elements().Single().Name.LocalName.ToLowerInvariant() + ".baml"));
            }
            Assert.Equal(3, templates.Root.Elements().Count());
        }
    }
}
