namespace Autodesk.RevitExtractor.Data
{
    public static class AimHelper
    {
        public const string RevitBuiltInParameterTypeIdPrefix = "autodesk.revit.parameter:";

        public const string OverrideParameterTypeIdPrefix = "autodesk.gardenia.alpha.revit.parameter:";

        /// <summary>
        /// Ids that are null, empty or lack the built-in prefix come back unchanged; otherwise only
        /// the leading prefix is swapped, e.g. "autodesk.revit.parameter:x" becomes
        /// "autodesk.gardenia.alpha.revit.parameter:x".
        /// </summary>
        public static string OverrideReferenceParameterSchemaId(string parameterSchemaId)
        {
            // StartsWith without a comparison argument uses culture-sensitive matching.
            if (string.IsNullOrEmpty(parameterSchemaId) ||
                !parameterSchemaId.StartsWith(RevitBuiltInParameterTypeIdPrefix))
            {
                return parameterSchemaId;
            }

            return OverrideParameterTypeIdPrefix + parameterSchemaId.Substring(RevitBuiltInParameterTypeIdPrefix.Length);
        }
    }
}
