using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Model
{
    /// <summary>
    /// In order to treat newly created and existing view sheet set uniformly, 
    /// this interface is defined in order to provide an abstraction of 
    /// view sheet set entity.
    /// </summary>
    public interface IViewSheetSetEntity
    {
        /// <summary>
        /// Name may differ from the stored set's name until saved; the save renames when they
        /// differ.
        /// </summary>
        string Name { get; set; }
        bool InSession { get; }
        IList<ElementId> ViewIds { get; set; }
        /// <summary>
        /// For saved sets this is the model element id; it is used to match the current entity on
        /// save.
        /// </summary>
        ElementId Id { get; }
        bool IsAutoSort { get; set; }
        ElementId ViewSchemaId { get; set; }
        ElementId SheetSchemaId { get; set; }
        bool IsModified { get; }
        void Revert();
    }
}
