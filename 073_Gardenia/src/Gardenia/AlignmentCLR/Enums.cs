namespace Gardenia.AlignmentCLR
{
    /// <summary>
    /// Result of an alignment operation, numbered as StatusCodes reads it: 0 success, 1 to 99 warnings,
    /// 100 and above errors.
    /// </summary>
    public enum StatusCode
    {
        Success = 0,
        Warning = 1,
        Error = 100,
        InvalidInput = 101,
        DistanceOutOfRange = 102,
        NotImplemented = 103,
    }

    /// <summary>Kind of a horizontal curve (the native numbering).</summary>
    public enum HCurveType
    {
        CURVE_TYPE_UNKNOWN = 0,
        CURVE_TYPE_LINE = 1,
        CURVE_TYPE_ARC = 2,
        CURVE_TYPE_SPIRAL = 3,
    }

    /// <summary>Kind of a vertical curve (the native numbering).</summary>
    public enum VCurveType
    {
        Unknown = 0,
        Tangent = 1,
        Parabola = 2,
        Arc = 3,
    }

    /// <summary>How the grade changes across a vertical curve (the native numbering).</summary>
    public enum VerticalGradeChangeType
    {
        Unknown = 0,
        Crest = 1,
        Sag = 2,
    }
}
