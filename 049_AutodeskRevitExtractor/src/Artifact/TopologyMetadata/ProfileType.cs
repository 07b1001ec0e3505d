namespace Autodesk.RevitExtractor.Artifact.TopologyMetadata
{
    /// <summary>
    /// Type of the profile geometric object.
    /// </summary>
    /// <remarks>
    /// Point = A topology vertex - zero-dimensional entity
    /// Line = A straight line - one-dimentional entity
    /// Arc, Ellipse = An exact or partial arc - one-dimensional entity
    /// NurbSpline, HermiteSpline = A freeform curve - one-dimensional entity
    /// PolyCurve = A sequence of Lines/Curves relating to the same object - one-dimentional entity
    /// PolyCurveArray = A sequence of PolyCurves relating to the same object - two-dimensional entity
    /// </remarks>
    public enum ProfileType
    {
        /// <summary>
        /// This is the zero value, so a ProfileType that is never assigned reads as Undefined.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// The members below are numbered implicitly from 1 in the order they are declared.
        /// Reordering them or inserting one in the middle changes the stored numbers of every
        /// member that follows.
        /// </summary>
        Point,
        Line,
        Arc,
        Ellipse,
        NurbSpline,
        HermiteSpline,
        PolyCurve,
        /// <summary>
        /// New kinds go after this entry, so the numbers of the existing kinds stay the same.
        /// </summary>
        PolyCurveArray,
    }
}
