/*
 * Exercises the steel IFC export at two levels. One test opens a model in a host session and runs
 * the exporter entry point on it. The others build IFC2X3 entities in memory, convert them with
 * ToIFCAnyHandle or ToIFCData, and read attributes back from the handles. The converters use
 * static exporter state: the target file, a conversion cache and the length scale factor. The
 * constructor sets that state and Dispose resets it, so each test starts with a new file, an empty
 * cache and factor 1. With factor 1000, lengths are divided by it, while angles and forces pass
 * unchanged. Unset optional attributes read back as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB.IFC;
using Autodesk.SteelConnections.ASIFC;
using Autodesk.SteelConnections.ASIFC.Converters;
using EbInstanceModel;
using IFC2X3;
using Xunit;

namespace ASIFCConverters.Tests
{
    /// <summary>
    /// The steel elements' IFC export: its entry from the exporter on a model the host opened, and the
    /// converters' rules for profiles (scaled dimensions, profile type enumeration, one entity per instance)
    /// and for typed values.
    /// </summary>
    public class ASIFCConvertersTests : IDisposable
    {
        /// <summary>
        /// A unique folder for each test instance, deleted in Dispose.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "asifc-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;

        public ASIFCConvertersTests()
        {
            // Sessions started from this folder load the steel add-in that the export test runs
            // against.
            Directory.CreateDirectory(Path.Combine(m_dir, "addins"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "Autodesk.SteelConnectionsDB.dll", "028_AutodeskSteelConnectionsDB.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(m_dir, "addins", file));
            // Session output is swallowed; the original writer is kept in m_out for Dispose.
            Console.SetOut(new StringWriter());
            // The converters need a target file in the static before any conversion.
            ASExporter.EDMFile = new IFCFile();
        }

        public void Dispose()
        {
            // The statics outlive the test instance, so they are reset: the cache so no test gets
            // handles made in another, and the factor because several tests set it to 1000.
            ASExporter.EDMFile = null;
            ASExporter.conversionCache.Clear();
            ASExporter.lengthScaleFactor = 1;
            EarlyBindingInstanceModel.Reset();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void Export_ModelWithoutSteelAttachment_EndsWithoutTouchingTheFile()
        {
            string model = Path.Combine(m_dir, "model.txt");
            // One level and one framing member along z=10, with no steel data attached to the
            // member.
            File.WriteAllText(model, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n10 | OST_StructuralFraming | W10x12 | 1 | | line 0,0,10 20,0,10\n");
            var session = new Host.Session(new Host.Options
            {
                AddInsFolder = Path.Combine(m_dir, "addins"),
                UserAddInsFolder = Path.Combine(m_dir, "user"),
                JournalPath = Path.Combine(m_dir, "journal.txt"),
            });
            session.Start();
            session.OpenModel(model);
            var file = new IFCFile();

            // The exporter writes to its own local file. That file gets no beams, and
            // productWrapper stays null, so the export ended before writing anything.
            ASExporter.ExportASElements(new ExporterIFC(file), session.Document);

            Assert.Empty(file.GetInstances("IfcBeam", true));
            Assert.Null(ASExporter.productWrapper);
            // The model is closed before the session shuts down.
            session.CloseModel();
            session.Shutdown();
        }

        [Fact]
        public void IShapeProfile_ScaledDimensionsAndProfileType_OneEntityPerInstance()
        {
            // With factor 1000, 300 becomes 0.3, 8.5 becomes 0.0085, and the location x of 50
            // becomes 0.05.
            ASExporter.lengthScaleFactor = 1000;  // model in mm, file in m
            var profile = new IfcIShapeProfileDef
            {
                ProfileType = IfcProfileTypeEnum.AREA,
                ProfileName = new IfcLabel("HEA300"),
                OverallWidth = new IfcPositiveLengthMeasure(300),
                OverallDepth = new IfcPositiveLengthMeasure(290),
                WebThickness = new IfcPositiveLengthMeasure(8.5),
                FlangeThickness = new IfcPositiveLengthMeasure(14),
                Position = new IfcAxis2Placement2D { Location = new IfcCartesianPoint { Coordinates = new List<IfcLengthMeasure> { new IfcLengthMeasure(50), new IfcLengthMeasure(0) } } },
            };

            // Converting through the base type still yields the concrete entity's name.
            IFCAnyHandle handle = ((IfcProfileDef)profile).ToIFCAnyHandle();

            Assert.Equal("IfcIShapeProfileDef", handle.TypeName);
            Assert.Equal(0.3, handle.GetAttribute("OverallWidth").AsDouble(), 9);
            Assert.Equal(0.0085, handle.GetAttribute("WebThickness").AsDouble(), 9);
            // An attribute never set on the object reads back as null, not zero.
            Assert.Null(handle.GetAttribute("FilletRadius"));
            // The profile type is written as an enumeration carrying its name, not as a number or
            // plain string.
            Assert.Equal(IFCDataPrimitiveType.Enumeration, handle.GetAttribute("ProfileType").PrimitiveType);
            Assert.Equal("AREA", handle.GetAttribute("ProfileType").AsString());
            Assert.Equal("HEA300", handle.GetAttribute("ProfileName").AsString());
            IFCAnyHandle location = handle.GetAttribute("Position").AsInstance().GetAttribute("Location").AsInstance();
            Assert.Equal(0.05, location.GetAttribute("Coordinates").AsAggregate()[0].AsDouble(), 9);
            // Converting the same object again returns the very same handle, so each instance
            // becomes one entity.
            Assert.Same(handle, ((IfcProfileDef)profile).ToIFCAnyHandle());
        }

        [Fact]
        public void AsymmetricIShapeProfile_IsWrittenAsItsOwnEntityWithTopFlange()
        {
            // The factor stays at 1 here, so 150 and 200 pass unchanged. The asymmetric profile is
            // written as its own entity type, not as a plain I-shape.
            var profile = new IfcAsymmetricIShapeProfileDef
            {
                ProfileType = IfcProfileTypeEnum.AREA,
                OverallWidth = new IfcPositiveLengthMeasure(200),
                TopFlangeWidth = new IfcPositiveLengthMeasure(150),
                Position = new IfcAxis2Placement2D(),
            };

            IFCAnyHandle handle = ((IfcParameterizedProfileDef)profile).ToIFCAnyHandle();

            Assert.Equal("IfcAsymmetricIShapeProfileDef", handle.TypeName);
            Assert.Equal(150, handle.GetAttribute("TopFlangeWidth").AsDouble());
            Assert.Equal(200, handle.GetAttribute("OverallWidth").AsDouble());
        }

        [Fact]
        public void AngleProfileSlope_IsAnAngle_NotScaledAsALength()
        {
            // The depth of 100 becomes 0.1, but the 0.05 slope is a plane angle and keeps its
            // value.
            ASExporter.lengthScaleFactor = 1000;
            var profile = new IfcLShapeProfileDef
            {
                ProfileType = IfcProfileTypeEnum.AREA,
                Depth = new IfcPositiveLengthMeasure(100),
                LegSlope = new IfcPlaneAngleMeasure(0.05),
                Position = new IfcAxis2Placement2D(),
            };

            IFCAnyHandle handle = ((IfcParameterizedProfileDef)profile).ToIFCAnyHandle();

            Assert.Equal(0.1, handle.GetAttribute("Depth").AsDouble(), 9);
            Assert.Equal(0.05, handle.GetAttribute("LegSlope").AsDouble(), 9);
        }

        [Fact]
        public void ConnectedElements_AreWrittenAsTheirOwnEntities()
        {
            var beam = new IfcBeam { GlobalId = new IfcGloballyUniqueId("2O2Fr$t4X7Zf8NOew3FLOH"), Name = new IfcLabel("B1") };
            var plate = new IfcPlate { GlobalId = new IfcGloballyUniqueId("1kTvXnbbzCWw8lcMd1dR4o"), Name = new IfcLabel("P1") };
            var connection = new IfcRelConnectsElements { GlobalId = new IfcGloballyUniqueId("0LV8Pkm9D3FvqMblN5F$1Z"), RelatingElement = beam, RelatedElement = plate };

            // The relating and related elements are converted as nested instances with their own
            // type names and attributes.
            IFCAnyHandle handle = ((IfcRelationship)connection).ToIFCAnyHandle();

            IFCAnyHandle relating = handle.GetAttribute("RelatingElement").AsInstance();
            Assert.Equal("IfcBeam", relating.TypeName);
            Assert.Equal("B1", relating.GetAttribute("Name").AsString());
            Assert.Equal("IfcPlate", handle.GetAttribute("RelatedElement").AsInstance().TypeName);
        }

        [Fact]
        public void OptionalValuesAbsent_AreLeftUnset()
        {
            // Select and colour wrappers built empty count as absent. Only the wrapper holding the
            // factor 0.5 is written.
            var objective = new IfcObjective { Name = new IfcLabel("Deflection"), CreatingActor = new IfcActorSelect(), CreationTime = new IfcDateTimeSelect() };
            var style = new IfcSurfaceStyleRendering
            {
                SurfaceColour = new IfcColourRgb { Red = new IfcNormalisedRatioMeasure(1), Green = new IfcNormalisedRatioMeasure(0), Blue = new IfcNormalisedRatioMeasure(0) },
                DiffuseColour = new IfcColourOrFactor(),
                TransmissionColour = new IfcColourOrFactor(),
                DiffuseTransmissionColour = new IfcColourOrFactor(),
                ReflectionColour = new IfcColourOrFactor(),
                SpecularColour = new IfcColourOrFactor(new IfcNormalisedRatioMeasure(0.5)),
                SpecularHighlight = new IfcSpecularHighlightSelect(),
            };

            IFCAnyHandle objectiveHandle = ((IfcConstraint)objective).ToIFCAnyHandle();
            IFCAnyHandle styleHandle = ((IfcSurfaceStyleShading)style).ToIFCAnyHandle();

            Assert.Equal("IfcObjective", objectiveHandle.TypeName);
            // Values never assigned on the objective come back as null attributes.
            Assert.Null(objectiveHandle.GetAttribute("BenchmarkValues"));
            Assert.Null(objectiveHandle.GetAttribute("ResultValues"));
            Assert.Equal("IfcSurfaceStyleRendering", styleHandle.TypeName);
            Assert.Null(styleHandle.GetAttribute("DiffuseColour"));
            Assert.Null(styleHandle.GetAttribute("ReflectionColour"));
            Assert.Equal(0.5, styleHandle.GetAttribute("SpecularColour").AsDouble());
            Assert.Equal("IfcColourRgb", styleHandle.GetAttribute("SurfaceColour").AsInstance().TypeName);
        }

        [Fact]
        public void RenderingStyleWithoutOptionalColoursAndHighlight_IsWrittenWithoutThem()
        {
            // Only the surface colour is set; the optional colours and the highlight are left out
            // entirely.
            var style = new IfcSurfaceStyleRendering
            {
                SurfaceColour = new IfcColourRgb { Red = new IfcNormalisedRatioMeasure(0), Green = new IfcNormalisedRatioMeasure(0), Blue = new IfcNormalisedRatioMeasure(1) },
            };

            IFCAnyHandle handle = ((IfcSurfaceStyleShading)style).ToIFCAnyHandle();

            Assert.Equal("IfcSurfaceStyleRendering", handle.TypeName);
            Assert.Null(handle.GetAttribute("DiffuseColour"));
            Assert.Null(handle.GetAttribute("SpecularHighlight"));
            Assert.Equal("IfcColourRgb", handle.GetAttribute("SurfaceColour").AsInstance().TypeName);
        }

        [Fact]
        public void FailureConnectionCondition_ForceLimitsAreNotScaledAsLengths()
        {
            // Factor 1000 is set, but the forces 5000 and 12000 come back unchanged. The unset
            // TensionFailureY is null and the name is kept.
            ASExporter.lengthScaleFactor = 1000;
            var condition = new IfcFailureConnectionCondition
            {
                Name = new IfcLabel("Bolt group"),
                TensionFailureX = new IfcForceMeasure(5000),
                CompressionFailureZ = new IfcForceMeasure(12000),
            };

            IFCAnyHandle handle = ((IfcStructuralConnectionCondition)condition).ToIFCAnyHandle();

            Assert.Equal("IfcFailureConnectionCondition", handle.TypeName);
            Assert.Equal(5000, handle.GetAttribute("TensionFailureX").AsDouble());
            Assert.Equal(12000, handle.GetAttribute("CompressionFailureZ").AsDouble());
            Assert.Null(handle.GetAttribute("TensionFailureY"));
            Assert.Equal("Bolt group", handle.GetAttribute("Name").AsString());
        }

        [Fact]
        public void Logical_ZeroOneAndOtherValues()
        {
            // 0 maps to False and 1 to True. Any other value, and a null LOGICAL, map to Unknown;
            // the call on null must not throw.
            Assert.Equal(IFCLogical.False, new LOGICAL(0).ToIFCLogical());
            Assert.Equal(IFCLogical.True, new LOGICAL(1).ToIFCLogical());
            Assert.Equal(IFCLogical.Unknown, new LOGICAL(2).ToIFCLogical());
            Assert.Equal(IFCLogical.Unknown, ((LOGICAL)null).ToIFCLogical());
        }

        [Fact]
        public void Value_KeepsItsMeasureTypeName_LengthScaledOnlyWhenAsked()
        {
            ASExporter.lengthScaleFactor = 1000;
            var value = new IfcValue(new IfcLengthMeasure(2500));

            // The first call leaves the length as 2500. The second call, asking for scaling, gives
            // 2500 / 1000 = 2.5. Both keep the measure's type name, and a single value is not
            // flagged as a list.
            IFCData plain = value.ToIFCData(out bool isList)[0];
            IFCData scaled = value.ToIFCData(out _, true)[0];

            Assert.False(isList);
            Assert.Equal("IfcLengthMeasure", plain.TypeName);
            Assert.Equal(2500, plain.AsDouble());
            Assert.Equal(2.5, scaled.AsDouble());
            // An IfcValue holding nothing converts to null rather than an empty list.
            Assert.Null(new IfcValue().ToIFCData(out _));
        }
    }
}
