/*
 * Lists section kinds as fixed integers that cross COM unchanged, as in the sections collection's
 * Add.
 */
namespace Robin {
    public enum IGeoSectionType {
        
        IGS_SECTION_R = 1,
        
        IGS_SECTION_C = 2,
        
        IGS_SECTION_T = 3,
        
        IGS_SECTION_PROFILE = 8,
        
        IGS_SECTION_THICK = 9,
        
        /// <summary>
        /// Only the explicit value matters here, not its place before RFOOT.
        /// </summary>
        IGS_SECTION_RHOLE = 12,
        
        IGS_SECTION_RFOOT = 10,
        
        IGS_SECTION_TFOOT = 11,
        
        IGS_SECTION_STAIRS = 13,
        
        IGS_SECTION_LAYERS = 14,
        
        IGS_SECTION_POLYHOLE = 15,
    }
}
