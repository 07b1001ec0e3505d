using Autodesk.Revit.DB;

namespace RVT2LMV
{
    /// <summary>
    /// Gives the definition and the English, localized and group names of a parameter.
    /// </summary>
    public interface IParamDefManager
    {
        void Clear();
        DefinitionProxy GetParamDef(Parameter param);
        string GetEnglishName(ElementId paramId, DefinitionProxy defProxy);
        string GetLocalizedName(ElementId paramId, DefinitionProxy defProxy);
        string GetGroupName(ElementId paramId, DefinitionProxy defProxy);
    }
}
