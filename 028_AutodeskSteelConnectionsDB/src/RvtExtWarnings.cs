/*
 * Registers a fixed set of Revit failure definitions under hard-coded identifiers, then routes
 * warnings about steel elements to one of two places. When MemoryWarnings is set, posting,
 * clearing and counting only touch that in-memory list and the document is left alone. When it is
 * null, warnings go to the document through SteelElementProperties, and connection-handler
 * warnings are also recorded in the change tracker so DiscardIncrementalWarningChanges can reverse
 * them later. LazyFailureGatekeeper buffers plain failure messages until its scope ends.
 * GetWarningChangesFromTask turns a task's in-memory warnings into a WarningsChanges set, mapping
 * steel identifiers to element ids.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Warnings;
using Autodesk.SteelConnectionsDB.Tasks;
namespace Autodesk.SteelConnectionsDB
{
  /// <summary>
  /// This class defines the API Revit warnings (used in FailureMessages of the client)
  /// </summary>
  internal static class RvtExtWarnings
  {
    /// <summary>
    /// Each identifier stays null until Register runs, so every property below returns null before
    /// that call.
    /// </summary>
    private static Autodesk.Revit.DB.FailureDefinitionId _invalidConnectionInputWarning;
    private static Autodesk.Revit.DB.FailureDefinitionId _connectionFailedWarning;
    private static Autodesk.Revit.DB.FailureDefinitionId _invalidNoInputObjects;
    private static Autodesk.Revit.DB.FailureDefinitionId _fabricationDataMayBeIncorrect;
    private static Autodesk.Revit.DB.FailureDefinitionId _invalidContourCutError;
    private static Autodesk.Revit.DB.FailureDefinitionId _modifiersOutsideWereDeletedWarning;
    private static Autodesk.Revit.DB.FailureDefinitionId _saveAsMaterialNotFound;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementShapeNotRecognized;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementIncompleteDefinition;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementMediumDetailShapeHasRounding;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementMediumAndFineDetailShapesAreInconsistent;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementHasIndependentJustification;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementNotSupported;
    private static Autodesk.Revit.DB.FailureDefinitionId _inputElementNonLinear;
    private static Autodesk.Revit.DB.FailureDefinitionId _badASGeometry;
    private static Autodesk.Revit.DB.FailureDefinitionId _cannotPasteElementsDuringCalculation;
    private static Autodesk.Revit.DB.FailureDefinitionId _replaceCopeWithSteelParamCut;
    private static Autodesk.Revit.DB.FailureDefinitionId _replaceOpeningWithSteelContourCut;
    private static Autodesk.Revit.DB.FailureDefinitionId _replaceExtensionWithShorteningModifier;
    private static Autodesk.Revit.DB.FailureDefinitionId _couldNotAddFabricationDataToInputElements;
    private static Autodesk.Revit.DB.FailureDefinitionId _wrongModifier;
    private static Autodesk.Revit.DB.FailureDefinitionId _startEndPointsOverlapError;

    /// <summary>
    /// Switches the whole class to memory mode when non-null. In that mode the Guid overload of
    /// PostWarning is the only path that records anything keyed by asUid, and both FlushWarnings
    /// overloads do nothing.
    /// </summary>
    internal static MemoryWarningsList MemoryWarnings { get; set; }

    internal static Autodesk.Revit.DB.FailureDefinitionId BadASGeometryWarning { get { return _badASGeometry; } }    
    internal static Autodesk.Revit.DB.FailureDefinitionId InvalidConnectionInputWarning { get { return _invalidConnectionInputWarning; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InvalidContourCut_Error { get { return _invalidContourCutError; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId ModifiersOutsideWereDeletedWarning { get { return _modifiersOutsideWereDeletedWarning; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InvalidNoInputObjects { get { return _invalidNoInputObjects; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId FabricationDataMayBeIncorrect { get { return _fabricationDataMayBeIncorrect; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId ConnectionFailedWarning { get { return _connectionFailedWarning; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId SaveAsMaterialNotFound { get { return _saveAsMaterialNotFound; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementShapeNotRecognized { get { return _inputElementShapeNotRecognized; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementIncompleteDefinition { get { return _inputElementIncompleteDefinition; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementMediumDetailShapeHasRounding { get { return _inputElementMediumDetailShapeHasRounding; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementMediumAndFineDetailShapesAreInconsistent { get { return _inputElementMediumAndFineDetailShapesAreInconsistent; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementHasIndependentJustification { get { return _inputElementHasIndependentJustification; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementNotSupported { get { return _inputElementNotSupported; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId InputElementNonLinear { get { return _inputElementNonLinear; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId CannotPasteElementsDuringCalculation { get { return _cannotPasteElementsDuringCalculation; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId ReplaceCopeWithSteelParamCut { get { return _replaceCopeWithSteelParamCut; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId ReplaceOpeningWithSteelContourCut { get { return _replaceOpeningWithSteelContourCut; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId ReplaceExtensionWithShorteningModifier { get { return _replaceExtensionWithShorteningModifier; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId CouldNotAddFabricationDataToInputElements { get { return _couldNotAddFabricationDataToInputElements; } }
    internal static Autodesk.Revit.DB.FailureDefinitionId WrongModifier { get { return _wrongModifier; } }    
    internal static Autodesk.Revit.DB.FailureDefinitionId StartEndPointsOverlap_Error { get { return _startEndPointsOverlapError; } }

    /// <summary>
    /// Unlike the members above, this is only a localized text from the resources. It is never
    /// registered as a failure definition and cannot be posted as one.
    /// </summary>
    internal static string ModificationOfConnectionParametersIsNotAllowedWarning { get { return Properties.Resources.RvtExtWarning_ModificationOfConnectionParametersIsNotAllowed; } }

    /// <summary>
    /// Each of the 22 blocks is guarded by a null check on its field, so calling Register again
    /// does not create a definition a second time. The fields are static, so one call is enough for
    /// the rest of the process.
    /// </summary>
    internal static void Register()
    {
      if (_invalidConnectionInputWarning == null)
      {
        // The hard-coded Guid is the lasting identity of the definition. Changing it makes a
        // different failure definition, so warnings that refer to the old one will no longer
        // match.
        var guid = new System.Guid("002EB531-094E-4969-ADA8-FFC731436950");
        _invalidConnectionInputWarning = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_invalidConnectionInputWarning, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InvalidInput);
      }
      if (_connectionFailedWarning == null)
      {
        var guid = new System.Guid("E1784165-9868-4DD0-A495-18A114A17F40");
        _connectionFailedWarning = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_connectionFailedWarning, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_ConnectionFailed);
      }
      if (_invalidNoInputObjects == null)
      {
        var guid = new System.Guid("064AEE58-B4B9-4B65-A160-778EE13765DF");
        _invalidNoInputObjects = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_invalidNoInputObjects, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InvalidNoInputObjects);
      }
      if (_fabricationDataMayBeIncorrect == null)
      {
        var guid = new System.Guid("307F52F3-1B42-433B-8BD7-3ABFAB0508F7");
        _fabricationDataMayBeIncorrect = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_fabricationDataMayBeIncorrect, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_FabricationDataMayBeIncorrect);
      }
      if (_invalidContourCutError == null)
      {
        var guid = new System.Guid("DE989485-D514-4FDC-A967-678F42A33C1E");
        _invalidContourCutError = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        // One of three definitions registered with Error severity rather than Warning. The other
        // two are the paste-during-calculation and start/end overlap failures.
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_invalidContourCutError, Autodesk.Revit.DB.FailureSeverity.Error, Properties.Resources.RvtExtWarning_InvalidContourCut);
      }
      if (_modifiersOutsideWereDeletedWarning == null)
      {
        var guid = new System.Guid("6D510D1B-4831-4E89-AAFD-9FD3F5B605CC");
        _modifiersOutsideWereDeletedWarning = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_modifiersOutsideWereDeletedWarning, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_ModifiersWereDeleted);
      }
      if (_saveAsMaterialNotFound == null)
      {
        var guid = new System.Guid("B6D94A2C-4C42-4415-8AEF-EE1BAE20780E");
        _saveAsMaterialNotFound = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_saveAsMaterialNotFound, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_SaveAsMaterialNotFound);
      }
      if (_inputElementShapeNotRecognized == null)
      {
        var guid = new System.Guid("6AB51523-E5FE-473C-8B46-F6D6AADDE18F");
        _inputElementShapeNotRecognized = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementShapeNotRecognized, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InputElementShapeNotRecognized);
      }
      if (_inputElementIncompleteDefinition == null)
      {
        var guid = new System.Guid("C3C9382E-8199-4F67-8888-75501F93A120");
        _inputElementIncompleteDefinition = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementIncompleteDefinition, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InputElementIncompleteDefinition);
      }
      if (_inputElementMediumDetailShapeHasRounding == null)
      {
        var guid = new System.Guid("7C9E5941-7E4E-45E0-86A3-DF912606E2AF");
        _inputElementMediumDetailShapeHasRounding = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementMediumDetailShapeHasRounding, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_MediumDetailShapeHasRounding);
      }
      if (_inputElementMediumAndFineDetailShapesAreInconsistent == null)
      {
        var guid = new System.Guid("82EDD0D7-C0D5-416B-8CDE-64D2BFD29EAB");
        _inputElementMediumAndFineDetailShapesAreInconsistent = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementMediumAndFineDetailShapesAreInconsistent, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_MediumAndFineDetailShapesAreInconsistent);
      }
      if (_inputElementHasIndependentJustification == null)
      {
        var guid = new System.Guid("396C661F-A30A-41BE-9139-FAF8B47BB00B");
        _inputElementHasIndependentJustification = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementHasIndependentJustification, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InputElementHasIndependentJustification);
      }
      if (_inputElementNotSupported == null)
      {
        var guid = new System.Guid("0F279521-CA8F-402B-95E0-259F31B15380");
        _inputElementNotSupported = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementNotSupported, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InputElementNotSupported);
      }
      if (_inputElementNonLinear == null)
      {
        var guid = new System.Guid("9E5B89B3-9F9F-4FEF-A7B6-0D854D263CED");
        _inputElementNonLinear = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_inputElementNonLinear, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_InputElementNonLinear);
      }
      if (_badASGeometry == null)
      {
        var guid = new System.Guid("348CF7B1-62EE-44D0-998B-76541C7412C6");
        _badASGeometry = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_badASGeometry, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_BadASGeometry);
      }

      // Error severity, so Revit handles this failure as an error rather than a warning that can
      // be dismissed.
      if (_cannotPasteElementsDuringCalculation == null)
      {
        var guid = new System.Guid("ACD717DE-D0B3-47E0-9969-8988908A9B37");
        _cannotPasteElementsDuringCalculation = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_cannotPasteElementsDuringCalculation, Autodesk.Revit.DB.FailureSeverity.Error, Properties.Resources.RvtExtWarning_CannotPasteElementsDuringCalculation);
      }
      
      if (_replaceCopeWithSteelParamCut == null)
      {
        var guid = new System.Guid("CC6886BF-F1E4-4D5A-ACAB-C925DA28BAF3");
        _replaceCopeWithSteelParamCut = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_replaceCopeWithSteelParamCut, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_ReplaceCope);
      }

      if (_replaceExtensionWithShorteningModifier == null)
      {
        var guid = new System.Guid("2BD85987-67C4-40C5-8DBE-6A432D9D59D9");
        _replaceExtensionWithShorteningModifier = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_replaceExtensionWithShorteningModifier, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_ReplaceExtension);
      }

      if (_replaceOpeningWithSteelContourCut == null)
      {
        var guid = new System.Guid("290CDDB2-E7BB-445D-B3FD-A1D04C79A335");
        _replaceOpeningWithSteelContourCut = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_replaceOpeningWithSteelContourCut, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_ReplaceCut);
      }

      if (_couldNotAddFabricationDataToInputElements == null)
      {
        var guid = new System.Guid("113FC642-1A5F-5A7A-BCB9-FFC731436950");
        _couldNotAddFabricationDataToInputElements = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_couldNotAddFabricationDataToInputElements, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_CouldNotAddFabricationDataToInputElements);
      }

      if (_wrongModifier == null)
      {
        var guid = new System.Guid("3E097F83-A3E8-4335-8EC5-38FE5DFE312D");
        _wrongModifier = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_wrongModifier, Autodesk.Revit.DB.FailureSeverity.Warning, Properties.Resources.RvtExtWarning_WrongModifier);
      }

      if (_startEndPointsOverlapError == null)
      {
        var guid = new System.Guid("8B3FE364-6D0C-4AB5-ACE9-E8A4E0FA7BA8");
        _startEndPointsOverlapError = new Autodesk.Revit.DB.FailureDefinitionId(guid);
        // Error severity, the last of the three error-level definitions.
        Autodesk.Revit.DB.FailureDefinition.CreateFailureDefinition(_startEndPointsOverlapError, Autodesk.Revit.DB.FailureSeverity.Error, Properties.Resources.RvtExtWarning_StartEndPointsOverlap);
      }
    }

    /// <summary>
    /// Only memory mode records anything here. With MemoryWarnings null the call has no effect, and
    /// doc is not read in either case.
    /// </summary>
    internal static void PostWarning(Autodesk.Revit.DB.Document doc, System.Guid asUid, Autodesk.Revit.DB.FailureDefinitionId failId)
    {
      if (MemoryWarnings != null)
      {
        MemoryWarnings.AddWarning(asUid, failId);
      }
    }

    /// <summary>
    /// There are three routes. Memory mode stores the pair in the list. In document mode a
    /// structural connection handler gets the warning through SteelElementProperties. Any other
    /// element gets a FailureMessage handed to the gatekeeper.
    /// </summary>
    internal static void PostWarning(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.ElementId elemId, Autodesk.Revit.DB.FailureDefinitionId failId)
    {
      if (MemoryWarnings != null)
      {
        MemoryWarnings.AddWarning(elemId, failId);
      }
      else
      {
        var elem = doc.GetElement(elemId) as Autodesk.Revit.DB.Structure.StructuralConnectionHandler;
        if (elem != null)
        {
          // The change tracker is updated only when SteelElementProperties reports that the
          // warning was posted, so the tracker records what was actually added.
          if (Autodesk.Revit.DB.Steel.SteelElementProperties.PostWarning(doc, elemId, failId))
          {
            // When the document has no steel attachments, the warning stays on the element but is
            // not tracked. A later DiscardIncrementalWarningChanges then cannot remove it.
            var att = SteelModelManager.Instance.GetAttachments(doc);
            if (att != null)
            {
              SteelDwgServices.Instance.Changes.AddWarning(null, att.ExtModelId, elemId, failId);
            }
          }
        }
        else
        {
          // The return value of the gatekeeper call is ignored. If no LazyFailureGatekeeper is
          // active, the message is not buffered and never reaches the document.
          var fm = new FailureMessage(failId);
          fm.SetFailingElement(elemId);

          LazyFailureGatekeeper.PostFailure(doc, fm);
        }
      }
    }

    /// <summary>
    /// This only does work in document mode. In memory mode the warnings stay in the list until
    /// they are read from it.
    /// </summary>
    internal static void FlushWarnings(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.ElementId elemId)
    {
      if (MemoryWarnings == null)
      {
        SteelElementProperties.FlushWarnings(doc, elemId, false);
      }
    }

    /// <summary>
    /// Returns the ids that SteelElementProperties flushed, copied into a HashSet so duplicates
    /// collapse. In memory mode the set is always empty.
    /// </summary>
    internal static HashSet<ElementId> FlushWarnings(Autodesk.Revit.DB.Document doc)
    {
      HashSet<ElementId> result = new HashSet<ElementId>();
      if (MemoryWarnings == null)
      {
        ICollection<ElementId> tmp = SteelElementProperties.FlushWarnings(doc, false);
        foreach (ElementId el in tmp)
        {
          result.Add(el);
        }
      }
      return result;
    }

    /// <summary>
    /// In document mode the tracked entries are removed before the element's own warnings are
    /// cleared. This keeps the tracker from listing warnings that are no longer on the element.
    /// </summary>
    internal static void ClearWarnings(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.ElementId elemId)
    {
      if (MemoryWarnings != null)
      {
        MemoryWarnings.ClearWarnings(elemId);
      }
      else
      {
        SteelDwgServices.Instance.Changes.RemoveWarnings(null, doc, elemId);
        SteelElementProperties.ClearWarnings(doc, elemId);
      }
    }

    /// <summary>
    /// In document mode the steel identifier must first map to a Revit element. If there are no
    /// attachments, or the mapping gives InvalidElementId, nothing is cleared.
    /// </summary>
    internal static void ClearWarnings(Autodesk.Revit.DB.Document doc, System.Guid asUid)
    {
      if (MemoryWarnings != null)
      {
        MemoryWarnings.ClearWarnings(asUid);
      }
      else
      {
        var att = SteelModelManager.Instance.GetAttachments(doc);
        if (att != null)
        {
          var elemId = att.RevitLink.GetRevitId(asUid);
          if (Autodesk.Revit.DB.ElementId.InvalidElementId != elemId)
          {
            SteelDwgServices.Instance.Changes.RemoveWarnings(null, doc, elemId);
            Autodesk.Revit.DB.Steel.SteelElementProperties.ClearWarnings(doc, elemId);
          }
        }
      }
    }

    /// <summary>
    /// asUid is only used in memory mode. In document mode the count comes from the element alone.
    /// The default value is Guid.Empty.
    /// </summary>
    internal static int CountOfAsyncWarnings(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.ElementId elemId, System.Guid asUid = default(System.Guid))
    {
      var ret = 0;
      if (MemoryWarnings != null)
      {
        ret = MemoryWarnings.CountWarningsFor(elemId, asUid);
      }
      else
      {
        ret = Autodesk.Revit.DB.Steel.SteelElementProperties.CountOfAsyncWarnings(doc, elemId);
      }
      return ret;
    }

    /// <summary>
    /// Reverses the warning changes tracked for this model: warnings recorded as deleted are posted
    /// again and warnings recorded as new are removed. It then flushes once and empties the change
    /// set so the same reversal is not applied twice.
    /// </summary>
    public static void DiscardIncrementalWarningChanges(SteelAttDocument att)
    {
      if (att == null || att.RvtDoc == null)
      {
        return;
      }

      // A null result means no changes were tracked for this model id, and the method returns
      // without touching the document.
      var ch = SteelDwgServices.Instance.Changes.GetWarningsChanges(att.ExtModelId);
      if (ch != null)
      {
        var tinted = false;
        if (ch.DelWarnings != null)
        {
          foreach (var kv in ch.DelWarnings)
          {
            foreach (var failId in kv.Value)
            {
              SteelElementProperties.PostWarning(att.RvtDoc, kv.Key, failId);
              // tinted marks that at least one element's warnings changed, so the flush below runs
              // only when there is something to flush.
              tinted = true;
            }
          }
        }

        if (ch.NewWarnings != null)
        {
          foreach (var kv in ch.NewWarnings)
          {
            foreach (var failId in kv.Value)
            {
              SteelElementProperties.RemoveWarning(att.RvtDoc, kv.Key, failId);
              tinted = true;
            }
          }
        }

        // This flush goes through RvtExtWarnings.FlushWarnings, so it has no effect while
        // MemoryWarnings is set.
        if (tinted)
        {
          RvtExtWarnings.FlushWarnings(att.RvtDoc);
        }

        // The change set is cleared even when both collections were null or empty.
        ch.Clear();
      }
    }

    /// <summary>
    /// A scope object, meant for a using block, that buffers FailureMessages and posts them to the
    /// document on Dispose. Nested instances form a stack: each saves the static flag and current
    /// instance on construction and restores them on Dispose. Scopes therefore have to be disposed
    /// in the reverse order they were created.
    /// </summary>
    internal class LazyFailureGatekeeper : IDisposable
    {
      private bool disposedValue;
      /// <summary>
      /// Static state shared by all instances. It is true while any gatekeeper scope is open, and
      /// it is what PostFailure checks first.
      /// </summary>
      private static bool _lazyFailureGatekeeper;
      private bool _lazyFailureGatekeeperPrev;
      private static LazyFailureGatekeeper _currLazyFailureGatekeeperInstance;
      private LazyFailureGatekeeper _currLazyFailureGatekeeperInstancePrev;

      private Autodesk.Revit.DB.Document _doc;
      private List<FailureMessage> _fmList = new List<FailureMessage>();

      /// <summary>
      /// The document must be modifiable at construction, and it must still be modifiable at
      /// disposal for the buffered messages to be posted.
      /// </summary>
      internal LazyFailureGatekeeper(Autodesk.Revit.DB.Document doc)
      {
        SCAssert.Assert(doc != null, "Invalid document");
        SCAssert.Assert(doc.IsModifiable, "This should be called only when the document is modifiable!");
        _doc = doc;
        _lazyFailureGatekeeperPrev = _lazyFailureGatekeeper;
        _currLazyFailureGatekeeperInstancePrev = _currLazyFailureGatekeeperInstance;
        _lazyFailureGatekeeper = true;
        _currLazyFailureGatekeeperInstance = this;
      }

      /// <summary>
      /// Buffered messages are posted before the previous scope is restored. disposedValue makes a
      /// second Dispose a no-op, so messages are not posted twice and the stack is not popped
      /// twice.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!disposedValue)
        {
          PostFailures();
          _lazyFailureGatekeeper = _lazyFailureGatekeeperPrev;
          _currLazyFailureGatekeeperInstance = _currLazyFailureGatekeeperInstancePrev;
        }
        disposedValue = true;
      }

      public void Dispose()
      {
        Dispose(disposing: true);
      }

      internal static bool IsEnabled()
      {
        return _lazyFailureGatekeeper;
      }

      /// <summary>
      /// Routes the message to the innermost open scope. For example, with scope A open and scope B
      /// opened inside it, messages go to B. After B is disposed they go to A, and after A is
      /// disposed this returns false and the message is not kept.
      /// </summary>
      internal static bool PostFailure(Autodesk.Revit.DB.Document doc, FailureMessage fm)
      {
        bool ret = false;
        if (IsEnabled())
        {
          if (_currLazyFailureGatekeeperInstance != null)
          {
            _currLazyFailureGatekeeperInstance.PostFailure(fm);
            ret = true;
          }
          else
          {
            // The constructor sets the flag and the instance together, so this branch is reached
            // only if the two have gone out of step.
            SCAssert.Assert(false, "Posting document failures is not allowed here!");
          }
        }
        return ret;
      }

      private void PostFailure(FailureMessage fm)
      {
        _fmList.Add(fm);
      }

      /// <summary>
      /// Messages are posted in the order they were buffered. If the document is no longer
      /// modifiable, the assert fires and none of them are posted.
      /// </summary>
      private void PostFailures()
      {
        if (_doc != null)
        {
          if (_doc.IsModifiable)
          {
            foreach (var fm in _fmList)
            {
              _doc.PostFailure(fm);
            }
          }
          else
          {
            SCAssert.Assert(false, "This should be called only when the document is modifiable!");
            return;
          }
        }
        else
        {
          SCAssert.Assert(false, "Null document!");
        }
      }
    }

    /// <summary>
    /// Returns null when the task's document has no steel attachments or the task has no
    /// ExecWarnings. Otherwise it returns a new change set: removals for the ids reported by
    /// GetElemIdsToRemoveWarnings are recorded first, then one addition per stored warning.
    /// </summary>
    internal static Autodesk.SteelConnectionsDB.Warnings.WarningsChanges GetWarningChangesFromTask(IASTask task)
    {
      WarningsChanges ret = null;
      var att = SteelModelManager.Instance.GetAttachments(task.Doc);
      if (att != null)
      {
        var mem = task.ExecWarnings;
        if (mem != null)
        {
          ret = new WarningsChanges();
          var idToClearWarnings = mem.GetElemIdsToRemoveWarnings(task.Doc);
          foreach (var elemId in idToClearWarnings)
          {
            ret.RemoveWarnings(task.Doc, elemId);
          }

          var warnings = mem.Warnings;
          if (warnings != null && warnings.Count > 0)
          {
            foreach (var w in warnings)
            {
              // Element ids are resolved in order: the stored target id, then the element mapped
              // from the warning's steel identifier, then the element mapped from that
              // identifier's main element. For example, a warning on a subelement with no Revit
              // element of its own is attached to its main element's Revit id.
              var elemId = w._targetId;
              if (elemId == ElementId.InvalidElementId)
              {
                elemId = att.RevitLink.GetRevitId(w._asUid);
                if (elemId == ElementId.InvalidElementId)
                {
                  var mainId = att.SubelementsInfo.GetMainElement(w._asUid);

                  // Guid.Empty means no main element is known, so elemId stays InvalidElementId.
                  if (System.Guid.Empty != mainId)
                  {
                    elemId = att.RevitLink.GetRevitId(mainId);
                  }
                }
              }
              // The warning is added even when every lookup failed, so elemId can be
              // InvalidElementId here.
              ret.AddWarning(elemId, w._failId);
            }
          }
        }
      }
      return ret;
    }
  }
}
