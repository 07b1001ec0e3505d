/*
 * Converts IFC2X3 constraints into entity instances in ASExporter.EDMFile through ToIFCAnyHandle
 * extension overloads, each returning the cached handle for the object's EIN when one exists. The
 * IfcConstraint overload sends objectives and metrics to their own overloads and otherwise builds
 * a plain IfcConstraint. Every path writes its subtype attributes first, then calls SetConstraint
 * for the attributes common to all constraints, and only then registers the handle in the cache.
 */
using IFC2X3;
using Revit.IFC.Common.Utility;
using Revit.IFC.Common.Enums;
using EbInstanceModel;
using Autodesk.Revit.DB.IFC;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class ConstraintConverter
    {
        public static IFCAnyHandle ToIFCAnyHandle(this IfcConstraint constraint)
        {
            IFCAnyHandle handle;

            handle = ASExporter.GetHandleFromCache(constraint.EIN);
            if (handle != null)
                return handle;

            // The subtype checks run before the fallback; without them an objective or metric
            // would be exported as a plain IfcConstraint without its own attributes.
            if (constraint is IfcObjective)
                return ((IfcObjective)constraint).ToIFCAnyHandle();

            if (constraint is IfcMetric)
                return ((IfcMetric)constraint).ToIFCAnyHandle();

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcConstraint);
            SetConstraint(constraint, handle);

            ASExporter.RegisterToCache(constraint.EIN, handle);
            return handle;
        }

        public static IFCAnyHandle ToIFCAnyHandle(this IfcObjective obj)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(obj.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile,
                IFCEntityType.IfcObjective
            );

            // Benchmark and result values are null-checked before conversion, and each attribute
            // is set only when the converted handle exists and has a value.
            IFCAnyHandle benchmarks = obj.BenchmarkValues != null ? obj.BenchmarkValues.ToIFCAnyHandle() : null;
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(benchmarks))
                IFCAnyHandleUtil.SetAttribute(handle, "BenchmarkValues", benchmarks);

            IFCAnyHandle results = obj.ResultValues != null ? obj.ResultValues.ToIFCAnyHandle() : null;
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(results))
                IFCAnyHandleUtil.SetAttribute(handle, "ResultValues", results);

            // Enumerated values are converted through ToIFCEnumeration, while labels such as
            // UserDefinedQualifier are written from their Value.
            if (obj.ObjectiveQualifier != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ObjectiveQualifier", obj.ObjectiveQualifier.ToIFCEnumeration());

            if (obj.UserDefinedQualifier != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedQualifier", obj.UserDefinedQualifier.Value);

            SetConstraint(obj, handle);

            ASExporter.RegisterToCache(obj.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Writes the benchmark enumeration, the value source and the data value, then the shared
        /// constraint attributes.
        /// </summary>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcMetric metric)
        {
            IFCAnyHandle handle = ASExporter.GetHandleFromCache(metric.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(
                ASExporter.EDMFile, 
                IFCEntityType.IfcMetric);

            if (metric.Benchmark != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Benchmark", metric.Benchmark.ToIFCEnumeration());

            if (metric.ValueSource != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ValueSource", metric.ValueSource.Value);

            // DataValue is converted to an IFCData through ToIFCData and stored only when that
            // result is non-null.
            IFCData data = metric.DataValue.ToIFCData();
            if (data != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DataValue", data);
            
            SetConstraint(metric, handle);

            ASExporter.RegisterToCache(metric.EIN, handle);
            return handle;
        }


        /// <summary>
        /// Fills the attributes every constraint shares on a handle the caller has already created.
        /// Simple values are written when present. CreatingActor and CreationTime are first
        /// converted to handles and written only when the result is non-null and has a value.
        /// </summary>
        static void SetConstraint(this IfcConstraint constraint, IFCAnyHandle handle)
        {
            if (constraint.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", constraint.Name.Value);

            if (constraint.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", constraint.Description.Value);

            if (constraint.ConstraintGrade != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ConstraintGrade", constraint.ConstraintGrade.ToIFCEnumeration());

            if (constraint.ConstraintSource != null)
                IFCAnyHandleUtil.SetAttribute(handle, "ConstraintSource", constraint.ConstraintSource.Value);

            IFCAnyHandle creatingActor = constraint.CreatingActor.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(creatingActor))
                IFCAnyHandleUtil.SetAttribute(handle, "CreatingActor", creatingActor);

            IFCAnyHandle creating = constraint.CreationTime.ToIFCAnyHandle();
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(creating))
                IFCAnyHandleUtil.SetAttribute(handle, "CreationTime", creating);

            if (constraint.UserDefinedGrade != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedGrade", constraint.UserDefinedGrade.Value);
        }
    }
}
