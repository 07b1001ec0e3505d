/*
 * Checks how ASDynamicProfileCreator.CreateDynamicProfType turns a structural section, whose
 * dimensions are stored in feet, into a profile object of a given class whose dimensions are in
 * millimetres. A table of sections, each with its expected profile class and a space-separated
 * list of property=value pairs, drives one theory; each pair is read back by reflection and must
 * match within 1e-4 mm. Other tests check that design values such as area, inertia, perimeter and
 * weight come out in millimetre units, that a null or unmapped section yields null, and which
 * differences ASDynamicProfileUtils.AreEqual tolerates.
 */
using System;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.Revit.DB.Structure.StructuralSections;
using Autodesk.SteelConnections.ASDynamicProfiles;
using Xunit;

namespace ASDynamicProfiles.Tests
{
    public class DynamicProfileTests
    {
        /// <summary>Millimetres to the sections' internal feet.</summary>
        private static double Mm(double mm) => mm / 304.8;

        /// <summary>
        /// Each row is section, expected profile class, expected dimensions. Sloped flange:
        /// expected Tf 11.16217 equals 8 + (90/4) × tan 8° = 8 + 22.5 × 0.14054, while H3 keeps the
        /// 8 mm input. Welded I: E=30 is the 280 mm centroid less half the 500 mm height. Angle:
        /// Tf=10 equals the web thickness, as no flange thickness is set. Tube: every value is an
        /// input converted back from feet.
        /// </summary>
        public static IEnumerable<object[]> Sections => new List<object[]>
        {
            new object[] { new StructuralSectionISlopedFlange { Height = Mm(200), Width = Mm(90), WebThickness = Mm(7.5), FlangeThickness = Mm(8),
                SlopedFlangeAngle = 8 * Math.PI / 180, WebFillet = Mm(7.5), BoltSpacing = Mm(50) },
                typeof(ProfileTypeI), "H=200 B=90 Tw=7.5 Tf=11.16217 H3=8 R1=7.5 W1=50" },
            new object[] { new StructuralSectionIWelded { Height = Mm(500), WebThickness = Mm(10), TopFlangeWidth = Mm(200), BottomFlangeWidth = Mm(300),
                TopFlangeThickness = Mm(20), BottomFlangeThickness = Mm(25), CentroidVertical = Mm(280) },
                typeof(ProfileTypeIAsym), "H=500 Tw=10 B1=200 B2=300 Tf1=20 Tf2=25 E=30" },
            new object[] { new StructuralSectionStructuralTees { Height = Mm(150), Width = Mm(150), WebThickness = Mm(10), FlangeThickness = Mm(15),
                WebFillet = Mm(12), CentroidHorizontal = Mm(75), BoltSpacing = Mm(90) },
                typeof(ProfileTypeT), "H=150 B=150 Tw=10 Tf=15 R1=12 E=75 W1=90" },
            new object[] { new StructuralSectionCParallelFlange { Height = Mm(200), Width = Mm(75), WebThickness = Mm(8.5), FlangeThickness = Mm(11.5),
                CentroidHorizontal = Mm(20.1), BoltSpacing = Mm(45) },
                typeof(ProfileTypeU), "H=200 B=75 Tw=8.5 Tf=11.5 E=20.1 W1=45" },
            new object[] { new StructuralSectionLAngle { Height = Mm(100), Width = Mm(100), WebThickness = Mm(10), BoltSpacing1LongerFlange = Mm(55) },
                typeof(ProfileTypeW), "H=100 B=100 Tw=10 Tf=10 W1=55" },
            new object[] { new StructuralSectionGeneralLA { Height = Mm(80), Width = Mm(60), WallNominalThickness = Mm(3), InnerFillet = Mm(4),
                LipLength = Mm(15), CentroidHorizontal = Mm(20), CentroidVertical = Mm(30) },
                typeof(ProfileTypeLA), "H=80 B=60 Tf=3 Tw=3 H2=3 R=4 H1=15 Ex=20 Ey=30" },
            new object[] { new StructuralSectionGeneralH { Height = Mm(200), Width = Mm(100), WallNominalThickness = Mm(8), OuterFillet = Mm(16), InnerFillet = Mm(8) },
                typeof(ProfileTypeH), "H=200 B=100 S=8 R1=16 R2=8" },
            new object[] { new StructuralSectionGeneralR { Diameter = Mm(168.3), WallNominalThickness = Mm(6.3) }, typeof(ProfileTypeR), "D=168.3 T=6.3" },
            new object[] { new StructuralSectionGeneralF { Height = Mm(10), Width = Mm(100) }, typeof(ProfileTypeF), "H=10 B=100" },
            new object[] { new StructuralSectionGeneralC { Height = Mm(200), Width = Mm(70), WallNominalThickness = Mm(2), InnerFillet = Mm(3),
                LipLength = Mm(20), CentroidHorizontal = Mm(22) },
                typeof(ProfileTypeC), "H=200 B=70 Tf=2 Tw=2 H1=20 H2=2 R=3 E=22" },
            // a C without lips is a U, centred on its height
            new object[] { new StructuralSectionGeneralC { Height = Mm(200), Width = Mm(70), WallNominalThickness = Mm(2), InnerFillet = Mm(3) },
                typeof(ProfileTypeU), "H=200 B=70 Tf=2 Tw=2 R1=3 H4=5 E=100 W1=0" },
            new object[] { new StructuralSectionGeneralCEx { Height = Mm(200), Width = Mm(70), WallNominalThickness = Mm(2), InnerFillet = Mm(3),
                LipLength = Mm(20), FoldLength = Mm(10) },
                typeof(ProfileTypeCEx), "H=200 B=70 Tf=2 H1=20 B1=10 R1=3 R3=3" },
            new object[] { new StructuralSectionGeneralLZ { Height = Mm(200), Width = Mm(150), WallNominalThickness = Mm(2), InnerFillet = Mm(3),
                BottomFlangeLength = Mm(70), LipLength = Mm(20) },
                typeof(ProfileTypeLZ), "H=200 Tf=2 Tw=2 R=3 Bf1=82 Bf2=70 Dy=18 B1=2" },
            new object[] { new StructuralSectionGeneralS { Diameter = Mm(20) }, typeof(ProfileTypeS), "H=20" },
        };

        [Theory]
        [MemberData(nameof(Sections))]
        public void SectionMapsToItsProfileInMillimetres(StructuralSection section, Type profileClass, string dimensions)
        {
            // The second argument is passed as null in every test here.
            ProfileType profile = ASDynamicProfileCreator.CreateDynamicProfType(section, null);

            Assert.IsType(profileClass, profile);
            // Pairs are split on space, then on '='; a name that is not a property of profileClass
            // makes GetProperty return null and the test throw.
            foreach (string pair in dimensions.Split(' '))
            {
                string[] kv = pair.Split('=');
                double actual = (double)profileClass.GetProperty(kv[0]).GetValue(profile);
                // Invariant culture so "7.5" parses with a decimal point on any machine locale.
                Assert.True(Math.Abs(double.Parse(kv[1], System.Globalization.CultureInfo.InvariantCulture) - actual) < 1e-4, pair + " but was " + actual);
            }
        }

        [Fact]
        public void DesignValuesAreReadFromTheSectionsPropertiesInMillimetres()
        {
            var section = new StructuralSectionGeneralF
            {
                Height = Mm(10), Width = Mm(100),
                SectionArea = 1000 / (304.8 * 304.8),                       // 1000 mm²
                MomentOfInertiaStrongAxis = 8333.3 / Math.Pow(304.8, 4),      // mm⁴
                PlasticModulusStrongAxis = 2500 / Math.Pow(304.8, 3),         // mm³
                Perimeter = 0.22 / 0.3048,                                    // 0.22 m²/m
                NominalWeight = 7.85 * 9.80665,                               // 7.85 kgf/m
            };

            // Built from a flat bar whose inputs are all given in feet powers: 1000 mm² is 1000 /
            // 304.8² ft², 2500 mm³ is 2500 / 304.8³ ft³, and so on.
            ProfileType profile = ASDynamicProfileCreator.CreateDynamicProfType(section, null);

            // Area is reported by both the calculation values and the static values.
            Assert.Equal(1000, profile.GetCalcValues().A, 6);
            Assert.Equal(1000, profile.GetStaticValues().A, 6);
            Assert.Equal(8333.3, profile.GetCalcValues().Iy, 6);
            Assert.Equal(2500, profile.GetCalcValues().Wypl, 6);
            // Perimeter 0.22 / 0.3048 ft is 0.7218 ft, which at 304.8 mm per foot is 220 mm.
            Assert.Equal(220, profile.GetStaticValues().U, 6);
            // NominalWeight 7.85 × 9.80665 ≈ 76.98 comes back as 7.85, the input divided by
            // 9.80665.
            Assert.Equal(7.85, profile.GetStaticValues().G, 6);
        }

        [Fact]
        public void NoProfileWithoutASectionOrForAShapeNotMapped()
        {
            // A null section gives a null profile rather than an exception.
            Assert.Null(ASDynamicProfileCreator.CreateDynamicProfType(null, null));
            // A sigma section has no profile class here, so the result is null.
            Assert.Null(ASDynamicProfileCreator.CreateDynamicProfType(new StructuralSectionSigmaProfile { Height = Mm(200) }, null));
        }

        [Fact]
        public void ProfilesAreEqualWithinTheToleranceOfTheirKind()
        {
            // A U section without fillets or bolt spacing; only H, B, Tw and Tf are set.
            ProfileType fromSection = ASDynamicProfileCreator.CreateDynamicProfType(
                new StructuralSectionGeneralU { Height = Mm(200), Width = Mm(75), WebThickness = Mm(8.5), FlangeThickness = Mm(11.5) }, null);

            // H 0.1 mm larger still counts as equal but 0.2 mm does not, so this kind's tolerance
            // on H lies between the two.
            Assert.True(ASDynamicProfileUtils.AreEqual(new ProfileTypeU { H = 200.1, B = 75, Tw = 8.5, Tf = 11.5 }, fromSection));
            Assert.False(ASDynamicProfileUtils.AreEqual(new ProfileTypeU { H = 200.2, B = 75, Tw = 8.5, Tf = 11.5 }, fromSection));
            // A nonzero H3 where the section gives none makes the profiles differ.
            Assert.False(ASDynamicProfileUtils.AreEqual(new ProfileTypeU { H = 200, B = 75, Tw = 8.5, Tf = 11.5, H3 = 5 }, fromSection));
            // A profile of another class is unequal even with identical dimensions.
            Assert.False(ASDynamicProfileUtils.AreEqual(new ProfileTypeI { H = 200, B = 75, Tw = 8.5, Tf = 11.5 }, fromSection));
        }
    }
}
