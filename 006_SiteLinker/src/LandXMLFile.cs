/*
 * Reads a LandXML document into site surfaces. Load opens the XML and checks that it has a LandXML
 * element. Parse then collects composite surface names, reads each Surface element through
 * ParseSurface, merges surfaces that share a GUID description, renames repeated names, and finally
 * reads units and the coordinate system. ParseSurface drops a surface it cannot read and logs a
 * warning, so one bad surface does not stop the rest; Load aborts only on unreadable XML or when
 * no surface is left. Load sets m_xmlDoc and m_CompositeSurfaces, and both must exist before Parse
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Autodesk.Revit.DB;

namespace SiteLinker
{
    public class LandXMLFile : SiteFile
    {
        private XmlDocument m_xmlDoc;
        /// <summary>
        /// Receives surfaces whose names appear under SurfVolume; these are kept out of Surfaces.
        /// </summary>
        private List<SiteSurface> m_CompositeSurfaces;

        public LandXMLFile(string fullPath) : base (fullPath)
        {
        }

        public override void Load()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                doc.XmlResolver = null;
                doc.Load(FullPath);

                XmlNodeList xmlNodeList = doc.GetElementsByTagName("LandXML");
                if (xmlNodeList.Count < 1)
                {
                    throw new Exception("Not a LandXML file.");
                }

                // Both fields must be set before Parse, which reads m_xmlDoc and adds to
                // m_CompositeSurfaces.
                m_xmlDoc = doc;
                m_CompositeSurfaces = new List<SiteSurface>();
                Parse();
                GetSize();
            }
            catch (PathTooLongException e)
            {
                // This clause must stay ahead of the general one, which would otherwise catch the
                // path error and report it as invalid XML.
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.PathTooLong, e.Message);
                throw new AbortSiteLinkException(e.Message);
            }
            catch (Exception e)
            {
                // Any other failure is reported as invalid XML, including the
                // AbortSiteLinkException from the root check or from Parse when no Surface element
                // exists.
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.InvalidXML, e.Message);
                throw new AbortSiteLinkException(e.Message);
            }
            // This check sits outside the try, so an empty result is reported as no valid surface
            // rather than invalid XML. That happens when every surface failed in ParseSurface or
            // was composite.
            if (Surfaces.Count == 0)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface, null);
                throw new AbortSiteLinkException("No valid surface in file.");
            }
        }

        /// <summary>
        /// Gives repeated surface names a "(n)" suffix and skips any suffixed name that another
        /// surface already uses. Example: names A, A, A(1) give map keys A and A(1). The second A
        /// tries A(1), finds it taken, and takes A(2); the first A and A(1) are unchanged.
        /// </summary>
        private void RenameDuplicatedNames()
        {
            Dictionary<string, int> nameToNumMap = new Dictionary<string, int>();
            Dictionary<string, SiteSurface> nameToSurfaceMap = new Dictionary<string, SiteSurface>();

            // Get SiteLinks and map the names to surface
            foreach (SiteSurface curSurface in Surfaces)
            {
                // The map is built from the names before any renaming, so only original names
                // count as collisions.
                nameToSurfaceMap[curSurface.Name] = curSurface;
            }

            foreach (SiteSurface curSurface in Surfaces)
            {
                // Never see the name before, add it to the map.
                if (!nameToNumMap.ContainsKey(curSurface.Name))
                {
                    nameToNumMap[curSurface.Name] = 1;
                }
                else
                {
                    int num;
                    string modifiedName;
                    // 'until' the new name doesn't collide with other imported link name.
                    do 
                    {
                        // Post-increment uses the current count and then advances it, so the next
                        // duplicate of this name starts one higher.
                        num = nameToNumMap[curSurface.Name]++;
                        modifiedName = string.Format("{0}({1})",curSurface.Name, num);
                    }
                    while (nameToSurfaceMap.ContainsKey(modifiedName)); 
               
                    curSurface.Name = modifiedName;
                }
            }
        }

        /// <summary>
        /// Exactly one Units element with exactly one child is required. Any other layout, or a
        /// missing linearUnit attribute, throws into the catch, which sets Foot. An unrecognized
        /// value leaves LinearUnit as it was, and HasValidUnits becomes true only on success.
        /// </summary>
        private void ParseUnits()
        {
            try
            {
                XmlNodeList xmlNodeList = m_xmlDoc.GetElementsByTagName("Units");
                if (xmlNodeList.Count != 1 || xmlNodeList[0].ChildNodes.Count != 1)
                {
                    throw new AbortSiteLinkException("Has more than one unit.");
                }

                // Parse valid units
                XmlNode node = xmlNodeList[0].FirstChild;

                // Check if it's metric
                if (string.Compare(node.Name, "Metric", true) == 0)
                {
                    // Only a child named Metric (in any case) changes DisplayUnit; any other name
                    // leaves it as it was.
                    Units.DisplayUnit = DisplayUnit.METRIC;
                }

                // Parse linear unit
                XmlNode linearUnitAttribute = node.Attributes["linearUnit"];
                LinearUnit linearUnit = LinearUnit.Foot;
                // Values containing a digit are rejected because Enum.TryParse also accepts
                // numeric strings, which would map a value such as "3" to a member by number.
                Regex digitRegex = new Regex("\\d");
                if (!digitRegex.IsMatch(linearUnitAttribute.Value) 
                    && Enum.TryParse(linearUnitAttribute.Value, true, out linearUnit))
                {
                    Units.LinearUnit = linearUnit;
                    HasValidUnits = true;
                }
            }
            catch (Exception)
            {
                // Set to default
                Units.LinearUnit = LinearUnit.Foot;
            }
        }

        /// <summary>
        /// Returns the parsed surface, or null when any part of it fails. The failure is journaled
        /// and, if the surface was already created, its name is added as a read warning.
        /// </summary>
        private SiteSurface ParseSurface(XmlNode surfaceNode)
        {
            SiteSurface currentSurface = null;
            try
            {
                // A missing name gives null here, and the SiteSurface constructor replaces it with
                // a placeholder; a missing desc becomes an empty description.
                currentSurface = new SiteSurface(surfaceNode.Attributes
                    .GetNamedItem("name")?.Value.ToString());
                currentSurface.Description = surfaceNode.Attributes
                    .GetNamedItem("desc")?.Value.ToString();
                if (surfaceNode.ChildNodes.Count == 0 || surfaceNode.ChildNodes == null)
                {
                    throw new AbortSiteLinkException("No surface found.");
                }

                // Parse boundaries
                XmlNode boundaries = surfaceNode["SourceData"]?["Boundaries"];
                if (boundaries != null)
                {
                    List<SiteBoundary> siteBoundaries = new List<SiteBoundary>();
                    foreach (XmlNode dataNode in boundaries.ChildNodes)
                    {
                        if (string.Compare(dataNode.Name, "Boundary", true) == 0)
                        {
                            // Parse boundary type and edge trim
                            XmlNode bndTypeAttr = dataNode.Attributes.GetNamedItem("bndType");
                            // Type names are matched case-sensitively; anything but "outer" or
                            // "void", or a missing attribute, gives BoundaryType.Unknown.
                            string bndType = bndTypeAttr == null ? string.Empty : bndTypeAttr.Value; 
                            BoundaryType boundaryType = BoundaryType.Unknown;
                            bool hasOuter = false;
                            switch (bndType)
                            {
                                case "outer":
                                    boundaryType = BoundaryType.Outer;
                                    if (hasOuter)
                                    {
                                        throw new AbortSiteLinkException("Found more than one outer boundaries.");
                                    }

                                    hasOuter = true;
                                    break;
                                case "void":
                                    boundaryType = BoundaryType.Void;
                                    break;
                            }
                            XmlNode edgeTrimAttribute = dataNode.Attributes.GetNamedItem("edgeTrim");
                            // bool.Parse accepts only true or false in any case, so a value such
                            // as "1" throws and the whole surface is dropped.
                            bool edgetrim = (edgeTrimAttribute == null) ? false : bool.Parse(edgeTrimAttribute.Value);
                            SiteBoundary boundary = new SiteBoundary(boundaryType, edgetrim);

                            // Parse boundary points
                            Regex pntListRegex = new Regex(@"PntList(?<step>[23])D", RegexOptions.IgnoreCase);
                            foreach (XmlNode pointList in dataNode.ChildNodes)
                            {
                                int step = 0;
                                if (int.TryParse(pntListRegex.Match(pointList.Name).Groups["step"].Value, out step))
                                {
                                    IList<XYZ> temp;
                                    if (!pointList.InnerText.TryParseSSV(step, out temp))
                                    {
                                        throw new AbortSiteLinkException(string.Format("Invalid {0}D boundary point count.", step));
                                    }
                                    // Several point lists in one boundary are appended in document
                                    // order.
                                    boundary.PointList.AddRange(temp);
                                }
                            }
                            siteBoundaries.Add(boundary);
                        }
                    }
                    currentSurface.Boundaries = siteBoundaries;
                }

                XmlNode definationNode = surfaceNode["Definition"];

                // Parse points
                XmlNode pnts = definationNode["Pnts"];
                // The Pnts element is required. A missing Definition element ends in a null
                // reference, which the catch below turns into a dropped surface.
                if (pnts == null)
                {
                    throw new AbortSiteLinkException("Less than 3 points.");
                }

                // Maps each point's file id to its zero-based position in Points, because faces
                // name points by id. Example: ids 10, 20, 30 map to 0, 1, 2, so a face "10 30 20"
                // becomes SiteFace(0, 2, 1).
                Dictionary<int, int> vertexIndices = new Dictionary<int, int>();
                foreach (XmlNode dataNode in pnts.ChildNodes)
                {
                    int id = 0;
                    // A point without an id attribute throws a null reference here, which also
                    // drops the surface.
                    if (!int.TryParse(dataNode.Attributes.GetNamedItem("id").Value, out id))
                    {
                        throw new AbortSiteLinkException("Invalid id for point.");
                    }

                    try
                    {
                        // Dictionary.Add throws on a repeated key, and that exception becomes the
                        // duplicate-id message.
                        vertexIndices.Add(id, vertexIndices.Count);
                    }
                    catch
                    {
                        throw new AbortSiteLinkException("Duplicate point id.");
                    }

                    XYZ vertext;
                    if (!dataNode.InnerText.TryParseSSV(out vertext))
                    {
                        throw new AbortSiteLinkException("Surface contains invalid point.");
                    }

                    currentSurface.Points.Add(vertext);
                }
                // Fewer than three points cannot form a triangle, so such a surface is rejected.
                if (currentSurface.Points.Count < 3)
                {
                    throw new AbortSiteLinkException("Less than 3 points.");
                }

                // Parse faces
                pnts = definationNode["Faces"];
                // A surface with points but no faces is still kept; the file-level flag records
                // that at least one such surface was read.
                if (pnts == null || pnts.ChildNodes.Count == 0 || pnts.ChildNodes == null)
                {
                    HasPointsOnlySurfaces = true;
                }
                else
                {
                    foreach (XmlNode dataNode in pnts.ChildNodes)
                    {
                        // Only the first three ids are used; fewer ids or a non-integer id throws
                        // and drops the surface.
                        string[] idStrings = dataNode.InnerText.CleanAndSplitSpace();
                        int vertex1 = int.Parse(idStrings[0]);
                        int vertex2 = int.Parse(idStrings[1]);
                        int vertex3 = int.Parse(idStrings[2]);

                        SiteFace face;
                        try
                        {
                            // An id not listed in Pnts raises KeyNotFoundException, which is
                            // reported as a face with no matching point.
                            face = new SiteFace(vertexIndices[vertex1], vertexIndices[vertex2],
                                vertexIndices[vertex3]);
                        }
                        catch
                        {
                            throw new AbortSiteLinkException("No corresponding point for face.");
                        }

                        // Parse invisible
                        XmlNode invisible = dataNode.Attributes.GetNamedItem("i");
                        // Only an i attribute of exactly "1" marks the face invisible; any other
                        // value leaves it visible.
                        if (invisible != null && string.Compare(invisible.Value, "1", true) == 0)
                        {
                            face.Invisible = true;
                        }

                        // Add face
                        currentSurface.Faces.Add(face);
                    }
                }
            }
            catch (Exception e)
            {
                // Both branches end with null, so Parse skips the surface. Without a created
                // surface there is no name for the warning, so only the journal gets the message.
                if (currentSurface != null)
                {
                    ErrorHandlingUtils.GetInstance().AddReadLandXMLWarning(currentSurface.Name);
                    ErrorHandlingUtils.GetInstance().WriteToJournal(string.Format("{0}: {1}",
                        surfaceNode.Name, e.Message));
                    return null;
                }
                else
                {
                    ErrorHandlingUtils.GetInstance().WriteToJournal(e.Message);
                }
            }
            return currentSurface;
        }

        /// <summary>
        /// Reads the single CoordinateSystem element. Zero or several such elements, or a missing
        /// attribute, only writes the error to the journal, and loading continues.
        /// </summary>
        private void ParseCoordinateSystem()
        {
            try
            {
                XmlNodeList cSList = m_xmlDoc.GetElementsByTagName("CoordinateSystem");
                if (cSList.Count != 1)
                {
                    throw new AbortSiteLinkException("File contains no or more than one Coordinate System.");
                }

                XmlNode cSNode = cSList[0];
                CoordinateSystem = cSNode.Attributes["ogcWktCode"].Value;
                CoordinateSysName = cSNode.Attributes["horizontalCoordinateSystemName"].Value;
                // Concatenating the two strings makes HasValidCS true when either one is
                // non-blank.
                HasValidCS =  !string.IsNullOrWhiteSpace(CoordinateSystem + CoordinateSysName);

                // Parse to-master transformation
                if (cSNode["FieldNote"] == null)
                {
                    // Without a FieldNote there is no reference point and no transformation to
                    // read.
                    HasRefPoint = false;
                    return;
                }

                HasRefPoint = true;
                string fieldNoteString = cSNode["FieldNote"].InnerText;
                GetTransformation(fieldNoteString);
            }
            catch (Exception e)
            {
                ErrorHandlingUtils.GetInstance().WriteToJournal(e.Message);
            }
        }

        /// <summary>
        /// Names listed under SurfVolume are gathered first so that matching surfaces can be routed
        /// away from Surfaces as they are parsed.
        /// </summary>
        private void Parse()
        {
            // Parse composite surface names.
            List<string> compositeSurfaceNames = new List<string>();
            XmlNodeList surVolumes = m_xmlDoc.GetElementsByTagName("SurfVolumes");
            foreach (XmlNode dataNode in surVolumes)
            {
                foreach (XmlNode surVolume in dataNode.ChildNodes)
                {
                    // Child names are compared case-insensitively here, while GetElementsByTagName
                    // matches SurfVolumes and Surface exactly.
                    if (string.Compare(surVolume.Name, "SurfVolume", true) == 0)
                    {
                        XmlNode surfaceRef = surVolume.Attributes.GetNamedItem("name");
                        if (surfaceRef != null)
                        {
                            compositeSurfaceNames.Add(surfaceRef.Value);
                        }
                    }
                }
            }

            XmlNodeList surfaces = m_xmlDoc.GetElementsByTagName("Surface");
            if (surfaces == null || surfaces.Count == 0)
            {
                // The exception reaches Load's general handler, so a file without Surface elements
                // is reported as invalid XML.
                throw new AbortSiteLinkException("No surface in the file.");
            }

            // Parse surfaces.
            foreach (XmlNode dataNode in surfaces)
            {
                SiteSurface curSurface = ParseSurface(dataNode);
                if (curSurface == null)
                {
                    continue;
                }

                // Composite surface
                if (compositeSurfaceNames.Contains(curSurface.Name))
                {
                    m_CompositeSurfaces.Add(curSurface);
                    continue;
                }

                // Check duplicate surface
                Guid guid = Guid.Empty;
                // Only a description that parses as a GUID is used to detect repeated surfaces;
                // any other description adds the surface as it is.
                bool isGuid = Guid.TryParse(curSurface.Description, out guid);
                if (!isGuid)
                {
                    Surfaces.Add(curSurface);
                }
                else
                {
                    IEnumerable<SiteSurface> dupSurfaces = Surfaces.Where(surface => (surface.Description == curSurface.Description)
                                                          && (curSurface.Description != string.Empty));
                    if ((dupSurfaces == null) || (dupSurfaces.Count() == 0))
                    {
                        Surfaces.Add(curSurface);
                    }
                    else
                    {
                        // The points and faces are added to the first surface with that GUID,
                        // the faces' indices moved past its own points; the repeated surface
                        // itself is not kept.
                        SiteSurface original = dupSurfaces.ElementAt(0);
                        // Example: if the first surface has 4 points, a repeated surface's face
                        // (0, 1, 2) becomes (4, 5, 6) and points at the appended copies. The
                        // repeat's boundaries are not carried over.
                        int offset = original.Points.Count;
                        original.Points.AddRange(curSurface.Points);
                        foreach (SiteFace face in curSurface.Faces)
                        {
                            face.Indices = face.Indices.Select(index => index + offset).ToList();
                            original.Faces.Add(face);
                        }
                    }
                }
            }

            // Renaming runs only after all surfaces are collected, so it sees every name. Units
            // and the coordinate system are read last and do not change the points already stored.
            RenameDuplicatedNames();
            ParseUnits();
            ParseCoordinateSystem();
        }
    }
}
