/*
 * Registers a Revit add-in that binds its own handlers to the command looked up as
 * ID_FILE_TOPOSURFACE_CONVERT_TO_LINK; running it lets the user pick site elements in a dialog,
 * choose a save path, and write the chosen surfaces to a LandXML 1.2 file. OnStartup attaches the
 * executed and canExecute handlers and registers a warning failure definition. executed sets up
 * the ErrorHandlingUtils singleton, calls ProcessConversion, and tears the singleton down in
 * finally. ProcessConversion hands the dialog's selection and the chosen path to
 * ExportSiteElementsToLandXML, which expands the selection through GetSiteElements, recursing into
 * linked documents, and turns each mesh into points and faces via GetPointsAndTrianglesForMesh.
 */
namespace SiteLinker
{
    using System;
    using System.Windows.Forms;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Events;
    using Autodesk.DesktopConnector.API;
    using System.Collections.Generic;
    using System.Xml;
    using System.Text;
    using System.Linq;

    /// <summary>
    /// Manual mode means Revit opens no transaction around this code; ProcessConversion manages its
    /// own TransactionGroup.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SiteExportApp : IExternalApplication
    {
        /// <summary>
        /// Holds the ids reported as deleted by the latest DocumentChanged event seen by
        /// DummyDelete; each event replaces the previous collection instead of adding to it.
        /// </summary>
        private ICollection<ElementId> m_dependedElements;
        /// <summary>
        /// Id of the warning failure definition registered in OnStartup; it is built from a fixed
        /// Guid, so every startup produces the same id.
        /// </summary>
        private Autodesk.Revit.DB.FailureDefinitionId m_dependedElemBeDeleteWarning;

        // implements IExternalApplication.OnShutdown from IExternalApplication
        public Autodesk.Revit.UI.Result OnShutdown(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // Returns success without removing the command binding or the handlers added in
            // OnStartup.
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        // implements IExternalApplication.OnStartup from IExternalApplication
        public Autodesk.Revit.UI.Result OnStartup(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // A null result means Revit has no command with this id, and startup then fails before
            // any binding is attempted.
            RevitCommandId commandId = RevitCommandId.LookupCommandId("ID_FILE_TOPOSURFACE_CONVERT_TO_LINK");
            if (commandId == null)
                return Autodesk.Revit.UI.Result.Failed;

            // The binding routes the looked-up command to this add-in's handlers; a null binding
            // also fails startup.
            AddInCommandBinding addInCBinding = application.CreateAddInCommandBinding(commandId);
            if (addInCBinding == null)
                return Autodesk.Revit.UI.Result.Failed;

            // executed runs when the user invokes the command, and canExecute decides whether the
            // command is enabled.
            addInCBinding.Executed += new EventHandler<Autodesk.Revit.UI.Events.ExecutedEventArgs>(executed);
            addInCBinding.CanExecute += new EventHandler<Autodesk.Revit.UI.Events.CanExecuteEventArgs>(canExecute);
            Guid guid = new Guid("538B3510-77CB-45CF-8AB3-DF267477BFB4");
            this.m_dependedElemBeDeleteWarning = new Autodesk.Revit.DB.FailureDefinitionId(guid);
            // Registers a warning-severity failure definition whose message is the
            // DeleteDependentElement resource string; a null result fails startup.
            FailureDefinition deleteWarning = FailureDefinition.CreateFailureDefinition(m_dependedElemBeDeleteWarning, FailureSeverity.Warning, SiteLinkerResources.DeleteDependentElement);
            if (deleteWarning == null)
                return Autodesk.Revit.UI.Result.Failed;

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// ErrorHandlingUtils is initialized first because the catch blocks and the warning display
        /// below all use its instance. DesktopConnector ApiException and
        /// DesktopConnectorRootException are reported as DCError, and anything else as Unknown.
        /// UnInit in finally releases the instance whether ProcessConversion returns normally or
        /// throws.
        /// </summary>
        public void executed(object sender, ExecutedEventArgs e)
        {
            try
            {
                Autodesk.Revit.DB.Document doc = e.ActiveDocument;
                ErrorHandlingUtils.Init(doc.Application, false);
                ProcessConversion(doc);
                // Warnings collected during the conversion are shown only when ProcessConversion
                // returns normally; an exception skips this call.
                ErrorHandlingUtils.GetInstance().ShowReadLandXMLWarings();
            }
            catch (Autodesk.DesktopConnector.API.ApiException ex1)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.DCError, ex1.Message);
            }
            catch (DesktopConnectorRootException ex2)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.DCError, ex2.Message);
            }
            catch (Exception ex)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.Unknown, ex.Message);
            }
            finally
            {
                ErrorHandlingUtils.UnInit();
            }
        }

        /// <summary>
        /// The command is enabled only while a document is active, because executed reads
        /// doc.Application from e.ActiveDocument.
        /// </summary>
        private void canExecute(object sender, CanExecuteEventArgs e)
        {
            if (e.ActiveDocument != null)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// The transaction group, named from the CreatePreview resource, is open while
        /// SiteConvertDlg is shown and is rolled back on both cancel and confirm, so changes made
        /// inside it while the dialog is open do not remain in the document. Then DummyDelete is
        /// subscribed, a save path is requested, and the dialog's selected elements are exported.
        /// </summary>
        private void ProcessConversion(Document doc)
        {
            TransactionGroup tGroup = new TransactionGroup(doc, SiteLinkerResources.CreatePreview);
            tGroup.Start();
            SiteConvertDlg convertDlg = new SiteConvertDlg(doc);
            // A cancelled dialog rolls back the group that was started above before returning.
            if (convertDlg.ShowDialog() == false)
            {
                tGroup.RollBack();
                return;
            }
            // The confirmed path rolls back too; the dialog's result is read afterwards from
            // mselectedItems.
            tGroup.RollBack();

            // From here on, each DocumentChanged event in the application overwrites
            // m_dependedElements with that event's deleted ids.
            doc.Application.DocumentChanged +=
                               new EventHandler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs>(DummyDelete);
            List<Autodesk.Revit.DB.Element> selectedElements = convertDlg.mselectedItems;
            // The filter text comes from the SaveDialogFilter resource; any result other than
            // Confirmed, such as cancel, ends the conversion without writing a file.
            FileSaveDialog fileDialog = new FileSaveDialog(SiteLinkerResources.SaveDialogFilter);
            if (fileDialog.Show() != Autodesk.Revit.UI.ItemSelectionDialogResult.Confirmed)
                return;

            // Turns the selected model path into a plain file-system path string for
            // XmlTextWriter.
            string strLandXMLFileName = ModelPathUtils.ConvertModelPathToUserVisiblePath(fileDialog.GetSelectedModelPath());

            // Returns without creating a file when the selection yields no topography surfaces or
            // direct shapes.
            ExportSiteElementsToLandXML(doc, selectedElements, strLandXMLFileName);
            SiteInsertOptions siteOption = new SiteInsertOptions();
            siteOption.OriginalDocument = doc;
            siteOption.FilePath = strLandXMLFileName;
        }

        /// <summary>
        /// Get site elements in the currrent document
        /// </summary>
        /// <returns></returns>
        public static List<Autodesk.Revit.DB.Element> GetSiteElementInCurrentDoc(Autodesk.Revit.DB.Document doc)
        {
            // The collector is filtered only by the OST_Site category, so both element instances
            // and element types in that category are returned.
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementCategoryFilter siteFilter = new ElementCategoryFilter(BuiltInCategory.OST_Site);
            List<Autodesk.Revit.DB.Element> allSiteElements =
                      collector.WherePasses(siteFilter).Cast<Element>().ToList();
            return allSiteElements;
        }

        /// <summary>
        /// Remove dependent elements event handler
        /// </summary>
        private void DummyDelete(object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs e)
        {
            m_dependedElements = e.GetDeletedElementIds();
        }

        /// <summary>
        /// Writes one LandXML document: the root with namespace, schema location, date and time,
        /// then Units, Application, and a Surfaces element holding one Surface per mesh found in
        /// each site element's geometry. Null or empty arguments, or a selection from which
        /// GetSiteElements finds nothing, return before the file is opened, so no file is then
        /// created or overwritten.
        /// </summary>
        public void ExportSiteElementsToLandXML(Document doc, List<Element> selectedElements, string strLandXMLFileName)
        {
            if (doc == null || selectedElements == null || selectedElements.Count <= 0 || strLandXMLFileName == null || strLandXMLFileName == String.Empty)
                return;
            //get all the surfaces
            List<Autodesk.Revit.DB.Element> allSurfaces = GetSiteElements(selectedElements);
            if (allSurfaces == null || allSurfaces.Count <= 0)
                return;

            // XmlTextWriter creates or overwrites the file at this path with UTF-8 encoding; the
            // using block disposes it even if writing throws.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(strLandXMLFileName, Encoding.UTF8))
            {
                xmlWriter.Formatting = Formatting.Indented;
                // Write XML document header
                xmlWriter.WriteStartDocument(false);

                xmlWriter.WriteStartElement("LandXML"); // Start Main node
                xmlWriter.WriteAttributeString("xmlns", "http://www.landxml.org/schema/LandXML-1.2");
                xmlWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlWriter.WriteAttributeString("xsi:schemaLocation", "http://www.landxml.org/schema/LandXML-1.2 http://www.landxml.org/schema/LandXML-1.2/LandXML-1.2.xsd");

                // Date is zero-padded as year-month-day from separate DateTime.Now reads; year 7,
                // month 3, day 9 gives 0007-03-09.
                string strDate = String.Concat(DateTime.Now.Year.ToString("0000"), @"-",
                                               DateTime.Now.Month.ToString("00"), @"-", DateTime.Now.Day.ToString("00"));
                xmlWriter.WriteAttributeString("date", strDate);
                // Time is 24-hour hours:minutes:seconds, zero-padded; 14, 5, 30 gives 14:05:30.
                string strTime = String.Concat(DateTime.Now.Hour.ToString("00"), @":",
                                               DateTime.Now.Minute.ToString("00"), @":", DateTime.Now.Second.ToString("00"));
                xmlWriter.WriteAttributeString("time", strTime);

                xmlWriter.WriteAttributeString("version", "1.2");
                xmlWriter.WriteAttributeString("language", "English");
                xmlWriter.WriteAttributeString("readOnly", "false");

                // These imperial names are defaults; each one stays unless the matching branch
                // below replaces it, so any length unit not listed keeps foot.
                string strAreaUnit = "squareFoot";
                string strLinearUnit = "foot";
                string strVolumeUnit = "cubicFeet";
                string strTemperatureUnit = "fahrenheit";
                string strPressureUnit = "inHG";

                string strUnitsType = "Imperial";

                // DisplayUnitSystem decides only the Units child name and the pressure and
                // temperature names; length, area and volume come from the format options below,
                // so a metric document whose length format is feet still reports foot.
                if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
                {
                    strUnitsType = "Imperial";
                    strPressureUnit = "inHG";
                    strTemperatureUnit = "fahrenheit";
                }
                else
                {
                    strUnitsType = "Metric";
                    strPressureUnit = "mmHG";
                    strTemperatureUnit = "celsius";
                }

                // Maps the document's length display unit to a LandXML linear unit name;
                // fractional and mixed forms fall back to their base unit, so FeetFractionalInches
                // gives foot and MetersCentimeters gives meter.
                ForgeTypeId internalUnit = doc.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
                if (internalUnit == UnitTypeId.Feet)
                {
                    strLinearUnit = "foot";
                }
                else if (internalUnit == UnitTypeId.FeetFractionalInches)
                {
                    strLinearUnit = "foot";
                }
                else if (internalUnit == UnitTypeId.Inches)
                {
                    strLinearUnit = "inch";
                }
                else if (internalUnit == UnitTypeId.FractionalInches)
                {
                    strLinearUnit = "inch";
                }
                else if (internalUnit == UnitTypeId.Meters)
                {
                    strLinearUnit = "meter";
                }
                else if (internalUnit == UnitTypeId.Centimeters)
                {
                    strLinearUnit = "centimeter";
                }
                else if (internalUnit == UnitTypeId.Millimeters)
                {
                    strLinearUnit = "millimeter";
                }
                else if (internalUnit == UnitTypeId.MetersCentimeters)
                {
                    strLinearUnit = "meter";
                }

                // Area display unit is mapped the same way; any unit not listed keeps squareFoot.
                ForgeTypeId internalAreaUnit = doc.GetUnits().GetFormatOptions(SpecTypeId.Area).GetUnitTypeId();
                if (internalAreaUnit == UnitTypeId.SquareFeet)
                {
                    strAreaUnit = "squareFoot";
                }
                else if (internalAreaUnit == UnitTypeId.SquareInches)
                {
                    strAreaUnit = "squareInch";
                }
                else if (internalAreaUnit == UnitTypeId.SquareMeters)
                {
                    strAreaUnit = "squareMeter";
                }
                else if (internalAreaUnit == UnitTypeId.SquareCentimeters)
                {
                    strAreaUnit = "squareCentimeter";
                }
                else if (internalAreaUnit == UnitTypeId.SquareMillimeters)
                {
                    strAreaUnit = "squareMillimeter";
                }
                else if (internalAreaUnit == UnitTypeId.Acres)
                {
                    strAreaUnit = "acre";
                }
                else if (internalAreaUnit == UnitTypeId.Hectares)
                {
                    strAreaUnit = "hectare";
                }

                // Volume display unit is mapped the same way; any unit not listed keeps cubicFeet.
                ForgeTypeId internalVolumeUnit = doc.GetUnits().GetFormatOptions(SpecTypeId.Volume).GetUnitTypeId();
                if (internalVolumeUnit == UnitTypeId.CubicYards)
                {
                    strVolumeUnit = "cubicYard";
                }
                else if (internalVolumeUnit == UnitTypeId.CubicFeet)
                {
                    strVolumeUnit = "cubicFeet";
                }
                else if (internalVolumeUnit == UnitTypeId.CubicInches)
                {
                    strVolumeUnit = "cubicInch";
                }
                else if (internalVolumeUnit == UnitTypeId.CubicMeters)
                {
                    strVolumeUnit = "cubicMeter";
                }
                else if (internalVolumeUnit == UnitTypeId.CubicCentimeters)
                {
                    strVolumeUnit = "cubicMeter";
                }
                else if (internalVolumeUnit == UnitTypeId.CubicMillimeters)
                {
                    strVolumeUnit = "cubicMeter";
                }
                else if (internalVolumeUnit == UnitTypeId.Liters)
                {
                    strVolumeUnit = "liter";
                }
                else if (internalVolumeUnit == UnitTypeId.UsGallons)
                {
                    strVolumeUnit = "liter";
                }

                // Units gets a single child named Imperial or Metric carrying the five unit
                // attributes; the two WriteEndElement calls close that child and then Units.
                xmlWriter.WriteStartElement("Units");
                xmlWriter.WriteStartElement(strUnitsType);
                xmlWriter.WriteStartAttribute("areaUnit");
                xmlWriter.WriteString(strAreaUnit);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("linearUnit");
                xmlWriter.WriteString(strLinearUnit);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("volumeUnit");
                xmlWriter.WriteString(strVolumeUnit);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("temperatureUnit");
                xmlWriter.WriteString(strTemperatureUnit);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("pressureUnit");
                xmlWriter.WriteString(strPressureUnit);
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                // Application records the writer's name and a timeStamp that joins the date and
                // time strings with T, such as 0007-03-09T14:05:30.
                xmlWriter.WriteStartElement("Application");
                xmlWriter.WriteStartAttribute("name");
                xmlWriter.WriteString("Revit");
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("manufacturer");
                xmlWriter.WriteString("Autodesk, Inc.");
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("manufacturerURL");
                xmlWriter.WriteString("www.autodesk.com/revit");
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteStartAttribute("timeStamp");
                xmlWriter.WriteString(String.Concat(strDate, "T", strTime));
                xmlWriter.WriteEndAttribute();
                xmlWriter.WriteEndElement();

                // The early return guarantees at least one element here, so the Surfaces wrapper
                // is always opened, with empty name and desc.
                if (allSurfaces.Count > 0)
                {
                    xmlWriter.WriteStartElement("Surfaces");
                    xmlWriter.WriteAttributeString("name", "");
                    xmlWriter.WriteAttributeString("desc", "");
                }
                foreach (Autodesk.Revit.DB.Element element in allSurfaces)
                {
                    // name
                    string strName = string.Empty;
                    // Surface name comes from the type name parameter; a missing, null or empty
                    // value leaves an empty name.
                    Parameter param = element.get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_NAME);
                    if (param != null && param.AsString() != null && param.AsString() != string.Empty)
                    {
                        strName = param.AsString();
                    }
                    string strDescription = string.Empty;

                    // mark
                    param = element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
                    if (param != null)
                    {
                        // Mark becomes the description; AsString may give null, which the check
                        // further down treats like an empty mark.
                        strDescription = param.AsString();
                    }

                    string strSurfaceType = string.Empty;
                    // phase
                    Phase phase = null;
                    // PHASE_CREATED is tried first; PHASE_DEMOLISHED is read only when the created
                    // parameter is missing or holds an id not above InvalidElementId.
                    param = element.get_Parameter(BuiltInParameter.PHASE_CREATED);
                    if (param != null && param.AsElementId() > ElementId.InvalidElementId)
                    {
                        phase = doc.GetElement(param.AsElementId()) as Phase;
                    }
                    else
                    {
                        param = element.get_Parameter(BuiltInParameter.PHASE_DEMOLISHED);
                        if (param != null && param.AsElementId() > ElementId.InvalidElementId)
                        {
                            phase = doc.GetElement(param.AsElementId()) as Phase;
                        }
                    }

                    // Only a phase whose name equals the Existing resource string gives state
                    // existing; no phase, or any other phase, gives proposed.
                    if (phase != null && phase.Name == SiteLinkerResources.Existing)
                    {
                        strSurfaceType = "existing";
                    }
                    else
                    {
                        strSurfaceType = "proposed";
                    }

                    if (element == null)
                        return;
                    // Geometry is read with default options; only the Mesh objects in it are
                    // exported.
                    Options geomOptions = doc.Application.Create.NewGeometryOptions();
                    GeometryElement geomElement = element.get_Geometry(geomOptions);

                    // An element without a mark gets a new random Guid string as its description,
                    // so repeated exports of the same element give different desc values, while
                    // all meshes of one element share the value.
                    if (strDescription == "" || strDescription == null)
                    {
                        strDescription = Guid.NewGuid().ToString();
                    }

                    // Each Mesh becomes its own Surface element with a TIN definition; other
                    // geometry objects are skipped.
                    foreach (GeometryObject geomObject in geomElement)
                    {
                        Mesh geomMesh = geomObject as Mesh;

                        if (geomMesh == null)
                        {
                            continue;
                        }

                        xmlWriter.WriteStartElement("Surface");
                        xmlWriter.WriteAttributeString("name", strName);
                        xmlWriter.WriteAttributeString("desc", strDescription);
                        xmlWriter.WriteAttributeString("state", strSurfaceType);
                        xmlWriter.WriteStartElement("Definition");
                        xmlWriter.WriteAttributeString("surfType", "TIN");

                        // These lists are replaced by the out parameters of the next call.
                        List<SiteFace> allTriangles = new List<SiteFace>();
                        List<SitePoint> allPoints = new List<SitePoint>();
                        GetPointsAndTrianglesForMesh(geomMesh, out allPoints, out allTriangles);

                        xmlWriter.WriteStartElement("Pnts");
                        foreach (SitePoint point in allPoints)
                        {
                            xmlWriter.WriteStartElement("P");
                            // The id is the mesh vertex index plus one, the same number the F
                            // entries below use to refer to the point.
                            xmlWriter.WriteAttributeString("id", point.Number.ToString());
                            // Each coordinate is converted from Revit internal units to the
                            // document's length display unit, matching the linearUnit written in
                            // Units; with meters, an internal 10 becomes 3.048. Invariant culture
                            // keeps the decimal separator a dot whatever the user's locale.
                            FormatOptions internalLengthFormatOptions = doc.GetUnits().GetFormatOptions(SpecTypeId.Length);

                            ForgeTypeId internalLengthUnit = internalLengthFormatOptions.GetUnitTypeId();

                            xmlWriter.WriteString(
                                Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(point.Y, internalLengthUnit).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " +
                                Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(point.X, internalLengthUnit).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " +
                                Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(point.Z, internalLengthUnit).ToString(System.Globalization.CultureInfo.InvariantCulture));
                            //                   ' Coordinate system order is North East Elevation so XYZ to YXZ.
                            xmlWriter.WriteEndElement();
                        }
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement("Faces");
                        foreach (SiteFace triangle in allTriangles)
                        {
                            xmlWriter.WriteStartElement("F");
                            // Face text lists the triangle's three one-based point ids; mesh
                            // indices 0, 4 and 5 are written as 1 5 6.
                            xmlWriter.WriteString(
                                triangle.Indices[0].ToString() + " " +
                                triangle.Indices[1].ToString() + " " +
                                triangle.Indices[2].ToString());
                            xmlWriter.WriteEndElement();
                        }
                        // These three calls close Faces, Definition and Surface, in that order.
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                }
                xmlWriter.Close();
            }
        }

        /// <summary>
        /// Get site elements which are topography surfaces or direct shapes, selected directly or found in linked documents
        /// </summary>
        /// <param name="selectedElements"></param>
        /// <returns></returns>
        private List<Autodesk.Revit.DB.Element> GetSiteElements(List<Autodesk.Revit.DB.Element> selectedElements)
        {
            // A null or empty input returns null, which the caller treats like no surfaces.
            // Topography surfaces and direct shapes are kept as given; for each loaded link, every
            // direct shape and topography surface in the linked document is added, and nested
            // links are expanded by calling this method on a one-element list. An unloaded link,
            // whose GetLinkDocument gives null, adds nothing. No duplicate check is made, so an
            // element reached twice is listed twice.
            if (selectedElements == null || selectedElements.Count <= 0)
                return null;
            List<Autodesk.Revit.DB.Element> allSurfaces = new List<Autodesk.Revit.DB.Element>();
            foreach (Autodesk.Revit.DB.Element e in selectedElements)
            {
                if (e is TopographySurface)
                {
                    allSurfaces.Add(e);
                }
                else if (e is DirectShape)
                {
                    allSurfaces.Add(e);
                }
                else if (e is RevitLinkInstance)
                {
                    RevitLinkInstance rvtLinkInstance = e as RevitLinkInstance;
                    if (rvtLinkInstance != null)
                    {
                        Document LinkDocument = rvtLinkInstance.GetLinkDocument();
                        if (LinkDocument != null)
                        {
                            FilteredElementCollector linkDoccol = new FilteredElementCollector(LinkDocument);

                            // OfClass(typeof(DirectShape)) takes every direct shape in the linked
                            // document, not only those in the Site category.
                            FilteredElementIterator itr = linkDoccol.OfClass(typeof(DirectShape)).GetElementIterator();
                            while (itr.MoveNext())
                            {
                                DirectShape dstatus = itr.Current as DirectShape;
                                if (dstatus != null)
                                {
                                    allSurfaces.Add(dstatus);
                                }
                            }

                            // A fresh collector is needed for each class query, because OfClass
                            // narrows the collector it is applied to.
                            linkDoccol = new FilteredElementCollector(LinkDocument);

                            itr = linkDoccol.OfClass(typeof(TopographySurface)).GetElementIterator();
                            while (itr.MoveNext())
                            {
                                TopographySurface tpSurface = itr.Current as TopographySurface;
                                if (tpSurface != null)
                                {
                                    allSurfaces.Add(tpSurface);
                                }
                            }

                            // handle nested link
                            linkDoccol = new FilteredElementCollector(LinkDocument);

                            itr = linkDoccol.OfClass(typeof(RevitLinkInstance)).GetElementIterator();
                            while (itr.MoveNext())
                            {
                                RevitLinkInstance linkInside = itr.Current as RevitLinkInstance;
                                if (linkInside != null)
                                {
                                    List<Autodesk.Revit.DB.Element> listInstance = new List<Autodesk.Revit.DB.Element>();
                                    listInstance.Add(linkInside);
                                    // Recursion stops at links whose documents hold no further
                                    // link instances; the result is not null here because the
                                    // input list has one element.
                                    List<Autodesk.Revit.DB.Element> allGeometries = GetSiteElements(listInstance);
                                    foreach (Autodesk.Revit.DB.Element geometry in allGeometries)
                                    {
                                        allSurfaces.Add(geometry);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return allSurfaces;
        }

        /// <summary>
        /// Builds one SiteFace per mesh triangle holding its three vertex indices plus one, and one
        /// SitePoint per triangle corner, so a vertex shared by n triangles is first added n times.
        /// Distinct with PointEqualityComparer then drops repeats and the sort orders points by
        /// Number. Two triangles over indices 0,1,2 and 2,1,3 give faces 1 2 3 and 3 2 4, and, if
        /// the comparer matches equal corners, points 1 to 4.
        /// </summary>
        private void GetPointsAndTrianglesForMesh(Mesh geoMesh, out List<SitePoint> allPoints, out List<SiteFace> allTriangles)
        {
            allTriangles = new List<SiteFace>();
            List<SitePoint> points = new List<SitePoint>();
            for (int i = 0; i < geoMesh.NumTriangles; ++i)
            {
                MeshTriangle triangle = geoMesh.get_Triangle(i);
                SiteFace face = new SiteFace();

                for (int j = 0; j < 3; ++j)
                {
                    SitePoint point = new SitePoint(triangle.get_Vertex(j));
                    // Number is the mesh vertex index plus one, so LandXML point ids start at 1;
                    // the addition happens before the cast to uint.
                    point.Number = (uint)(triangle.get_Index(j) + 1);
                    face.Indices.Add((int)point.Number);
                    points.Add(point);
                }
                allTriangles.Add(face);
            }
            allPoints = points.Distinct(new PointEqualityComparer()).ToList();
            allPoints.Sort(delegate (SitePoint p1, SitePoint p2) { return p1.Number.CompareTo(p2.Number); });
        }
    }
}
