using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Steel;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnectionsDB.Utils;
using Connector = Autodesk.AdvanceSteel.Modelling.Connector;

namespace Autodesk.SteelConnectionsDB
{
  /// <summary>
  /// Replaces the dummy parents of pasted steel elements when copying between documents.
  /// </summary>
  class PasteDbUtl
  {
    /// <summary>
    /// The non-accepted pasted elems.
    /// </summary>
    private List<ElementId> _notAcceptedPastedElems = new ();

    /// <summary>
    /// Dictionary matching the target element and the parents name to replace.
    /// The ID of the element with dummy host that we want to change is key, the second dictionary is where key is the dummy host and value is the new host.
    /// </summary>
    private Dictionary<ElementId, IDictionary<Guid, Guid>> _dummyParentsToTargetElemMap = new ();

    /// <summary>Constructor</summary>
    public PasteDbUtl()
    {
            
    }
    /// <summary>
    /// Replace the dummy parents.
    /// </summary>
    /// <param name="targetDoc">The revit target document.</param>
    public void AfterReplaceDummyParents(Document targetDoc)
    {
      using FabricationOnlyTransaction fabricationOnlyTransaction =
        new (targetDoc, false, true, true);

      // Keys are copied to a list first so the loop walks a fixed snapshot of the recorded pastes.
      List<ElementId> sortedIds = _dummyParentsToTargetElemMap.Keys.ToList();
      HashSet<Guid> subElements = new HashSet<Guid>();
      foreach (ElementId id in sortedIds)
      {
        // An empty map means the pasted element has no dummy host to swap, so it is left as
        // pasted.
        if (_dummyParentsToTargetElemMap[id].Count == 0)
        {
          continue;
        }

        foreach (Guid Guid in _dummyParentsToTargetElemMap[id].Values)
        {
          // A new host that is a sub-element is recorded by the GUID of the element that owns it,
          // so every entry in subElements names a top-level object.
          if (SteelModelUtilities.IsSubelement(SteelModelManager.Instance.GetASObject(targetDoc, Guid),
            out Guid ElemGuid))
          {
            subElements.Add(ElemGuid);
          }
          else
          {
            subElements.Add(Guid);
          }
        }
        Element element = targetDoc.GetElement(id);
        SteelProxyElement steelProxyElement = element as SteelProxyElement;
        StructuralConnectionHandler connection = element as StructuralConnectionHandler;

        if (steelProxyElement != null)
        {
          ExtObjectId proxyId = steelProxyElement.GetExtObjectId(targetDoc);

          FilerObject replacedObject = SteelModelManager.Instance.GetASObject(targetDoc, proxyId);
          AtomicElement proxyElement = replacedObject as AtomicElement;
          UserDefinedPoint userPoint = replacedObject as UserDefinedPoint;

          // User-defined points have no host members to swap, so they are skipped.
          if (userPoint != null)
          {
            continue;
          }

          if (proxyElement != null)
          {
            ReplaceProxyElementDummyParent(targetDoc, proxyElement,
                  _dummyParentsToTargetElemMap[id]);
          }
          else
          {
            // Any other object type behind a proxy cannot be handled here.
            SCAssert.Assert(false, "Can't open AS object");
          }


        } // End if IsProxy
        else if (connection != null)
        {
          // The handler type decides the path. Custom connections are remapped through the GUID
          // map. Automatic ones are rebuilt from the member references the handler now holds.
          StructuralConnectionHandlerType connectionType =
            targetDoc.GetElement(connection.GetTypeId()) as StructuralConnectionHandlerType;

          if (connectionType == null)
          {
            SCAssert.Assert(false, "Null connection type");
          }
          else if (!connectionType.IsCustom())
          {
            // Automatic
            ReplaceAutomaticConnectionDummyParents(targetDoc, connection);
          }
          else
          {
            ReplaceCustomConnectionDummyParents(targetDoc, connection, _dummyParentsToTargetElemMap[id]);
          }
        }

      }

   
      // All replacements for every recorded element go into this one transaction, which is
      // committed once after the loop.
      fabricationOnlyTransaction.Commit();
    }

    /// <summary>
    /// Called when the flag to replace the dummy parents is set.
    /// </summary>
    /// <param name="targetDoc">The target document.</param>
    /// <param name="elemId">The element id for the element with the dummy parent replaced.</param>
    /// <param name="accepted">A boolean flag value indicating that the name mapping for dummy parents was accepted or not.</param>
    /// <param name="guidMap">The Guid object which is to replace.</param>
    public void OnReplaceDummyParents(Document targetDoc, ElementId elemId, bool accepted, IDictionary<Guid, Guid> guidMap)
    {
      // Rejected pastes are only recorded and never reach the replacement pass.
      if (!accepted)
      {
        _notAcceptedPastedElems.Add(elemId);

        return;
      }

      // Dictionary.Add throws if the same element id is reported twice.
      _dummyParentsToTargetElemMap.Add(elemId, guidMap);
    }

    /// <summary>
    /// Replaces the dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="atomicElement">The atomic object.</param>
    /// <param name="guidMap">The Guid map object.</param>
    private void ReplaceProxyElementDummyParent(Document rvtDoc, AtomicElement atomicElement,
      IDictionary<Guid, Guid> guidMap)
    {
      // Reads the hosts the element is attached to right now, which after a paste are still the
      // dummies.
      atomicElement.GetConnectedElements(out IEnumerable<ObjectId> dummyHostIds, 0);

      List<FilerObject> inputObjects = dummyHostIds.Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p))
        .ToList();

      // inputObjects holds the filer objects of the dummy host ids
      ReplaceInputElements(rvtDoc, inputObjects, guidMap);

      // ReplaceInputElements nulls any host missing from the map. Only the resolved ones are kept.
      List<FilerObject> notNullHosts = new List<FilerObject>();

      inputObjects.ForEach(p =>
      {
        if (p != null)
        {
          notNullHosts.Add(p);
        }
      });

      // If no dummy host has a mapped replacement, there is nothing to reconnect to.
      if (notNullHosts.Count == 0)
      {
        SCAssert.Assert(false, "No host for connector");

        return;
      }

      ScrewBoltPattern bolt = atomicElement as ScrewBoltPattern;
      WeldPattern weld = atomicElement as WeldPattern;
      Connector connector = atomicElement as Connector;

      if (bolt != null)
      {
        ReplaceBoltDummyParents(rvtDoc, bolt, guidMap);
      }
      else if (weld != null)
      {
        ReplaceWeldDummyParents(rvtDoc, weld, notNullHosts.ToList());
      }
      else if (connector != null)
      {
        ReplaceConnectorDummyParents(rvtDoc, connector, notNullHosts);
      }
      else
      {
        SCAssert.Assert(false, "Unsupported object type");
      }
    }

    /// <summary>
    /// Replaces the connector dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="connector">The connector.</param>
    /// <param name="newHosts">The new hosts.</param>
    private void ReplaceConnectorDummyParents(Document rvtDoc, Connector connector,
      List<FilerObject> newHosts)
    {
    
    }

    /// <summary>
    /// Replaces the weld dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="weld">The weld.</param>
    /// <param name="newHosts">The new hosts.</param>
    private void ReplaceWeldDummyParents(Document rvtDoc, WeldPattern weld, List<FilerObject> newHosts)
    {
      weld.GetConnectedElements(out IEnumerable<ObjectId> dummyHostIds, 0);

      List<FilerObject> dummyHosts = dummyHostIds.Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p))
        .ToList();

      List<FilerObject> hostsToRemove = new List<FilerObject>(dummyHosts);
      hostsToRemove.Union(dummyHosts);

      List<FilerObject> hostsToAdd = new List<FilerObject>(hostsToRemove);
      hostsToAdd.Intersect(newHosts);
      hostsToRemove.Except(hostsToAdd);
      newHosts.Except(hostsToAdd);

      if (hostsToRemove.Count() == 0)
      {
        return;
      }

      weld.RemoveConnectedObjects(hostsToRemove.ToArray());
      weld.GetConnectedElements(out IEnumerable<ObjectId> hostIdsAfterRemove, 0);

      if (hostIdsAfterRemove.Count() >= dummyHostIds.Count())
      {
        SCAssert.Assert(false, "Connected element list not cleared");
      }

      if (newHosts.Count() > 0)
      {
        weld.Connect(newHosts.ToArray(), weld.AssemblyLocation);
      }
    }

    /// <summary>
    /// Replaces the bolt dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="bolt">The bolt.</param>
    /// <param name="guidMap">The Guid map object.</param>
    private void ReplaceBoltDummyParents(Document rvtDoc, ScrewBoltPattern bolt,
      IDictionary<Guid, Guid> guidMap)
    {
      // Entries that map a GUID to itself are hosts that stay the same.
      Dictionary<Guid, Guid> identityGuidMap =
        guidMap.Where(xx => xx.Key == xx.Value).ToDictionary(xx => xx.Key, xx => xx.Value);
      // If every entry is an identity, such as {A->A, B->B}, no host changes and the bolt is left
      // alone.
      if (identityGuidMap.Count == guidMap.Count)
      {
        return;
      }

      List<FilerObject> hostsToRemove = new List<FilerObject>();
      IEnumerable<KeyValuePair<Guid, Guid>> notIdentityGuidMap = guidMap.Except(identityGuidMap);
      foreach (KeyValuePair<Guid, Guid> map in notIdentityGuidMap)
      {
        // The new host is already one of the kept hosts, so the dummy is detached rather than
        // swapped, to avoid attaching the bolt to the same member twice. For example, with {A->A,
        // B->A}, B is removed. Otherwise the pair is added, and identityGuidMap becomes the full
        // old-to-new lookup used below. For example, with {A->A, B->C}, it becomes {A->A, B->C}.
        if (identityGuidMap.Keys.Contains(map.Value))
        {
          FilerObject host = SteelModelManager.Instance.GetASObject(rvtDoc, map.Key);
          if (host != null)
          {
            hostsToRemove.Add(host);
          }
        }
        else
        {
          identityGuidMap.Add(map.Key, map.Value);
        }
      }
      // remove parent
      if (hostsToRemove.Count > 0)
      {
        bolt.RemoveConnectedObjects(hostsToRemove.ToArray());
      }

      // drivers
      // replace drivers
      Connection connection = bolt.GetConnection();
      // Each object driven by the bolt's connection has its drivers remapped through that lookup.
      for (int i = 0; i < connection.NumberOfDrivenConObj; i++)
      {
        PassiveConstructionObject drivenConObj = connection.GetDrivenConObj(i);
        if (drivenConObj != null)
        {
          Dictionary<ConstructionElement, ConstructionElement> oldToNewElements =
            new Dictionary<ConstructionElement, ConstructionElement>();
          IEnumerable<ConstructionElement> oldElementsInDriver = drivenConObj.Drivers
            .Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p)).Cast<ConstructionElement>();
          foreach (ConstructionElement oldElementInDriver in oldElementsInDriver)
          {
            Guid oldDriverGuid = oldElementInDriver.GetUniqueId();
            Guid newDriverGuid;
            // Drivers that have no entry in the lookup keep their current element.
            if (!identityGuidMap.TryGetValue(oldDriverGuid, out newDriverGuid))
            {
              continue;
            }
            // Identity entries need no replacement. A new GUID that does not open as a
            // ConstructionElement is skipped.
            if (oldDriverGuid != newDriverGuid)
            {
              FilerObject newDriver = SteelModelManager.Instance.GetASObject(rvtDoc, newDriverGuid);
              if (newDriver is ConstructionElement newDriverElement)
              {
                oldToNewElements.Add(oldElementInDriver, newDriverElement);
              }
            }
          }
          if (oldToNewElements.Count > 0)
          {
            // Drivers are replaced in one call with the whole old-to-new mapping, so a driven
            // object with several drivers is updated once.
            drivenConObj.ReplaceDrivers(oldToNewElements, true);
          }
        }
      }
    }

    /// <summary>
    /// Replaces the custom connection dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="connection">The connection.</param>
    /// <param name="guidMap">The Guid map.</param>
    private void ReplaceCustomConnectionDummyParents(Document rvtDoc,
      StructuralConnectionHandler connection, IDictionary<Guid, Guid> guidMap)
    {
      ExtObjectId elemId = connection.GetExtObjectId(rvtDoc);

      FilerObject filerObject = SteelModelManager.Instance.GetASObject(rvtDoc, elemId);

      UserDefinedConnectionInstance customConnection = filerObject as UserDefinedConnectionInstance;

      if (customConnection == null)
      {
        SCAssert.Assert(false, "Cannot open AS object");
        return;
      }

      // Replace drivers
      Dictionary<ConstructionElement, ConstructionElement> oldToNewElements = new ();
      IEnumerable<ObjectId> drivers = customConnection.Drivers;
      IEnumerable<ConstructionElement> drivens =
        drivers.Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p)).Cast<ConstructionElement>();

      foreach (ConstructionElement driver in drivens)
      {
        // Only drivers with a map entry pointing to a different GUID are replaced. All others stay
        // as they are.
        if (guidMap.TryGetValue(driver.GetUniqueId(), out Guid newDriverGuid))
        {
          if (driver.GetUniqueId() != newDriverGuid)
          {
            FilerObject newDriver = SteelModelManager.Instance.GetASObject(rvtDoc, newDriverGuid);

            if (newDriver is ConstructionElement newDriverElement)
            {
              oldToNewElements.Add(driver, newDriverElement);
            }
          }
        }
      }

      if (oldToNewElements.Count > 0)
      {
        // updateParent = true
        customConnection.ReplaceDrivers(oldToNewElements, true);
      }

      IEnumerable<ObjectId> drivenConObjIds = customConnection.Drivens;
      IEnumerable<FilerObject> drivenConObjs = drivenConObjIds.Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p));

      // A driven object that cannot be opened is reported here. Being null, it also fails the type
      // test below and is not updated.
      if (drivenConObjs.Any(p => p == null))
      {
        SCAssert.Assert(false, "Cannot open AS object");
      }

      foreach (FilerObject drivenConObj in drivenConObjs)
      {
        // Update driven UserAutoConstructionObject
        if (drivenConObj is UserAutoConstructionObject userConstructionObject)
        {
          // Driven automatic objects are regenerated so they follow the replaced drivers.
          userConstructionObject.Update();
        }
      }

    }

    /// <summary>
    /// Replaces the input elements.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="inputObjects">The input objects.</param>
    /// <param name="guidMap">Map object to swap.</param>
    private void ReplaceInputElements(Document rvtDoc, IList<FilerObject> inputObjects,
      IDictionary<Guid, Guid> guidMap)
    {
      // Expects every entry to be non-null, because GetUniqueId is called on each one. The list is
      // rewritten in place with the same length, so positions still match the original host order.
      for (int i = 0; i < inputObjects.Count; i++)
      {
        if (guidMap.TryGetValue(inputObjects[i].GetUniqueId(), out Guid id))
        {
          // Get the new object from guid
          FilerObject newObj = SteelModelManager.Instance.GetASObject(rvtDoc, id);

          SCAssert.Assert(newObj != null, "Can't open AS object");

          inputObjects[i] = newObj;
        }
        else
        {
          // A host with no map entry becomes null. Callers filter these out.
          inputObjects[i] = null;
        }
      }
    }

    /// <summary>
    /// Replaces the automatic connection dummy parents.
    /// </summary>
    /// <param name="rvtDoc">The Revit document.</param>
    /// <param name="connection">The connection.</param>
    private void ReplaceAutomaticConnectionDummyParents(Document rvtDoc,
      StructuralConnectionHandler connection)
    {
      IList<Reference> members = SteelConnectionUtil.GetInputMemberInfos(connection);

      // A missing reference still takes a slot, so the list stays aligned with the handler's input
      // order.
      List<Guid> inputObjGUIDs =
        members.Select(p => p != null ? SteelElementProperties.GetFabricationUniqueID(rvtDoc, p) : Guid.Empty).ToList();

      // Resolve GUIDs.
      List<FilerObject> inputObjects = inputObjGUIDs.Select(p => SteelModelManager.Instance.GetASObject(rvtDoc, p))
        .ToList();

      // Every input member must open as an Advance Steel object before the connection's inputs are
      // reset. Otherwise the connection is left untouched.
      if (inputObjects.Any(p => p == null))
      {
        SCAssert.Assert(false, "Cannot open AS object");
        return;
      }

      // SetInputObjects takes a parallel list of indexes, one per input. Each slot here is -1.
      List<int> indexes = new List<int>();
      for (int i = 0; i < inputObjects.Count; i++)
      {
        indexes.Add(-1);
      }

      ExtObjectId elemId = connection.GetExtObjectId(rvtDoc);

      FilerObject autoConnection = SteelModelManager.Instance.GetASObject(rvtDoc, elemId);
      UserAutoConstructionObject automaticConnection = autoConnection as UserAutoConstructionObject;

      if (automaticConnection == null)
      {
        SCAssert.Assert(false, "Cannot open AS object");

        return;
      }

      // User-defined points among the connection's current inputs are appended with index -1, so
      // they are kept when the input list is replaced.
      foreach (var inputObject in automaticConnection.InputObjects)
      {
        if (inputObject is UserDefinedPoint)
        {
          inputObjects.Add(inputObject as UserDefinedPoint);
          indexes.Add(-1);
        }
      }

      // Sets the members now referenced in the target model as the connection inputs, replacing
      // the dummy ones.
      automaticConnection.SetInputObjects(inputObjects, indexes);

      // Regenerates the connection against its new inputs.
      automaticConnection.Update();
    }
  }
}
