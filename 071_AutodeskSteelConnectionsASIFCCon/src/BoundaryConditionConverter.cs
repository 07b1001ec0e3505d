namespace Autodesk.SteelConnections.ASIFC.Converters
{
  using IFC = global::IFC2X3;

  using Common = global::Revit.IFC.Common;
  using IfcUtils = global::Revit.IFC.Common.Utility;


  /// <summary>
  /// Provides extension methods to convert instances of <see cref="IFC.IfcBoundaryCondition"/>
  /// and its subclasses to <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
  /// </summary>
  public static class BoundaryConditionConverter
  {
    /// <summary>
    /// Converts the specified boundary condition to an IFCAnyHandle.
    /// </summary>
    /// <param name="condition">The boundary condition to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted boundary condition.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcBoundaryCondition condition)
    {
      // Checked before dispatch so any boundary condition converted earlier keeps a single handle
      // per EIN.
      var handle = ASExporter.GetHandleFromCache(condition.EIN);
      if (handle != null) return handle;

      // Subtypes are tested before the base instance is created; each subtype overload has its own
      // cache check and registration.
      if (condition is IFC.IfcBoundaryNodeCondition) return ((IFC.IfcBoundaryNodeCondition)condition).ToIFCAnyHandle();

      if (condition is IFC.IfcBoundaryEdgeCondition) return ((IFC.IfcBoundaryEdgeCondition)condition).ToIFCAnyHandle();

      if (condition is IFC.IfcBoundaryFaceCondition) return ((IFC.IfcBoundaryFaceCondition)condition).ToIFCAnyHandle();

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcBoundaryCondition);

      SetBoundaryCondition(condition, handle);

      ASExporter.RegisterToCache(condition.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified boundary node condition to an IFCAnyHandle.
    /// </summary>
    /// <param name="condition">The boundary node condition to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted boundary node condition.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcBoundaryNodeCondition condition)
    {
      var handle = ASExporter.GetHandleFromCache(condition.EIN);
      if (handle != null) return handle;

      // The warping subtype is tested here because it derives from the node condition and needs
      // its own entity type.
      if (condition is IFC.IfcBoundaryNodeConditionWarping)
        return ((IFC.IfcBoundaryNodeConditionWarping)condition).ToIFCAnyHandle();

      // Reached only for node conditions that are not warping conditions.
      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcBoundaryNodeCondition);

      SetBoundaryNodeCondition(condition, handle);

      ASExporter.RegisterToCache(condition.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified boundary node condition warping to an IFCAnyHandle.
    /// </summary>
    /// <param name="condition">The boundary node condition warping to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted boundary node condition warping.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcBoundaryNodeConditionWarping condition)
    {
      var handle = ASExporter.GetHandleFromCache(condition.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcBoundaryNodeConditionWarping);

      // The warping stiffness is written unscaled, unlike the node stiffness values set in
      // SetBoundaryNodeCondition.
      if (condition.WarpingStiffness != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "WarpingStiffness", condition.WarpingStiffness.Value);

      // SetBoundaryNodeCondition also calls SetBoundaryCondition, so the Name attribute is set
      // through that chain.
      SetBoundaryNodeCondition(condition, handle);

      ASExporter.RegisterToCache(condition.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified boundary edge condition to an IFCAnyHandle.
    /// </summary>
    /// <param name="condition">The boundary edge condition to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted boundary edge condition.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcBoundaryEdgeCondition condition)
    {
      var handle = ASExporter.GetHandleFromCache(condition.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcBoundaryEdgeCondition);

      // Every stiffness value passes through Utils.ToScaledLength, the same call used for each
      // linear and rotational value in this file.
      if (condition.LinearStiffnessByLengthX != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByLengthX",
            Utils.ToScaledLength(condition.LinearStiffnessByLengthX.Value));

      if (condition.LinearStiffnessByLengthY != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByLengthY",
            Utils.ToScaledLength(condition.LinearStiffnessByLengthY.Value));

      if (condition.LinearStiffnessByLengthZ != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByLengthZ",
            Utils.ToScaledLength(condition.LinearStiffnessByLengthZ.Value));

      if (condition.RotationalStiffnessByLengthX != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessByLengthX",
            Utils.ToScaledLength(condition.RotationalStiffnessByLengthX.Value));

      if (condition.RotationalStiffnessByLengthY != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessByLengthY",
            Utils.ToScaledLength(condition.RotationalStiffnessByLengthY.Value));

      if (condition.RotationalStiffnessByLengthZ != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessByLengthZ",
            Utils.ToScaledLength(condition.RotationalStiffnessByLengthZ.Value));

      // The edge condition derives directly from the base condition, so only the Name attribute is
      // added after the stiffness values.
      SetBoundaryCondition(condition, handle);

      ASExporter.RegisterToCache(condition.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified boundary face condition to an IFCAnyHandle.
    /// </summary>
    /// <param name="condition">The boundary face condition to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted boundary face condition.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcBoundaryFaceCondition condition)
    {
      var handle = ASExporter.GetHandleFromCache(condition.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcBoundaryFaceCondition);

      // Each face stiffness is set only when present and, like the edge values, is passed through
      // Utils.ToScaledLength.
      if (condition.LinearStiffnessByAreaX != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByAreaX",
                Utils.ToScaledLength(condition.LinearStiffnessByAreaX.Value));

      if (condition.LinearStiffnessByAreaY != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByAreaY",
                Utils.ToScaledLength(condition.LinearStiffnessByAreaY.Value));

      if (condition.LinearStiffnessByAreaZ != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessByAreaZ",
                Utils.ToScaledLength(condition.LinearStiffnessByAreaZ.Value));

      SetBoundaryCondition(condition, handle);

      ASExporter.RegisterToCache(condition.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Sets the specified IFC boundary condition to the given IFC anyhandle (parent class attributes).
    /// </summary>
    /// <param name="condition">The boundary condition to set.</param>
    /// <param name="handle">The handle to set.</param>
    private static void SetBoundaryCondition(this IFC.IfcBoundaryCondition condition, Autodesk.Revit.DB.IFC.IFCAnyHandle handle)
    {
      // A name that is empty or only whitespace is treated like a missing name and leaves the
      // attribute unset.
      if (condition.Name != null && !string.IsNullOrWhiteSpace(condition.Name.Value))
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Name", condition.Name.Value);
    }

    /// <summary>
    /// Sets the specified IFC boundary node condition to the given IFC anyhandle (parent class attributes).
    /// </summary>
    /// <param name="condition">The boundary node condition to set.</param>
    /// <param name="handle">The handle to set.</param>
    private static void SetBoundaryNodeCondition(this IFC.IfcBoundaryNodeCondition condition, Autodesk.Revit.DB.IFC.IFCAnyHandle handle)
    {
      // The node stiffness values are written first and the base Name attribute last, via the call
      // at the end of this method.
      if (condition.LinearStiffnessX != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessX", Utils.ToScaledLength(condition.LinearStiffnessX.Value));

      if (condition.LinearStiffnessY != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessY", Utils.ToScaledLength(condition.LinearStiffnessY.Value));

      if (condition.LinearStiffnessZ != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "LinearStiffnessZ", Utils.ToScaledLength(condition.LinearStiffnessZ.Value));

      if (condition.RotationalStiffnessX != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessX",
            Utils.ToScaledLength(condition.RotationalStiffnessX.Value));

      if (condition.RotationalStiffnessY != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessY",
            Utils.ToScaledLength(condition.RotationalStiffnessY.Value));

      if (condition.RotationalStiffnessZ != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "RotationalStiffnessZ",
            Utils.ToScaledLength(condition.RotationalStiffnessZ.Value));

      // Called last so the shared Name rule applies to node and warping conditions alike.
      SetBoundaryCondition(condition, handle);
    }
  }
}
