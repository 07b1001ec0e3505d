namespace Autodesk.SteelConnectionsDB.Tasks;

using System;
using System.Collections.Generic;
using Document = Autodesk.Revit.DB.Document;
using Autodesk.Revit.DB;

/// <summary>
/// A steel model task that can be executed, stored and rebuilt from its binary data.
/// </summary>
internal interface IASTask : IDisposable
{
    /// The id of the task. Must be unique.
    Guid Id { get; set; }

    Document Doc { get; }
    bool Executed { get; set; }
    bool ChangesAppliedToRevit { get; set; }

    /// Stores the steel elements graph.
    byte[] Closure { get; set; }

    /// Stores binary data used to recreate the task. 
    byte[] BinaryData { get; set; }

    /// Stores list of elements that are support to others but not owned by this task.
    HashSet<Guid> Support { get; set; } 
    string Description { get; }
    String AdditionalInfo { get; }
    SteelModelChanges ExecChanges { get; set; }

    MemoryWarningsList ExecWarnings { get; set; }

    ISet<ElementId> RvtIdsForWhichGraphicsIsAlreadyUpdated { get; set; }

    string DefaultSteelMaterial { get; set; }
    ElementId DefaultSteelMaterialId { get; set; }

    /// <summary>
    /// The flag says whether changes propagate to other elements.
    /// </summary>
    bool Execute(bool bPropagateChanges);
    bool ExecuteSync(bool bPropagateChanges);
    bool HasId(Guid id);

    /// Returns the Ids of the elements that will be affected by some graphical trick performed on creation.
    /// (i.e. the elements for which their rvt elements visiblity and details shouldn't be changed
    /// later on because they are already temporarily hidden). The element ids must also be predefined.
    ISet<Guid> GetAffectedByUITrickElementIds();
    string GetErrorMessage();
    string GetInfo();
    /// <summary>
    /// When the flag is set, only the basic closure is built.
    /// </summary>
    HashSet<Guid> BuildClosure(bool bBasicClosureOnly);
    void BuildTaskData();
}
