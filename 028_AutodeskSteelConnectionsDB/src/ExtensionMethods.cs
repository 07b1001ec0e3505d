/*
 * Extension helpers over Revit elements, connection handlers, Advance Steel filers and geometry.
 * The FamilyInstance predicates (footing, beam, column and their concrete/steel variants) decide
 * which profile data provider GetObjectData builds. The connection handler helpers chain from a
 * type id to a type GUID, then to a palette item, then to its rule command.
 * SetLanguageDependentData maps the application language to a culture folder, rewrites the data
 * paths in the machine settings, and sets the static ApplicationHelpURL. ReadEfforts and
 * WriteEfforts share one key layout: a count under "EffortsCount" plus per-index keys such as
 * "Fx_0".
 */
using Autodesk.AdvanceSteel.DatabaseServices;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.StructuralAnalysis;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.SteelConnectionsDB
{
  static class ExtensionMethods
  {
    /// <summary>
    /// Builds the provider for the element's kind and returns its object data, or null when no kind
    /// matches. For example, a FamilyInstance that is neither a footing, beam nor column gets no
    /// provider and yields null.
    /// </summary>
    internal static SteelConnectionsDB.FamilyProfile.ObjectData GetObjectData(this Element element, Document doc)
    {
      if (element == null)
        return null;

      FamilyProfile.IFamilyProfileDataProvider provider = null;
      if (element is FamilyInstance)
      {
        FamilyInstance familyInstance = element as FamilyInstance;

        // The footing test runs before the Symbol null check, so a footing is handled even without
        // a symbol.
        if (familyInstance.IsFooting())
        {
          provider = new FamilyProfile.RevitIsolatedFootingData(familyInstance, doc);
        }
        else
        {
          if (familyInstance.Symbol == null)
            return null;

          // The beam test is tried first. A NonStructural symbol whose name contains both "BEAM"
          // and "COLUMN" is therefore treated as a beam.
          if (familyInstance.IsBeam() || familyInstance.IsConcreteBeam())
            provider = new FamilyProfile.RevitBeamProfileData(familyInstance, doc, familyInstance.GetAngle());
          else if (familyInstance.IsColumn() || familyInstance.IsConcreteColumn())
            provider = new FamilyProfile.RevitColumnProfileData(familyInstance, doc, familyInstance.GetAngle());
        }
      }
      else if (element is Floor || element is Wall || element is Revit.DB.Steel.SteelProxyElement && element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructConnectionPlates)
      {
        // Any Floor or Wall reaches this branch. A SteelProxyElement reaches it only when its
        // category is connection plates, because && binds tighter than || in the condition above.
        provider = new FamilyProfile.RevitPlanarObjectData(element, doc);
      }
      else if (element is WallFoundation)
      {
        // WallFoundation is tested after Wall. This branch is reached only when the earlier
        // Floor/Wall/proxy condition failed.
        provider = new FamilyProfile.RevitContinuousFootingData(element, doc);
      }
      return (provider != null) ? provider.GetObjectData() : null;
    }

    /// <summary>
    /// True for a Beam or Brace whose material is concrete, precast concrete or wood. Also true for
    /// a NonStructural instance whose symbol name contains "BEAM" in any case, whatever its
    /// material.
    /// </summary>
    internal static bool IsConcreteBeam(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralMaterialType material = family.StructuralMaterialType;
      StructuralType type = family.StructuralType;

      bool typeKnown = (type == StructuralType.Beam || type == StructuralType.Brace);
      bool isConcrete = (material == StructuralMaterialType.Concrete || material == StructuralMaterialType.PrecastConcrete || material == StructuralMaterialType.Wood);
      return ((type == StructuralType.NonStructural && family.Symbol != null && family.Symbol.Name.ToUpperInvariant().Contains("BEAM")) || (typeKnown && isConcrete));
    }

    internal static bool IsConcreteColumn(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralMaterialType material = family.StructuralMaterialType;
      StructuralType type = family.StructuralType;

      bool typeKnown = (type == StructuralType.Column);
      bool isConcrete = (material == StructuralMaterialType.Concrete || material == StructuralMaterialType.PrecastConcrete || material == StructuralMaterialType.Wood);
      return ((type == StructuralType.NonStructural && family.Symbol != null && family.Symbol.Name.ToUpperInvariant().Contains("COLUMN"))
        || (typeKnown && isConcrete));
    }

    /// <summary>
    /// Complement of the concrete test for beams and braces: any material other than concrete,
    /// precast or wood counts. A NonStructural instance is never a steel beam, unlike
    /// IsConcreteBeam.
    /// </summary>
    internal static bool IsSteelBeam(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralMaterialType material = family.StructuralMaterialType;
      StructuralType type = family.StructuralType;

      bool typeKnown = (type == StructuralType.Beam || type == StructuralType.Brace);
      bool isGeneric = !(material == StructuralMaterialType.Concrete || material == StructuralMaterialType.PrecastConcrete || material == StructuralMaterialType.Wood);
      return (typeKnown && isGeneric);
    }

    /// <summary>
    /// Uses an explicit allow-list of five materials instead of negating the concrete list.
    /// NonStructural instances are never accepted.
    /// </summary>
    internal static bool IsSteelColumn(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralMaterialType material = family.StructuralMaterialType;
      StructuralType type = family.StructuralType;

      bool typeKnown = (type == StructuralType.Column);
      bool isRelevantMaterial = (material == StructuralMaterialType.Aluminum || material == StructuralMaterialType.Steel || material == StructuralMaterialType.Generic || material == StructuralMaterialType.Other || material == StructuralMaterialType.Undefined);

      return (typeKnown && isRelevantMaterial);
    }

    /// <summary>
    /// Ignores material. True for Beam or Brace types, or for NonStructural instances whose symbol
    /// name contains "BEAM" case-insensitively (e.g. "w-beam").
    /// </summary>
    internal static bool IsBeam(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralType type = family.StructuralType;
      bool typeUnknown = (type == StructuralType.Beam || type == StructuralType.Brace);
      bool structural = (type == StructuralType.NonStructural && family.Symbol != null && family.Symbol.Name.ToUpperInvariant().Contains("BEAM"));

      return (structural || typeUnknown);
    }

    /// <summary>
    /// Same rule as IsBeam, using the Column type and the "COLUMN" name fragment.
    /// </summary>
    internal static bool IsColumn(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralType type = family.StructuralType;
      bool typeUnknown = (type == StructuralType.Column);
      bool structural = type == StructuralType.NonStructural && family.Symbol != null && family.Symbol.Name.ToUpperInvariant().Contains("COLUMN");

      return (structural || typeUnknown);
    }

    internal static bool IsFooting(this FamilyInstance family)
    {
      if (family == null)
        return false;
      StructuralType type = family.StructuralType;
      
      return type == StructuralType.Footing;
    }

    /// <summary>
    /// A wall counts as cylindrical when its arc radius parameter differs from zero by more than
    /// 0.0001. Any non-wall element returns false.
    /// </summary>
    internal static bool IsCylindricalWall(this Element element)
    {
      if (element == null)
        return false;

      if (element is Wall)
      {
        Parameter radiusParam = (element as Wall).get_Parameter(BuiltInParameter.CURVE_ELEM_ARC_RADIUS);
        double radius = ParameterUtils.GetParameterValue<double>(radiusParam);
        if (!HelperMethods.ISEQUAL(radius, 0, 0.0001))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Case-sensitive prefix check on the symbol name: "plate_10" is a plate, "Plate_10" is not.
    /// </summary>
    internal static bool IsSteelPlate(this FamilyInstance familyInstance)
    {
      if (familyInstance == null || familyInstance.Symbol == null)
        return false;

      string symbolName = familyInstance.Symbol.Name;
      
      if (symbolName.StartsWith("plate_"))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Takes the direction from end point to start point, normalized, and tests it against the
    /// global Z axis with a 1e-08 tolerance.
    /// </summary>
    internal static bool IsVertical(this FamilyInstance element, Document doc)
    {
      if (element == null)
        return false;
      XYZ startPoint;
      XYZ endPoint;
      HelperMethods.GetEndPoints(element, doc, out startPoint, out endPoint);
      XYZ dir = (startPoint.Subtract(endPoint)).Normalize();

      XYZ dirVert = new XYZ(0, 0, 1);
      return GeometryConversion.IsParallelTo(dir, dirVert, 1e-08);
    }

    /// <summary>
    /// Returns Guid.Empty when either argument is null, when the handler has no type id, or when
    /// the type lookup returns null.
    /// </summary>
    internal static Guid GetConnectionHandlerTypeGuid(this StructuralConnectionHandler conn, Document doc)
    {
      if (conn == null || doc == null)
        return Guid.Empty;

      ElementId connTypeId = conn.GetTypeId();
      if (connTypeId == ElementId.InvalidElementId)
        return Guid.Empty;

      StructuralConnectionHandlerType connType = (StructuralConnectionHandlerType)doc.GetElement(connTypeId);
      if (connType == null)
      {
        return Guid.Empty;
      }

      return connType.ConnectionGuid;
    }

    /// <summary>
    /// An empty GUID short-circuits to null before the connection types container is queried.
    /// </summary>
    internal static PaletteItem GetConnectionHandlerTypeData(this StructuralConnectionHandler conn, Document doc)
    {
      Guid guid = GetConnectionHandlerTypeGuid(conn, doc);
      if (guid == Guid.Empty)
        return null;
      return ConnectionTypesContainer.Instance.GetConnectionByType(guid);
    }

    /// <summary>
    /// Yields an empty string rather than null when no palette item is found, so callers can use
    /// the result directly as a string.
    /// </summary>
    internal static string GetConnectionRule(this StructuralConnectionHandler conn, Document doc)
    {
      PaletteItem item = GetConnectionHandlerTypeData(conn, doc);
      if (item != null)
        return item.Command;
      return "";
    }
    
    /// <summary>
    /// Reports whether the analytical results parameter for the chosen end holds a non-empty
    /// string. The value's content is not inspected.
    /// </summary>
    internal static bool HasStructuralMemberForces(this Element analyticalElement, bool atStart)
    {
      if (analyticalElement == null)
        return false;

      if (atStart)
      {
        Parameter result = analyticalElement.get_Parameter(BuiltInParameter.ANALYTICAL_RESULTS_START);
        string val = ParameterUtils.GetParameterValue<string>(result);
        if (!string.IsNullOrEmpty(val))
          return true;
      }
      else
      {
        Parameter result = analyticalElement.get_Parameter(BuiltInParameter.ANALYTICAL_RESULTS_END);
        string val = ParameterUtils.GetParameterValue<string>(result);
        if (!string.IsNullOrEmpty(val))
          return true;
      }
      return false;
    }
    
    /// <summary>
    /// If GetEndPoint throws, the exception goes to the assert and the default XYZ (the origin) is
    /// returned instead of propagating.
    /// </summary>
    internal static XYZ GetCurveEndPoint(this Curve curve, int index)
    {
      XYZ p1 = new XYZ();
      try
      {
        p1 = curve.GetEndPoint(index);
      }
      catch (Exception ex)
      {
        SCAssert.Assert(false, ex);
      }
      return p1;
    }

    /// <summary>
    /// Culture names used as the trailing language folder of data paths. Korean has no entry here,
    /// so a Korean session falls back to "en-US" for paths.
    /// </summary>
    internal static Dictionary<Autodesk.Revit.ApplicationServices.LanguageType, string> SupportedLanguages = new Dictionary<Autodesk.Revit.ApplicationServices.LanguageType, string>
        { 
          {Autodesk.Revit.ApplicationServices.LanguageType.English_USA ,  "en-US"},
          {Autodesk.Revit.ApplicationServices.LanguageType.English_GB,    "en-UK"},
          {Autodesk.Revit.ApplicationServices.LanguageType.German      ,  "de-DE"},
          {Autodesk.Revit.ApplicationServices.LanguageType.French      ,  "fr-FR"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Polish      ,  "pl-PL"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Italian     ,  "it-IT"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Spanish     ,  "es-ES"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Brazilian_Portuguese  ,  "pt-BR"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Russian     ,  "ru-RU"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Czech    ,  "cs-CZ"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Japanese    ,  "ja-JP"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Simplified    ,  "zh-CN"},
          {Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Traditional    ,  "zh-TW"}
        };

    /// <summary>
    /// Language codes appended to the help URL. Unlike SupportedLanguages, this map includes
    /// Korean.
    /// </summary>
    internal static Dictionary<Autodesk.Revit.ApplicationServices.LanguageType, string> HelpURLMap = new Dictionary<Autodesk.Revit.ApplicationServices.LanguageType, string>
        {
           {Autodesk.Revit.ApplicationServices.LanguageType.English_USA, "enu"},
           {Autodesk.Revit.ApplicationServices.LanguageType.English_GB, "eng"},
           {Autodesk.Revit.ApplicationServices.LanguageType.German, "deu"},
           {Autodesk.Revit.ApplicationServices.LanguageType.French,"fra"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Polish, "plk"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Italian,  "ita"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Spanish, "esp"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Brazilian_Portuguese, "ptb"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Russian, "rus"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Czech,     "csy"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Japanese, "jpn"},
           {Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Simplified, "chs" },
           {Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Traditional, "cht" },
           {Autodesk.Revit.ApplicationServices.LanguageType.Korean, "kor" }
        };
    /// <summary>
    /// Stays empty until SetLanguageDependentData runs with a non-null application.
    /// </summary>
    internal static string ApplicationHelpURL = string.Empty;
    /// <summary>
    /// Picks the culture folder for the current language, moves the XML data path and the steel
    /// connections data path to that folder, then sets the help URL. It writes machine-level
    /// settings, so its effects outlast the session.
    /// </summary>
    internal static void SetLanguageDependentData(this Autodesk.Revit.ApplicationServices.ControlledApplication application)
    {
      if (application == null)
        return;

      string name = string.Empty;
      if (SupportedLanguages.ContainsKey(application.Language))
      {
        name = SupportedLanguages[application.Language];
      }
      else
      {
        // Unsupported languages fall back to the English (USA) folder.
        name = SupportedLanguages[Autodesk.Revit.ApplicationServices.LanguageType.English_USA];
      }

      //Update the XML data path according to language
      string basePathXML = Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.GetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "DataPath", "").ToString();

      string newPathXmlData = basePathXML;
      // This is a substring test anywhere in the path, not a suffix test. A path already
      // containing the culture name is left as it is, and newPathXmlData keeps the original value.
      if(!basePathXML.Contains(name))
      {
        // Strips any trailing culture folder, then appends the new one. For example,
        // "...\Data\en-US" with German becomes "...\Data\" and then "...\Data\de-DE".
        CleanPathOfLanguageInformation(ref basePathXML);
        newPathXmlData = Path.Combine(basePathXML, name);
        // The folder is created first. The three settings keys are rewritten only if it exists
        // afterwards, and all three point to the same folder.
        Directory.CreateDirectory(newPathXmlData);

        if(Directory.Exists(newPathXmlData))
        {
          Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.SetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "DataPath", newPathXmlData);
          Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.SetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "DataConfigFilePath", newPathXmlData);
          Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.SetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "XSLTTransformPath", newPathXmlData);
        }
      }

      //Update the data path with "handled" connections type according to language
      string bpSCData = Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.GetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", "").ToString();
      // When unset, the steel connections path is seeded from the XML path computed above. That
      // path normally already contains the culture name, so the next block leaves it alone.
      if (string.IsNullOrEmpty(bpSCData))
      {
        bpSCData = newPathXmlData;
        Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.SetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", newPathXmlData);
      }

      if (!bpSCData.Contains(name))
      { 
        CleanPathOfLanguageInformation(ref bpSCData);
        string newSCPath = Path.Combine(bpSCData, name);
        // Unlike the XML path, this folder is not created. The setting changes only when the
        // language folder already exists; otherwise the old path stays.
        if (Directory.Exists(newSCPath))
        {
          Autodesk.AdvanceSteel.ASSettings.ASSettingsHandler.Instance.SetValue(Autodesk.AdvanceSteel.ASSettings.ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", newSCPath);
        }

      }

      // Unknown languages use the English (USA) suffix, so the URL is always set once this point
      // is reached.
      if (HelpURLMap.ContainsKey(application.Language))
      {
        ApplicationHelpURL = "http://help.example/rvt-steel-connection-properties-2019-" + HelpURLMap[application.Language];
      }
      else
      {
        ApplicationHelpURL = "http://help.example/rvt-steel-connection-properties-2019-" + HelpURLMap[Autodesk.Revit.ApplicationServices.LanguageType.English_USA];
      }
    }

    /// <summary>
    /// Removes the first supported culture name found at the end of the path, cutting at its last
    /// occurrence. The separator before it is kept, and a path with no culture suffix is unchanged.
    /// </summary>
    private static void CleanPathOfLanguageInformation(ref string path)
    {
      foreach (string languageName in SupportedLanguages.Values)
      {
        if(path.EndsWith(languageName))
        {
          path = path.Substring(0, path.LastIndexOf(languageName, path.Length));
          break;
        }
      }
    }

    /// <summary>
    /// Duplicates in the source collapse to one entry.
    /// </summary>
    internal static HashSet<T> ToHashSet<T>(this ICollection<T> source)
    {
      return new HashSet<T>(source);
    }

    /// <summary>
    /// Intersects the line with each segment of the polyline in turn and concatenates all hit
    /// points. No deduplication is done. Any null argument gives an empty list rather than an
    /// exception.
    /// </summary>
    internal static List<Point3d> IntersectWithLine(this Polyline3d polyline, Line3d line, Autodesk.AdvanceSteel.Geometry.Tol tolerance)
    {
      if (polyline == null || line == null || tolerance == null)
        return new List<Point3d>();

      List<Point3d> intersections = new List<Point3d>();

      Curve3d[] segments;
      polyline.GetCurves(out segments);
      foreach (Curve3d segment in segments)
      {
        Point3d[] intersectionPoint;
        line.IntersectWith(segment, out intersectionPoint, tolerance);
        intersections.AddRange(intersectionPoint);
      }
      return intersections;
    }

    /// <summary>
    /// Collects all elements of class T through an OfClass filter. An empty list is returned when
    /// nothing matches.
    /// </summary>
    internal static List<T> GetElementsFromModel<T>(this Document doc) where T : class
    {
      FilteredElementCollector dbElemCollector = new FilteredElementCollector(doc);
      dbElemCollector.OfClass(typeof(T));

      if (dbElemCollector.Count() == 0 )
          return new List<T> ();

      return dbElemCollector.Cast<T>().ToList();
    }

    /// <summary>
    /// Reads the layout written by WriteEfforts. Missing or empty input gives an empty list. If
    /// reading throws partway, the assert fires and the efforts read so far are returned.
    /// </summary>
    internal static List<Effort> ReadEfforts(this Autodesk.AdvanceSteel.ConstructionTypes.IFiler filer)
    {
      List<Effort> efforts = new List<Effort>();
      if (filer == null || filer.Length() == 0)
        return efforts;

      try
      {
        object valueObj = filer.ReadItem("EffortsCount");

        // A missing count reads as zero, so no efforts are read.
        int effortsCount = valueObj is null ? 0 : Convert.ToInt32(valueObj);

        efforts = new List<Effort>();
        for (int ind = 0; ind < effortsCount; ind++)
        {
          string index = ind.ToString();
          Effort effort = new Effort();

          object val = null;
          val = filer.ReadItem("Fx_" + index);
          // A missing component leaves the value a new Effort starts with. Present values are
          // unboxed directly as double.
          if (val != null)
            effort.Fx = (double)val;

          val = filer.ReadItem("Fy_" + index);
          if (val != null)
            effort.Fy = (double)val;

          val = filer.ReadItem("Fz_" + index);
          if (val != null)
            effort.Fz = (double)val;

          val = filer.ReadItem("Mx_" + index);
          if (val != null)
            effort.Mx = (double)val;

          val = filer.ReadItem("My_" + index);
          if (val != null)
            effort.My = (double)val;

          val = filer.ReadItem("Mz_" + index);
          if (val != null)
            effort.Mz = (double)val;

          // A missing load case name stays null.
          effort.LoadCaseName = (string)filer.ReadItem("LoadCase_" + index);
          efforts.Add(effort);
        }
      }
      catch (Exception ex)
      {
        SCAssert.Assert(false, ex);
      }
      return efforts;
    }

    /// <summary>
    /// Stores the count under "EffortsCount" and each component under its name plus the index, e.g.
    /// the third effort's Fx under "Fx_2". An empty list writes nothing, not even a zero count, and
    /// ReadEfforts then reads zero efforts.
    /// </summary>
    internal static void WriteEfforts(this List<Effort> efforts, ref Autodesk.AdvanceSteel.ConstructionTypes.Filer filer)
    {
      if (efforts == null || efforts.Count == 0 || filer == null)
        return;

      try
      {
        filer.WriteItem(efforts.Count, "EffortsCount");

        for (int ind = 0; ind < efforts.Count; ind++)
        {
          string index = ind.ToString();

          filer.WriteItem(efforts[ind].Fx, "Fx_" + index);
          filer.WriteItem(efforts[ind].Fy, "Fy_" + index);
          filer.WriteItem(efforts[ind].Fz, "Fz_" + index);

          filer.WriteItem(efforts[ind].Mx, "Mx_" + index);
          filer.WriteItem(efforts[ind].My, "My_" + index);
          filer.WriteItem(efforts[ind].Mz, "Mz_" + index);

          filer.WriteItem(efforts[ind].LoadCaseName, "LoadCase_" + index);
        }
      }
      catch (Exception ex)
      {
        SCAssert.Assert(false, ex);
      }
    }

    /// <summary>
    /// Valid when Min does not exceed Max on every axis. A flat box with equal bounds on one axis
    /// still counts as valid; null counts as invalid.
    /// </summary>
    internal static bool IsValid(this BoundingBoxXYZ bb)
    {
      bool result = false;

      if (bb != null)
      {
        result = bb.Min.X <= bb.Max.X && bb.Min.Y <= bb.Max.Y && bb.Min.Z <= bb.Max.Z;
      }

      return result;
    }

    /// <summary>
    /// Checks only that the symbol has an "Is Unfolded" parameter, not what its value is.
    /// </summary>
    internal static bool IsUnfolded(this Element element)
    {
      bool bIsUnfolded = false;

      if (element != null && element is FamilyInstance)
      {
        FamilyInstance steelConnectionFlange = element as FamilyInstance;
        Parameter isFolded = steelConnectionFlange.Symbol.LookupParameter("Is Unfolded");
        bIsUnfolded = (isFolded is not null);
      }

      return bIsUnfolded;
    }

    /// <summary>
    /// Appends the curves in list order.
    /// </summary>
    public static CurveArray ToCurveArray(this List<Curve> curvesList)
    {
      CurveArray curveArray = new CurveArray();
      foreach (Curve curve in curvesList)
      {
        curveArray.Append(curve);
      }
      return curveArray;
    }

    public static List<Curve> ToList(this CurveArray curveArray)
    {
      if (curveArray == null)
        return new List<Curve>();

      List<Curve> curveList = new List<Curve>();

      foreach (Curve curve in curveArray)
      {
        curveList.Add(curve);
      }
      return curveList;
    }

    /// <summary>
    /// Builds a new Filer carrying the source's version and every item from GetItems under the same
    /// keys. A null source returns null.
    /// </summary>
    public static Autodesk.AdvanceSteel.ConstructionTypes.IFiler GetCopy(this Autodesk.AdvanceSteel.ConstructionTypes.IFiler other)
    {
      Autodesk.AdvanceSteel.ConstructionTypes.IFiler copy = null;

      if (other != null)
      {
        copy = new Autodesk.AdvanceSteel.ConstructionTypes.Filer();

        copy.WriteVersion(other.ReadVersion());
        foreach (KeyValuePair<string, object> item in (Dictionary<string, object>)other.GetItems())
        {
          copy.WriteItem(item.Value, item.Key);
        }
      }

      return copy;
    }

    /// <summary>
    /// Field-by-field copy of all six force and moment components plus the load case name. A null
    /// source returns null.
    /// </summary>
    public static Effort GetCopy(this Effort other)
    {
      Effort copy = null;

      if (other != null)
      {
        copy = new Effort();
        copy.Fx = other.Fx;
        copy.Fy = other.Fy;
        copy.Fz = other.Fz;
        copy.Mx = other.Mx;
        copy.My = other.My;
        copy.Mz = other.Mz;
        copy.LoadCaseName = other.LoadCaseName;
      }

      return copy;
    }
  }
}
