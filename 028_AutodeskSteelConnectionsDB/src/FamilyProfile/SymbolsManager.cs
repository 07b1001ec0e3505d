/*
 * Turns an Advance Steel beam into a Revit family type whose section parameters match the beam's
 * profile. GetOrCreateSymbol builds a FamilyDescriptor from the beam and hands it to Create.
 * Create first looks for an existing matching type. Failing that, it finds or loads a default
 * family from a template folder chosen by language and unit system, duplicates one of its types
 * and picks a shape-specific writer by profile type. Dynamic profiles instead get a new family
 * document holding an extrusion of the profile outline, which is saved to the temp folder and
 * loaded back. SetParameters then writes the computed section properties onto every newly made
 * type, and per-document mapping state is reached through SteelModelSyncState.Instance(doc).
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Autodesk.SteelConnections.ASRvtFamilyMapping;
using Autodesk.AdvanceSteel.ASSettings;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
  /// <summary>
  /// Declares no fields, so nothing is cached between calls: each lookup, load and duplication
  /// works only on the Document passed in, and repeated calls for the same section resolve again
  /// through the document's own families and types.
  /// </summary>
  internal static class SymbolsManager
  {
    /// <summary>
    /// Entry point for one beam. It returns null for a null document or beam, and also when Create
    /// cannot produce a type. That happens when the profile type has no writer, when no default
    /// type can be found or loaded, or when a dynamic template is missing. Otherwise it returns
    /// either an existing type or a newly created one.
    /// </summary>
    internal static ElementType GetOrCreateSymbol(Document doc, Beam beam)
    {
      if (doc == null || beam == null)
        return null;

      ElementType symbol = null;
      // The descriptor supplies the family and type names used for lookup and duplication. The
      // profile type, read from the beam separately, decides which writer fills in the geometry
      // values.
      FamilyDescriptor desc = BuildFamilyDescriptor(beam);
      symbol = Create(doc, desc, beam.GetProfType());

      return symbol;
    }

    /// <summary>
    /// Builds the folder that holds the family templates. The order is base path, then language
    /// folder, then "Family Templates", then a unit folder for English only. Example: base B and a
    /// supported language L with an existing folder give B\L\Family Templates. If B\L is missing,
    /// the path becomes B\&lt;English_USA folder&gt;\Family Templates\English Metric (or English
    /// Imperial).
    /// </summary>
    private static string GetLibraryPath(Document doc)
    {
      string language = string.Empty;
      // An application language absent from SupportedLanguages is treated as English_USA from the
      // start, so such documents always use the English folder and its unit subfolders.
      if (ExtensionMethods.SupportedLanguages.ContainsKey(doc.Application.Language))
        language = ExtensionMethods.SupportedLanguages[doc.Application.Language];
      else
        language = ExtensionMethods.SupportedLanguages[LanguageType.English_USA];

      // The base path comes from the machine environment settings; whatever is stored there is
      // used as given, with no further normalisation.
      var basePath = ASSettingsHandler.Instance.GetValue(ASSettingsUtils.ASSettingsPath_MachineEnvironment, "SteelConnectionsDataPath", "").ToString();
      var libPath = basePath;
      // A base path whose string already ends with the language folder name is not extended again.
      // Example: with language L, base B becomes B\L, while base B\L stays B\L. A base ending in L
      // that does not exist still falls back to base plus the English folder below.
      if (!basePath.EndsWith(language))
        libPath = System.IO.Path.Combine(basePath, language);

      // When the language folder is missing, the English_USA folder under the base path is used,
      // and language is switched to English_USA for the check below.
      if (!Directory.Exists(libPath))
      {
        language = ExtensionMethods.SupportedLanguages[LanguageType.English_USA];
        libPath = System.IO.Path.Combine(basePath, language);
      }
      // All later parts are appended under this folder, so template file names from the mapping
      // utilities are resolved relative to it, after the unit folder when English is in use.
      libPath = System.IO.Path.Combine(libPath, "Family Templates");

      // Only the English folders are split by unit system. An imperial display unit system selects
      // English Imperial and any other value selects English Metric. This also applies after the
      // fallback above, because language was switched to English_USA there.
      if (language == ExtensionMethods.SupportedLanguages[LanguageType.English_USA])
      {
        if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
          libPath = System.IO.Path.Combine(libPath, "English Imperial");
        else
          libPath = System.IO.Path.Combine(libPath, "English Metric");
      }

      return libPath;
    }

    /// <summary>
    /// Resolves one type in three stages. First, it returns an existing type that matches the
    /// default family name and section name. Second, it makes sure the default family is present,
    /// loading it from the template file if needed. Third, it builds a new type with the writer
    /// chosen by profile type. Only types built in the third stage pass through SetParameters. A
    /// null document, descriptor or profile type returns null before anything is touched.
    /// </summary>
    private static FamilySymbol Create(Document doc, FamilyDescriptor familyDesc, ProfileType profType)
    {
      if (doc == null || familyDesc == null || profType == null)
        return null;

      var symbol = default(FamilySymbol);

      // The template path is joined with a literal backslash rather than Path.Combine. Its file
      // name, without extension, doubles as the family name that the lookups below use.
      var templateName = $"{GetLibraryPath(doc)}\\{SteelModelSyncState.Instance(doc).MappingUtils.GetDefaultFamilyFileName(familyDesc)}";
      var defaultSymbolName = System.IO.Path.GetFileNameWithoutExtension(templateName);
      var defaultSymbol = default(FamilySymbol);

      // Early return: an already existing type for this family and section name is reused as is,
      // so its parameters are not rewritten on later calls.
      symbol = SteelModelSyncState.Instance(doc).MappingUtils.GetSymbol(doc, defaultSymbolName, familyDesc.ProfSectionName);
      if (symbol != null)
        return symbol;

      defaultSymbol = SteelModelSyncState.Instance(doc).MappingUtils.GetDefaultSymbol(doc, defaultSymbolName);
      // The template file is loaded only when the default family is not yet in the document. The
      // first returned id that resolves to a FamilySymbol becomes the base type to duplicate. If
      // the file is missing or yields no symbol, defaultSymbol stays null, and every duplicating
      // writer below then returns null.
      if (defaultSymbol == null)
      {
        var symIds = LoadEntireFamily(doc, templateName, defaultSymbolName, SteelModelSyncState.Instance(doc).MappingUtils.GetCategory(familyDesc.ObjectType));
        if (symIds.Count != 0)
        {
          foreach (var id in symIds)
          {
            var e = doc.GetElement(id);
            if (e != null && e is FamilySymbol)
            {
              defaultSymbol = e as FamilySymbol;
              break;
            }
          }
        }
      }

      // The order of the checks matters. Any type listed by IsConcreteProfile goes to CreateR
      // before the dynamic check or the switch is reached. Dynamic types ignore defaultSymbol and
      // build their own family from the profile outline, using the section type as the file name
      // and the section name as the type name.
      if (IsConcreteProfile(profType.Type))
        symbol = CreateR(doc, defaultSymbol, familyDesc.ProfSectionName, profType);
      else if (IsPSDynamic(profType.Type))
        symbol = CreateDynamic(doc, familyDesc.ProfSectionType, familyDesc.ProfSectionName, profType, familyDesc.ObjectType);
      else
      {
        // A profile type not listed in this switch leaves symbol null, so Create returns null. A
        // template family loaded above stays in the document in that case.
        switch (profType.Type)
        {
          case ProfileType.eProfType.kC: symbol = CreateC(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kCEx: symbol = CreateCEx(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kF: symbol = CreateF(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kH: symbol = CreateH(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kI: symbol = CreateI(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kIAsym: symbol = CreateIAsym(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kLA: symbol = CreateLA(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kLZ: symbol = CreateLZ(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          // Types in the kO case share the same writer as concrete types: diameter and wall
          // thickness only, read through a ProfileTypeR cast.
          case ProfileType.eProfType.kO: symbol = CreateR(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kS: symbol = CreateS(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kT: symbol = CreateT(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kU: symbol = CreateU(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          case ProfileType.eProfType.kW: symbol = CreateW(doc, defaultSymbol, familyDesc.ProfSectionName, profType); break;
          default: break;
        }
      }
      // Runs for every type built here, including dynamic ones. It adds area, inertia, moduli,
      // weight and perimeter, which no writer sets. SetParameters has no try block, so an
      // exception thrown there reaches GetOrCreateSymbol's caller.
      if (symbol != null)
        SetParameters(symbol, profType);

      return symbol;
    }

    /// <summary>
    /// Duplicates the default type under name and writes the I-section values onto the copy. The
    /// other writers follow the same pattern. If any step throws, for example because the template
    /// lacks one of these parameters, the exception goes to SCAssert.Assert. The method then
    /// returns whatever symbol holds at that point: null if Duplicate itself failed, otherwise the
    /// copy with only the values written before the throw.
    /// </summary>
    private static FamilySymbol CreateI(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeI profileI = profileType as ProfileTypeI;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        // Every length is passed through GeometryConversion.ScaleToFeet before it is written;
        // Revit's internal length unit is the foot. Parameters this writer does not set keep the
        // values they had in the default type.
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.Tw));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.R2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_SPACING);
        // The three bolt-related parameters take W1, W2 and W3 in that order. They are the flange
        // variants; CreateW writes the web variants instead.
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.W1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.W2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_EDGE_DISTANCE);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileI.W3));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_SLOPED_FLANGE_ANGLE);
        // The angle is the only value here that is not a length. H3 is read in degrees and
        // converted with UnitUtils to Revit's internal angle unit, radians. For example, 10
        // degrees is written as about 0.1745.
        para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileI.H3, UnitTypeId.Degrees));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes an I-section with unequal flanges. B1 and Tf1 go to the bottom flange width and
    /// thickness, B2 and Tf2 to the top ones, and E to the vertical centroid. No common width,
    /// fillet or bolt values are written, so those come from the default type.
    /// </summary>
    private static FamilySymbol CreateIAsym(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeIAsym profileIAsym = profileType as ProfileTypeIAsym;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;
        Parameter para = null;

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.Tw));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_BOT_FLANGE_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.B1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_TOP_FLANGE_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.B2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_BOT_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.Tf1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_TOP_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.Tf2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_VERTICAL);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileIAsym.E));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes a channel-style section. It uses the same width, height, thickness, fillet and first
    /// bolt parameters as CreateI, sets the horizontal centroid from E and converts the sloped
    /// flange angle from degrees.
    /// </summary>
    private static FamilySymbol CreateU(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeU profileU = profileType as ProfileTypeU;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.Tw));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.R2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_SPACING);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.W1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileU.E));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_SLOPED_FLANGE_ANGLE);
        para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileU.H3, UnitTypeId.Degrees));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS_LOCATION);
        // The flange thickness location gets a fixed number rather than a value from the profile.
        // Every type produced by this writer therefore carries the same value for it.
        para.SetParameterValue(0.11083333333);
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes width and height, a single wall thickness taken from Tf, the lip length from H1, the
    /// inner fillet from R and the horizontal centroid from E.
    /// </summary>
    private static FamilySymbol CreateC(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeC profileC = profileType as ProfileTypeC;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_LIP_LENGTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.H1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_INNERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.R));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileC.E));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Follows CreateC but also writes the lip width from B1, and takes the inner fillet from R1
    /// instead of R.
    /// </summary>
    private static FamilySymbol CreateCEx(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeCEx profileCEx = profileType as ProfileTypeCEx;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_LIP_LENGTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.H1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_LIP_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.B1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_INNERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileCEx.E));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes only width and height. Every other parameter of the new type keeps the value it had
    /// in the default type.
    /// </summary>
    private static FamilySymbol CreateF(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeF profileF = profileType as ProfileTypeF;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileF.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileF.H));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes width, height, a wall thickness from S, the outer fillet from R1 and the inner fillet
    /// from R2.
    /// </summary>
    private static FamilySymbol CreateH(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeH profileH = profileType as ProfileTypeH;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileH.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileH.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileH.S));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_OUTERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileH.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_INNERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileH.R2));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes the web variants of the three bolt parameters (W1, W2, W3), the top web fillet from
    /// R3, and both centroid offsets: Ey horizontal and Ez vertical.
    /// </summary>
    private static FamilySymbol CreateW(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeW profileW = profileType as ProfileTypeW;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.Tw));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.R2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_TOP_WEB_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.R3));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_SPACING_WEB);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.W1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS_WEB);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.W2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_BOLT_EDGE_DISTANCE_WEB);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.W3));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.Ey));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_VERTICAL);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileW.Ez));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes width, height, a single wall thickness from Tf, lip length from H1 and inner fillet
    /// from R. Ex goes to the horizontal centroid and Ey to the vertical one.
    /// </summary>
    private static FamilySymbol CreateLA(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeLA profileLA = profileType as ProfileTypeLA;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_LIP_LENGTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.H1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_INNERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.R));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.Ex));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_VERTICAL);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLA.Ey));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Width and lip length are derived rather than copied. Both are computed in profile units and
    /// scaled to feet only after the arithmetic.
    /// </summary>
    private static FamilySymbol CreateLZ(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeLZ profileLZ = profileType as ProfileTypeLZ;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        // Both flange widths are added and one thickness is subtracted. Example: Bf1 = 60, Bf2 =
        // 50 and Tf = 5 give 60 + 50 - 5 = 105 before scaling.
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.Bf1 + profileLZ.Bf2 - profileLZ.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_HSS_INNERFILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.R));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.H));

        // The bottom flange width takes Bf2 alone, so in the example above it is 50 before
        // scaling.
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_Z_SHAPE_BOT_FLANGE_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.Bf2));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_LIP_LENGTH);
        // The lip length adds the thickness to Dy. Example: Dy = 20 and Tf = 5 give 25 before
        // scaling.
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileLZ.Dy + profileLZ.Tf));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes the T-section values: width, web and flange thickness, both fillets, height and the
    /// sloped flange angle in degrees converted to internal units. The horizontal centroid is
    /// written only in the case below.
    /// </summary>
    private static FamilySymbol CreateT(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeT profileT = profileType as ProfileTypeT;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WIDTH);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.B));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.Tw));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_WEB_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.R1));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_SLOPED_FLANGE_ANGLE);
        para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileT.H3, UnitTypeId.Degrees));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_HEIGHT);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.H));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.Tf));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_I_SHAPE_FLANGE_FILLET);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.R2));

        // When HelperMethods.ISEQUAL finds E equal to 0.0, the horizontal centroid is not written
        // and the default type's value stays on the copy.
        if (!HelperMethods.ISEQUAL(profileT.E, 0.0))
        {
          para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_CENTROID_HORIZ);
          para.SetParameterValue(GeometryConversion.ScaleToFeet(profileT.E));
        }
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Serves kO and every concrete profile type, all read through a ProfileTypeR cast. D goes to
    /// the diameter and T to the wall thickness.
    /// </summary>
    private static FamilySymbol CreateR(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeR profileR = profileType as ProfileTypeR;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_DIAMETER);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileR.D));

        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileR.T));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Writes only the diameter, taken from H; all other parameters come from the default type.
    /// </summary>
    private static FamilySymbol CreateS(Document doc, FamilySymbol defaultSymbol, string name, ProfileType profileType)
    {
      if (doc == null || defaultSymbol == null || string.IsNullOrEmpty(name) || profileType == null)
        return null;

      ProfileTypeS profileS = profileType as ProfileTypeS;
      FamilySymbol symbol = null;

      try
      {
        symbol = defaultSymbol.Duplicate(name) as FamilySymbol;

        Parameter para = null;
        para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_DIAMETER);
        para.SetParameterValue(GeometryConversion.ScaleToFeet(profileS.H));
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }

      return symbol;
    }

    /// <summary>
    /// Builds a one-off family for a profile with no fixed template shape. It creates a family
    /// document from a category template and replaces the template's extrusion with the profile
    /// outline, adding two parameters. The family is saved to the temp folder, loaded into doc, and
    /// the loaded type gets its unfold flag and thickness. It returns null when the template file
    /// is missing or no FamilySymbol results.
    /// </summary>
    private static FamilySymbol CreateDynamic(Document doc, string familyName, string symbolName, ProfileType profileType, SyncObjectType syncType)
    {
      // The template depends only on the object type (beam or column), not on the profile. A
      // missing template returns null before any document is created.
      var templateName = $"{GetLibraryPath(doc)}\\{SteelModelSyncState.Instance(doc).MappingUtils.GetDefaultFamilyTemplateName(doc, syncType)}";
      if (!File.Exists(templateName))
        return null;

      var familyDoc = doc.Application.NewFamilyDocument(templateName);
      Polyline3d polyline;
      // The outer outline is fetched before the transaction starts, so the lambda only has to turn
      // an existing polyline into geometry.
      profileType.GetOuterAugPolygon(true, 0.0001, true, out polyline);

      // The DynamicProfilePreprocessor deletes warnings raised while the extrusion and dimensions
      // are built, so warnings alone do not stop the commit.
      SteelModelUtilities.StartAndCommit(familyDoc, "Create profile",
                                        () =>
                                        {
                                          CreateExtrusion(familyDoc, polyline, symbolName);
                                          return true;
                                        },
                                        new DynamicProfilePreprocessor());

      // The file name is the temp folder plus familyName plus ".rfa", where familyName is the
      // descriptor's section type. A later call with the same section type overwrites that file,
      // because SaveFamily allows overwriting.
      var fileName = System.IO.Path.GetTempPath() + familyName + ".rfa";

      // SaveFamily also closes familyDoc, so the family document must not be used after this call.
      SaveFamily(familyDoc, fileName);
      // Families are matched by symbolName, the section name. If doc already holds a family of
      // that name and category, its types are returned and the temp file is not loaded.
      var symbolIds = LoadEntireFamily(doc, fileName, symbolName, SteelModelSyncState.Instance(doc).MappingUtils.GetCategory(syncType));
      if (symbolIds.Count != 0)
      {
        // The temp file is removed only when at least one id came back. When nothing loads, it
        // stays in the temp folder.
        DeleteFamily(fileName);
        var element = doc.GetElement(symbolIds.First());
        if (element is FamilySymbol)
        {
          // Both parameters exist only because CreateExtrusion added them to the family. "Is
          // Unfolded" is set to 1, and "Thickness" takes the TS value from the profile's DSTV
          // values, scaled to feet.
          element.LookupParameter("Is Unfolded").SetParameterValue(1);
          element.LookupParameter("Thickness").SetParameterValue(GeometryConversion.ScaleToFeet(profileType.GetDSTVValues().TS));

          return element as FamilySymbol;
        }
      }

      return null;
    }

    /// <summary>
    /// Adds section properties to a finished type from two sources on the profile: computed values
    /// first, then the structural data. All inputs are millimetre-based or kilogram-force-based and
    /// are converted with UnitUtils to internal units.
    /// </summary>
    private static void SetParameters(FamilySymbol symbol, ProfileType profileType)
    {
      if (symbol == null || profileType == null)
        return;

      ProfileCalcValues profileCalcVal;
      // GetCalcValues fills area, strong- and weak-axis moments of inertia, shear areas, elastic
      // moduli and plastic moduli. The area from this source is overwritten further down.
      profileType.GetCalcValues(out profileCalcVal);

      Parameter para = null;
      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_AREA);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.A, UnitTypeId.SquareMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_STRONG_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Iy, UnitTypeId.MillimetersToTheFourthPower));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_WEAK_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Iz, UnitTypeId.MillimetersToTheFourthPower));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_SHEAR_AREA_STRONG_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Avy, UnitTypeId.SquareMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_SHEAR_AREA_WEAK_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Avz, UnitTypeId.SquareMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_ELASTIC_MODULUS_STRONG_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Wy, UnitTypeId.CubicMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_ELASTIC_MODULUS_WEAK_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Wz, UnitTypeId.CubicMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_PLASTIC_MODULUS_STRONG_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Wypl, UnitTypeId.CubicMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_PLASTIC_MODULUS_WEAK_AXIS);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profileCalcVal.Wzpl, UnitTypeId.CubicMillimeters));

      ProfileSectionValues profSecVal = profileType.GetStructuralData();

      // The area is written a second time here, so the value from GetStructuralData is the one
      // that remains on the type whenever both writes succeed.
      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_AREA);
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profSecVal.A, UnitTypeId.SquareMillimeters));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_NOMINAL_WEIGHT);
      // The nominal weight G is read as kilograms-force per metre and converted to internal units.
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profSecVal.G, UnitTypeId.KilogramsForcePerMeter));

      para = symbol.get_Parameter(BuiltInParameter.STRUC_SECTION_COMMON_PERIMETER);
      // U is divided by 1000 before conversion. Example: U = 400 becomes 0.4, which is then
      // converted as square metres per metre.
      para.SetParameterValue(UnitUtils.ConvertToInternalUnits(profSecVal.U / 1000, UnitTypeId.SquareMetersPerMeter));
    }

    /// <summary>
    /// Fills the names that Create uses for lookup and duplication. Unfolded beams, dynamic
    /// profiles and ordinary profiles each take their type and name from a different source. The
    /// object type, concrete flag and handle are set the same way for every beam. A null beam
    /// returns null.
    /// </summary>
    private static FamilyDescriptor BuildFamilyDescriptor(Beam beam)
    {
      if (beam == null)
        return null;

      FamilyDescriptor desc = new FamilyDescriptor();

      if (beam is UnfoldedStraightBeam)
      {
        var unfold = beam as UnfoldedStraightBeam;
        // The beam's handle is part of the type, so each unfolded beam gets its own family name.
        // The name is the thickness in N2 format in the current culture: 12.5 gives "12.50" where
        // the decimal mark is a dot.
        desc.ProfSectionType = "Unfolded " + beam.Handle;
        desc.ProfSectionName = unfold.Thickness.ToString("N2");
        desc.ProfSectionShape = "Unfolded";
      }
      else
      {
        var pt = beam.GetProfType();
        if (pt.IsDynamic)
        {
          // For dynamic profiles the section class supplies the type and RunName the name. The
          // shape output is not kept, because ProfSectionShape is set from GetSectionShape below.
          pt.GetSectionClass(out string shape, out string type);
          desc.ProfSectionType = type;
          desc.ProfSectionName = pt.RunName;
        }
        else
        {
          desc.ProfSectionType = beam.ProfSectionType;
          desc.ProfSectionName = beam.ProfSectionName;
        }

        desc.ProfSectionShape = pt.GetSectionShape();
      }

      // This is a case-sensitive substring test on the role. "Column" or any role containing it
      // maps to Column, while "column" in lower case, or any other role, maps to Beam.
      desc.ObjectType = beam.Role.Contains("Column") ? SyncObjectType.Column : SyncObjectType.Beam;
      desc.IsConcrete = beam is ConcreteBeam;
      desc.Handle = beam.Handle;

      return desc;
    }

    /// <summary>
    /// Replaces the template family's first extrusion with one drawn from the profile outline. It
    /// keeps the template's sketch plane and offsets, adds the type and the two parameters that
    /// CreateDynamic later sets, and ties the new solid to the left and right member reference
    /// planes. Nothing is created when the template has no extrusion.
    /// </summary>
    private static void CreateExtrusion(Document doc, Polyline3d polyline, string name)
    {
      if (doc == null || polyline == null)
        return;

      var reorient = new Matrix3d();
      // The alignment maps the standard axes onto new ones: X goes to -Y, Y to Z and Z to -X. A
      // point (1, 0, 0) becomes (0, -1, 0), and (0, 0, 1) becomes (-1, 0, 0), placing the outline
      // in the template's sketch orientation.
      reorient = reorient.SetToAlignCoordSys(Point3d.kOrigin, Vector3d.kXAxis, Vector3d.kYAxis, Vector3d.kZAxis,
                                             Point3d.kOrigin, -Vector3d.kYAxis, Vector3d.kZAxis, -Vector3d.kXAxis);

      polyline.TransformBy(reorient);

      // The type name is the section name, and the two parameters are added as type parameters.
      // CreateDynamic looks them up by these exact names on the loaded symbol.
      doc.FamilyManager.NewType(name);
      doc.FamilyManager.AddParameter("Is Unfolded", GroupTypeId.General, SpecTypeId.Int.Integer, false);
      doc.FamilyManager.AddParameter("Thickness", GroupTypeId.General, SpecTypeId.Number, false);

      var profArr = new CurveArrArray();
      // Only a single closed loop is appended, so the extrusion is the outer outline with no inner
      // openings.
      profArr.Append(polyline.ToCurveLoop().ToCurveArray());

      // The template's first extrusion is used only as a pattern. Its sketch plane and offsets are
      // copied, and it is then deleted, so just the new profile solid remains in the family.
      var extrusion = doc.GetElementsFromModel<Extrusion>().FirstOrDefault();
      if (extrusion != null)
      {
        // The extrusion is solid, and the end value of 1 is replaced right away by the template
        // extrusion's start and end offsets.
        var newExtrusion = doc.FamilyCreate.NewExtrusion(true, profArr, extrusion.Sketch.SketchPlane, 1);
        if (newExtrusion != null)
        {
          newExtrusion.StartOffset = extrusion.StartOffset;
          newExtrusion.EndOffset = extrusion.EndOffset;

          // Regenerating here makes the new extrusion's geometry available before FindFace reads
          // its faces.
          doc.Regenerate();

          // The dimensions are placed in the view named "Ref. Level". If no such view exists, view
          // is null and AddDimension returns without adding anything.
          var view = doc.GetElementsFromModel<View>().Where(x => x.Name.Equals("Ref. Level")).FirstOrDefault();
          // "Member Left" is aligned to the face whose normal is -X and "Member Right" to the face
          // whose normal is +X, tying the extrusion's ends to those planes.
          AddDimension(doc, "Member Left", newExtrusion, view, XYZ.BasisX.Negate());
          AddDimension(doc, "Member Right", newExtrusion, view, XYZ.BasisX);
        }

        // The template extrusion is deleted even when NewExtrusion returned null.
        doc.Delete(extrusion.Id);
      }
    }

    /// <summary>
    /// Returns the first planar face, in solid order then face order, whose normal is almost equal
    /// to normal. Non-planar faces are skipped. It returns null when there is no geometry or no
    /// face matches. The app argument is only checked for null.
    /// </summary>
    private static PlanarFace FindFace(Autodesk.Revit.Creation.Application app, Extrusion extrusion, XYZ normal)
    {
      if (app == null || extrusion == null || normal == null)
        return null;

      // ComputeReferences must be on so that the returned face carries the Reference that
      // AddDimension aligns to.
      var options = new Options() { ComputeReferences = true };
      var geoEle = extrusion.get_Geometry(options);
      if (geoEle == null)
        return null;

      var solids = geoEle.GetSolidsFromGeometryElem();
      if (solids != null)
      {
        foreach (var solid in solids)
        {
          var faces = solid.Faces;
          foreach (var face in faces)
          {
            if (face is PlanarFace)
            {
              var planarFace = (PlanarFace)face;
              if (planarFace.FaceNormal.IsAlmostEqualTo(normal))
                return planarFace;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Locks an alignment between a named reference plane and the extrusion face with the given
    /// normal. It does nothing when the plane, the face or either reference is missing, or when any
    /// argument is null or empty.
    /// </summary>
    private static void AddDimension(Document doc, string refPlaneName, Extrusion extrusion, View view, XYZ normal)
    {
      if (doc == null || string.IsNullOrEmpty(refPlaneName) || extrusion == null || view == null)
        return;

      // The first reference plane whose name matches exactly is used; other planes of the same
      // name are ignored.
      var ref1 = doc.GetElementsFromModel<ReferencePlane>().Where(x => x.Name.Equals(refPlaneName)).FirstOrDefault();
      if (ref1 != null)
      {
        var planarFace = FindFace(doc.Application.Create, extrusion, normal);
        if (planarFace != null)
        {
          var reference1 = ref1.GetReference();
          var reference2 = planarFace.Reference;
          if (reference1 != null && reference2 != null)
          {
            try
            {
              // The alignment is locked only when CanBeLocked allows it. A throw here goes to
              // SCAssert.Assert, leaving that side unconstrained while family creation continues.
              var dim = doc.FamilyCreate.NewAlignment(view, reference1, reference2);
              if (dim != null && dim.CanBeLocked())
                dim.IsLocked = true;
            }
            catch (Exception ex) { SCAssert.Assert(false, ex); }
          }
        }
      }
    }

    /// <summary>
    /// Returns the type ids of the families named familyName, loading filename only when no such
    /// family is present. An empty familyName returns an empty list without searching. The result
    /// is also empty when nothing matches and the file is absent or fails to load.
    /// </summary>
    private static List<ElementId> LoadEntireFamily(Document doc, string filename, string familyName, BuiltInCategory cat)
    {
      if (string.IsNullOrEmpty(familyName))
        return new List<ElementId>();

      var result = new List<ElementId>();
      var families = doc.GetElementsFromModel<Autodesk.Revit.DB.Family>().Where(x => x.Name.Equals(familyName)).ToList();

      // BuiltInCategory.INVALID turns the category filter off, so families of that name in any
      // category are kept.
      if (cat != BuiltInCategory.INVALID)
        families = families.Where(x => x.FamilyCategory.BuiltInCategory == cat).ToList();

      if (families.Count == 0 && !string.IsNullOrEmpty(filename) && File.Exists(filename))
      {
        Family family = null;
        SteelModelUtilities.StartAndCommit(doc, "Load family",
                                          () =>
                                          {
                                            // A false result from the plain load is retried with
                                            // LoadFamilyOptions. The lambda returns true either
                                            // way, so a family that still fails to load only shows
                                            // as a null family.
                                            var isLoaded = doc.LoadFamily(filename, out family);
                                            if (!isLoaded)
                                              doc.LoadFamily(filename, new LoadFamilyOptions(), out family);

                                            return true;
                                          });

        if (family != null)
          families.Add(family);
      }

      // Ids are collected from every matching family, so the result can mix types of several
      // families that share the name.
      foreach (var f in families)
        result.AddRange(f.GetFamilySymbolIds());

      return result;
    }

    /// <summary>
    /// Writes the family document to filePath, overwriting an existing file, then closes it without
    /// saving again. If SaveAs throws, Close is skipped and the exception goes to SCAssert.Assert.
    /// </summary>
    private static void SaveFamily(Document family, string filePath)
    {
      SaveAsOptions options = new SaveAsOptions();
      options.OverwriteExistingFile = true;

      try
      {
        family.SaveAs(filePath, options);
        family.Close(false);
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }
    }

    /// <summary>
    /// Removes a temp family file if it exists. An empty path returns at once, and a failing delete
    /// goes to SCAssert.Assert instead of stopping the caller.
    /// </summary>
    private static void DeleteFamily(string filePath)
    {
      if (string.IsNullOrEmpty(filePath))
        return;

      try
      {
        if (File.Exists(filePath))
          File.Delete(filePath);
      }
      catch (Exception ex) { SCAssert.Assert(false, ex); }
    }

    /// <summary>
    /// Lists the HSS, grating and joist types that Create sends to CreateDynamic instead of
    /// duplicating a template type. Create consults it only after IsConcreteProfile has returned
    /// false.
    /// </summary>
    internal static bool IsPSDynamic(ProfileType.eProfType type)
    {
      bool isDyn = false;
      switch (type)
      {
        case ProfileType.eProfType.kCircHSS:
        case ProfileType.eProfType.kRectHSS:
        case ProfileType.eProfType.kGrating:
        case ProfileType.eProfType.kJoistLH:
        case ProfileType.eProfType.kJoistLHQ:
        case ProfileType.eProfType.kJoistLJSeries:
        case ProfileType.eProfType.kJoist30KSeries:
        case ProfileType.eProfType.kJoist20KSeries:
        case ProfileType.eProfType.kJoistKCS_Series:
        case ProfileType.eProfType.kJoistKD_Series:
        case ProfileType.eProfType.kJoistKSP_Series:
        case ProfileType.eProfType.kJoistK_Series:
        case ProfileType.eProfType.kJoistMSP_Series:
        case ProfileType.eProfType.kJoistMS_Series:
        case ProfileType.eProfType.kJoistMT_Series:
        case ProfileType.eProfType.kJoistKNB_Series:
        case ProfileType.eProfType.kJoistKND_Series:
        case ProfileType.eProfType.kJoistKNL_Series:
          isDyn = true;
          break;
        default:
          break;
      }

      return isDyn;
    }

    /// <summary>
    /// Besides kRefined, the test covers every value from kTube to kPipe16plus inclusive, so it
    /// depends on the order in which the enumeration declares those values.
    /// </summary>
    internal static bool IsUnsupported(ProfileType.eProfType type)
    {
      bool isUns = false;
      if ((type == ProfileType.eProfType.kRefined)
        || (type >= ProfileType.eProfType.kTube && type <= ProfileType.eProfType.kPipe16plus))
      {
        isUns = true;
      }

      return isUns;
    }

    /// <summary>
    /// Types listed here always reach CreateR in Create, ahead of the dynamic check and the switch,
    /// whatever shape their names suggest.
    /// </summary>
    internal static bool IsConcreteProfile(ProfileType.eProfType type)
    {
      if (type == ProfileType.eProfType.kCircleCP ||
          type == ProfileType.eProfType.kConcreteGeom ||
          type == ProfileType.eProfType.kConPolyline ||
          type == ProfileType.eProfType.kCC ||
          type == ProfileType.eProfType.kDCT ||
          type == ProfileType.eProfType.kDCT_C ||
          type == ProfileType.eProfType.kDCT_CT ||
          type == ProfileType.eProfType.kDCT_T ||
          type == ProfileType.eProfType.kL ||
          type == ProfileType.eProfType.kL_C ||
          type == ProfileType.eProfType.kL_CT ||
          type == ProfileType.eProfType.kL_T ||
          type == ProfileType.eProfType.kQT ||
          type == ProfileType.eProfType.kQT_C ||
          type == ProfileType.eProfType.kQT_CT ||
          type == ProfileType.eProfType.kQT_T ||
          type == ProfileType.eProfType.kRC ||
          type == ProfileType.eProfType.kRCS ||
          type == ProfileType.eProfType.kRCT ||
          type == ProfileType.eProfType.kRCT_C ||
          type == ProfileType.eProfType.kRCT_CT ||
          type == ProfileType.eProfType.kRCT_T ||
          type == ProfileType.eProfType.kPCPlateI ||
          type == ProfileType.eProfType.kPCPlateI_C ||
          type == ProfileType.eProfType.kPCPlateI_CT ||
          type == ProfileType.eProfType.kPCPlateI_T ||
          type == ProfileType.eProfType.kPCPlateL ||
          type == ProfileType.eProfType.kPCPlateL_C ||
          type == ProfileType.eProfType.kPCPlateL_CT ||
          type == ProfileType.eProfType.kPCPlateL_T ||
          type == ProfileType.eProfType.kPCPlateQT ||
          type == ProfileType.eProfType.kPCPlateQT_C ||
          type == ProfileType.eProfType.kPCPlateQT_CT ||
          type == ProfileType.eProfType.kPCPlateQT_T ||
          type == ProfileType.eProfType.kPCPlateT ||
          type == ProfileType.eProfType.kPCPlateT_C ||
          type == ProfileType.eProfType.kPCPlateT_CT ||
          type == ProfileType.eProfType.kPCPlateT_T ||
          type == ProfileType.eProfType.kPCPrecastDT ||
          type == ProfileType.eProfType.kPCPrecastDT_C ||
          type == ProfileType.eProfType.kPCPrecastDT_CT ||
          type == ProfileType.eProfType.kPCPrecastDT_T ||
          type == ProfileType.eProfType.kPCPrecastHR ||
          type == ProfileType.eProfType.kPCPrecastHR_C ||
          type == ProfileType.eProfType.kPCPrecastHR_CT ||
          type == ProfileType.eProfType.kPCPrecastHR_T ||
          type == ProfileType.eProfType.kPCPrecastL ||
          type == ProfileType.eProfType.kPCPrecastL_C ||
          type == ProfileType.eProfType.kPCPrecastL_CT ||
          type == ProfileType.eProfType.kPCPrecastL_T ||
          type == ProfileType.eProfType.kPCPrecastQT ||
          type == ProfileType.eProfType.kPCPrecastQT_C ||
          type == ProfileType.eProfType.kPCPrecastQT_CT ||
          type == ProfileType.eProfType.kPCPrecastQT_T ||
          type == ProfileType.eProfType.kPCPrecastT ||
          type == ProfileType.eProfType.kPCPrecastT_C ||
          type == ProfileType.eProfType.kPCPrecastT_CT ||
          type == ProfileType.eProfType.kPCPrecastT_T ||
          type == ProfileType.eProfType.kPCPrestressedColumn ||
          type == ProfileType.eProfType.kPCPrestressedGirder)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Passed to the family-building transaction in CreateDynamic so that warnings raised there are
    /// removed before commit.
    /// </summary>
    internal class DynamicProfilePreprocessor : IFailuresPreprocessor
    {
      public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
      {
        // Only warnings are deleted, and only while the accessor is active. Errors are left in
        // place, and Continue lets the transaction go on.
        if (failuresAccessor.IsActive() == true)
          failuresAccessor.DeleteAllWarnings();

        return FailureProcessingResult.Continue;
      }
    }
  }
}
