using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace FittingAndAccessoryCalculationServers.Pipe
{
    /// <summary>
    /// The schemas in which the pipe servers keep a fitting's data: one text field each, the specific
    /// coefficient, the specific pressure loss or the name of the k-factor table.
    /// </summary>
    public class PipeSchemaBuildingUtility
    {
        public static readonly Guid KFactorSchemaGuid = new Guid("CD750F08-DEF8-4B4D-8373-40DCFDC6BC10");
        public static readonly Guid SpecificLossSchemaGuid = new Guid("81991AAB-8D15-4F91-9CA7-5D73D5F95EFB");
        public static readonly Guid CoefficientFromTableSchemaGuid = new Guid("FBCE8B85-450A-4B78-8A6E-663B7EC4F067");

        public const string fieldKFactor = "KFactor";
        public const string fieldPressureLoss = "PressureLoss";
        public const string fieldKFactorableName = "KFactorTableName";

        /// <summary>
        /// Builds and registers the schema of one of the three GUIDs above, named after its field and the
        /// version; null for any other GUID.
        /// </summary>
        public static Schema BuildSchema(Guid schemaGuid, int version)
        {
            string fieldName;
            if (schemaGuid == KFactorSchemaGuid)
                fieldName = fieldKFactor;
            else if (schemaGuid == SpecificLossSchemaGuid)
                fieldName = fieldPressureLoss;
            else if (schemaGuid == CoefficientFromTableSchemaGuid)
                fieldName = fieldKFactorableName;
            else
                return null;

            SchemaBuilder builder = new SchemaBuilder(schemaGuid);
            builder.SetSchemaName("Pipe" + fieldName + "V" + version);
            builder.AddSimpleField(fieldName, typeof(string));
            return builder.Finish();
        }
    }
}
