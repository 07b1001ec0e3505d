/*
 * Records a transformation of one or more steel elements as a kTransformBy change that holds its
 * own copy of a Revit Transform. The constructors and the property setter copy the given
 * transform, so later edits to the caller's object do not reach the stored one. SaveTo writes the
 * base record and then the transform, and SetFrom reads them back in that order. Execute applies
 * nothing and returns false, and ReportChanges flags every target for a hard regeneration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
  internal class ChangeInfo_Transform : ChangeInfo_BasicChange
  {
    #region Public Constructor

    public ChangeInfo_Transform()
      : base(SteelElementChangeType.kTransformBy, null)
    {

    }
    public ChangeInfo_Transform(Guid targetSteelElementId, ref Transform transform)
      : base(SteelElementChangeType.kTransformBy, targetSteelElementId)
    {
      // A new copy is stored. The caller's variable is then nulled, but the object it referred to
      // is not disposed here.
      _transform = new Transform(transform);
      //take the ownership 
      transform = null;
    }

    /// <summary>
    /// This form applies the same transform to a whole set of target elements.
    /// </summary>
    public ChangeInfo_Transform(HashSet<Guid> targetSteelElementIds, ref Transform transform)
     : base(SteelElementChangeType.kTransformBy, targetSteelElementIds)
    {
      _transform = new Transform(transform);
      //take the ownership 
      transform = null;
    }

    #endregion

    #region Public Properties
    /// <summary>
    /// The setter also copies, so the caller keeps sole use of the object it passed in.
    /// </summary>
    public Transform Transform { get { return _transform; } set { _transform = new Transform(value); } }

    public override String Description
    {
      get
      {
        return Properties.Resources.ChangeInfo_ObjectChange;
      }
    }
    #endregion
    #region Internal  methods and functions

    internal override void SaveTo(System.IO.MemoryStream ms)
    {
      //Store type first
      base.SaveTo(ms);

      //Store the transform
      SteelModelUtilities.SaveTo(_transform, ms);
    }

    internal override void SetFrom(byte[] buff, ref int nIdx)
    {
      if (buff == null) return;
      base.SetFrom(buff, ref nIdx);
      _transform = SteelModelUtilities.DeserializeTrf(buff, ref nIdx);
    }

    internal override bool Execute(Revit.DB.Document doc)
    {
      return false;
    }

    internal override void ReportChanges(RegenClosure rc)
    {
      RegenInfo.eRegenReason reason = RegenInfo.eRegenReason.kHardChange;

      rc.AddChangedItems(TargetSteelElementIds, reason);
    }
    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (!this.disposedValue)
      {
        if (disposing)
        {
          if (_transform != null) _transform.Dispose();
        }

        _transform = null;

        this.disposedValue = true;
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private Vars
    /// <summary>
    /// Identity is the value until a constructor, the setter or SetFrom replaces it.
    /// </summary>
    Transform _transform = Transform.Identity;


    #region IDisposable Support
    private bool disposedValue = false; // To detect redundant calls

    #endregion IDisposable Support
    #endregion


  }
}
