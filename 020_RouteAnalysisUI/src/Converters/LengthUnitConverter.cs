/*
 * Converts length values between text and numbers using the units of a document held in a static
 * property. That document is shared by every instance, and each constructor that receives a
 * document replaces it.
 */
#region Namespaces

using Autodesk.Revit.DB;
using UserInterfaceUtility.Framework.Converters;

#endregion // Namespaces

namespace RouteAnalysisUI.Converters
{
    class LengthUnitConverter : UnitConverter
    {
        public static Document Document { get; set; }
        public LengthUnitConverter() { }

        public LengthUnitConverter(Document document)
        {
            Document = document;
        }

        protected override ForgeTypeId GetSpecTypeId()
        {
            return SpecTypeId.Length;
        }

        protected override Units GetUnits()
        {
            // Returns null while no document has been set.
            return Document?.GetUnits();
        }

        protected override ValueParsingOptions GetValueParsingOptions()
        {
            var options = base.GetValueParsingOptions();
            // Widens the base parsing options so that any value is accepted, including zero and
            // negative lengths.
            options.AllowedValues = AllowedValues.All;
            return options;
        }
    }
}
