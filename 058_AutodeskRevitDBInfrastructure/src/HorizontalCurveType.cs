/*
 * Names horizontal curve segment kinds, with Unknown as zero default.
 */
using ALN = Gardenia.AlignmentCLR;

namespace Autodesk.Revit.DB.Infrastructure
{
  public enum HorizontalCurveType
  {
    Unknown = 0,
    Line = 1,
    Arc = 2,
    Spiral = 3
  }
}
