/*
 * Wraps a Level and reports its associated plan view id, or ElementId.InvalidElementId when the
 * wrapped level is null.
 */
using System;
using Autodesk.Revit.DB;
using log4net;

namespace RVT2LMV
{
  public class LevelWrapper
  {
    public static readonly ILog Log = LogManager.GetLogger(typeof (LevelWrapper));

    Level m_level;
    public LevelWrapper(Level level)
    {
      m_level = level;
    }

    /// <summary>
    /// A null level returns InvalidElementId instead of throwing, so callers must compare against
    /// it.
    /// </summary>
    public ElementId AssociatedPlanViewId
    {
      get
      {
        Level level = m_level;
        if (level == null)
        {
          ElementId invalidElementId = ElementId.InvalidElementId;
          GC.KeepAlive(this);
          return invalidElementId;
        }
        ElementId planViewId = level.FindAssociatedPlanViewId();
        GC.KeepAlive(this);
        return planViewId;
      }
    }
  }
}
