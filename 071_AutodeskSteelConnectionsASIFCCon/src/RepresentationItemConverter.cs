/*
 * Converts an in-memory IFC2X3 graph of representation items into entity handles created in
 * ASExporter.EDMFile, with one extension overload for each entity type handled. Each public
 * overload first returns any handle already cached under the item's EIN. Otherwise it either
 * forwards to the overload for the runtime subtype through a chain of is-tests, or creates its own
 * entity, fills its attributes by converting referenced items recursively, registers the new
 * handle under the EIN and returns it. Attributes shared by a supertype are written by private Set
 * helpers, which concrete overloads call after setting their own fields. Selects, profiles, styles
 * and texture maps go to sibling converter classes.
 */
using Revit.IFC.Common.Enums;
using Revit.IFC.Common.Utility;
using EbInstanceModel;
using Autodesk.Revit.DB.IFC;
using IFC2X3;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
  /// <summary>
  /// The class keeps no state of its own; everything shared between calls goes through the
  /// ASExporter cache. Converting the same source object twice, or two objects that carry the same
  /// EIN, therefore yields one handle, and the entity is written to the file once.
  /// </summary>
  public static class RepresentationItemConverter
  {
    /// <summary>
    /// Entry point for any representation item. Extension methods bind on the compile-time type, so
    /// a caller that holds only an IfcRepresentationItem lands here, and the is-chain below
    /// recovers the runtime type. The subtype overload repeats the cache lookup with the same EIN,
    /// which finds nothing new and costs only a second lookup.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRepresentationItem rItem)
    {
      // The EIN is the cache key in every public overload of this class. A non-null hit ends the
      // call before any entity is created, so a shared sub-item, such as one point used by two
      // curves, is written once and referenced through a single handle.
      var anyHandle = ASExporter.GetHandleFromCache(rItem.EIN);
      if (anyHandle != null)
        return anyHandle;

      // The cast is what makes the compiler choose the more specific overload. Without it the call
      // would bind back to this same method, find nothing in the cache again, and recurse without
      // end.
      if (rItem is IfcGeometricRepresentationItem)
      {
        anyHandle = ((IfcGeometricRepresentationItem)rItem).ToIFCAnyHandle();
        return anyHandle;
      }

      if (rItem is IfcTopologicalRepresentationItem)
      {
        anyHandle = ((IfcTopologicalRepresentationItem)rItem).ToIFCAnyHandle();
        return anyHandle;
      }

      if (rItem is IfcMappedItem)
      {
        anyHandle = ((IfcMappedItem)rItem).ToIFCAnyHandle();
        return anyHandle;
      }

      if (rItem is IfcStyledItem)
      {
        anyHandle = ((IfcStyledItem)rItem).ToIFCAnyHandle();
        return anyHandle;
      }

      // Reached only when the item matches none of the four groups above. A bare
      // IfcRepresentationItem instance is created with no attributes and cached, so later lookups
      // of the same EIN reuse it instead of creating another empty entity.
      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRepresentationItem);
      ASExporter.RegisterToCache(rItem.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Converts a mapped item. MappingSource goes through OtherConverters because its type has no
    /// overload in this class, and MappingTarget goes through the overload for its declared type.
    /// Each attribute is written only when the source member exists and its conversion yields a
    /// handle with a value, so a missing target leaves the attribute unset rather than set to an
    /// empty handle.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcMappedItem mappedItem)
    {
      var anyHandle = ASExporter.GetHandleFromCache(mappedItem.EIN);
      if (anyHandle != null)
        return anyHandle;

      // The entity is created before its children are converted, and it is registered only at the
      // end, after every attribute has been set.
      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcMappedItem);
      if (mappedItem.MappingSource != null)
      {
        var mappingSource = OtherConverters.ToIFCAnyHandle(mappedItem.MappingSource);
        // IsNullOrHasNoValue rejects both a null reference and a handle without a value, so either
        // outcome of the nested conversion simply leaves MappingSource unset.
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(mappingSource))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "MappingSource", mappingSource);
      }

      if (mappedItem.MappingTarget != null)
      {
        var mappingTarget = mappedItem.MappingTarget.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(mappingTarget))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "MappingTarget", mappingTarget);
      }

      ASExporter.RegisterToCache(mappedItem.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Styled items carry Item, Styles and Name. Annotation occurrences are a subtype and are
    /// forwarded before a plain IfcStyledItem is created, so they receive their own annotation
    /// entity types.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcStyledItem styledItem)
    {
      var anyHandle = ASExporter.GetHandleFromCache(styledItem.EIN);
      if (anyHandle != null)
        return anyHandle;

      // Returning straight from the subtype overload means that overload creates, fills and
      // registers the handle; this method registers nothing on that path.
      if (styledItem is IfcAnnotationOccurrence)
        return ((IfcAnnotationOccurrence)styledItem).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStyledItem);
      // SetStyledItem writes the inherited Item, Styles and Name attributes. Every styled-item and
      // annotation overload below calls it, so a change to that helper affects all of them at
      // once.
      SetStyledItem(styledItem, anyHandle);
      ASExporter.RegisterToCache(styledItem.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Dispatches an annotation occurrence to one of five more specific kinds. Only when none of
    /// them matches is a plain IfcAnnotationOccurrence created, carrying just the styled-item
    /// attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationOccurrence occ)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occ.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (occ is IfcAnnotationSymbolOccurrence)
        return ((IfcAnnotationSymbolOccurrence)occ).ToIFCAnyHandle();

      // Curve occurrences have their own dispatcher, which splits off dimension and projection
      // curves, so this one test can lead to three different entity types.
      if (occ is IfcAnnotationCurveOccurrence)
        return ((IfcAnnotationCurveOccurrence)occ).ToIFCAnyHandle();

      if (occ is IfcAnnotationTextOccurrence)
        return ((IfcAnnotationTextOccurrence)occ).ToIFCAnyHandle();

      if (occ is IfcAnnotationFillAreaOccurrence)
        return ((IfcAnnotationFillAreaOccurrence)occ).ToIFCAnyHandle();

      if (occ is IfcAnnotationSurfaceOccurrence)
        return ((IfcAnnotationSurfaceOccurrence)occ).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationOccurrence);
      SetStyledItem(occ, anyHandle);
      ASExporter.RegisterToCache(occ.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Dimension and projection curves add no attributes here. The split exists only to create the
    /// matching entity type; each case writes the same styled-item data.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationCurveOccurrence occurence)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occurence.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (occurence is IfcDimensionCurve)
        return ((IfcDimensionCurve)occurence).ToIFCAnyHandle();

      if (occurence is IfcProjectionCurve)
        return ((IfcProjectionCurve)occurence).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationCurveOccurrence);
      SetStyledItem(occurence, anyHandle);
      ASExporter.RegisterToCache(occurence.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A symbol occurrence has nothing beyond the styled-item attributes, so it differs from the
    /// generic annotation occurrence only in the entity type created.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationSymbolOccurrence occurence)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occurence.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationSymbolOccurrence);
      SetStyledItem(occurence, anyHandle);
      ASExporter.RegisterToCache(occurence.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Same shape as the symbol occurrence: create the text-occurrence entity, copy the styled-item
    /// attributes through SetStyledItem, then register it under the EIN.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationTextOccurrence occurence)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occurence.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationTextOccurrence);
      SetStyledItem(occurence, anyHandle);
      ASExporter.RegisterToCache(occurence.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A dimension curve is written exactly like its parent curve occurrence; only the entity type
    /// passed to CreateInstance changes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDimensionCurve dimCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(dimCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDimensionCurve);
      SetStyledItem(dimCurve, anyHandle);
      ASExporter.RegisterToCache(dimCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A projection curve follows the same steps as the dimension curve above, with its own entity
    /// type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcProjectionCurve curve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(curve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcProjectionCurve);
      SetStyledItem(curve, anyHandle);
      ASExporter.RegisterToCache(curve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A fill-area occurrence adds FillStyleTarget, converted by the overload for its declared
    /// type, and GlobalOrLocal, mapped by ToIFCEnumeration. These are set before the styled-item
    /// attributes, and the order does not matter because each attribute is addressed by name.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationFillAreaOccurrence occurence)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occurence.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationFillAreaOccurrence);
      if (occurence.FillStyleTarget != null)
      {
        var fillStyleTarget = occurence.FillStyleTarget.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(fillStyleTarget))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FillStyleTarget", fillStyleTarget);
      }

      // GlobalOrLocal is tested only for null, with no IsNullOrHasNoValue step, because the
      // enumeration conversion produces a value rather than an entity handle.
      if (occurence.GlobalOrLocal != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "GlobalOrLocal", occurence.GlobalOrLocal.ToIFCEnumeration());

      SetStyledItem(occurence, anyHandle);
      ASExporter.RegisterToCache(occurence.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A surface occurrence, like the symbol and text occurrences, adds nothing to the styled-item
    /// attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationSurfaceOccurrence occurence)
    {
      var anyHandle = ASExporter.GetHandleFromCache(occurence.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationSurfaceOccurrence);
      SetStyledItem(occurence, anyHandle);
      ASExporter.RegisterToCache(occurence.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Routes a topological item to the overload for connected face sets, edges, faces, face
    /// bounds, paths, vertices or loops. In C# the first matching is-test wins, so any listed type
    /// that derives from another listed type must stay above its base. A new subtype belongs in the
    /// dispatcher of its nearest base.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcTopologicalRepresentationItem topoRItem)
    {
      var anyHandle = ASExporter.GetHandleFromCache(topoRItem.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (topoRItem is IfcConnectedFaceSet)
        return ((IfcConnectedFaceSet)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcEdge)
        return ((IfcEdge)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcFace)
        return ((IfcFace)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcFaceBound)
        return ((IfcFaceBound)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcPath)
        return ((IfcPath)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcVertex)
        return ((IfcVertex)topoRItem).ToIFCAnyHandle();

      if (topoRItem is IfcLoop)
        return ((IfcLoop)topoRItem).ToIFCAnyHandle();

      // Fallback for a topological item of none of the listed kinds: a bare instance with no
      // attributes, cached like any other so that it is created once.
      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTopologicalRepresentationItem);
      ASExporter.RegisterToCache(topoRItem.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A path is an ordered list of oriented edges. The edges are converted in list order and the
    /// surviving handles keep that order. The attribute is written only when at least one edge
    /// converts, so a path of three edges whose conversions all yield no value ends up with no
    /// EdgeList.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPath path)
    {
      var anyHandle = ASExporter.GetHandleFromCache(path.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPath);
      // Null and empty lists are both skipped, which keeps an empty aggregate out of the file.
      if (path.EdgeList != null && path.EdgeList.Count > 0)
      {
        var edgeList = new List<IFCAnyHandle>();
        // The foreach casts each element to IfcOrientedEdge. An element of any other runtime type
        // throws InvalidCastException here, so the list must hold only oriented edges.
        foreach (IfcOrientedEdge edge in path.EdgeList)
        {
          var edgeHnd = edge.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(edgeHnd))
            edgeList.Add(edgeHnd);
        }
        if (edgeList.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "EdgeList", edgeList);
      }

      ASExporter.RegisterToCache(path.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Connected face sets split into closed and open shells. All three kinds share the CfsFaces
    /// attribute written by SetConnectedFaceSet, so they differ only in the entity type created.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcConnectedFaceSet connFaceSet)
    {
      var anyHandle = ASExporter.GetHandleFromCache(connFaceSet.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (connFaceSet is IfcClosedShell)
        return ((IfcClosedShell)connFaceSet).ToIFCAnyHandle();

      if (connFaceSet is IfcOpenShell)
        return ((IfcOpenShell)connFaceSet).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcConnectedFaceSet);
      SetConnectedFaceSet(connFaceSet, anyHandle);
      ASExporter.RegisterToCache(connFaceSet.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A closed shell gets its faces from SetConnectedFaceSet. The same overload also handles the
    /// voids of a faceted brep, so a shell used both as a face set and as a void is written once.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcClosedShell closedShell)
    {
      var anyHandle = ASExporter.GetHandleFromCache(closedShell.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcClosedShell);
      SetConnectedFaceSet(closedShell, anyHandle);
      ASExporter.RegisterToCache(closedShell.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// An open shell is filled the same way as a closed shell and differs from it only in entity
    /// type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcOpenShell openShell)
    {
      var anyHandle = ASExporter.GetHandleFromCache(openShell.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOpenShell);
      SetConnectedFaceSet(openShell, anyHandle);
      ASExporter.RegisterToCache(openShell.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Edge dispatch. Oriented edges, edge curves and subedges each set their own attributes and
    /// then call SetEdge for EdgeStart and EdgeEnd; a plain IfcEdge gets only those two attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcEdge edge)
    {
      var anyHandle = ASExporter.GetHandleFromCache(edge.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (edge is IfcOrientedEdge)
        return ((IfcOrientedEdge)edge).ToIFCAnyHandle();

      if (edge is IfcEdgeCurve)
        return ((IfcEdgeCurve)edge).ToIFCAnyHandle();

      if (edge is IfcSubedge)
        return ((IfcSubedge)edge).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEdge);
      SetEdge(edge, anyHandle);
      ASExporter.RegisterToCache(edge.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// An oriented edge wraps another edge. EdgeElement goes back through the edge dispatcher, so
    /// it may itself be an edge curve or a subedge, and Orientation is copied as the stored flag.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcOrientedEdge edge)
    {
      var anyHandle = ASExporter.GetHandleFromCache(edge.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOrientedEdge);
      if (edge.EdgeElement != null)
      {
        var edgeElement = edge.EdgeElement.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(edgeElement))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "EdgeElement", edgeElement);
      }

      // Value is read only after the null test, so an unset flag leaves the attribute empty
      // instead of raising an exception.
      if (edge.Orientation != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Orientation", edge.Orientation.Value);

      // SetEdge runs after the oriented-edge fields and converts EdgeStart and EdgeEnd. Because
      // the cache is keyed by EIN, two edges that share a vertex object refer to one vertex
      // handle.
      SetEdge(edge, anyHandle);
      ASExporter.RegisterToCache(edge.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// For an edge curve, EdgeGeometry is converted by the overload for its declared type and
    /// SameSense is copied unchanged; the start and end vertices then come from SetEdge.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcEdgeCurve edge)
    {
      var anyHandle = ASExporter.GetHandleFromCache(edge.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEdgeCurve);
      if (edge.EdgeGeometry != null)
      {
        var anyHnd = edge.EdgeGeometry.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(anyHnd))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "EdgeGeometry", anyHnd);
      }

      if (edge.SameSense != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SameSense", edge.SameSense.Value);

      SetEdge(edge, anyHandle);
      ASExporter.RegisterToCache(edge.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A subedge refers to its ParentEdge, which goes back through the edge dispatcher. A chain of
    /// nested subedges therefore recurses once per level, and each level is registered only after
    /// its parent edge has been converted.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSubedge subEdge)
    {
      var anyHandle = ASExporter.GetHandleFromCache(subEdge.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSubedge);
      if (subEdge.ParentEdge != null)
      {
        var parentEdge = subEdge.ParentEdge.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(parentEdge))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "ParentEdge", parentEdge);
      }

      SetEdge(subEdge, anyHandle);
      ASExporter.RegisterToCache(subEdge.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Faces: IfcFaceSurface adds FaceSurface and SameSense, and both kinds write their Bounds list
    /// through SetFace.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFace face)
    {
      var anyHandle = ASExporter.GetHandleFromCache(face.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (face is IfcFaceSurface)
        return ((IfcFaceSurface)face).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFace);
      SetFace(face, anyHandle);
      ASExporter.RegisterToCache(face.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// FaceSurface is converted by the overload for its declared type, so a plane, a swept surface
    /// or a bounded surface each keeps its own entity type through the surface dispatchers.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFaceSurface faceSurface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(faceSurface.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFaceSurface);
      if (faceSurface.FaceSurface != null)
      {
        var fSurface = faceSurface.FaceSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(fSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FaceSurface", fSurface);
      }

      if (faceSurface.SameSense != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SameSense", faceSurface.SameSense.Value);

      SetFace(faceSurface, anyHandle);
      ASExporter.RegisterToCache(faceSurface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The outer bound is the only subtype dispatched here. It shares SetFaceBound, so it differs
    /// from a plain bound only in its entity type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFaceBound faceBound)
    {
      var anyHandle = ASExporter.GetHandleFromCache(faceBound.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (faceBound is IfcFaceOuterBound)
        return ((IfcFaceOuterBound)faceBound).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFaceBound);
      SetFaceBound(faceBound, anyHandle);
      ASExporter.RegisterToCache(faceBound.EIN, anyHandle);
      return anyHandle;
    }

    public static IFCAnyHandle ToIFCAnyHandle(this IfcFaceOuterBound faceOuterBound)
    {
      var anyHandle = ASExporter.GetHandleFromCache(faceOuterBound.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFaceOuterBound);
      SetFaceBound(faceOuterBound, anyHandle);
      ASExporter.RegisterToCache(faceOuterBound.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Only IfcVertexPoint carries data; any other vertex becomes an empty IfcVertex instance.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcVertex vertex)
    {
      var anyHandle = ASExporter.GetHandleFromCache(vertex.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (vertex is IfcVertexPoint)
        return ((IfcVertexPoint)vertex).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVertex);
      ASExporter.RegisterToCache(vertex.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// VertexGeometry is converted by the overload for its declared type. If that is a Cartesian
    /// point, its coordinates pass through ToScaledLength inside the point overload, not here.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcVertexPoint vertex)
    {
      var anyHandle = ASExporter.GetHandleFromCache(vertex.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVertexPoint);
      if (vertex.VertexGeometry != null)
      {
        var geom = vertex.VertexGeometry.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(geom))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "VertexGeometry", geom);
      }

      ASExporter.RegisterToCache(vertex.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Loop dispatch covers poly, vertex and edge loops. A loop of any other kind becomes an
    /// IfcLoop with no attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcLoop loop)
    {
      var anyHandle = ASExporter.GetHandleFromCache(loop.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (loop is IfcPolyLoop)
        return ((IfcPolyLoop)loop).ToIFCAnyHandle();

      if (loop is IfcVertexLoop)
        return ((IfcVertexLoop)loop).ToIFCAnyHandle();

      if (loop is IfcEdgeLoop)
        return ((IfcEdgeLoop)loop).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcLoop);
      ASExporter.RegisterToCache(loop.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A poly loop lists its corner points in order. Each point is converted, with its lengths
    /// scaled in the Cartesian point overload, and points that yield no value are dropped. Unlike
    /// the polyline below, a single surviving point is enough to write the Polygon attribute.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPolyLoop polyLoop)
    {
      var anyHandle = ASExporter.GetHandleFromCache(polyLoop.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPolyLoop);
      if (polyLoop.Polygon != null && polyLoop.Polygon.Count > 0)
      {
        var plPolys = new List<IFCAnyHandle>();
        foreach (IfcCartesianPoint point in polyLoop.Polygon)
        {
          var plPoly = point.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(plPoly))
            plPolys.Add(plPoly);
        }
        if (plPolys.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Polygon", plPolys);
      }

      ASExporter.RegisterToCache(polyLoop.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A vertex loop holds one vertex. It is converted through the vertex dispatcher, so a vertex
    /// point keeps its VertexGeometry.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcVertexLoop vertexLoop)
    {
      var anyHandle = ASExporter.GetHandleFromCache(vertexLoop.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVertexLoop);
      if (vertexLoop.LoopVertex != null)
      {
        var loopVertex = vertexLoop.LoopVertex.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(loopVertex))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "LoopVertex", loopVertex);
      }

      ASExporter.RegisterToCache(vertexLoop.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// An edge loop mirrors the path conversion: oriented edges are converted in order, empty
    /// results are dropped, and EdgeList is written only if at least one edge survives.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcEdgeLoop edgeLoop)
    {
      var anyHandle = ASExporter.GetHandleFromCache(edgeLoop.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEdgeLoop);
      if (edgeLoop.EdgeList != null && edgeLoop.EdgeList.Count > 0)
      {
        var edgeList = new List<IFCAnyHandle>();
        foreach (IfcOrientedEdge edge in edgeLoop.EdgeList)
        {
          var edgeLoopList = edge.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(edgeLoopList))
            edgeList.Add(edgeLoopList);
        }

        if (edgeList.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "EdgeList", edgeList);
      }

      ASExporter.RegisterToCache(edgeLoop.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Dispatcher for geometric items, the largest branch. Tests run from top to bottom and the
    /// first match returns. A class that inherits from a type tested further down keeps its more
    /// specific handling only while its own test stays above that type. Most targets have their own
    /// dispatcher that narrows the type further.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcGeometricRepresentationItem geomReprItem)
    {
      var anyHandle = ASExporter.GetHandleFromCache(geomReprItem.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (geomReprItem is IfcCompositeCurveSegment)
        return ((IfcCompositeCurveSegment)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcCurve)
        return ((IfcCurve)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcDirection)
        return ((IfcDirection)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcPlacement)
        return ((IfcPlacement)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcPoint)
        return ((IfcPoint)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcSurface)
        return ((IfcSurface)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcVector)
        return ((IfcVector)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcBooleanResult)
        return ((IfcBooleanResult)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcSolidModel)
        return ((IfcSolidModel)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcHalfSpaceSolid)
        return ((IfcHalfSpaceSolid)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcBoundingBox)
        return ((IfcBoundingBox)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcCartesianTransformationOperator)
        return ((IfcCartesianTransformationOperator)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcSectionedSpine)
        return ((IfcSectionedSpine)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcGeometricSet)
        return ((IfcGeometricSet)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcFaceBasedSurfaceModel)
        return ((IfcFaceBasedSurfaceModel)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcShellBasedSurfaceModel)
        return ((IfcShellBasedSurfaceModel)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcCsgPrimitive3D)
        return ((IfcCsgPrimitive3D)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcFillAreaStyleHatching)
        return ((IfcFillAreaStyleHatching)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcFillAreaStyleTiles)
        return ((IfcFillAreaStyleTiles)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcFillAreaStyleTileSymbolWithStyle)
        return ((IfcFillAreaStyleTileSymbolWithStyle)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcDraughtingCallout)
        return ((IfcDraughtingCallout)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcDefinedSymbol)
        return ((IfcDefinedSymbol)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcPlanarExtent)
        return ((IfcPlanarExtent)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcAnnotationFillArea)
        return ((IfcAnnotationFillArea)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcAnnotationSurface)
        return ((IfcAnnotationSurface)geomReprItem).ToIFCAnyHandle();

      if (geomReprItem is IfcTextLiteral)
        return ((IfcTextLiteral)geomReprItem).ToIFCAnyHandle();

      // A geometric item of none of the listed kinds becomes a bare IfcGeometricRepresentationItem
      // with no attributes.
      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeometricRepresentationItem);
      ASExporter.RegisterToCache(geomReprItem.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A composite-curve segment has three attributes. Transition is an enumeration, SameSense is a
    /// raw flag, and ParentCurve goes through the curve dispatcher. The segments of a curve are
    /// collected by SetCompositeCurve.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCompositeCurveSegment segment)
    {
      var anyHandle = ASExporter.GetHandleFromCache(segment.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCompositeCurveSegment);
      if (segment.Transition != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Transition", segment.Transition.ToIFCEnumeration());

      if (segment.SameSense != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SameSense", segment.SameSense.Value);

      if (segment.ParentCurve != null)
      {
        IFCAnyHandle pCurve = segment.ParentCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "ParentCurve", pCurve);
      }

      ASExporter.RegisterToCache(segment.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Direction ratios are copied without ToScaledLength: ratios (0, 0, 1) are written as 0, 0 and
    /// 1 whatever the length scale. The Select projects each wrapper to its double Value and keeps
    /// the source order.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDirection direction)
    {
      var anyHandle = ASExporter.GetHandleFromCache(direction.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDirection);
      if (direction.DirectionRatios != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "DirectionRatios", direction.DirectionRatios.Select(xx => xx.Value).ToList<double>());

      ASExporter.RegisterToCache(direction.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A vector pairs an orientation handle with a magnitude. The magnitude passes through
    /// ToScaledLength, while the orientation's ratios are written unscaled by the direction
    /// overload.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcVector vector)
    {
      var anyHandle = ASExporter.GetHandleFromCache(vector.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcVector);
      if (vector.Orientation != null)
      {
        var orientation = vector.Orientation.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(orientation))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Orientation", orientation);
      }

      // The property is cast to REAL before its Value is read. If it holds another wrapper type,
      // the cast throws InvalidCastException. The same cast pattern recurs for the measures
      // further down.
      if (vector.Magnitude != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Magnitude", Utils.ToScaledLength(((REAL)vector.Magnitude).Value));

      ASExporter.RegisterToCache(vector.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Bounding box: Corner is converted by its own overload and XDim, YDim and ZDim each pass
    /// through ToScaledLength. With a factor f, a box of 2 by 3 by 4 is written as 2f, 3f and 4f,
    /// the same scaling a Cartesian corner's coordinates receive.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBoundingBox bBox)
    {
      var anyHandle = ASExporter.GetHandleFromCache(bBox.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBoundingBox);
      if (bBox.Corner != null)
      {
        var boxCorner = bBox.Corner.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(boxCorner))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Corner", boxCorner);
      }

      if (bBox.XDim != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "XDim", Utils.ToScaledLength(((REAL)bBox.XDim).Value));

      if (bBox.YDim != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "YDim", Utils.ToScaledLength(((REAL)bBox.YDim).Value));

      if (bBox.ZDim != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "ZDim", Utils.ToScaledLength(((REAL)bBox.ZDim).Value));

      ASExporter.RegisterToCache(bBox.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A sectioned spine holds a spine curve, a list of cross-section profiles converted by
    /// ProfileDefConverter and a list of 3D placements. The two lists are filtered independently,
    /// so their entries pair up by index in the output only when every element of both lists
    /// converts.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSectionedSpine sectionedSpine)
    {
      var anyHandle = ASExporter.GetHandleFromCache(sectionedSpine.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSectionedSpine);

      if (sectionedSpine.SpineCurve != null)
      {
        var ssSpineCurve = sectionedSpine.SpineCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ssSpineCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SpineCurve", ssSpineCurve);
      }

      if (sectionedSpine.CrossSections != null && sectionedSpine.CrossSections.Count > 0)
      {
        var ssCrossSections = new List<IFCAnyHandle>();
        foreach (IfcProfileDef profileDef in sectionedSpine.CrossSections)
        {
          var ssProfilDef = ProfileDefConverter.ToIFCAnyHandle(profileDef);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ssProfilDef))
            ssCrossSections.Add(ssProfilDef);
        }
        if (ssCrossSections.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "CrossSections", ssCrossSections);
      }

      if (sectionedSpine.CrossSectionPositions != null && sectionedSpine.CrossSectionPositions.Count > 0)
      {
        var ssCrossSectionPositions = new List<IFCAnyHandle>();
        // Each position is converted by the 3D placement overload, which writes Axis and
        // RefDirection and, through SetPlacement, Location.
        foreach (IfcAxis2Placement3D placement3D in sectionedSpine.CrossSectionPositions)
        {
          var ssPlacement3D = placement3D.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ssPlacement3D))
            ssCrossSectionPositions.Add(ssPlacement3D);
        }
        if (ssCrossSectionPositions.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "CrossSectionPositions", ssCrossSectionPositions);
      }

      ASExporter.RegisterToCache(sectionedSpine.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Face-based surface model: each face set goes through the connected-face-set dispatcher, so
    /// closed and open shells keep their own entity types inside the FbsmFaces list.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFaceBasedSurfaceModel surfaceModel)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surfaceModel.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFaceBasedSurfaceModel);
      if (surfaceModel.FbsmFaces != null && surfaceModel.FbsmFaces.Count > 0)
      {
        var famFaceSets = new List<IFCAnyHandle>();
        foreach (IfcConnectedFaceSet faceSet in surfaceModel.FbsmFaces)
        {
          var famFaceSet = faceSet.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(famFaceSet))
            famFaceSets.Add(famFaceSet);
        }
        if (famFaceSets.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FbsmFaces", famFaceSets);
      }

      ASExporter.RegisterToCache(surfaceModel.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Each boundary element is handed to SelectConverter, which chooses the entity kind. Elements
    /// that yield null or no value are dropped, and SbsmBoundary is written only if at least one
    /// remains.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcShellBasedSurfaceModel surfaceModel)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surfaceModel.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcShellBasedSurfaceModel);
      if (surfaceModel.SbsmBoundary != null && surfaceModel.SbsmBoundary.Count > 0)
      {
        var sbsmBoundaries = new List<IFCAnyHandle>();
        foreach (IfcShell shell in surfaceModel.SbsmBoundary)
        {
          var sbsmBoundary = SelectConverter.ToIFCAnyHandle(shell);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(sbsmBoundary))
            sbsmBoundaries.Add(sbsmBoundary);
        }
        if (sbsmBoundaries.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SbsmBoundary", sbsmBoundaries);
      }

      ASExporter.RegisterToCache(surfaceModel.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Boolean result. The clipping subtype is handled inline by choosing its entity type; its
    /// attributes are identical. Each operand is a select whose Value is tested against four kinds
    /// in order, and the first match converts it. If an operand holds anything else, the method
    /// returns null at once and registers nothing, so callers must accept a null result, and a
    /// later call tries the conversion again.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBooleanResult bResult)
    {
      var anyHandle = ASExporter.GetHandleFromCache(bResult.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (bResult is IfcBooleanClippingResult)
        anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBooleanClippingResult);
      else
        anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBooleanResult);

      // Operator is an enumeration mapped by ToIFCEnumeration and written before the operands.
      if (bResult.Operator != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Operator", bResult.Operator.ToIFCEnumeration());

      // The select wrapper itself is dereferenced and only its Value is tested, so FirstOperand
      // must be non-null. An operand whose Value is null leaves the attribute unset, and
      // conversion continues.
      if (bResult.FirstOperand.Value != null)
      {
        // A nested Boolean result recurses into this method, so a tree of operations is converted
        // depth first: each inner result is registered before its parent, whose entity already
        // exists but is not yet cached.
        if (bResult.FirstOperand.Value is IfcSolidModel)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FirstOperand", ((IfcSolidModel)bResult.FirstOperand.Value).ToIFCAnyHandle());
        else if (bResult.FirstOperand.Value is IfcHalfSpaceSolid)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FirstOperand", ((IfcHalfSpaceSolid)bResult.FirstOperand.Value).ToIFCAnyHandle());
        else if (bResult.FirstOperand.Value is IfcBooleanResult)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FirstOperand", ((IfcBooleanResult)bResult.FirstOperand.Value).ToIFCAnyHandle());
        else if (bResult.FirstOperand.Value is IfcCsgPrimitive3D)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "FirstOperand", ((IfcCsgPrimitive3D)bResult.FirstOperand.Value).ToIFCAnyHandle());
        else
          return null; //Unsupported
      }

      // The second operand gets the same four-way test. If it is unsupported, the method still
      // returns null, while the handle of an already converted first operand stays cached for
      // reuse.
      if (bResult.SecondOperand.Value != null)
      {
        if (bResult.SecondOperand.Value is IfcSolidModel)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SecondOperand", ((IfcSolidModel)bResult.SecondOperand.Value).ToIFCAnyHandle());
        else if (bResult.SecondOperand.Value is IfcHalfSpaceSolid)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SecondOperand", ((IfcHalfSpaceSolid)bResult.SecondOperand.Value).ToIFCAnyHandle());
        else if (bResult.SecondOperand.Value is IfcBooleanResult)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SecondOperand", ((IfcBooleanResult)bResult.SecondOperand.Value).ToIFCAnyHandle());
        else if (bResult.SecondOperand.Value is IfcCsgPrimitive3D)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "SecondOperand", ((IfcCsgPrimitive3D)bResult.SecondOperand.Value).ToIFCAnyHandle());
        else
          return null; //Unsupported
      }

      // This is reached only when each operand was absent or of a supported kind.
      ASExporter.RegisterToCache(bResult.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// CSG primitives: five concrete solids, each with its own dimensions. All of them share
    /// Position, written by SetCsgPrimitive3D after their own fields.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCsgPrimitive3D primitive)
    {
      var anyHandle = ASExporter.GetHandleFromCache(primitive.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (primitive is IfcBlock)
        return ((IfcBlock)primitive).ToIFCAnyHandle();

      if (primitive is IfcRectangularPyramid)
        return ((IfcRectangularPyramid)primitive).ToIFCAnyHandle();

      if (primitive is IfcRightCircularCylinder)
        return ((IfcRightCircularCylinder)primitive).ToIFCAnyHandle();

      if (primitive is IfcRightCircularCone)
        return ((IfcRightCircularCone)primitive).ToIFCAnyHandle();

      if (primitive is IfcSphere)
        return ((IfcSphere)primitive).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCsgPrimitive3D);
      SetCsgPrimitive3D(primitive, anyHandle);
      ASExporter.RegisterToCache(primitive.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A block's three lengths are scaled. With a factor f, a block of 100 by 200 by 50 is written
    /// as 100f, 200f and 50f.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBlock block)
    {
      var anyHandle = ASExporter.GetHandleFromCache(block.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBlock);
      if (block.XLength != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "XLength", Utils.ToScaledLength(((REAL)block.XLength).Value));

      if (block.YLength != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "YLength", Utils.ToScaledLength(((REAL)block.YLength).Value));

      if (block.ZLength != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "ZLength", Utils.ToScaledLength(((REAL)block.ZLength).Value));

      SetCsgPrimitive3D(block, anyHandle);
      ASExporter.RegisterToCache(block.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A rectangular pyramid scales XLength, YLength and Height the same way, then takes Position
    /// from SetCsgPrimitive3D.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRectangularPyramid pyramid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(pyramid.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRectangularPyramid);
      if (pyramid.XLength != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "XLength", Utils.ToScaledLength(((REAL)pyramid.XLength).Value));

      if (pyramid.YLength != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "YLength", Utils.ToScaledLength(((REAL)pyramid.YLength).Value));

      if (pyramid.Height != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Height", Utils.ToScaledLength(((REAL)pyramid.Height).Value));

      SetCsgPrimitive3D(pyramid, anyHandle);
      ASExporter.RegisterToCache(pyramid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// For a cylinder, Height and Radius are both scaled, so a radius of 10 with height 40 stays in
    /// the same 1 to 4 proportion after conversion.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRightCircularCylinder cylinder)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cylinder.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRightCircularCylinder);
      if (cylinder.Height != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Height", Utils.ToScaledLength(((REAL)cylinder.Height).Value));

      if (cylinder.Radius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Radius", Utils.ToScaledLength(((REAL)cylinder.Radius).Value));

      SetCsgPrimitive3D(cylinder, anyHandle);
      ASExporter.RegisterToCache(cylinder.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// For a cone, Height and BottomRadius are scaled by the same factor as the cylinder's
    /// measures.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRightCircularCone cone)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cone.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRightCircularCone);
      if (cone.Height != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Height", Utils.ToScaledLength(((REAL)cone.Height).Value));

      if (cone.BottomRadius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "BottomRadius", Utils.ToScaledLength(((REAL)cone.BottomRadius).Value));

      SetCsgPrimitive3D(cone, anyHandle);
      ASExporter.RegisterToCache(cone.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A sphere has a single scaled Radius plus the shared Position.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSphere sphere)
    {
      var anyHandle = ASExporter.GetHandleFromCache(sphere.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSphere);
      if (sphere.Radius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Radius", Utils.ToScaledLength(((REAL)sphere.Radius).Value));

      SetCsgPrimitive3D(sphere, anyHandle);
      ASExporter.RegisterToCache(sphere.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Hatching. HatchLineAppearance is converted by PresentationStyleConverter.
    /// StartOfNextHatchLine is a select that may convert to a handle or to a number. The two
    /// reference points go through their own overloads. HatchLineAngle is written as the stored
    /// double, with no call to ToScaledLength.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFillAreaStyleHatching hatch)
    {
      var anyHandle = ASExporter.GetHandleFromCache(hatch.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFillAreaStyleHatching);
      if (hatch.HatchLineAppearance != null)
      {
        var hLineAppearance = PresentationStyleConverter.ToIFCAnyHandle(hatch.HatchLineAppearance);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(hLineAppearance))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "HatchLineAppearance", hLineAppearance);
      }

      if (hatch.StartOfNextHatchLine.Value != null)
      {
        // ToIFCData returns an object. A handle result is set as a reference, and anything else is
        // unboxed as double, which throws InvalidCastException if the select yields a boxed value
        // of another type, such as an int.
        var startOfNextHatchLine = SelectConverter.ToIFCData(hatch.StartOfNextHatchLine);
        if (startOfNextHatchLine != null)
        {
          if (startOfNextHatchLine is IFCAnyHandle)
            IFCAnyHandleUtil.SetAttribute(anyHandle, "StartOfNextHatchLine", (IFCAnyHandle)startOfNextHatchLine);
          else
            IFCAnyHandleUtil.SetAttribute(anyHandle, "StartOfNextHatchLine", (double)startOfNextHatchLine);
        }
      }

      if (hatch.PointOfReferenceHatchLine != null)
      {
        var porhl = hatch.PointOfReferenceHatchLine.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(porhl))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "PointOfReferenceHatchLine", porhl);
      }

      if (hatch.PatternStart != null)
      {
        var ps = hatch.PatternStart.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ps))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "PatternStart", ps);
      }

      if (hatch.HatchLineAngle != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "HatchLineAngle", ((REAL)hatch.HatchLineAngle).Value);

      ASExporter.RegisterToCache(hatch.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Tiles: TilingPattern goes to OtherConverters, each tile-shape select goes to
    /// SelectConverter, and TilingScale is copied as the stored double.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFillAreaStyleTiles tiles)
    {
      var anyHandle = ASExporter.GetHandleFromCache(tiles.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFillAreaStyleTiles);
      if (tiles.TilingPattern != null)
      {
        var tPattern = OtherConverters.ToIFCAnyHandle(tiles.TilingPattern);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tPattern))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "TilingPattern", tPattern);
      }

      if (tiles.Tiles != null && tiles.Tiles.Count > 0)
      {
        var tTiles = new List<IFCAnyHandle>();
        foreach (IfcFillAreaStyleTileShapeSelect tileSelect in tiles.Tiles)
        {
          var tTile = SelectConverter.ToIFCAnyHandle(tileSelect);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tTile))
            tTiles.Add(tTile);
        }
        if (tTiles.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Tiles", tTiles);
      }

      if (tiles.TilingScale != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "TilingScale", ((REAL)tiles.TilingScale).Value);

      ASExporter.RegisterToCache(tiles.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Only Symbol is written. When it is missing or converts to no value, the instance is still
    /// created and cached, with no attributes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFillAreaStyleTileSymbolWithStyle style)
    {
      var anyHandle = ASExporter.GetHandleFromCache(style.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFillAreaStyleTileSymbolWithStyle);
      if (style.Symbol != null)
      {
        var symbol = style.Symbol.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(symbol))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Symbol", symbol);
      }

      ASExporter.RegisterToCache(style.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Definition is a select handed to SelectConverter without a null check on the select, and the
    /// result is set whenever it is a non-null reference. Target is converted by the overload for
    /// its declared type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDefinedSymbol symbol)
    {
      var anyHandle = ASExporter.GetHandleFromCache(symbol.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDefinedSymbol);
      var handleAdded = SelectConverter.ToIFCAnyHandle(symbol.Definition);
      if (handleAdded != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Definition", handleAdded);

      if (symbol.Target != null)
      {
        var symbolTarget = symbol.Target.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(symbolTarget))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Target", symbolTarget);
      }

      ASExporter.RegisterToCache(symbol.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A planar extent writes SizeInX and SizeInY through SetPlanarExtent. The box subtype adds a
    /// Placement select before those two sizes.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPlanarExtent extent)
    {
      var anyHandle = ASExporter.GetHandleFromCache(extent.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (extent is IfcPlanarBox)
        return ((IfcPlanarBox)extent).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPlanarExtent);
      SetPlanarExtent(extent, anyHandle);
      ASExporter.RegisterToCache(extent.EIN, anyHandle);
      return anyHandle;
    }

    public static IFCAnyHandle ToIFCAnyHandle(this IfcPlanarBox box)
    {
      var anyHandle = ASExporter.GetHandleFromCache(box.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPlanarBox);
      // The placement select goes to SelectConverter, and the result is tested only for a null
      // reference before it is set.
      var boxPlacement = SelectConverter.ToIFCAnyHandle(box.Placement);
      if (boxPlacement != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Placement", boxPlacement);

      SetPlanarExtent(box, anyHandle);
      ASExporter.RegisterToCache(box.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Annotation fill area: the outer boundary is converted by its own overload, and each inner
    /// boundary goes through the curve dispatcher. An empty or fully failing inner list leaves
    /// InnerBoundaries unset.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationFillArea annotation)
    {
      var anyHandle = ASExporter.GetHandleFromCache(annotation.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationFillArea);
      if (annotation.OuterBoundary != null)
      {
        var outerBoundary = annotation.OuterBoundary.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(outerBoundary))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "OuterBoundary", outerBoundary);
      }

      if (annotation.InnerBoundaries != null && annotation.InnerBoundaries.Count > 0)
      {
        var innerBoundaries = new List<IFCAnyHandle>();
        foreach (IfcCurve curve in annotation.InnerBoundaries)
        {
          var iBoundary = curve.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(iBoundary))
            innerBoundaries.Add(iBoundary);
        }
        if (innerBoundaries.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "InnerBoundaries", innerBoundaries);
      }

      ASExporter.RegisterToCache(annotation.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Annotation surface: Item is converted by the overload for its declared type, and
    /// TextureCoordinates is handed to TextureCoordinateConverter. Each is set only when it yields
    /// a value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAnnotationSurface annotation)
    {
      var anyHandle = ASExporter.GetHandleFromCache(annotation.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAnnotationSurface);
      if (annotation.Item != null)
      {
        var item = annotation.Item.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Item", item);
      }

      if (annotation.TextureCoordinates != null)
      {
        var annSurface = TextureCoordinateConverter.ToIFCAnyHandle(annotation.TextureCoordinates);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(annSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "TextureCoordinates", annSurface);
      }

      ASExporter.RegisterToCache(annotation.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Text literal: the subtype with an extent is forwarded, and both kinds write Literal,
    /// Placement and Path through SetTextLiteral.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcTextLiteral literal)
    {
      var anyHandle = ASExporter.GetHandleFromCache(literal.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (literal is IfcTextLiteralWithExtent)
        return ((IfcTextLiteralWithExtent)literal).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextLiteral);
      SetTextLiteral(literal, anyHandle);
      ASExporter.RegisterToCache(literal.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The extent is converted by the planar-extent overloads. BoxAlignment is read as a STRING and
    /// its Value written as plain text, before the shared literal fields are set.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcTextLiteralWithExtent literal)
    {
      var anyHandle = ASExporter.GetHandleFromCache(literal.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTextLiteralWithExtent);
      if (literal.Extent != null)
      {
        var extent = literal.Extent.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(extent))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Extent", extent);
      }

      if (literal.BoxAlignment != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "BoxAlignment", ((STRING)literal.BoxAlignment).Value);

      SetTextLiteral(literal, anyHandle);
      ASExporter.RegisterToCache(literal.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Point dispatch covers Cartesian points, points on a curve and points on a surface. Only the
    /// Cartesian branch applies length scaling.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPoint point)
    {
      var anyHandle = ASExporter.GetHandleFromCache(point.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (point is IfcCartesianPoint)
        return ((IfcCartesianPoint)point).ToIFCAnyHandle();

      if (point is IfcPointOnCurve)
        return ((IfcPointOnCurve)point).ToIFCAnyHandle();

      if (point is IfcPointOnSurface)
        return ((IfcPointOnSurface)point).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPoint);
      ASExporter.RegisterToCache(point.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A point on a curve keeps its BasisCurve handle and PointParameter. The parameter is written
    /// as the stored double because it is a position along the curve, not a coordinate.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPointOnCurve point)
    {
      var anyHandle = ASExporter.GetHandleFromCache(point.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPointOnCurve);
      if (point.BasisCurve != null)
      {
        var basisCurve = point.BasisCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisCurve", basisCurve);
      }

      if (point.PointParameter != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "PointParameter", ((REAL)point.PointParameter).Value);

      ASExporter.RegisterToCache(point.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Every coordinate is scaled. With a factor f, a point (10, 20, 0) is written as (10f, 20f,
    /// 0). A null or empty Coordinates list leaves the attribute unset, while the entity is still
    /// created and cached.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianPoint point)
    {
      var anyHandle = ASExporter.GetHandleFromCache(point.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianPoint);
      if (point.Coordinates != null && point.Coordinates.Count > 0)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Coordinates", point.Coordinates.Select(xx => Utils.ToScaledLength(((REAL)xx).Value)).ToList<double>());

      ASExporter.RegisterToCache(point.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// For a point on a surface, the U and V parameters are copied as stored doubles next to the
    /// converted BasisSurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPointOnSurface point)
    {
      var anyHandle = ASExporter.GetHandleFromCache(point.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPointOnSurface);
      if (point.BasisSurface != null)
      {
        var basisSurface = point.BasisSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisSurface", basisSurface);
      }

      if (point.PointParameterU != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "PointParameterU", ((REAL)point.PointParameterU).Value);

      if (point.PointParameterV != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "PointParameterV", ((REAL)point.PointParameterV).Value);

      ASExporter.RegisterToCache(point.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Curve dispatcher. Bounded curves, conics, lines and 2D and 3D offset curves each have their
    /// own overload, and anything else becomes an empty IfcCurve.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCurve curve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(curve.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (curve is IfcBoundedCurve)
        return ((IfcBoundedCurve)curve).ToIFCAnyHandle();

      if (curve is IfcConic)
        return ((IfcConic)curve).ToIFCAnyHandle();

      if (curve is IfcLine)
        return ((IfcLine)curve).ToIFCAnyHandle();

      if (curve is IfcOffsetCurve2D)
        return ((IfcOffsetCurve2D)curve).ToIFCAnyHandle();

      if (curve is IfcOffsetCurve3D)
        return ((IfcOffsetCurve3D)curve).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCurve);
      ASExporter.RegisterToCache(curve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A line writes Pnt and Dir, each converted by the overload for its declared type and set only
    /// if it yields a value.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcLine line)
    {
      var anyHandle = ASExporter.GetHandleFromCache(line.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcLine);
      if (line.Pnt != null)
      {
        var point = line.Pnt.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(point))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Pnt", point);
      }

      if (line.Dir != null)
      {
        var direction = line.Dir.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(direction))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Dir", direction);
      }

      ASExporter.RegisterToCache(line.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// 2D offset curve: BasisCurve goes through the curve dispatcher, Distance is scaled as a
    /// length, and SelfIntersect is mapped by ToIFCEnumeration.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcOffsetCurve2D offCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(offCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOffsetCurve2D);
      if (offCurve.BasisCurve != null)
      {
        var basisCurve = offCurve.BasisCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisCurve", basisCurve);
      }

      if (offCurve.Distance != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Distance", Utils.ToScaledLength(((REAL)offCurve.Distance).Value));

      if (offCurve.SelfIntersect != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SelfIntersect", offCurve.SelfIntersect.ToIFCEnumeration());

      ASExporter.RegisterToCache(offCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The 3D offset curve writes the same three attributes as the 2D one and adds RefDirection.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcOffsetCurve3D offCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(offCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcOffsetCurve3D);
      if (offCurve.BasisCurve != null)
      {
        var basisCurve = offCurve.BasisCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisCurve", basisCurve);
      }

      if (offCurve.Distance != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Distance", Utils.ToScaledLength(((REAL)offCurve.Distance).Value));

      if (offCurve.SelfIntersect != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SelfIntersect", offCurve.SelfIntersect.ToIFCEnumeration());

      if (offCurve.RefDirection != null)
      {
        var refDirection = offCurve.RefDirection.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(refDirection))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "RefDirection", refDirection);
      }

      ASExporter.RegisterToCache(offCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Bounded-curve dispatch: composite curves, polylines, trimmed curves and B-splines, each with
    /// its own overload.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBoundedCurve bCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(bCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (bCurve is IfcCompositeCurve)
        return ((IfcCompositeCurve)bCurve).ToIFCAnyHandle();

      if (bCurve is IfcPolyline)
        return ((IfcPolyline)bCurve).ToIFCAnyHandle();

      if (bCurve is IfcTrimmedCurve)
        return ((IfcTrimmedCurve)bCurve).ToIFCAnyHandle();

      if (bCurve is IfcBSplineCurve)
        return ((IfcBSplineCurve)bCurve).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBoundedCurve);
      ASExporter.RegisterToCache(bCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A 2D composite curve is given its own entity type, but the same attributes are written
    /// through SetCompositeCurve.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCompositeCurve cCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (cCurve is Ifc2DCompositeCurve)
        anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.Ifc2DCompositeCurve);
      else
        anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCompositeCurve);

      SetCompositeCurve(cCurve, anyHandle);
      ASExporter.RegisterToCache(cCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Polyline: the points are converted in order and those yielding no value are dropped before
    /// the count check below.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPolyline poly)
    {
      var anyHandle = ASExporter.GetHandleFromCache(poly.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPolyline);
      if (poly.Points != null && poly.Points.Count > 0)
      {
        var points = new List<IFCAnyHandle>();
        foreach (IfcCartesianPoint point in poly.Points)
        {
          var ptsHandle = point.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(ptsHandle))
            points.Add(ptsHandle);
        }
        // The list must hold at least two handles. If three points are given and two convert,
        // Points gets two handles; if only one survives, Points stays unset, while the entity is
        // still created and cached.
        if (points.Count > 1)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Points", points);
      }

      ASExporter.RegisterToCache(poly.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Trimmed curve: BasisCurve goes through the curve dispatcher, the two trim lists go through
    /// SetTrim, SenseAgreement is copied as a flag, and MasterRepresentation is mapped by
    /// ToIFCEnumeration.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcTrimmedCurve tCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(tCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcTrimmedCurve);
      if (tCurve.BasisCurve != null)
      {
        var basisCurve = tCurve.BasisCurve.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisCurve))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisCurve", basisCurve);
      }

      // The trim index chooses the attribute name inside SetTrim: 1 writes Trim1 and 2 writes
      // Trim2.
      if (tCurve.Trim1 != null && tCurve.Trim1.Count > 0)
        tCurve.Trim1.SetTrim(1, anyHandle);

      if (tCurve.Trim2 != null && tCurve.Trim2.Count > 0)
        tCurve.Trim2.SetTrim(2, anyHandle);

      if (tCurve.SenseAgreement != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SenseAgreement", tCurve.SenseAgreement.Value);

      if (tCurve.MasterRepresentation != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "MasterRepresentation", tCurve.MasterRepresentation.ToIFCEnumeration());

      ASExporter.RegisterToCache(tCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// B-spline dispatch: Bezier curves are forwarded, and a general B-spline writes all of its
    /// fields through SetBSplineCurve.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBSplineCurve bCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(bCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (bCurve is IfcBezierCurve)
        return ((IfcBezierCurve)bCurve).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBSplineCurve);
      SetBSplineCurve(bCurve, anyHandle);
      ASExporter.RegisterToCache(bCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A Bezier curve forwards its rational subtype. Otherwise it is written like any B-spline,
    /// under its own entity type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBezierCurve bCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(bCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (bCurve is IfcRationalBezierCurve)
        return ((IfcRationalBezierCurve)bCurve).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBezierCurve);
      SetBSplineCurve(bCurve, anyHandle);
      ASExporter.RegisterToCache(bCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A rational Bezier curve adds its weights, which are copied as stored doubles in source
    /// order, so weights (1, 0.5, 1) are written unchanged. The shared B-spline fields follow.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRationalBezierCurve rBCurve)
    {
      var anyHandle = ASExporter.GetHandleFromCache(rBCurve.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRationalBezierCurve);
      if (rBCurve.WeightsData != null && rBCurve.WeightsData.Count > 0)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "WeightsData", rBCurve.WeightsData.Select(xx => xx.Value).ToList<double>());

      SetBSplineCurve(rBCurve, anyHandle);
      ASExporter.RegisterToCache(rBCurve.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Conics: circles and ellipses add their radii, and every conic takes Position from SetConic.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcConic conic)
    {
      var anyHandle = ASExporter.GetHandleFromCache(conic.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (conic is IfcCircle)
        return ((IfcCircle)conic).ToIFCAnyHandle();

      if (conic is IfcEllipse)
        return ((IfcEllipse)conic).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcConic);
      SetConic(conic, anyHandle);
      ASExporter.RegisterToCache(conic.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The radius is scaled like any other length before the shared Position is written.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCircle circle)
    {
      var anyHandle = ASExporter.GetHandleFromCache(circle.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCircle);
      if (circle.Radius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Radius", Utils.ToScaledLength(((REAL)circle.Radius).Value));

      SetConic(circle, anyHandle);
      ASExporter.RegisterToCache(circle.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The two semi-axes are scaled by the same factor, so their ratio is unchanged: 4 and 2 keep a
    /// ratio of 2 after conversion.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcEllipse ellipse)
    {
      var anyHandle = ASExporter.GetHandleFromCache(ellipse.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcEllipse);
      if (ellipse.SemiAxis1 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SemiAxis1", Utils.ToScaledLength(((REAL)ellipse.SemiAxis1).Value));

      if (ellipse.SemiAxis2 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "SemiAxis2", Utils.ToScaledLength(((REAL)ellipse.SemiAxis2).Value));

      SetConic(ellipse, anyHandle);
      ASExporter.RegisterToCache(ellipse.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Surface dispatcher: elementary, swept and bounded surfaces. A surface of any other kind
    /// becomes an empty IfcSurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSurface surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (surface is IfcElementarySurface)
        return ((IfcElementarySurface)surface).ToIFCAnyHandle();

      if (surface is IfcSweptSurface)
        return ((IfcSweptSurface)surface).ToIFCAnyHandle();

      if (surface is IfcBoundedSurface)
        return ((IfcBoundedSurface)surface).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurface);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The plane is the only elementary surface dispatched here. Any other elementary surface gets
    /// the base entity, with Position written by SetElementarySurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcElementarySurface surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (surface is IfcPlane)
        return ((IfcPlane)surface).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcElementarySurface);
      SetElementarySurface(surface, anyHandle);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A plane has no fields of its own beyond Position, which comes from SetElementarySurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPlane plane)
    {
      var anyHandle = ASExporter.GetHandleFromCache(plane.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPlane);
      SetElementarySurface(plane, anyHandle);
      ASExporter.RegisterToCache(plane.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Swept surfaces: surfaces of revolution and of linear extrusion. Both share SweptCurve and
    /// Position, written by SetSweptSurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSweptSurface surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (surface is IfcSurfaceOfRevolution)
        return ((IfcSurfaceOfRevolution)surface).ToIFCAnyHandle();

      if (surface is IfcSurfaceOfLinearExtrusion)
        return ((IfcSurfaceOfLinearExtrusion)surface).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSweptSurface);
      SetSweptSurface(surface, anyHandle);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A surface of revolution adds AxisPosition, converted by the overload for its declared type,
    /// before the shared swept-surface fields are set.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceOfRevolution surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceOfRevolution);
      if (surface.AxisPosition != null)
      {
        var axisPosition = surface.AxisPosition.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(axisPosition))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "AxisPosition", axisPosition);
      }

      SetSweptSurface(surface, anyHandle);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A linear extrusion adds a direction handle and a Depth scaled as a length. With factor f, a
    /// depth of 300 is written as 300f.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceOfLinearExtrusion surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceOfLinearExtrusion);
      if (surface.ExtrudedDirection != null)
      {
        var exDir = surface.ExtrudedDirection.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(exDir))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "ExtrudedDirection", exDir);
      }

      if (surface.Depth != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Depth", Utils.ToScaledLength(((REAL)surface.Depth).Value));

      SetSweptSurface(surface, anyHandle);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Bounded surfaces: curve-bounded planes and rectangular trimmed surfaces. Any other kind
    /// becomes an empty IfcBoundedSurface.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBoundedSurface surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (surface is IfcCurveBoundedPlane)
        return ((IfcCurveBoundedPlane)surface).ToIFCAnyHandle();

      if (surface is IfcRectangularTrimmedSurface)
        return ((IfcRectangularTrimmedSurface)surface).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBoundedSurface);
      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A curve-bounded plane writes BasisSurface, OuterBoundary and an InnerBoundaries list. Each
    /// inner curve goes through the curve dispatcher, and curves yielding no value are dropped.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCurveBoundedPlane surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCurveBoundedPlane);
      if (surface.BasisSurface != null)
      {
        var basisSurface = surface.BasisSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisSurface", basisSurface);
      }

      if (surface.OuterBoundary != null)
      {
        var outerBoundary = surface.OuterBoundary.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(outerBoundary))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "OuterBoundary", outerBoundary);
      }

      if (surface.InnerBoundaries != null && surface.InnerBoundaries.Count > 0)
      {
        var iBoundaries = new List<IFCAnyHandle>();
        foreach (IfcCurve curve in surface.InnerBoundaries)
        {
          var iBondary = curve.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(iBondary))
            iBoundaries.Add(iBondary);
        }
        if (iBoundaries.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "InnerBoundaries", iBoundaries);
      }

      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A rectangular trimmed surface copies U1, V1, U2 and V2 as stored doubles, since they are
    /// surface parameters, and copies Usense and Vsense as flags.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRectangularTrimmedSurface surface)
    {
      var anyHandle = ASExporter.GetHandleFromCache(surface.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRectangularTrimmedSurface);
      if (surface.BasisSurface != null)
      {
        var basisSurface = surface.BasisSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(basisSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "BasisSurface", basisSurface);
      }

      if (surface.U1 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "U1", ((REAL)surface.U1).Value);

      if (surface.V1 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "V1", ((REAL)surface.V1).Value);

      if (surface.U2 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "U2", ((REAL)surface.U2).Value);

      if (surface.V2 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "V2", ((REAL)surface.V2).Value);

      if (surface.Usense != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Usense", surface.Usense.Value);

      if (surface.Vsense != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Vsense", surface.Vsense.Value);

      ASExporter.RegisterToCache(surface.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Solid dispatcher: manifold breps, swept-area solids, CSG solids and swept-disk solids, each
    /// with its own overload.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSolidModel solidModel)
    {
      var anyHandle = ASExporter.GetHandleFromCache(solidModel.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (solidModel is IfcManifoldSolidBrep)
        return ((IfcManifoldSolidBrep)solidModel).ToIFCAnyHandle();

      if (solidModel is IfcSweptAreaSolid)
        return ((IfcSweptAreaSolid)solidModel).ToIFCAnyHandle();

      if (solidModel is IfcCsgSolid)
        return ((IfcCsgSolid)solidModel).ToIFCAnyHandle();

      if (solidModel is IfcSweptDiskSolid)
        return ((IfcSweptDiskSolid)solidModel).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSolidModel);
      ASExporter.RegisterToCache(solidModel.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Manifold breps: faceted breps with and without voids share Outer through
    /// SetManifoldSolidBrep, so the plain brep type gets only that attribute.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcManifoldSolidBrep manifoldSolidBrep)
    {
      var anyHandle = ASExporter.GetHandleFromCache(manifoldSolidBrep.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (manifoldSolidBrep is IfcFacetedBrep)
        return ((IfcFacetedBrep)manifoldSolidBrep).ToIFCAnyHandle();

      if (manifoldSolidBrep is IfcFacetedBrepWithVoids)
        return ((IfcFacetedBrepWithVoids)manifoldSolidBrep).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcManifoldSolidBrep);
      SetManifoldSolidBrep(manifoldSolidBrep, anyHandle);
      ASExporter.RegisterToCache(manifoldSolidBrep.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A faceted brep writes only Outer, which is converted by the overload for its declared type
    /// inside SetManifoldSolidBrep.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFacetedBrep facetedBrep)
    {
      var anyHandle = ASExporter.GetHandleFromCache(facetedBrep.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFacetedBrep);
      SetManifoldSolidBrep(facetedBrep, anyHandle);
      ASExporter.RegisterToCache(facetedBrep.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A brep with voids converts each void as a closed shell, in order, and writes Voids only if
    /// at least one survives. Outer is set afterwards by SetManifoldSolidBrep.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcFacetedBrepWithVoids facetedBrep)
    {
      var anyHandle = ASExporter.GetHandleFromCache(facetedBrep.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFacetedBrepWithVoids);
      if (facetedBrep.Voids != null && facetedBrep.Voids.Count > 0)
      {
        var bVoids = new List<IFCAnyHandle>();
        foreach (IfcClosedShell closedShell in facetedBrep.Voids)
        {
          var csFaceSet = closedShell.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(csFaceSet))
            bVoids.Add(csFaceSet);
        }
        if (bVoids.Count > 0)
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Voids", bVoids);
      }

      SetManifoldSolidBrep(facetedBrep, anyHandle);
      ASExporter.RegisterToCache(facetedBrep.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Swept-area solids: extruded, revolved and surface-curve swept. All of them take SweptArea
    /// and Position from SetSweptAreaSolid.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSweptAreaSolid sweptAreaSolid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(sweptAreaSolid.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (sweptAreaSolid is IfcExtrudedAreaSolid)
        return ((IfcExtrudedAreaSolid)sweptAreaSolid).ToIFCAnyHandle();

      if (sweptAreaSolid is IfcRevolvedAreaSolid)
        return ((IfcRevolvedAreaSolid)sweptAreaSolid).ToIFCAnyHandle();

      if (sweptAreaSolid is IfcSurfaceCurveSweptAreaSolid)
        return ((IfcSurfaceCurveSweptAreaSolid)sweptAreaSolid).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSweptAreaSolid);
      SetSweptAreaSolid(sweptAreaSolid, anyHandle);
      ASExporter.RegisterToCache(sweptAreaSolid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Extrusion: the direction handle carries unitless ratios, and Depth is scaled. With factor f,
    /// a profile extruded by 250 along (0, 0, 1) is written with ratios 0, 0, 1 and depth 250f.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcExtrudedAreaSolid extrudedAreaSolid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(extrudedAreaSolid.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcExtrudedAreaSolid);
      if (extrudedAreaSolid.ExtrudedDirection != null)
      {
        var extDirection = extrudedAreaSolid.ExtrudedDirection.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(extDirection))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "ExtrudedDirection", extDirection);
      }

      if (extrudedAreaSolid.Depth != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Depth", Utils.ToScaledLength(((REAL)extrudedAreaSolid.Depth).Value));

      SetSweptAreaSolid(extrudedAreaSolid, anyHandle);
      ASExporter.RegisterToCache(extrudedAreaSolid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A revolved solid converts Axis by its own overload and copies Angle as the stored double,
    /// with no length scaling.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRevolvedAreaSolid revolvedArea)
    {
      var anyHandle = ASExporter.GetHandleFromCache(revolvedArea.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRevolvedAreaSolid);
      if (revolvedArea.Axis != null)
      {
        var axis = revolvedArea.Axis.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(axis))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Axis", axis);
      }

      if (revolvedArea.Angle != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Angle", ((REAL)revolvedArea.Angle).Value);

      SetSweptAreaSolid(revolvedArea, anyHandle);
      ASExporter.RegisterToCache(revolvedArea.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A surface-curve swept solid: Directrix and ReferenceSurface are converted by their own
    /// overloads, and StartParam and EndParam are copied as stored doubles.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSurfaceCurveSweptAreaSolid cSASolid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cSASolid.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSurfaceCurveSweptAreaSolid);
      if (cSASolid.Directrix != null)
      {
        var directrix = cSASolid.Directrix.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(directrix))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Directrix", directrix);
      }

      if (cSASolid.StartParam != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "StartParam", ((REAL)cSASolid.StartParam).Value);

      if (cSASolid.EndParam != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "EndParam", ((REAL)cSASolid.EndParam).Value);

      if (cSASolid.ReferenceSurface != null)
      {
        var referenceSurface = cSASolid.ReferenceSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(referenceSurface))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "ReferenceSurface", referenceSurface);
      }

      SetSweptAreaSolid(cSASolid, anyHandle);
      ASExporter.RegisterToCache(cSASolid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// TreeRootExpression is a select. Only its Value is tested, so the wrapper itself must be
    /// non-null, and the conversion is left to SelectConverter.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCsgSolid solid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(solid.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCsgSolid);
      if (solid.TreeRootExpression.Value != null)
      {
        var tre = SelectConverter.ToIFCAnyHandle(solid.TreeRootExpression);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tre))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "TreeRootExpression", tre);
      }

      ASExporter.RegisterToCache(solid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Swept disk: Radius and InnerRadius are lengths and are scaled; StartParam and EndParam are
    /// curve parameters and are copied as stored doubles.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcSweptDiskSolid diskSolid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(diskSolid.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSweptDiskSolid);
      if (diskSolid.Directrix != null)
      {
        var directrix = diskSolid.Directrix.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(directrix))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Directrix", directrix);
      }

      if (diskSolid.Radius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Radius", Utils.ToScaledLength(((REAL)diskSolid.Radius).Value));

      if (diskSolid.InnerRadius != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "InnerRadius", Utils.ToScaledLength(((REAL)diskSolid.InnerRadius).Value));

      if (diskSolid.StartParam != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "StartParam", ((REAL)diskSolid.StartParam).Value);

      if (diskSolid.EndParam != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "EndParam", ((REAL)diskSolid.EndParam).Value);

      ASExporter.RegisterToCache(diskSolid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Half-space solids: the boxed and polygonal-bounded kinds add their own fields, and all three
    /// kinds share BaseSurface and AgreementFlag through SetHalfSpaceSolid.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcHalfSpaceSolid solid)
    {
      var anyHandle = ASExporter.GetHandleFromCache(solid.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (solid is IfcBoxedHalfSpace)
        return ((IfcBoxedHalfSpace)solid).ToIFCAnyHandle();

      if (solid is IfcPolygonalBoundedHalfSpace)
        return ((IfcPolygonalBoundedHalfSpace)solid).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcHalfSpaceSolid);
      SetHalfSpaceSolid(solid, anyHandle);
      ASExporter.RegisterToCache(solid.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The enclosure is converted by the overload for its declared type, before the shared
    /// half-space fields are set.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcBoxedHalfSpace space)
    {
      var anyHandle = ASExporter.GetHandleFromCache(space.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcBoxedHalfSpace);
      if (space.Enclosure != null)
      {
        var enclosure = space.Enclosure.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(enclosure))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Enclosure", enclosure);
      }

      SetHalfSpaceSolid(space, anyHandle);
      ASExporter.RegisterToCache(space.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A polygonal bounded half space writes Position and PolygonalBoundary, then the shared
    /// BaseSurface and AgreementFlag.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPolygonalBoundedHalfSpace space)
    {
      var anyHandle = ASExporter.GetHandleFromCache(space.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPolygonalBoundedHalfSpace);
      if (space.Position != null)
      {
        var position = space.Position.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(position))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Position", position);
      }

      if (space.PolygonalBoundary != null)
      {
        var pBoundary = space.PolygonalBoundary.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(pBoundary))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "PolygonalBoundary", pBoundary);
      }

      SetHalfSpaceSolid(space, anyHandle);
      ASExporter.RegisterToCache(space.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Geometric sets: the curve-set subtype gets its own entity, and both kinds fill Elements
    /// through SetGeometricSet.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcGeometricSet geomSet)
    {
      var anyHandle = ASExporter.GetHandleFromCache(geomSet.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (geomSet is IfcGeometricCurveSet)
        return ((IfcGeometricCurveSet)geomSet).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeometricSet);
      SetGeometricSet(geomSet, anyHandle);
      ASExporter.RegisterToCache(geomSet.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A geometric curve set is written exactly like a geometric set; only the entity type differs.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcGeometricCurveSet geomCurveSet)
    {
      var anyHandle = ASExporter.GetHandleFromCache(geomCurveSet.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcGeometricCurveSet);
      SetGeometricSet(geomCurveSet, anyHandle);
      ASExporter.RegisterToCache(geomCurveSet.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Placement dispatcher. The 1D axis, 2D axis and 3D axis placements each add their own
    /// direction fields, and all of them take Location from SetPlacement.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcPlacement placement)
    {
      var anyHandle = ASExporter.GetHandleFromCache(placement.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (placement is IfcAxis1Placement)
        return ((IfcAxis1Placement)placement).ToIFCAnyHandle();

      if (placement is IfcAxis2Placement2D)
        return ((IfcAxis2Placement2D)placement).ToIFCAnyHandle();

      if (placement is IfcAxis2Placement3D)
        return ((IfcAxis2Placement3D)placement).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcPlacement);
      SetPlacement(placement, anyHandle);
      ASExporter.RegisterToCache(placement.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A 1D axis placement adds Axis, converted by the overload for its declared type, then
    /// Location.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAxis1Placement placement)
    {
      var anyHandle = ASExporter.GetHandleFromCache(placement.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAxis1Placement);
      if (placement.Axis != null)
      {
        var axis = placement.Axis.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(axis))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Axis", axis);
      }

      SetPlacement(placement, anyHandle);
      ASExporter.RegisterToCache(placement.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A 2D placement adds only RefDirection before the shared Location is set.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAxis2Placement2D placement)
    {
      var anyHandle = ASExporter.GetHandleFromCache(placement.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAxis2Placement2D);
      if (placement.RefDirection != null)
      {
        var refDir = placement.RefDirection.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(refDir))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "RefDirection", refDir);
      }

      SetPlacement(placement, anyHandle);
      ASExporter.RegisterToCache(placement.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A 3D placement adds Axis and RefDirection. Either may be absent, and each is set
    /// independently of the other.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAxis2Placement3D placement)
    {
      var anyHandle = ASExporter.GetHandleFromCache(placement.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAxis2Placement3D);
      if (placement.Axis != null)
      {
        var axis = placement.Axis.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(axis))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "Axis", axis);
      }

      if (placement.RefDirection != null)
      {
        var refDir = placement.RefDirection.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(refDir))
          IFCAnyHandleUtil.SetAttribute(anyHandle, "RefDirection", refDir);
      }

      SetPlacement(placement, anyHandle);
      ASExporter.RegisterToCache(placement.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Cartesian transformation operators: the 2D and 3D kinds are forwarded, and a plain operator
    /// gets the shared axes, origin and scale from SetCartesianTransformationOperator.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianTransformationOperator cartesian)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cartesian.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (cartesian is IfcCartesianTransformationOperator2D)
        return ((IfcCartesianTransformationOperator2D)cartesian).ToIFCAnyHandle();

      if (cartesian is IfcCartesianTransformationOperator3D)
        return ((IfcCartesianTransformationOperator3D)cartesian).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianTransformationOperator);
      SetCartesianTransformationOperator(cartesian, anyHandle);
      ASExporter.RegisterToCache(cartesian.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The 2D operator forwards its non-uniform subtype and otherwise writes only the shared
    /// operator fields.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianTransformationOperator2D cartesian2D)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cartesian2D.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (cartesian2D is IfcCartesianTransformationOperator2DnonUniform)
        return ((IfcCartesianTransformationOperator2DnonUniform)cartesian2D).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianTransformationOperator2D);
      SetCartesianTransformationOperator(cartesian2D, anyHandle);
      ASExporter.RegisterToCache(cartesian2D.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A non-uniform 2D operator adds Scale2, copied as stored, before the shared fields, which
    /// include Scale.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianTransformationOperator2DnonUniform cartesian2D)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cartesian2D.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianTransformationOperator2DnonUniform);
      if (cartesian2D.Scale2 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Scale2", cartesian2D.Scale2.Value);

      SetCartesianTransformationOperator(cartesian2D, anyHandle);
      ASExporter.RegisterToCache(cartesian2D.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// The 3D operator uses the 3D helper, which writes Axis3 and then calls the shared helper, so
    /// every attribute of the 2D case is also present.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianTransformationOperator3D cartesian3D)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cartesian3D.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (cartesian3D is IfcCartesianTransformationOperator3DnonUniform)
        return ((IfcCartesianTransformationOperator3DnonUniform)cartesian3D).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianTransformationOperator3D);
      SetCartesianTransformationOperator3D(cartesian3D, anyHandle);
      ASExporter.RegisterToCache(cartesian3D.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A non-uniform 3D operator adds Scale2 and Scale3, copied as stored, on top of the 3D fields.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcCartesianTransformationOperator3DnonUniform cartesian3D)
    {
      var anyHandle = ASExporter.GetHandleFromCache(cartesian3D.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcCartesianTransformationOperator3DnonUniform);
      if (cartesian3D.Scale2 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Scale2", cartesian3D.Scale2.Value);

      if (cartesian3D.Scale3 != null)
        IFCAnyHandleUtil.SetAttribute(anyHandle, "Scale3", cartesian3D.Scale3.Value);

      SetCartesianTransformationOperator3D(cartesian3D, anyHandle);
      ASExporter.RegisterToCache(cartesian3D.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Draughting callouts: the structured and curve-directed kinds are forwarded, and all callouts
    /// fill Contents through SetDraughtingCallout.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDraughtingCallout callout)
    {
      var anyHandle = ASExporter.GetHandleFromCache(callout.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (callout is IfcStructuredDimensionCallout)
        return ((IfcStructuredDimensionCallout)callout).ToIFCAnyHandle();

      if (callout is IfcDimensionCurveDirectedCallout)
        return ((IfcDimensionCurveDirectedCallout)callout).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDraughtingCallout);
      SetDraughtingCallout(callout, anyHandle);
      ASExporter.RegisterToCache(callout.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A structured dimension callout adds no fields; only its entity type differs.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuredDimensionCallout callout)
    {
      var anyHandle = ASExporter.GetHandleFromCache(callout.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuredDimensionCallout);
      SetDraughtingCallout(callout, anyHandle);
      ASExporter.RegisterToCache(callout.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Curve-directed callouts split into linear, angular, radius and diameter dimensions. None of
    /// them adds fields, so the split only chooses the entity type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDimensionCurveDirectedCallout callout)
    {
      var anyHandle = ASExporter.GetHandleFromCache(callout.EIN);
      if (anyHandle != null)
        return anyHandle;

      if (callout is IfcLinearDimension)
        return ((IfcLinearDimension)callout).ToIFCAnyHandle();

      if (callout is IfcAngularDimension)
        return ((IfcAngularDimension)callout).ToIFCAnyHandle();

      if (callout is IfcRadiusDimension)
        return ((IfcRadiusDimension)callout).ToIFCAnyHandle();

      if (callout is IfcDiameterDimension)
        return ((IfcDiameterDimension)callout).ToIFCAnyHandle();

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDimensionCurveDirectedCallout);
      SetDraughtingCallout(callout, anyHandle);
      ASExporter.RegisterToCache(callout.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A linear dimension writes just Contents, through the shared callout helper.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcLinearDimension dimension)
    {
      var anyHandle = ASExporter.GetHandleFromCache(dimension.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcLinearDimension);
      SetDraughtingCallout(dimension, anyHandle);
      ASExporter.RegisterToCache(dimension.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// An angular dimension is written the same way as the linear one, under its own type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcAngularDimension dimension)
    {
      var anyHandle = ASExporter.GetHandleFromCache(dimension.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcAngularDimension);
      SetDraughtingCallout(dimension, anyHandle);
      ASExporter.RegisterToCache(dimension.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A radius dimension is written the same way, under its own type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcRadiusDimension dimension)
    {
      var anyHandle = ASExporter.GetHandleFromCache(dimension.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcRadiusDimension);
      SetDraughtingCallout(dimension, anyHandle);
      ASExporter.RegisterToCache(dimension.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// A diameter dimension is written the same way, under its own type.
    /// </summary>
    public static IFCAnyHandle ToIFCAnyHandle(this IfcDiameterDimension dimension)
    {
      var anyHandle = ASExporter.GetHandleFromCache(dimension.EIN);
      if (anyHandle != null)
        return anyHandle;

      anyHandle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcDiameterDimension);
      SetDraughtingCallout(dimension, anyHandle);
      ASExporter.RegisterToCache(dimension.EIN, anyHandle);
      return anyHandle;
    }

    /// <summary>
    /// Writes the attributes shared by every Cartesian transformation operator. The two axes and
    /// the local origin are converted by their own overloads, and Scale is copied as stored. It is
    /// called after any subtype fields have been set.
    /// </summary>
    static void SetCartesianTransformationOperator(this IfcCartesianTransformationOperator cartesian, IFCAnyHandle handle)
    {
      if (cartesian.Axis1 != null)
      {
        var a1 = cartesian.Axis1.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(a1))
          IFCAnyHandleUtil.SetAttribute(handle, "Axis1", a1);
      }

      if (cartesian.Axis2 != null)
      {
        var a2 = cartesian.Axis2.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(a2))
          IFCAnyHandleUtil.SetAttribute(handle, "Axis2", a2);
      }

      if (cartesian.LocalOrigin != null)
      {
        var localOrigin = cartesian.LocalOrigin.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(localOrigin))
          IFCAnyHandleUtil.SetAttribute(handle, "LocalOrigin", localOrigin);
      }

      if (cartesian.Scale != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Scale", cartesian.Scale.Value);
    }

    /// <summary>
    /// Axis3 is written first, then the shared helper adds Axis1, Axis2, LocalOrigin and Scale.
    /// Both 3D overloads rely on this to get a complete set of attributes.
    /// </summary>
    static void SetCartesianTransformationOperator3D(this IfcCartesianTransformationOperator3D cartesian, IFCAnyHandle handle)
    {
      if (cartesian.Axis3 != null)
      {
        var a3 = cartesian.Axis3.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(a3))
          IFCAnyHandleUtil.SetAttribute(handle, "Axis3", a3);
      }

      SetCartesianTransformationOperator(cartesian, handle);
    }

    /// <summary>
    /// Collects the segments in order through the segment overload, dropping those yielding no
    /// value, and writes Segments only if at least one survives.
    /// </summary>
    static void SetCompositeCurve(this IfcCompositeCurve cCurve, IFCAnyHandle handle)
    {
      if (cCurve.Segments != null && cCurve.Segments.Count > 0)
      {
        var segments = new List<IFCAnyHandle>();
        foreach (IfcCompositeCurveSegment segment in cCurve.Segments)
        {
          var cSegment = segment.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(cSegment))
            segments.Add(cSegment);
        }
        if (segments.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "Segments", segments);
      }

      // SelfIntersect is converted by OtherConverters.ToIFCLogical and passed directly to
      // SetAttribute.
      if (cCurve.SelfIntersect != null)
        IFCAnyHandleUtil.SetAttribute(handle, "SelfIntersect", OtherConverters.ToIFCLogical(cCurve.SelfIntersect));
    }

    /// <summary>
    /// Writes the fields shared by every B-spline kind. Degree and ClosedCurve are copied as
    /// stored, the control points are converted in order, and CurveForm is mapped by
    /// ToIFCEnumeration.
    /// </summary>
    static void SetBSplineCurve(this IfcBSplineCurve bCurve, IFCAnyHandle handle)
    {
      if (bCurve.Degree != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Degree", bCurve.Degree.Value);

      if (bCurve.ControlPointsList != null && bCurve.ControlPointsList.Count > 0)
      {
        var cPoints = new List<IFCAnyHandle>();
        foreach (IfcCartesianPoint point in bCurve.ControlPointsList)
        {
          var cPoint = point.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(cPoint))
            cPoints.Add(cPoint);
        }
        if (cPoints.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "ControlPointsList", cPoints);
      }

      if (bCurve.CurveForm != null)
        IFCAnyHandleUtil.SetAttribute(handle, "CurveForm", bCurve.CurveForm.ToIFCEnumeration());

      if (bCurve.ClosedCurve != null)
        IFCAnyHandleUtil.SetAttribute(handle, "ClosedCurve", bCurve.ClosedCurve.Value);

      // Here the logical value is wrapped by IFCData.CreateLogical before it is set, unlike in the
      // composite-curve helper above.
      if (bCurve.SelfIntersect != null)
        IFCAnyHandleUtil.SetAttribute(handle, "SelfIntersect", IFCData.CreateLogical(OtherConverters.ToIFCLogical(bCurve.SelfIntersect)));
    }

    /// <summary>
    /// Position is a select handed to SelectConverter without a null test on the select; only the
    /// resulting handle is checked before the attribute is set.
    /// </summary>
    static void SetConic(this IfcConic conic, IFCAnyHandle handle)
    {
      var c = SelectConverter.ToIFCAnyHandle(conic.Position);
      if (!IFCAnyHandleUtil.IsNullOrHasNoValue(c))
        IFCAnyHandleUtil.SetAttribute(handle, "Position", c);
    }

    /// <summary>
    /// Location is the one attribute shared by every placement kind, and it is written after each
    /// subtype's own direction fields.
    /// </summary>
    static void SetPlacement(this IfcPlacement placement, IFCAnyHandle handle)
    {
      if (placement.Location != null)
      {
        var p = placement.Location.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(p))
          IFCAnyHandleUtil.SetAttribute(handle, "Location", p);
      }
    }

    /// <summary>
    /// Position is the only elementary-surface field; it is converted by the overload for its
    /// declared type.
    /// </summary>
    static void SetElementarySurface(this IfcElementarySurface surface, IFCAnyHandle handle)
    {
      if (surface.Position != null)
      {
        var p = surface.Position.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(p))
          IFCAnyHandleUtil.SetAttribute(handle, "Position", p);
      }
    }

    /// <summary>
    /// SweptCurve is a profile, so it is converted by ProfileDefConverter rather than by this
    /// class. Position is converted by its own overload.
    /// </summary>
    static void SetSweptSurface(this IfcSweptSurface surface, IFCAnyHandle handle)
    {
      if (surface.SweptCurve != null)
      {
        var c = ProfileDefConverter.ToIFCAnyHandle(surface.SweptCurve);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(c))
          IFCAnyHandleUtil.SetAttribute(handle, "SweptCurve", c);
      }

      if (surface.Position != null)
      {
        var p = surface.Position.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(p))
          IFCAnyHandleUtil.SetAttribute(handle, "Position", p);
      }
    }

    /// <summary>
    /// Outer is the shell shared by every manifold brep kind.
    /// </summary>
    static void SetManifoldSolidBrep(this IfcManifoldSolidBrep solid, IFCAnyHandle handle)
    {
      if (solid.Outer != null)
      {
        var outer = solid.Outer.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(outer))
          IFCAnyHandleUtil.SetAttribute(handle, "Outer", outer);
      }
    }

    /// <summary>
    /// SweptArea is a profile, converted by ProfileDefConverter; Position is converted by the
    /// overload for its declared type.
    /// </summary>
    static void SetSweptAreaSolid(this IfcSweptAreaSolid solid, IFCAnyHandle handle)
    {
      if (solid.SweptArea != null)
      {
        var profile = ProfileDefConverter.ToIFCAnyHandle(solid.SweptArea);
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(profile))
          IFCAnyHandleUtil.SetAttribute(handle, "SweptArea", profile);
      }

      if (solid.Position != null)
      {
        var position = solid.Position.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(position))
          IFCAnyHandleUtil.SetAttribute(handle, "Position", position);
      }
    }

    /// <summary>
    /// BaseSurface goes through the overload for its declared type, and AgreementFlag is copied as
    /// the stored flag.
    /// </summary>
    static void SetHalfSpaceSolid(this IfcHalfSpaceSolid solid, IFCAnyHandle handle)
    {
      if (solid.BaseSurface != null)
      {
        var surface = solid.BaseSurface.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(surface))
          IFCAnyHandleUtil.SetAttribute(handle, "BaseSurface", surface);
      }

      if (solid.AgreementFlag != null)
        IFCAnyHandleUtil.SetAttribute(handle, "AgreementFlag", solid.AgreementFlag.Value);
    }

    /// <summary>
    /// Each element is a select converted by SelectConverter. Elements that yield no value are
    /// dropped, and Elements is written only when at least one remains.
    /// </summary>
    static void SetGeometricSet(this IfcGeometricSet geomSet, IFCAnyHandle handle)
    {
      if (geomSet.Elements != null && geomSet.Elements.Count > 0)
      {
        var sets = new List<IFCAnyHandle>();
        foreach (IfcGeometricSetSelect set in geomSet.Elements)
        {
          var tSet = SelectConverter.ToIFCAnyHandle(set);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tSet))
            sets.Add(tSet);
        }
        if (sets.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "Elements", sets);
      }
    }

    /// <summary>
    /// Each face goes through the face dispatcher, so face surfaces keep their own entity type
    /// inside CfsFaces.
    /// </summary>
    static void SetConnectedFaceSet(this IfcConnectedFaceSet faceSet, IFCAnyHandle handle)
    {
      if (faceSet.CfsFaces != null && faceSet.CfsFaces.Count > 0)
      {
        var faces = new List<IFCAnyHandle>();
        foreach (IfcFace set in faceSet.CfsFaces)
        {
          var face = set.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(face))
            faces.Add(face);
        }
        if (faces.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "CfsFaces", faces);
      }
    }
    /// <summary>
    /// EdgeStart and EdgeEnd are converted independently, so an edge with only one vertex still
    /// writes that one.
    /// </summary>
    static void SetEdge(this IfcEdge edge, IFCAnyHandle handle)
    {
      if (edge.EdgeStart != null)
      {
        var start = edge.EdgeStart.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(start))
          IFCAnyHandleUtil.SetAttribute(handle, "EdgeStart", start);
      }

      if (edge.EdgeEnd != null)
      {
        var end = edge.EdgeEnd.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(end))
          IFCAnyHandleUtil.SetAttribute(handle, "EdgeEnd", end);
      }
    }

    /// <summary>
    /// Each bound goes through the face-bound dispatcher, so outer bounds keep their own entity
    /// type inside Bounds.
    /// </summary>
    static void SetFace(this IfcFace face, IFCAnyHandle handle)
    {
      if (face.Bounds != null && face.Bounds.Count > 0)
      {
        var bounds = new List<IFCAnyHandle>();
        foreach (IfcFaceBound fBound in face.Bounds)
        {
          var lBound = fBound.ToIFCAnyHandle();
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(lBound))
            bounds.Add(lBound);
        }
        if (bounds.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "Bounds", bounds);
      }
    }

    /// <summary>
    /// Bound goes through the loop dispatcher, and Orientation is copied as the stored flag.
    /// </summary>
    static void SetFaceBound(this IfcFaceBound face, IFCAnyHandle handle)
    {
      if (face.Bound != null)
      {
        var bound = face.Bound.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(bound))
          IFCAnyHandleUtil.SetAttribute(handle, "Bound", bound);
      }

      if (face.Orientation != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Orientation", face.Orientation.Value);
    }

    /// <summary>
    /// Converts each trimming select to IFCData in order, dropping null results. The attribute name
    /// joins "Trim" with the number, so trimNo 2 writes Trim2; if no entry converts, the attribute
    /// stays unset.
    /// </summary>
    static void SetTrim(this List<IfcTrimmingSelect> tSel, int trimNo, IFCAnyHandle handle)
    {
      var tList = new List<IFCData>();
      foreach (IfcTrimmingSelect select in tSel)
      {
        var trim = SelectConverter.ToIFCData(select);
        if (trim != null)
          tList.Add(trim);
      }
      if (tList.Count > 0)
        IFCAnyHandleUtil.SetAttribute(handle, "Trim" + trimNo.ToString(), tList);
    }

    /// <summary>
    /// Position is the only field shared by every CSG primitive.
    /// </summary>
    static void SetCsgPrimitive3D(this IfcCsgPrimitive3D primitive, IFCAnyHandle handle)
    {
      if (primitive.Position != null)
      {
        var position = primitive.Position.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(position))
          IFCAnyHandleUtil.SetAttribute(handle, "Position", position);
      }
    }

    /// <summary>
    /// Item is converted by the overload for its declared type. Styles are converted by
    /// OtherConverters, one assignment at a time. Name is read as a STRING.
    /// </summary>
    static void SetStyledItem(this IfcStyledItem styledItem, IFCAnyHandle handle)
    {
      if (styledItem.Item != null)
      {
        var item = styledItem.Item.ToIFCAnyHandle();
        if (!IFCAnyHandleUtil.IsNullOrHasNoValue(item))
          IFCAnyHandleUtil.SetAttribute(handle, "Item", item);
      }

      // Assignments yielding no value are dropped, and Styles is written only if at least one
      // remains.
      if (styledItem.Styles != null && styledItem.Styles.Count > 0)
      {
        var sItemStyles = new List<IFCAnyHandle>();
        foreach (IfcPresentationStyleAssignment style in styledItem.Styles)
        {
          var sStyle = OtherConverters.ToIFCAnyHandle(style);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(sStyle))
            sItemStyles.Add(sStyle);
        }
        if (sItemStyles.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "Styles", sItemStyles);
      }

      // The Name property is cast to STRING before its Value is read; a different wrapper type
      // makes the cast throw InvalidCastException.
      if (styledItem.Name != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Name", ((STRING)styledItem.Name).Value);
    }

    /// <summary>
    /// Every callout and dimension overload ends up here to write Contents.
    /// </summary>
    static void SetDraughtingCallout(this IfcDraughtingCallout callout, IFCAnyHandle handle)
    {
      // There is no count test: an empty Contents list produces zero handles, and the count check
      // below then leaves the attribute unset.
      if (callout.Contents != null)
      {
        var contents = new List<IFCAnyHandle>();
        foreach (IfcDraughtingCalloutElement content in callout.Contents)
        {
          var dContent = SelectConverter.ToIFCAnyHandle(content);
          if (!IFCAnyHandleUtil.IsNullOrHasNoValue(dContent))
            contents.Add(dContent);
        }
        if (contents.Count > 0)
          IFCAnyHandleUtil.SetAttribute(handle, "Contents", contents);
      }
    }

    /// <summary>
    /// SizeInX and SizeInY are written as stored doubles, with no ToScaledLength call.
    /// </summary>
    static void SetPlanarExtent(this IfcPlanarExtent extent, IFCAnyHandle handle)
    {
      if (extent.SizeInX != null)
        IFCAnyHandleUtil.SetAttribute(handle, "SizeInX", ((REAL)extent.SizeInX).Value);

      if (extent.SizeInY != null)
        IFCAnyHandleUtil.SetAttribute(handle, "SizeInY", ((REAL)extent.SizeInY).Value);
    }

    /// <summary>
    /// Literal is written as plain text. Placement is a select handed to SelectConverter without a
    /// null test, and only its result is checked. Path is mapped by ToIFCEnumeration.
    /// </summary>
    static void SetTextLiteral(this IfcTextLiteral literal, IFCAnyHandle handle)
    {
      if (literal.Literal != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Literal", ((STRING)literal.Literal).Value);

      var placement = SelectConverter.ToIFCAnyHandle(literal.Placement);
      if (!IFCAnyHandleUtil.IsNullOrHasNoValue(placement))
        IFCAnyHandleUtil.SetAttribute(handle, "Placement", placement);

      if (literal.Path != null)
        IFCAnyHandleUtil.SetAttribute(handle, "Path", literal.Path.ToIFCEnumeration());
    }
  }
}
