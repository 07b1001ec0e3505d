using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace FittingAndAccessoryCalculationServers.Duct
{
    /// <summary>
    /// The schemas in which the duct servers keep a fitting's data, as PipeSchemaBuildingUtility does for
    /// pipes: one text field each, the specific coefficient, the specific pressure loss or the name of the
    /// ASHRAE table.
    /// </summary>
    public class DuctSchemaBuildingUtility
    {
        public static readonly Guid CoefficientSchemaGuid = new Guid("A3E8C0C5-E5FC-4185-ACF6-A5F547F8DECF");
        public static readonly Guid SpecificLossSchemaGuid = new Guid("99CC2AC3-DEAE-41C1-914D-ABC0F6903C57");
        public static readonly Guid AshraeTableSchemaGuid = new Guid("C1E42466-F74E-4984-B59A-217A14E17FF4");

        public const string fieldCoefficient = "SpecificCoefficient";
        public const string fieldPressureLoss = "PressureLoss";
        public const string fieldAshraeTableName = "AshraeTableName";

        /// <summary>
        /// Builds and registers the schema of one of the three GUIDs above, named after its field and the
        /// version; null for any other GUID.
        /// </summary>
        public static Schema BuildSchema(Guid schemaGuid, int version)
        {
            string fieldName;
            if (schemaGuid == CoefficientSchemaGuid)
                fieldName = fieldCoefficient;
            else if (schemaGuid == SpecificLossSchemaGuid)
                fieldName = fieldPressureLoss;
            else if (schemaGuid == AshraeTableSchemaGuid)
                fieldName = fieldAshraeTableName;
            else
                return null;

            SchemaBuilder builder = new SchemaBuilder(schemaGuid);
            builder.SetSchemaName("Duct" + fieldName + "V" + version);
            builder.AddSimpleField(fieldName, typeof(string));
            return builder.Finish();
        }
    }
}
