/*
 * Records a change to a steel joint's dialog settings as an owned filer, so that it can be written
 * to a byte stream, read back and applied to a Revit document. The constructors take the caller's
 * filer and null the caller's reference, so this object alone disposes it. SaveTo and SetFrom must
 * stay in step: first the base record, then one serialized filer. Execute hands the filer to
 * ChangesFromRvtImpl for the first target element, and ReportChanges flags every target for a hard
 * regeneration.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.Revit.DB;
using Autodesk.SteelConnectionsDB.Utils;
using Autodesk.SteelConnectionsDB.Worksharing;

namespace Autodesk.SteelConnectionsDB
{
  internal class ChangeInfo_JointDialogChange : ChangeInfo_BasicChange
  {
    #region Public Constructor

    /// <summary>
    /// With this form the filer stays null until SetFrom reads one.
    /// </summary>
    public ChangeInfo_JointDialogChange()
      : base(SteelElementChangeType.kJointDlgChange, null)
    {

    }
    public ChangeInfo_JointDialogChange(Guid targetSteelElementId, ref IFiler jointFiler)
      : base(SteelElementChangeType.kJointDlgChange, targetSteelElementId)
    {
      _jointFiler = jointFiler;
      //take the ownership 
      jointFiler = null;
    }

    public ChangeInfo_JointDialogChange(Guid targetSteelElementId, ref MemoryFiler jointFiler)
      : base(SteelElementChangeType.kJointDlgChange, targetSteelElementId)
    {
      _jointFiler = jointFiler;
      //take the ownership 
      jointFiler = null;
    }
    #endregion

    #region  Public Properties
    public IFiler JointFiler { get { return _jointFiler; } }

    public override String Description
    {
      get
      {
        return Properties.Resources.ChangeInfo_JointDialogChange;
      }
    }
    #endregion

    #region Internal methods & functions

    internal override void SaveTo(System.IO.MemoryStream ms)
    {
      base.SaveTo(ms);
      // The filer is written to a scratch stream first, so that only its written length is copied
      // into ms.
      MemoryStream buff = new MemoryStream();
      if(_jointFiler != null)
      {
        SteelModelUtilities.SaveTo(_jointFiler, buff);
      }
      else
      {
        // With no filer, an empty MemoryFiler is written instead, so the stream always holds a
        // filer record after the base data.
        IFiler filer = new MemoryFiler();
        SteelModelUtilities.SaveTo(filer, buff);
      }
      // GetBuffer returns the whole backing array, which can be longer than the data, so Position
      // limits the copy to the bytes actually written.
      ms.Write(buff.GetBuffer(), 0, (int)buff.Position);
    }

    internal override void SetFrom(byte[] buff, ref int nIdx)
    {
      if (buff == null) return;
      base.SetFrom(buff, ref nIdx);
      //use Util method to deserializeFiler 
      _jointFiler = SteelModelUtilities.DeserializeFiler(buff, ref nIdx);

    }

    internal override bool Execute(Revit.DB.Document doc)
    {
      // Only the first target id is used. With no targets, FirstOrDefault passes Guid.Empty.
      return ChangesFromRvtImpl.SetJointPropertiesImpl(doc, TargetSteelElementIds.FirstOrDefault(), _jointFiler);
    }

    internal override void ReportChanges(RegenClosure rc)
    {
      //Fill regen control accordingly: hard change 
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
          if(_jointFiler != null) _jointFiler.Dispose();
        }

        _jointFiler = null;

        this.disposedValue = true;
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private vars
    IFiler _jointFiler;


    #region IDisposable Support
    private bool disposedValue = false; // To detect redundant calls

    #endregion IDisposable Support
    #endregion


  }
}
