using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.Versioning;
using Autodesk.ExtractorUtility;
using log4net;

namespace ExtractorToolkitInterop
{
    /// <summary>
    /// Class for handling model thumbnail branching during job database creation
    /// </summary>
    public partial class RevitThumbnailExtractionUtils
    {
    }
}
