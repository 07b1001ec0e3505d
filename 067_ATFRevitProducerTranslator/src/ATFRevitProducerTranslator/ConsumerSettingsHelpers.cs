/*
 * Translates Revit export settings into ATF consumer and processor settings: unit scaling,
 * flattening, log verbosity and hierarchy filtering. It also tests whether an FDX fulfillment
 * status is terminal. Each Apply helper writes straight into the settings object it is given and
 * returns nothing.
 */
using System;
using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	internal static class ConsumerSettingsHelpers
	{
		internal static void ApplyExportUnit(ATF.EditableUnitScaleSettings unitSettings, ExportUnit targetUnit)
		{
			unitSettings.SetEnabled(true);
			unitSettings.SetUnitScaleType(ATF.UnitScaleTypeEnum.Explicit);

			// Explicit scaling is set first so each named unit applies to it. The Default case
			// switches back to Native and leaves the unit type unchanged. An unlisted enum value
			// keeps Explicit with whatever unit type was already there.
			switch (targetUnit)
			{
				case ExportUnit.Default:
					unitSettings.SetUnitScaleType(ATF.UnitScaleTypeEnum.Native);
					break;
				case ExportUnit.Inch:
					unitSettings.SetUnitType(ATF.UnitTypeEnum.Inch);
					break;
				case ExportUnit.Foot:
					unitSettings.SetUnitType(ATF.UnitTypeEnum.Foot);
					break;
				case ExportUnit.Millimeter:
					unitSettings.SetUnitType(ATF.UnitTypeEnum.Millimeter);
					break;
				case ExportUnit.Centimeter:
					unitSettings.SetUnitType(ATF.UnitTypeEnum.Centimeter);
					break;
				case ExportUnit.Meter:
					unitSettings.SetUnitType(ATF.UnitTypeEnum.Meter);
					break;
			}
		}

		/// <summary>
		/// Unlike ApplyExportUnit, this always fixes the unit to centimeters.
		/// </summary>
		internal static void ApplyDefaultUnitScale(ATF.EditableUnitScaleSettings unitScaleSettings)
		{
			unitScaleSettings.SetEnabled(true);
			unitScaleSettings.SetUnitScaleType(ATF.UnitScaleTypeEnum.Explicit);
			unitScaleSettings.SetUnitType(ATF.UnitTypeEnum.Centimeter);
		}

		internal static void ApplyDefaultFlattenSettings(ATF.EditableFlattenSettings flattenSettings)
		{
			flattenSettings.SetFlattenInstances(true);
			flattenSettings.SetFlattenHierarchy(true);
		}

		internal static ATF.FDXConsumerLogVerbosityEnum ToConsumerLogVerbosity(FDXLogVerbosity verbosity)
		{
			switch (verbosity)
			{
				case FDXLogVerbosity.None:
					return ATF.FDXConsumerLogVerbosityEnum.None;
				case FDXLogVerbosity.Error:
					return ATF.FDXConsumerLogVerbosityEnum.Error;
				case FDXLogVerbosity.Warning:
					return ATF.FDXConsumerLogVerbosityEnum.Warning;
				case FDXLogVerbosity.Info:
					return ATF.FDXConsumerLogVerbosityEnum.Info;
				case FDXLogVerbosity.Verbose:
					return ATF.FDXConsumerLogVerbosityEnum.Verbose;
			}

			// Reached only for values outside the five mapped members, such as a cast integer.
			throw new ArgumentException("Invalid enum value of RevitDB::FDXLogVerbosity.");
		}

		internal static void ApplyHierarchyOption(ATF.ProcessorOptions processorOptions, ATFPTranslationArguments translationArguments)
		{
			ATFBaseExportOptions exportOptions = translationArguments.RevitExportOptions;
			// Without export options, the processor's hierarchy option is left as it was.
			if (null != exportOptions)
			{
				// Skipping geometry limits the hierarchy to structure only.
				ATF.FilterOptions.HierarchyOptionEnum hierarchyOption = exportOptions.ShouldExportGeometry
					? ATF.FilterOptions.HierarchyOptionEnum.Default
					: ATF.FilterOptions.HierarchyOptionEnum.StructureOnly;
				processorOptions.SetHierarchyOption(hierarchyOption);
			}
		}

		internal static bool IsFulfillmentFinished(ATF.FDXFulfillmentStatusEnum value)
		{
			// Every other status returns false, so callers treat it as not finished.
			return ATF.FDXFulfillmentStatusEnum.Succeeded == value || ATF.FDXFulfillmentStatusEnum.Failed == value;
		}
	}
}
