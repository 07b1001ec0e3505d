/*
 * Lists grid segment kinds: Line is 1 and Arc is 2, so 0 names no member.
 */
namespace Autodesk.RevitExtractor.Artifact.StructuralGrids
{
    public enum GridSegmentType
    {
        Line = 1,
        Arc
    }
}
