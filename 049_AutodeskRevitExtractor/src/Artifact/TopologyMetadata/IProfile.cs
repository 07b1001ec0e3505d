namespace Autodesk.RevitExtractor.Artifact.TopologyMetadata
{
    /// <summary>
    /// Implementers have to expose a settable Type, so code that builds a profile can set its kind
    /// after construction.
    /// </summary>
    public interface IProfile
    {
        /// <summary>
        /// Type of the geometry profile
        /// </summary>
        ProfileType Type { get; set; }
    }
}
