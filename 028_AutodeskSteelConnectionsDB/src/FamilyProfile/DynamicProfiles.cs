using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure.StructuralSections;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
	/// <summary>
	/// Profiles that are made from the host's structural sections instead of the steel profile
	/// tables.
	/// </summary>
	static class DynamicProfiles
	{
		/// <summary>A beam record uses a dynamic profile when it carries its own profile type.</summary>
		internal static bool IsEnabledForElement( ObjectData objData )
		{
			return objData is BeamData beamData && beamData.ProfType != null;
		}

		/// <summary>The structural section definition of an element, or null when it has none.</summary>
		internal static StructuralElementDefinitionData GetStructuralElementDefinitionData( Document doc, ElementId id )
		{
			if ( doc == null || id == null || id == ElementId.InvalidElementId )
				return null;
			StructuralSectionUtils.GetStructuralElementDefinitionData( doc, id, out StructuralElementDefinitionData data );
			return data;
		}
	}
}
