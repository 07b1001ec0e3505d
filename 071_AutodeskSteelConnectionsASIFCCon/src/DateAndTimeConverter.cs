using System.Collections.Generic;
using Autodesk.Revit.DB.IFC;
using EbInstanceModel;
using Revit.IFC.Common.Utility;
using IFC2X3;

namespace Autodesk.SteelConnections.ASIFC.Converters
{
    public static class DateAndTimeConverter
    {


        /// <summary>
        /// Converts the IfcDateAndTime to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        ///  WARNING: the object IfcDateAndTime must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcDateAndTime date)
        {
            // Date and time objects are often shared between many owners, so the cache keeps one
            // handle per EIN.
            var handle = ASExporter.GetHandleFromCache(date.EIN);

            if (handle != null)
                return handle;

            // Init the handle
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcDateAndTime);
            if (date.DateComponent != null)
            {
                // Both components are optional; each is set only when present and its converted
                // handle has a value.
                var tmpHandle = OtherConverters.ToIFCAnyHandle(date.DateComponent);
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                    IFCAnyHandleUtil.SetAttribute(handle, "DateComponent", tmpHandle);
            }
            if (date.TimeComponent != null)
            {
                var tmpHandle = date.TimeComponent.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                    IFCAnyHandleUtil.SetAttribute(handle, "TimeComponent", tmpHandle);
            }
            ASExporter.RegisterToCache(date.EIN, handle);
            return handle;

        }

        /// <summary>
        /// Converts the IfcLocalTime to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcLocalTime must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcLocalTime time)
        {
            var handle = ASExporter.GetHandleFromCache(time.EIN);

            if (handle != null)
                return handle;

            // Hour, minute and second are copied as raw values with no range check; any absent
            // component is simply left unset.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcLocalTime); // create the entity we are going to map
            if (time.HourComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "HourComponent", time.HourComponent.Value);
            if (time.MinuteComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MinuteComponent", time.MinuteComponent.Value);
            if (time.SecondComponent != null)
                IFCAnyHandleUtil.SetAttribute(handle, "SecondComponent", time.SecondComponent.Value);
            if (time.Zone != null)
            {
                // The zone goes through its own cached converter, so several local times in the
                // same zone share one offset handle.
                var tmpHandle = time.Zone.ToIFCAnyHandle();
                if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                    IFCAnyHandleUtil.SetAttribute(handle, "Zone", tmpHandle);
            }
            if (time.DaylightSavingOffset != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DaylightSavingOffset", time.DaylightSavingOffset.Value);

            ASExporter.RegisterToCache(time.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcCoordinatedUniversalTimeOffset to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcCoordinatedUniversalTimeOffset must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcCoordinatedUniversalTimeOffset zone)
        {
            var handle = ASExporter.GetHandleFromCache(zone.EIN);

            if (handle != null)
                return handle;

            // Offsets are copied as given; Sense is converted through the reflected enumeration
            // label.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcCoordinatedUniversalTimeOffset); // create the entity we are going to map
            if (zone.HourOffset != null)
                IFCAnyHandleUtil.SetAttribute(handle, "HourOffset", zone.HourOffset.Value);
            if (zone.MinuteOffset != null)
                IFCAnyHandleUtil.SetAttribute(handle, "MinuteOffset", zone.MinuteOffset.Value);
            if (zone.Sense != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Sense", zone.Sense.ToIFCEnumeration());

            ASExporter.RegisterToCache(zone.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcTimeSeries to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcTimeSeries must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTimeSeries time)
        {
            // Looked up before subtype dispatch; regular and irregular series register themselves
            // in their own overloads.
            var handle = ASExporter.GetHandleFromCache(time.EIN);

            if (handle != null)
                return handle;

            if (time is IfcRegularTimeSeries)
                return ToIFCAnyHandle(time as IfcRegularTimeSeries);

            if (time is IfcIrregularTimeSeries)
                return ToIFCAnyHandle(time as IfcIrregularTimeSeries);

            // Fallback for a series of neither known subtype; only the shared time series
            // attributes are written.
            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcTimeSeries); // create the entity we are going to map
            SetTimeSeries(time, handle);

            ASExporter.RegisterToCache(time.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcRegularTimeSeries to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcRegularTimeSeries must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcRegularTimeSeries time)
        {
            var handle = ASExporter.GetHandleFromCache(time.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcRegularTimeSeries); // create the entity we are going to map

            if (time.TimeStep != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TimeStep", time.TimeStep.Value);

            // A null or empty list, or one whose items all convert to empty handles, leaves Values
            // unset instead of writing an empty list.
            if (time.Values != null && time.Values.Count > 0)
            {
                List<IFCAnyHandle> values = new List<IFCAnyHandle>();
                foreach (var item in time.Values)
                {
                    // Each value goes through the cache, so a value shared between series is
                    // converted once.
                    var tmpHandle = item.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                        values.Add(tmpHandle);
                }
                if (values.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Values", values);
            }
            // Shared attributes are written after the subtype attributes; both touch different
            // attribute names, so order does not change the result.
            SetTimeSeries(time, handle);

            ASExporter.RegisterToCache(time.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcIrregularTimeSeries to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcIrregularTimeSeries must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcIrregularTimeSeries time)
        {
            var handle = ASExporter.GetHandleFromCache(time.EIN);

            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcIrregularTimeSeries); // create the entity we are going to map

            // Same empty-list rule as for regular series: Values is set only if at least one item
            // converts to a handle with a value.
            if (time.Values != null && time.Values.Count > 0)
            {
                List<IFCAnyHandle> values = new List<IFCAnyHandle>();
                foreach (var item in time.Values)
                {
                    var tmpHandle = item.ToIFCAnyHandle();
                    if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                        values.Add(tmpHandle);
                }
                if (values.Count > 0)
                    IFCAnyHandleUtil.SetAttribute(handle, "Values", values);
            }
            SetTimeSeries(time, handle);

            ASExporter.RegisterToCache(time.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Converts the IfcTimeSeriesValue to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcTimeSeriesValue must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcTimeSeriesValue value)
        {
            var handle = ASExporter.GetHandleFromCache(value.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcTimeSeriesValue); // create the entity we are going to map
            // ListValues are passed without a null check and left to the helper to handle.
            Utils.SetMultipleIfcValue(handle, "ListValues", value.ListValues);

            ASExporter.RegisterToCache(value.EIN, handle);
            return handle;

        }
        /// <summary>
        /// Converts the IfcIrregularTimeSeriesValue to IfcAnyHandle object.
        /// </summary>
        /// <remarks>
        /// WARNING: the object IfcIrregularTimeSeriesValue must be non-null, this check is performed by the caller, but is worth remembering.
        /// </remarks>
        public static IFCAnyHandle ToIFCAnyHandle(this IfcIrregularTimeSeriesValue value)
        {
            var handle = ASExporter.GetHandleFromCache(value.EIN);
            if (handle != null)
                return handle;

            handle = IFCAnyHandleUtil.CreateInstance(ASExporter.EDMFile, global::Revit.IFC.Common.Enums.IFCEntityType.IfcIrregularTimeSeriesValue); // create the entity we are going to map
            // TimeStamp is a select value; an empty converted handle leaves the attribute unset.
            var tmpHandle = SelectConverter.ToIFCAnyHandle(value.TimeStamp);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                IFCAnyHandleUtil.SetAttribute(handle, "TimeStamp", tmpHandle);
            Utils.SetMultipleIfcValue(handle, "ListValues", value.ListValues);

            ASExporter.RegisterToCache(value.EIN, handle);
            return handle;
        }

        /// <summary>
        /// Writes the attributes every time series has. Start time, end time and unit are passed to
        /// the select converter without null checks, and any empty result leaves that attribute
        /// unset.
        /// </summary>
        static void SetTimeSeries(this IfcTimeSeries time, IFCAnyHandle handle)
        {
            if (time.Name != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Name", time.Name.Value);
            if (time.Description != null)
                IFCAnyHandleUtil.SetAttribute(handle, "Description", time.Description.Value);
            var tmpHandle = SelectConverter.ToIFCAnyHandle(time.StartTime);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmpHandle))
                IFCAnyHandleUtil.SetAttribute(handle, "StartTime", tmpHandle);
            var tmp2Handle = SelectConverter.ToIFCAnyHandle(time.EndTime);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmp2Handle))
                IFCAnyHandleUtil.SetAttribute(handle, "EndTime", tmp2Handle);
            // Enumeration attributes go through the reflected label; a type lacking the "ename"
            // field yields null here.
            if (time.TimeSeriesDataType != null)
                IFCAnyHandleUtil.SetAttribute(handle, "TimeSeriesDataType", time.TimeSeriesDataType.ToIFCEnumeration());
            if (time.DataOrigin != null)
                IFCAnyHandleUtil.SetAttribute(handle, "DataOrigin",time.DataOrigin.ToIFCEnumeration());
            if (time.UserDefinedDataOrigin != null)
                IFCAnyHandleUtil.SetAttribute(handle, "UserDefinedDataOrigin", time.UserDefinedDataOrigin.Value);
            var tmp3Handle = SelectConverter.ToIFCAnyHandle(time.Unit);
            if (!IFCAnyHandleUtil.IsNullOrHasNoValue(tmp3Handle))
                IFCAnyHandleUtil.SetAttribute(handle, "Unit", tmp3Handle);
        }
    }
}
