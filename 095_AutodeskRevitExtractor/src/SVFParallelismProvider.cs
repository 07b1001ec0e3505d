namespace Autodesk.RevitExtractor
{
    using System;
    using System.ComponentModel.Composition;
    using Autodesk.ExtractorUtility;

    /// <summary>
    /// The provider for t2s svf parallelism.
    /// </summary>
    [Export(typeof(AbstractParallelismProvider))]
    internal class SVFParallelismProvider : AbstractParallelismProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SVFParallelismProvider"/> class.
        /// </summary>
        /// <param name="index">The index of t2s output.</param>
        [ImportingConstructor]
        public SVFParallelismProvider(IndexJson index) : base(index, "svf")
        {
        }

        /// <summary>
        /// Gets a boolean value indicating whether this parallelism provider is enabled.
        /// </summary>
        public override bool IsEnabled => this.Index.Has3DViewing;

        /// <summary>
        /// Gets degree of parallelism for svf.
        /// </summary>
        public override int Parallelism => 1;
    }
}
