/*
 * Records a beam's material name on an applicability descriptor. The name comes from the element's
 * structural material, or from its category's material when that lookup yields no Material and the
 * category has material quantities. Nothing is added and false is returned when the descriptor is
 * null, the element is not a family instance or no material is found.
 */
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.ApplicabilityRanges;
using Autodesk.Revit.DB;


namespace Autodesk.SteelConnectionsDB
{   
    internal static class ApplicabilityRangeMaterialProvider
    {
        
        public static bool FillDesc(RuleApplicabilityObjectDescriptor beamDesc, Document doc, ElementId elemId)
        {
            // material on the beam
            var revitBeam = doc.GetElement(elemId) as FamilyInstance;
            Material revitMaterial = revitBeam != null ? doc.GetElement(revitBeam.StructuralMaterialId) as Material : null;

            // material on structural type
            if(revitMaterial == null)
            {
                // The null-conditional access also covers a null revitBeam, so this fallback is
                // skipped safely when the element is not a FamilyInstance.
                if(revitBeam?.Category != null && revitBeam.Category.HasMaterialQuantities)
                {
                    revitMaterial = revitBeam.Category.Material;
                }
            }

            // The descriptor is checked only after the material lookups, but no value is added
            // unless all three are present.
            if (beamDesc == null || revitBeam == null || revitMaterial == null)
            {
                return false;
            }


            // Only the material's name is stored, as a string value, so two materials with the
            // same name look identical to the applicability rules.
            string materialname = revitMaterial.Name;
            beamDesc.AddValue(new RuleApplicabilityValue(materialname, Unit.eUnitType.WFLUXSTRING, RuleApplicabilityPropertyId.kMaterial_Name));
            
            return true;
        }
    }
}
