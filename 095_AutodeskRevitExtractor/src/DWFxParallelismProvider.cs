namespace Autodesk.RevitExtractor
{
    using System.ComponentModel.Composition;
    using Autodesk.ExtractorUtility;

    /// <summary>
    /// The provider for dwfx parallelism.
    /// </summary>
    [Export(typeof(AbstractParallelismProvider))]
    internal class DWFxParallelismProvider : AbstractParallelismProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DWFxParallelismProvider"/> class.
        /// </summary>
        /// <param name="index">The index of t2s output.</param>
        [ImportingConstructor]
        public DWFxParallelismProvider(IndexJson index) : base(index, "dwfx")
        {
        }

        /// <summary>
        /// Gets a boolean value indicating whether this parallelism provider is enabled.
        /// </summary>
        public override bool IsEnabled => this.Index.Has2DViewing;
    }
}
