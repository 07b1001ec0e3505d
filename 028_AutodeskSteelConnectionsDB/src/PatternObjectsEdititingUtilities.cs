using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB.Structure;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADAccess;

using ASGeom = Autodesk.AdvanceSteel.Geometry;
using ASArrange = Autodesk.AdvanceSteel.Arrangement;
using Connector = Autodesk.AdvanceSteel.Modelling.Connector;

using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.SteelConnectionsDB;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    /// <summary>
    /// Holds no instance state: every member is static and the only shared value is the DOUBLE_EPS
    /// tolerance. All persistent state lives in the steel model reached through SteelModelManager
    /// and in the Revit element.
    /// </summary>
    internal class PatternObjectsEdititingUtilities
    {
        /// <summary>
        /// Syncs the pattern linked to element with the edited outline in curves. When the
        /// outline's shape no longer fits the pattern's class, the pattern is replaced rather than
        /// edited, because circle and countable patterns are different classes. parentGuids is used
        /// only when no linked pattern exists yet; a replacement reuses the old pattern's connected
        /// objects instead.
        /// </summary>
        internal static void ModifyOrCreateBoltPattern(Autodesk.Revit.DB.Document doc, CurveArray curves, Element element, HashSet<Guid> parentGuids, XYZ normal)
        {
            ExtObjectId extObjId = element.GetExtObjectId(doc);
            FilerObject obj = SteelModelManager.Instance.GetASObject(doc, extObjId);
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            // Both the edit path and the replacement path need the attachments, since a
            // replacement reads connections through att.RevitLink, so nothing is done without
            // them.
            if (att == null)
            {
                return;
            }
            bool shouldCreate = obj == null;
            // No pattern is linked to the element yet, so the outline becomes a new pattern
            // attached to parentGuids. The change flags at the end are not set on this path.
            if (shouldCreate)
            {
                PatternObjectsEdititingUtilities.CreateBoltPattern(doc, curves, element, parentGuids, normal);
                return;
            }

            // The outline is classified only by vertex count: one vertex carries a circle's centre
            // and radius in VertexInformation[0], and four vertices are the corners of a
            // rectangle.
            ASGeom.Polyline3d polyline = curves.ToPolyline(true);
            ASGeom.Point3d[] vertices = polyline.Vertices;

            ScrewBoltPattern asBolt = obj as ScrewBoltPattern;
            if (vertices.Length == 1)
            {
                //circle pattern
                if (obj is CircleScrewBoltPattern)
                {
                    CircleScrewBoltPattern asCircBolt = obj as CircleScrewBoltPattern;
                    // Same class, new size: the radius is copied and the origin is moved to the
                    // circle centre, projected into the pattern's current plane. No X axis is
                    // passed, so the bolt orientation is kept.
                    asCircBolt.Radius = polyline.VertexInformation[0].Radius;
                    asCircBolt.SetCS(GetNewCSWithOriginInTheSamePlane(asCircBolt.CS, polyline.VertexInformation[0].Center));
                }
                else if (obj is CountableScrewBoltPattern)
                {
                    CountableScrewBoltPattern asCountBolt = obj as CountableScrewBoltPattern;

                    // A countable pattern cannot become a circle, so it is replaced. The connected
                    // objects are read from the old pattern before anything is deleted, so the
                    // replacement attaches to the same parts rather than to parentGuids.
                    HashSet<Guid> currentConnectedObjects = new HashSet<Guid>(HelperMethods.GetConnectedObjects(att.RevitLink, asCountBolt));
                    // The element is detached from the old pattern before CreateBoltPattern links
                    // it to the new one.
                    SteelElementProperties.RemoveFromElement(element);
                    ScrewBoltPattern newAsBolt = PatternObjectsEdititingUtilities.CreateBoltPattern(doc, curves, element, currentConnectedObjects, normal);

                    // Copied after creation so the old pattern's standard, grade, assembly and
                    // diameter override the defaults CreateBoltPattern assigns. The old pattern is
                    // deleted only after this, because it is the source. If creation returned
                    // null, the copy is skipped and the old pattern is still deleted.
                    TransferBoltProperties(asCountBolt, newAsBolt);
                    asCountBolt.DelFromDb();
                }
                else
                {
                    SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
                }
            }
            else if (vertices.Length == 4)
            {
                if (obj is CountableScrewBoltPattern)
                {
                    CountableScrewBoltPattern asCountBolt = obj as CountableScrewBoltPattern;

                    // Spacing is derived by dividing by Nx - 1 and Ny - 1, so patterns with a
                    // single row or column are left unchanged by a rectangle edit.
                    if (asCountBolt.Nx > 1 && asCountBolt.Ny > 1)
                    {
                        double pLength = 0;
                        double pWidth = 0;
                        ASGeom.Vector3d newXAxis;
                        // pLength and pWidth are the rectangle's edge lengths. pLength comes from
                        // the edge closer to the old X axis, and that edge also becomes newXAxis.
                        GetNewSizesForPattern(asCountBolt.CS, vertices, out pLength, out pWidth, out newXAxis);

                        double boltWx = 0;
                        double boltWy = 0;
                        if (asCountBolt is FinitRectScrewBoltPattern)
                        {
                            FinitRectScrewBoltPattern asFinitBolt = asCountBolt as FinitRectScrewBoltPattern;

                            boltWx = asFinitBolt.Wx;
                            boltWy = asFinitBolt.Wy;

                            // A finite pattern takes the outline's size as Length and Height and
                            // is centred on the rectangle.
                            asFinitBolt.Length = pLength;
                            asFinitBolt.Height = pWidth;

                            asFinitBolt.SetCS(GetNewCSWithOriginInTheSamePlane(asFinitBolt.CS, GetCenterOfCircleOrRectanglePolyline(polyline), newXAxis));
                        }
                        else if(asCountBolt is InfinitRectScrewBoltPattern)
                        {
                            InfinitRectScrewBoltPattern asInfinitBolt = asCountBolt as InfinitRectScrewBoltPattern;

                            boltWx = asInfinitBolt.Wx;
                            boltWy = asInfinitBolt.Wy;

                            ASGeom.Point3d oldOrigin;
                            ASGeom.Vector3d oldXAxis;
                            ASGeom.Vector3d oldYAxis;
                            ASGeom.Vector3d oldZAxis;

                            asCountBolt.CS.GetCoordSystem(out oldOrigin, out oldXAxis, out oldYAxis, out oldZAxis);

                            List<ASGeom.Point3d> pts = new List<ASGeom.Point3d>(vertices);
                            // The corners are ordered with SortPointsByDir along the old X + Y
                            // diagonal, and the first one becomes the new origin, so this pattern
                            // is anchored at a corner rather than at the centre.
                            pts.Sort(new SortPointsByDir(oldXAxis + oldYAxis));

                            // Spacing fills the outline minus an edge distance on each side. For
                            // example, pLength 300, Wx 30 and Nx 3 give Dx = (300 - 60) / 2 = 120;
                            // GetCurveLoop reverses this as 2 * 120 + 60 = 300.
                            asInfinitBolt.Dx = (pLength - 2 * boltWx) / (asInfinitBolt.Nx - 1);
                            asInfinitBolt.Dy = (pWidth - 2 * boltWy) / (asInfinitBolt.Ny - 1);

                            asInfinitBolt.SetCS(GetNewCSWithOriginInTheSamePlane(asInfinitBolt.CS, pts.FirstOrDefault(), newXAxis));
                        }
                        else if (asCountBolt is InfinitMidScrewBoltPattern)
                        {
                            // boltWx and boltWy are still 0 here, so the spacing spreads over the
                            // full edge: pLength 300 and Nx 4 give Dx = 300 / 3 = 100.
                            // GetCurveLoop(BoltPattern) also uses zero edge distances for this
                            // class, so the round trip matches.
                            asCountBolt.Dx = (pLength - 2 * boltWx) / (asCountBolt.Nx - 1);
                            asCountBolt.Dy = (pWidth - 2 * boltWy) / (asCountBolt.Ny - 1);

                            asCountBolt.SetCS(GetNewCSWithOriginInTheSamePlane(asCountBolt.CS, GetCenterOfCircleOrRectanglePolyline(polyline), newXAxis));
                        }
                    }
                }
                else if (obj is CircleScrewBoltPattern)
                {
                    CircleScrewBoltPattern asCircBolt = obj as CircleScrewBoltPattern;

                    // A circle pattern cannot take a rectangular outline, so it is replaced in the
                    // same order as in the circle branch: connections read first, element
                    // detached, new pattern created, properties copied, old one deleted.
                    HashSet<Guid> currentConnectedObjects = new HashSet<Guid>(HelperMethods.GetConnectedObjects(att.RevitLink, asCircBolt));
                    SteelElementProperties.RemoveFromElement(element);
                    ScrewBoltPattern newAsBolt = PatternObjectsEdititingUtilities.CreateBoltPattern(doc, curves, element, currentConnectedObjects, normal);

                    TransferBoltProperties(asCircBolt, newAsBolt);
                    asCircBolt.DelFromDb();
                }
                else
                {
                    SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
                }
            }
            else
            {
                SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
            }

            //Make the Revit element mark the object in changes from Advance
            SteelElementProperties sElemProps = SteelElementProperties.GetSteelElementProperties(element);
            if (sElemProps != null)
            {
                // Both location and shape are flagged on every edit path, since a branch may move
                // the origin, resize the pattern or replace it.
                sElemProps.SetChanged(SteelElementRegenChangeType.Location);
                sElemProps.SetChanged(SteelElementRegenChangeType.Shape);
            }
        }

        /// <summary>
        /// Returns the circle centre for a one-vertex outline, or for a four-vertex one the
        /// midpoint of the diagonal from corner 2 to corner 0. For corners (0,0), (4,0), (4,2),
        /// (0,2): diag = (-4,-2), and (4,2) + (-2,-1) = (2,1). Any other vertex count yields the
        /// default-constructed point.
        /// </summary>
        internal static ASGeom.Point3d GetCenterOfCircleOrRectanglePolyline(ASGeom.Polyline3d polyline)
        {
            ASGeom.Point3d center = new ASGeom.Point3d();

            ASGeom.Point3d[] vertices = polyline.Vertices;
            if (vertices.Length == 1)
            {
                center = polyline.VertexInformation[0].Center;
            }
            else if (vertices.Length == 4)
            {
                ASGeom.Vector3d diag = vertices[0].Subtract(vertices[2]);
                ASGeom.Point3d apot = new ASGeom.Point3d(vertices[2]);
                center = apot.Add(diag * 0.5);
            }

            return center;
        }

        /// <summary>
        /// Measures the edited rectangle from corner 0: corner 0 to 1 is one edge and corner 0 to 3
        /// the other. Folding each angle with min(a, PI - a) makes an edge that points against an
        /// axis count as aligned with it.
        /// </summary>
        internal static void GetNewSizesForPattern(ASGeom.Matrix3d patternCS, ASGeom.Point3d[] vertices, out double newLength, out double newWidth, out ASGeom.Vector3d newXAxis)
        {
            ASGeom.Vector3d vLength = vertices[0].Subtract(vertices[1]);
            ASGeom.Vector3d vWidth = vertices[0].Subtract(vertices[3]);

            newLength = 0;
            newWidth = 0;

            ASGeom.Point3d origin;
            ASGeom.Vector3d Xaxis, Yaxis, Zaxis;
            patternCS.GetCoordSystem(out origin, out Xaxis, out Yaxis, out Zaxis);

            // The edge that lies more nearly along the old X axis, in either direction, becomes
            // the new length. This keeps the pattern's orientation close to its old one after the
            // outline is edited.
            if (Math.Min(vLength.GetAngleTo(Xaxis), Math.PI - vLength.GetAngleTo(Xaxis)) < Math.Min(vLength.GetAngleTo(Yaxis), Math.PI - vLength.GetAngleTo(Yaxis)))
            {
                // Example: old X (1,0,0), corners (4,0), (0,0), (0,2), (4,2). vLength = (4,0) is
                // at angle 0 to X and PI/2 to Y, so newLength is 4 and newWidth 2. newXAxis keeps
                // the edge's sign, so it may point opposite the old X;
                // GetNewCSWithOriginInTheSamePlane then flips Y along with it.
                newLength = vLength.GetLength();
                newWidth = vWidth.GetLength();
                newXAxis = vLength;
            }
            else
            {
                newLength = vWidth.GetLength();
                newWidth = vLength.GetLength();
                newXAxis = vWidth;
            }
        }

        /// <summary>
        /// Builds a frame that keeps the old Z axis and plane. The new origin is projected
        /// orthogonally onto the plane through the old origin with normal Z, so the pattern stays
        /// in its old plane. For old origin (0,0,0), Z (0,0,1) and newOrigin (2,1,5), the origin
        /// becomes (2,1,0).
        /// </summary>
        internal static ASGeom.Matrix3d GetNewCSWithOriginInTheSamePlane(ASGeom.Matrix3d cs, ASGeom.Point3d newOrigin, ASGeom.Vector3d newXAxis = null)
        {
            ASGeom.Point3d origin;
            ASGeom.Vector3d Xaxis, Yaxis, Zaxis;
            cs.GetCoordSystem(out origin, out Xaxis, out Yaxis, out Zaxis);

            ASGeom.Plane asPlane = new ASGeom.Plane(origin, Zaxis);
            ASGeom.Point3d newOriginPlaneProj = newOrigin.OrthoProject(asPlane);

            ASGeom.Matrix3d newCS = new ASGeom.Matrix3d();
            // With no newXAxis, the old X and Y are kept. Otherwise Y is rebuilt as Z × X. X is
            // normalised but not projected, so newXAxis is expected to be perpendicular to Z for
            // the frame to be orthonormal.
            if (newXAxis != null)
            {
                Xaxis = newXAxis.Normalize();
                Yaxis = Zaxis.CrossProduct(Xaxis).Normalize();
            }

            newCS.SetCoordSystem(newOriginPlaneProj, Xaxis, Yaxis, Zaxis);

            return newCS;
        }

        /// <summary>
        /// Copies the bolt settings of a pattern being replaced onto its replacement; geometry such
        /// as radius, counts and spacing is not copied. Nothing happens if either side is null.
        /// </summary>
        internal static void TransferBoltProperties(ScrewBoltPattern from, ScrewBoltPattern to)
        {
            if (from != null && to != null)
            {
                to.Standard = from.Standard;
                to.Grade = from.Grade;
                to.BoltAssembly = from.BoltAssembly;
                to.ScrewDiameter = from.ScrewDiameter;
                to.BindingLength = from.BindingLength;
                to.BindingLengthAddition = from.BindingLengthAddition;
                to.IsInverted = from.IsInverted;
                to.AssemblyLocation = from.AssemblyLocation;
                to.Coating = from.Coating;
                to.Material = from.Material;
                to.IgnoreMaxGap = from.IgnoreMaxGap;
                to.HoleTolerance = from.HoleTolerance;
            }
        }

        /// <summary>
        /// Creates a bolt pattern from the outline and connects it to every parent that resolves to
        /// a steel object, skipping guids that do not resolve. Returns null when parentGuids is
        /// empty, the attachments are missing, no guid resolves, or the outline is neither a single
        /// vertex of type Point nor four corners.
        /// </summary>
        internal static ScrewBoltPattern CreateBoltPattern(Document doc, CurveArray curves, Element element, HashSet<Guid> parentGuids, XYZ normal)
        {
            ScrewBoltPattern asBPattern = null;
            if (parentGuids.Count == 0)
            {
                return asBPattern;
            }
            
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            
            if (att != null)
            {
                List<FilerObject> features = new List<FilerObject>();
                foreach (var guid in parentGuids)
                {
                    FilerObject asObj = SteelModelManager.Instance.GetASObject(doc, guid);
                    if(asObj != null)
                    {
                        features.Add(asObj);
                    }
                }

                if (features.Any())
                {
                    ASGeom.Vector3d normalAS = normal.ToVector();
                    ASGeom.Polyline3d polyline = curves.ToPolyline(true);
                    ASGeom.Point3d[] vertices = polyline.Vertices;

                    if (vertices.Length == 1)
                    {
                        if (polyline.VertexInformation.Length == 1)
                        {
                            ASGeom.VertexInfo info = polyline.VertexInformation[0];
                            if (info.Type == ASGeom.VertexInfo.VertexInfoType.Point)
                            {
                                // The circle's X direction is any vector perpendicular to normal,
                                // and Y = normal × X completes a right-handed frame in the
                                // outline's plane. A new circle pattern starts with 3 bolts.
                                ASGeom.Vector3d xDir = normalAS.GetPerpVector();
                                asBPattern = new CircleScrewBoltPattern(info.Center, xDir, normalAS.CrossProduct(xDir));
                                CircleScrewBoltPattern asCircPatt = asBPattern as CircleScrewBoltPattern;
                                asCircPatt.NumberOfScrews = 3;
                                asCircPatt.Radius = info.Radius;
                            }
                        }
                    }
                    else if (vertices.Length == 4)
                    {
                        ASGeom.Vector3d v1 = vertices[0].Subtract(vertices[1]);
                        ASGeom.Vector3d v2 = vertices[0].Subtract(vertices[3]);

                        // The longer edge becomes the pattern's X direction, and the constructor
                        // gets opposite corners 0 and 2. For edges of 200 (corner 0 to 1) and 100
                        // (corner 0 to 3), X runs along the 200 edge with Dx 200 and Dy 100. With
                        // Nx = Ny = 2 this is a two-by-two grid spaced by the full edge lengths.
                        if (v1.GetLength() > v2.GetLength())
                        {
                            asBPattern = new FinitRectScrewBoltPattern(vertices[0], vertices[2], v1, normalAS.CrossProduct(v1));
                            FinitRectScrewBoltPattern asFinitPatt = asBPattern as FinitRectScrewBoltPattern;
                            asFinitPatt.Dx = v1.GetLength();
                            asFinitPatt.Dy = v2.GetLength();
                            asFinitPatt.Nx = 2;
                            asFinitPatt.Ny = 2;
                        }
                        else
                        {
                            asBPattern = new FinitRectScrewBoltPattern(vertices[0], vertices[2], v2, normalAS.CrossProduct(v2));
                            FinitRectScrewBoltPattern asFinitPatt = asBPattern as FinitRectScrewBoltPattern;
                            asFinitPatt.Dx = v2.GetLength();
                            asFinitPatt.Dy = v1.GetLength();
                            asFinitPatt.Nx = 2;
                            asFinitPatt.Ny = 2;
                        }
                    }

                    if (asBPattern != null)
                    {
                        // The pattern is written to the database before Connect and before the
                        // defaults below are set.
                        asBPattern.WriteToDb();
                        asBPattern.Connect(features.ToArray());

                        RvtExtLink att_rvtLink = att.RevitLink;

                        foreach (var obj in features)
                        {
                            ElementId id = att_rvtLink.GetRevitId(obj.Handle);
                            if (id == ElementId.InvalidElementId)
                            {
                                FilerObject independent = obj.GetIndependentDriver();
                                if (independent != null)
                                {
                                    id = att_rvtLink.GetRevitId(independent.Handle);
                                }
                            }
                        }

                        // Defaults for a freshly drawn pattern; a replacement overwrites them
                        // afterwards through TransferBoltProperties.
                        asBPattern.Standard = "14399-4";
                        asBPattern.Grade = "10.9";
                        asBPattern.BoltAssembly = "Mu2S";
                        asBPattern.ScrewDiameter = 16.0;

                        // Records the new pattern's unique id against the element.
                        SteelElementProperties.AddToElement(element, asBPattern.GetUniqueId(), true);
                    }
                }
            }

            return asBPattern;
        }

        /// <summary>
        /// Adds a hole feature to the single parent object named by parentUid, laid out by the
        /// outline. xAxis is optional; if given and usable, it fixes the arranger's X direction
        /// (see GetArranger). Returns null when the attachments are missing, parentUid is empty or
        /// does not resolve, the outline yields no arranger, or the parent is neither a Plate nor a
        /// Beam.
        /// </summary>
        internal static ConnectionHoleFeature CreateHolePattern(Document doc, CurveArray curves, Element element, Guid parentUid, XYZ normal, XYZ xAxis = null)
        {
            ConnectionHoleFeature asFetaure = null;
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            if (att != null && parentUid != Guid.Empty)
            {
                FilerObject asObj = SteelModelManager.Instance.GetASObject(doc, parentUid);
                if (asObj != null)
                {
                    ASGeom.Matrix3d matCS;
                    ASGeom.Vector3d xAxisAS = xAxis != null ? xAxis.ToVector() : null;
                    ASArrange.Arranger arr = PatternObjectsEdititingUtilities.GetArranger(curves.ToPolyline(true), out matCS, normal.ToVector(), xAxisAS);

                    if (arr != null)
                    {
                        double hEndDepth = 0.0;

                        // Hole depth follows the parent: a plate's thickness or a beam's profile
                        // height. The beam feature is bound to the beam's END_2 end.
                        if (asObj is Plate)
                        {
                            Plate asPlate = asObj as Plate;
                            asFetaure = new ConnectionHolePlate(asPlate, matCS);
                            hEndDepth = asPlate.Thickness;

                        }
                        else if (asObj is Beam)
                        {
                            Beam asBeam = asObj as Beam;
                            asFetaure = new ConnectionHoleBeam(asBeam, matCS, Beam.eEnd.END_2);
                            hEndDepth = asBeam.GetProfType().GetGeometricalData(Autodesk.AdvanceSteel.Profiles.ProfileType.eCommonData.cdfHeight);
                        }

                        if (asFetaure != null)
                        {
                            // The arranger and hole are set on the feature before it is added to
                            // the parent, and updateYourself runs last, after all of them.
                            asFetaure.Arranger = arr;
                            asFetaure.Hole = new Autodesk.AdvanceSteel.Contours.Hole(24);
                            asFetaure.Depth = hEndDepth;
                            asObj.AddFeature(asFetaure);

                            RvtExtLink att_rvtLink = att.RevitLink;
                            ElementId id = att_rvtLink.GetRevitId(asObj.Handle);
                            if (id == ElementId.InvalidElementId)
                            {
                                FilerObject independent = asObj.GetIndependentDriver();
                                if (independent != null)
                                {
                                    id = att_rvtLink.GetRevitId(independent.Handle);
                                }
                            }

                            asFetaure.updateYourself();
                        }
                    }
                }
            }

            return asFetaure;
        }

        /// <summary>
        /// Same contract as ModifyOrCreateBoltPattern, but an anchor pattern switches layout by
        /// changing ArrangerType in place. It is never replaced, so its connections and settings
        /// stay as they are.
        /// </summary>
        internal static void ModifyOrCreateAchorPattern(Document doc, CurveArray curves, Element element, HashSet<Guid> parentGuids, XYZ normal)
        {
            ExtObjectId extObjId = element.GetExtObjectId(doc);
            FilerObject obj = SteelModelManager.Instance.GetASObject(doc, extObjId);
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            if (att == null)
            {
                return;
            }
            bool shouldCreate = obj == null;
            if (shouldCreate)
            {
                PatternObjectsEdititingUtilities.CreateAchorPattern(doc, curves, element, parentGuids, normal);
                return;
            }

            ASGeom.Polyline3d polyline = curves.ToPolyline(true);
            ASGeom.Point3d[] vertices = polyline.Vertices;
            ASGeom.Vector3d newCS_X_Axis = null;

            AnchorPattern asAnchPat = obj as AnchorPattern;
            if (vertices.Length == 1)
            {
                // Turning a rectangular layout into a circle resets the count to 3; an existing
                // circle keeps its count and only gets the new radius.
                if (asAnchPat.ArrangerType != ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    asAnchPat.ArrangerType = ASArrange.Arranger.eArrangerType.CIRCLE;
                    asAnchPat.NumberOfScrews = 3;
                }

                asAnchPat.Radius = polyline.VertexInformation[0].Radius;
            }
            else if (vertices.Length == 4)
            {
                // A circle becoming a rectangle starts as a finite two-by-two grid, which also
                // passes the Nx > 1 and Ny > 1 check below.
                if (asAnchPat.ArrangerType == ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    asAnchPat.ArrangerType = ASArrange.Arranger.eArrangerType.RECT_FINIT;
                    asAnchPat.Nx = 2;
                    asAnchPat.Ny = 2;
                }

                if (asAnchPat.Nx > 1 && asAnchPat.Ny > 1)
                {
                    double pLength = 0;
                    double pWidth = 0;
                    // newCS_X_Axis is set only here. For circles and single-row rectangles it
                    // stays null, so the CS update below keeps the old axes and only recentres the
                    // pattern.
                    GetNewSizesForPattern(asAnchPat.CS, vertices, out pLength, out pWidth, out newCS_X_Axis);

                    if (asAnchPat.ArrangerType == ASArrange.Arranger.eArrangerType.RECT_FINIT)
                    {
                        asAnchPat.SetArrangerLength(pLength);
                        asAnchPat.SetArrangerHeight(pWidth);
                    }
                    else if (asAnchPat.ArrangerType == ASArrange.Arranger.eArrangerType.RECT_INFINIT)
                    {
                        // Spacing fills the outline minus the edge distances: pWidth 200, Wy 25
                        // and Ny 2 give Dy = 150.
                        asAnchPat.Dx = (pLength - 2 * asAnchPat.Wx) / (asAnchPat.Nx - 1);
                        asAnchPat.Dy = (pWidth - 2 * asAnchPat.Wy) / (asAnchPat.Ny - 1);
                    }
                    else
                    {
                        SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
                    }
                }
            }
            else
            {
                SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
            }

            //fix the CS
            asAnchPat.SetCS(GetNewCSWithOriginInTheSamePlane(asAnchPat.CS, GetCenterOfCircleOrRectanglePolyline(polyline), newCS_X_Axis));

            //Make the Revit element mark the object in changes from Advance
            SteelElementProperties sElemProps = SteelElementProperties.GetSteelElementProperties(element);
            if (sElemProps != null)
            {
                sElemProps.SetChanged(SteelElementRegenChangeType.Location);
                sElemProps.SetChanged(SteelElementRegenChangeType.Shape);
            }
        }

        /// <summary>
        /// Creates an anchor pattern attached to every parent that resolves, returning null in the
        /// same cases as CreateBoltPattern. Both layouts use the one AnchorPattern class and are
        /// told apart by ArrangerType.
        /// </summary>
        internal static AnchorPattern CreateAchorPattern(Document doc, CurveArray curves, Element element, HashSet<Guid> parentGuids, XYZ normal)
        {
            AnchorPattern asBPattern = null;
            if (parentGuids.Count == 0)
            {
                return asBPattern;
            }

            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);

            if (att != null)
            {
                List<FilerObject> features = new List<FilerObject>();
                foreach (var guid in parentGuids)
                {
                    FilerObject asObj = SteelModelManager.Instance.GetASObject(doc, guid);
                    if (asObj != null)
                    {
                        features.Add(asObj);
                    }
                }

                if (features.Any())
                {
                    ASGeom.Vector3d normalAS = normal.ToVector();
                    ASGeom.Polyline3d polyline = curves.ToPolyline(true);
                    ASGeom.Point3d[] vertices = polyline.Vertices;

                    if (vertices.Length == 1)
                    {
                        if (polyline.VertexInformation.Length == 1)
                        {
                            ASGeom.VertexInfo info = polyline.VertexInformation[0];
                            if (info.Type == ASGeom.VertexInfo.VertexInfoType.Point)
                            {
                                ASGeom.Vector3d xDir = normalAS.GetPerpVector();
                                asBPattern = new AnchorPattern(info.Center, xDir, normalAS.CrossProduct(xDir));
                                asBPattern.ArrangerType = ASArrange.Arranger.eArrangerType.CIRCLE;
                                asBPattern.Radius = info.Radius;
                                asBPattern.SetNumberOfScrews(3);
                            }
                        }
                    }
                    else if (vertices.Length == 4)
                    {
                        ASGeom.Vector3d v1 = vertices[0].Subtract(vertices[1]);
                        ASGeom.Vector3d v2 = vertices[0].Subtract(vertices[3]);

                        if (v1.GetLength() > v2.GetLength())
                        {
                            // The longer edge becomes X, as in CreateBoltPattern. The rectangle is
                            // made a finite two-by-two grid after the spacing is assigned.
                            asBPattern = new AnchorPattern(vertices[0], vertices[2], v1, normalAS.CrossProduct(v1));
                            asBPattern.Dx = v1.GetLength();
                            asBPattern.Dy = v2.GetLength();
                        }
                        else
                        {
                            asBPattern = new AnchorPattern(vertices[0], vertices[2], v2, normalAS.CrossProduct(v2));
                            asBPattern.Dx = v2.GetLength();
                            asBPattern.Dy = v1.GetLength();
                        }

                        asBPattern.ArrangerType = ASArrange.Arranger.eArrangerType.RECT_FINIT;
                        asBPattern.Nx = 2;
                        asBPattern.Ny = 2;
                    }

                    if (asBPattern != null)
                    {
                        asBPattern.WriteToDb();
                        asBPattern.Connect(features.ToArray());

                        RvtExtLink att_rvtLink = att.RevitLink;

                        foreach (var obj in features)
                        {
                            ElementId id = att_rvtLink.GetRevitId(obj.Handle);
                            if (id == ElementId.InvalidElementId)
                            {
                                FilerObject independent = obj.GetIndependentDriver();
                                if (independent != null)
                                {
                                    id = att_rvtLink.GetRevitId(independent.Handle);
                                }
                            }
                        }

                        // Defaults for a new anchor pattern, including orientation and which side
                        // it is bounded on; nothing here carries over from an earlier pattern.
                        asBPattern.OrientationType = AnchorPattern.eOrientationType.eMuS;
                        asBPattern.BoundedSide = AnchorPattern.eBoundedSide.eAbove;
                        asBPattern.Standard = "US Normal Anchors";
                        asBPattern.Grade = "10.9";
                        asBPattern.Assembly = "MuS";
                        asBPattern.ScrewDiameter = 19.05;
                        asBPattern.ScrewLength = 203.2;

                        SteelElementProperties.AddToElement(element, asBPattern.GetUniqueId(), true );
                    }
                }
            }

            return asBPattern;
        }

        /// <summary>
        /// Same contract as ModifyOrCreateAchorPattern, but the layout lives in the connector's
        /// Arranger, and only one parent guid is taken for creation.
        /// </summary>
        internal static void ModifyOrCreateShearStudPattern(Document doc, CurveArray curves, Element element, Guid parentGuid, XYZ normal)
        {
            ExtObjectId extObjId = element.GetExtObjectId(doc);
            FilerObject obj = SteelModelManager.Instance.GetASObject(doc, extObjId);
            SteelAttDocument att = SteelModelManager.Instance.GetAttachments(doc);
            if (att == null)
            {
                return;
            }
            bool shouldCreate = obj == null;
            if (shouldCreate)
            {
                PatternObjectsEdititingUtilities.CreateShearStudPattern(doc, curves, element, parentGuid, normal);
                return;
            }

            ASGeom.Polyline3d polyline = curves.ToPolyline(true);
            ASGeom.Point3d[] vertices = polyline.Vertices;
            ASGeom.Vector3d newCS_X_Axis = null;

            Connector asConn = obj as Connector;
            ASArrange.Arranger arr = asConn.Arranger;
            if (vertices.Length == 1)
            {
                if (arr.Type != ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    // Setting ArrangerType gives the connector an arranger of the new type, so
                    // Arranger is read again and the following edits go to that arranger.
                    asConn.ArrangerType = ASArrange.Arranger.eArrangerType.CIRCLE;
                    arr = asConn.Arranger;
                    arr.NumberOfElements = 3;
                }

                arr.Radius = polyline.VertexInformation[0].Radius;
            }
            else if (vertices.Length == 4)
            {
                if (arr.Type == ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    asConn.ArrangerType = ASArrange.Arranger.eArrangerType.RECT_FINIT;
                    arr = asConn.Arranger;
                    arr.Nx = 2;
                    arr.Ny = 2;
                }

                if (arr.Nx > 1 && arr.Ny > 1)
                {
                    double pLength = 0;
                    double pWidth = 0;
                    GetNewSizesForPattern(asConn.CS, vertices, out pLength, out pWidth, out newCS_X_Axis);

                    if (arr.Type == ASArrange.Arranger.eArrangerType.RECT_FINIT)
                    {
                        // A finite rectangle takes the outline size directly as Length and Width.
                        arr.Length = pLength;
                        arr.Width = pWidth;
                    }
                    else if (arr.Type == ASArrange.Arranger.eArrangerType.RECT_INFINIT)
                    {
                        arr.Dx = (pLength - 2 * arr.Wx) / (arr.Nx - 1);
                        arr.Dy = (pWidth - 2 * arr.Wy) / (arr.Ny - 1);
                    }
                    else
                    {
                        SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
                    }
                }
            }
            else
            {
                SCAssert.Assert(false, "What other type is there?", null, "Steel Connections", "");
            }

            //fix the CS
            asConn.SetCS(GetNewCSWithOriginInTheSamePlane(asConn.CS, GetCenterOfCircleOrRectanglePolyline(polyline), newCS_X_Axis));

            //Make the Revit element mark the object in changes from Advance
            SteelElementProperties sElemProps = SteelElementProperties.GetSteelElementProperties(element);
            if (sElemProps != null)
            {
                sElemProps.SetChanged(SteelElementRegenChangeType.Location);
                sElemProps.SetChanged(SteelElementRegenChangeType.Shape);
            }
        }

        /// <summary>
        /// Creates a shear-stud connector on the object named by parentGuid, with layout and CS
        /// from GetArranger. Returns null for an empty or unresolved guid, or for an outline that
        /// yields no arranger. Unlike the bolt and anchor creators, it does not look up the
        /// attachments.
        /// </summary>
        internal static Connector CreateShearStudPattern(Document doc, CurveArray curves, Element element, Guid parentGuid, XYZ normal)
        {
            Connector asConn = null;
            if (parentGuid == Guid.Empty)
            {
                return asConn;
            }

            FilerObject asObj = SteelModelManager.Instance.GetASObject(doc, parentGuid);
            if (asObj != null)
            {
                ASGeom.Matrix3d matCS = new ASGeom.Matrix3d();
                ASArrange.Arranger arr = PatternObjectsEdititingUtilities.GetArranger(curves.ToPolyline(true), out matCS, normal.ToVector());

                if (arr != null)
                {
                    // The connector is written to the database first, then given its arranger and
                    // CS, and then connected to the parent with the same CS.
                    asConn = new Connector();
                    asConn.WriteToDb();
                    asConn.Arranger = arr;
                    asConn.SetCS(matCS);
                    asConn.Connect(asObj, matCS);

                    // Defaults for a new shear-stud connector.
                    asConn.Material = "Mild Steel";

                    asConn.Standard = "Nelson S3L-Inch";
                    asConn.Diameter = 19.05;
                    asConn.Length = 101.6;

                    SteelElementProperties.AddToElement(element, asConn.GetUniqueId(), true);
                }
            }

            return asConn;
        }

        /// <summary>
        /// Tolerance below which a radius or spacing counts as zero in the GetCurveLoop overloads,
        /// so a degenerate pattern yields no outline instead of a zero-size one.
        /// </summary>
        const double DOUBLE_EPS = 1e-09;

        /// <summary>
        /// Turns an outline into an arranger plus the frame it sits in: a circle arranger of 3
        /// elements, or a two-by-two bounded rectangle arranger. matCS is always assigned. The
        /// arranger is null for a null polyline, for a single vertex whose info is not of type
        /// Point, or for a vertex count other than 1 or 4.
        /// </summary>
        internal static ASArrange.Arranger GetArranger(ASGeom.Polyline3d polyline, out ASGeom.Matrix3d matCS, ASGeom.Vector3d zAxis, ASGeom.Vector3d xAxis = null)
        {
            matCS = new ASGeom.Matrix3d();

            ASArrange.Arranger arr = null;
            if (polyline == null)
            {
                return arr;
            }

            ASGeom.Point3d[] vertices = polyline.Vertices;
            // A caller's xAxis is used only if it is perpendicular to zAxis, and for rectangles
            // only if it is also parallel to an edge; otherwise the frame is derived from the
            // outline.
            bool hasValidAxis = xAxis != null && xAxis.IsPerpendicularTo(zAxis);
            if (vertices.Length == 1)
            {
                if (polyline.VertexInformation.Length == 1)
                {
                    ASGeom.VertexInfo info = polyline.VertexInformation[0];
                    if (info.Type == ASGeom.VertexInfo.VertexInfoType.Point)
                    {
                        if (!hasValidAxis)
                        {
                            xAxis = zAxis.GetPerpVector();
                        }

                        // Origin at the circle centre, with Y = Z × X. The arranger's own 2D
                        // matrix is default-constructed, and matCS carries the position.
                        matCS.SetCoordSystem(info.Center, xAxis, zAxis.CrossProduct(xAxis), zAxis);
                        arr = new ASArrange.CircleArranger(new ASGeom.Matrix2d(), info.Radius,3);
                    }
                }
            }
            else if (vertices.Length == 4)
            {
                ASGeom.Vector3d vectLength = vertices[0].Subtract(vertices[1]);
                ASGeom.Vector3d vectWidth = vertices[0].Subtract(vertices[3]);
                // The frame origin sits at the rectangle's centre, the midpoint of the diagonal
                // from corner 2 to corner 0, as in GetCenterOfCircleOrRectanglePolyline.
                ASGeom.Vector3d diag = vertices[0].Subtract(vertices[2]);
                ASGeom.Point3d centerPos = new ASGeom.Point3d(vertices[2]);
                centerPos = centerPos.Add(diag * 0.5);

                if (hasValidAxis)
                {
                    //we always have an rectangular section
                    if (!xAxis.IsParallelTo(vectLength) && !xAxis.IsParallelTo(vectWidth))
                    {
                        hasValidAxis = false;
                    }
                    else
                    {
                        // The edge parallel to xAxis becomes the length. With edges of 200 (corner
                        // 0 to 1) and 100 (corner 0 to 3) and xAxis along the 100 edge, length is
                        // 100 and width 200.
                        double length = xAxis.IsParallelTo(vectLength) ? vectLength.GetLength() : vectWidth.GetLength();
                        double width = xAxis.IsParallelTo(vectLength) ? vectWidth.GetLength() : vectLength.GetLength();

                        arr = new ASArrange.BoundedRectArranger(length, width);
                        matCS.SetCoordSystem(centerPos, xAxis.Normalize(), zAxis.CrossProduct(xAxis).Normalize(), zAxis);
                    }
                }

                if(!hasValidAxis)
                {
                    // Fallback: the longer edge becomes X, so the same 200 by 100 outline gives
                    // length 200 along corner 0 to 1.
                    if (vectLength.GetLength() > vectWidth.GetLength())
                    {
                        arr = new ASArrange.BoundedRectArranger(vectLength.GetLength(), vectWidth.GetLength());
                        matCS.SetCoordSystem(centerPos, vectLength.Normalize(), zAxis.CrossProduct(vectLength).Normalize(), zAxis);
                    }
                    else
                    {
                        arr = new ASArrange.BoundedRectArranger(vectWidth.GetLength(), vectLength.GetLength());
                        matCS.SetCoordSystem(centerPos, vectWidth.Normalize(), zAxis.CrossProduct(vectWidth).Normalize(), zAxis);
                    }
                }

                // Every four-vertex path above assigns arr, either in the axis branch or the
                // fallback, so it is set here and starts as two by two.
                arr.Nx = 2;
                arr.Ny = 2;
            }

            return arr;
        }

        /// <summary>
        /// Rebuilds the outline of an anchor pattern, the reverse of the edit methods. A circle
        /// needs a non-zero radius. A rectangle needs Nx and Ny above 1 and non-zero spacings, and
        /// is sized as (N - 1) * spacing + 2 * edge distance, so Nx 3, Dx 120 and Wx 30 give 300.
        /// Returns null otherwise, or for a null anchor.
        /// </summary>
        internal static ASGeom.Polyline3d GetCurveLoop(AnchorPattern anchor)
        {
            ASGeom.Polyline3d polyline = null;
            if (anchor != null)
            {
                double length = 0;
                double width = 0;
                var arrType = GetArrangerType(anchor);
                bool hasValues = false;

                if (arrType == ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    length = anchor.Radius;
                    if (Math.Abs(length) > DOUBLE_EPS)
                    {
                        hasValues = true;
                    }
                }
                else
                {
                    if (anchor.Nx > 1 && anchor.Ny > 1 && Math.Abs(anchor.Dx) > DOUBLE_EPS && Math.Abs(anchor.Dy) > DOUBLE_EPS)
                    {
                        length = (anchor.Nx - 1) * anchor.Dx + 2 * anchor.Wx;
                        width = (anchor.Ny - 1) * anchor.Dy + 2 * anchor.Wy;
                        hasValues = true;
                    }
                }

                if (hasValues)
                {
                    polyline = PatternObjectsEdititingUtilities.GetPolylineFromArrangerInfo(arrType, anchor.Center, anchor.XDirection, anchor.YDirection, anchor.Normal, length, width);
                }
            }
            return polyline;
        }

        /// <summary>
        /// Bolt version of GetCurveLoop, where the class decides the branch through
        /// GetArrangerType. Only finite and infinite rectangular patterns add edge distances. Other
        /// countable classes, such as InfinitMidScrewBoltPattern, use 0, matching how
        /// ModifyOrCreateBoltPattern derives their spacing.
        /// </summary>
        internal static ASGeom.Polyline3d GetCurveLoop(BoltPattern bolt)
        {
            ASGeom.Polyline3d polyline = null;
            if (bolt != null)
            {
                double length = 0;
                double width = 0;
                bool hasValues = false;

                ASArrange.Arranger.eArrangerType arrType = GetArrangerType(bolt);
                if (arrType == ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    CircleScrewBoltPattern circBolt = bolt as CircleScrewBoltPattern;

                    if (circBolt != null)
                    {
                        length = circBolt.Radius;
                        if (Math.Abs(length) > DOUBLE_EPS)
                        {
                            hasValues = true;
                        }
                    }
                    else
                    {
                        SCAssert.Assert(false, "", null, "Steel Connections", "");
                    }
                }
                else
                {
                    CountableScrewBoltPattern asCountBolt = bolt as CountableScrewBoltPattern;
                    if (asCountBolt != null)
                    {
                        if (asCountBolt.Nx > 1 && asCountBolt.Ny > 1)
                        {
                            double boltWx = 0;
                            double boltWy = 0;
                            if (asCountBolt is FinitRectScrewBoltPattern)
                            {
                                FinitRectScrewBoltPattern asFinitBolt = asCountBolt as FinitRectScrewBoltPattern;
                                boltWx = asFinitBolt.Wx;
                                boltWy = asFinitBolt.Wy;
                            }
                            else if (asCountBolt is InfinitRectScrewBoltPattern)
                            {
                                InfinitRectScrewBoltPattern asInfinitBolt = asCountBolt as InfinitRectScrewBoltPattern;
                                boltWx = asInfinitBolt.Wx;
                                boltWy = asInfinitBolt.Wy;
                            }

                            if (Math.Abs(asCountBolt.Dx) > DOUBLE_EPS && Math.Abs(asCountBolt.Dy) > DOUBLE_EPS)
                            {
                                length = (asCountBolt.Nx - 1) * asCountBolt.Dx + 2 * boltWx;
                                width = (asCountBolt.Ny - 1) * asCountBolt.Dy + 2 * boltWy;
                                hasValues = true;
                            }
                        }
                    }
                    else
                    {
                        SCAssert.Assert(false, "", null, "Steel Connections", "");
                    }
                }

                if (hasValues)
                {
                    polyline = PatternObjectsEdititingUtilities.GetPolylineFromArrangerInfo(arrType, bolt.Center, bolt.XDirection, bolt.YDirection, bolt.Normal, length, width);
                }
            }
            return polyline;
        }


        /// <summary>
        /// Arranger version of GetCurveLoop, using the same size rules. The outline is centred on
        /// the origin of cs, which GetArranger places at the shape's centre.
        /// </summary>
        internal static ASGeom.Polyline3d GetCurveLoop(ASArrange.Arranger arr, ASGeom.Matrix3d cs)
        {
            ASGeom.Polyline3d polyline = null;
            if(arr != null && cs != null)
            {
                double length = 0;
                double width = 0;
                bool hasValues = false;

                ASArrange.Arranger.eArrangerType arrType = arr.Type;
                if (arrType == ASArrange.Arranger.eArrangerType.CIRCLE)
                {
                    length = arr.Radius;
                    if (Math.Abs(length) > DOUBLE_EPS)
                    {
                        hasValues = true;
                    }
                }
                else
                {
                    if (arr.Nx > 1 && arr.Ny > 1 && Math.Abs(arr.Dx) > DOUBLE_EPS && Math.Abs(arr.Dy) > DOUBLE_EPS)
                    {
                        length = (arr.Nx - 1) * arr.Dx + 2 * arr.Wx;
                        width = (arr.Ny - 1) * arr.Dy + 2 * arr.Wy;
                        hasValues = true;
                    }
                }

                if (hasValues)
                {
                    ASGeom.Point3d ptOrig;
                    ASGeom.Vector3d xAxis;
                    ASGeom.Vector3d yAxis;
                    ASGeom.Vector3d zAxis;

                    cs.GetCoordSystem(out ptOrig, out xAxis, out yAxis, out zAxis);
                    polyline = PatternObjectsEdititingUtilities.GetPolylineFromArrangerInfo(arrType, ptOrig, xAxis, yAxis, zAxis, length, width);
                }
            }
            return polyline;
        }


        /// <summary>
        /// Builds the closed outline of a layout centred on ptOrig. A circle is one vertex carrying
        /// radius length, centre and normal zAxis; anything else is a rectangle of length along
        /// xAxis and width along yAxis. An invalid polyline is returned as null.
        /// </summary>
        static ASGeom.Polyline3d GetPolylineFromArrangerInfo(ASArrange.Arranger.eArrangerType arrType, ASGeom.Point3d ptOrig, ASGeom.Vector3d xAxis, ASGeom.Vector3d yAxis, ASGeom.Vector3d zAxis,
            double length, double width)
        {
            ASGeom.Polyline3d polyline = null;
            if(ASArrange.Arranger.eArrangerType.CIRCLE == arrType)
            {
                ASGeom.Point3d[] pts = new ASGeom.Point3d[1];
                pts[0] = ptOrig;

                ASGeom.VertexInfo[] vertInf = new ASGeom.VertexInfo[1];
                vertInf[0] = new ASGeom.VertexInfo(length, ptOrig, zAxis);

                polyline = new ASGeom.Polyline3d(pts, vertInf, true, true);
            }
            else
            {
                // Each corner copies the centre and adds half the length along xAxis and half the
                // width along yAxis, with the signs (-,-), (+,-), (+,+), (-,+). So corner 0 to 1
                // spans the length and corner 0 to 3 the width, the same edges GetArranger and
                // GetNewSizesForPattern read.
                ASGeom.Point3d[] pts = new ASGeom.Point3d[4];
                pts[0] = new ASGeom.Point3d(ptOrig);
                pts[0].Add(-length / 2 * xAxis);
                pts[0].Add(-width / 2 * yAxis);

                pts[1] = new ASGeom.Point3d(ptOrig);
                pts[1].Add(length / 2 * xAxis);
                pts[1].Add(-width / 2 * yAxis);
                
                pts[2] = new ASGeom.Point3d(ptOrig);
                pts[2].Add(length / 2 * xAxis);
                pts[2].Add(width / 2 * yAxis);

                pts[3] = new ASGeom.Point3d(ptOrig);
                pts[3].Add(-length / 2 * xAxis);
                pts[3].Add(width / 2 * yAxis);

                polyline = ASGeom.Polyline3d.CreateFromVerticesAndBulges(pts, null, zAxis, true);
            }

            if (polyline.IsValid)
            {
                return polyline;
            }

            return null;
        }

        /// <summary>
        /// Maps a steel object to a layout type. Bolt pattern classes map by class: finite and
        /// infinite rectangular both to RECT_FINIT, InfinitMid to RECT_INFINIT, circle to CIRCLE.
        /// Hole features, connectors and anchors report their arranger's type, and null or any
        /// other object gives INVALID_ARRANGER. Callers in this file test only CIRCLE versus the
        /// rest.
        /// </summary>
        internal static ASArrange.Arranger.eArrangerType GetArrangerType(FilerObject fo)
        {
            ASArrange.Arranger.eArrangerType retVal = ASArrange.Arranger.eArrangerType.INVALID_ARRANGER;

            if (null != fo)
            {
                if (fo is FinitRectScrewBoltPattern ||
                    fo is InfinitRectScrewBoltPattern)
                {
                    retVal = ASArrange.Arranger.eArrangerType.RECT_FINIT;
                }
                else if (fo is InfinitMidScrewBoltPattern)
                {
                    retVal = ASArrange.Arranger.eArrangerType.RECT_INFINIT;
                }
                else if (fo is CircleScrewBoltPattern)
                {
                    retVal = ASArrange.Arranger.eArrangerType.CIRCLE;
                }
                else if (fo is ConnectionHoleFeature)
                {
                    ConnectionHoleFeature ch = fo as ConnectionHoleFeature;
                    retVal = ch.Arranger.Type;
                }
                else if (fo is Connector)
                {
                    Connector conn = fo as Connector;
                    retVal = conn.Arranger.Type;
                }
                else if (fo is AnchorPattern)
                {
                    AnchorPattern anch = fo as AnchorPattern;
                    retVal = anch.ArrangerType;
                }
            }

            return retVal;
        }
    }
}
