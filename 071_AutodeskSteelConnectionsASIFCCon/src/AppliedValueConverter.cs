namespace Autodesk.SteelConnections.ASIFC.Converters
{
  using IFC = global::IFC2X3;

  using Common = global::Revit.IFC.Common;
  using IfcUtils = global::Revit.IFC.Common.Utility;


  /// <summary>
  /// Provides extension methods to convert instances of <see cref="IFC.IfcAppliedValue"/>
  /// and its subclasses to <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
  /// </summary>
  public static class AppliedValueConverter
  {
    /// <summary>
    /// Converts the specified applied value to an IFCAnyHandle.
    /// </summary>
    /// <param name="value">The applied value to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted applied value.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcAppliedValue value)
    {
      // Checked before dispatch so an applied value already converted through any overload is
      // returned from the cache unchanged.
      var handle = ASExporter.GetHandleFromCache(value.EIN);
      if (handle != null) return handle;

      // Subtypes go to their own overloads, which repeat the cache check and register their own
      // handle.
      if (value is IFC.IfcCostValue) return ((IFC.IfcCostValue)value).ToIFCAnyHandle();

      if (value is IFC.IfcEnvironmentalImpactValue)
        return ((IFC.IfcEnvironmentalImpactValue)value).ToIFCAnyHandle();

      // Reached only for values that are neither cost nor environmental impact values.
      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcAppliedValue);

      SetAppliedValue(value, handle);

      ASExporter.RegisterToCache(value.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified cost value to an IFCAnyHandle.
    /// </summary>
    /// <param name="value">The cost value to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted cost value.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcCostValue value)
    {
      var handle = ASExporter.GetHandleFromCache(value.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcCostValue);

      // Subtype attributes are set first and the shared IfcAppliedValue attributes after, through
      // SetAppliedValue.
      if (value.CostType != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "CostType", value.CostType.Value);

      if (value.Condition != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Condition", value.Condition.Value);

      SetAppliedValue(value, handle);

      ASExporter.RegisterToCache(value.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified environmental impact value to an IFCAnyHandle.
    /// </summary>
    /// <param name="value">The environmental impact value to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted environmental impact value.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcEnvironmentalImpactValue value)
    {
      var handle = ASExporter.GetHandleFromCache(value.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcEnvironmentalImpactValue);

      if (value.ImpactType != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "ImpactType", value.ImpactType.Value);

      if (value.Category != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Category", EnumsConverters.ToIFCEnumeration(value.Category));

      if (value.UserDefinedCategory != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedCategory", value.UserDefinedCategory.Value);

      SetAppliedValue(value, handle);

      ASExporter.RegisterToCache(value.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Sets the specified IFC applied value to the given IFC anyhandle (parent class attributes).
    /// </summary>
    /// <param name="value">The applied value to set.</param>
    /// <param name="handle">The handle to set.</param>
    private static void SetAppliedValue(this IFC.IfcAppliedValue value, Autodesk.Revit.DB.IFC.IFCAnyHandle handle)
    {
      if (value.Name != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Name", value.Name.Value);

      if (value.Description != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Description", value.Description.Value);

      // The nested values are converted through other converters, which may create and cache their
      // own entities before this handle is registered.
      var appliedValue = SelectConverter.ToIFCAnyHandle(value.AppliedValue);
      // Only a plain null check here, while the other nested handles also reject handles that have
      // no value.
      if (appliedValue != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "AppliedValue", appliedValue);

      var unitBasis = OtherConverters.ToIFCAnyHandle(value.UnitBasis);
      // A handle that is null or has no value is not assigned, so the attribute stays unset.
      if (!IfcUtils.IFCAnyHandleUtil.IsNullOrHasNoValue(unitBasis))
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "UnitBasis", unitBasis);

      var applicableDate = SelectConverter.ToIFCAnyHandle(value.ApplicableDate);
      if (!IfcUtils.IFCAnyHandleUtil.IsNullOrHasNoValue(applicableDate))
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "ApplicableDate", applicableDate);

      var fixedUntilDate = SelectConverter.ToIFCAnyHandle(value.FixedUntilDate);
      if (!IfcUtils.IFCAnyHandleUtil.IsNullOrHasNoValue(fixedUntilDate))
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "FixedUntilDate", fixedUntilDate);
    }
  }
}
