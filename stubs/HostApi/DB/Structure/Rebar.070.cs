// Stand-in for the host API's structural reinforcement (Autodesk.Revit.DB.Structure.Rebar): the element
// class of the model's rebar (category OST_Rebar); its numbering is read through NumberingSchema.
namespace Autodesk.Revit.DB.Structure
{
    public partial class Rebar : Element
    {
        internal Rebar(Document document, ElementId id, Category category) : base(document, id, category) { }
    }
}
