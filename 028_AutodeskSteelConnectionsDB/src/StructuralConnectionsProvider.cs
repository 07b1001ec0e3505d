/*
 * Answers Revit's structural connection queries from the steel connection type registry and
 * propagates an existing connection to other elements. Type listing either returns every
 * registered type or turns the connection's connected elements into auto-connection descriptors
 * and maps the filtered joint names back to type ids. The type info methods copy one registered
 * type's description, images, input points and representation flags into the caller's data object.
 * Propagation runs in two steps: inside a fabrication-only transaction the steel-side joint yields
 * groups of Revit element id strings, then a Revit transaction creates one connection handler per
 * group that is valid and not already connected. When the source connection overrides its type
 * parameters, those parameters are saved first and applied to each new connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnectionsDB.AutoConnection;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.SteelConnectionsDB.FamilyProfile;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.Revit.DB.Steel;
using Autodesk.SteelConnectionsDB.Properties;

namespace Autodesk.SteelConnectionsDB
{
  internal class StructuralConnectionsProvider : IStructuralConnectionsProvider
  {
    #region IStructuralConnectionsProvider Implementation

    ///<inheritdoc/>
    public bool GetAvailableConnectionTypes(StructuralConnectionsProviderData data)
    {
      // retval is never set to false, so exceptions caught below are reported through SCAssert
      // while the method still returns true; only a missing connection element returns false.
      bool retval = true;
      try
      {
        var map = SteelDwgServices.Instance;
        var connId = data.ConnectionId;
        var doc = data.Document;

        // An invalid id means no particular connection is being asked about, so every registered
        // type is offered.
        if (connId == ElementId.InvalidElementId)
        {
          var types = ConnectionTypesContainer.Instance.StructuralConnectionTypes;
          foreach (var type in types.Values)
          {
            data.AddConnectionTypeGuid(type.TypeId);
          }
        }
        else
        {
          var conn = doc.GetElement(connId) as StructuralConnectionHandler;
          if (conn == null)
          {
            return false;
          }

          var elemIds = conn.GetConnectedElementIds();
          var objDataList = new List<ObjectData>();
          bool successConvert = true;
          for (int i = 0; i < elemIds.Count; i++)
          {
            var elem = doc.GetElement(elemIds[i]);
            var objData = elem.GetObjectData(doc);
            // If any connected element cannot be converted, the loop stops and no types are added,
            // yet the method still returns true.
            if (objData == null)
            {
              successConvert = false;
              break;
            }
            objDataList.Add(objData);
          }

          if (successConvert)
          {
            var jts = GetAvailableJoints(doc, objDataList);
            foreach (var jt in jts)
            {
              // Joint names with no registered type data are skipped.
              var pci = ConnectionTypesContainer.Instance.GetStructuralConnectionData(jt);
              if (pci != null)
              {
                data.AddConnectionTypeGuid(pci.TypeId);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        SCAssert.Assert(false, e);
      }

      return retval;
    }

    ///<inheritdoc/>
    public bool GetTypeInfo(StructuralConnectionTypeInfoData data)
    {
      var typeId = data.ConnectionTypeGuid;

      // An empty type guid counts as success and leaves data untouched.
      if (typeId == Guid.Empty)
      {
        return true;
      }

      var map = SteelDwgServices.Instance;
      var pci = ConnectionTypesContainer.Instance.GetConnectionByType(typeId);
      if (pci == null)
      {
        return false;
      }

      data.Description = pci.PreviewText;
      data.Name = pci.Description;
      data.Order = ConnectedElementOrder.Ordered;
      var img = ConnectionTypesContainer.Instance.GetImage(pci);
      if (img != null) data.SetPreviewImage(img);
      img = ConnectionTypesContainer.Instance.GetPreviewImage(pci);
      if (img != null) data.SetDetailedPreviewImage(img);
      data.CodeChecking = pci.HasCodeCheckEngine;
      data.ConnectionGroup = pci.CategoryName;
      var infoList = new List<ConnectionInputPointInfo>();

      foreach(var ipi in pci.InputPointsInfo)
      {
        // One entry per input point, carrying its selection prompt, the input member index and the
        // restriction type.
        infoList.Add(new ConnectionInputPointInfo(ipi.PointSelectionText, ipi.InputPointRestriction.InputMemberIndex, ipi.InputPointRestriction.RestrictionType));
      }

      data.SetInputPointsInfo(infoList);
      data.CategoryId = new ElementId(pci.GetRvtCategory());
      data.HasCoarseRepr = pci.HasCoarseRepresentation;
      data.HasMediumRepr = pci.HasMediumRepresentation;
      return true;
    }

    public bool GetTypeCodeCheckingStatus(StructuralConnectionTypeInfoData data)
    {
      var typeId = data.ConnectionTypeGuid;

      if (typeId == Guid.Empty)
      {
        return true;
      }
      var pci = ConnectionTypesContainer.Instance.GetConnectionByType(typeId);
      if (pci == null)
      {
        return false;
      }

      data.CodeChecking = pci.HasCodeCheckEngine;
      return true;
    }
    #endregion

    #region Internal Methods

    public static string[] GetAvailableJoints(Document doc, List<ObjectData> dataList)
    {

      // Elements whose descriptor cannot be created are dropped, so the filtering sees only the
      // descriptors that were built.
      var descList = new List<AutoConnectionDescriptor>();

      foreach (var data in dataList)
      {
        var desc = AutoConnectionDescriptorCreator.Create(doc, data);
        if (desc != null)
        {
          descList.Add(desc);
        }
      }

      var jts = AutoConnectionUtilities.ApplyFiltering(descList.ToArray());

      return jts;
    }

    /// <summary>
    /// Performs propagation of the selected revit element.
    /// </summary>
    public static int PropagateJoint(Document doc, ElementId schId)
    {
      // The result is a ConnectionErrors value cast to int.
      var detailedConn = doc.GetElement(schId) as StructuralConnectionHandler;
      if (detailedConn == null)
      {
        return (int)ConnectionErrors.ElementIsNotConnection;
      }

      // Get relevant descriptors
      var descList = getRelevantDescriptors(doc);

      // No element in the active view could produce a descriptor, so there is nothing to propagate
      // onto.
      if(descList.Count == 0)
      {
        return (int)ConnectionErrors.NoElementsForPropagation;
      }

      // When there are no attachments, nothing is propagated and Success is still returned.
      var att = SteelModelManager.Instance.GetAttachments(doc);
      if(att != null)
      {
        var connTypeId = detailedConn.GetTypeId();
        // Each entry of rvtIds is one group of Revit element id strings that should receive a new
        // connection.
        string[][] rvtIds = null; //input for propagation
        IFiler jointParams = null; //params for connection(if they are overridden)

        // Do propagation
        using (var trans = new FabricationOnlyTransaction(doc, true, false, true))
        {
          // Looks up the steel-side object linked to this connection through its external handle;
          // if it is not an AutoConstructionObject, rvtIds stays null and the creation step below
          // builds nothing.
          var autoConn = FilerObject.GetFilerObjectByHandle(att.RevitLink.GetExtHandle(schId)) as AutoConstructionObject;

          if (autoConn != null)
          {
            Point3d[][] ui = null;

            // Parameters are saved only when the connection overrides its type parameters and the
            // steel object is a UserAutoConstructionObject; otherwise new connections just use the
            // type.
            if (detailedConn.OverrideTypeParams && (autoConn is UserAutoConstructionObject))
            {
              jointParams = ((UserAutoConstructionObject)autoConn).Save();
            }

            AutoConnectionUtilities.PropagateJoint(autoConn, descList.ToArray(), ref rvtIds, ref ui);
          }

          // This transaction is committed before the Revit-side transaction starts, so rvtIds and
          // jointParams are final when the lambda reads them.
          trans.Commit();
        }

        // Create elements on Revit side
        SteelModelUtilities.StartAndCommit(
          doc,
          Properties.Resources.RvtExtTransactionName_Propagation,
          () =>
          {
            // Existing connected-id groups are gathered once; each newly created group is appended
            // later, so a duplicate group later in rvtIds is skipped.
            var conns = BuildConnectedElementsList(doc);

            for (int i = 0; rvtIds != null && i < rvtIds.Length; i++)
            {
              var inputElements = new List<ElementId>();

              // The comparer ignores order, so ["12","34"] matches an existing connection on
              // ["34","12"] and no second connection is created.
              if (!conns.Contains(rvtIds[i], new InputElemComparer()) &&
                 ValidateInputElements(rvtIds[i], doc, att, out inputElements))
              {
                var newDetailedConn = StructuralConnectionHandler.Create(doc, inputElements, connTypeId);

                if (newDetailedConn != null)
                {
                  if (detailedConn.OverrideTypeParams && jointParams != null)
                  {
                    newDetailedConn.OverrideTypeParams = true;
                    // For steel connections, after we created it, we need to override its steel properties for transfering joint params.
                    // For other(non steel) connections, we need create element and override its properties, for details see 338507.
                    if (SteelElementProperties.CanHaveCell(newDetailedConn))
                    {
                      SteelElementProperties steelProp = SteelElementProperties.GetSteelElementProperties(newDetailedConn);

                      // For UserAutoConstructionObject we need to transfer params for connection manually
                      if (steelProp != null)
                      {
                        ExtObjectId extObjId = att.GetExtObjectId(newDetailedConn.Id);
                        if (extObjId != null)
                        {
                          // The change receives a copy from GetCopy rather than jointParams
                          // itself, which is reused for every later connection in this loop.
                          var jp = jointParams.GetCopy();
                          var pChange = new ChangeInfo_JointDialogChange(extObjId.ExtId, ref jp);
                          att.RevitChanges.RegisterChange(pChange);
                          // Runs the registered change right away, once for each new connection.
                          SteelModelManager.Instance.ExecuteAllTasks(doc, true);
                        }
                      }
                    }
                  }

                  conns.Add(rvtIds[i]);
                }
              }
            }

            return true;
          });
      }

      return (int)ConnectionErrors.Success;
    }

    /// <summary>
    /// Validate input elements for propagation.
    /// </summary>
    private static bool ValidateInputElements(string[] rvtIds, Document doc, SteelAttDocument att, out List<ElementId> inputElements)
    {
      // inputElements is never null for the caller, even when validation fails.
      inputElements = new List<ElementId>();

      if (att == null || rvtIds.Length == 0)
      {
        return false;
      }


      bool valid = true;

      // Validation stops at the first bad id; ids already added stay in inputElements, but the
      // false result keeps the caller from using them.
      for (int i = 0; i < rvtIds.Length; i++)
      {
        if (!valid)
        {
          break;
        }

        int elemId = -1;
        // For example "1234" becomes ElementId(1234), while a non-numeric string makes the whole
        // group invalid.
        if (Int32.TryParse(rvtIds[i], out elemId))
        {
          var rvtElementId = new ElementId(elemId);
          if (rvtElementId != ElementId.InvalidElementId)
          {
            inputElements.Add(rvtElementId);
            // The element is looked up in att.RvtDoc, not in the doc parameter.
            Element rvtElement = att.RvtDoc.GetElement(rvtElementId);

            // Every id must name an existing element that can hold steel cell data.
            if (rvtElement == null || !SteelElementProperties.CanHaveCell(rvtElement))
            {
              valid = false;
            }
          }
          else
          {
            valid = false;
          }
        }
        else
        {
          valid = false;
        }
      }

      return valid;
    }

    /// <summary>
    /// Builds a list of connected Elements.
    /// </summary>
    /// <returns>List of connected Elements.</returns>
    private static List<string[]> BuildConnectedElementsList(Document doc)
    {
      var list = new List<string[]>();
      var filter = new ElementClassFilter(typeof(StructuralConnectionHandler));
      FilteredElementCollector collector = null;

      // Only connections in the active view are collected when there is one; otherwise the whole
      // document is searched, and the duplicate check in PropagateJoint covers the same scope.
      if (doc.ActiveView != null && doc.ActiveView.Id != ElementId.InvalidElementId)
      {
        collector = new FilteredElementCollector(doc, doc.ActiveView.Id);
      }
      else
      {
        collector = new FilteredElementCollector(doc);
      }

      var conns = collector.WherePasses(filter).ToList();

      foreach (StructuralConnectionHandler conn in conns)
      {
        if (conn != null)
        {
          // Ids are stored as strings so they compare directly with the string groups returned by
          // propagation.
          list.Add(conn.GetConnectedElementIds().ToList().ConvertAll(obj => obj.ToString()).ToArray());
        }
      }

      return list;
    }

    /// <summary>
    /// Select descriptors in current view for joint propagation.
    /// </summary>
    /// <returns>List of AutoConnectionDescriptor objects.</returns>
    private static List<AutoConnectionDescriptor> getRelevantDescriptors(Document doc)
    {
      var descList = new List<AutoConnectionDescriptor>();
      var selectedElements = ElementSelection.GetActiveViewRevitElementsThatCanHaveCell(doc);

      for (int i = 0; i < selectedElements.Count; i++)
      {
        var objData = selectedElements[i].GetObjectData(doc);
        if (objData != null)
        {
          var desc = AutoConnectionDescriptorCreator.Create(doc, objData);
          if (desc != null)
          {
            // The Revit element id goes onto the descriptor in the decimal string form that
            // ValidateInputElements later parses with Int32.TryParse.
            desc.ExternalId = selectedElements[i].Id.ToString();
            descList.Add(desc);
          }
        }

      }

      return descList;
    }

    /// <summary>
    /// Gets the values of the element's properties from the application options.
    /// Currently supported values are the visibility state of detailed and medium representation.
    /// </summary>
    public bool GetConnectionTypeVisibility(StructuralConnectionTypeInfoData data)
    {
      var typeId = data.ConnectionTypeGuid;

      if (typeId == Guid.Empty)
      {
        return true;
      }

      var pci = ConnectionTypesContainer.Instance.GetConnectionByType(typeId);
      if (pci == null)
      {
        return false;
      }

      // Only the two representation flags are refreshed; the other type info fields are left
      // unchanged.
      data.HasCoarseRepr = pci.HasCoarseRepresentation;
      data.HasMediumRepr = pci.HasMediumRepresentation;

      return true;
    }
    #endregion

    /// <summary>
    /// Nested delegate type with the standard sender and EventArgs event signature; nothing in this
    /// class raises it.
    /// </summary>
    public delegate void ConnectionTypeChanged(object source, EventArgs e);
  }
}
