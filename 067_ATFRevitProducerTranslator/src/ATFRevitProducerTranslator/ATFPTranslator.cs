/*
 * Translates a Revit document into an output file through an ATF consumer. Translate picks the
 * target format, checks the output name, builds either the FDX consumer through the initializer or
 * a plain file consumer, then sets unit, flattening and hierarchy options. Only then is the
 * element tree produced and consumed; for FDX it also waits for fulfillment to finish and reports
 * whether it succeeded. ProduceTree, AddGeometry and AddBox build the tree of category nodes and
 * element geometry the consumer receives.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	/// <summary>
	/// Translates a document: picks the target format from the options (else the output name), sets up the
	/// consumer and its settings, produces the object tree of the document's elements and lets the consumer
	/// write it.
	/// </summary>
	public class ATFPTranslator
	{
		private readonly Application m_application;

		public ATFPTranslator(Application hApplication)
		{
			m_application = hApplication;
		}

		public bool Translate(ATFPTranslationArguments hArguments)
		{
			ATFBaseExportOptions hOptions = hArguments.RevitExportOptions;
			// The type of the options decides before the file name does; the name is used only
			// when options are null or of none of the three known kinds.
			TargetType target = GetTargetType(hOptions, hArguments.OutputFileName);
			// The name is checked against the chosen target before any consumer is created.
			TargetTypeHelpers.ValidateOutputName(target, hArguments.OutputFileName);

			ATF.UTF16String outName = new ATF.UTF16String(hArguments.OutputFileName);
			ATF.IConsumer consumer;
			if (target == TargetType.FDX)
			{
				ATFTranslationConsumerInitializer initializer = new ATFTranslationConsumerInitializer();
				// The as-cast gives null when the options are not FDX options, as when the FDX
				// target came from the output name; on failure nothing is produced and false is
				// returned.
				if (!initializer.InitializeFDX(hOptions as FDXBaseExportOptions, outName))
				{
					return false;
				}
				consumer = initializer.GetConsumer();
			}
			else
			{
				consumer = ATF.ConsumerFactory.CreateFileConsumer(outName);
			}

			ATF.ProcessorOptions processorOptions = new ATF.ProcessorOptions();
			// Without options the default unit scale applies; otherwise the options' target unit
			// sets it.
			if (null == hOptions)
			{
				ConsumerSettingsHelpers.ApplyDefaultUnitScale(processorOptions.UnitScaleSettings);
			}
			else
			{
				ConsumerSettingsHelpers.ApplyExportUnit(processorOptions.UnitScaleSettings, hOptions.TargetUnit);
			}
			// Flattening settings are applied only for mesh formats.
			if (new TargetTypeIs(target).IsMeshFormat())
			{
				ConsumerSettingsHelpers.ApplyDefaultFlattenSettings(processorOptions.FlattenSettings);
			}
			ConsumerSettingsHelpers.ApplyHierarchyOption(processorOptions, hArguments);

			// The tree is built only here, after every option is set, and a failed consume stops
			// the translation with false.
			if (!consumer.Consume(ProduceTree(hArguments.Document), processorOptions))
			{
				return false;
			}

			// Only an FDX consumer finishes its work after Consume returns; any other consumer is
			// done once it succeeds.
			ATF.FDXConsumer fdxConsumer = consumer as ATF.FDXConsumer;
			if (null == fdxConsumer)
			{
				return true;
			}
			// Polls every 10 ms on the calling thread; the loop ends only when
			// IsFulfillmentFinished reports a finished status.
			while (!ConsumerSettingsHelpers.IsFulfillmentFinished(fdxConsumer.GetFulfillmentStatus()))
			{
				Thread.Sleep(10);
			}
			// The status is read again after the loop, and only Succeeded counts as success.
			return ATF.FDXFulfillmentStatusEnum.Succeeded == fdxConsumer.GetFulfillmentStatus();
		}

		private static TargetType GetTargetType(ATFBaseExportOptions hOptions, string hOutName)
		{
			// Checked in the order STL, OBJ, FDX, so options matching more than one kind take the
			// first.
			if (null != hOptions && TargetTypeHelpers.IsSTLExportOptions(hOptions))
			{
				return TargetType.STL;
			}
			if (null != hOptions && TargetTypeHelpers.IsOBJExportOptions(hOptions))
			{
				return TargetType.OBJ;
			}
			if (null != hOptions && TargetTypeHelpers.IsFDXExportOptions(hOptions))
			{
				return TargetType.FDX;
			}
			return TargetTypeHelpers.GetTargetType(hOutName);
		}

		/// <summary>
		/// The document node holds one node per category, each holding its elements with their geometry:
		/// a box as twelve triangles, a location line as a polyline, a location point as a point. Linked
		/// models are left out.
		/// </summary>
		private static ATF.Node ProduceTree(Document hDocument)
		{
			// The root is named after the document title.
			ATF.Node root = new ATF.Node(new ATF.UTF16String(hDocument.Title), null);
			Dictionary<string, ATF.Node> categories = new Dictionary<string, ATF.Node>();
			foreach (Element element in new FilteredElementCollector(hDocument))
			{
				// Link instances are skipped, so linked models add no nodes.
				if (element is RevitLinkInstance)
				{
					continue;
				}
				// Elements without a category go under a category node named with the empty
				// string; the dictionary keeps one node per name, added to the root in the order
				// first met.
				string categoryName = null == element.Category ? "" : element.Category.Name;
				ATF.Node categoryNode;
				if (!categories.TryGetValue(categoryName, out categoryNode))
				{
					categoryNode = new ATF.Node(new ATF.UTF16String(categoryName), null);
					categories.Add(categoryName, categoryNode);
					root.AddChild(categoryNode);
				}

				// The element's id, as a string, goes with its name on the node.
				ATF.Node node = new ATF.Node(new ATF.UTF16String(element.Name), element.Id.ToString());
				node.Properties["Category"] = categoryName;
				// Only elements on a valid level get a Level property.
				if (ElementId.InvalidElementId != element.LevelId)
				{
					node.Properties["Level"] = element.LevelId.ToString();
				}
				AddGeometry(node, element);
				categoryNode.AddChild(node);
			}
			return root;
		}

		private static void AddGeometry(ATF.Node node, Element element)
		{
			LocationCurve curve = element.Location as LocationCurve;
			LocationPoint point = element.Location as LocationPoint;
			// A null view asks for the model bounding box, which may be null.
			BoundingBoxXYZ box = element.get_BoundingBox(null);
			// A location curve wins over the box, and the box over a location point; a box flat in
			// any axis is refused, so a flat element falls through to its point, and an element
			// with none of the three gets no geometry.
			if (null != curve && null != curve.Curve)
			{
				node.AddPolyline(Coords(curve.Curve.GetEndPoint(0)), Coords(curve.Curve.GetEndPoint(1)));
			}
			else if (null != box && box.Min.X < box.Max.X && box.Min.Y < box.Max.Y && box.Min.Z < box.Max.Z)
			{
				AddBox(node, box.Min, box.Max);
			}
			else if (null != point && null != point.Point)
			{
				node.AddPoint(Coords(point.Point));
			}
		}

		private static void AddBox(ATF.Node node, XYZ min, XYZ max)
		{
			// Each index's bits choose min or max per axis: bit 0 for X, bit 1 for Y, bit 2 for Z;
			// for example 6, binary 110, is (min.X, max.Y, max.Z).
			double[][] c = new double[8][];
			for (int i = 0; i < 8; i++)
			{
				c[i] = new[] { (i & 1) == 0 ? min.X : max.X, (i & 2) == 0 ? min.Y : max.Y, (i & 4) == 0 ? min.Z : max.Z };
			}
			// Six quads, one per side of the box; for example {0, 2, 3, 1} is the side at min.Z.
			int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
			foreach (int[] f in faces)
			{
				// Each quad splits along its first-to-third diagonal into two triangles, giving 6
				// × 2 = 12 in all.
				node.AddTriangle(c[f[0]], c[f[1]], c[f[2]]);
				node.AddTriangle(c[f[0]], c[f[2]], c[f[3]]);
			}
		}

		private static double[] Coords(XYZ p)
		{
			return new[] { p.X, p.Y, p.Z };
		}
	}
}
