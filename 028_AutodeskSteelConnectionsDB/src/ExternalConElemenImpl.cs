using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure.StructuralSections;
using Autodesk.Revit.DB.Structure;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using Plane = Autodesk.AdvanceSteel.Geometry.Plane;

namespace Autodesk.SteelConnectionsDB
{
  /// <summary>
  /// Gives steel connection logic a coordinate system and material for a host element, read from
  /// the element each time the property is accessed.
  /// </summary>
  internal class ExternalConElemenImpl : IExternalElement
  {
    private Element _rvtElem;
    private Document _rvtDoc;

    public Matrix3d CS => getCS();

    public string Material => getMaterial();

    public ExternalConElemenImpl(Element rvtElem, Document rvtDoc)
    {
      _rvtElem = rvtElem;
      _rvtDoc = rvtDoc;
    }

    private string getMaterial()
    {
      // An element or document that is missing gives an empty material name instead of an
      // exception.
      if (_rvtElem == null || _rvtDoc == null)
        return string.Empty;

      var connectedObjData = _rvtElem.GetObjectData(_rvtDoc);
      if (connectedObjData != null)
        return connectedObjData.Material;

      return string.Empty;
    }

    /// <summary>
    /// Builds the coordinate system for the element in millimetres. Each axis is scaled to half the
    /// bounding-box extent along it, or to 200 when that extent is zero or there is no box.
    /// Elements that are not handled below get the identity matrix.
    /// </summary>
    private Matrix3d getCS()
    {
      if (_rvtElem == null || _rvtDoc == null)
        return Matrix3d.kIdentity;

      Vector3d cnVector = Vector3d.kZAxis;
      Point3d cnOrigin = Point3d.kOrigin;
      bool bCnFound = false;
      if (_rvtElem is Floor || _rvtElem is Wall)
      {
        Polyline3d cnContour;
        double cnThickness;
        HelperMethods.GetContourFromElement(_rvtElem, out cnContour, out cnThickness);

        // The contour is moved along its normal by the thickness, so the origin lies on the offset
        // face instead of the base face.
        if (Math.Abs(cnThickness) > 0)
        {
          Matrix3d transform = new Matrix3d();
          transform.SetToTranslation(cnThickness * cnContour.Normal);

          cnContour.TransformBy(transform);
        }

        cnOrigin = cnContour.GravityCenter;
        cnVector = cnContour.Normal;
        bCnFound = true;
      }
      else if (_rvtElem is WallFoundation)
      {
        var options = new Options();
        options.ComputeReferences = true;
        var gmtEl = _rvtElem.get_Geometry(options);
        var solid = gmtEl.OfType<Solid>().FirstOrDefault();
        if (solid != null)
        {
          var planarFace = HelperMethods.GetPlanarFace(solid, true);
          cnVector = planarFace.FaceNormal.ToVector();
          cnOrigin = planarFace.Origin.ToPoint();
          bCnFound = true;
        }
      }
      else if (_rvtElem is FamilyInstance)
      {
        var fi = (FamilyInstance)_rvtElem;
        if (fi.StructuralType == StructuralType.Footing)
        {
          var lp = _rvtElem.Location as LocationPoint;
          if (lp != null)
          {
            cnOrigin = lp.Point.ToPoint();
            bCnFound = true;
          }
        }
        else
        {
          StructuralElementDefinitionData propertiesInfo;
          StructuralSectionUtils.GetStructuralElementDefinitionData(_rvtDoc, _rvtElem.Id, out propertiesInfo);
          if (propertiesInfo != null && propertiesInfo.Curve != null)
          {
            var p1 = propertiesInfo.Curve.GetEndPoint(0).ToPoint();
            var p2 = propertiesInfo.Curve.GetEndPoint(1).ToPoint();
            // This is the midpoint of the analytical curve. For endpoints (0,0,0) and (10,4,2) it
            // gives (5,2,1).
            cnOrigin = new Point3d((p1.x + p2.x) / 2.0, (p1.y + p2.y) / 2.0, (p1.z + p2.z) / 2.0);
            cnVector = propertiesInfo.Normal.ToVector();
            bCnFound = true;
          }
        }
      }

      var connectCS = Matrix3d.kIdentity;
      if (bCnFound)
      {
        var connectX = cnVector.GetPerpVector();
        // X, Y and the normal form a right-handed frame, since Y = normal × X.
        var connectY = cnVector.CrossProduct(connectX);
        var bbox = _rvtElem.get_BoundingBox(_rvtElem.Document.ActiveView);
        if (bbox != null)
        {
          var transform = bbox.Transform;
          var maxPt = transform.OfPoint(bbox.Max).ToPoint();
          var minPt = transform.OfPoint(bbox.Min).ToPoint();
          // When a bounding box exists, its centre replaces the origin found above. The branch
          // lookups then only decide whether a frame is built and which normal is used.
          cnOrigin = maxPt + (minPt - maxPt) / 2;

          Plane planeX = new Plane(maxPt, connectX);
          Plane planeY = new Plane(maxPt, connectY);
          Plane planeZ = new Plane(maxPt, cnVector);

          // These values come from Revit feet and are converted to mm. For example, an extent of 2
          // ft along the normal gives 1 ft × 304.8 = 304.8 mm.
          var distZ = maxPt.DistanceTo(minPt.OrthoProject(planeX).OrthoProject(planeY)) / 2.0 *
                      DataConvert.FootToMM;
          // A flat extent along an axis would give a zero-length axis; 200 mm is used instead so
          // the frame stays valid.
          cnVector *= distZ > 0 ? distZ : 200;

          var distY = maxPt.DistanceTo(minPt.OrthoProject(planeX).OrthoProject(planeZ)) / 2.0 *
                      DataConvert.FootToMM;
          connectY *= distY > 0 ? distY : 200;

          var distX = maxPt.DistanceTo(minPt.OrthoProject(planeY).OrthoProject(planeZ)) / 2.0 *
                      DataConvert.FootToMM;
          connectX *= distX > 0 ? distX : 200;
        }
        else
        {
          connectX *= 200;
          connectY *= 200;
          cnVector *= 200;
        }

        // The origin is still in feet at this point and is converted here. The axes were already
        // scaled to mm above.
        connectCS.SetCoordSystem(cnOrigin * DataConvert.FootToMM, connectX, connectY, cnVector);
      }

      return connectCS;
    }
  }

  internal class SteelModelChanges
  {
    internal class HandleTransfer
    {
      public string oldHandle;
      public string newHandle;
    }

    private Dictionary<string, System.Guid> _changedItems  = null;
    private Dictionary<string, System.Guid> _newItems      = null;
    private Dictionary<string, System.Guid> _erasedItems   = null;
    private Dictionary<System.Guid, SteelModelChanges.HandleTransfer> _transferredItems = null;
    private Dictionary<string, System.Guid> _transferredItemsOldHandleNewUid = null;

    internal IReadOnlyDictionary<string, System.Guid> ChangedItems =>
      _changedItems as IReadOnlyDictionary<string, System.Guid>;

    internal IReadOnlyDictionary<string, System.Guid> NewItems =>
      _newItems as IReadOnlyDictionary<string, System.Guid>;

    internal IReadOnlyDictionary<string, System.Guid> ErasedItems =>
      _erasedItems as IReadOnlyDictionary<string, System.Guid>;

    internal IDictionary<System.Guid, SteelModelChanges.HandleTransfer> TransferredItems =>
      _transferredItems as IDictionary<System.Guid, SteelModelChanges.HandleTransfer>;

    internal SteelModelChanges()
    {
      _changedItems = new Dictionary<string, System.Guid>();
      _newItems = new Dictionary<string, System.Guid>();
      _erasedItems = new Dictionary<string, System.Guid>();
      _transferredItems = new Dictionary<System.Guid, HandleTransfer>();
      _transferredItemsOldHandleNewUid = new Dictionary<string, System.Guid>();
    }

    /// <summary>
    /// Copy constructor; a null source gives empty collections.
    /// </summary>
    internal SteelModelChanges(SteelModelChanges other)
    {
      SetFrom(other);
    }

    /// <summary>
    /// Each collection is copied into a new dictionary, so later adds and removes on one instance
    /// do not affect the other. HandleTransfer entries are reference objects and are shared between
    /// the two.
    /// </summary>
    internal void SetFrom(SteelModelChanges other)
    {
      if (other != null)
      {
        _changedItems = new Dictionary<string, System.Guid>(other._changedItems);
        _newItems = new Dictionary<string, System.Guid>(other._newItems);
        _erasedItems = new Dictionary<string, System.Guid>(other._erasedItems);
        _transferredItems = new Dictionary<System.Guid, SteelModelChanges.HandleTransfer>(other._transferredItems);
        _transferredItemsOldHandleNewUid = new Dictionary<string, System.Guid>(other._transferredItemsOldHandleNewUid);
      }
      else
      {
        _changedItems = new Dictionary<string, System.Guid>();
        _newItems = new Dictionary<string, System.Guid>();
        _erasedItems = new Dictionary<string, System.Guid>();
        _transferredItems = new Dictionary<System.Guid, SteelModelChanges.HandleTransfer>();
        _transferredItemsOldHandleNewUid = new Dictionary<string, System.Guid>();
      }
    }

    /// <summary>
    /// Call this once the batch is complete; all transfer data is consumed and cleared here.
    /// </summary>
    internal void Normalize()
    {
      // Because the separations of new/erase/change items is confusing when we do round-trip calls through
      // 3rd-party DLLs such as IFC, the best approach is to merge together all the changes (both those coming
      // from Revit for any reason and those coming from 3rd-party DLLs) so that each changed record has just
      // one new handle (which really means one new UID).

      // Iterate through the new, transferred items (a transfer is where the steel handle for an existing entity changes because someone has erased-and-recreated the same entity)
      // In this case (but only in this case) we transfer the objectId to the new steel handle - this is a special case that allows users to use API calls to track the items
      // being erased-and-recreated and hence remaining the same Revit object.
      foreach (var pair in _transferredItems)
      {
        var uid = pair.Key;
        var oldHandle = pair.Value.oldHandle;
        var newHandle = pair.Value.newHandle;

        // A transfer collapses into one changed record: the erase of the old handle and the create
        // of the new handle are both dropped and the new handle is recorded as changed with the
        // original uid.
        if (_erasedItems.ContainsKey(oldHandle)) // Always true unless we lost track of some items somehow
        {
          _erasedItems.Remove(oldHandle);
          if (_newItems.ContainsKey(newHandle)) // Normally also true unless we lost track of some items somehow
          {
            _newItems.Remove(newHandle);
            _changedItems[newHandle] = uid;
          }
          else
          {
            SCAssert.Assert(false, "We lost a new / transferred item");
          }
        }
        else
        {
          SCAssert.Assert(false, "We lost an erased / transferred item");
        }
      }
      // We consumed all the transfer information above, even if we were uncertain of its truth, so clear it
      _transferredItems.Clear();
      _transferredItemsOldHandleNewUid.Clear();
    }

    internal void ItemTransferred(string strOldHandle, string strNewHandle, System.Guid uid)
    {
      // We may chain this, and we need to remember the original oldHandle when we do
      SteelModelChanges.HandleTransfer val;
      // A second transfer for the same uid extends the chain: the first oldHandle is kept and only
      // newHandle moves forward, so a handle renamed A to B to C is stored as A to C.
      if (_transferredItems.TryGetValue(uid, out val))
      {
        SCAssert.Assert(val.newHandle == strOldHandle, "Unexpected transferred item");    // Should always be true
        val.newHandle = strNewHandle;
      }
      else
      {
        _transferredItems.Add(uid, new SteelModelChanges.HandleTransfer() { oldHandle = strOldHandle, newHandle = strNewHandle });
        // Reverse index from the original old handle to the uid, used by AddErasedItem when the
        // handle being erased is a transfer's old handle rather than its uid.
        _transferredItemsOldHandleNewUid[strOldHandle] = uid;
      }
    }

    private void RemoveTransferInfo(System.Guid uid, string strHandle)
    {
      SteelModelChanges.HandleTransfer val;
      if (_transferredItems.TryGetValue(uid, out val))
      {
        // Transfer info is dropped only when the handle matches either end of the chain; a handle
        // from the middle of a chain leaves it in place.
        if ((val.newHandle == strHandle) || (val.oldHandle == strHandle))
        {
          _transferredItems.Remove(uid);
          _transferredItemsOldHandleNewUid.Remove(val.oldHandle);
        }
      }
      else
      {
        SCAssert.Assert(false, "Inconsistent transfer information??");
      }
    }
    
    internal void AddChangedItem(string strHandle, System.Guid uid)
    {
      bool bHandleChange = true;
      // If we already think this is a new item, just add it to the new items list
      // and don't add it to the changed items list - Revit understands and ignores the old steel handle of an item it thinks is new
      if (_newItems.ContainsKey(strHandle))
      {
        _newItems[strHandle] = uid;
        bHandleChange = false;
      }
      // It's even possible we may have changed something that we know we erased, in which case leave it out of the change list
      // and just treat it as if it was erased - Revit understands and ignores the old steel handle of an item it thinks is erased
      if (_erasedItems.ContainsKey(strHandle))
        bHandleChange = false;
      if (bHandleChange)
      {
        // If we already have this object in our change list, we are just recording the object again - harmless
        _changedItems[strHandle] = uid;
      }
    }

    internal void AddNewItem(string strHandle, System.Guid uid)
    {
      bool bHandleNew = true;
      // If we think it's currently a change, remove it from the change list so that
      // Revit doesn't try to do both a changed and a new item.
      if (_changedItems.Keys.Contains(strHandle))
        _changedItems.Remove(strHandle);
      // And if we think it's already an erase, there's no useful action for us to take.
      if (_erasedItems.Keys.Contains(strHandle))
      {
        SCAssert.Assert(false, "How could an item be new after it was erased??");
        bHandleNew = false;
      }

      // If it's already here, don't overwrite the objectId we have already recorded
      if (bHandleNew && (_newItems.ContainsKey(strHandle) == false))
      { 
        _newItems.Add(strHandle, uid);
      }
    }

    internal void AddNewItems(Dictionary<string, System.Guid> items)
    {
      foreach (var pair in items)
      {
        // Dictionary.Add throws on a handle that is already present, unlike AddNewItem, which
        // skips duplicates.
        _newItems.Add(pair.Key, pair.Value);
      }
    }

    internal void AddErasedItem(string strHandle, System.Guid uid)
    {
      // Just in case we have confusion recording both a change and an erase, 
      // remove it from the change list, to avoid the Revit driven ErasePreviewChanges() function from confusing Revit
      if (_changedItems.Keys.Contains(strHandle))
        _changedItems.Remove(strHandle);
      // Something we previously thought was a new item is now erased.
      // Assume that our previous guess of new item was correct, so remove that from the list.
      if (_newItems.Keys.Contains(strHandle))
      {
        _newItems.Remove(strHandle);
        System.Guid uidChange;
        SteelModelChanges.HandleTransfer handleChange;
        // We were mistaken - it's erased as Revit thought, so remove its transfer information too
        if (_transferredItems.TryGetValue(uid, out handleChange))
        {
          // The transfer is removed before its old handle is looked up, but handleChange still
          // holds the values read above, so the lookup still works.
          RemoveTransferInfo(uid, strHandle);
          // If we already think it was erased, it will have an _erasedItems entry for the old handle.
          if (_erasedItems.ContainsKey(handleChange.oldHandle))
            _erasedItems[handleChange.oldHandle] = uid;
        }
        else if (_transferredItemsOldHandleNewUid.TryGetValue(strHandle, out uidChange))
        {
          RemoveTransferInfo(uidChange, strHandle);
          _transferredItemsOldHandleNewUid.Remove(strHandle);
        }
      }
      else
      {
        //We erase this item only if we haven't seen it being created
        // Due to a Revit bug, see explanation in RvtToBaseSteelModel.ChangeItems
        _erasedItems[strHandle] = uid;
      }
    }

    internal bool AnyChanges()
    {
      return _changedItems.Any() || _newItems.Any() || _erasedItems.Any();
    }

    internal void RemoveErasedItem(string strHandle)
    {
      _erasedItems.Remove(strHandle);
    }

    internal void RemoveNewItem(string strHandle)
    {
      _newItems.Remove(strHandle);
    }

    /// <summary>
    /// This merges the uids from new, erased and changed items into one set, so a uid that appears
    /// in several lists is counted once.
    /// </summary>
    internal HashSet<System.Guid> GetChangedIds()
    {
      var outputSet = new HashSet<System.Guid>();
      outputSet.UnionWith(_newItems.Values);
      outputSet.UnionWith(_erasedItems.Values);
      outputSet.UnionWith(_changedItems.Values);
      return outputSet;
    }
  }
}
