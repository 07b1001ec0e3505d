/*
 * Segment kinds as integers, read and written through IGeoSegment.Type.
 */
namespace Robin {
    public enum IGeoSegmentType {
        
        IGH_SEGMENT_TYPE_LINE = 1,
        
        IGH_SEGMENT_TYPE_ARC = 2,
    }
}
