using IFC2X3;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.DB.ExtensibleStorage;
using Revit.IFC.Export.Utility;
using Revit.IFC.Export.Toolkit;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using Revit.IFC.Export.Exporter;
using EbInstanceModel;
namespace Autodesk.SteelConnections.ASIFC.Converters
{
    /// <summary>
    /// Provides methods to convert IfcStructuralConnectionCondition into IFC structured AnyHandle objects.
    /// </summary>
    public static class StructuralConnectionConditionConverter
    {
        /// <summary>
        /// Converts IfcStructuralConnectionCondition into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="condition">The IfcStructuralConnectionCondition to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcStructuralConnectionCondition condition)
        {
            // The cache is keyed by the source object's EIN, so a condition reached through
            // several paths yields one shared record; this lookup must stay before any creation or
            // a duplicate record would be written.
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(condition.EIN);
            if (handle != null)
                return handle;

            // Subtypes are tested before the base record is created because each subtype builds
            // its own entity type; creating the base first would leave an orphan instance in the
            // file.
            if (condition is IfcSlippageConnectionCondition)
                return (condition as IfcSlippageConnectionCondition).ToIFCAnyHandle();
            if (condition is IfcFailureConnectionCondition)
                return (condition as IfcFailureConnectionCondition).ToIFCAnyHandle();

            // Only a condition that is neither slippage nor failure reaches here, and it carries
            // just the shared Name attribute.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcStructuralConnectionCondition);
            condition.SetStructuralConnectionCondition(handle);
            // Registration comes after all attributes are set, so a cached handle is always fully
            // populated when it is reused.
            ASExporter.RegisterToCache(condition.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcSlippageConnectionCondition into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="condition">The IfcSlippageConnectionCondition to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcSlippageConnectionCondition condition)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(condition.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcSlippageConnectionCondition);
            // Slippage values are lengths and go through Utils.ToScaledLength; an unset axis is
            // left out rather than written as zero.
            if (condition.SlippageX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SlippageX", Utils.ToScaledLength(condition.SlippageX.Value));
            if (condition.SlippageY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SlippageY", Utils.ToScaledLength(condition.SlippageY.Value));
            if (condition.SlippageZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SlippageZ", Utils.ToScaledLength(condition.SlippageZ.Value));
            condition.SetStructuralConnectionCondition(handle);
            ASExporter.RegisterToCache(condition.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts IfcFailureConnectionCondition into IFC structured AnyHandle objects.
        /// </summary>
        /// <param name="condition">The IfcFailureConnectionCondition to convert.</param>
        /// <returns>The IFCAnyHandle object.</returns>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcFailureConnectionCondition condition)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(condition.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, IFCEntityType.IfcFailureConnectionCondition);
            // All six failure limits are forces, written as given with no unit scaling, and each
            // null limit is skipped so the attribute stays unset in the record.
            if (condition.TensionFailureX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TensionFailureX", condition.TensionFailureX.Value);
            if (condition.TensionFailureY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TensionFailureY", condition.TensionFailureY.Value);
            if (condition.TensionFailureZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TensionFailureZ", condition.TensionFailureZ.Value);
            if (condition.CompressionFailureX != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CompressionFailureX", condition.CompressionFailureX.Value);
            if (condition.CompressionFailureY != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CompressionFailureY", condition.CompressionFailureY.Value);
            if (condition.CompressionFailureZ != null)
                IFCAnyHandleUtil.SetAttribute(handle, "CompressionFailureZ", condition.CompressionFailureZ.Value);
            // The shared Name is applied last, after the subtype attributes, on the same handle.
            condition.SetStructuralConnectionCondition(handle);
            ASExporter.RegisterToCache(condition.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Set the structural connection condition.
        /// </summary>
        /// <param name="condition">The condition object.</param>
        /// <param name="handle">The handle.</param>
        private static void SetStructuralConnectionCondition(this IfcStructuralConnectionCondition condition, IFCAnyHandle handle)
        {
            // A null Name leaves the attribute unset; the value is written unscaled as given.
            if (condition.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", condition.Name.Value);
        }
    }
}
