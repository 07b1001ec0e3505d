using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    /// <summary>
    /// The importer's steps in the host document: levels, the 2D edges of a sketch as direct shapes, mass
    /// family documents and instances, templates, and the temp files of a conversion.
    /// </summary>
    public static class RevitAPIUtils
    {
        /// <summary>Application id of the direct shapes that carry a sketch's 2D edges.</summary>
        public const string EdgesApplicationId = "FormIt";

        /// <summary>The project or (mass) family template for the file's units, under the templates' parent folder.</summary>
        public static string GetTemplatePath(string templateParentFolder, UnitMeasure unitMeasure, bool family)
        {
            string relative;
            if (!family || !FamilyCategoryHelper.GetTemplatePath("", unitMeasure, out relative))
            {
                relative = unitMeasure == UnitMeasure.Metric ? "Resources\\Templates\\Metric\\DefaultMetric.rte" : "Resources\\Templates\\Imperial\\default.rte";
            }
            return Path.Combine(templateParentFolder, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>Deletes the folder of a converted file when it lies in the temp folder; other paths are left alone.</summary>
        public static void cleanTempFolder(string path)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            string temp = Path.GetFullPath(Path.GetTempPath());
            if (folder == null || !folder.StartsWith(temp, StringComparison.OrdinalIgnoreCase) || folder.TrimEnd(Path.DirectorySeparatorChar) == temp.TrimEnd(Path.DirectorySeparatorChar))
            {
                return;
            }
            try
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (IOException ex)
            {
                ErrorUtils.logException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                ErrorUtils.logException(ex);
            }
        }

        /// <summary>
        /// Makes the host levels of the sketch's levels (one at each elevation, reusing a level already there) and
        /// records sketch level id -> host level id. Needs an open transaction.
        /// </summary>
        public static void TranslateLevels(Document doc, ulong history, ArrayList levels, Dictionary<ulong, ElementId> createdLevels)
        {
            foreach (ulong levelId in levels)
            {
                string name;
                double elevation;
                if (!WSMAPI.APIGetLevelInfoReadOnly(history, levelId, out name, out elevation))
                {
                    ErrorUtils.logError("Failed to read level " + levelId + " of history " + history, AXMImporterResources.Fail2CreateLevel, history);
                    continue;
                }
                Level level;
                createLevelIfNotExist(doc, elevation, out level);
                if (!string.IsNullOrEmpty(name) && level.Name != name
                    && !new FilteredElementCollector(doc).OfClass(typeof(Level)).ToElements().Any(l => l.Name == name))
                {
                    level.Name = name;
                }
                createdLevels[levelId] = level.Id;
            }
        }

        /// <summary>The level at this elevation, made when none is there; true when it was made.</summary>
        public static bool createLevelIfNotExist(Document doc, double elevation, out Level level)
        {
            level = new FilteredElementCollector(doc).OfClass(typeof(Level)).ToElements().OfType<Level>()
                .FirstOrDefault(l => Math.Abs(l.Elevation - elevation) < 1e-6);
            if (level != null)
            {
                return false;
            }
            level = Level.Create(doc, elevation);
            return true;
        }

        /// <summary>Creates the 2D edges of an imported or linked sketch (import type typeId) in a transaction of its own.</summary>
        public static void Create2DEdges(Document doc, ElementId typeId, EdgesGenerator edgesGenerator)
        {
            if (edgesGenerator == null || edgesGenerator.GetEdgeGroups().Count == 0)
            {
                return;
            }
            using (Transaction transaction = new Transaction(doc, "Create2DEdges"))
            {
                try
                {
                    transaction.Start();
                    foreach (DirectShape shape in CreateEdgeShapes(doc, edgesGenerator))
                    {
                        shape.ApplicationDataId = typeId.ToString();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    ErrorUtils.logException(ex);
                    transaction.RollBack();
                }
            }
        }

        /// <summary>Creates the 2D edges gathered by the edge visitor as direct shapes; needs an open transaction.</summary>
        public static void Create2DEdgesToDirectShape(Document doc, EdgesGenerator edgesGenerator)
        {
            CreateEdgeShapes(doc, edgesGenerator);
        }

        /// <summary>
        /// One direct shape per layer of the main history's edges, and per layer of each group's edges placed at each
        /// instance of the group (the instance's layer wins for edges on the default layer).
        /// </summary>
        private static List<DirectShape> CreateEdgeShapes(Document doc, EdgesGenerator edgesGenerator)
        {
            Dictionary<string, List<GeometryObject>> byLayer = new Dictionary<string, List<GeometryObject>>();
            Action<string, GeometryObject> add = (layer, curve) =>
            {
                List<GeometryObject> list;
                if (!byLayer.TryGetValue(layer, out list))
                {
                    byLayer[layer] = list = new List<GeometryObject>();
                }
                list.Add(curve);
            };
            foreach (EdgeGroup group in edgesGenerator.GetEdgeGroups())
            {
                if (group.IsMainHistory)
                {
                    foreach (EdgeInfo edge in group.EdgeInfoList)
                    {
                        add(edge.LayerName, edge.EdgeGeometry);
                    }
                    continue;
                }
                for (int i = 0; i < group.InstanceTransformList.Count; i++)
                {
                    foreach (EdgeInfo edge in group.EdgeInfoList)
                    {
                        Curve curve = edge.EdgeGeometry as Curve;
                        if (curve == null)
                        {
                            continue;
                        }
                        string layer = edge.LayerName == AXMImporterResources.DefaultLayerName ? group.InstanceLayerList[i] : edge.LayerName;
                        add(layer, curve.CreateTransformed(group.InstanceTransformList[i]));
                    }
                }
            }
            List<DirectShape> shapes = new List<DirectShape>();
            foreach (KeyValuePair<string, List<GeometryObject>> layer in byLayer)
            {
                DirectShape shape = DirectShape.CreateElement(doc, new ElementId(BuiltInCategory.OST_Lines));
                shape.ApplicationId = EdgesApplicationId;
                shape.Name = layer.Key;
                shape.SetShape(layer.Value);
                shapes.Add(shape);
            }
            return shapes;
        }

        /// <summary>Deletes the dimensions that measure the link's edges (those whose edge shapes belong to the link type).</summary>
        public static void DeleteExistedDimensionsInLink(Document doc, ElementId linkTypeId)
        {
            HashSet<string> edgeShapes = new HashSet<string>(new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Lines).ToElements()
                .OfType<DirectShape>().Where(s => s.ApplicationId == EdgesApplicationId && s.ApplicationDataId == linkTypeId.ToString())
                .Select(s => s.Id.ToString()));
            List<ElementId> dimensions = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Dimensions).ToElements()
                .Where(d => d.LookupParameter("Reference") != null && edgeShapes.Contains(d.LookupParameter("Reference").AsString()))
                .Select(d => d.Id).ToList();
            if (dimensions.Count == 0)
            {
                return;
            }
            using (Transaction transaction = new Transaction(doc, "Delete dimensions"))
            {
                transaction.Start();
                foreach (ElementId id in dimensions)
                {
                    doc.Delete(id);
                }
                transaction.Commit();
            }
        }

        /// <summary>Shows the mass category in every view of the document.</summary>
        public static void MakeMassInstanceVisible(Document doc)
        {
            using (Transaction transaction = new Transaction(doc, AXMImporterResources.TransactionMakeMassInstanceVisible))
            {
                transaction.Start();
                ElementId massCategory = new ElementId(BuiltInCategory.OST_Mass);
                foreach (View view in new FilteredElementCollector(doc).OfClass(typeof(View)).ToElements().OfType<View>())
                {
                    view.SetCategoryHidden(massCategory, false);
                }
                transaction.Commit();
            }
        }

        /// <summary>The default 3D view ("{3D}"), else the first 3D view; null when there is none.</summary>
        public static View GetDefault3dView(Document doc)
        {
            List<View3D> views = new FilteredElementCollector(doc).OfClass(typeof(View3D)).ToElements().OfType<View3D>().ToList();
            return views.FirstOrDefault(v => v.Name == "{3D}") ?? views.FirstOrDefault();
        }

        /// <summary>A new family document from the family template, for one mass of the host document.</summary>
        public static Document CreateFamilyDocument(Application app, Document hostDocument, string familyTemplatePath, bool keepHostName, string familyName)
        {
            return app.NewFamilyDocument(familyTemplatePath);
        }

        /// <summary>Places an instance of the mass type at the origin; its id.</summary>
        public static ElementId CreateNewFamilyInstance(Document doc, FamilySymbol familySymbol)
        {
            return AdaptiveComponentInstanceUtils.CreateAdaptiveComponentInstance(doc, familySymbol).Id;
        }

        /// <summary>Moves a placed instance by the transform's translation; false when it can't be moved.</summary>
        public static bool MoveFamilyInstance(FamilyInstance familyInstance, Transform transform)
        {
            try
            {
                if (!transform.Origin.IsAlmostEqualTo(XYZ.Zero))
                {
                    ElementTransformUtils.MoveElement(familyInstance.Document, familyInstance.Id, transform.Origin);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorUtils.logException(ex);
                return false;
            }
        }
    }
}
