namespace Autodesk.SteelConnections.ASIFC.Converters
{
  using System.Linq;

  using IFC = global::IFC2X3;

  using Common = global::Revit.IFC.Common;
  using IfcUtils = global::Revit.IFC.Common.Utility;


  /// <summary>
  /// Provides extension methods to convert instances of <see cref="IFC.IfcAddress"/>
  /// and its subclasses to <see cref="Autodesk.Revit.DB.IFC.IFCAnyHandle"/>.
  /// </summary>
  public static class AddressConverter
  {
    /// <summary>
    /// Converts the specified address to an IFCAnyHandle.
    /// </summary>
    /// <param name="address">The address to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted address.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcAddress address)
    {
      // The cache is keyed by EIN and checked before the subtype dispatch, so an address converted
      // earlier through any overload returns its existing handle and no second instance is
      // created.
      var handle = ASExporter.GetHandleFromCache(address.EIN);
      if (handle != null) return handle;

      // Subtypes are routed to their own overloads so the created entity has the most specific IFC
      // type; these overloads check the cache again and register the handle themselves.
      if (address is IFC.IfcPostalAddress) return ((IFC.IfcPostalAddress)address).ToIFCAnyHandle();

      if (address is IFC.IfcTelecomAddress) return ((IFC.IfcTelecomAddress)address).ToIFCAnyHandle();

      // Reached only when the address is none of the handled subtypes, so the instance is a plain
      // IfcAddress with only the inherited attributes.
      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcAddress);

      SetAddress(address, handle);

      // Registration happens after all attributes are set, so a failure part way leaves nothing
      // cached for this EIN and a later call creates a new instance.
      ASExporter.RegisterToCache(address.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified postal address to an IFCAnyHandle.
    /// </summary>
    /// <param name="postalAddress">The postal address to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted postal address.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcPostalAddress postalAddress)
    {
      var handle = ASExporter.GetHandleFromCache(postalAddress.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcPostalAddress);

      if (postalAddress.InternalLocation != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "InternalLocation", postalAddress.InternalLocation.Value);

      // An empty list is skipped as well as a null one, so the attribute stays unset rather than
      // holding an empty aggregate.
      if (postalAddress.AddressLines != null && postalAddress.AddressLines.Count > 0)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "AddressLines", postalAddress.AddressLines.Select(xx => xx.Value).ToList());

      if (postalAddress.PostalBox != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "PostalBox", postalAddress.PostalBox.Value);

      if (postalAddress.Town != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Town", postalAddress.Town.Value);

      if (postalAddress.Region != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Region", postalAddress.Region.Value);

      if (postalAddress.PostalCode != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "PostalCode", postalAddress.PostalCode.Value);

      if (postalAddress.Country != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Country", postalAddress.Country.Value);

      // The inherited attributes are written last, after the subtype attributes, on the same
      // handle.
      SetAddress(postalAddress, handle);

      ASExporter.RegisterToCache(postalAddress.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Converts the specified telecom address to an IFCAnyHandle.
    /// </summary>
    /// <param name="telecomAddress">The telecom address to convert.</param>
    /// <returns>
    /// An IFCAnyHandle instance containing the converted telecom address.
    /// </returns>
    public static Autodesk.Revit.DB.IFC.IFCAnyHandle ToIFCAnyHandle(this IFC.IfcTelecomAddress telecomAddress)
    {
      var handle = ASExporter.GetHandleFromCache(telecomAddress.EIN);
      if (handle != null) return handle;

      handle = IfcUtils.IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, Common.Enums.IFCEntityType.IfcTelecomAddress);

      // Each list attribute is set only when it has at least one entry; an empty list leaves the
      // attribute unset, the same as null.
      if (telecomAddress.TelephoneNumbers != null && telecomAddress.TelephoneNumbers.Count > 0)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "TelephoneNumbers", telecomAddress.TelephoneNumbers.Select(xx => xx.Value).ToList());

      if (telecomAddress.FacsimileNumbers != null && telecomAddress.FacsimileNumbers.Count > 0)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "FacsimileNumbers", telecomAddress.FacsimileNumbers.Select(xx => xx.Value).ToList());

      if (telecomAddress.PagerNumber != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "PagerNumber", telecomAddress.PagerNumber.Value);

      if (telecomAddress.ElectronicMailAddresses != null && telecomAddress.ElectronicMailAddresses.Count > 0)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "ElectronicMailAddresses", telecomAddress.ElectronicMailAddresses.Select(xx => xx.Value).ToList());

      if (telecomAddress.WWWHomePageURL != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "WWWHomePageURL", telecomAddress.WWWHomePageURL.Value);

      SetAddress(telecomAddress, handle);

      // The handle is cached under the subtype's EIN, which is the same key the base overload
      // checks.
      ASExporter.RegisterToCache(telecomAddress.EIN, handle);

      return handle;
    }

    /// <summary>
    /// Sets the specified IFC address to the given IFC anyhandle (parent class attributes).
    /// </summary>
    /// <param name="address">The address to set.</param>
    /// <param name="handle">The handle to set.</param>
    private static void SetAddress(this IFC.IfcAddress address, Autodesk.Revit.DB.IFC.IFCAnyHandle handle)
    {
      // Each optional attribute is written only when the source value is present; absent values
      // leave the handle attribute unset.
      if (address.Purpose != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Purpose", EnumsConverters.ToIFCEnumeration(address.Purpose));

      if (address.Description != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "Description", address.Description.Value);

      if (address.UserDefinedPurpose != null)
        IfcUtils.IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedPurpose", address.UserDefinedPurpose.Value);
    }
  }
}
