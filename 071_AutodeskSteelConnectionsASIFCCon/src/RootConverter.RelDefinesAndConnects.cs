/*
 * Converts IFC2X3 relationship objects from the associates, defines and connects families into
 * handles in the export file held by ASExporter.EDMFile. Every converter first looks up the
 * object's EIN in the exporter cache and returns the stored handle on a hit. The general overloads
 * (IfcRelDefines, IfcRelDefinesByProperties, IfcRelConnects, IfcRelConnectsElements,
 * IfcRelConnectsStructuralMember) then pass subtypes on to their own overload by runtime type
 * check. Otherwise the method creates a new entity, copies the type's own attributes from
 * recursively converted references, and calls a shared setter for the inherited attributes. Only
 * after all attributes are written is the new handle registered in the cache under the EIN.
 */
using System.Linq;
using Autodesk.SteelConnections;
using Autodesk.SteelConnections.ASIFC;
using Autodesk.SteelConnections.ASIFC.Converters;
using Autodesk.Revit.DB.IFC;
using RevitCommon = Revit.IFC.Common;

namespace Autodesk.SteelConnections.ASIFC.Converters {
  public static partial class RootConverter {
    /// <summary>
    /// Builds an IfcRelAssociatesProfileProperties entity; each optional reference is written only
    /// when it exists and its conversion yields a handle with a value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelAssociatesProfileProperties rel) {
      // Cache hit: the same source object is exported once and later callers share that entity.
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      // The instance is created in the exporter's shared file, so every handle set on it below
      // must come from that same file.
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelAssociatesProfileProperties);
      if (null != rel.RelatingProfileProperties) {
        var attr = rel.RelatingProfileProperties.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingProfileProperties", attr);
        }
      }
      if (null != rel.ProfileSectionLocation) {
        var attr = rel.ProfileSectionLocation.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "ProfileSectionLocation", attr);
        }
      }
      // ProfileOrientation goes through ToIFCData rather than a handle conversion; a null result
      // leaves the attribute unset.
      var orientation = rel.ProfileOrientation.ToIFCData();
      if (orientation != null) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "ProfileOrientation", orientation);
      }
      // SetRelAssociates writes the attributes shared by all associates relationships. It is
      // called after the subtype attributes, on the same handle.
      SetRelAssociates(rel, hnd);

      #endregion

      // Registration happens only once the entity is fully populated, so a cache hit always
      // returns a completed entity.
      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelAssociatesAppliedValue. The relating applied value is written only if it is
    /// present and converts to a handle with a value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelAssociatesAppliedValue rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelAssociatesAppliedValue);
      if (null != rel.RelatingAppliedValue) {
        var attr = rel.RelatingAppliedValue.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingAppliedValue", attr);
        }
      }
      SetRelAssociates(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelAssociatesApproval. Unlike most references in this file, RelatingApproval is
    /// converted without first checking it for null.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelAssociatesApproval rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelAssociatesApproval);
      var attr = rel.RelatingApproval.ToIFCAnyHandle();
      if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingApproval", attr);
      }
      SetRelAssociates(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelAssociatesConstraint, including its optional Intent value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelAssociatesConstraint rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelAssociatesConstraint);
      // Intent is a wrapped value; its underlying Value is stored directly as a plain attribute,
      // with no handle conversion.
      if (null != rel.Intent) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "Intent", rel.Intent.Value);
      }
      if (null != rel.RelatingConstraint) {
        var attr = rel.RelatingConstraint.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingConstraint", attr);
        }
      }
      SetRelAssociates(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Entry point for any IfcRelDefines. Recognised subtypes go to their own overload, and only an
    /// object matching neither check becomes a plain IfcRelDefines entity.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelDefines rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      // The dispatched overload checks the cache again for the same EIN, so repeated calls through
      // either path return one handle.
      if (rel is IFC2X3.IfcRelDefinesByProperties) {
          return ((IFC2X3.IfcRelDefinesByProperties)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelDefinesByType) {
          return ((IFC2X3.IfcRelDefinesByType)rel).ToIFCAnyHandle();
      }
      #region Mapping
      // Reached only when rel is neither IfcRelDefinesByProperties nor IfcRelDefinesByType.
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelDefines);
      SetRelDefines(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelDefinesByProperties. It first passes IfcRelOverridesProperties instances on so
    /// that their extra attribute is not lost.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelDefinesByProperties rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      // Without this dispatch, an overriding relationship would be exported as a plain
      // IfcRelDefinesByProperties entity.
      if (rel is IFC2X3.IfcRelOverridesProperties) {
          return ((IFC2X3.IfcRelOverridesProperties)rel).ToIFCAnyHandle();
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelDefinesByProperties);
      SetRelDefinesByProperties(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelDefinesByType. It converts RelatingType directly, with no prior null check,
    /// before setting the shared IfcRelDefines attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelDefinesByType rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelDefinesByType);
      var attr = rel.RelatingType.ToIFCAnyHandle();
      if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingType", attr);
      }
      SetRelDefines(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelOverridesProperties. The overriding properties become a list attribute, and
    /// SetRelDefinesByProperties writes the inherited attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelOverridesProperties rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelOverridesProperties);
      // The Count check skips building a list when the collection is null or empty.
      if (rel.OverridingProperties != null && rel.OverridingProperties.Count > 0) {
        var attr = new System.Collections.Generic.List<IFCAnyHandle>();
        // Items that convert to a null or valueless handle are dropped. For example, three
        // properties of which one fails give a two-element list.
        foreach (var item in rel.OverridingProperties) {
          var attrib = item.ToIFCAnyHandle();
          if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attrib)) {
            attr.Add(attrib);
          }
        }
        // If every item was dropped, the attribute is left unset rather than written as an empty
        // list.
        if (attr.Count > 0) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "OverridingProperties", attr);
        }
      }
      // The parent setter is used here, so the inherited attributes are populated just as in the
      // IfcRelDefinesByProperties overload.
      SetRelDefinesByProperties(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Entry point for any IfcRelConnects. The `is` checks are tried in order and the first match
    /// wins; an object matching none becomes a plain IfcRelConnects entity with only root
    /// attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnects rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      // Each branch returns directly, so the generic mapping below never runs for a matched
      // subtype.
      if (rel is IFC2X3.IfcRelSequence) {
          return ((IFC2X3.IfcRelSequence)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsElements) {
          return ((IFC2X3.IfcRelConnectsElements)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelVoidsElement) {
          return ((IFC2X3.IfcRelVoidsElement)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsPortToElement) {
          return ((IFC2X3.IfcRelConnectsPortToElement)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsPorts) {
          return ((IFC2X3.IfcRelConnectsPorts)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsStructuralActivity) {
          return ((IFC2X3.IfcRelConnectsStructuralActivity)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsStructuralElement) {
          return ((IFC2X3.IfcRelConnectsStructuralElement)rel).ToIFCAnyHandle();
      }
      // IfcRelConnectsWithEccentricity is not tested here; it reaches its overload through the
      // IfcRelConnectsStructuralMember dispatch.
      if (rel is IFC2X3.IfcRelConnectsStructuralMember) {
          return ((IFC2X3.IfcRelConnectsStructuralMember)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelContainedInSpatialStructure) {
          return ((IFC2X3.IfcRelContainedInSpatialStructure)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelCoversBldgElements) {
          return ((IFC2X3.IfcRelCoversBldgElements)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelCoversSpaces) {
          return ((IFC2X3.IfcRelCoversSpaces)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelFillsElement) {
          return ((IFC2X3.IfcRelFillsElement)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelFlowControlElements) {
          return ((IFC2X3.IfcRelFlowControlElements)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelProjectsElement) {
          return ((IFC2X3.IfcRelProjectsElement)rel).ToIFCAnyHandle();
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnects);
      // A null third argument is passed to SetRoot, the same as in the other connects converters
      // in this file.
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsPortToElement, linking a port to the element that holds it; both ends are
    /// optional.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsPortToElement rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsPortToElement);
      if (null != rel.RelatingPort) {
        var attr = rel.RelatingPort.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingPort", attr);
        }
      }
      if (null != rel.RelatedElement) {
        // The cast selects the IfcProduct overload of ToIFCAnyHandle at compile time. An object
        // that is not an IfcProduct throws InvalidCastException here.
        var attr = ((IFC2X3.IfcProduct)rel.RelatedElement).ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedElement", attr);
        }
      }
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelSequence. Both process ends are converted without a null check, while TimeLag and
    /// SequenceType are optional.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelSequence rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelSequence);
      var attr = rel.RelatingProcess.ToIFCAnyHandle();
      if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingProcess", attr);
      }
      var attr1 = rel.RelatedProcess.ToIFCAnyHandle();
      if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr1)) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedProcess", attr1);
      }
      if (null != rel.TimeLag) {
        // TimeLag is stored as its raw Value, not as a handle.
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "TimeLag", rel.TimeLag.Value);
      }
      if (null != rel.SequenceType) {
        // SequenceType is turned into an IFC enumeration value before it is stored.
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "SequenceType", rel.SequenceType.ToIFCEnumeration());
      }
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsElements. It passes the realizing-elements and path-element subtypes to
    /// their own overloads; otherwise it writes only the shared connects-elements attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsElements rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      if (rel is IFC2X3.IfcRelConnectsWithRealizingElements) {
          return ((IFC2X3.IfcRelConnectsWithRealizingElements)rel).ToIFCAnyHandle();
      }
      if (rel is IFC2X3.IfcRelConnectsPathElements) {
          return ((IFC2X3.IfcRelConnectsPathElements)rel).ToIFCAnyHandle();
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsElements);
      // SetRelConnectsElements is also the final step of both subtype overloads, so the common
      // attributes are written the same way in all three cases.
      SetRelConnectsElements(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsWithRealizingElements, with the realizing elements stored as a handle
    /// list.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsWithRealizingElements rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsWithRealizingElements);
      // There is no Count guard here. An empty collection gives an empty list, which the check
      // below then skips.
      if (rel.RealizingElements != null) {
        var attr = new System.Collections.Generic.List<IFCAnyHandle>();
        foreach (var item in rel.RealizingElements) {
          // Each element is cast to IfcProduct to pick that conversion overload; a non-IfcProduct
          // item throws InvalidCastException.
          var attrib = ((IFC2X3.IfcProduct)item).ToIFCAnyHandle();
          if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attrib)) {
            attr.Add(attrib);
          }
        }
        if (attr.Count > 0) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RealizingElements", attr);
        }
      }
      if (null != rel.ConnectionType) {
        // ConnectionType is optional and stored as its raw Value.
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "ConnectionType", rel.ConnectionType.Value);
      }
      SetRelConnectsElements(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsPathElements: the priority lists on both sides and the connection type
    /// enumerations.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsPathElements rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsPathElements);
      if (null != rel.RelatingPriorities && rel.RelatingPriorities.Count > 0) {
        // Each priority wrapper is unwrapped to its Value. For example, wrappers holding 1 and 2
        // become the list [1, 2], and empty lists are not written.
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingPriorities", rel.RelatingPriorities.Select(xx => xx.Value).ToList());
      }
      if (null != rel.RelatedPriorities && rel.RelatedPriorities.Count > 0) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedPriorities", rel.RelatedPriorities.Select(xx => xx.Value).ToList());
      }
      if (null != rel.RelatedConnectionType) {
        // Connection types are converted to IFC enumerations; null means the attribute is omitted.
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedConnectionType", rel.RelatedConnectionType.ToIFCEnumeration());
      }
      if (null != rel.RelatingConnectionType) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingConnectionType", rel.RelatingConnectionType.ToIFCEnumeration());
      }
      SetRelConnectsElements(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsPorts: the relating and related ports plus an optional realizing element,
    /// each written only if it converts to a handle with a value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsPorts rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsPorts);
      if (null != rel.RelatingPort) {
        var attr = rel.RelatingPort.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingPort", attr);
        }
      }
      if (null != rel.RelatedPort) {
        var attr = rel.RelatedPort.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedPort", attr);
        }
      }
      if (null != rel.RealizingElement) {
        // The cast to IfcProduct decides which conversion overload runs for the realizing element.
        var attr = ((IFC2X3.IfcProduct)rel.RealizingElement).ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RealizingElement", attr);
        }
      }
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsStructuralActivity. RelatingElement is converted without a null check,
    /// while RelatedStructuralActivity is optional.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsStructuralActivity rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsStructuralActivity);
      var attr = rel.RelatingElement.ToIFCAnyHandle();
      if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
        RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingElement", attr);
      }
      if (null != rel.RelatedStructuralActivity) {
        var attr1 = rel.RelatedStructuralActivity.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr1)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedStructuralActivity", attr1);
        }
      }
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsStructuralElement, converting the relating element through the IfcProduct
    /// overload.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsStructuralElement rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsStructuralElement);
      if (null != rel.RelatingElement) {
        var attr = ((IFC2X3.IfcProduct)rel.RelatingElement).ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatingElement", attr);
        }
      }
      if (null != rel.RelatedStructuralMember) {
        var attr = rel.RelatedStructuralMember.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "RelatedStructuralMember", attr);
        }
      }
      SetRoot(rel, hnd, null);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsStructuralMember. Eccentric connections are passed to their own overload;
    /// the rest get only the shared member attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsStructuralMember rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      // Without this dispatch, an eccentric connection would lose its ConnectionConstraint
      // attribute on export.
      if (rel is IFC2X3.IfcRelConnectsWithEccentricity) {
          return ((IFC2X3.IfcRelConnectsWithEccentricity)rel).ToIFCAnyHandle();
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsStructuralMember);
      SetRelConnectsStructuralMember(rel, hnd);

      #endregion

      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

    /// <summary>
    /// Maps IfcRelConnectsWithEccentricity: the optional connection constraint, then the attributes
    /// shared with IfcRelConnectsStructuralMember.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IFC2X3.IfcRelConnectsWithEccentricity rel) {
      IFCAnyHandle hnd = ASExporter.GetHandleFromCache(rel.EIN);
      if (hnd != null) {
        return hnd;
      }
      #region Mapping
      hnd = RevitCommon.Utility.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, RevitCommon.Enums.IFCEntityType.IfcRelConnectsWithEccentricity);
      if (null != rel.ConnectionConstraint) {
        var attr = rel.ConnectionConstraint.ToIFCAnyHandle();
        if (!RevitCommon.Utility.IFCAnyHandleUtil.IsNullOrHasNoValue(attr)) {
          RevitCommon.Utility.IFCAnyHandleUtil.SetAttribute(hnd, "ConnectionConstraint", attr);
        }
      }
      // The shared setter runs after the subtype attribute, following the same order as every
      // other converter in this file.
      SetRelConnectsStructuralMember(rel, hnd);

      #endregion

      // The cache entry is keyed by the source object's EIN. A later call with the same EIN
      // returns this handle, even when it arrives through a base-type overload.
      ASExporter.RegisterToCache(rel.EIN, hnd);
      return hnd;
    }

  }
}
