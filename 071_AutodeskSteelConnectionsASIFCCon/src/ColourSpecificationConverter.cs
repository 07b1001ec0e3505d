namespace Autodesk.SteelConnections.ASIFC.Converters
{
  using IFC = global::IFC2X3;

  using Common = global::Revit.IFC.Common;
  using IfcUtils = global::Revit.IFC.Common.Utility;


  /// <summary>
  /// Provides extension methods to convert instances of <see cref="IFC.IfcColourSpecification"/>
  /// and its subclasses to <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
  /// </summary>
  public static class ColourSpecificationConverter
  {
    /// <summary>
    /// Converts the specified colour specification to an IFCAnyHandle.
    /// </summary>
    /// <param name="colour">The colour specification to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted colour specification.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcColourSpecification colour)
    {
      // Checked before dispatch so a colour converted earlier, including as an IfcColourRgb,
      // returns its cached handle.
      var handle = ASExporter.GetHandleFromCache(colour.EIN);
      if (handle != null) return handle;

      // The RGB subtype is handled by its own overload, which repeats the cache check and
      // registers itself.
      if (colour is IFC.IfcColourRgb) return ((IFC.IfcColourRgb)colour).ToIFCAnyHandle();

      // Reached only for colour specifications that are not RGB colours.
      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcColourSpecification);

      SetColourSpecification(colour, handle);

      ASExporter.RegisterToCache(colour.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified RGB colour to an IFCAnyHandle.
    /// </summary>
    /// <param name="rgb">The RGB colour to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted RGB colour.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcColourRgb rgb)
    {
      var handle = ASExporter.GetHandleFromCache(rgb.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcColourRgb);

      // Each channel is copied as given without range checks or scaling, and is set only when
      // present.
      if (rgb.Red != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Red", rgb.Red.Value);

      if (rgb.Green != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Green", rgb.Green.Value);

      if (rgb.Blue != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Blue", rgb.Blue.Value);

      // The inherited Name attribute is set after the colour channels on the same handle.
      SetColourSpecification(rgb, handle);

      // Cached only after every attribute has been set, keyed by the source EIN.
      ASExporter.RegisterToCache(rgb.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Sets the specified IFC colour specification to the given IFC anyhandle (parent class attributes).
    /// </summary>
    /// <param name="colour">The colour specification to set.</param>
    /// <param name="handle">The handle to set.</param>
    private static void SetColourSpecification(this IFC.IfcColourSpecification colour, Autodesk.Revit.DB.IFC.IFCAnyHandle handle)
    {
      // Name is optional and is left unset when the source has none.
      if (colour.Name != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Name", colour.Name.Value);
    }
  }
}
